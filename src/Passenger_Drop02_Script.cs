/*
 * Handles a second stop point. When a Car- or porche-tagged collider enters, it freezes the
 * vehicle, plays the hood camera animation and plays the matching door clip. Outside Level1 and
 * Level2, it also activates pickPoint2 and man2. ArrivedMan runs after 2 seconds and UnFreeze
 * after 3.5 seconds, and the trigger deactivates itself so the sequence happens once.
 */
using UnityEngine;

public class Passenger_Drop02_Script : MonoBehaviour
{

    Rigidbody Car;

    GameObject door;

    GameObject arrMan;

    GameObject cameraMain;

    /// <summary>
    /// Static, so it is shared by all instances and read without a reference; Start resets it so
    /// that a reloaded scene begins with false.
    /// </summary>
    public static bool ArrMan02bool;

    public GameObject pickPoint2;
    public GameObject man2;
    GameObject pick02;

    GameObject hoodcam;
    // Use this for initialization
    void Start()
    {
        ArrMan02bool = false;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {

        if (other.tag == "Car")
        {
            hoodcam = GameObject.Find("Hood Camera(Clone)");
            hoodcam.GetComponent<Animator>().Play("hoodcamera");

            FindObjectOfType<level_manager>().cam.ChangeCamera();
            Car = other.GetComponentInParent<Rigidbody>();
            Car.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotationZ;

            door = GameObject.FindGameObjectWithTag("Animator");
            door.GetComponent<Animator>().Play("new_Taxi_door");


            // Scene names are compared exactly; in any scene not named Level1 or Level2 the next
            // pickup objects are enabled, while in those two scenes they are left as they were.
            if (Application.loadedLevelName != "Level1" && Application.loadedLevelName != "Level2")
            {
                pickPoint2.SetActive(true);
                man2.SetActive(true);
            }


            Invoke("ArrivedMan", 2);
            Invoke("UnFreeze", 3.5f);

            // Hides the item02D minimap marker rather than item2.
            FindObjectOfType<level_manager>().item02D.HideItem();
            gameObject.SetActive(false);

        }
        if (other.tag == "porche")
        {

            hoodcam = GameObject.Find("Hood Camera(Clone)");
            hoodcam.GetComponent<Animator>().Play("hoodcamera");

            FindObjectOfType<level_manager>().cam.ChangeCamera();
            Car = other.GetComponentInParent<Rigidbody>();
            Car.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotationZ;

            door = GameObject.FindGameObjectWithTag("Animator");
            door.GetComponent<Animator>().Play("porche_door");

            if (Application.loadedLevelName != "Level1" && Application.loadedLevelName != "Level2")
            {
                pickPoint2.SetActive(true);
                man2.SetActive(true);
            }


            Invoke("ArrivedMan", 2);
            Invoke("UnFreeze", 3.5f);

            FindObjectOfType<level_manager>().item02D.HideItem();
            gameObject.SetActive(false);

        }
    }

    void ArrivedMan()
    {
        // Requires Man_pickUp02_Script.fathernum to be 3 at the moment this fires, 2 seconds after
        // the trigger.
        if (Man_pickUp02_Script.fathernum == 3)
        {
            ArrMan02bool = true;
            arrMan = GameObject.Find("ArrivedMan02");
            arrMan.GetComponentInChildren<SkinnedMeshRenderer>().enabled = true;
            arrMan.GetComponentInChildren<BoxCollider>().enabled = true;
            arrMan.GetComponent<Animation>().enabled = true;

        }
    }
    void UnFreeze()
    {
        door = GameObject.FindGameObjectWithTag("Animator");
        door.GetComponent<Animator>().Play("idle");
    }
}

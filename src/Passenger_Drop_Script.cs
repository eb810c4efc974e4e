/*
 * Handles the first stop point. Start records the hood camera's position and rotation and clears
 * ArrMan1Bool. When a Car or porche collider enters, OnTriggerEnter locks the car, plays the
 * camera and door animations, enables the next pickup outside Level1 and Level2, and hides the
 * item2 marker. ArrivedMan then reveals the ArrivedMan object at 2 seconds, and UnFreeze returns
 * the door to idle at 3.5 seconds.
 */
using UnityEngine;

public class Passenger_Drop_Script : MonoBehaviour
{

    Rigidbody Car;

    GameObject door;

    GameObject ArrMan;

    GameObject cameraMain;

    public static bool ArrMan1Bool;

    public GameObject pickPoint02;
    public GameObject man02;
    GameObject pick1;

    GameObject hoodcam;
    private Vector3 pos;
    private Quaternion rot;
    // Use this for initialization
    void Start()
    {

        // GameObject.Find returns null when no active object has that name, so the hood camera
        // must already exist when this Start runs.
        cameraMain = GameObject.Find("Hood Camera(Clone)");
        pos = cameraMain.transform.position;
        rot = cameraMain.transform.localRotation;

        ArrMan1Bool = false;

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

            // FindObjectOfType returns the first active level_manager it finds, and that instance
            // supplies both the camera and the item2 marker.
            FindObjectOfType<level_manager>().cam.ChangeCamera();
            Car = other.GetComponentInParent<Rigidbody>();
            Car.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotationZ;

            door = GameObject.FindGameObjectWithTag("Animator");
            door.GetComponent<Animator>().Play("new_Taxi_door");

            if (Application.loadedLevelName != "Level1" && Application.loadedLevelName != "Level2")
            {
                pickPoint02.SetActive(true);
                man02.SetActive(true);
            }




            // Invoke looks methods up by name at run time, so renaming ArrivedMan or UnFreeze
            // silently breaks these timers instead of causing a compile error.
            Invoke("ArrivedMan", 2);
            Invoke("UnFreeze", 3.5f);

            FindObjectOfType<level_manager>().item2.HideItem();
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
                pickPoint02.SetActive(true);
                man02.SetActive(true);
            }


            Invoke("ArrivedMan", 2);
            Invoke("UnFreeze", 3.5f);

            FindObjectOfType<level_manager>().item2.HideItem();
            gameObject.SetActive(false);

        }
    }

    void ArrivedMan()
    {
        // Uses the same fathernum == 1 condition as the level-one variant, but reveals the object
        // named ArrivedMan rather than ArrivedMan2.
        if (Man_PickUp_Script.fathernum == 1)
        {
            ArrMan1Bool = true;
            ArrMan = GameObject.Find("ArrivedMan");
            ArrMan.GetComponentInChildren<SkinnedMeshRenderer>().enabled = true;
            ArrMan.GetComponentInChildren<BoxCollider>().enabled = true;
            ArrMan.GetComponent<Animation>().enabled = true;

        }

    }

    void UnFreeze()
    {
        door = GameObject.FindGameObjectWithTag("Animator");
        door.GetComponent<Animator>().Play("idle");
    }
}

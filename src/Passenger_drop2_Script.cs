/*
 * Runs the same trigger sequence as the other stop scripts, without the next-pickup activation,
 * and hides the item4 minimap marker. Its UnFreeze differs: besides returning the door to idle, it
 * clears every Rigidbody constraint, releasing the car 3.5 seconds after it was frozen.
 */
using UnityEngine;

public class Passenger_drop2_Script : MonoBehaviour
{

    Rigidbody Car;

    GameObject door;

    GameObject ArrMan;

    GameObject cameraMain;

    GameObject hoodcam;
    /// <summary>
    /// Set true by ArrivedMan and cleared in Start.
    /// </summary>
    public static bool ArrMan2Bool;
    private Vector3 pos;
    private Quaternion rot;

    // Use this for initialization
    void Start()
    {

        ArrMan2Bool = false;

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
            // Kept in a field because UnFreeze, which runs later through Invoke, must release this
            // same Rigidbody.
            Car = other.GetComponentInParent<Rigidbody>();
            Car.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotationZ;

            door = GameObject.FindGameObjectWithTag("Animator");
            door.GetComponent<Animator>().Play("new_Taxi_door");


            Invoke("ArrivedMan", 2);
            Invoke("UnFreeze", 3.5f);

            FindObjectOfType<level_manager>().item4.HideItem();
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


            Invoke("ArrivedMan", 2);
            Invoke("UnFreeze", 3.5f);

            FindObjectOfType<level_manager>().item4.HideItem();
            gameObject.SetActive(false);

        }
    }

    void ArrivedMan()
    {
        // Compares Man_PickUp2_script.fathernum with 2; with any other value the ArrivedMan2
        // object stays hidden.
        if (Man_PickUp2_script.fathernum == 2)
        {
            ArrMan2Bool = true;
            ArrMan = GameObject.Find("ArrivedMan2");
            ArrMan.GetComponentInChildren<SkinnedMeshRenderer>().enabled = true;
            ArrMan.GetComponentInChildren<BoxCollider>().enabled = true;
            ArrMan.GetComponent<Animation>().enabled = true;

        }

    }

    void UnFreeze()
    {
        door = GameObject.FindGameObjectWithTag("Animator");
        door.GetComponent<Animator>().Play("idle");

        // None removes every position and rotation lock set on contact, handing the car back to
        // physics.
        Car.constraints = RigidbodyConstraints.None;

    }
}

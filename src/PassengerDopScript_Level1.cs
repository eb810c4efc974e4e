/*
 * Runs a stop sequence when a collider tagged Car or porche enters this trigger. It freezes the
 * vehicle, plays the hood camera animation, switches the RCC camera and plays the door clip that
 * matches the vehicle. It then schedules ArrivedMan at 2 seconds and UnFreeze at 3.5 seconds, so
 * the door opens before the ArrivedMan2 object appears and returns to idle afterwards. ArrivedMan
 * sets the static ArrManBool, which other scripts can read without a reference.
 */
using UnityEngine;

public class PassengerDopScript_Level1 : MonoBehaviour
{
    Rigidbody Car;
    GameObject door;
    GameObject ArrMan;

    GameObject cameraMain;

    /// <summary>
    /// Reset to false in every Start, so it reads true only after ArrivedMan has run in the current
    /// scene.
    /// </summary>
    public static bool ArrManBool;
    GameObject hoodcam;

    // Use this for initialization
    void Start()
    {
        ArrManBool = false;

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
            // FreezeRotation plus FreezePosition together lock all six axes, so the car is held
            // still while the door animation plays.
            Car.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotationZ;

            door = GameObject.FindGameObjectWithTag("Animator");
            door.GetComponent<Animator>().Play("new_Taxi_door");

            Invoke("ArrivedMan", 2);

            Invoke("UnFreeze", 3.5f);

            FindObjectOfType<level_manager>().item2.HideItem();
            // An inactive object gets no trigger events, so the sequence cannot start a second
            // time.
            gameObject.SetActive(false);

        }
        // Same sequence as the Car branch, except for the door clip that is played.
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

            FindObjectOfType<level_manager>().item2.HideItem();
            gameObject.SetActive(false);

        }
    }

    void ArrivedMan()
    {
        // Reveals the object only when Man_PickUp_Script.fathernum is 1; with any other value it
        // stays hidden and ArrManBool stays false.
        if (Man_PickUp_Script.fathernum == 1)
        {
            ArrManBool = true;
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

    }
}

/*
 * Handles the first pickup in the same way as the other pickup scripts. A "Car" or "porche"
 * collider freezes the vehicle, opens its door and enables Drop_point1. It sets father1 and
 * DropBool and raises fathernum from 0 to 1, so that Man_Script walks the passenger in and
 * ArrivedManScript can later act. UnFreeze then runs 3.5 seconds later.
 */
using UnityEngine;

public class Man_PickUp_Script : MonoBehaviour {

    Rigidbody Car;
    GameObject door;
    GameObject Man;
    GameObject cameraMain;
    GameObject taxi;
    public GameObject Drop_point1;
    public static bool father1;
    public static bool DropBool;
    /// <summary>
    /// Start sets this to 0 and one pickup makes it 1. Man_Script and ArrivedManScript both require
    /// the value 1.
    /// </summary>
    public static int fathernum;
    GameObject hoodcam;

	// Use this for initialization
	void Start () {
        // These statics are reset in Start because they persist across scene reloads.
        DropBool = father1 = false;
        fathernum = 0;
	}
	
	// Update is called once per frame
	void Update () {

	}
    void OnTriggerEnter(Collider other)
    {
        // Both tag branches run the same steps, differing only in the door clip played.
        if (other.tag == "Car")
        {
            hoodcam = GameObject.Find("Hood Camera(Clone)");
            hoodcam.GetComponent<Animator>().Play("hoodcamera");
               
            FindObjectOfType<level_manager>().cam.ChangeCamera();

            Car = other.GetComponentInParent<Rigidbody>();
            // Holds the vehicle in place during boarding until UnFreeze clears the constraints.
            Car.constraints = RigidbodyConstraints.FreezeAll;

            door = GameObject.FindGameObjectWithTag("Animator");
            door.GetComponent<Animator>().Play("new_Taxi_door");
            Man = GameObject.FindGameObjectWithTag("mainman");
            Man.GetComponent<Animator>().enabled = false;
           
            DropBool = true;
            // father1 together with fathernum == 1 is what lets Man_Script move the passenger
            // toward the taxi.
            father1 = true;
            Drop_point1.SetActive(true);
            fathernum++;
            Invoke("UnFreeze", 3.5f);
            FindObjectOfType<level_manager>().item.HideItem();
            // Disabling the trigger object makes the pickup happen once per scene.
            gameObject.SetActive(false);
        }

        if (other.tag == "porche")
        {
            hoodcam = GameObject.Find("Hood Camera(Clone)");
            hoodcam.GetComponent<Animator>().Play("hoodcamera");
               
            FindObjectOfType<level_manager>().cam.ChangeCamera();

            Car = other.GetComponentInParent<Rigidbody>();
            Car.constraints = RigidbodyConstraints.FreezeAll;

            door = GameObject.FindGameObjectWithTag("Animator");
            door.GetComponent<Animator>().Play("porche_door");           
            Man = GameObject.FindGameObjectWithTag("mainman");
            Man.GetComponent<Animator>().enabled = false;

            DropBool = true;
            father1 = true;
            Drop_point1.SetActive(true);
            fathernum++;
            Invoke("UnFreeze", 3.5f);
            FindObjectOfType<level_manager>().item.HideItem();
            gameObject.SetActive(false);
           

        }

    }
    /// <summary>
    /// Returns the door and hood camera to their idle clips, releases the vehicle and clears
    /// father1 so that Man_Script stops moving the passenger.
    /// </summary>
    void UnFreeze()
    {
        door = GameObject.FindGameObjectWithTag("Animator");
        door.GetComponent<Animator>().Play("idle");
        Car.constraints = RigidbodyConstraints.None;
        father1 = false;

        hoodcam = GameObject.Find("Hood Camera(Clone)");
        hoodcam.GetComponent<Animator>().Play("hoodidle");
        FindObjectOfType<level_manager>().cam.ChangeCamera();
   
    }

  
 
}

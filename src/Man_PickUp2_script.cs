/*
 * Handles the second pickup: when the taxi or the "porche" car enters, it freezes the vehicle and
 * opens its door. It then activates dropPoint2, raises the shared pickup count and sets father2 so
 * that Father2_Script walks the passenger to the car. After 3.5 seconds UnFreeze closes the
 * sequence and hands the camera back. The trigger object deactivates itself after one pickup.
 */
using UnityEngine;

public class Man_PickUp2_script : MonoBehaviour {

    Rigidbody Car;
    GameObject door;
    GameObject Man;
    GameObject cameraMain;
    GameObject hoodcam;
    public GameObject dropPoint2;
    public static bool father2;
    /// <summary>
    /// Separate from Man_PickUp_Script.fathernum. Start sets it to 1, so one pickup brings it to 2,
    /// which Father2_Script and Arrived_Man2_script check.
    /// </summary>
    public static int fathernum;
    public Transform carcube;
    Vector3 pos;
    Quaternion rot;
    private float speed = 1f;


	void Start () {
        father2 = false;
        fathernum = 1;
	}
	
	// Update is called once per frame
	void Update () {

        // Looks up the tagged passenger again each frame to keep it facing carcube before pickup.
        Man = GameObject.FindGameObjectWithTag("mainman2");
        Man.transform.LookAt(carcube);
	
	}

    void OnTriggerEnter(Collider other)
    {
        // The "Car" and "porche" branches are identical except for the door animation clip they
        // play.
        if (other.tag == "Car")
        {
            hoodcam = GameObject.Find("Hood Camera(Clone)");
            hoodcam.GetComponent<Animator>().Play("hoodcamera");

            FindObjectOfType<level_manager>().cam.ChangeCamera();

            Car = other.GetComponentInParent<Rigidbody>();
            // Freezing all axes holds the vehicle still while the passenger walks over. UnFreeze
            // releases it.
            Car.constraints = RigidbodyConstraints.FreezeAll;

            door = GameObject.FindGameObjectWithTag("Animator");
            door.GetComponent<Animator>().Play("new_Taxi_door");
            Man = GameObject.FindGameObjectWithTag("mainman2");
            Man.GetComponent<Animator>().enabled = false;
            dropPoint2.SetActive(true);
            // father2 starts Father2_Script's walk, and the increment satisfies its fathernum == 2
            // test.
            father2 = true;
            fathernum++;
            Invoke("UnFreeze", 3.5f);
            FindObjectOfType<level_manager>().item3.HideItem();            
            // Deactivating this object keeps a second vehicle contact from repeating the pickup
            // and the increment.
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
            Man = GameObject.FindGameObjectWithTag("mainman2");
            Man.GetComponent<Animator>().enabled = false;
            dropPoint2.SetActive(true);

            father2 = true;
            fathernum++;

            Invoke("UnFreeze", 3.5f);
            FindObjectOfType<level_manager>().item3.HideItem();
            gameObject.SetActive(false);
           

        }
        

    }
    /// <summary>
    /// Restores the door to idle, releases the vehicle and clears father2, which stops
    /// Father2_Script's movement. It then switches the camera again.
    /// </summary>
    void UnFreeze()
    {
        door = GameObject.FindGameObjectWithTag("Animator");
        door.GetComponent<Animator>().Play("idle");
        Car.constraints = RigidbodyConstraints.None;
        father2 = false;

        hoodcam = GameObject.Find("Hood Camera(Clone)");
        hoodcam.GetComponent<Animator>().Play("hoodcamera");
        FindObjectOfType<level_manager>().cam.ChangeCamera();

        
   
    }
}

/*
 * Handles the third pickup. Any collider entering this trigger freezes the vehicle and plays the
 * porche door clip. It then sets DropBool and Father02, enables Drop_Point02 and raises fathernum
 * from 2 to 3. That lets Father02_Script walk the passenger in and ArrivedMan02_Script move later.
 * UnFreeze releases everything after 3.5 seconds.
 */
using UnityEngine;

public class Man_pickUp02_Script : MonoBehaviour {

    Rigidbody Car;
    GameObject door;
    GameObject Man;
    GameObject cameraMain;
    GameObject hoodcam;
    public GameObject Drop_Point02;
    public static bool Father02;
    public static bool DropBool;
    public static int fathernum;

	// Use this for initialization
	void Start () {
        // Starting at 2 means one pickup yields 3, the value Father02_Script and
        // ArrivedMan02_Script test for.
        fathernum = 2;
        DropBool = Father02 = false;
	}
	
	// Update is called once per frame
	void Update () {

	
        
	}
    /// <summary>
    /// Unlike the other pickup scripts, there is no tag test here: whatever collider enters first
    /// runs the sequence, using its parent Rigidbody as the car.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        
        hoodcam = GameObject.Find("Hood Camera(Clone)");
        hoodcam.GetComponent<Animator>().Play("hoodcamera");

        FindObjectOfType<level_manager>().cam.ChangeCamera();

        Car = other.GetComponentInParent<Rigidbody>();
        Car.constraints = RigidbodyConstraints.FreezeAll;

        door = GameObject.FindGameObjectWithTag("Animator");
        door.GetComponent<Animator>().Play("porche_door");
        Man = GameObject.FindGameObjectWithTag("mainman02");
        Man.GetComponent<Animator>().enabled = false;
        DropBool = Father02 = true;
        Drop_Point02.SetActive(true);
        // Makes the first arrived passenger face his destination rather than the taxi.
        nextManScript.ArrivedManface = false;
        fathernum++;
        Invoke("UnFreeze", 3.5f);
        FindObjectOfType<level_manager>().item02.HideItem();
        // Deactivating the object stops later colliders from repeating the pickup.
        gameObject.SetActive(false);

    }
    /// <summary>
    /// Returns the door to idle, releases the car and clears Father02 so that Father02_Script stops
    /// moving the passenger. It then switches the camera back.
    /// </summary>
    void UnFreeze()
    {
        door = GameObject.FindGameObjectWithTag("Animator");
        door.GetComponent<Animator>().Play("idle");
        Car.constraints = RigidbodyConstraints.None;
        Father02 = false;

        hoodcam = GameObject.Find("Hood Camera(Clone)");
        hoodcam.GetComponent<Animator>().Play("hoodcamera");
        FindObjectOfType<level_manager>().cam.ChangeCamera();
    }
}

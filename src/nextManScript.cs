/*
 * Runs when the car enters a "banda" or "banda02" trigger. It marks the first or second passenger
 * as arrived, stops that passenger's animation and unparents them, and resets the hood camera. It
 * then switches cameras through level_manager and removes all of the car's Rigidbody constraints.
 */
using UnityEngine;

public class nextManScript : MonoBehaviour {

	public static bool ArrivedManface;
	public static bool ArrivedManface02;

	GameObject Arrman;
	GameObject Arrman02;
	GameObject cameraMain;
	GameObject hoodcam;
	public GameObject Car;
	Vector3 pos;
	Quaternion rot;

	// Use this for initialization
	void Start () 
	{
		cameraMain = GameObject.Find ("Hood Camera(Clone)");
		pos = cameraMain.transform.position;
		rot = cameraMain.transform.localRotation;
		// The flags are cleared on each load so they start false in every run, because other
		// scripts read them statically.
		ArrivedManface = ArrivedManface02 = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "banda") 
		{
			ArrivedManface = true;
			Arrman = GameObject.Find ("ArrivedMan");
			Arrman.GetComponent<Animation> ().enabled = false;
			// Unparenting stops the passenger from following whatever object it was attached to.
			Arrman.transform.parent = null;
			hoodcam = GameObject.Find ("Hood Camera(Clone)");
			hoodcam.GetComponent<Animator> ().Play ("hoodidle");
			FindObjectOfType<level_manager> ().cam.ChangeCamera ();
			Rigidbody rb = Car.GetComponent<Rigidbody> ();
			rb.constraints = RigidbodyConstraints.None;
		}

		if (other.tag == "banda02") 
		{
			// Only the second stop also clears Passenger_Drop02_Script.ArrMan02bool before setting
			// its arrival flag.
			Passenger_Drop02_Script.ArrMan02bool = false;
			ArrivedManface02 = true;
			Arrman02 = GameObject.Find ("ArrivedMan02");
			Arrman02.GetComponent<Animation> ().enabled = false;
			Arrman02.transform.parent = null;
			hoodcam = GameObject.Find ("Hood Camera(Clone)");
			hoodcam.GetComponent<Animator> ().Play ("hoodidle");
			FindObjectOfType<level_manager> ().cam.ChangeCamera ();
			Rigidbody rb = Car.GetComponent<Rigidbody> ();
			rb.constraints = RigidbodyConstraints.None;
		}
	}
}

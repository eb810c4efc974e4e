/*
 * Each frame this object turns to face the object named "taxi_Cube". Once Man_PickUp_Script
 * reports father1 true with fathernum 1, it starts its Animation and sends its NavMeshAgent toward
 * target.
 */
using UnityEngine;

public class navmesh_script : MonoBehaviour {

	public Transform target;
	private NavMeshAgent navAgent;
	private GameObject taxiCube;

	// Use this for initialization
	void Start () {
		navAgent = GetComponent<NavMeshAgent>();
	}
	
	// Update is called once per frame
	void Update () {

		taxiCube = GameObject.Find ("taxi_Cube");
		transform.LookAt (taxiCube.transform);

		if (Man_PickUp_Script.father1 == true && Man_PickUp_Script.fathernum == 1) {
			gameObject.GetComponent<Animation>().enabled = true;
			navAgent.SetDestination(target.position);
		}
	}
}

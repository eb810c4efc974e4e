/*
 * Turns this passenger toward the taxi or DestCube based on Destination_Cube.ArrivedManface, and
 * moves the arrMan object toward DestCube while the second drop flag is set and the second
 * pickup's count is 2.
 */
using UnityEngine;

public class Arrived_Man2_script : MonoBehaviour {
    public Transform DestCube;
    public GameObject arrMan;
    public Transform Taxi;
    private float speed = 1f;
	
    void Start()
    {

    }

	// Update is called once per frame
	void Update () {
        if (Destination_Cube.ArrivedManface)
        {
            transform.LookAt(Taxi);
        }
        else
        {
            transform.LookAt(DestCube);
        }

        // Man_PickUp2_script starts fathernum at 1 and increments it once on pickup, so this
        // condition holds only after that pickup.
        if (Passenger_drop2_Script.ArrMan2Bool && Man_PickUp2_script.fathernum == 2)
        {
            arrMan.transform.position = Vector3.MoveTowards(transform.position, DestCube.position, speed * Time.deltaTime);
        }
	
	}
}

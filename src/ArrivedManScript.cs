/*
 * Makes the first arrived passenger face the taxi or DestCube according to
 * nextManScript.ArrivedManface, and walks it to DestCube at one unit per second once its drop flag
 * is set and the first pickup has been counted.
 */
using UnityEngine;

public class ArrivedManScript : MonoBehaviour {

    public Transform DestCube;
    public Transform Taxi;
    private float speed = 1f;

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        if (nextManScript.ArrivedManface)
        {
            transform.LookAt(Taxi);
        }
        else
        {
            transform.LookAt(DestCube);
        }


        // Level1 and Level2 read the drop flag from PassengerDopScript_Level1, and every other
        // scene reads it from Passenger_Drop_Script. Both branches need
        // Man_PickUp_Script.fathernum to equal 1, which happens after its Start sets 0 and one
        // pickup trigger increments it.
        if (Application.loadedLevelName == "Level1" || Application.loadedLevelName=="Level2")
        {
            if (PassengerDopScript_Level1.ArrManBool && Man_PickUp_Script.fathernum == 1)
            {
                gameObject.transform.position = Vector3.MoveTowards(transform.position, DestCube.position, speed * Time.deltaTime);
            }
        }
        else
        {
            if (Passenger_Drop_Script.ArrMan1Bool && Man_PickUp_Script.fathernum == 1)
            {
                gameObject.transform.position = Vector3.MoveTowards(transform.position, DestCube.position, speed * Time.deltaTime);
            }
        }
     
	}
}

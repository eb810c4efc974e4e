/*
 * Makes this passenger face either the taxi or DestCube each frame, depending on the shared
 * nextManScript.ArrivedManface02 flag, and walks it toward DestCube once the second drop has
 * happened.
 */
using UnityEngine;

public class ArrivedMan02_Script : MonoBehaviour {

    public Transform DestCube;
    public Transform Taxi;
    private float speed = 1f;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if(nextManScript.ArrivedManface02)
        {
            transform.LookAt(Taxi);
        }
        else
        {
            transform.LookAt(DestCube);
        }

        // Man_pickUp02_Script starts fathernum at 2 and raises it once on pickup, so 3 means that
        // pickup has already happened.
        if (Passenger_Drop02_Script.ArrMan02bool && Man_pickUp02_Script.fathernum == 3)
        {
            gameObject.transform.position = Vector3.MoveTowards(transform.position, DestCube.position, speed * Time.deltaTime);
        }
     
	}
}

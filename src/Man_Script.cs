/*
 * Walks the first passenger toward the "taxi_Cube" object with its animation enabled while
 * Man_PickUp_Script reports boarding and its count is 1. LateUpdate keeps the passenger facing
 * that object.
 */
using UnityEngine;

public class Man_Script : MonoBehaviour {

    GameObject taxi;
    private float speed = 1f;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (Man_PickUp_Script.father1 && Man_PickUp_Script.fathernum == 1)
        {
            gameObject.GetComponent<Animation>().enabled = true;                      

            // The target is the taxi field, which LateUpdate assigns.
            gameObject.transform.position = Vector3.MoveTowards(transform.position, taxi.transform.position, speed * Time.deltaTime);


        }

	
	}
    void LateUpdate()
    {
        // Finds "taxi_Cube" by name every frame and stores it in taxi for Update's next movement
        // step.
        taxi = GameObject.Find("taxi_Cube");
        transform.LookAt(taxi.transform);

    }
}

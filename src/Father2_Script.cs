/*
 * Walks the second passenger toward carcube at one unit per second with its animation enabled, but
 * only while Man_PickUp2_script.father2 is set and its count equals 2.
 */
using UnityEngine;

public class Father2_Script : MonoBehaviour {

    public Transform carcube;
    private float speed = 1f;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if(Man_PickUp2_script.father2 && Man_PickUp2_script.fathernum==2)
        {
            gameObject.GetComponent<Animation>().enabled = true;

            gameObject.transform.position = Vector3.MoveTowards(transform.position, carcube.position, speed * Time.deltaTime);
        }
	
	}
    /// <summary>
    /// Facing is applied after Update's move every frame, whether or not the passenger is walking.
    /// </summary>
    void LateUpdate()
    {
        gameObject.transform.LookAt(carcube);
    }
}

/*
 * While Man_pickUp02_Script reports the third passenger boarding and its count is 3, this script
 * enables the walk animation and moves the passenger toward carcube at one unit per second.
 */
using UnityEngine;

public class Father02_Script : MonoBehaviour {

    public Transform carcube;
    private float speed = 1f;
	
    void Start()
    {
      
    }

	// Update is called once per frame
	void Update () {
        if (Man_pickUp02_Script.Father02 && Man_pickUp02_Script.fathernum == 3)
        {
            gameObject.GetComponent<Animation>().enabled = true;

            gameObject.transform.position = Vector3.MoveTowards(transform.position, carcube.position, speed * Time.deltaTime);
        }

    }
    /// <summary>
    /// Runs every frame regardless of the pickup flags, so the passenger always faces carcube after
    /// movement.
    /// </summary>
    void LateUpdate()
    {
        gameObject.transform.LookAt(carcube);
    }
}

/*
 * Destroys the assigned Father objects when this collider enters zones tagged banda, banda2 or
 * banda02. Each tag is checked independently, and Father1 is destroyed only while
 * Man_PickUp_Script.fathernum is 1.
 */
using UnityEngine;

public class Passenger_Dissapear_Script : MonoBehaviour
{
    public GameObject Father1;
    public GameObject Father2;
    public GameObject Father02;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "banda" && Man_PickUp_Script.fathernum == 1)
        {
            Destroy(Father1);
        }
        if (other.tag == "banda2")
        {
            Destroy(Father2);
        }
        if (other.tag == "banda02")
        {
            Destroy(Father02);
        }
    }


}

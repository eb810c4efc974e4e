/*
 * Moves the object back and forth along the waypoints array: each frame Update measures the
 * distance to the current target, calls Move while out of range, and on arrival picks the next
 * index.
 */
using UnityEngine;

public class waypoint : MonoBehaviour
{
    public GameObject[] waypoints;
    public int num;
    public float speed;
    public float minDist;
    public bool rand;
    public bool go = true;
    private bool back;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Requires a non-empty array and a num within its bounds, and runs every frame even while
        // go is false.
        float dist = Vector3.Distance(gameObject.transform.position, waypoints[num].transform.position);

        if (go)
        {
            if (dist > minDist)
            {
                Move();
            }

            else
            {
                if (!rand && !back)
                {
                    if (num + 1 == waypoints.Length)
                    {
                        // num stays on the last index, so on the next frame, still in range, the
                        // object starts stepping back; with three points the targets run 0, 1, 2,
                        // 1, 0, then forward again.
                        back = true;
                    }

                    else
                    {
                        num++;
                    }

                    Debug.Log(waypoints[num]);
                }

                else
                {
                    // Steps back one point at a time down to 0, then clears back so travel
                    // resumes forward.
                    if (num >= 2)
                    {
                        num--;
                    }

                    else if (waypoints[num] == waypoints[1])
                    {
                        num = 0;
                    }

                    else
                    {
                        back = false;
                    }
                }
            }
        }
    }

    public void Move()
    {
        gameObject.transform.LookAt(waypoints[num].transform.position);
        // MoveTowards never passes the target, and scaling by deltaTime makes speed a distance per
        // second.
        gameObject.transform.position = Vector3.MoveTowards (transform.position, waypoints[num].transform.position, speed * Time.deltaTime);
    }
}

/*
 * Starts the child Plane's BezierController when an object named collider_03 enters this trigger.
 */
using UnityEngine;

public class PlaneController : MonoBehaviour
{
    GameObject plane;

    void Start()
    {
	plane=transform.FindChild("Plane").gameObject;
    }

    void OnTriggerEnter(Collider other)
    {
	if (other.name == "collider_03" && plane!=null)
        {
	    plane.GetComponent<BezierController>().started=true;
        }
    }
}

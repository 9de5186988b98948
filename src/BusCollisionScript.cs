/*
 * Moves the bus onto a passenger's spot when its trigger reaches a passenger's "Stand Target", and
 * turns on the animated camera.
 */
using UnityEngine;

public class BusCollisionScript : MonoBehaviour {
    public GameObject animatedCamera;
    // Use this for initialization
	void Start () {
        
	}

	void OnTriggerEnter(Collider other)
	{
		Transform passengerTrans = null;
		
		if(other.transform.name.Equals("Stand Target")) {
			passengerTrans = other.transform.parent;
			Destroy(other.gameObject,0);
		}

	    // Destroy only takes effect at the end of the frame, so a count of 1 means the destroyed
	    // target was the parent's only child.
	    if (passengerTrans != null && passengerTrans.childCount == 1)
	    {
	        animatedCamera.SetActive(true);
            transform.position = new Vector3(passengerTrans.position.x, transform.position.y, passengerTrans.position.z);		
        }
	}
}

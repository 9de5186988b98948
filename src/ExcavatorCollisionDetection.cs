/*
 * When this object's trigger touches a collider whose root is named "Sand Colliders", it plays
 * that collider's first child animation at four times speed, shows the matching sand object and
 * destroys the collider component. Touching "ExcavatorParkingSprite" snaps the excavator onto the
 * sprite's spot and heading, sends EnableControls, then hides the sprite.
 */
using UnityEngine;

public class ExcavatorCollisionDetection : MonoBehaviour {
	public Transform sands;
	// Use this for initialization
	void Start () {
	}

	void OnTriggerEnter(Collider other){
		if (other.transform.root.name.Equals ("Sand Colliders")) {
			other.transform.GetChild(0).gameObject.animation["anim"].speed = 4;
			other.transform.GetChild(0).gameObject.animation.Play();
			
			// The text from index 4 of the collider's name is a 1-based number, so a suffix of "3"
			// activates child 2 of sands.
			int sandNumToShow = int.Parse(other.transform.name.Substring(4)) - 1 ;
			GameObject sandObj = sands.GetChild(sandNumToShow).gameObject;
			sandObj.SetActive(true);
			Destroy(other);
		}
		else if(other.name.Equals("ExcavatorParkingSprite")){
			// A kinematic body is not moved by forces, so physics leaves the snapped pose in
			// place.
			gameObject.rigidbody.isKinematic = true;
			transform.position = new Vector3(other.transform.position.x, transform.position.y, other.transform.position.z);
			transform.eulerAngles = new Vector3(transform.eulerAngles.x, other.transform.eulerAngles.y, transform.eulerAngles.z);
			gameObject.SendMessage("EnableControls");
			other.gameObject.SetActive(false);
		}
	}
}

using UnityEngine;

public class RotationScript : MonoBehaviour {

	public float speed = 50;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Spins about local Y at speed degrees per second, whatever the frame rate.
		transform.Rotate(0, speed * Time.deltaTime, 0);
	}
}

using UnityEngine;

public class MapCameraScript : MonoBehaviour {
	public Transform bus;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Rolls the map camera by the bus heading so the map turns with the bus.
		transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, bus.localEulerAngles.y);
	}
}

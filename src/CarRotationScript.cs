using UnityEngine;

/// <summary>
/// Spins the object one degree per frame about y, so speed follows frame rate.
/// </summary>
public class CarRotationScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(0, -1, 0);
	
	}
}

using UnityEngine;

/// <summary>
/// Empty behaviour, so attaching it adds no logic to the object.
/// </summary>
public class DuplicateWhiteLines : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

using UnityEngine;

public class PlayClick : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Fires once per press anywhere; the scene name must be in the build.
		if (Input.GetMouseButtonDown(0))
		{
			Application.LoadLevel("LevelSelectionScene");
		}
	}
}

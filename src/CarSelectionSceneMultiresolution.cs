using UnityEngine;

/// <summary>
/// Forces landscape and stretches the bg1 texture to fill the screen.
/// </summary>
public class CarSelectionSceneMultiresolution : MonoBehaviour {
	
	GUITexture texture1, texture2;

	// Use this for initialization
	void Start () {
	
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		texture1 = GameObject.FindGameObjectWithTag("bg1").guiTexture;
		// The inset is centred on the texture position, e.g. 1280x720 gives x -640, y -360.
		Rect r1 = new Rect(-Screen.width/2, -Screen.height/2, Screen.width, Screen.height);
		texture1.pixelInset = r1;
	}
	
	// Update is called once per frame
	void Update () {
	}
}

using UnityEngine;

public class MainMenuSceneScript : MonoBehaviour {

	// While set, the sprite buttons ignore presses and releases.
	public static bool disableButtons = false;
}

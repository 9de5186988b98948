/*
 * Fail screen: on start it shows the objective saved in PlayerPrefs, logs the failed level,
 * requests an interstitial and nearly stops game time. Both buttons set the time scale back to 1
 * before loading a scene.
 */
using UnityEngine;
using SelteMex;
using UnityEngine.UI;

public class GameFailScript : MonoBehaviour {
	
	// Use this for initialization
	public Text objText ;
	void Start () {
		objText.text= PlayerPrefs.GetString("Objective");  

		MelrovikAds.logScreen("Level " + Application.loadedLevel + " failed");
		ShowAds ();
		// The scale is tiny but not zero, so game time still moves very slowly while the dialog is
		// up.
		Time.timeScale = 0.00001f;
	}
	
	public void MainMenuButtonClick () {
		Time.timeScale = 1f;
		transform.root.audio.Play();
		GameConstants.sceneToLoad = "MainMenu";
		// The Loading scene reads GameConstants.sceneToLoad to know which scene to open next.
		Application.LoadLevel("Loading");
	}
	
	public void RestartButtonClick () {
		Time.timeScale = 1f;
		MelrovikAds.logScreen("Level " + Application.loadedLevel + " Failed Restart");
		transform.root.audio.Play();
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void ShowAds(){
		// The placement alternates with AdShowTime: even counts ask for "GamePlay" and odd counts
		// for "GamePlay1". The counter rises on every call, even when the platform is not Android.
		if (GameConstants.AdShowTime % 2 == 0) {
			if (Application.platform == RuntimePlatform.Android)
				MelrovikAds.getInterestitial ("GamePlay");
		} else {
			if (Application.platform == RuntimePlatform.Android)
				MelrovikAds.getInterestitial ("GamePlay1");
		}
		GameConstants.AdShowTime++;
	}
}

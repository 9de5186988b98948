/*
 * Pause menu: pausing nearly stops time, shows this object and may request an interstitial. Each
 * of the other buttons sets the time scale back to 1 before acting.
 */
using UnityEngine;
using SelteMex;

public class PauseScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}

	public void PauseButtonClick(){
		transform.root.audio.Play();
		Time.timeScale = 0.000001f;
		this.gameObject.SetActive (true);
		// A stored "Ads" value of 1 skips the interstitial, and any other value or no value
		// requests it.
		if (PlayerPrefs.GetInt ("Ads", 0) != 1) {
			MelrovikAds.getInterestitial ("Pause");
		}
	}
	
	public void ResumeButtonClick(){
		transform.root.audio.Play();
		Time.timeScale = 1f;
		this.gameObject.SetActive (false);
	}
	
	public void MainMenuButtonClick(){
		transform.root.audio.Play();
		Time.timeScale = 1f;
		GameConstants.sceneToLoad = "MainMenu";
		Application.LoadLevel ("Loading");
	}
	
	public void RestartButtonClick(){
		transform.root.audio.Play();
		Time.timeScale = 1f;
		// This reloads the current scene by its index.
		Application.LoadLevel(Application.loadedLevel);
	}
}

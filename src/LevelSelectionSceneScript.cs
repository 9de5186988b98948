/*
 * Level selection screen. Start makes sure at least one level counts as unlocked, shows lock
 * overlays for the rest and hooks up the video and Valsalin buttons. Each mouse press is raycast
 * from the main camera against the level pictures, the locked dialog's close control and the back
 * button. Choosing an unlocked picture stores a level number in PlayerPrefs and loads scene 2.
 * Choosing a locked one swaps the back button for the locked dialog until that dialog is closed.
 * Application quit and pause are forwarded to the ad library.
 */
using UnityEngine;
using SelteMex;


public class LevelSelectionSceneScript : MonoBehaviour,IuserInIcentivizedCallback  {

	public AudioClip sound_touch;
	private RaycastHit hit;

	public GameObject[] LevelPictures;
	public GameObject levelLockedDialogue;
	public GameObject[] Locks;
	public GameObject Backbutton ;
	public GameObject loading;	
	private int unlockedLevels;
	private int selectedLevel;

	public GameObject VideoButton;
	public GameObject Valsalin1;
	public GameObject Valsalin2;
	public GameObject A2Lock;
	public GameObject A3Lock;
	public GameObject LoadingValsalin;
	public GameObject ClickSound;

	private int totalLevels = 20;

	void Start () {
		PlayerPrefs.SetInt("ChartBoastPart",1);
		// A missing or zero levels count is raised to 1, so the first picture can be played.
		if(PlayerPrefs.GetInt("levels",0) == 0)
		{
			PlayerPrefs.SetInt("levels", 1);
		}
		Debug.Log(PlayerPrefs.GetInt("levels"));
		unlockedLevels = PlayerPrefs.GetInt("levels");
		LevelLockDisplay(unlockedLevels);




		VideoButton.GetComponent<DialogButton> ().TouchDown_Click_Event += VideoButtonClickListener;
		Valsalin1.GetComponent<DialogButton>().TouchDown_Click_Event += Valsalin1ClickListener;
		Valsalin2.GetComponent<DialogButton>().TouchDown_Click_Event += Valsalin2ClickListener;
	}

	public void incentivizeUsers() {
		
	}
	public void VideoButtonClickListener(GameObject Sender){
		// Passes this object as the callback receiver for the video ad.
		MelrovikAds.showVideoAd (this); 
		}
	public void Valsalin1ClickListener(GameObject Sender){
		Application.LoadLevel("Valsalin1");	
		LoadingValsalin.SetActive (true);
		ClickSound.SetActive (true);
	}
	
	public void Valsalin2ClickListener(GameObject Sender){
		Application.LoadLevel("Valsalin2");
		LoadingValsalin.SetActive (true);
		ClickSound.SetActive (true);
	}
	// Update is called once per frame
	void Update () {
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		if(Input.GetMouseButtonDown(0))
		{
			if( Physics.Raycast(ray, out hit))
			{
				for(int i=0; i < LevelPictures.Length; i++)
				{
					if(hit.collider.gameObject == LevelPictures[i].gameObject)
					{
						CheckLevelLocked(i);
					}
				}
			}
			
			// Closing the locked dialog brings back the back button that CheckLevelLocked hid.
			if( Physics.Raycast(ray, out hit) && hit.collider.gameObject == levelLockedDialogue.transform.GetChild (0).gameObject)
			{
				Debug.Log ("dissappear");
				audio.PlayOneShot (sound_touch);
				levelLockedDialogue.SetActive(false);
				Backbutton.SetActive(true);
			}
			
			if( Physics.Raycast(ray, out hit) && hit.collider.gameObject == Backbutton)
			{
				audio.PlayOneShot (sound_touch);
				Application.LoadLevel(0);
			}
		}
	}
	public void sound_click()
	{
		audio.PlayOneShot (sound_touch);
	}

	public void CheckLevelLocked(int pictureIndex)
	{
		audio.PlayOneShot (sound_touch);
		if(pictureIndex < unlockedLevels)
		{
			// The analytics event is sent only on an Android device, not in the editor.
			if(Application.platform == RuntimePlatform.Android && !Application.isEditor)
			{
				FlurryAgent.Instance.logEvent("selectedLevel"+pictureIndex);
			}
			// The stored level is the picture index plus 4, so picture 0 stores 4. Save writes it
			// out before scene 2 loads.
			PlayerPrefs.SetInt("level", pictureIndex+4);
			PlayerPrefs.Save();
			loading.SetActive(true);
			Application.LoadLevel(2);
		}
		else
		{
			Backbutton.SetActive(false);
			levelLockedDialogue.SetActive(true);
		}
	}

	public void LevelLockDisplay(int unlockedCount)
	{
		// Locks from index unlockedCount upward are shown. With 3 unlocked, Locks[3] onward are
		// active and pictures 0–2 can be played. Lower locks keep their state from the scene.
		for(int i=unlockedCount; i < Locks.Length; i++)
		{
			Locks[i].SetActive(true);
		}
	}
	private void OnApplicationQuit(){
		MelrovikAds.onApplicationQuit ();
	}
	private void OnApplicationPause(bool isPaused){
		MelrovikAds.onApplicationPause (isPaused);
	}
	
	private void onApplicationResume(bool isPaused){
		if (isPaused) {
			MelrovikAds.onApplicationResume ();
		}
	}
}

/*
 * Level selection: it reads the unlocked count (default 1), hides the locks on unlocked buttons
 * and tweens all ten buttons into three rows. Picking an unlocked level stores its number and that
 * level's objective, stop count, passenger count and time in PlayerPrefs, then opens the Loading
 * scene with "Level" as the target. The four level arrays are parallel and indexed by level - 1.
 * App pause, resume and quit are forwarded to the ads library.
 */
using UnityEngine;
using SelteMex;

public class LevelSelectionScript : MonoBehaviour {
	int totalUnlockedLevels;

	public GameObject watchAdsButton;
	public Transform objectiveDialogs;

	int selectedLevel;
	string [] missionObjectives = {
		"Pick up Cop and drop him at Police Station"
		,"Pick up Cops and drop them at Police Station"
		,"Pick up Cops and drop them at Coffee Shop"
		,"Some Criminals broke into the bank, take the Cops there"
		,"Pick up Cop and take him to the Hospital"
		,"Pick up Cops and drop them at Police Station"
		,"Pick up Cops and drop them at Crime Scene"
		,"Pick up Cops and drop them at Police Station"
		,"Pick up Cops and drop them at Accident Scene"
		,"Pick up Cops and drop them at Police Station"
	};

	/// <summary>
	/// For example, level 3 reads index 2: 2 stops, 4 passengers and a time of 320, which
	/// TimerScript counts down one second at a time.
	/// </summary>
	int[] busStops = {1,1,2,1,1,3,1,4,2,5};
	int[] passengers = {1,2,4,3,1,6,3,7,5,11};
	int [] time = {300,300,320,320,280,205,220,220,210,280};

	// Use this for initialization
	void Start () {
		totalUnlockedLevels = PlayerPrefs.GetInt("Levels Unlocked", 1);
		CheckUnlockedLevels();
		ButtonsAnimation();
		MelrovikAds.logScreen ("Level Selection Scene");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/*
	 * Disable all locks of the unlocked levels
	 */
	void CheckUnlockedLevels(){
		Transform buttons = transform.FindChild("Levels");
		// Button 0 (level 1) is never changed. With 3 levels unlocked, buttons 1 and 2 have their
		// lock (child 0) hidden.
		for(int i=1; i<10; i++){
			if(i<totalUnlockedLevels){
				Transform lvl = buttons.GetChild(i);
				lvl.GetChild(0).gameObject.SetActive(false);
			}
		}
	}
	
	/*
	 * Animate all levels buttons on start
	 */
	void ButtonsAnimation(){
		Transform buttons = transform.FindChild("Levels");
		for(int i=0; i<10; i++){
			float yVal = 144f;
			// Buttons 0–3 move to local y 144, buttons 4–7 to -23 and buttons 8–9 to -185, each
			// over 0.4 s.
			if(i<=3){
				yVal = 144;
			}else if(i<=7){
				yVal = -23;
			}else {
				yVal = -185;
			}
			iTween.MoveTo(buttons.GetChild(i).gameObject, iTween.Hash("y", yVal, 
				"time", 0.4f, "islocal", true));
		}
	}
	
	/*
	 * Watch Ads button
	 */
	public void WatchAdButtonClick(){
	}
	
	/*
	 * Back to main menu
	 */
	public void BackButtonClick(){
		audio.Play();
		Application.LoadLevel("MainMenu");
	}
	
	/* 
	 * Actaul level selection button
	 */
	public void LevelButtonClick(int levelNum){
		audio.Play();
		// levelNum is 1-based. A locked level still plays the click sound but loads nothing.
		if(levelNum>totalUnlockedLevels){
			return;
		}
		selectedLevel = levelNum;
		PlayerPrefs.SetInt("Selected Level", levelNum);
		// GetLevelData reads the level back from PlayerPrefs, so callers only need "Selected
		// Level" to be stored first.
		GetLevelData();
		Destroy(GameObject.FindGameObjectWithTag("Music"));
		GameConstants.sceneToLoad = "Level";
		Application.LoadLevel("Loading");
	}
	
	public void GetLevelData(){
		// The stored level must be 1–10, or the array lookups below throw
		// IndexOutOfRangeException.
		selectedLevel = PlayerPrefs.GetInt("Selected Level", 1);
		PlayerPrefs.SetInt("Selected Level", selectedLevel);
		PlayerPrefs.SetString("Objective", missionObjectives[selectedLevel-1]);
		PlayerPrefs.SetInt("Bus Stops Count", busStops[selectedLevel-1]);
		PlayerPrefs.SetInt("Passengers Count", passengers[selectedLevel-1]);
		PlayerPrefs.SetInt("Level Time", time[selectedLevel - 1]);
	}

	public void incentivizeUsers(){
	}
	
	/*
	 * ADS
	 */
	void OnApplicationPause(bool pause){
		// The three lifecycle callbacks below only pass the event on to the ads library.
		MelrovikAds.onApplicationPause (pause);
	}

	void OnApplicationResume(){
		MelrovikAds.onApplicationResume ();
	}

	void OnApplicationQuit(){
		Debug.Log("   *****   Unity3D :     OnApplicationQuit()    called");
		MelrovikAds.onApplicationQuit ();
	}
}

/*
 * Objective screen: on start it reads the selected level (default 1), shows and saves that level's
 * objective and counts, and hides every dialog except the level's own. Start loads "Level" plus
 * the number through the Loading scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectiveScript : MonoBehaviour {
	int selectedLevel;
	string [] missionObjectives = {
		"Pick 10 Policemen"
		,"Find Gold Chest"
		,"Kill 4 Hunters"
		,"Kill 6 Fishermen"
		,"Find 3 Gold Chest"
		,"Destroy 3 Boats"
		,"Destroy 6 Boats"
		,"Destroy 6 Jet Skis"
		,"Destroy 9 Jet Skis"
		,"Kill 15 Fishermen"
	};
	
	/// <summary>
	/// These arrays are parallel to missionObjectives. Level 4 stores 6 stops, and only level 1 has
	/// a passenger count other than 0.
	/// </summary>
	int[] busStops = {1,1,4,6,3,3,6,6,9,15};
	int [] passengers = {1,0,0,0,0,0,0,0,0,0};

	public Transform objectiveDialogs;
	// Use this for initialization
	void Start () {
		Text objText = transform.FindChild ("Objective Text").GetComponent<Text>();
		selectedLevel = PlayerPrefs.GetInt("Selected Level", 1);
		objText.text = missionObjectives[selectedLevel - 1];
		PlayerPrefs.SetString("Objective", missionObjectives[selectedLevel - 1]);
		PlayerPrefs.SetInt("Bus Stops Count", busStops[selectedLevel-1]);
		PlayerPrefs.SetInt("Passengers Count", passengers[selectedLevel-1]);
		ShowObjDialog();
		SelteMex.MelrovikAds.logScreen("ObjectiveScene");
	}
	
	public void ShowObjDialog(){
		for(int i=0; i<objectiveDialogs.childCount; i++){
			// Dialog child i belongs to level i + 1, so level 3 keeps child 2 and hides the rest.
			if(selectedLevel - 1 != i){
				objectiveDialogs.GetChild(i).gameObject.SetActive(false);
			}
		}
	}
	
	public void StartButtonClick(){
		audio.Play(); 
		
		// This finds the music object by name, not by tag.
		Destroy(GameObject.Find("Music"));
		// Level 7, for example, makes the target "Level7".
		GameConstants.sceneToLoad = "Level" + selectedLevel;
		SelteMex.MelrovikAds.logScreen ("Load Level " + GameConstants.sceneToLoad);
		Application.LoadLevel("Loading");
	}

	public void BackButtonClick(){
		audio.Play(); 	
		Application.LoadLevel("LevelSelectionScene");
	}

	void OnApplicationQuit(){
		Debug.Log("   *****   Unity3D :     OnApplicationQuit()    called");
		SelteMex.MelrovikAds.onApplicationQuit ();
	}
}

/*
 * In Awake, it writes the selected level's data to PlayerPrefs, shows the texture of the selected
 * bus (default 1) and moves this object to the level's spawn point and rotation. It then activates
 * that level's child under levels.
 */
using UnityEngine;
using SelteMex;

public class ShowSelectedBusScript : MonoBehaviour {
	public Transform textures;
	public Transform levels;
	public Transform spawns;

	int selectedBus;

	// Use this for initialization
	void Awake () {
		// Awake runs before any Start, so these PlayerPrefs values are stored before TimerScript's
		// Start reads "Level Time".
		LevelSelectionScript levObj = new LevelSelectionScript();
		levObj.GetLevelData();
		selectedBus = PlayerPrefs.GetInt("Selected Bus", 1);
		
		textures.GetChild (selectedBus - 1).gameObject.SetActive (true);
		// Spawn and level children are indexed by level - 1.
		Transform childObj = spawns.GetChild(PlayerPrefs.GetInt("Selected Level", 1) - 1);
		transform.position = childObj.position;
		transform.eulerAngles = childObj.eulerAngles;
		levels.GetChild(PlayerPrefs.GetInt("Selected Level", 1) - 1).gameObject.SetActive(true);
	}
	
	void OnApplicationPause(bool pause){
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

/*
 * Countdown: it reads "Level Time" in seconds, and from the first frame subtracts one each second
 * and shows it as minutes and seconds. At zero or below, every tick shows the game-over dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimerScript : MonoBehaviour {
	public Text timerText;	
	public GameObject gameOverDialog;
	float timeOfLevel;
	int currentLevel;		// 1 to 10
	bool IsGameStarted;

	// Use this for initialization
	void Start () {
		timeOfLevel = PlayerPrefs.GetInt("Level Time", 1);
		InvokeRepeating("GameTimer", 0f, 1f);
	}
	
	void GameTimer(){
		
		// The first call runs at time 0 and already subtracts, so a time of 300 first shows
		// "4:59".
		timeOfLevel --;
		if (timeOfLevel > 0) {
			timerText.text =    ToMiutesSeconds((int)timeOfLevel);
		} else if (timeOfLevel <= 0) {
			gameOverDialog.SetActive(true);
		}
	}
	
	string ToMiutesSeconds(int time)
	{
		int minute = time / 60;
		int second = time % 60;
		// For example, 125 gives 2 minutes and 5 seconds, shown as "2:05".
		return minute + ":"+ second.ToString("00");
	}
}

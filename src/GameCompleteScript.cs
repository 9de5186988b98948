/*
 * Shows the level-complete screen. On load it unlocks the next level if needed, gives XP, shows an
 * interstitial ad, resets the bus and almost stops game time. Each button puts the time scale back
 * to 1 before it loads a scene.
 */
using SelteMex;
using UnityEngine;
using UnityEngine.UI;

public class GameCompleteScript : MonoBehaviour
{
	public Text objText;
	public Text xpText;

    // Use this for initialization
	void Start ()
    {
        objText.text = PlayerPrefs.GetString("Objective");
	    
        // Unlocks only when this level is below 10 and the next one isn't open yet. With level 4
        // and 4 levels unlocked, 5 > 4 and 5 become unlocked. Replaying level 2 then changes
        // nothing.
        if (PlayerPrefs.GetInt("Selected Level") < 10 && (PlayerPrefs.GetInt("Selected Level") + 1) > PlayerPrefs.GetInt("Levels Unlocked"))
        {
            PlayerPrefs.SetInt("Levels Unlocked", PlayerPrefs.GetInt("Levels Unlocked", 1) + 1);
        }
        
        MelrovikAds.logScreen("Level " + Application.loadedLevel  + " Complete");
	    
        // Every completion gives 1,000 XP, including replays.
        PlayerPrefs.SetInt("XP", PlayerPrefs.GetInt("XP") + 1000);
        xpText.text = PlayerPrefs.GetInt("XP", 0).ToString("n0");
        ShowAds();
	    // Needs an object tagged "Bus" in the scene, or FindGameObjectWithTag returns null and
	    // this line throws.
	    GameObject.FindGameObjectWithTag("Bus").SendMessage("ResetValues");
	    // Near zero rather than zero, so gameplay looks frozen behind the panel.
	    Time.timeScale = 0.000001f;
	}
	
	public void NextButtonClick ()
	{
        transform.root.audio.Play();
	    GameConstants.wasInGamePlay = true;
	    Time.timeScale = 1;
		
		// Level 10 is the last one, so from there the player goes back to level selection.
		if(PlayerPrefs.GetInt("Selected Level") < 10)
        {
			PlayerPrefs.SetInt("Selected Level" , PlayerPrefs.GetInt("Selected Level")+1);
		}
        else
        {
            Application.LoadLevel("LevelSelectionScene");
            return;
		}
        MelrovikAds.logScreen("Next Level Button Click");
        // The target scene name goes into the shared static before the Loading scene is opened.
        GameConstants.sceneToLoad = "Level";
        Application.LoadLevel("Loading");
	}	
	
	public void MainMenuButtonClick ()
	{
	    Time.timeScale = 1;
        transform.root.audio.Play();
        GameConstants.sceneToLoad = "MainMenu";
        Application.LoadLevel("Loading");
	}
	
	public void RestartButtonClick ()
	{
        Time.timeScale = 1;
        MelrovikAds.logScreen("Level " + Application.loadedLevel  + " Restart");
		transform.root.audio.Play();
		Application.LoadLevel(Application.loadedLevel);
	}

    public void ShowAds()
    {
        // The parity of the shared counter switches between the two interstitial placements on
        // each call.
        if (GameConstants.AdShowTime%2 == 0)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                MelrovikAds.getInterestitial("GamePlay");
            }
        }
        else
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                MelrovikAds.getInterestitial("GamePlay1");
            }
        }
        GameConstants.AdShowTime++;
    }
}

/*
 * Runs the bus selection screen, where a row of buses slides left and right under the navigation
 * buttons. Bus unlocks are kept in PlayerPrefs as "Bus1", "Bus2" and so on, set either from stored
 * XP against the cost table or by the unlock-all purchase. CheckForUnlock runs after every move:
 * it shows the lock and price, or saves the bus as the selected one. iTween calls back
 * updateBusMovingFlag when a slide ends, which lets the next click through. A rewarded video adds
 * XP.
 */
using TorlaRa;
using SelteMex;
using UnityEngine;
using UnityEngine.UI;

public class BusSelectionScript : MonoBehaviour, IinAppPurchaseEvents, IuserInIcentivizedCallback
{
	public GameObject buses;
	public GameObject rightButton;
	public GameObject leftButton;
	public GameObject backButton;
	public GameObject unlockAllButton;
    public GameObject watchVideoButton;
    public GameObject lockedImg;
	public Text XPText;
	public Text costText;
	/// <summary>
	/// Indexed by bus number minus one, so it needs at least as many entries as there are buses.
	/// </summary>
	public int[] cost;
	
	/// <summary>
	/// Set while a slide tween runs, so a second click can't shift the row before the first one
	/// ends.
	/// </summary>
	private bool isMovingBus;
	/// <summary>
	/// Kept between 1 and 3 by hiding the left button at 1 and the right button at 3.
	/// </summary>
	private int selectedBusNum;

    void Awake()
    {
        selectedBusNum = PlayerPrefs.GetInt("Selected Bus", 1);

        if (selectedBusNum == 3)
        {
            rightButton.SetActive(false);
        }
        else if (selectedBusNum == 1)
        {
            leftButton.SetActive(false);
        }

        // A "Bus3" flag is taken to mean every bus is open, so the unlock-all button and the lock
        // image are hidden.
        if (PlayerPrefs.GetInt("Bus3", 0) == 1)
        {
            unlockAllButton.SetActive(false);
            lockedImg.SetActive(false);
        }
    }
	// Use this for initialization
	void Start ()
    {
	    int xp = PlayerPrefs.GetInt("XP", 0);
        XPText.text = xp.ToString("n0");
	    
        // Sets the flag for each bus whose cost the XP meets, and never clears one. For example,
        // with 6,000 XP and costs 0, 5,000 and 20,000, "Bus1" and "Bus2" are set.
        for (int busCount = 1; busCount <= cost.Length; busCount++)
        {
            if (xp >= cost[busCount - 1])
            {
                PlayerPrefs.SetInt("Bus" + busCount, 1);
                lockedImg.SetActive(false);
            }
        }
	    ShowSelectedBus();
	}

    void Update()
    {
        if (MelrovikAds.isVideoAdAvailable())
        {
            watchVideoButton.SetActive(true);
        }
        else
            watchVideoButton.SetActive(false);
    }

    private void ShowSelectedBus() {
		// Slides the row from its starting place to the saved bus at 155 units per step. Bus 3
		// gives -310.
		iTween.MoveBy(buses, iTween.Hash("x", -155f * (selectedBusNum - 1), "time", 0.8f, "oncomplete", "updateBusMovingFlag", 
		                                 "oncompletetarget", gameObject));
		CheckForUnlock ();
	}
	
	public void LeftNavButton_OnClick ()
	{
        audio.Play();
		// The flag is cleared only by updateBusMovingFlag, which iTween calls by name when the
		// tween is done.
		if (isMovingBus) {
			return;
		}
		isMovingBus = true;
		iTween.MoveBy(buses, iTween.Hash("x", 155f, "time", 0.8f, "oncomplete", "updateBusMovingFlag", 
		                                 "oncompletetarget", gameObject));
		selectedBusNum--;

		if (selectedBusNum == 1) {
			leftButton.SetActive (false);
		}
		// Coming back to 2 from 3 means the right edge is no longer reached, so the right button
		// shows again.
		if (selectedBusNum == 2) {
			rightButton.SetActive (true);
		}
		
		CheckForUnlock ();
	}
	
	public void RightNavButton_OnClick ()
	{
        audio.Play();
		if (isMovingBus) {
			return;
		}
		isMovingBus = true;
		iTween.MoveBy(buses, iTween.Hash("x", -155f, "time", 0.8f, "oncomplete", "updateBusMovingFlag", 
		                                 "oncompletetarget", gameObject));
		selectedBusNum ++;
		if (selectedBusNum == 3) {
			rightButton.SetActive (false);
		}
		if (selectedBusNum == 2) {
			leftButton.SetActive (true);
		}
		
		CheckForUnlock ();
	}

	public void UnlockAllBusClick ()
    {
        audio.Play();
		handlerIAPItem (AdNetworkID_Android.PACKAGE_NAME + ".unlock_all");
	}
	
	/// <summary>
	/// Found by iTween through the "oncomplete" string, so renaming it stops the navigation buttons
	/// from ever working again.
	/// </summary>
	private void updateBusMovingFlag ()
    {
		isMovingBus = false;
	}
	
	public void BackButtonClick ()	{
        audio.Play();
		Application.LoadLevel ("MainMenu");
	}

    public void WatchAdButtonClick()
    {
        MelrovikAds.logScreen("WatchVideo");
        MelrovikAds.showVideoAd(this);
    }

    public void incentivizeUsers()
    {
        // Adds 100 XP. The unlock loop in Start runs only when the scene loads, so new unlocks
        // show up on the next visit.
        PlayerPrefs.SetInt("XP", PlayerPrefs.GetInt("XP") + 100);
        XPText.text = PlayerPrefs.GetInt("XP", 0).ToString("n0");
    }

	private void CheckForUnlock ()
    {
		// A bus is saved as selected only when it is unlocked, so a locked bus is shown but never
		// stored.
		if(PlayerPrefs.GetInt ("Bus"+selectedBusNum, 0)==0)
        {
			lockedImg.SetActive(true);
			costText.text = "You need " + cost[selectedBusNum-1].ToString("n0") + "XP to unlock this Bus";
		}
        else
        {
			lockedImg.SetActive(false);
			PlayerPrefs.SetInt("Selected Bus", selectedBusNum);
		}

		// Child order must match bus numbers, since the child at selectedBusNum - 1 is the one
		// turned to face the camera.
		buses.transform.GetChild(selectedBusNum - 1).localEulerAngles = new Vector3(0, 214.2547f, 0);
	}

	public void PurchaseSuccessful(string Id) {
		// Sets the flag for each child of the row, whatever the length of cost.
		for (int busCount = 1; busCount <= buses.transform.childCount; busCount++) {
			PlayerPrefs.SetInt ("Bus"+busCount, 1);
		}
		lockedImg.SetActive(false);
		PlayerPrefs.SetInt("Selected Bus", selectedBusNum);
	}
	
	public void handlerIAPItem (string id)
    {
		AndroidInAppPurchases.PurchaseItem (id, this);
	}

    void OnApplicationPause(bool pause)
    {
        MelrovikAds.onApplicationPause(pause);
    }

    void OnApplicationResume()
    {
        MelrovikAds.onApplicationResume();
    }


    void OnApplicationQuit()
    {
        Debug.Log("   *****   Unity3D :     OnApplicationQuit()    called");
        MelrovikAds.onApplicationQuit();
    }

}

/*
 * Shows a screen of buttons that each forward one call to MelrovikAds or GooglePlayCenterWrapper,
 * covering interstitial placements, Play Games sign-in, leaderboards, achievements, analytics,
 * invites and rewarded video. Sign-in results arrive through wrapper events that Start subscribes
 * to and OnDestroy releases. For rewarded video the script passes itself as the
 * IuserInIcentivizedCallback, and that is how incentivizeUsers can be reached.
 */
using UnityEngine;
using SelteMex;

public class PelderixAdExampleScript : MonoBehaviour, IuserInIcentivizedCallback {

	/// <summary>
	/// Subscribes to sign-in results, and both handlers only log. OnDestroy unsubscribes them.
	/// </summary>
	void Start () {
				GooglePlayCenterWrapper.onSignInFailedEvent += GoogleGameCenterSignInFailed;
				GooglePlayCenterWrapper.onSignInSucceededEvent += GoogleGameCenterSignInSucceded;
	}

	void OnDestroy () {
				GooglePlayCenterWrapper.onSignInFailedEvent -= GoogleGameCenterSignInFailed;
				GooglePlayCenterWrapper.onSignInSucceededEvent -= GoogleGameCenterSignInSucceded;
	}

		public void GoogleGameCenterSignInFailed ()
		{
				Debug.Log ("Sign In Failed....");
		}

		public void GoogleGameCenterSignInSucceded ()
		{
				Debug.Log ("Sign In Success....");
		}

		// Update is called once per frame
		void Update ()
		{
		
		}

		void OnGUI ()
		{
				// Buttons are 100 by 80 in columns at x 10, 140 and 270. Each row steps down by 90
				// from y 100, so the fifth row starts at y 460 and ends at 540.
				if (GUI.Button (new Rect (10, 100, 100, 80), "MainMenu")) {									
						// Placement names must match those requested elsewhere;
						// SelteMexInitializer uses MainMenu and BackToMenu.
						MelrovikAds.getInterestitial ("MainMenu");
				}

				if (GUI.Button (new Rect (10, 190, 100, 80), "BackToMenu")) {						
						MelrovikAds.getInterestitial ("BackToMenu");
				}
				if (GUI.Button (new Rect (10, 280, 100, 80), "Pause")) {
						MelrovikAds.getInterestitial ("Pause");
				}
				if (GUI.Button (new Rect (10, 370, 100, 80), "GamePlay")) {
						MelrovikAds.getInterestitial ("GamePlay");
				}
				if (GUI.Button (new Rect (10, 460, 100, 80), "GamePlay1")) {
						MelrovikAds.getInterestitial ("GamePlay1");
				}

				// Second column: Play Games calls. The leaderboard and achievement ids come from
				// constants on the wrapper.
				if (GUI.Button (new Rect (140, 100, 100, 80), "Sign In")) {
						GooglePlayCenterWrapper.beginSignIn ();				
				}

				if (GUI.Button (new Rect (140, 190, 100, 80), "Leaderboard")) {
						GooglePlayCenterWrapper.showLeaderboard (GooglePlayCenterWrapper.leaderboard_kill_board);
				}

				if (GUI.Button (new Rect (140, 280, 100, 80), "Achievements")) {
						GooglePlayCenterWrapper.showAcievements ();
				}

				if (GUI.Button (new Rect (140, 370, 100, 80), "Unlock Acheivement")) {
						GooglePlayCenterWrapper.unlockAchievement (GooglePlayCenterWrapper.achievement_6);
				}
				if (GUI.Button (new Rect (140, 460, 100, 80), "Submit Score")) {
						// Submits a fixed score of 99999 to the kill board leaderboard.
						GooglePlayCenterWrapper.SubmitScore (GooglePlayCenterWrapper.leaderboard_kill_board, 99999);
				}

				// Third column: screen, event and transaction logging, plus an app invite, all on
				// MelrovikAds.
				if (GUI.Button (new Rect (270, 100, 100, 80), "Log Screen")) {
						MelrovikAds.logScreen ("MainMenu");
				}
				if (GUI.Button (new Rect (270, 190, 100, 80), "Log Event")) {
						MelrovikAds.logEvent ("Category", "CLicked");
				}
				if (GUI.Button (new Rect (270, 280, 100, 80), "Log Transaction")) {
						MelrovikAds.logTransaction ("Category", "Action", "Label", 20);
				}
				if (GUI.Button (new Rect (270, 370, 100, 80), "Send Invite")) {
						MelrovikAds.sendAppInvite ("New Game", "Try this awesome game.");
				}
				if (GUI.Button (new Rect (270, 460, 100, 80), "Rewarded Video")) {
						// Passing this supplies the IuserInIcentivizedCallback, whose
						// incentivizeUsers method is below.
						MelrovikAds.showVideoAd (this);
				}


		}

		//IuserInIcentivizedCallback methods for rewarded user.
		public void incentivizeUsers ()
		{
				// Only logs, so no reward is granted or saved.
				Debug.Log ("User Incentivize Call Back. Update Prefs Here");
		}
}

/*
 * Sets up the ad SDK once per run and requests ads each time this object starts. Start maps the
 * orientation choice to an SDK constant. If the SDK is not yet initialized, it keeps the screen
 * awake and passes the config, with a NetworkHandler built over this object, to setConfig. The
 * application quit and pause callbacks are forwarded to the SDK.
 */
using UnityEngine;
using SelteMex;

public class SelteMexInitializer : PELDERIXNetworkHandlerDelegate
{		
		//If you are using source version use below Paramters..
		public string appPackage;
		public string appName;
		public string AppVersion;
		
		public enum MyEnumeratedType
		{
				LandScape,
				Portriat
		}

		public	MyEnumeratedType ScreenOrientation;
		private int orientationValue = 0;
		public bool testModeEnabled;
		public bool DisplayBanner;
		public bool DisplayInterestitial;
		public bool BackToMenuInter = false;
		public bool logMainMenu;

		/// <summary>
		/// Static, so it keeps its value across scene loads. It is true only for the first Start in
		/// the process, which requests the MainMenu interstitial if DisplayInterestitial is set.
		/// Every later Start requests BackToMenu whatever DisplayInterestitial is.
		/// </summary>
		private static bool isAppLaunch = true;

		void Start ()
		{
				if (ScreenOrientation == MyEnumeratedType.LandScape) {
						orientationValue = MelrovikAds.ScreenOrientation_Landscape;
				} else {
						orientationValue = MelrovikAds.ScreenOrientation_Portrait;
				}
		
				// The handler reports back through NetworkCallSuccess or NetworkCallFailure, and
				// both call MelrovikAds.init.
				if (MelrovikAds.melrovikAdsSdk_initialized == false) {
						Screen.sleepTimeout = SleepTimeout.NeverSleep;
						NetworkHandler handler = new NetworkHandler (this);
						//If you are using source version use below method
						MelrovikAds.setConfig (testModeEnabled, appPackage, appName, AppVersion, handler, orientationValue); //Use Version with Config
				}
		
				if (DisplayBanner) {
						MelrovikAds.getBanner ("MainMenu", MelrovikAds.BannerTopLeftPosition, true);	
				}
				
				if (DisplayInterestitial && isAppLaunch) {
						MelrovikAds.getInterestitial ("MainMenu");	
				}
				
				if (!(isAppLaunch)) {
						MelrovikAds.getInterestitial ("BackToMenu");
				}
		
				// Cleared only after both interstitial checks, so the first Start never requests
				// BackToMenu.
				isAppLaunch = false;
		
				if (logMainMenu) {
						MelrovikAds.logScreen ("MainMenu");
				}
		}

		public override void NetworkCallFailure (string errorMsg)
		{
				// A failed request still initializes the SDK, passing null in place of data.
				MelrovikAds.init (null);
		}

		public override void NetworkCallSuccess (string data)
		{				
				MelrovikAds.init (data);
		}
		
		void OnApplicationQuit ()
		{
				MelrovikAds.onApplicationQuit ();
		}
		
		void OnApplicationPause (bool isPaused)
		{
				MelrovikAds.onApplicationPause (isPaused);
		}

		void onApplicationResume (bool isPaused)
		{
				if (isPaused) {
						MelrovikAds.onApplicationResume ();
				}
		}
}

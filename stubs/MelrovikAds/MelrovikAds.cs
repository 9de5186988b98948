// Stand-in for the MelrovikAds ad SDK. There is no ad server here: the configuration call fails,
// and init still marks the SDK initialised. Banners and interstitials are recorded by placement and
// logged; once initialised a rewarded video is available and rewards through its callback.
using System.Collections.Generic;
using UnityEngine;

namespace SelteMex
{
	public class NetworkHandler
	{
		readonly PELDERIXNetworkHandlerDelegate handlerDelegate;
		public NetworkHandler(PELDERIXNetworkHandlerDelegate handlerDelegate) { this.handlerDelegate = handlerDelegate; }

		internal void Request(string request)
		{
			Debug.Log("NetworkHandler " + request);
			handlerDelegate.NetworkCallFailure("no ad server reachable");
		}
	}

	public static class MelrovikAds
	{
		public const int ScreenOrientation_Landscape = 0, ScreenOrientation_Portrait = 1, BannerTopLeftPosition = 0;
		public static bool melrovikAdsSdk_initialized;
		public static readonly List<string> banners = new List<string>();
		public static readonly List<string> interstitials = new List<string>();

		public static void setConfig(bool testMode, string appPackage, string appName, string appVersion, NetworkHandler handler, int orientation)
		{
			handler.Request("config " + appPackage + " " + appName + " " + appVersion + (testMode ? " test" : ""));
		}

		public static void init(string data)
		{
			melrovikAdsSdk_initialized = true;
			Debug.Log("MelrovikAds initialised" + (data == null ? " without server data" : ""));
		}

		public static void getBanner(string placement, int position, bool show) { banners.Add(placement); Debug.Log("MelrovikAds banner " + placement); }
		public static void destroyBanners() { banners.Clear(); }
		public static void getInterestitial(string placement) { interstitials.Add(placement); Debug.Log("MelrovikAds interstitial " + placement); }
		public static bool isVideoAdAvailable() { return melrovikAdsSdk_initialized; }

		internal static void showVideoAd(IuserInIcentivizedCallback callback)
		{
			if (!isVideoAdAvailable()) { Debug.Log("MelrovikAds no video available"); return; }
			Debug.Log("MelrovikAds rewarded video watched");
			callback.incentivizeUsers();
		}

		public static void logScreen(string screen) { Debug.Log("MelrovikAds screen " + screen); }
		public static void logEvent(string category, string action) { Debug.Log("MelrovikAds event " + category + " " + action); }
		public static void logTransaction(string category, string action, string label, int value) { Debug.Log("MelrovikAds transaction " + category + " " + action + " " + label + " " + value); }
		public static void sendAppInvite(string title, string message) { Debug.Log("MelrovikAds invite " + title + ": " + message); }
		public static void onApplicationPause(bool paused) { Debug.Log("MelrovikAds pause " + paused); }
		public static void onApplicationResume() { Debug.Log("MelrovikAds resume"); }
		public static void onApplicationQuit() { Debug.Log("MelrovikAds quit"); }
	}
}

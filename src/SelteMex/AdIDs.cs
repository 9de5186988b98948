/*
 * Holds the service identifiers, package name and app name as public static string fields, so any
 * code can read or reassign them without creating an AdIDs instance.
 */
using UnityEngine;

namespace SelteMex
{
	public class AdIDs {
		
		public static string AdmobBannerID = "ADMOB_BANNER_ID";
		public static string AdmobInterID = "ADMOB_INTERSTITIAL_ID";
		public static string LeadboltAppTrackerID = "LEADBOLT_APP_TRACKER_ID";
		public static string HeyZapPublisherKey = "HEYZAP_PUBLISHER_KEY";
		public static string FlurryID = "FLURRY_API_KEY";
		public static string PackageName = "com.example.app";
		public static string GoogleAnalyticsID = "GOOGLE_ANALYTICS_ID";
		public static string AppName = "DrivingSchool Test Series";
		public static string AppBundleID = "APP_BUNDLE_ID";

		public static string UnityAdID = "UNITY_ADS_GAME_ID";
	}
}

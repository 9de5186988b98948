using UnityEngine;
using SelteMex;

/// <summary>
/// Android store and feedback strings, set the same way as AdIDs.
/// </summary>
public class AdNetworkID_Android {

	public static string PACKAGE_NAME = AdIDs.PackageName;
	public static string MORE_APPS_URL = "MORE_APPS_URL";
	public static string EMAIL_SUBJECT = "EMAIL_SUBJECT";
	public static string EMAIL_VERSION = "EMAIL_VERSION";
}

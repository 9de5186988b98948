/*
 * Rate-us dialog: each button plays the root AudioSource, writes "rateus" (1 for like, 0
 * otherwise) and saves it, logs the click on Android or iPhone, then hides the dialog. The like
 * button also opens the store page on Android, and the bug button first sends a feedback mail.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using SelteMex;
using UnityEngine.UI;

public class RateusScript : MonoBehaviour {

	private AudioSource buttonSound;
	private GameObject senderObj;
	
	/// <summary>
	/// "__Internal" binds sendMail to a native function linked into the player build, as iOS builds
	/// use.
	/// </summary>
	[DllImport ("__Internal")]
	private static extern void sendMail(string subject);
		
	// Use this for initialization
	void Start () {
		buttonSound = transform.root.gameObject.GetComponent<AudioSource>();
	}

	public void showRateUs(GameObject sender_)
	{
		senderObj = sender_;
	}

	public void likeItButton_OnClickListener()
	{
		buttonSound.Play();
		
		PlayerPrefs.SetInt ("rateus", 1);
		// Save writes the preference to disk now instead of waiting for the app to quit.
		PlayerPrefs.Save ();

		if(Application.platform == RuntimePlatform.Android)
		{

			// This opens the Android store page for the app's package name.
			Application.OpenURL ("market://details?id=" + AdNetworkID_Android.PACKAGE_NAME);
		}
		
		if(Application.platform == RuntimePlatform.Android ||
			Application.platform == RuntimePlatform.IPhonePlayer)
		{
			MelrovikAds.logScreen("Like It Button Click");
		}
		
		this.gameObject.SetActive (false);
	}
	
	public void notNowButton_OnClickListener()
	{
		buttonSound.Play();
		
		PlayerPrefs.SetInt ("rateus", 0);
		PlayerPrefs.Save ();
		
		if(Application.platform == RuntimePlatform.Android ||
			Application.platform == RuntimePlatform.IPhonePlayer)
		{
			MelrovikAds.logScreen("Not Now Button Click");
		}
		this.gameObject.SetActive (false);
	}
	
	public void bugButton_OnClickListener()
	{
		buttonSound.Play();
		// The mail is started before "rateus" is written.
		SendFeedbackMail ();
		
		PlayerPrefs.SetInt ("rateus", 0);
		PlayerPrefs.Save ();
		
		
		if(Application.platform == RuntimePlatform.Android ||
			Application.platform == RuntimePlatform.IPhonePlayer)
		{
			MelrovikAds.logScreen("Bug Button Click ");
		}
		this.gameObject.SetActive (false);
		
	}

	public void SendFeedbackMail() {
			// The iPhone player sends it through the native mail plug-in. Elsewhere it goes through
			// the Android Java bridge, whose Java class must be present in the build.
			if(Application.platform == RuntimePlatform.IPhonePlayer)
			{
				sendMail(AdNetworkID_Android.EMAIL_SUBJECT);
				return;
			}
			AndroidJavaClass jc1 = new AndroidJavaClass ("com.oas.emailcompose.EmailActivity");
			// The Java class gives its object through a static "instance" call. sendEmail then
			// takes the subject, package name, version and recipient.
			AndroidJavaObject jo1 = jc1.CallStatic < AndroidJavaObject > ("instance", new object[] {});
			jo1.Call("sendEmail", AdNetworkID_Android.EMAIL_SUBJECT, AdNetworkID_Android.PACKAGE_NAME ,AdNetworkID_Android.EMAIL_VERSION,"feedback@studio.example");

	}
	
	
}

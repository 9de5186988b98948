/*
 * Runs the main menu. It hooks up DialogButton touch events, opens the store pages on touch-up
 * and, on Play, slides two wall objects while the camera shakes. After two seconds a coroutine
 * loads scene 1. Update moves each wall until it reaches its height limit.
 */
using UnityEngine;
using System.Collections;

public class MainMenuButtonScript : MonoBehaviour {

	public GameObject PlayButton;
	public GameObject MoreAppsButton;
	public GameObject RateUsButton;

	public GameObject Upper;
	public GameObject Lower;
	public GameObject MC;
	public bool Upper_Check;
	public bool Lower_Check;


	void Start () {
		// Each button acts on touch-up. The touch-down handlers only print or do nothing.
		PlayButton.GetComponent<DialogButton>().TouchDown_Click_Event +=PlayButtonClickListener;
		PlayButton.GetComponent<DialogButton>().TouchUp_Click_Event +=PlayButtonUpClickListener;
		
		MoreAppsButton.GetComponent<DialogButton>().TouchDown_Click_Event +=MoreAppsButtonClickListener;
		MoreAppsButton.GetComponent<DialogButton>().TouchUp_Click_Event +=MoreAppsButtonUpClickListener;
		
		RateUsButton.GetComponent<DialogButton>().TouchDown_Click_Event +=RateUsButtonClickListener;
		RateUsButton.GetComponent<DialogButton>().TouchUp_Click_Event +=RateUsButtonUpClickListener;
	}

	public void MoreAppsButtonClickListener(GameObject Sender)
	{	}
	
	public void MoreAppsButtonUpClickListener(GameObject Sender)
	{
		Application.OpenURL(AdNetworkID_Android.MORE_APPS_URL);
	}
	
	public void RateUsButtonClickListener(GameObject Sender)
	{	}
	
	public void RateUsButtonUpClickListener(GameObject Sender)
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=" + AdNetworkID_Android.PACKAGE_NAME);
	}

	public void PlayButtonClickListener(GameObject Sender)
	{
	    print("play button click");
	}
	
	public void PlayButtonUpClickListener(GameObject Sender)
	{		
		Upper_Check = true;
		Lower_Check = true;
		// Both walls start moving, the camera shakes and the phone vibrates, and the coroutine
		// then loads the next scene.
		StartCoroutine(Walls());
		iPhoneUtils.Vibrate();
	}

	IEnumerator Walls()
	{
		
		MC.GetComponent<cameraShake>().Shake();		

		yield return new WaitForSeconds(2);
		// Build index 1 is loaded, not a scene name, so it depends on the order of scenes in the
		// build.
		Application.LoadLevel(1);
	}

	void Update () {
		if (Input.GetMouseButtonDown(0)) 
			{
				print("Click Get");
			}

		if(Upper_Check)
		{
			Upper.transform.Translate(new Vector3(0.0f,-2.09f,3.0f) * Time.deltaTime * 0.75f);
		}	

		// This check runs after the move, so Upper stops on the first frame it reaches y 2.09 or
		// lower.
		if (Upper.transform.position.y <=2.09f)
		{
			Upper_Check=false;
		}

		// This check runs before the move, so Lower stays still if it already starts at -1.29 or
		// higher.
		if (Lower.transform.position.y >= -1.29f)
		{
			Lower_Check= false;
		}

		if(Lower_Check)
		{
			Lower.transform.Translate(new Vector3(0.0f,1.29f,0.0f) * Time.deltaTime * 1.6f);
		}		
	}	
}

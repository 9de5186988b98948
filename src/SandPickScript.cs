/*
 * Steps a sand pile down as a bucket dips into it. When a collider tagged Bucket enters while
 * GamePlayScript reports docking and UpCheckforLift is set, the stage chosen by count plays its
 * lowering animation and shows the bucket's sand. The third stage waits two seconds, then resets
 * the SwitchCarScript bases, moves the base, vibrates, and plays the celebration.
 */
using UnityEngine;
using System.Collections;

public class SandPickScript : MonoBehaviour {

	public GameObject Sand;
	public GameObject BuckSand;
	public GameObject TruckSand;
	public GameObject yay;
	public bool SandPickDone;
	public GameObject Car1,Car2;
	public GameObject GP;
	public GameObject  SWCS;
	public GameObject Character;
	public bool UpCheckforLift;
	/// <summary>
	/// count selects which stage the next entry plays, from 0 to 2.
	/// </summary>
	public int count;
	/// <summary>
	/// pick1, pick2 and pick3 each lock their own stage, so a repeated trigger entry cannot replay
	/// it.
	/// </summary>
	public bool pick1;
	public bool pick2;
	public bool pick3;

	void Start () 
	{
		// Every listed level pair gets the same value of 2, so in those scenes an entry goes
		// straight to the down3 branch. Other scenes keep the Inspector value.
		if(Application.loadedLevelName == "Level1" || Application.loadedLevelName == "Level2" )
		{
			count = 2;
		}
		if(Application.loadedLevelName == "Level3" || Application.loadedLevelName == "Level4")
			count = 2;
		if(Application.loadedLevelName == "Level5" || Application.loadedLevelName == "Level6")
			count = 2;
		if(Application.loadedLevelName == "Level7" || Application.loadedLevelName == "Level8")
			count = 2;
		if(Application.loadedLevelName == "Level9" || Application.loadedLevelName == "Level10")
			count = 2;
		if(Application.loadedLevelName == "Level11" || Application.loadedLevelName == "Level12")
			count = 2;

	}

	void Update () 
	{

	}

	void OnTriggerEnter (Collider other) 
	{

		// These conditions are checked only on entry. If docking becomes true while the bucket is
		// already inside, nothing happens until the bucket leaves and re-enters.
		if(other.collider.tag == "Bucket" && GP.GetComponent<GamePlayScript>().isDocked == true)
		{
			// Every branch requires UpCheckforLift to be true.
			if(count == 0 && pick1 == false && UpCheckforLift == true)
			{
				Sand.animation.Play("down1");
				pick1 = true;
				BuckSand.SetActive(true);
			}
		
		else if(count == 1 && pick2 == false && UpCheckforLift == true)
			{
				Sand.animation.Play("down2");
				pick2 = true;
				BuckSand.SetActive(true);
			}
		
		else if(count == 2 && pick3 == false && UpCheckforLift == true)
			{
				Sand.animation.Play("down3");
				pick3 = true;
				BuckSand.SetActive(true);
				// Only the final stage schedules the completion sequence.
				StartCoroutine(SandPickEject());
			}
		
	}

	}
	
	IEnumerator SandPickEject()
	{
		// The completion runs two seconds after the final dip.
		yield return new WaitForSeconds(2.0f);

		// The three level groups run the same steps. They differ only in the debug print and in
		// whether BuckSand is shown before or after the bases are hidden. Scenes not listed get no
		// completion at all.
		if(Application.loadedLevelName == "Level5" || Application.loadedLevelName == "Level1" || Application.loadedLevelName == "Level2" || Application.loadedLevelName == "Level3" || Application.loadedLevelName == "Level4") 
		{
			SWCS.GetComponent<SwitchCarScript>().LeftBase.SetActive(false);
			SWCS.GetComponent<SwitchCarScript>().RightBase.SetActive(false);
			SWCS.GetComponent<SwitchCarScript>().isRotateLeft = false;
			SWCS.GetComponent<SwitchCarScript>().isRotateRight = false;
			// In each group, both rotation flags are cleared and CheckCounter is set to 2 before
			// MoveBase is called.
			SWCS.GetComponent<SwitchCarScript>().CheckCounter = 2;
			BuckSand.SetActive(true);
			SWCS.GetComponent<SwitchCarScript>().MoveBase();
			iPhoneUtils.Vibrate();
			SandPickDone = true;
			Character.animation.Play("yay");
			yay.SetActive(true);
		}
		if(Application.loadedLevelName == "Level10" || Application.loadedLevelName == "Level6" || Application.loadedLevelName == "Level7" || Application.loadedLevelName == "Level8" || Application.loadedLevelName == "Level9" ) 
		{
			BuckSand.SetActive(true);
			SWCS.GetComponent<SwitchCarScript>().LeftBase.SetActive(false);
			SWCS.GetComponent<SwitchCarScript>().RightBase.SetActive(false);
			SWCS.GetComponent<SwitchCarScript>().isRotateLeft = false;
			SWCS.GetComponent<SwitchCarScript>().isRotateRight = false;
			SWCS.GetComponent<SwitchCarScript>().CheckCounter = 2;
			SWCS.GetComponent<SwitchCarScript>().MoveBase();
			print ("Restart CAR 1 is called");
			iPhoneUtils.Vibrate();
			SandPickDone = true;
			Character.animation.Play("yay");
			yay.SetActive(true);
		}
		if(Application.loadedLevelName == "Level11" || Application.loadedLevelName == "Level12") 
		{
			BuckSand.SetActive(true);
			SWCS.GetComponent<SwitchCarScript>().LeftBase.SetActive(false);
			SWCS.GetComponent<SwitchCarScript>().RightBase.SetActive(false);
			SWCS.GetComponent<SwitchCarScript>().isRotateLeft = false;
			SWCS.GetComponent<SwitchCarScript>().isRotateRight = false;
			SWCS.GetComponent<SwitchCarScript>().CheckCounter = 2;
			SWCS.GetComponent<SwitchCarScript>().MoveBase();
			print ("Restart CAR 1 is called");
			iPhoneUtils.Vibrate();
			SandPickDone = true;
			Character.animation.Play("yay");
			yay.SetActive(true);
		}
	}
	void OnTriggerExit (Collider other)
	{
	}
}

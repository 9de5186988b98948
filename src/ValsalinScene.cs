/*
 * Level select that hides lock overlays for levels unlocked in PlayerPrefs and loads Valsalin1 or
 * Valsalin2 on request.
 */
using UnityEngine;

public class ValsalinScene : MonoBehaviour {

	public GameObject a2_locked;
	public GameObject a3_locked;
	public GameObject l1;

	void Start () {
	
		// Unlock flags are compared with the string true, so a missing or other value counts as
		// locked.
		if (PlayerPrefs.GetString("Valsalin_Level_Unlock_2") == "true") {
			a2_locked.SetActive(false);
				}
		else
				{
				GameObject.Find("A2_Locked").SetActive(true);
				// l1's collider stays off unless level 3 is unlocked. That check re-enables it
				// even when level 2 is locked.
				l1.GetComponent<BoxCollider>().enabled=false;
				}
		if(PlayerPrefs.GetString("Valsalin_Level_Unlock_3") == "true")
		{
			a3_locked.SetActive(false);
			l1.GetComponent<BoxCollider>().enabled=true;
		}
		else
		{
			a3_locked.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Valsalin1()
	{
		Application.LoadLevel("Valsalin1");
	}

	public void Valsalin2()
	{
		Application.LoadLevel("Valsalin2");
	}
}

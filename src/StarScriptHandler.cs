/*
 * Start turns saved PlayerPrefs progress into level-select visuals. For each entry in stars it
 * reads that level's star count and enables the sprite renderers of the first one, two or three
 * children, and any other value shows none. Entries at index "levels" and beyond then have their
 * first six children deactivated.
 */
using UnityEngine;

public class StarScriptHandler : MonoBehaviour {

	public GameObject[] stars;
	// Use this for initialization
	void Start () {
		// A missing key reads as 0, so the second loop then deactivates every entry.
		int x = PlayerPrefs.GetInt("levels");
		for (int i = 0; i < stars.Length; i++) {
			// Keys are one-based, so stars[0] reads "Level1Stars".
			int starStatus = PlayerPrefs.GetInt("Level"+(i+1)+"Stars");
			if(Application.loadedLevelName == "Valsalin1" || Application.loadedLevelName == "Valsalin2")
			{
				if( starStatus == 3 )
				{
					stars[i].transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
					stars[i].transform.GetChild(1).GetComponent<SpriteRenderer>().enabled = true;
					stars[i].transform.GetChild(2).GetComponent<SpriteRenderer>().enabled = true;
				}
				else if( starStatus == 2 )
				{
					
					stars[i].transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
					stars[i].transform.GetChild(1).GetComponent<SpriteRenderer>().enabled = true;
				}
				else if( starStatus == 1 )
				{
					stars[i].transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
				}
			}
			
			// A count of 3 needs at least three children on the entry, or GetChild throws.
			if( starStatus == 3 )
			{
				stars[i].transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
				stars[i].transform.GetChild(1).GetComponent<SpriteRenderer>().enabled = true;
				stars[i].transform.GetChild(2).GetComponent<SpriteRenderer>().enabled = true;
			}
			else if( starStatus == 2 )
			{
				
				stars[i].transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
				stars[i].transform.GetChild(1).GetComponent<SpriteRenderer>().enabled = true;
			}
			else if( starStatus == 1 )
			{
				stars[i].transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
			}
			
			
		}
		// A negative x would index out of range, while x at or above stars.Length hides nothing.
		// Each hidden entry needs six children or GetChild throws.
		for (int i = x; i < stars.Length; i++) {
			stars[i].transform.GetChild(0).gameObject.SetActive(false);
			stars[i].transform.GetChild(1).gameObject.SetActive(false);
			stars[i].transform.GetChild(2).gameObject.SetActive(false);
			stars[i].transform.GetChild(3).gameObject.SetActive(false);
			stars[i].transform.GetChild(4).gameObject.SetActive(false);
			stars[i].transform.GetChild(5).gameObject.SetActive(false);
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

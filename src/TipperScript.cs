using UnityEngine;
using System.Collections;

public class TipperScript : MonoBehaviour {
	public GameObject Tipper;
	// Use this for initialization
	void Start ()
	{
		StartCoroutine (PlayAnimations ());

	}
	
	/// <summary>
	/// Runs once from Start. Down starts only after Up's full clip length has passed.
	/// </summary>
	IEnumerator PlayAnimations(){
		// Fixed 5 second delay after the scene starts before tipping.
		yield return new WaitForSeconds(5);
		print ("Up animation PLAY");
		Tipper.animation.Play ("Up");
		yield return new WaitForSeconds((Tipper.animation["Up"].length));
		Tipper.animation.Play ("Down");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

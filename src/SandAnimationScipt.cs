using UnityEngine;
using System.Collections;

/// <summary>
/// Plays the "down" clip once, five seconds after the object starts.
/// </summary>
public class SandAnimationScipt : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		StartCoroutine(AnimationCalls());
	}

	IEnumerator AnimationCalls()
	{	
		yield return new WaitForSeconds(5);
		// Needs an Animation component with a clip named "down".
		gameObject.animation.Play("down");

	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}

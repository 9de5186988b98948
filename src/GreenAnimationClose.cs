using UnityEngine;

/// <summary>
/// Hides itself once an object whose root is named "Cars" enters.
/// </summary>
public class GreenAnimationClose : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	    }
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter (Collider other)
	{
		if(other.gameObject.transform.root.name == "Cars")
		{
			gameObject.SetActive(false);		
		}
	}
}

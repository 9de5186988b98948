using UnityEngine;

public class WhiteLineScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Matches by exact name, so only "boat4" reveals the marker. Nothing here hides it again.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.name=="boat4"){
			gameObject.transform.GetComponent<MeshRenderer>().enabled=true;
		}
	}
	
}

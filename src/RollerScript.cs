using UnityEngine;

public class RollerScript : MonoBehaviour {
	public GameObject Lane1SmallGray;
	public GameObject Lane2SmallGray;
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () {
	
	}



	/// <summary>
	/// Trigger for a first-lane roller piece. It swaps the same-named small-gray child for this
	/// piece.
	/// </summary>
	void OnTriggerEnter(Collider other) 
	{
		if (other.gameObject.name == "boat3") {
			
		}
		if (other.gameObject.name == "boat3" && gameObject.name != "Lane2RollerGray") 
		{
			print("boat3 entered on L1");
			Lane1SmallGray.transform.FindChild(gameObject.name).GetComponent<MeshRenderer> ().enabled = false;
			gameObject.transform.GetComponent<MeshRenderer> ().enabled = true;
		}
		if (other.gameObject.name == "boat3") {
			// Swaps on lane 2 instead when this object is named Lane2RollerGray.
			if (gameObject.name == "Lane2RollerGray") {
				Lane2SmallGray.transform.FindChild (gameObject.name).GetComponent<MeshRenderer> ().enabled = false;
				gameObject.transform.GetComponent<MeshRenderer> ().enabled = true;
			}
		}
	}
}

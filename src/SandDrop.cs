/*
 * Trigger zone that reacts when the object named boat2 enters. Depending on this object's name and
 * its parent lane, it plays the tipper's Up or Down animation and shows or hides the dust.
 */
using UnityEngine;

public class SandDrop : MonoBehaviour {

	public GameObject boat2Tipper;
	public GameObject Dust;

	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter (Collider other) 
	{
		// Matching is by name only, so renaming boat2, Gray5, Gray10 or the lane parents makes
		// these branches stop firing.
		if(other.gameObject.name == "boat2")
		{
			if(gameObject.name == "Gray10" && gameObject.transform.parent.name == "Lane1SmallGray")
			{
				boat2Tipper.animation.Play("Up");
				Dust.renderer.enabled = true;
			}
			if(gameObject.name == "Gray5" && gameObject.transform.parent.name == "Lane1SmallGray")
			{
				boat2Tipper.animation.Play("Down");
				Dust.renderer.enabled = false;
			}
			if(gameObject.name == "Gray10" && gameObject.transform.parent.name == "Lane2SmallGray")
			{
				boat2Tipper.animation.Play("Down");
				Dust.renderer.enabled = false;
			}
			if(gameObject.name == "Gray5" && gameObject.transform.parent.name == "Lane2SmallGray")
			{
				boat2Tipper.animation.Play("Up");
				Dust.renderer.enabled = true;
			}
			// Any boat2 entry reveals this object's mesh, whether or not a lane branch matched.
			gameObject.transform.GetComponent<MeshRenderer>().enabled = true;
		}
	}

	void OnTriggerExit (Collider other) 
	{
		if(other.gameObject.name == "boat2")
		{
			print("boat 2 in this B");
		}
	}
}

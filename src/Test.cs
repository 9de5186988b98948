using UnityEngine;

/// <summary>
/// Debug helper with placeholder lifecycle methods.
/// </summary>
public class Test : MonoBehaviour
{


	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void TTest(){
		print ("Alex is a liar");
		// Throws if no active object named "boat1" exists or it lacks Rotation.
		GameObject.Find("boat1").GetComponent<Rotation>().texture_steering=null;
	}
}

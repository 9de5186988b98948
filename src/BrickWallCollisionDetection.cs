using UnityEngine;
using System.Collections;

public class BrickWallCollisionDetection : MonoBehaviour 
{	
	TruckController tConttroller;
	public GameObject ParkingSprite;
	public GameObject Pointing1, Pointing2, Pointing3;
	public GameObject ArrowU;
	bool bool1,bool2,bool3,bool4;
	public GameObject levelCompleteDialog;
	private int counter;
	private bool parked;
	
	/// <summary>
	/// The parking target and arrow stay hidden until the bricks have been hit.
	/// </summary>
	void Start () {
        tConttroller = gameObject.GetComponent<TruckController>();
		bool1 = bool2 = bool3 = bool4 = false;
		ParkingSprite.SetActive(false);
		ArrowU.SetActive(false);
		counter = 0;
	}
	
	void Update () 
	{
	}
	
	/// <summary>
	/// Each brick disables its own BoxCollider when hit, so it counts only once. The parking sprite
	/// appears on the enter that brings the count to four.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if(other.transform.name.Equals("Bricks1"))
		{	counter++;
			other.gameObject.GetComponent<BoxCollider>().enabled = false;
			Pointing1.SetActive(false);
			ArrowU.SetActive(true);
			Debug.Log(other.transform.name);
        }
		if(other.transform.name.Equals("Bricks2"))
		{
			counter++;
			Pointing2.SetActive(false);
			other.gameObject.GetComponent<BoxCollider>().enabled = false;
			Debug.Log(other.transform.name);
		}
		if(other.transform.name.Equals("Bricks3"))
		{
			counter++;
			Pointing2.SetActive(false);
			other.gameObject.GetComponent<BoxCollider>().enabled = false;
			Debug.Log(other.transform.name);
		}
		if(other.transform.name.Equals("Bricks4"))
		{
			counter++;
			Pointing3.SetActive(false);
			other.gameObject.GetComponent<BoxCollider>().enabled = false;
			Debug.Log(other.transform.name);
		}
		if(counter == 4)
		{	Debug.Log(other.transform.name);
			ParkingSprite.SetActive (true);
		}
		
	}
	/// <summary>
	/// This is checked on every physics step while the truck remains inside FinalParking; the
	/// delayed reset starts only once.
	/// </summary>
	void OnTriggerStay(Collider other)
	{
		if(other.transform.name.Equals("FinalParking") && !parked)
		{
			parked = true;
			Debug.Log(other.transform.name);
			gameObject.GetComponent<Rigidbody>().isKinematic = false;
			StartCoroutine(ResetTarget(1.0f));
		}
	}
	/// <summary>
	/// After the delay, the Valsalin3 scene shows the completion dialog. Every other scene sends
	/// ResetTarget with argument 1 to the main camera.
	/// </summary>
	IEnumerator ResetTarget(float delay)
	{
		yield return new WaitForSeconds(delay);
		
		if(Application.loadedLevelName.Equals("Valsalin3"))
		{
			levelCompleteDialog.SetActive (true);
		}
		else
		{
			Camera.main.SendMessage("ResetTarget",1);	
		}
	}
}

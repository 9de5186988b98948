/*
 * Runs a short camera intro when the scene starts. It hides the driving controls and the steering
 * texture, then moves this camera at a linear speed toward HelpPos. After three seconds it
 * restores the controls, loads the steering texture from Resources and deactivates this camera
 * object.
 */
using UnityEngine;
using System.Collections;

public class CameraMoveScript : MonoBehaviour
{
	public GameObject Gas;
	public GameObject Brake;
	public GameObject Gear;
	public GameObject CameraButton;
	public GameObject GP;
	public GameObject Car1;
	public GameObject HelpPos;
	public GameObject HelpSound;
	// Use this for initialization
	void Start ()
	{		
        StartCoroutine(HelpScene());
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	IEnumerator HelpScene()
	{
		Gas.SetActive(false);
		Brake.SetActive(false);
		Gear.SetActive(false);
		CameraButton.SetActive(false);
		Car1.GetComponent<Rotation>().texture_steering = null;
		
		// Waiting zero seconds holds the move back until a later frame, after the controls are
		// hidden.
		yield return new WaitForSeconds(0);
		iTween.MoveTo(gameObject, iTween.Hash("position", HelpPos.transform.position , "easeType", "linear", "speed", 5f));
		
		yield return new WaitForSeconds(3);
		GP.SetActive(true);
		Gas.SetActive(true);
		Brake.SetActive(true);
		Gear.SetActive(true);
		CameraButton.SetActive(true);
		
		Car1.GetComponent<Rotation>().texture_steering = (Texture2D) Resources.Load("steering");
		gameObject.SetActive(false);
	}
}

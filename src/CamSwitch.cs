using UnityEngine;

/// <summary>
/// Holds the inside, outside and main camera objects plus the camera button.
/// </summary>
public class CamSwitch : MonoBehaviour
{
	public GameObject InsideCam;
	public GameObject OutsideCam;
	public GameObject MainCamera;
	public GameObject CameraButton;
	
	// Use this for initialization
	void Start ()
	{
	}
	void CameraButtonClickListener()
	{
	}
	void CameraButtonUpClickListener()
	{
	}
	// Update is called once per frame
	void Update ()
	{
	
	}
}

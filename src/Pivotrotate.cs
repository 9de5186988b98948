/*
 * Snaps this object's local rotation to one of three fixed angles about the Y axis: 180, 0 or -165
 * degrees, one for each public method.
 */
using UnityEngine;

public class Pivotrotate : MonoBehaviour {

	bool CameraMove=false;
	bool CameraMovefront=false;

	// Use this for initialization
	void  Start () {
	 
	}
	
	// Update is called once per frame
	void Update () {
           
		if(CameraMove==true){
		}
		if(CameraMovefront==true){
			CameraMovefront=false;
		}
	}
	
	
	public void SetcameraFlag()
	{
		transform.localRotation = Quaternion.Euler(0, 180f, 0);
		}
	public void SetCameraFlagfront()
	{
	transform.localRotation = Quaternion.Euler(0, 0f, 0);
		}
	public void SetCameraSlightRight()
	{
	transform.localRotation = Quaternion.Euler(0, -165f, 0);
		}
	}

/*
 * Switches between the inside and outside cameras each time a click ray cast from hcamera hits
 * camSwitch.
 */
using UnityEngine;

public class CameraSwitch : MonoBehaviour {
	
	public GameObject camSwitch;

	public Camera outsidecamera;
	public Camera insidecamera;
	public Camera hcamera;

	RaycastHit hit ;
	bool cameraflag;

	void Start () {
				
	}
	
	// Update is called once per frame
	void Update () {
		
		Ray mray = hcamera.ScreenPointToRay (Input.mousePosition);
				
		// cameraflag starts false, so the first click activates the inside camera and hides the
		// outside one. Later clicks alternate.
		if (Physics.Raycast (mray, out hit) && hit.collider.gameObject == camSwitch && Input.GetMouseButtonDown(0)) {
			
			if(cameraflag)
			{
				insidecamera.gameObject.SetActive(true);
				
				outsidecamera.gameObject.SetActive(false);
				
				cameraflag = false;
				
			}
			
			else
			{
				insidecamera.gameObject.SetActive(false);
				
				outsidecamera.gameObject.SetActive(true);
				
				cameraflag = true;
				
			}
		}
		
	}       
}

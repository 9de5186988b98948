/*
 * Static helpers that turn sizes and positions from a 960×640 reference layout into current-screen
 * values. They also scale x values by the screen's aspect ratio, read the back key and check
 * whether the device has a network connection.
 */
using UnityEngine;

public class Utils{

	/*
	 * Return the x value in new resolution
	 * Used to get width of screen view
	 */
	public static float getX(float valX){
		// Multiplying and dividing by 100 cancels out: getX(480) on a 1920-pixel-wide screen gives
		// 960.
		float temp = (valX/960)*100;
		return ((temp/100)*Screen.width);
	}
	
	public static float getMultiResX(float valX){
		// This is the reference ratio 640/960 times the screen's width/height. On 960×640 a value
		// comes back unchanged, and on 1920×1080, 100 becomes about 118.5.
		return (valX * 640f/ 960f * Screen.width / Screen.height);
	}
	
	public static float getMultiResY(float valY){
		return (valY * 960f/ 640f * Screen.height / Screen.width);
	}
	
	public static float getY(float valY){
		float temp = (valY/640)*100;
		return ((temp/100)*Screen.height);
	}
	
	public bool isBackKeyPressed(){
		// This is an instance method, so it needs a Utils object. Escape is the key Unity reports
		// for the Android back button.
		return Input.GetKeyDown(KeyCode.Escape);
	}
	
	/// <summary>
	/// percX and percY give the same results as getX and getY.
	/// </summary>
	public static float percX(float valX){
		float temp = (valX/960)*100;
		return ((temp/100)* Screen.width);
	}
	
	public static float percY(float valY){
		float temp = (valY/640)*100;
		return ((temp/100)*Screen.height);
	}
	
	public static Vector3 getVector3(Vector3 vect){
		// Only x is rescaled, and y and z pass through unchanged.
		vect.x = ((vect.x * 640f/ 960f)  * Screen.width / Screen.height);
		return vect;
	}
	
	/// <summary>
	/// Local scale x and local position x are both multiplied by the same aspect factor, so the
	/// object keeps its place relative to its size.
	/// </summary>
	public static void makeMultiresObject(Transform obj){
		float xVal = obj.localScale.x;
		
		float xMultResVal = (xVal * (640f/960) * Screen.width / Screen.height);
		
		obj.localScale = new Vector3(xMultResVal, obj.localScale.y, obj.localScale.z);
		
		float xPos = obj.localPosition.x;
		float xMultResPosVal = xPos * (640f/960) * Screen.width/Screen.height;
		obj.localPosition = new Vector3(xMultResPosVal, obj.localPosition.y, obj.localPosition.z);
	}
	
	public static float getMultiObjectX(Transform obj){
		float xVal = obj.localScale.x;
		
		return (xVal * (640f/960) * Screen.width / Screen.height);
	}
	
	public static float getMultiObjectY(Transform obj){
		float yVal = obj.localScale.y;
		return (yVal * (960f/640) * Screen.width / Screen.height);
	}
	
	public static float getMultiObjPosX(float x){
		return x * (640f/960) * Screen.width / Screen.height;
	}
	
	/// <summary>
	/// This returns true for Wi-Fi/LAN or mobile data, and false when the network is not reachable.
	/// </summary>
	public static bool isInternetConnected(){
		return Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork 
			|| Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork;
	}
}

/*
 * Spins each tyre about its local X axis at the rpm of the wheel collider with the same index.
 * Multiplying rpm by 6 turns it into degrees per second.
 */
using UnityEngine;

 
	public class TRUCKWHEELROTATION : MonoBehaviour {
	 
	 public WheelCollider[] wheels; 
	 public GameObject[] tyres;    
	 
	
	void Start () {
		 	 
	}
	
 
	void Update () {
		 
		  
		 for (int k = 0 ; k < wheels.Length ; k++) {
		  
		  tyres[k].transform.Rotate(wheels[k].rpm * 6 * Time.deltaTime,0,0 );
		  
		 }
		 
	}
	}

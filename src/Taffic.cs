/*
 * Spawns a traffic2 prefab from Resources on Start. After that, each time the seconds countdown
 * drops below zero, it spawns a random traffic0 or traffic1 while notinitialze is true. The object
 * destroys itself on any trigger contact.
 */
using UnityEngine;

public class Taffic : MonoBehaviour {
	
	public GameObject traffic;
	public float guitime;
	private int r;
	public float seconds=2;
	public float OFFTime=0.01f;
	
	public bool notinitialze=true;
	
	// Use this for initialization
	void Start () {
		traffic = (GameObject) Instantiate(Resources.Load("traffic2"));
		
		
		
	}
	
	
	void OnTriggerEnter(Collider c)
	{
		Debug.Log("Enter" + c.gameObject.name);
		
		Destroy (transform.gameObject);
		
	}
	
	
	
	public  bool notcondition(bool variab)
	{
		return notinitialze= variab;
		
		
	}
	
	
	// Update is called once per frame
	void Update () {
		
		
		
		           if(seconds>=0){
			 // The countdown drops by OFFTime once per frame, not per second. Starting from 2 with
			 // 0.01, it runs for about 201 frames.
			 seconds=seconds-OFFTime;
			    
		              }
		              else{
			   seconds=2;    
			          if(notinitialze){
			    r= Random.Range(0,2); 
			     traffic = (GameObject) Instantiate(Resources.Load("traffic"+r));
			   
			              }
		                }   
}
}

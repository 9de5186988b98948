/*
 * Tracks a plow clearing mud patches. While the front-left wheel spins inside a "road mud1"
 * trigger, the patch's parent shrinks in x until it reaches 0.28. Its collider is then removed and
 * the next sand target is shown. After all targets are cleared, or the plow enters the parking
 * spot, the body is frozen and the level ends after a delay.
 */
using UnityEngine;
using System.Collections;

public class PlowerCollisionDetection : MonoBehaviour {

	public Transform sandTargets;

	private TruckController tConttroller;
	private float scaleOffset;
	private float scaleOffsetSand;
	private int numOfTargets ;

	public GameObject levelCompleteDialog;

	// Use this for initialization
	void Start () {
		tConttroller = gameObject.GetComponent<TruckController>();

		scaleOffset = GameObject.Find("road mud1").transform.localScale.y/125.0f;
		// Subtracted each stay frame, so shrinking a patch from x 1.0 to 0.28 takes about 216
		// frames.
		scaleOffsetSand = 0.0033333334f;

		numOfTargets = sandTargets.childCount ;
	
	}
	void OnTriggerEnter(Collider other){

		if( (other.transform.name).Equals("road mud1") ){
		}else if( (other.transform.parent.name).Equals("PlowerParkingSpot")){
			gameObject.rigidbody.isKinematic = true;
			StartCoroutine(ResetTarget(1));
		}
	}

	void OnTriggerStay(Collider other){
		print(other.name);
		if( other.transform.name.Equals("road mud1")){
		
			Transform mudEntity = other.transform.parent;
			print("mud name is: " + mudEntity);


				if( tConttroller.wheelFL.rpm > 2.0f){
					if( mudEntity.localScale.x > 0.28f){
						mudEntity.localScale = new Vector3(mudEntity.localScale.x - scaleOffsetSand ,
					   	                               	   mudEntity.localScale.y,
					                                       mudEntity.localScale.z);
						if( mudEntity.localScale.x <= 0.28f){
							gameObject.rigidbody.isKinematic = true;
							Destroy(other.gameObject.GetComponent<BoxCollider>());

							gameObject.rigidbody.isKinematic = false;
							numOfTargets -- ;


							if( numOfTargets > 0){
								// With 3 targets and 2 left, index 3 - 2 = 1 selects the second
								// child, so targets light up in child order.
								sandTargets.GetChild( sandTargets.childCount - numOfTargets).GetChild(0).gameObject.SetActive(true);
								mudEntity.parent.GetChild(0).gameObject.SetActive(false);
							}

						}

					}
				}

			if( numOfTargets == 0 ){
				gameObject.rigidbody.isKinematic = true;
				StartCoroutine(ResetTarget(1));
			}

		}
	}

	IEnumerator ResetTarget(float delay){
		yield return new WaitForSeconds(delay);
		
		// Only Valsalin1 ends with the dialog; other levels hand on to the main camera's ResetTarget.
		if( Application.loadedLevelName.Equals("Valsalin1")){
			
			levelCompleteDialog.SetActive(true);
			
		}else{
			Camera.main.SendMessage("ResetTarget",1);
		}

	}
}

/*
 * Runs the truck-loading step: each time the bucket, tagged "Bucket", enters this trigger while
 * the GamePlay object reports isDocked, sand is shown in the truck. The SandPickScript on Sand
 * drives this through its count and pick flags. The first load plays "down3". The final load plays
 * "down1", marks both cars TruckDone and, through timed coroutines, swings the beams, changes the
 * camera, starts the second boat and hides its control buttons. Update shows the Pointer in
 * between.
 */
using UnityEngine;
using System.Collections;

public class TruckSandScript : MonoBehaviour {

	public GameObject TruckSand;
	public GameObject BuckSand;
	public GameObject Sand;
	public GameObject Boat2;
	public GameObject Trailer2;
	public GameObject CarSwitch;
	public GameObject MainBeam;
	public GameObject SmallBeam;
	public GameObject Bucket;
	public GameObject Dust;
	public GameObject GP;
	public GameObject Pointer;

	public GameObject ParkingPointer;
	public GameObject Car1;
	public GameObject Car2;

	// Use this for initialization
	void Start () {
		Pointer.SetActive(false);
		// The inspector value of GP is replaced here, so a scene object named "GamePlay" must
		// exist before any trigger fires.
		GP=GameObject.Find("GamePlay");
		TruckSand.SetActive(false);
		Dust.GetComponent<Renderer>().enabled=false;
	}
	
	// Update is called once per frame
	void Update () {
		// Setting TruckDone on Car1 in the final load ends this condition, so the Pointer is not
		// shown again every frame.
		if(Sand.GetComponent<SandPickScript>().SandPickDone==true && Car1.GetComponent<Detection>().TruckDone==false){
		Pointer.SetActive(true);
		}
	}
		void OnTriggerEnter(Collider other)
	{
		if(other.collider.tag=="Bucket" && GP.GetComponent<GamePlayScript>().isDocked==true){
		// Only counts 0 and 2 are handled here; any other count, or a false pick flag, leaves the
		// trigger doing nothing.
		if(Sand.GetComponent<SandPickScript>().count==0 && Sand.GetComponent<SandPickScript>().pick1==true){
			TruckSand.SetActive(true);
			StartCoroutine(WaitForDown3());
			// A speed of -1 plays the clip backwards.
			TruckSand.animation["down3"].speed=-1;
			TruckSand.animation.Play("down3");
			Sand.GetComponent<SandPickScript>().count=Sand.GetComponent<SandPickScript>().count+1;
			BuckSand.SetActive(false);
		}else if(Sand.GetComponent<SandPickScript>().count==2 && Sand.GetComponent<SandPickScript>().pick3==true){
			// TruckSand is activated only in Level1 to Level12; in any other scene it keeps its
			// current state.
			if(Application.loadedLevelName=="Level5" || Application.loadedLevelName=="Level4" || Application.loadedLevelName=="Level1" || Application.loadedLevelName=="Level2" || Application.loadedLevelName=="Level3" ){
			TruckSand.SetActive(true);
			}
			if(Application.loadedLevelName=="Level10" || Application.loadedLevelName=="Level6" || Application.loadedLevelName=="Level7" || Application.loadedLevelName=="Level8" || Application.loadedLevelName=="Level9" ){
			TruckSand.SetActive(true);
			}
			if(Application.loadedLevelName=="Level11" || Application.loadedLevelName=="Level12"){
			TruckSand.SetActive(true);
			}
			StartCoroutine(WaitForDown1());
			TruckSand.animation["down1"].speed=-1;
			TruckSand.animation.Play("down1");
			// Raises count from 2 to 3, so a repeat trigger matches neither branch.
			Sand.GetComponent<SandPickScript>().count=Sand.GetComponent<SandPickScript>().count+1;
			BuckSand.SetActive(false);
			StartCoroutine(Truck2Start());
			Car1.GetComponent<Detection>().TruckDone=true;
			Car2.GetComponent<Detection>().TruckDone=true;
			ParkingPointer.SetActive(true);
			Pointer.SetActive(false);
		}
		}
	}
	
	/// <summary>
	/// Shows the dust 0.1 s after starting and hides it 2 s later.
	/// </summary>
	IEnumerator WaitForDown2(){
		yield return new WaitForSeconds(0.1f);
		Dust.GetComponent<Renderer>().enabled=true;
		yield return new WaitForSeconds(2f);
		Dust.GetComponent<Renderer>().enabled=false;
	}
	
	IEnumerator WaitForDown3(){
		yield return new WaitForSeconds(0.1f);
		Dust.GetComponent<Renderer>().enabled=true;
		yield return new WaitForSeconds(2f);
		Dust.GetComponent<Renderer>().enabled=false;
	}
	
	IEnumerator WaitForDown1(){
		yield return new WaitForSeconds(0.1f);
		Dust.GetComponent<Renderer>().enabled=true;
		yield return new WaitForSeconds(2f);
		Dust.GetComponent<Renderer>().enabled=false;
		// iTween RotateBy takes fractions of a full turn: 0.03, 0.06 and 0.09 give about 10.8°,
		// 21.6° and 32.4° about x.
		iTween.RotateBy(MainBeam, iTween.Hash("x", 0.03f,"easetype", "linear","looptype", "none","delay",0,"speed",30f));
		iTween.RotateBy(SmallBeam, iTween.Hash("x", 0.06f , "easetype", "linear", "looptype", "none","delay",0,"speed",20f));
		iTween.RotateBy(Bucket, iTween.Hash("x", 0.09f , "easetype", "linear", "looptype", "none","delay",0,"speed",20f));
	}
	
	/// <summary>
	/// From the trigger: the camera changes and the second boat starts at 1 s, while WaitForDown1
	/// turns dust off again and rotates the beams at 2.1 s.
	/// </summary>
	IEnumerator Truck2Start(){
		yield return new WaitForSeconds(1f);
		Dust.GetComponent<Renderer>().enabled=false;
		GP.GetComponent<GamePlayScript>().CameraChange();
		CarSwitch.GetComponent<SwitchCarScript>().Boat2Start();
		StartCoroutine(HideUpDownButtons());
	}
	
	/// <summary>
	/// Runs 4 s after Truck2Start, so the second car's up and down buttons disappear about 5 s
	/// after the trigger.
	/// </summary>
	IEnumerator HideUpDownButtons(){
		yield return new WaitForSeconds(4f);
		CarSwitch.GetComponent<SwitchCarScript>().Up2.SetActive(false);
		CarSwitch.GetComponent<SwitchCarScript>().Down2.SetActive(false);
		CarSwitch.GetComponent<SwitchCarScript>().UpBeam.SetActive(false);
		CarSwitch.GetComponent<SwitchCarScript>().DownBeam.SetActive(false);
	}
}

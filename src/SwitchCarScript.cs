/*
 * Runs a two-stage docking sequence for a vehicle tagged Excavator. Entering the trigger on the
 * object named SwitchCar, or on SwitchCar2 once SandPickScript reports SandPickDone, turns off the
 * driving controls, shows the base and beam buttons, and snaps selectedCar to SandPos or TruckPos
 * as a kinematic body. While docked, holding the left or right button turns Base in Update, and
 * each up or down press sets a one-frame flag that Update turns into iTween rotations of the three
 * arm parts. A two-second coroutine then restores the opposite button. MoveBase leads to
 * RestartCar1 after one second, which undocks and restores driving; Boat2Start instead ends the
 * game or hands control to Car2.
 */
using UnityEngine;
using System.Collections;

public class SwitchCarScript : MonoBehaviour {

	public GameObject Green1;
	public GameObject Green2;
	public GameObject ObjTar;
	/// <summary>
	/// Set while the matching base button is held and cleared on release. Update reads them every
	/// frame but only turns Base while docked.
	/// </summary>
	public bool isRotateLeft,isRotateRight;
	/// <summary>
	/// Latched true by OnTriggerExit and never cleared in this script, so each trigger runs its
	/// docking branch only until something has first left it.
	/// </summary>
	public bool SWC1_enter,SWC2_enter;
	public GameObject Character;
	public GameObject SandPos,TruckPos;
	/// <summary>
	/// True during the one-second gap between MoveBase and RestartCar1. While it is set, Update
	/// clears both rotation flags every frame, so held buttons cannot turn Base.
	/// </summary>
	public bool BaseReset;
	public GameObject Pointer;
	public GameObject BaseSound;
	public GameObject BeamSound;
	/// <summary>
	/// Set to 1 by a SwitchCar dock and to 2 by a SwitchCar2 dock.
	/// </summary>
	public int CheckCounter;
	/// <summary>
	/// One-shot requests set by the beam buttons and consumed by Update on the next frame.
	/// </summary>
	public bool isLift,isDrop;
	public GameObject CameraButton;
	public float yValue;
	/// <summary>
	/// Update keeps these mutually exclusive. A drop needs Dropped false, so after one drop no
	/// further drop runs until a lift sets Picked, which clears Dropped on the next frame.
	/// </summary>
	public bool Picked, Dropped;
	public GameObject Sand,TruckSand;
	public GameObject Base,MainBeam,SmallBeam,Bucket;
	public GameObject LeftBase,RightBase,UpBeam,DownBeam,Up2,Down2;
	public GameObject TrailerBoat2,Gas, gear, Brake,MainCam;
	public GameObject Car1,Car2,GP,MC,GamePlay2;
	/// <summary>
	/// Car2's world pose captured in Start, restored by SwitchDelayAnimation when control passes to
	/// Car2.
	/// </summary>
	public Vector3 OriginalPositionTrailer;
	/// <summary>
	/// Per-level local positions given to selectedCar in SwitchDelayAnimation. The unsuffixed set
	/// serves Level1 to Level5 and the _2 set serves Level6 onward.
	/// </summary>
	public Vector3 OriginalPositionExcavator;
	public Vector3 OriginalPositionExcavator2;
	public Vector3 OriginalPositionExcavator3;
	public Vector3 OriginalPositionExcavator4;
	public Vector3 OriginalPositionExcavator5;
	public Vector3 OriginalPositionExcavator6;
	public Vector3 OriginalPositionExcavator7;
	public Vector3 OriginalPositionExcavator8;
	public Vector3 OriginalPositionExcavator9;
	public Vector3 OriginalPositionExcavator10;
	public Vector3 OriginalPositionExcavator_1;
	public Vector3 OriginalPositionExcavator2_2;
	public Vector3 OriginalPositionExcavator3_2;
	public Vector3 OriginalPositionExcavator4_2;
	public Vector3 OriginalPositionExcavator5_2;
	public Vector3 OriginalPositionExcavator6_2;
	public Vector3 OriginalPositionExcavator7_2;
	public Vector3 OriginalPositionExcavator8_2;
	public Vector3 OriginalPositionExcavator9_2;
	public Vector3 OriginalPositionExcavator10_2;
	/// <summary>
	/// Cleared on each dock. The first right-base press afterwards sets them again.
	/// </summary>
	public bool SC1,SC2;
	Vector3 OriginalAngleTrailer;
	
	/// <summary>
	/// The three lookups go by exact scene object name and overwrite anything assigned in the
	/// Inspector.
	/// </summary>
	void Start(){
		SandPos=GameObject.Find("SandPos");
		TruckPos=GameObject.Find("TruckPos");
		CameraButton=GameObject.Find("CameraButton");
		
		if(Application.loadedLevelName=="Level5"){
		}
		
		// Captured before any docking can move Car2, so SwitchDelayAnimation returns it to its
		// scene-start pose.
		OriginalPositionTrailer = Car2.transform.position;
		OriginalAngleTrailer = Car2.transform.eulerAngles;
		// Level1 to Level5 entries may be replaced in SwitchDelayAnimation before use, so these
		// values matter only for the later levels.
		OriginalPositionExcavator = new Vector3(-33.14f,-41.4f,-75f);
		OriginalPositionExcavator_1 = new Vector3(-138.4f,-41.2f,13.4f);
		OriginalPositionExcavator2 = new Vector3(-33.14f,-41.4f,-75f);
		OriginalPositionExcavator2_2 = new Vector3(-73.33f,-41.2f,141.19f);
		OriginalPositionExcavator3 = new Vector3(49.87f,-41.4f,10.8f);
		OriginalPositionExcavator3_2 = new Vector3(-73.31f,-41.3f,141.33f);
		OriginalPositionExcavator4 = new Vector3(10.98f,-41.3f,-124.44f);
		OriginalPositionExcavator4_2 = new Vector3(-76.76f,-41.3f,26.18f);
		OriginalPositionExcavator5 = new Vector3(10.98f,-41.3f,-124.44f);
		OriginalPositionExcavator5_2 = new Vector3(-48.89f,-41.3f,-126.9f);
		OriginalPositionExcavator6 = new Vector3(10.98f,-41.3f,-124.44f);
		OriginalPositionExcavator6_2 = new Vector3(-48.89f,-41.3f,-126.9f);
		OriginalPositionExcavator7 = new Vector3(10.98f,-41.3f,-124.44f);
		OriginalPositionExcavator7_2 = new Vector3(-48.89f,-41.3f,-126.9f);
		OriginalPositionExcavator8 = new Vector3(10.98f,-41.3f,-124.44f);
		OriginalPositionExcavator8_2 = new Vector3(-48.89f,-41.3f,-126.9f);
		OriginalPositionExcavator9 = new Vector3(92.42f,-41.3f,-121.37f);
		OriginalPositionExcavator9_2 = new Vector3(53.67f,-41.3f,-18.54f);
		OriginalPositionExcavator10 = new Vector3(92.42f,-41.3f,-121.37f);
		OriginalPositionExcavator10_2 = new Vector3(53.67f,-41.3f,-18.54f);
		

		//Event Calls
		LeftBase.GetComponent<DialogButton>().TouchDown_Click_Event+=LeftBaseClickListener;
		// Each button gets a press and a release handler. Press handlers are gated on pause, while
		// release handlers always run, so a held base button still stops on release.
		LeftBase.GetComponent<DialogButton>().TouchUp_Click_Event+=LeftBaseUpClickListener;
		RightBase.GetComponent<DialogButton>().TouchDown_Click_Event+=RightBaseClickListener;
		RightBase.GetComponent<DialogButton>().TouchUp_Click_Event+=RightBaseUpClickListener;
		// Beam buttons act on press only; one press moves the arm one fixed step in Update.
		UpBeam.GetComponent<DialogButton>().TouchDown_Click_Event+=UpBeamClickListener;
		UpBeam.GetComponent<DialogButton>().TouchUp_Click_Event+=UpBeamUpClickListener;
		DownBeam.GetComponent<DialogButton>().TouchDown_Click_Event+=DownBeamClickListener;
		DownBeam.GetComponent<DialogButton>().TouchUp_Click_Event+=UDownBeamUpClickListener;

	}
	/// <summary>
	/// Turning BeamSound off and then on re-runs its activation on every press instead of leaving
	/// it simply active. Presses are ignored while isGamePaused is set.
	/// </summary>
	public void UpBeamClickListener(GameObject Sender){
		
		if(!GamePlayScript.isGamePaused){
			BeamSound.SetActive(false);
			BeamSound.SetActive(true);
			isLift=true;
		}
	}
	public void UpBeamUpClickListener(GameObject Sender){
	}
	public void DownBeamClickListener(GameObject Sender){

		if(!GamePlayScript.isGamePaused){
			BeamSound.SetActive(false);
			BeamSound.SetActive(true);
			isDrop=true;

		}
	}
	public void UDownBeamUpClickListener(GameObject Sender){

	}
	public void LeftBaseClickListener(GameObject Sender){

		if(!GamePlayScript.isGamePaused){
			BaseSound.SetActive(true);
			
			isRotateLeft=true;
			if(SC1==false){
				Up2.SetActive(false);
				UpBeam.SetActive(true);
			}
			if(SC2==false){
				Up2.SetActive(false);
				UpBeam.SetActive(true);
			}
			
		}
	}
	public void LeftBaseUpClickListener(GameObject Sender){
		BaseSound.SetActive(false);
		isRotateLeft=false;
	}
	/// <summary>
	/// Same as the left handler, but it also sets SC1 and SC2. The UpBeam swap therefore happens on
	/// the first right press after a dock only.
	/// </summary>
	public void RightBaseClickListener(GameObject Sender){

		if(!GamePlayScript.isGamePaused){
			BaseSound.SetActive(true);
			
			isRotateRight=true;
			if(SC1==false){
				Up2.SetActive(false);
				UpBeam.SetActive(true);
				SC1=true;
			}
			if(SC2==false){
				Up2.SetActive(false);
				UpBeam.SetActive(true);
				SC2=true;
			}
			 
		}
	}
	public void RightBaseUpClickListener(GameObject Sender){
		BaseSound.SetActive(false);		
		isRotateRight=false;
	}
	public void SwingOpen(){
		// A single 5% slerp from MainBeam's rotation toward 90° about y. Reaching the target
		// takes repeated calls.
		Quaternion target=Quaternion.AngleAxis(90,Vector3.up);
		MainBeam.transform.rotation = Quaternion.Slerp(MainBeam.transform.rotation, target,0.05f);	
	}
	// Update is called once per frame
	void Update () {


		// Re-evaluated every frame, so the four buttons follow GamePaused with at most one frame
		// of lag.
		if (GamePlayScript.GamePaused == true) {
			LeftBase.GetComponent<DialogButton>().enabled = false;
			RightBase.GetComponent<DialogButton>().enabled = false;
			UpBeam.GetComponent<DialogButton>().enabled = false;
			DownBeam.GetComponent<DialogButton>().enabled = false;
		}
		if (GamePlayScript.GamePaused == false) {
			LeftBase.GetComponent<DialogButton>().enabled = true;
			RightBase.GetComponent<DialogButton>().enabled = true;
			UpBeam.GetComponent<DialogButton>().enabled = true;
			DownBeam.GetComponent<DialogButton>().enabled = true;
		}
		if(BaseReset==true){
			isRotateLeft=false;
			isRotateRight=false;
		}
		// The SwitchCar object clears rotation when CheckCounter is 2, while BaseReset is false.
		if(BaseReset==false&&CheckCounter==2 && gameObject.name == "SwitchCar"){
			
			isRotateLeft=false;
			isRotateRight=false;
		}
		if(Picked){
			Dropped=false;
		}
		if(Dropped){
			Picked=false;
		}
		// Turns Base about y at 10 degrees per second. For example, at 60 fps, deltaTime is about
		// 0.0167, so each frame turns Base about 0.17 degrees, negative for left.
		if(isRotateLeft==true&&GP.GetComponent<GamePlayScript>().isDocked==true){
			
			Base.transform.Rotate(0,-Time.deltaTime*10, 0);
		}
		
		if(isRotateRight==true&&GP.GetComponent<GamePlayScript>().isDocked==true){
			
			Base.transform.Rotate(0,Time.deltaTime*10, 0);
		}
		
		
		if(isLift==true){
		
			
			// iTween RotateBy multiplies its amounts by 360, so one lift turns MainBeam by -10.8°,
			// SmallBeam by -21.6° and Bucket by -32.4° about x. A drop applies the same amounts
			// with the opposite sign.
			iTween.RotateBy(MainBeam,iTween.Hash("x",-0.03f,"easetype", "linear","looptype", "none","delay",0,"speed",30f));
			iTween.RotateBy(SmallBeam,iTween.Hash("x",-0.06f,"easetype", "linear","looptype", "none","delay",0,"speed",20f));
			iTween.RotateBy(Bucket,iTween.Hash("x",-0.09f,"easetype", "linear","looptype", "none","delay",0,"speed",20f));
			// Clearing the flag right away makes one press give exactly one step instead of one
			// step per frame.
			isLift=false;		
			Picked=true;
			// UpBeam stays hidden behind Up2 until a drop's coroutine brings it back, or a base
			// press swaps it in.
			UpBeam.SetActive(false);
			Up2.SetActive(true);
			// DownBeam itself is not hidden here. After two seconds the coroutine forces it
			// visible and hides Down2.
			StartCoroutine(DownBeamSetActive());
			
			if(Picked){
			}
			
		}
		// If Dropped is already true, isDrop stays set and nothing moves this frame.
		if(isDrop==true && Dropped==false){
		
			iTween.RotateBy(MainBeam,iTween.Hash("x",0.03f,"easetype", "linear","looptype", "none","delay",0,"speed",30f));
			iTween.RotateBy(SmallBeam,iTween.Hash("x",0.06f,"easetype", "linear","looptype", "none","delay",0,"speed",20f));
			iTween.RotateBy(Bucket,iTween.Hash("x",0.09f,"easetype", "linear","looptype", "none","delay",0,"speed",20f));
			isDrop=false;
			
			Dropped=true;
			
			// Mirrors the lift case: DownBeam is replaced by Down2 and UpBeam returns after two
			// seconds.
			DownBeam.SetActive(false);
			Down2.SetActive(true);
			
			
			StartCoroutine(UpBeamSetActive());
			if(Dropped){
			}
			
		}
		
		
		
	
	}
	/// <summary>
	/// Waits two seconds so the next beam button appears only after the iTween motion has had time
	/// to run.
	/// </summary>
	IEnumerator DownBeamSetActive(){
		yield return new WaitForSeconds(2);
		DownBeam.SetActive(true);
		Down2.SetActive(false);
	}
	IEnumerator UpBeamSetActive(){
		yield return new WaitForSeconds(2);
		UpBeam.SetActive(true);
		Up2.SetActive(false);
	}

	/// <summary>
	/// Any collider leaving sets the latch for this object's name, whatever its tag.
	/// </summary>
	void OnTriggerExit(Collider other){
		if(gameObject.name=="SwitchCar" && SWC1_enter==false){
			SWC1_enter=true;
		}
		if(gameObject.name=="SwitchCar2" && SWC2_enter==false){
			SWC2_enter=true;
		}
	}
	/// <summary>
	/// One script serves both docking triggers; the branch is chosen by this object's name and its
	/// latch.
	/// </summary>
	void OnTriggerEnter(Collider other){


		// CheckCounter, the Pointer and SC1 change for any entering collider. The docking steps
		// that follow need the Excavator tag.
		if(gameObject.name=="SwitchCar"&& SWC1_enter==false){
			CheckCounter = 1;
			Pointer.SetActive(false);
			SC1 = false;

			if(other.collider.tag=="Excavator"){

				Character.animation.Play("idle");

				if(Application.loadedLevelName=="Level5"){
				}
				
				// isDocked is what lets Update turn Base; RestartCar1 clears it.
				GP.GetComponent<GamePlayScript>().isDocked=true;
				// If CameraClick is set, the camera handler runs once and the flag is cleared, so
				// a docked view does not start in that mode.
				if(GP.GetComponent<GamePlayScript>().CameraClick==true){
					GP.GetComponent<GamePlayScript>().CameraButtonClickListener();
					GP.GetComponent<GamePlayScript>().CameraClick=false;
				}
				
				LeftBase.SetActive(true);
				RightBase.SetActive(true);
				Up2.SetActive(true);
				Down2.SetActive(true);
					
				
				MC.GetComponent<RotatingArround>().enabled=true;
				
				
				// Nulling the steering texture on boat1 hides the wheel; RestartCar1 reloads it
				// from Resources.
				GameObject.Find("boat1").GetComponent<Rotation>().texture_steering=null;
				Gas.SetActive(false);
				gear.SetActive(false);
				Brake.SetActive(false);
				// Clearing gas and brakes stops CarController input, and the matching buttons are
				// hidden just above.
				Car1.GetComponent<CarController>().apply_gas=false;
				Car1.GetComponent<CarController>().apply_brakes=false;
	

				// Level2 and Level5 face 270° about y; the other listed levels face 0°. Unlisted
				// levels keep their current heading.
				if(Application.loadedLevelName=="Level1"){
					Car1.transform.eulerAngles = new Vector3(0,0,0);
				}

				if(Application.loadedLevelName=="Level2"){
					Car1.transform.eulerAngles = new Vector3(0,270f,0);
				}
				
				if(Application.loadedLevelName=="Level3"){
					Car1.transform.eulerAngles = new Vector3(0,0,0);
				}

				if(Application.loadedLevelName=="Level4"){
					Car1.transform.eulerAngles = new Vector3(0,0,0);
					Debug.Log("!@!@!@!@!@");
				}
				
				if(Application.loadedLevelName=="Level5"){
					Car1.transform.eulerAngles = new Vector3(0,270f,0);
				}
				if(Application.loadedLevelName=="Level6"){
					Car1.transform.eulerAngles = new Vector3(0,0,0);
				}
				if(Application.loadedLevelName=="Level7"){
					Car1.transform.eulerAngles = new Vector3(0,0,0);
				}
				if(Application.loadedLevelName=="Level8"){
					Car1.transform.eulerAngles = new Vector3(0,0,0);
				}
				if(Application.loadedLevelName=="Level9"){
					Car1.transform.eulerAngles = new Vector3(0,0,0);
				}
				if(Application.loadedLevelName=="Level10"){
					Car1.transform.eulerAngles = new Vector3(0,0,0);
				}
				if(Application.loadedLevelName=="Level11"){
					Car1.transform.eulerAngles = new Vector3(0,0,0);
				}
				if(Application.loadedLevelName=="Level12"){
					Car1.transform.eulerAngles = new Vector3(0,0,0);
				}
				
				GP.GetComponent<GamePlayScript>().MyCameraButtonClicked();
				GP.GetComponent<GamePlayScript>().MyCameraButtonClicked();
				
				// Level1 to Level12 and Level16 snap selectedCar to SandPos. Any other level
				// leaves it in place but still makes it kinematic below.
				if(Application.loadedLevelName=="Level1"){
					
					GP.GetComponent<GamePlayScript>().selectedCar.transform.position=SandPos.transform.position;
				
				}
				else if(Application.loadedLevelName=="Level2"){
					
					GP.GetComponent<GamePlayScript>().selectedCar.transform.position=SandPos.transform.position;
				
				}
				
				else if(Application.loadedLevelName=="Level3"){

					GP.GetComponent<GamePlayScript>().selectedCar.transform.position=SandPos.transform.position;
				
				}
				
				else if(Application.loadedLevelName=="Level4"){
					
					GP.GetComponent<GamePlayScript>().selectedCar.transform.position=SandPos.transform.position;
				
				}
				
				else if(Application.loadedLevelName=="Level5"){
					
					GP.GetComponent<GamePlayScript>().selectedCar.transform.position=SandPos.transform.position;
				
				}
				else if(Application.loadedLevelName=="Level6"){
					
					GP.GetComponent<GamePlayScript>().selectedCar.transform.position=SandPos.transform.position;
				
				}
				else if(Application.loadedLevelName=="Level7"){
					
					GP.GetComponent<GamePlayScript>().selectedCar.transform.position=SandPos.transform.position;
				
				}
				else if(Application.loadedLevelName=="Level8"){
					
					GP.GetComponent<GamePlayScript>().selectedCar.transform.position=SandPos.transform.position;
				
				}
				else if(Application.loadedLevelName=="Level9"){
					
					GP.GetComponent<GamePlayScript>().selectedCar.transform.position=SandPos.transform.position;
				
				}
				else if(Application.loadedLevelName=="Level10"){
					
					GP.GetComponent<GamePlayScript>().selectedCar.transform.position=SandPos.transform.position;
				
				}
				else if(Application.loadedLevelName=="Level11"){
					
					GP.GetComponent<GamePlayScript>().selectedCar.transform.position=SandPos.transform.position;
				
				}
				else if(Application.loadedLevelName=="Level12"){
					
					GP.GetComponent<GamePlayScript>().selectedCar.transform.position=SandPos.transform.position;
				
				}
				else if(Application.loadedLevelName=="Level16"){
					
					GP.GetComponent<GamePlayScript>().selectedCar.transform.position=SandPos.transform.position;
				
				}
				
				// The body stays kinematic while docked, until RestartCar1 or SwitchDelayAnimation
				// clears it.
				GP.GetComponent<GamePlayScript>().selectedCar.rigidbody.isKinematic=true;
				Car1.transform.position=new Vector3(Car1.transform.position.x+5,Car1.transform.position.y+5,Car1.transform.position.z+5);
				Car1.transform.position=new Vector3(Car1.transform.position.x-5,Car1.transform.position.y-5,Car1.transform.position.z-5);
				Car1.transform.localPosition=new Vector3(Car1.transform.localPosition.x+5,Car1.transform.localPosition.y+5,Car1.transform.localPosition.z+5);
				Car1.transform.localPosition=new Vector3(Car1.transform.localPosition.x-5,Car1.transform.localPosition.y-5,Car1.transform.localPosition.z-5);
			}
		}
		else if(gameObject.name=="SwitchCar2"&& SWC2_enter==false && other.collider.tag=="Excavator" && Sand.GetComponent<SandPickScript>().SandPickDone == true ){
			CheckCounter = 2;
			SC2=false;
			Pointer.SetActive(false);
			if(Application.loadedLevelName=="Level5"){
			}

			// The same docking steps as the SwitchCar branch, but the vehicle is placed at
			// TruckPos with its own per-level headings.
			GP.GetComponent<GamePlayScript>().isDocked=true;
			
			if(GP.GetComponent<GamePlayScript>().CameraClick==true){
				GP.GetComponent<GamePlayScript>().CameraButtonClickListener();
				GP.GetComponent<GamePlayScript>().CameraClick=false;
			}
			
			LeftBase.SetActive(true);
			RightBase.SetActive(true);
			Up2.SetActive(true);
			Down2.SetActive(true);
			
			MC.GetComponent<RotatingArround>().enabled=true;
			
			GameObject.Find("boat1").GetComponent<Rotation>().texture_steering=null;
			Gas.SetActive(false);
			gear.SetActive(false);
			Brake.SetActive(false);
			Car1.GetComponent<CarController>().apply_gas=false;
			Car1.GetComponent<CarController>().apply_brakes=false;
	

			// Level1 to Level3 face 90°, Level5 faces 180°, and the other listed levels face 0°.
			if(Application.loadedLevelName=="Level1"){
				Car1.transform.eulerAngles = new Vector3(0,90,0);
			}

			if(Application.loadedLevelName=="Level2"){
				Car1.transform.eulerAngles = new Vector3(0,90,0);
			}
			
			if(Application.loadedLevelName=="Level3"){
				Car1.transform.eulerAngles = new Vector3(0,90,0);
			}
			
			if(Application.loadedLevelName=="Level4"){
				Car1.transform.eulerAngles = new Vector3(0,0,0);
			}
			
			if(Application.loadedLevelName=="Level5"){
				Car1.transform.eulerAngles = new Vector3(0,180,0);
			}
			if(Application.loadedLevelName=="Level6"){
				Car1.transform.eulerAngles = new Vector3(0,0,0);
			}
			if(Application.loadedLevelName=="Level7"){
				Car1.transform.eulerAngles = new Vector3(0,0,0);
			}
			if(Application.loadedLevelName=="Level8"){
				Car1.transform.eulerAngles = new Vector3(0,0,0);
			}
			if(Application.loadedLevelName=="Level9"){
				Car1.transform.eulerAngles = new Vector3(0,0,0);
			}
			if(Application.loadedLevelName=="Level10"){
				Car1.transform.eulerAngles = new Vector3(0,0,0);
			}
			if(Application.loadedLevelName=="Level11"){
				Car1.transform.eulerAngles = new Vector3(0,0,0);
			}
			if(Application.loadedLevelName=="Level12"){
				Car1.transform.eulerAngles = new Vector3(0,0,0);
			}
			
			GP.GetComponent<GamePlayScript>().MyCameraButtonClicked();
			GP.GetComponent<GamePlayScript>().MyCameraButtonClicked();
			
			// TruckPos covers Level1 to Level12 only. Level16, unlike the SandPos case, is not
			// moved here.
			if(Application.loadedLevelName=="Level1"){
				
				GP.GetComponent<GamePlayScript>().selectedCar.transform.position=TruckPos.transform.position;
			}
			else if(Application.loadedLevelName=="Level2"){
				
				GP.GetComponent<GamePlayScript>().selectedCar.transform.position=TruckPos.transform.position;
			}
			
			else if(Application.loadedLevelName=="Level3"){

				GP.GetComponent<GamePlayScript>().selectedCar.transform.position=TruckPos.transform.position;
			}
			
			else if(Application.loadedLevelName=="Level4"){
				
				GP.GetComponent<GamePlayScript>().selectedCar.transform.position=TruckPos.transform.position;
				
			}
			
			else if(Application.loadedLevelName=="Level5"){
				
				GP.GetComponent<GamePlayScript>().selectedCar.transform.position=TruckPos.transform.position;
			
			}
			
			else if(Application.loadedLevelName=="Level6"){
				
				GP.GetComponent<GamePlayScript>().selectedCar.transform.position=TruckPos.transform.position;
			
			}
			
			else if(Application.loadedLevelName=="Level7"){
				
				GP.GetComponent<GamePlayScript>().selectedCar.transform.position=TruckPos.transform.position;
			}
			
			else if(Application.loadedLevelName=="Level8"){
				
				GP.GetComponent<GamePlayScript>().selectedCar.transform.position=TruckPos.transform.position;
			
			}
			else if(Application.loadedLevelName=="Level9"){
				
				GP.GetComponent<GamePlayScript>().selectedCar.transform.position=TruckPos.transform.position;
			
			}
			else if(Application.loadedLevelName=="Level10"){
				
				GP.GetComponent<GamePlayScript>().selectedCar.transform.position=TruckPos.transform.position;
			
			}
			else if(Application.loadedLevelName=="Level11"){
				
				GP.GetComponent<GamePlayScript>().selectedCar.transform.position=TruckPos.transform.position;
			
			}
			else if(Application.loadedLevelName=="Level12"){
				
				GP.GetComponent<GamePlayScript>().selectedCar.transform.position=TruckPos.transform.position;
			
			}
			
			
			GP.GetComponent<GamePlayScript>().selectedCar.rigidbody.isKinematic=true;
			Car1.transform.position=new Vector3(Car1.transform.position.x+5,Car1.transform.position.y+5,Car1.transform.position.z+5);
			Car1.transform.position=new Vector3(Car1.transform.position.x-5,Car1.transform.position.y-5,Car1.transform.position.z-5);
			Car1.transform.localPosition=new Vector3(Car1.transform.localPosition.x+5,Car1.transform.localPosition.y+5,Car1.transform.localPosition.z+5);
			Car1.transform.localPosition=new Vector3(Car1.transform.localPosition.x-5,Car1.transform.localPosition.y-5,Car1.transform.localPosition.z-5);
			// Green1 appears after the second dock only on Level5 to Level8, the same levels where
			// SwitchDelayAnimation shows ObjTar.
			if(Application.loadedLevelName=="Level5" || Application.loadedLevelName=="Level6" || Application.loadedLevelName=="Level7" || Application.loadedLevelName=="Level8"){
				Green1.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Level1 and Level2 end with a game-over two seconds later. Every other level hands control to
	/// Car2 after one second.
	/// </summary>
	public void Boat2Start(){
		
		if(Application.loadedLevelName=="Level5"){
			gameObject.SetActive(true);
		}
		if(Application.loadedLevelName=="Level1" || Application.loadedLevelName=="Level2" )
		{
			StartCoroutine(GameOverFor12());
		}
		else
		{
			StartCoroutine(SwitchDelayAnimation());
		}
	}
	IEnumerator GameOverFor12(){
		yield return new WaitForSeconds(2);
		// Calls SetGameOverWithCrash with 1 on the first object tagged GamePlay.
		GameObject.FindGameObjectWithTag("GamePlay").SendMessage("SetGameOverWithCrash",1);
	}
	/// <summary>
	/// For Level1 to Level5, the first chain replaces the Start values, so the positions set here
	/// are the ones applied just below.
	/// </summary>
	IEnumerator SwitchDelayAnimation(){
		yield return new WaitForSeconds(1);
		
		if(Application.loadedLevelName=="Level1"){
			OriginalPositionExcavator = new Vector3(-13.14f,-41.4f,-75f);
		}
		else if(Application.loadedLevelName=="Level2"){
			OriginalPositionExcavator2 = new Vector3(-13.3f,-41.3f,-5.54f);
		}
		else if(Application.loadedLevelName=="Level3"){
			OriginalPositionExcavator3 = new Vector3(-13.3f,-41.3f,-5.54f);
		}
		else if(Application.loadedLevelName=="Level4"){
			OriginalPositionExcavator4 = new Vector3(15.28f,-41.3f,-36.18f);
		}
		else if(Application.loadedLevelName=="Level5"){
			OriginalPositionExcavator5 = new Vector3(117.6f,-41f,59.96f);
		}
		
		if(Application.loadedLevelName=="Level1"){
			// selectedCar still refers to the excavator here. These moves must stay before the
			// switch to Car2 below.
			GP.GetComponent<GamePlayScript>().selectedCar.transform.localPosition=OriginalPositionExcavator;
		}
		else if(Application.loadedLevelName=="Level2"){
			GP.GetComponent<GamePlayScript>().selectedCar.transform.localPosition=OriginalPositionExcavator2;
		}
		else if(Application.loadedLevelName=="Level3"){
			GP.GetComponent<GamePlayScript>().selectedCar.transform.localPosition=OriginalPositionExcavator3;
		}
		else if(Application.loadedLevelName=="Level4"){
			GP.GetComponent<GamePlayScript>().selectedCar.transform.localPosition=OriginalPositionExcavator4;
		}
		else if(Application.loadedLevelName=="Level5"){
			GP.GetComponent<GamePlayScript>().selectedCar.transform.localPosition=OriginalPositionExcavator5;
		}
		else if(Application.loadedLevelName=="Level6"){
			// From Level6 on, Car1 is hidden before selectedCar is moved to the level's _2
			// position.
			Car1.SetActive(false);
			GP.GetComponent<GamePlayScript>().selectedCar.transform.localPosition=OriginalPositionExcavator6_2;
		}
		else if(Application.loadedLevelName=="Level7"){

			Car1.SetActive(false);
			GP.GetComponent<GamePlayScript>().selectedCar.transform.localPosition=OriginalPositionExcavator7_2;
		}
		else if(Application.loadedLevelName=="Level8"){
			Car1.SetActive(false);
			GP.GetComponent<GamePlayScript>().selectedCar.transform.localPosition=OriginalPositionExcavator8_2;
		}
		else if(Application.loadedLevelName=="Level9"){
			Car1.SetActive(false);
			GP.GetComponent<GamePlayScript>().selectedCar.transform.localPosition=OriginalPositionExcavator9_2;
		}
		else if(Application.loadedLevelName=="Level10"){
			Car1.SetActive(false);
			GP.GetComponent<GamePlayScript>().selectedCar.transform.localPosition=OriginalPositionExcavator10_2;
		}
		else if(Application.loadedLevelName=="Level11"){
			Car1.SetActive(false);
			GP.GetComponent<GamePlayScript>().selectedCar.transform.localPosition=OriginalPositionExcavator10_2;
		}
		else if(Application.loadedLevelName=="Level12"){
			Car1.SetActive(false);
			GP.GetComponent<GamePlayScript>().selectedCar.transform.localPosition=OriginalPositionExcavator10_2;
		}
		
		// Restores the driving controls and stops the camera component that docking turned on.
		Up2.SetActive(false);
		Down2.SetActive(false);
		MC.GetComponent<RotatingArround>().enabled=false;
		Gas.SetActive(true);
		gear.SetActive(true);
		Brake.SetActive(true);
		
		// Stores mode 1 and the boat2 selection in PlayerPrefs, so they outlast this scene.
		PlayerPrefs.SetInt("mode",1);
		// From here on, selectedCar means Car2, including the kinematic reset below.
		GP.GetComponent<GamePlayScript>().selectedCar=Car2;
		
		// Both lookups find the object by the exact name boat2.
		GameObject.Find("boat2").GetComponent<CarController>().enabled=true;
		GameObject.Find("boat2").GetComponent<Rotation>().enabled=true;
		
		GameObject.Find("GamePlay").GetComponent<GamePlayScript>().AnimationMode=1;
		PlayerPrefs.SetString("selected_car","boat2");
		// ResetAll runs after selectedCar has been switched to Car2.
		GP.GetComponent<GamePlayScript>().ResetAll();
		if(Application.loadedLevelName=="Level5" || Application.loadedLevelName=="Level6" || Application.loadedLevelName=="Level7" || Application.loadedLevelName=="Level8"){
			ObjTar.SetActive(true);
		}
		
		
		// Sends CameraSwitch by message, so MC needs a component with that method.
		MC.SendMessage("CameraSwitch");

	
		// Car1's control and rotation scripts are turned off, so only boat2 responds to driving
		// input from here.
		Car1.GetComponent<CarController>().enabled=false;
		Car1.GetComponent<Rotation>().enabled=false;	
		
		LeftBase.SetActive(false);
		RightBase.SetActive(false);
		UpBeam.SetActive(false);
		DownBeam.SetActive(false);
		Up2.SetActive(false);
		Down2.SetActive(false);
		
		// Car2 is put back at the pose captured in Start before its physics is switched back on.
		Car2.transform.position=OriginalPositionTrailer;
		Car2.transform.eulerAngles=OriginalAngleTrailer;

		GP.GetComponent<GamePlayScript>().selectedCar.rigidbody.isKinematic=false;
		Car2.rigidbody.isKinematic=false;
		TrailerBoat2.rigidbody.isKinematic=false;

		
	
		
	}
	/// <summary>
	/// Hides the beam buttons and freezes every motion flag at once. BaseReset then holds rotation
	/// off until Car1Start resumes one second later.
	/// </summary>
	public void MoveBase(){
	
		UpBeam.SetActive(false);
		DownBeam.SetActive(false);
		Up2.SetActive(false);
		Down2.SetActive(false);
		BaseReset=true;
		isRotateLeft=false;
		isRotateRight=false;
		isLift=false;
		isDrop=false;
		StartCoroutine(Car1Start());
	}
	/// <summary>
	/// Clears BaseReset, then RestartCar1 clears it again; either way it is false once driving
	/// resumes.
	/// </summary>
	IEnumerator Car1Start(){
		yield return new WaitForSeconds(1);
		BaseReset=false;
		RestartCar1();
	}

	/// <summary>
	/// Reverses the docking setup: isDocked goes false, so Base stops, and the arm buttons are
	/// hidden.
	/// </summary>
	public void RestartCar1(){

		GP.GetComponent<GamePlayScript>().isDocked=false;
		
		LeftBase.SetActive(false);
		RightBase.SetActive(false);
		UpBeam.SetActive(false);
		Up2.SetActive(false);
		DownBeam.SetActive(false);
		Down2.SetActive(false);
		
		MC.GetComponent<RotatingArround>().enabled=false;
		
		// Loads the Texture2D named steering from a Resources folder and gives it back to boat1's
		// Rotation.
		GameObject.Find("boat1").GetComponent<Rotation>().texture_steering=(Texture2D)Resources.Load("steering",typeof(Texture2D));    
		Gas.SetActive(true);
		gear.SetActive(true);
		Brake.SetActive(true);
		Car1.GetComponent<CarController>().apply_gas=true;
		Car1.GetComponent<CarController>().apply_brakes=true;

		// Base returns to its local zero rotation and Car1 to world zero, whatever turns happened
		// while docked.
		Base.transform.localEulerAngles=new Vector3(0,0,0);
		Car1.transform.eulerAngles = new Vector3(0,0,0);
		
		// Sends CameraSwitch1, the counterpart of the CameraSwitch message used when handing over
		// to Car2.
		MC.SendMessage("CameraSwitch1");
			
		isRotateLeft=false;
		isRotateRight=false;
		
		GP.GetComponent<GamePlayScript>().MyCameraButtonClicked();
		GP.GetComponent<GamePlayScript>().MyCameraButtonClicked();
		
		BaseReset=false;
		
		GP.GetComponent<GamePlayScript>().isDockedInside=false;
		// Resets the LocalEulerCheck PlayerPrefs key to 0.
		PlayerPrefs.SetInt("LocalEulerCheck",0);
		
		
		// Whatever selectedCar refers to at this point is made non-kinematic again.
		GP.GetComponent<GamePlayScript>().selectedCar.rigidbody.isKinematic=false;

	}
	
}

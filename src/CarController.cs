/*
 * Drives a four-wheeled vehicle from on-screen gas, brake and gear-lever objects, which are picked
 * each frame by raycasts from the camera named "hcamera" against the mouse in the editors or
 * against touches elsewhere. Start, or a later call to changeCarValues, finds those objects by
 * name, pins them near the right screen edge, reads the steering and drive settings from
 * PlayerPrefs and adds a looping idle AudioSource. While the vehicle is not paused, not over and
 * started through isGameStarted, Update turns input into the apply_gas and apply_brakes flags. It
 * then turns those flags into motor or brake torque on the four WheelColliders and spins the wheel
 * meshes to match. Collision callbacks either play a crash sound or end the game through the
 * static state of GamePlayScript.
 */
using UnityEngine;
using Holoville.HOTween;
using UnityEngine.UI;

public class CarController : MonoBehaviour {
	public Transform[] frontwheels;
	public Transform[] rearwheels;
	/// <summary>
	/// Needs four entries, each carrying a WheelCollider, because GetCollider reads one from it.
	/// Indices 0 and 1 are steered and get motor torque only in four-wheel drive, while 2 and 3 get
	/// motor torque in both drive modes.
	/// </summary>
	public Transform[] wheels;
	/// <summary>
	/// Two front disks, turned about Y each frame to show the current steer angle.
	/// </summary>
	public Transform[] frdisks;
	/// <summary>
	/// Wheel meshes spun from collider rpm; Update indexes entries 0 to 3.
	/// </summary>
	public Transform[] tyre;
	public Transform[] handle;
	private GameObject car;
	public Vector3 Center_of_Mass;
	/// <summary>
	/// Swapped in only for frames spent braking, because Update restores Center_of_Mass at the
	/// start of every frame.
	/// </summary>
	public Vector3 Center_of_Mass_Break;
	/// <summary>
	/// Rebuilt each frame as plus or minus 0.6 times enginePower; for example, forward gear with
	/// enginePower 35 gives 21.
	/// </summary>
	public float power;
	public float brake;
	/// <summary>
	/// Used as the front steer angle when the PlayerPrefs key "steering" is 0.
	/// </summary>
	public float steer;
	public bool isForwardGear;
	private int keypressed;
	public GameObject gas;
	public GameObject breakpad;
	public GameObject gear;
	public GameObject gear_base;
	private Camera hcamera;
	private bool front;
	private bool back;
	public bool apply_gas;
	public bool apply_brakes;
	private bool isPaused;
	private bool animat;
	private CarController carscript;
	private Vector3 v3StartRot;
	private Vector2 v2Axis;
	private float fStartAngle;
	private bool flag;
	private Vector2 lastMousePosition;
	public float totalRotation;
	private bool reachedMaxRotation;
	private bool isMouseUp;
	private RuntimePlatform platform;
	private RaycastHit hitt;
	public int i;
	private RaycastHit hit;
	private RaycastHit hit2;
	private Ray ray;
	private bool isGameOver ;
	private WheelHit whit;

	public bool isFourWheelDrive;

	public float enginePower = 30;
	public float maxSteer = 30;
	public float divider = 30;
	private string gearstring = "Forward";

	private bool isCollisionEnable = true;
	public AudioClip sound_carIdle;

	public bool isGameStart;
	/// <summary>
	/// Stays true until isGameStarted(true), and the mouse path blocks the horn while it is true.
	/// </summary>
	private bool EngineStart = true;
	public AudioSource carIdle_audio;
	public AudioClip crashsound;
	/// <summary>
	/// Holds the level time of the last collision that hit terrain or came while collisions were
	/// off; Update re-enables collisions 0.5 s after it.
	/// </summary>
	private float timeToCollide;

	private Texture2D handleTexture;

	public Sprite OnButton;
	public Sprite OffButton;
	public Camera InsideCamera;
	private RaycastHit hitinside;

	public GameObject startButton;
	private bool StartTheCar;
	public AudioClip Carignition;
	public GameObject StartTheCarText;

	public GameObject hornButton;
	public AudioClip hornSound;

	public bool soundPlay = true;
	public bool soundStopFlag = true;

    /// <summary>
    /// Tells the pitch logic whether a gas control is held this frame.
    /// </summary>
    private bool touchDown = false;

	private string previousCollider = "";

	/// <summary>
	/// Repeats Start's setup with other per-name engine values (boat1 10, boat3 18, boat4 15, boat5
	/// 20). The idle sound starts at volume 0 after 2 s. Each call adds one more AudioSource to the
	/// object.
	/// </summary>
	public void changeCarValues()
	{
		print(" CHANGE CAR VALUE ROVAN");
		rigidbody.centerOfMass = Center_of_Mass;
		isForwardGear = true;
		apply_gas = false;
		apply_brakes = false;
		platform = Application.platform;
		carscript = (CarController) transform.GetComponent("CarController");
		flag=false;
		
		gas = GameObject.Find("Gas");
		breakpad = GameObject.Find("Break");
		gear = GameObject.Find("Gearlevel");
		gear_base = GameObject.Find("Gear_Base");
		if(breakpad)
		{
			breakpad.transform.localScale=new Vector3(7.5f	,7.5f,7.0f);
		}
		if(gas)
		{
			gas.transform.localScale=new Vector3(4.0f	,4.0f,4.0f);
		}

		// Projecting to screen space, replacing only x and projecting back keeps the pedal's depth
		// and height. Only its horizontal place changes, set to Screen.width minus Utils.getX(70).
		Vector3 temp= Camera.main.WorldToScreenPoint(gas.transform.position);
		temp.x=Screen.width- Utils.getX(70);
		gas.transform.position=Camera.main.ScreenToWorldPoint(temp);
		
		
		temp= Camera.main.WorldToScreenPoint(breakpad.transform.position);
		temp.x=Screen.width- Utils.getX(180);
		breakpad.transform.position=Camera.main.ScreenToWorldPoint(temp);
		
		
		// "gear" is looked up separately from "Gearlevel", which is the object the raycasts test
		// for gear changes.
		temp= Camera.main.WorldToScreenPoint(GameObject.Find ("gear").transform.position);
		temp.x=Screen.width- Utils.getX(80);
		GameObject.Find ("gear").transform.position=Camera.main.ScreenToWorldPoint(temp);
		
		// If several cameras share the name, the last one found wins; every raycast in Update
		// starts from it.
		for(int i=0;i<Camera.allCameras.Length;i++)
		{
			if(Camera.allCameras[i].name=="hcamera")
			{
				hcamera=Camera.allCameras[i];
			}
		}
		
		// A missing key gives 270 / 15 = 18.
		divider = 270.0f / PlayerPrefs.GetInt("steer", 15);
		
		// Vehicles with any other name keep the inspector value, which defaults to 30.
		if(gameObject.name == "boat1")
		{
			enginePower = 10.0f;
		}

		if(gameObject.name == "boat2")
		{
			enginePower = 35.0f;
		}

		if(gameObject.name == "boat3")
		{
			enginePower = 18.0f;
		}

		if(gameObject.name == "boat4")
		{
			enginePower = 15.0f;
		}

		if(gameObject.name == "boat5")
		{
			enginePower = 20.0f;
		}

		// A missing key reads as 0, so four-wheel drive is off by default.
		isFourWheelDrive = PlayerPrefs.GetInt("fourwheeldrive") == 1;

		sound_carIdle = Resources.Load("Sounds/Car Idle", typeof(AudioClip)) as AudioClip;
		handleTexture = Resources.Load("handle", typeof(Texture2D)) as Texture2D;
		
		carIdle_audio = transform.gameObject.AddComponent<AudioSource>();
		carIdle_audio.clip = sound_carIdle;
		carIdle_audio.playOnAwake = false;
		carIdle_audio.rolloffMode = AudioRolloffMode.Linear;
		carIdle_audio.volume = 0;
		carIdle_audio.loop=true;
		carIdle_audio.PlayDelayed(2.0f);
	}
	
	/// <summary>
	/// Unlike changeCarValues, only boat1 (15) and boat2 (35) get a power override here. The idle
	/// sound plays at volume 0.6 after 6 s.
	/// </summary>
	void Start()
	{
		if(gameObject.name == "boat5")
		{		
			print("CC Start");
		}
		// Starting the timer at load with collisions enabled lets crash sounds play from the first
		// contact.
		timeToCollide = Time.timeSinceLevelLoad;
		isCollisionEnable = true;
		rigidbody.centerOfMass = Center_of_Mass;
		isForwardGear = true;
		apply_gas = false;
		apply_brakes = false;
		platform = Application.platform;
		carscript = (CarController) transform.GetComponent("CarController");
		flag=false;


		gas = GameObject.Find("Gas");
		breakpad = GameObject.Find("Break");
		gear = GameObject.Find("Gearlevel");
		gear_base = GameObject.Find("Gear_Base");
		if(breakpad)
		{
			breakpad.transform.localScale=new Vector3(7.5f	,7.5f,7.0f);
		}
		if(gas)
		{
			gas.transform.localScale=new Vector3(4.0f	,4.0f,4.0f);
		}

		if(gameObject.name == "boat5")
		{
			print("b4 270");
		}

		Vector3 temp= Camera.main.WorldToScreenPoint(gas.transform.position);
		temp.x=Screen.width- Utils.getX(70);
		gas.transform.position=Camera.main.ScreenToWorldPoint(temp);
		

		temp= Camera.main.WorldToScreenPoint(breakpad.transform.position);
		temp.x=Screen.width- Utils.getX(180);
		breakpad.transform.position=Camera.main.ScreenToWorldPoint(temp);

		
		temp= Camera.main.WorldToScreenPoint(GameObject.Find ("gear").transform.position);
		temp.x=Screen.width- Utils.getX(80);
		GameObject.Find ("gear").transform.position=Camera.main.ScreenToWorldPoint(temp);
		
		for(int i=0;i<Camera.allCameras.Length;i++)
		{
			if(Camera.allCameras[i].name=="hcamera")
			{
				hcamera=Camera.allCameras[i];
			}
		}

	    divider = 270.0f / PlayerPrefs.GetInt("steer", 15);

		if(gameObject.name == "boat1")
		{
			enginePower = 15.0f;
		}

		else if(gameObject.name == "boat2")
		{
			enginePower = 35.0f;
		}

		isFourWheelDrive = PlayerPrefs.GetInt("fourwheeldrive") == 1;

		sound_carIdle = Resources.Load("Sounds/Car Idle", typeof(AudioClip)) as AudioClip;
		handleTexture = Resources.Load("handle", typeof(Texture2D)) as Texture2D;
		
		carIdle_audio = transform.gameObject.AddComponent<AudioSource>();
		carIdle_audio.clip = sound_carIdle;
		carIdle_audio.playOnAwake = false;
		carIdle_audio.rolloffMode = AudioRolloffMode.Linear;
		carIdle_audio.volume = 0.6f;
		carIdle_audio.loop=true;
		carIdle_audio.PlayDelayed(6.0f);
	}

	public void SoundPlayOneTime()
	{
		soundPlay = false;
		soundStopFlag = true;
	}

	/// <summary>
	/// Halts the idle loop and sets both flags the opposite way from SoundPlayOneTime.
	/// </summary>
	public void SoundStop()
	{
		carIdle_audio.Stop();
		soundStopFlag = false;
		soundPlay = true;
	}

	/// <summary>
	/// Setting StartTheCar and clearing EngineStart together lets the horn work in both the touch
	/// and the mouse paths.
	/// </summary>
	public void isGameStarted(bool started)
	{
		isGameStart = started;
		StartTheCar = started;
		EngineStart = !started;
	}

	void Awake()
	{
	}

	void Update() 
	{

		if(!isPaused && !isGameOver && isGameStart)
			
		{

			// This ray is only a default; both input branches below cast their own rays again.
			ray = hcamera.ScreenPointToRay(Input.mousePosition);
			if(Input.touchCount > 0)
			{
				ray = hcamera.ScreenPointToRay(Input.GetTouch(0).position);
			}
			
			// The reset each frame limits the braking shift of the centre of mass to frames where
			// the brake is applied.
			rigidbody.centerOfMass = Center_of_Mass;
			
			// Pedals are drawn released here and tilted to the pressed pose of 65 degrees further
			// down only while they act.
			gas.transform.localRotation=Quaternion.Euler(90,180,0);
			breakpad.transform.localRotation=Quaternion.Euler(90,180,0);
			// Only the apply flags carry over between frames; the torque values start again from
			// zero.
			power=0;
			brake=0;
			
            int i = 0;
			Touch touch;
			int touchCount = Input.touchCount; 
			
			// On Android and iPhone no touch, and with the mouse no button held, means every control
			// is released, so lifting a finger off-screen or releasing the button off the control
			// still stops gas and brake.
			if (touchCount == 0)
			{
				if(platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer || !Input.GetMouseButton(0))
				{
					power = 0;
					brake = 0;
					apply_brakes = false;
					apply_gas = false;
				}
			}

			
			touchDown = false;

			// The editors use the mouse; every other platform takes the touch branch.
			if(platform==RuntimePlatform.OSXEditor || platform ==RuntimePlatform.WindowsEditor)
			{
				
				ray = hcamera.ScreenPointToRay(Input.mousePosition);
				if (Physics.Raycast(ray, out hit)) 
				{
					// With the mouse, gas needs the button held over it every frame, brake and
					// gear act on the press, and a release over either pedal clears both.
					if(Input.GetMouseButton(0))
					{
						// In the mouse path the horn needs EngineStart false, but the touch path
						// checks StartTheCar instead; isGameStarted sets both.
						if(hit.collider.gameObject == hornButton && !EngineStart)
						{
							audio.PlayOneShot(hornSound);
						}
						if (hit.collider.gameObject.name == "Gas") 
						{
							apply_gas=true;
							apply_brakes=false;
							touchDown = true;
						}
					}
					
					if (Input.GetMouseButtonDown(0)) 
					{ 
						if (hit.collider.gameObject.name == "Break") 
						{
							apply_brakes=true;
							apply_gas=false;
						}
						if (hit.collider.gameObject.name == "Gearlevel") 
						{
							if(isForwardGear)
							{
								hit.collider.gameObject.animation.Play("GearDownAnimation");
							}
							else
							{
								hit.collider.gameObject.animation.Play("GearUpAnimation");
							}
							// The animation played matches the gear being left, so it has to run
							// before the flag flips.
							isForwardGear = !isForwardGear;
						}
					}
					if (Input.GetMouseButtonUp(0)) 
					{
						if(Physics.Raycast (ray,out hit))
						{
							if (hit.collider.gameObject.name == "Gas" || hit.collider.gameObject.name == "Break")
							{
								power=0;
								brake=0;
								apply_brakes=false;
								apply_gas=false;
							}
						}
					}
				}

				// Pitch climbs 0.01 per frame while gas is held and stops near 1.41, so going from
				// 1.0 takes about 40 frames. When gas is released it falls 0.02 per frame until it
				// reaches 1.0.
				if(touchDown)
				{
					if(carIdle_audio.pitch <= 1.4)
					{
						carIdle_audio.pitch += 0.01f;
					}
				}

				else if(!touchDown)
				{
					if(carIdle_audio.pitch > 1.0)
					{
						carIdle_audio.pitch -= 0.02f;
					}
					else if(carIdle_audio.pitch < 0)
					{
						carIdle_audio.pitch = 0;
					}
				}
				
				
			}
			
			else
			{
				bool touchGas = false;
				// Began only fires on the first frame of a touch, so this loop latches the flags
				// on a press and clears them when a touch ends over either pedal.
				for (; i < touchCount && !isGameOver; i++)
				{
					
					touch = Input.GetTouch(i);
					ray = hcamera.ScreenPointToRay(touch.position);
					if (Physics.Raycast(ray, out hit)) 
					{ 
						if (touch.phase == TouchPhase.Began)
						{
							
							if(hit.collider.gameObject == hornButton && StartTheCar)
							{
								audio.PlayOneShot(hornSound);
							}
							
							if (hit.collider.gameObject.name == "Gas") 
							{
								apply_gas = true;
								apply_brakes = false;
								touchDown = true;
							}
							if (hit.collider.gameObject.name == "Break") 
							{
								apply_brakes=true;
								apply_gas=false;
							}
							
							if (hit.collider.gameObject.name == "Gearlevel") 
							{
								if(isForwardGear)
								{
									hit.collider.gameObject.animation.Play("GearDownAnimation");
								}
								else
								{
									hit.collider.gameObject.animation.Play("GearUpAnimation");
								}
								isForwardGear = !isForwardGear;
							}
						}
						if (touch.phase == TouchPhase.Ended) 
						{
							if (hit.collider.gameObject.name == "Gas" || hit.collider.gameObject.name == "Break")
							{
								power=0;
								brake=0;
								apply_brakes=false;
								apply_gas=false;
								trailer.Race = false;
							}
						}
						
					}
					
				}
				touchDown = false;

				// A second pass over the touches checks whether any finger is still over Gas,
				// which covers gas held after its Began frame.
				i = 0;
				for (; i < touchCount && !isGameOver; i++)
				{		
					touch = Input.GetTouch(i);
					ray = hcamera.ScreenPointToRay(touch.position);
					
					if (Physics.Raycast(ray, out hit)) 
					{ 
						if (hit.collider.gameObject.name == "Gas") 
						{
							touchDown = true;
							break;
						}
					}
				}
				
				// Both pitch branches require the idle clip to be playing. Gas is re-applied only
				// while the pitch is still rising, and a release cuts gas only while the pitch is
				// at least 1.0.
				if(carIdle_audio.isPlaying && touchDown)
				{
					if(carIdle_audio.pitch <= 1.4)
					{
						carIdle_audio.pitch += 0.01f;
						apply_gas = true;
						apply_brakes = false;
					}
				}
				else if(carIdle_audio.isPlaying && !touchDown && carIdle_audio.pitch >= 1.0)
				{
					carIdle_audio.pitch -= 0.02f;
					power = 0;
					brake = 0;
					apply_gas=false;
				}
				
			}
			
			// If both flags are set, gas wins and the brake is skipped.
			if (apply_gas) 
			{ 
				gas.transform.localRotation=Quaternion.Euler(65,180,0);
				trailer.Race = false;

				if(isForwardGear)
				{
					power= 0.6f;
				}
				else
				{
					power= -0.6f;
				}
			} 
			
			else if (apply_brakes) 
			{
				trailer.Race = true;
				breakpad.transform.localRotation=Quaternion.Euler(65,180,0);
				rigidbody.centerOfMass = Center_of_Mass_Break;
				// For example, a mass of 1500 gives a brake torque of 150 on all four wheels.
				brake= rigidbody.mass*0.1f;
			}
			
			
			// Reverse with enginePower 30 gives -0.6 × 30 = -18.
			power = power * enginePower;




			// Tilt steering maps Input.acceleration.x to degrees, so 0.5 steers 10 degrees.
			if(PlayerPrefs.GetInt("steering") == 0)
			{
				GetCollider(0).steerAngle  = steer;
				GetCollider(1).steerAngle  = steer;
			}
			
			else
			{
				GetCollider(0).steerAngle  = Input.acceleration.x*20;
				GetCollider(1).steerAngle  = Input.acceleration.x*20;
			}
			
			// While braking no wheel gets motor torque, so gas and brake never fight, with four-wheel
			// drive too.
			if(brake> 0)
			{
				GetCollider(0).brakeTorque = brake;
				GetCollider(1).brakeTorque = brake;
				GetCollider(2).brakeTorque = brake;
				GetCollider(3).brakeTorque = brake;
				GetCollider(0).motorTorque  = 0.0f;
				GetCollider(1).motorTorque  = 0.0f;
				GetCollider(2).motorTorque  = 0.0f;
				GetCollider(3).motorTorque  = 0.0f;
			}
			else
			{
				GetCollider(0).brakeTorque = 0.0f;
				GetCollider(1).brakeTorque = 0.0f;
				GetCollider(2).brakeTorque = 0.0f;
				GetCollider(3).brakeTorque = 0.0f;
				GetCollider(2).motorTorque  = power;
				GetCollider(3).motorTorque  = power;

				if(isFourWheelDrive)
				{
					GetCollider(0).motorTorque = power;
					GetCollider(1).motorTorque = power;
				}
			}

			if(PlayerPrefs.GetInt("steering") == 0)
			{
				// The disks copy the angle the colliders were just given, so mesh and physics
				// agree.
				frdisks[0].localRotation=  Quaternion.Euler(0,GetCollider(0).steerAngle,0);
				frdisks[1].localRotation =Quaternion.Euler(0,GetCollider(1).steerAngle,0);
			}
			else
			{
				frdisks[0].localRotation =Quaternion.Euler(0,Input.acceleration.x*20,0);
				frdisks[1].localRotation =Quaternion.Euler(0,Input.acceleration.x*20,0);
			}

			/* ROTATE DISKS*/

			if(PlayerPrefs.GetString("selected_car") == "boat3")
			{
				// rpm × 6 turns revolutions per minute into degrees per second (360 / 60), and
				// multiplying by deltaTime gives this frame's turn. For boat3 both tyre[0] and
				// tyre[2] spin about Y at -0.75 of the rate of collider 0.
				tyre[0].Rotate(0,-0.75f*GetCollider(0).rpm*6.0f*Time.deltaTime,0);
				tyre[2].Rotate(0,-0.75f*GetCollider(0).rpm*6.0f*Time.deltaTime,0);
			}
			else
			{
				tyre[0].Rotate(GetCollider(0).rpm*6.0f*Time.deltaTime,0,0);
			}

			tyre[1].Rotate(GetCollider(1).rpm*6.0f*Time.deltaTime,0,0);

			// boat4 and boat5 also spin extra copy meshes, found by name every frame, so those
			// objects must exist in the scene.
			if(PlayerPrefs.GetString("selected_car") == "boat4")
			{
				tyre[2].Rotate(GetCollider(2).rpm*6.0f*Time.deltaTime,0,0);
				tyre[3].Rotate(GetCollider(3).rpm*6.0f*Time.deltaTime,0,0);
				
				GameObject.Find("Boat3_BackLeftCopy").transform.Rotate(GetCollider(2).rpm*6.0f*Time.deltaTime,0,0);
				GameObject.Find("Boat3_BackRightCopy").transform.Rotate(GetCollider(3).rpm*6.0f*Time.deltaTime,0,0);
				
				GameObject.Find("Boat3_BackLeftCopy2").transform.Rotate(GetCollider(2).rpm*6.0f*Time.deltaTime,0,0);
				GameObject.Find("Boat3_BackRightCopy2").transform.Rotate(GetCollider(3).rpm*6.0f*Time.deltaTime,0,0);	
			}

			else if(PlayerPrefs.GetString("selected_car") == "boat5")
			{
				tyre[2].Rotate(GetCollider(2).rpm*6.0f*Time.deltaTime,0,0);
				tyre[3].Rotate(GetCollider(3).rpm*6.0f*Time.deltaTime,0,0);

				GameObject.Find("Boat5_BackLeftCopy").transform.Rotate(GetCollider(2).rpm*6.0f*Time.deltaTime,0,0);
				GameObject.Find("Boat5_BackRightCopy").transform.Rotate(GetCollider(3).rpm*6.0f*Time.deltaTime,0,0);

				GameObject.Find("Boat5_BackLeftCopy2").transform.Rotate(GetCollider(2).rpm*6.0f*Time.deltaTime,0,0);
				GameObject.Find("Boat5_BackRightCopy2").transform.Rotate(GetCollider(3).rpm*6.0f*Time.deltaTime,0,0);
			}

			else
			{
				tyre[3].Rotate(GetCollider(3).rpm*6.0f*Time.deltaTime,0,0);
			}

			// Collisions come back once 0.5 s have passed since the last recorded time.
			if(Time.timeSinceLevelLoad - timeToCollide > 0.5f && !isCollisionEnable)
			{
				isCollisionEnable = true;
			}
		}
	}

	public void stopAllSounds()
	{
		carIdle_audio.Stop();
	}

	/// <summary>
	/// Calls GetComponent on every use, so each wheel in wheels must have a WheelCollider.
	/// </summary>
	private WheelCollider GetCollider(int n)
	{
		return (wheels[n].gameObject.GetComponent<WheelCollider>());
	}
	/// <summary>
	/// Because isPaused stops Update, the holding brake torque of 0.9 × mass set here stays on
	/// every wheel until Update runs again.
	/// </summary>
	void Pause(bool val)
	{
		isPaused = val;
		power = 0;
		brake = 0;
		apply_brakes = false;
		apply_gas = false;
		GetCollider(0).brakeTorque = rigidbody.mass * 0.9f;
		GetCollider(1).brakeTorque = rigidbody.mass * 0.9f;
		GetCollider(2).brakeTorque = rigidbody.mass * 0.9f;
		GetCollider(3).brakeTorque = rigidbody.mass * 0.9f;
		GetCollider(2).motorTorque  = 0.0f;
		GetCollider(3).motorTorque  = 0.0f;
	}

	/// <summary>
	/// Once this is true, Update skips all input and torque work.
	/// </summary>
	void SetGameOverWithCrash(bool val)
	{
		isGameOver = val;
	}

	/// <summary>
	/// A non-terrain hit while collisions are enabled plays the crash sound once, at the first
	/// contact where either side is tagged "Collider". Terrain contact, or any hit while collisions
	/// are disabled, only records the time.
	/// </summary>
	void OnCollisionEnter(Collision collision)
	{
		if(isCollisionEnable && collision.collider.tag != "Terrain")
		{
			for (int i = 0; i < collision.contacts.Length; i++)
			{
				ContactPoint contact = collision.contacts[i];
				
				if(contact.thisCollider.tag == "Collider" || contact.otherCollider.tag == "Collider")
				{
					GameObject gamePlayObject = GameObject.FindGameObjectWithTag("GamePlay");
					GamePlayScript gamePlay = gamePlayObject.GetComponent<GamePlayScript>();
					audio.PlayOneShot(crashsound);
					break;
				}
			}
		}

		else
		{
			timeToCollide = Time.timeSinceLevelLoad;
		}
	}
	
	void OnCollisionStay(Collision collision)
	{
		if(collision.collider.tag == "Terrain")
		{
			// The static flag makes this run once, because it is set to true just below.
			if(!GamePlayScript.isGameOver)
			{
				for (int i = 0; i < collision.contacts.Length; i++)
				{
					ContactPoint contact = collision.contacts[i];
					
					// Terrain touching any part tagged "Collider2" ends the game: life goes to 0,
					// then GamePlayScript gets SetGameOverWithCrash(0).
					if(contact.thisCollider.tag == "Collider2" || contact.otherCollider.tag == "Collider2")
					{
						GameObject gamePlayObject = GameObject.FindGameObjectWithTag("GamePlay");
						GamePlayScript gamePlay = gamePlayObject.GetComponent<GamePlayScript>();
						
						GamePlayScript.life = 0;
						GamePlayScript.isGameOver = true;
						
						gamePlay.SetGameOverWithCrash(0);
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// This helper and the two after it check only the phase of the first touch, and return false
	/// when there are no touches.
	/// </summary>
	private bool isTouchDown()
	{
		if(Input.touchCount > 0)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Began)
			{
				return true;
			}
		}
		return false;
	}
	
	private bool isTouchMoved()
	{
		if(Input.touchCount > 0)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				return true;
			}
		}

		
		return false;
		
	}
	
	private bool isTouchEnded()
	{
		if(Input.touchCount > 0)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				return true;
			}
		}
		
		return false;
	}

}

// A construction level as its scene holds it: cameras, driving controls, the GamePlay hub and the
// vehicles boat1 to boat4, with the excavator's docking work when asked for.
using UnityEngine;

public class LevelScene : SceneTest
{
	/// <summary>
	/// Holds the references the scene builder sets. The fields stay null until the level loads. The
	/// sand, truck, bucket and dock fields are set only when excavatorWork is true.
	/// </summary>
	protected class Level
	{
		public GameObject camera, gas, brake, gearLevel, cameraButton, view, switchCar, switchCar2, sand, checkBox, truck, bucket, parkingPointer;
		public GamePlayScript hub;
		public SwitchCarScript dock, dock2;
		/// <summary>
		/// There are five slots so boats can be indexed by their number. Slot 0 stays null, and
		/// boat1 to boat4 fill slots 1 to 4.
		/// </summary>
		public GameObject[] boats = new GameObject[5];
	}

	/// <summary>
	/// The order matters because Build stores a scene's index in this list under "level". For
	/// example, Level1 is 4 and Level3 is 6.
	/// </summary>
	protected static readonly string[] LevelScenes = { "MainMenu", "LevelSelection", "Game", "Valsalin", "Level1", "Level2", "Level3", "Level4", "Level5", "Level6" };

	/// <summary>
	/// n runs from 0 to 3, as built by Boat. The boat needs a CarController whose wheels carry
	/// WheelColliders.
	/// </summary>
	protected static WheelCollider Wheel(GameObject boat, int n) { return boat.GetComponent<CarController>().wheels[n].GetComponent<WheelCollider>(); }

	static GameObject Boat(string name, float x, bool driving)
	{
		// All vehicles sit at y -100 and are spread along x.
		GameObject boat = Body(Make(name, x, -100, 0), 2);
		CarController car = boat.AddComponent<CarController>();
		car.wheels = new Transform[4];
		car.tyre = new Transform[4];
		for (int i = 0; i < 4; i++)
		{
			car.wheels[i] = Make("Wheel" + i, x, -100, 0, boat).transform;
			car.wheels[i].gameObject.AddComponent<WheelCollider>();
			car.tyre[i] = Make("Tyre" + i, x, -100, 0, boat).transform;
		}
		car.frdisks = new[] { Make("Disk0", x, -100, 0, boat).transform, Make("Disk1", x, -100, 0, boat).transform };
		car.crashsound = new AudioClip { name = "crash" };
		// Only the driving vehicle gets an enabled controller and steering wheel. The others are
		// built but stay disabled until something enables them, as the hand-over to boat2 does.
		car.enabled = driving;
		Rotation wheel = boat.AddComponent<Rotation>();
		// The texture is loaded by name from Resources. Tests that set it to null turn off
		// steering by drag.
		wheel.texture_steering = (Texture2D)Resources.Load("steering", typeof(Texture2D));
		wheel.enabled = driving;
		boat.AddComponent<Detection>();
		return boat;
	}

	protected static Level Build(string name, float levelTime = 300, bool excavatorWork = false)
	{
		Scenes(LevelScenes);
		Level level = new Level();
		// The builder runs each time the scene loads and writes into the same Level object. A
		// restart therefore replaces level.hub and the other references in place.
		Host.builders[name] = () =>
		{
			level.camera = MainCamera("hcamera");
			SmoothFollow follow = level.camera.AddComponent<SmoothFollow>();
			RotatingArround orbit = level.camera.AddComponent<RotatingArround>();
			orbit.enabled = false;
			level.gas = Box(Make("Gas", 2, -3), 0.25f);
			level.brake = Box(Make("Break", 0, -3), 0.1f);
			level.gearLevel = Box(Make("Gearlevel", 2, 1, 0, Make("gear", 2, 1)), 0.5f);
			level.gearLevel.AddComponent<Animation>();
			Make("Gear_Base", 2, 1);
			// Boat n sits at x 20·n, so boat1 is at 20 and boat4 at 80. Only boat1 drives.
			for (int n = 1; n <= 4; n++) level.boats[n] = Boat("boat" + n, 20 * n, n == 1);
			follow.excavator = level.boats[1];
			follow.trailer = level.boats[2];
			orbit.target = level.boats[1];

			SmoothFollowOnOff onOff = Add<SmoothFollowOnOff>("Camera View");
			onOff.MC = level.camera;
			onOff.Inside = level.view = Make("Inside", 0, 0, -12);
			onOff.InsideCam = Dialog("Inside Camera");
			onOff.boat1 = level.boats[1];
			GameObject gamePlay = Make("GamePlay");
			gamePlay.tag = "GamePlay";
			onOff.GP = gamePlay;
			level.hub = gamePlay.AddComponent<GamePlayScript>();
			level.hub.levelTime = levelTime;
			level.hub.cameraView = onOff;
			level.hub.levelCompleteDialog = Dialog("Level Complete");
			level.hub.levelFailedDialog = Dialog("Level Failed");
			level.cameraButton = SpriteButton("CameraButton", -4, 3);
			// The excavator objects are added inside the builder, so a reload creates them again.
			if (excavatorWork) ExcavatorWork(level, gamePlay, orbit.gameObject);
		};
		// The index is stored before loading, so it is already set when the scene's components
		// start.
		PlayerPrefs.SetInt("level", Host.scenes.IndexOf(name));
		Host.LoadLevel(name);
		// This 0.1 s lets the scene's components start. Timer tests count it as part of the level
		// time.
		Host.Run(0.1f);
		return level;
	}

	// The excavator's docking points, sand, check box and truck, at y -100 beside the vehicles.
	static void ExcavatorWork(Level level, GameObject gamePlay, GameObject camera)
	{
		GameObject excavator = level.boats[1];
		excavator.tag = "Excavator";
		// Base, MainBeam, SmallBeam and Bucket form one child chain on the excavator, so turning
		// the base or tilting a beam carries the bucket with it.
		GameObject baseObject = Make("Base", 20, -100, 0, excavator);
		GameObject mainBeam = Make("MainBeam", 20, -100, 0, baseObject);
		GameObject smallBeam = Make("SmallBeam", 20, -100, 0, mainBeam);
		level.bucket = Box(Make("Bucket", 20, -100, 3, smallBeam), 1);
		level.bucket.tag = "Bucket";
		// These two positions match where the tests expect the excavator after docking at the
		// first and second points.
		Make("SandPos", 0, -100, 40);
		Make("TruckPos", 30, -100, 40);
		GameObject character = Make("Character");
		character.AddComponent<Animation>();
		GameObject truckSand = Dialog("Truck Sand");
		truckSand.AddComponent<Animation>();
		GameObject buckSand = Dialog("Bucket Sand");

		level.sand = Box(Make("Sand", 10, -100, 50), 2, true);
		level.sand.AddComponent<Animation>();
		SandPickScript pick = level.sand.AddComponent<SandPickScript>();
		level.checkBox = Box(Make("Check Box", 0, -100, 50), 2, true);
		CheckBoxScript check = level.checkBox.AddComponent<CheckBoxScript>();
		check.Sand = level.sand;

		level.switchCar = Box(Make("SwitchCar", 0, -100, 20), 4, true);
		level.switchCar2 = Box(Make("SwitchCar2", 30, -100, 20), 4, true);
		// Both docking points share the arm, the sand, the truck sand and the vehicles. Each one
		// gets its own indicators and buttons.
		foreach (GameObject point in new[] { level.switchCar, level.switchCar2 })
		{
			SwitchCarScript dock = point.AddComponent<SwitchCarScript>();
			dock.Green1 = Dialog("Green1");
			dock.Green2 = Dialog("Green2");
			dock.ObjTar = Dialog("ObjTar");
			dock.Character = character;
			dock.Pointer = Make("Pointer");
			dock.BaseSound = Make("Base Sound");
			dock.BeamSound = Make("Beam Sound");
			dock.BeamSound.AddComponent<AudioSource>();
			dock.Sand = level.sand;
			dock.TruckSand = truckSand;
			dock.Base = baseObject;
			dock.MainBeam = mainBeam;
			dock.SmallBeam = smallBeam;
			dock.Bucket = level.bucket;
			dock.Gas = level.gas;
			dock.gear = GameObject.Find("gear");
			dock.Brake = level.brake;
			dock.TrailerBoat2 = level.boats[2];
			dock.Car1 = excavator;
			dock.Car2 = level.boats[2];
			dock.GP = gamePlay;
			dock.MC = camera;
			// Each name must equal a public field name of SwitchCarScript, because the field is
			// looked up by reflection. An unknown name makes GetField return null and the SetValue
			// call throw.
			string[] buttons = { "LeftBase", "RightBase", "UpBeam", "DownBeam", "Up2", "Down2" };
			for (int i = 0; i < buttons.Length; i++)
			{
				// The buttons sit in a row at y 2, starting at x -4 in steps of 1.6: -4, -2.4,
				// -0.8, 0.8, 2.4, 4.0. They start hidden, and docking shows the base buttons.
				GameObject button = SpriteButton(buttons[i], -4 + 1.6f * i, 2);
				button.SetActive(false);
				typeof(SwitchCarScript).GetField(buttons[i]).SetValue(dock, button);
			}
			// The first pass handles switchCar and the second handles switchCar2.
			if (level.dock == null) level.dock = dock;
			else level.dock2 = dock;
		}

		pick.Sand = level.sand;
		pick.BuckSand = buckSand;
		pick.TruckSand = truckSand;
		pick.yay = Dialog("Yay");
		pick.Car1 = excavator;
		pick.Car2 = level.boats[2];
		pick.GP = gamePlay;
		// The sand pick is tied to the first docking point, while the truck is tied to the second
		// through CarSwitch below.
		pick.SWCS = level.switchCar;
		pick.Character = character;

		level.truck = Box(Make("Truck", 40, -100, 50), 2, true);
		TruckSandScript truck = level.truck.AddComponent<TruckSandScript>();
		truck.TruckSand = truckSand;
		truck.BuckSand = buckSand;
		truck.Sand = level.sand;
		truck.CarSwitch = level.switchCar2;
		truck.MainBeam = mainBeam;
		truck.SmallBeam = smallBeam;
		truck.Bucket = level.bucket;
		truck.Dust = Make("Dust");
		truck.Dust.AddComponent<MeshRenderer>();
		truck.Pointer = Make("Truck Pointer");
		truck.ParkingPointer = level.parkingPointer = Dialog("Parking Pointer");
		truck.Car1 = excavator;
		truck.Car2 = level.boats[2];
	}
}

// Cameras, keyboard car and walker, traffic, effects and the sprite button.
using UnityEngine;
using Xunit;

public class CameraAndEffectsTests : SceneTest
{
	/// <summary>
	/// After 3 s with the car at the origin the camera should rest at (0, 5, -10); CameraSwitch
	/// swaps its target to the trailer; the pivot presets are 180, 195 and 0 degrees of yaw; the
	/// map camera rolls by the bus yaw, 40 degrees.
	/// </summary>
	[Fact]
	public void FollowCameraPivotViewsAndMapRollTrackTheirTargets()
	{
		SmoothFollow follow = MainCamera().AddComponent<SmoothFollow>();
		follow.target = Make("Car", 0, 0, 0).transform;
		follow.trailer = Make("Trailer", 50, 0, 0);
		Host.Run(3);
		Assert.Equal(new Vector3(0, 5, -10).ToString(), follow.transform.position.ToString());
		follow.SendMessage("CameraSwitch");
		Assert.Same(follow.trailer.transform, follow.target);

		Pivotrotate pivot = Add<Pivotrotate>("Pivot");
		pivot.SetcameraFlag();
		Assert.Equal(180f, pivot.transform.localEulerAngles.y, 2);
		pivot.SetCameraSlightRight();
		Assert.Equal(195f, pivot.transform.localEulerAngles.y, 2);
		pivot.SetCameraFlagfront();
		Assert.Equal(0f, pivot.transform.localEulerAngles.y, 2);

		MapCameraScript map = Add<MapCameraScript>("Map Camera");
		map.bus = Make("Bus").transform;
		map.bus.eulerAngles = new Vector3(0, 40, 0);
		Host.Step();
		Assert.Equal(40f, map.transform.localEulerAngles.z, 2);
	}

	/// <summary>
	/// A tap away from the switch changes nothing; each tap on it swaps which of the outside and
	/// inside cameras is active.
	/// </summary>
	[Fact]
	public void TappingTheSwitchTogglesTheOutsideAndInsideCameras()
	{
		CameraSwitch cameras = Add<CameraSwitch>("Camera Switch");
		cameras.hcamera = MainCamera("hcamera").GetComponent<Camera>();
		cameras.outsidecamera = Add<Camera>("Outside");
		cameras.insidecamera = Add<Camera>("Inside");
		cameras.outsidecamera.gameObject.SetActive(false);
		cameras.camSwitch = Box(Make("Switch", 2, 2));
		Host.Step();
		Host.Click(new Vector2(100, 100));
		Assert.False(cameras.outsidecamera.gameObject.activeSelf);
		Click(cameras.camSwitch);
		Assert.True(cameras.outsidecamera.gameObject.activeSelf);
		Assert.False(cameras.insidecamera.gameObject.activeSelf);
		Click(cameras.camSwitch);
		Assert.True(cameras.insidecamera.gameObject.activeSelf);
	}

	[Fact]
	public void HelpCameraHidesTheControlsMovesToTheHelpSpotThenHandsBack()
	{
		CameraMoveScript help = Add<CameraMoveScript>("Help Camera");
		help.Gas = Make("Gas");
		help.Brake = Make("Brake");
		help.Gear = Make("Gear");
		help.CameraButton = Make("CameraButton");
		help.GP = Make("GamePlay");
		help.GP.SetActive(false);
		help.Car1 = Make("boat1");
		// Rotation is added disabled so it runs none of its own code: its steering texture must be
		// empty while the help camera moves and set once control is handed back.
		help.Car1.AddComponent<Rotation>().enabled = false;
		help.HelpPos = Make("Help Position", 10, 0, 0);
		Host.Step();
		Assert.False(help.Gas.activeSelf);
		Assert.Null(help.Car1.GetComponent<Rotation>().texture_steering);
		// By 2.5 s the camera has reached the help spot; by 3.1 s the controls and GamePlay are
		// back and the help camera is off.
		Host.Run(2.5f);
		Assert.Equal(new Vector3(10, 0, 0).ToString(), help.transform.position.ToString());
		Host.Run(0.6f);
		Assert.True(help.Gas.activeSelf);
		Assert.True(help.GP.activeSelf);
		Assert.NotNull(help.Car1.GetComponent<Rotation>().texture_steering);
		Assert.False(help.gameObject.activeSelf);
	}

	[Fact]
	public void SwipeOrbitsTheTargetAndCoastsDownToTheSlowestSpeedAfterwards()
	{
		RotatingArround orbit = Add<RotatingArround>("Orbit Camera", 0, 0, -10);
		orbit.target = Make("Car");
		Host.Step();
		// A 30-pixel drag is expected to read as 60 and turn the camera 10 degrees that frame;
		// after release the speed starts at 50 and coasts to a floor of 2 while the camera keeps
		// its distance of 10.
		Host.touches.Add(new Touch { position = new Vector2(100, 100), deltaPosition = new Vector2(30, 0), phase = TouchPhase.Began });
		Host.Step();
		Assert.Equal(60f, orbit.touchXDistance, 2);
		Assert.Equal(10f, orbit.transform.eulerAngles.y, 1);
		Host.touches.Clear();
		Host.Step();
		Assert.Equal(50f, orbit.RotationSpeed, 1);
		Host.Run(2);
		Assert.Equal(2f, orbit.RotationSpeed);
		Assert.Equal(10f, orbit.transform.position.magnitude, 2);
	}

	[Fact]
	public void KeyboardCarDrivesSteersBrakesAndTurnsItsWheels()
	{
		GameObject body = Make("Car");
		body.AddComponent<Rigidbody>().mass = 1500;
		Car car = body.AddComponent<Car>();
		car.wheelColliders = new Transform[4];
		car.wheels = new Transform[4];
		for (int i = 0; i < 4; i++)
		{
			car.wheelColliders[i] = Make("Collider" + i, 0, 0, 0, body).transform;
			car.wheelColliders[i].gameObject.AddComponent<WheelCollider>().rpm = 60;
			car.wheels[i] = Make("Wheel" + i, 0, 0, 0, body).transform;
		}
		Host.axes["Vertical"] = 1;
		Host.axes["Horizontal"] = 0.5f;
		Host.Step();
		// At 60 rpm a wheel turns 360 degrees a second, 6 in the 1/60 s frame this test expects;
		// half right steer gives collider 1 a 10 degree angle.
		Assert.Equal(287.5f, car.GetCollider(3).motorTorque, 2);
		Assert.Equal(10f, car.GetCollider(1).steerAngle);
		Assert.Equal(6f, car.wheels[2].localEulerAngles.x, 2);
		// Space brakes: 150 brake torque and no motor torque on colliders 2 and 3, though Vertical
		// is still 1.
		Host.keys.Add("space");
		Host.Step();
		Assert.Equal(150f, car.GetCollider(0).brakeTorque);
		Assert.Equal(0f, car.GetCollider(2).motorTorque);
		Assert.Equal(0f, car.GetCollider(3).motorTorque);
	}

	[Fact]
	public void WalkerStandsOnTheGroundWalksJumpsAndFalls()
	{
		// Taking the ground box as 10 wide at y -5, its top is at y 0, and Move lifts the walker's
		// height-2 controller so its center rests at y 1.
		Box(Make("Ground", 0, -5, 0), 10);
		FPSWalker walker = Add<FPSWalker>("Walker", 0, 1, 0);
		Host.Step();
		Assert.NotNull(walker.GetComponent<CharacterController>());
		Assert.Equal(1f, walker.transform.position.y, 3);
		Host.axes["Vertical"] = 1;
		Host.Run(0.5f);
		// Half a second of full Vertical should carry it about 3 units, so it walks at about 6 per
		// second.
		Assert.InRange(walker.transform.position.z, 2.8f, 3.2f);
		Host.axes["Vertical"] = 0;
		Host.keys.Add("Jump");
		Host.Run(0.1f);
		Host.keys.Clear();
		Assert.True(walker.transform.position.y > 1.5f);
		// At z 20 it is past the ground, so nothing holds it and it drops below 0 within 2 s.
		walker.transform.position = new Vector3(0, 1, 20);
		Host.Run(2);
		Assert.True(walker.transform.position.y < 0);
	}

	[Fact]
	public void TrafficSpawnsOnItsCountAndATouchRemovesTheSpawner()
	{
		// The first frame spawns traffic2; the next traffic0 or traffic1 must not exist before
		// step 202 and must exist right after it.
		Taffic traffic = Box(Make("Traffic Spawner"), 1, true).AddComponent<Taffic>();
		Host.Step();
		Assert.NotNull(GameObject.Find("traffic2(Clone)"));
		for (int i = 0; i < 200; i++) Host.Step();
		Assert.Null(GameObject.Find("traffic0(Clone)") ?? GameObject.Find("traffic1(Clone)"));
		Host.Step();
		Assert.NotNull(GameObject.Find("traffic0(Clone)") ?? GameObject.Find("traffic1(Clone)"));
		// Physics reports only overlaps with a rigidbody on at least one side, so the car needs a
		// body to set off the spawner's trigger.
		Body(Make("Car", 0, 0, 0.5f));
		Host.Step();
		Assert.Null(GameObject.Find("Traffic Spawner"));
	}

	[Fact]
	public void StrobeTimedClipsAndSpinsRunOnTheirClocks()
	{
		DiscoLightScript disco = Add<DiscoLightScript>("Disco");
		GameObject[] lights = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			lights[i] = Make("Light" + (i + 1));
			lights[i].AddComponent<Light>();
			lights[i].SetActive(false);
			// The six lights go into fields Light1 to Light6 by reflection, the field names being
			// built from the index.
			typeof(DiscoLightScript).GetField("Light" + (i + 1)).SetValue(disco, lights[i]);
		}
		TipperScript tipper = Add<TipperScript>("Tipper Script");
		tipper.Tipper = Make("Tipper");
		tipper.Tipper.AddComponent<Animation>();
		SandAnimationScipt sand = Add<SandAnimationScipt>("Sand");
		sand.gameObject.AddComponent<Animation>();
		Add<CarRotationScript>("Turntable");
		Add<RotationScript>("Spinner");
		TRUCKWHEELROTATION truck = Add<TRUCKWHEELROTATION>("Truck");
		truck.wheels = new[] { Make("Wheel").AddComponent<WheelCollider>() };
		truck.wheels[0].rpm = 10;
		truck.tyres = new[] { Make("Tyre") };
		// After one 1/60 s frame the turntable reads 359 (one degree back), the spinner 50/60
		// degrees (50 a second) and the 10 rpm tyre 1 degree (60 a second).
		Host.Step();
		Assert.Equal(359f, GameObject.Find("Turntable").transform.eulerAngles.y, 2);
		Assert.Equal(50f / 60, GameObject.Find("Spinner").transform.eulerAngles.y, 2);
		Assert.Equal(1f, truck.tyres[0].transform.eulerAngles.x, 2);
		Assert.True(lights[0].activeSelf);
		// Light 1 flares to 8 within 0.06 s; by 0.11 s it is off, reset to 1, and light 2 is on.
		Host.Run(0.06f);
		Assert.Equal(8f, lights[0].GetComponent<Light>().intensity);
		Host.Run(0.05f);
		Assert.False(lights[0].activeSelf);
		Assert.Equal(1f, lights[0].GetComponent<Light>().intensity);
		Assert.True(lights[1].activeSelf);
		// Within 5 s the tipper plays Up and the sand down; 1.1 s later the tipper plays Down.
		Host.Run(5);
		Assert.Equal("Up", tipper.Tipper.animation.playing);
		Assert.Equal("down", sand.animation.playing);
		Host.Run(1.1f);
		Assert.Equal("Down", tipper.Tipper.animation.playing);
	}

	/// <summary>
	/// Animate(2, ...) draws life box2 by 0.25 s and the plain life box by 0.45 s, its timer clone
	/// is gone by 1.05 s, the plain picture stays, and once deactivated nothing is drawn.
	/// </summary>
	[Fact]
	public void LifeBoxFlashesItsRoundsThenStopsOnTheFirstPicture()
	{
		SpritesheetAnimation lifeBox = Add<SpritesheetAnimation>("Life Box");
		GameObject timerPrefab = Make("Timer");
		timerPrefab.AddComponent<Timer>();
		Host.Step();
		lifeBox.Animate(2, timerPrefab);
		Host.Run(0.25f);
		Assert.True(Drawn("DrawTexture life box2"));
		Host.Run(0.2f);
		Assert.True(Drawn("DrawTexture life box "));
		Host.Run(0.6f);
		Assert.Null(GameObject.Find("Timer(Clone)"));
		Host.Run(0.5f);
		Assert.True(Drawn("DrawTexture life box "));
		lifeBox.SetActive(false);
		Host.Step();
		Assert.False(Drawn("DrawTexture life box"));
	}

	/// <summary>
	/// Pressing shows the pressed sprite; releasing away from the button at (10, 10) restores the
	/// normal one without a click, and a full click over it fires the event once.
	/// </summary>
	[Fact]
	public void SpriteButtonShowsItsPressedSpriteAndFiresOnlyOnAReleaseOverIt()
	{
		MainCamera();
		Button button = Make("Button").AddComponent<Button>();
		button.texture1 = new Sprite { name = "normal", rect = new Rect(0, 0, 80, 80) };
		button.texture2 = new Sprite { name = "pressed", rect = new Rect(0, 0, 80, 80) };
		button.gameObject.AddComponent<SpriteRenderer>().sprite = button.texture1;
		int clicks = 0;
		button.TouchDown_Click_Event += () => clicks++;
		Host.Step();
		Press(button.gameObject);
		Assert.Equal("pressed", button.renderer.GetComponent<SpriteRenderer>().sprite.name);
		Host.mousePosition = new Vector3(10, 10, 0);
		Release();
		Assert.Equal("normal", button.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(0, clicks);
		Click(button.gameObject);
		Assert.Equal(1, clicks);
	}
}

// Driving, the level hub, the excavator's docking and arm, sand and truck, road building and the
// parking finish.
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds a level through LevelScene.Build, which registers a scene builder and then
/// loads the scene. The builder fills in the Level object that Build returns, and it fills it in
/// again whenever the scene reloads.
/// </summary>
public class ConstructionTests : LevelScene
{
	[Fact]
	public void DrivingWithTheMouseGivesGasReverseAndBrakeThroughTheWheels()
	{
		Level level = Build("Level1");
		GameObject car = level.boats[1];
		Press(level.gas);
		// Holding the gas puts 9 on both rear wheels, indices 2 and 3. Braking and steering are
		// read on index 0.
		Assert.Equal(9f, Wheel(car, 2).motorTorque, 3);
		Assert.Equal(9f, Wheel(car, 3).motorTorque, 3);
		Release();
		Assert.Equal(0f, Wheel(car, 2).motorTorque);
		// Clicking the gear lever plays its down animation and flips the drive direction, so the
		// same gas press then gives -9.
		Click(level.gearLevel);
		Assert.Equal("GearDownAnimation", level.gearLevel.animation.playing);
		Press(level.gas);
		Assert.Equal(-9f, Wheel(car, 3).motorTorque, 3);
		Release();
		// The brake gives 100 on front wheel 0 and leaves no motor torque while it is held.
		Press(level.brake);
		Assert.Equal(100f, Wheel(car, 0).brakeTorque, 3);
		Assert.Equal(0f, Wheel(car, 2).motorTorque);
		Release();
		Assert.Equal(0f, Wheel(car, 0).brakeTorque);
		Press(level.gas);
		// The pointer leaves the gas before the release, and torque still drops to zero.
		Host.mousePosition = new Vector3(5, 5, 0);
		Release();
		Assert.Equal(0f, Wheel(car, 2).motorTorque);
	}

	[Fact]
	public void TheHornSoundsFromTheMouseAndFromATouch()
	{
		// The body runs once per platform and rebuilds the level each time. Off Android the mouse
		// is held; on Android a touch begins. Both aim at the horn's screen position.
		foreach (RuntimePlatform platform in new[] { RuntimePlatform.WindowsEditor, RuntimePlatform.Android })
		{
			Host.platform = platform;
			Level level = Build("Level1");
			CarController car = level.boats[1].GetComponent<CarController>();
			car.hornButton = Box(Make("Horn", -2, -3), 0.25f);
			car.hornSound = new AudioClip { name = "horn" };
			// The log is cleared first, so the check below can only match a horn played during
			// this step.
			Host.log.Clear();
			if (platform == RuntimePlatform.Android) Host.touches.Add(new Touch { position = ScreenOf(car.hornButton), phase = TouchPhase.Began });
			else Host.mouseHeld = true;
			Host.mousePosition = ScreenOf(car.hornButton);
			Host.Step();
			Assert.True(Logged("Audio boat1 plays once horn"), platform.ToString());
			// Input is reset so the next platform's pass starts with nothing held.
			Host.touches.Clear();
			Host.mouseHeld = false;
		}
	}

	[Fact]
	public void DrivingByTouchWithFourWheelDriveAndSteeringByTilt()
	{
		// The preferences are set before Build so they are already stored when the scene loads.
		Host.platform = RuntimePlatform.Android;
		PlayerPrefs.SetInt("steering", 1);
		PlayerPrefs.SetInt("fourwheeldrive", 1);
		Level level = Build("Level1");
		GameObject car = level.boats[1];
		// A tilt of 0.5 on x gives a steer angle of 10 on wheel 0 and turns the front disk to 10
		// degrees. With four-wheel drive, front wheel 0 also gets the 9 of drive torque.
		Host.acceleration = new Vector3(0.5f, 0, 0);
		Host.touches.Add(new Touch { position = ScreenOf(level.gas), phase = TouchPhase.Began });
		Host.Step();
		Assert.Equal(9f, Wheel(car, 2).motorTorque, 3);
		Assert.Equal(10f, Wheel(car, 0).steerAngle, 3);
		Assert.Equal(10f, car.GetComponent<CarController>().frdisks[1].localEulerAngles.y, 2);
		Assert.Equal(9f, Wheel(car, 0).motorTorque, 3);
		// A second finger presses the brake while the first still holds the gas. Braking wins,
		// giving 100 brake torque and zero motor torque on both front wheels.
		Host.touches.Add(new Touch { fingerId = 1, position = ScreenOf(level.brake), phase = TouchPhase.Began });
		Host.Step();
		Assert.Equal(100f, Wheel(car, 0).brakeTorque, 3);
		Assert.Equal(0f, Wheel(car, 0).motorTorque);
		Assert.Equal(0f, Wheel(car, 1).motorTorque);
		// Ending only the gas touch clears the rear torque.
		Host.touches[0] = new Touch { position = ScreenOf(level.gas), phase = TouchPhase.Ended };
		Host.Step();
		Assert.Equal(0f, Wheel(car, 2).motorTorque);
	}

	[Fact]
	public void SteeringWheelDragSteersTheFrontWheelsAndReturnsToCentre()
	{
		Host.platform = RuntimePlatform.Android;
		Level level = Build("Level1");
		CarController car = level.boats[1].GetComponent<CarController>();
		// The drag goes from (140, 220) to (220, 140), which is 80 across and 80 in y in these
		// coordinates. Two steps later, steer reads 5 and wheel 0 follows it.
		Host.mousePosition = new Vector3(140, 640 - 420, 0);
		Host.mouseHeld = true;
		Host.Step();
		Host.mousePosition = new Vector3(220, 640 - 500, 0);
		Host.Step();
		Host.Step();
		Assert.Equal(5f, car.steer, 2);
		Assert.Equal(5f, Wheel(level.boats[1], 0).steerAngle, 2);
		Host.mouseHeld = false;
		// After letting go, half a second brings steer back to exactly 0.
		Host.Run(0.5f);
		Assert.Equal(0f, car.steer);
		// The same drag is repeated as touch finger 1 while finger 0 holds the gas. Ending the
		// steering finger recentres the wheel but keeps the 9 of drive.
		Host.touches.Add(new Touch { fingerId = 0, position = ScreenOf(level.gas), phase = TouchPhase.Began });
		Host.Step();
		Host.touches.Add(new Touch { fingerId = 1, position = new Vector2(140, 640 - 420), phase = TouchPhase.Began });
		Host.Step();
		Host.touches[1] = new Touch { fingerId = 1, position = new Vector2(220, 640 - 500), phase = TouchPhase.Moved };
		Host.Step();
		Host.Step();
		Assert.Equal(5f, car.steer, 2);
		Assert.Equal(9f, Wheel(level.boats[1], 2).motorTorque, 3);
		Host.touches[1] = new Touch { fingerId = 1, position = new Vector2(220, 640 - 500), phase = TouchPhase.Ended };
		Host.Run(0.5f);
		Assert.Equal(0f, car.steer);
		Assert.Equal(9f, Wheel(level.boats[1], 2).motorTorque, 3);
		Host.touches.Clear();
		// With no steering texture, the same drag leaves steer at 0 and no steering texture is
		// drawn.
		level.boats[1].GetComponent<Rotation>().texture_steering = null;
		Host.mouseHeld = true;
		Host.mousePosition = new Vector3(140, 640 - 420, 0);
		Host.Step();
		Host.mousePosition = new Vector3(220, 640 - 500, 0);
		Host.Step();
		Assert.Equal(0f, car.steer);
		Assert.False(Drawn("DrawTexture steering"));
	}

	[Fact]
	public void ACrashPlaysItsSoundAndARollOverEndsTheGameAsFailed()
	{
		Level level = Build("Level1");
		GameObject car = level.boats[1];
		// The bumper is a child of the car tagged Collider and is placed one unit from the wall.
		// The first step plays the crash clip without failing the level.
		Box(Make("Bumper", 20, -100, 1.5f, car)).tag = "Collider";
		Box(Make("Wall", 20, -100, 2.5f));
		Host.Step();
		Assert.True(Logged("Audio boat1 plays once crash"));
		Assert.False(level.hub.levelFailedDialog.activeSelf);
		// A roof part tagged Collider2 meeting ground tagged Terrain is the roll-over case. Within
		// 0.1 s it ends the game, sets life to 0 and shows the failed dialog.
		Box(Make("Roof", 20, -98.5f, 0, car)).tag = "Collider2";
		Box(Make("Ground", 20, -98, 0), 1).tag = "Terrain";
		Host.Run(0.1f);
		Assert.True(GamePlayScript.isGameOver);
		Assert.Equal(0, GamePlayScript.life);
		Assert.True(level.hub.levelFailedDialog.activeSelf);
	}

	[Fact]
	public void PauseButtonPausesCarsAndTimeAndTheDialogResumesRestartsAndLeaves()
	{
		Level level = Build("Level1");
		GamePlayScript hub = level.hub;
		// The GuiClick points are the pause button (895, 70) and the dialog's buttons at (600,
		// 300) resume, (600, 350) restart and (600, 400) leave. While paused, time scale is 0 and
		// wheel 3 holds 900 brake torque.
		GuiClick(895, 70);
		Assert.True(GamePlayScript.isGamePaused);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(900f, Wheel(level.boats[1], 3).brakeTorque, 3);
		Host.Step();
		Assert.True(Drawn("DrawTexture Dialog_Pause"));
		GuiClick(600, 300);
		Assert.False(GamePlayScript.isGamePaused);
		Assert.Equal(1, Time.timeScale);
		Host.Step();
		Assert.False(Drawn("DrawTexture Dialog_Pause"));
		GuiClick(895, 70);
		// Restart reloads Level1, which reruns the builder, so level.hub now refers to a new hub.
		GuiClick(600, 350);
		Assert.Equal("Level1", Application.loadedLevelName);
		Assert.NotSame(hub, level.hub);
		Host.Run(0.1f);
		Assert.False(GamePlayScript.isGamePaused);
		GuiClick(895, 70);
		// Leaving must put time scale back to 1 even though the game was paused when the button
		// was pressed.
		GuiClick(600, 400);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void TimeRunningOutFailsTheLevelOnce()
	{
		// The level time is 2, and Build has already run 0.1 s. The level has not failed at 1.8 s
		// and has failed at 2.2 s.
		Level level = Build("Level1", 2);
		Host.Run(1.7f);
		Assert.False(level.hub.levelFailedDialog.activeSelf);
		Host.Run(0.4f);
		Assert.True(GamePlayScript.isGameOver);
		Assert.True(level.hub.levelFailedDialog.activeSelf);
		// A mission success after the level has failed changes nothing: no complete dialog and no
		// stars.
		level.hub.SetGameOverWithCrash(1);
		Assert.False(level.hub.levelCompleteDialog.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("Level1Stars"));
		level = Build("Level1", 2);
		// Adding 5 to a time of 2 gives 7, so 3.1 s of play keeps the level running.
		level.hub.GetComponent<GameTimer>().Increment(5);
		Host.Run(3);
		Assert.False(level.hub.levelFailedDialog.activeSelf);
	}

	[Fact]
	public void MissionDoneGivesStarsUnlocksTheNextLevelAndShowsTheCompleteDialog()
	{
		Level level = Build("Level1");
		// Argument 1 completes Level1. It stores 3 stars and raises "levels" from unset to 2.
		level.hub.gameObject.SendMessage("SetGameOverWithCrash", 1);
		Assert.Equal(3, PlayerPrefs.GetInt("Level1Stars"));
		Assert.Equal(2, PlayerPrefs.GetInt("levels"));
		Assert.True(level.hub.levelCompleteDialog.activeSelf);
		Assert.False(level.hub.levelFailedDialog.activeSelf);
	}

	[Fact]
	public void ReplayingAnEarlierLevelOrTheLastUnlocksNothing()
	{
		// With "levels" already at 5, completing Level1 leaves it at 5. In the second case,
		// "level" is set to 23 after Build and "levels" stays at 20.
		PlayerPrefs.SetInt("levels", 5);
		Build("Level1").hub.SetGameOverWithCrash(1);
		Assert.Equal(5, PlayerPrefs.GetInt("levels"));
		PlayerPrefs.SetInt("levels", 20);
		Level level = Build("Level2");
		PlayerPrefs.SetInt("level", 23);
		level.hub.SetGameOverWithCrash(1);
		Assert.Equal(20, PlayerPrefs.GetInt("levels"));
	}

	[Fact]
	public void CameraButtonSwitchesBetweenTheInsideAndTheFollowingView()
	{
		Level level = Build("Level1");
		level.camera.GetComponent<SmoothFollow>().target = level.boats[1].transform;
		Click(level.cameraButton);
		Assert.True(level.hub.CameraClick);
		Host.Step();
		// The positions are compared as strings, so only Vector3's formatted precision has to
		// match.
		Assert.Equal(level.view.transform.position.ToString(), level.camera.transform.position.ToString());
		Assert.True(GameObject.Find("Inside Camera") != null);
		Click(level.cameraButton);
		Assert.False(level.hub.CameraClick);
		Assert.Null(GameObject.Find("Inside Camera"));
	}

	/// <summary>
	/// Moves boat1 onto a docking point and steps twice. The tests check docking only after both
	/// steps.
	/// </summary>
	static void Dock(Level level, GameObject point)
	{
		level.boats[1].transform.position = point.transform.position;
		Host.Step();
		Host.Step();
	}

	[Fact]
	public void DockingSwapsDrivingForTheArmWhichTurnsAndLiftsThenMoveBaseGivesDrivingBack()
	{
		// Passing true for the third argument adds the excavator setup from
		// LevelScene.ExcavatorWork.
		Level level = Build("Level1", 300, true);
		GameObject excavator = level.boats[1];
		Dock(level, level.switchCar);
		Assert.True(level.hub.isDocked);
		Assert.True(level.dock.LeftBase.activeSelf);
		Assert.False(level.gas.activeSelf);
		Assert.Null(excavator.GetComponent<Rotation>().texture_steering);
		// Docking at the first point snaps the excavator to SandPos (0, -100, 40) and makes its
		// body kinematic.
		Assert.Equal(new Vector3(0, -100, 40).ToString(), excavator.transform.position.ToString());
		Assert.True(excavator.rigidbody.isKinematic);
		// Holding LeftBase for 1 s turns the base to 345–351 degrees, a decrease of 9 to 15
		// degrees wrapped below 360. Another 0.5 s after release leaves the angle unchanged.
		Press(level.dock.LeftBase);
		Host.Run(1);
		Host.mousePosition = ScreenOf(level.dock.LeftBase);
		Release();
		float turned = level.dock.Base.transform.localEulerAngles.y;
		Assert.InRange(turned, 345f, 351f);
		Host.Run(0.5f);
		Assert.Equal(turned, level.dock.Base.transform.localEulerAngles.y);
		// UpBeam tilts the main beam to 349.2 within 1.5 s and shows the Up2 button.
		Click(level.dock.UpBeam);
		Host.Run(1.5f);
		Assert.Equal(349.2f, level.dock.MainBeam.transform.localEulerAngles.x, 1);
		Assert.True(level.dock.Up2.activeSelf);
		// Within 1.1 s, MoveBase undocks the excavator. It restores the gas and the steering
		// texture, turns physics back on and has the camera follow the excavator again.
		level.dock.MoveBase();
		Host.Run(1.1f);
		Assert.False(level.hub.isDocked);
		Assert.True(level.gas.activeSelf);
		Assert.NotNull(excavator.GetComponent<Rotation>().texture_steering);
		Assert.False(excavator.rigidbody.isKinematic);
		Assert.Same(excavator.transform, level.camera.GetComponent<SmoothFollow>().target);
	}

	[Fact]
	public void TheSecondDockWaitsForTheSandAndTurnsTheBaseOnlyWhileDocked()
	{
		Level level = Build("Level3", 300, true);
		// Docking at the second point before SandPickDone fails. Setting isRotateRight on dock2
		// then leaves the shared base at 0.
		Dock(level, level.switchCar2);
		Assert.False(level.hub.isDocked);
		level.dock2.isRotateRight = true;
		Host.Run(0.5f);
		Assert.Equal(0f, level.dock.Base.transform.localEulerAngles.y);
		level = Build("Level3", 300, true);
		// Once the sand is marked as picked, docking at the second point places the excavator at
		// TruckPos (30, -100, 40), and dock2's counter reads 2.
		level.sand.GetComponent<SandPickScript>().SandPickDone = true;
		Dock(level, level.switchCar2);
		Assert.True(level.hub.isDocked);
		Assert.Equal(new Vector3(30, -100, 40).ToString(), level.boats[1].transform.position.ToString());
		Assert.Equal(2, level.dock2.CheckCounter);
	}

	[Fact]
	public void HandOverAfterLevelTwoGivesCarTwoTheWheelAndTheCamera()
	{
		Level level = Build("Level3", 300, true);
		// Within 1.1 s, Boat2Start moves control, the stored selection and the camera to boat2,
		// without completing the level.
		level.dock2.Boat2Start();
		Host.Run(1.1f);
		Assert.Same(level.boats[2], level.hub.selectedCar);
		Assert.True(level.boats[2].GetComponent<CarController>().enabled);
		Assert.False(level.boats[1].GetComponent<CarController>().enabled);
		Assert.Equal("boat2", PlayerPrefs.GetString("selected_car"));
		Assert.Same(level.boats[2].transform, level.camera.GetComponent<SmoothFollow>().target);
		Assert.False(level.hub.levelCompleteDialog.activeSelf);
	}

	[Fact]
	public void BucketPicksSandIsEjectedLoadsTheTruckAndTheLevelCompletes()
	{
		Level level = Build("Level1", 300, true);
		Dock(level, level.switchCar);
		SandPickScript pick = level.sand.GetComponent<SandPickScript>();
		// Touching the check box and then lifting away to (5, -100, 45) sets UpCheckforLift.
		// Dipping into the sand after that plays down3 and shows the bucket sand.
		level.bucket.transform.position = level.checkBox.transform.position;
		Host.Step();
		level.bucket.transform.position = new Vector3(5, -100, 45);
		Host.Step();
		Assert.True(pick.UpCheckforLift);
		level.bucket.transform.position = level.sand.transform.position;
		Host.Step();
		Assert.Equal("down3", level.sand.animation.playing);
		Assert.True(pick.BuckSand.activeSelf);
		// After 2.1 s the pick is done and the yay object shows. After a further 1.1 s the
		// excavator is undocked.
		Host.Run(2.1f);
		Assert.True(pick.SandPickDone);
		Assert.True(pick.yay.activeSelf);
		Host.Run(1.1f);
		Assert.False(level.hub.isDocked);

		// Boat1 is first placed near the second point and then docked there.
		level.boats[1].transform.position = new Vector3(30, -100, 0);
		Dock(level, level.switchCar2);
		// The beam angle is saved so the final raise can be checked against it: 10.8 degrees more
		// after 3.2 s.
		float beam = level.dock.MainBeam.transform.localEulerAngles.x;
		// Bringing the bucket over the truck unloads it. The truck sand shows, both vehicles'
		// Detection flags are set and the parking pointer appears.
		level.bucket.transform.position = level.truck.transform.position;
		Host.Step();
		Assert.True(pick.TruckSand.activeSelf);
		Assert.True(level.boats[1].GetComponent<Detection>().TruckDone);
		Assert.True(level.boats[2].GetComponent<Detection>().TruckDone);
		Assert.True(level.parkingPointer.activeSelf);
		Host.Run(3.2f);
		Assert.Equal(beam + 10.8f, level.dock.MainBeam.transform.localEulerAngles.x, 1);
		Assert.True(level.hub.levelCompleteDialog.activeSelf);
		Assert.Equal(3, PlayerPrefs.GetInt("Level1Stars"));
	}
}

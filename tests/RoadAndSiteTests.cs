// Road building, the parking finish, the excavator, the brick wall and the plower.
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds its scene objects in code, moves vehicles by setting their positions, and
/// advances the host one step or a number of seconds at a time before asserting on what the scripts
/// changed.
/// </summary>
public class RoadAndSiteTests : LevelScene
{
	/// <summary>
	/// Builds a lane parent at x with ten trigger pieces, Gray1 to Gray10, at z 101 to 110, each
	/// with a hidden renderer and the given script. The lane is activated or deactivated only after
	/// all its pieces exist.
	/// </summary>
	static GameObject Lane(string name, float x, System.Type script, bool active)
	{
		GameObject lane = Make(name, x, -100, 100);
		for (int i = 1; i <= 10; i++)
		{
			// The pieces stand one unit apart but are only 0.8 wide, so there is a 0.2 gap between
			// neighbours and a boat placed on one piece's z is inside that piece's trigger alone.
			GameObject piece = Box(Make("Gray" + i, x, -100, 100 + i, lane), 0.8f, true);
			piece.AddComponent<MeshRenderer>().enabled = false;
			piece.AddComponent(script);
		}
		lane.SetActive(active);
		return lane;
	}

	/// <summary>
	/// Visits the pieces of the lane at x in order, stepping the host once per piece so each
	/// trigger is entered separately; Drive(boat, 0, 10) goes from z 101 to 110.
	/// </summary>
	static void Drive(GameObject boat, float x, int pieces)
	{
		for (int i = 1; i <= pieces; i++)
		{
			boat.transform.position = new Vector3(x, -100, 100 + i);
			Host.Step();
		}
	}

	/// <summary>
	/// Sets a public field by name through reflection. GetField returns null for a missing or
	/// non-public name, so a misspelt field throws NullReferenceException here rather than being
	/// skipped.
	/// </summary>
	static void Set(object target, string field, object value) { target.GetType().GetField(field).SetValue(target, value); }

	// The road objective with its four lanes, three white lines and markers, with boat2 driving.
	static RoadObjectiveScript Road(Level level)
	{
		level.boats[1].SetActive(false);
		level.hub.selectedCar = level.boats[2];
		level.boats[2].GetComponent<CarController>().enabled = true;
		RoadObjectiveScript road = Add<RoadObjectiveScript>("Road");
		GameObject lane1 = Lane("Lane1SmallGray", 0, typeof(SandDrop), true), lane2 = Lane("Lane2SmallGray", 20, typeof(SandDrop), true);
		// The roller lanes lie on the same coordinates as the gray lanes but start inactive, so a
		// boat passing over them touches only the sand pieces until a roller lane is opened. The
		// second roller lane carries RollerScrip2, not RollerScript.
		GameObject roller1 = Lane("Lane1RollerGray", 0, typeof(RollerScript), false), roller2 = Lane("Lane2RollerGray", 20, typeof(RollerScrip2), false);
		GameObject tipper = Make("Tipper");
		tipper.AddComponent<Animation>();
		GameObject dust = Make("Dust");
		dust.AddComponent<MeshRenderer>();
		// Wires the i-th piece of each lane: every SandDrop shares one tipper and one dust object,
		// every roller piece gets both gray lanes, and the road's numbered fields point at child
		// i-1.
		for (int i = 1; i <= 10; i++)
		{
			foreach (GameObject lane in new[] { lane1, lane2 })
			{
				SandDrop drop = lane.transform.GetChild(i - 1).GetComponent<SandDrop>();
				drop.boat2Tipper = tipper;
				drop.Dust = dust;
			}
			foreach (GameObject roller in new[] { roller1, roller2 })
			{
				// The component is looked up by type name because the two roller lanes carry
				// different script types.
				Set(roller.transform.GetChild(i - 1).GetComponent(roller == roller1 ? "RollerScript" : "RollerScrip2"), "Lane1SmallGray", lane1);
				Set(roller.transform.GetChild(i - 1).GetComponent(roller == roller1 ? "RollerScript" : "RollerScrip2"), "Lane2SmallGray", lane2);
			}
			Set(road, "L1G" + i, lane1.transform.GetChild(i - 1).gameObject);
			Set(road, "L2G" + i, lane2.transform.GetChild(i - 1).gameObject);
			Set(road, "R1G" + i, roller1.transform.GetChild(i - 1).gameObject);
			Set(road, "R2G" + i, roller2.transform.GetChild(i - 1).gameObject);
		}
		// Three more trigger pieces at x 40, z 101 to 103, hidden and inactive; the test's final
		// Drive(boats[4], 40, 3) passes over exactly these.
		for (int i = 1; i <= 3; i++)
		{
			GameObject line = Box(Make("WL" + i, 40, -100, 100 + i), 0.8f, true);
			line.AddComponent<MeshRenderer>().enabled = false;
			line.AddComponent<WhiteLineScript>();
			line.SetActive(false);
			Set(road, "WL" + i, line);
		}
		road.Lane1SmallGray = lane1;
		road.Lane2SmallGray = lane2;
		road.Lane1RollerGray = roller1;
		road.Lane2RollerGray = roller2;
		road.Car2 = level.boats[2];
		road.Car3 = level.boats[3];
		road.Car4 = level.boats[4];
		road.Green1 = Make("Green1");
		road.Green2 = Dialog("Green2");
		road.GreenC = Dialog("GreenC");
		// A size-2 trigger at (80, -100, 120), away from every lane, so a vehicle reaches it only
		// when a test moves it there.
		road.ParkingArea = Box(Dialog("ParkingArea"), 2, true);
		road.ParkingArea.transform.position = new Vector3(80, -100, 120);
		road.RoadPatchFinal = Dialog("Road Patch Final");
		road.GP = level.hub.gameObject;
		return road;
	}

	[Fact]
	public void RoadStagesOpenInTurnHandOnToEachVehicleAndThePainterFinishesAtTheParking()
	{
		Level level = Build("Level6");
		foreach (string wheel in new[] { "Boat3_BackLeftCopy", "Boat3_BackRightCopy", "Boat3_BackLeftCopy2", "Boat3_BackRightCopy2" })
			Make(wheel, 80, -100, 0, level.boats[4]);
		RoadObjectiveScript road = Road(level);
		GameObject lane1 = road.Lane1SmallGray, roller1 = road.Lane1RollerGray, roller2 = road.Lane2RollerGray;
		GameObject tipper = GameObject.Find("Tipper"), dust = GameObject.Find("Dust");

		// Stage one: boat2 over all ten pieces of lane 1 is expected to play the tipper's "Up"
		// animation, show the dust and swap Green1 for Green2.
		Drive(level.boats[2], 0, 10);
		Assert.Equal("Up", tipper.animation.playing);
		Assert.True(dust.renderer.enabled);
		Assert.True(road.Green2.activeSelf);
		Assert.False(road.Green1.activeSelf);
		Drive(level.boats[2], 20, 10);
		Assert.True(roller1.activeSelf);
		// The handover to boats[3] is expected only after a delay of about two seconds, so the
		// host runs a little past it.
		Host.Run(2.1f);
		Assert.Same(level.boats[3], level.hub.selectedCar);
		Assert.False(level.boats[2].activeSelf);

		// boats[3] drives the first roller lane, which lies over lane 1, so lane 1's Gray5
		// renderer is expected to be hidden by then.
		Drive(level.boats[3], 0, 10);
		Assert.False(lane1.transform.GetChild(4).GetComponent<MeshRenderer>().enabled);
		Assert.True(roller2.activeSelf);
		Drive(level.boats[3], 20, 10);
		Assert.True(road.WL1.activeSelf);
		Host.Run(2.1f);
		Assert.Same(level.boats[4], level.hub.selectedCar);
		Assert.True(level.boats[4].GetComponent<CarController>().enabled);
		// The choice of vehicle is also saved under the "selected_car" key.
		Assert.Equal("boat4", PlayerPrefs.GetString("selected_car"));
		Assert.False(level.boats[3].activeSelf);
		Assert.True(road.GreenC.activeSelf);

		// The third vehicle paints over the three white-line pieces, which is expected to open the
		// parking and mark its Detection as done.
		Drive(level.boats[4], 40, 3);
		Assert.True(road.ParkingArea.activeSelf);
		Assert.True(level.boats[4].GetComponent<Detection>().TruckDone);
		// About five seconds later the final patch shows and WL2 is hidden again.
		Host.Run(5.1f);
		Assert.True(road.RoadPatchFinal.activeSelf);
		Assert.False(road.WL2.activeSelf);
		level.boats[4].transform.position = road.ParkingArea.transform.position;
		Host.Step();
		Assert.True(level.hub.levelCompleteDialog.activeSelf);
	}

	[Fact]
	public void AtLevelThreeTheFirstLaneOpensTheParkingAndKeepsTheSecondLaneClosed()
	{
		RoadObjectiveScript road = Road(Build("Level3"));
		Drive(road.Car2, 0, 10);
		Assert.True(road.ParkingArea.activeSelf);
		// The lane-two check follows one more host step, so the closing may take effect a step
		// after the parking opens.
		Host.Step();
		Assert.False(road.Lane2SmallGray.activeSelf);
	}

	[Fact]
	public void ARollerPieceNamedForLaneTwoSwapsOnlyTheLaneTwoPiece()
	{
		GameObject lane1 = Make("Lane1SmallGray"), lane2 = Make("Lane2SmallGray");
		GameObject gray = Make("Lane2RollerGray", 0, 0, 0, lane2);
		gray.AddComponent<MeshRenderer>();
		// The roller piece sits at y -100, while the lane-2 child with the same name sits at y 0,
		// so only the piece's trigger overlaps the boat. lane1 has no children, so any swap the
		// test sees can only come from lane 2.
		GameObject piece = Box(Make("Lane2RollerGray", 0, -100, 0), 1, true);
		piece.AddComponent<MeshRenderer>().enabled = false;
		RollerScript roller = piece.AddComponent<RollerScript>();
		roller.Lane1SmallGray = lane1;
		roller.Lane2SmallGray = lane2;
		Body(Make("boat3", 0, -100, 0));
		Host.Step();
		Assert.False(gray.renderer.enabled);
		Assert.True(piece.renderer.enabled);
	}

	[Fact]
	public void OnlyAVehicleWhoseWorkIsDoneCompletesTheLevelAtTheParking()
	{
		Level level = Build("Level4");
		// The first visit, without TruckDone, must leave the dialog hidden. The boat then moves 30
		// units away, well outside the size-2 trigger, so that the second visit is a fresh entry.
		GameObject parking = Box(Make("ParkingArea", 20, -100, 30), 2, true);
		level.boats[1].transform.position = parking.transform.position;
		Host.Step();
		Assert.False(level.hub.levelCompleteDialog.activeSelf);
		level.boats[1].transform.position = new Vector3(20, -100, 0);
		Host.Step();
		level.boats[1].GetComponent<Detection>().TruckDone = true;
		level.boats[1].transform.position = parking.transform.position;
		Host.Step();
		Assert.True(level.hub.levelCompleteDialog.activeSelf);
	}

	// The main camera's follow script with what ResetTarget hands on to.
	static SmoothFollow FollowCamera()
	{
		SmoothFollow follow = MainCamera().AddComponent<SmoothFollow>();
		follow.excavator = Dialog("Excavator Model");
		follow.trailer = Make("Trailer", 30, -100, 0);
		// The trailer starts kinematic; the arm test expects it to be released once the camera
		// moves on to it.
		follow.trailer.AddComponent<Rigidbody>().isKinematic = true;
		follow.truckParking = Make("Truck Parking");
		follow.excavatorParking = Dialog("Excavator Parking");
		follow.trailerParking = Dialog("Trailer Parking");
		follow.controls = Make("Controls").transform;
		// Three hidden children Control0 to Control2; the brick-wall test expects the one at index
		// 1 to be shown.
		for (int i = 0; i < 3; i++) Dialog("Control" + i).transform.parent = follow.controls;
		// Made with no reference kept, so they can only be reached by name.
		Make("Trailer Pointer");
		Make("EngineStartSound").AddComponent<AudioSource>();
		Make("Excavator Controls");
		return follow;
	}

	static ExcavatorController Excavator()
	{
		// A size-2 body at the origin with the arm chain Base, Arm, ForeArm, Hand nested in that
		// order under it.
		GameObject excavator = Body(Make("Excavator", 0, -100, 0), 2);
		excavator.AddComponent<AudioSource>();
		ExcavatorController controller = excavator.AddComponent<ExcavatorController>();
		controller.base1 = Make("Base", 0, -100, 0, excavator).transform;
		controller.arm = Make("Arm", 0, -100, 0, controller.base1.gameObject);
		controller.foreArm = Make("ForeArm", 0, -100, 0, controller.arm);
		controller.hand = Make("Hand", 0, -100, 0, controller.foreArm);
		controller.upButton = Add<UnityEngine.UI.Button>("Up");
		// Each button gets an Image, because the arm test reads the name of the button's image
		// sprite.
		controller.upButton.gameObject.AddComponent<UnityEngine.UI.Image>();
		controller.downButton = Add<UnityEngine.UI.Button>("Down");
		controller.downButton.gameObject.AddComponent<UnityEngine.UI.Image>();
		controller.cam = Dialog("Cam");
		controller.cam1 = Dialog("Cam1");
		controller.sand = Dialog("Trailer Sand");
		controller.sandParticles = Dialog("Sand Particles");
		controller.controls = Make("Driving Controls");
		controller.excavatorControls = Dialog("Arm Controls");
		controller.beepSound = Make("Beep").AddComponent<AudioSource>();
		controller.sandInHand = Dialog("Sand In Hand");
		controller.sandToPick = Dialog("Sand To Pick");
		controller.sandPointer = Dialog("Sand Pointer");
		ExcavatorCollisionDetection detection = excavator.AddComponent<ExcavatorCollisionDetection>();
		detection.sands = Make("Sands").transform;
		for (int i = 0; i < 3; i++) Dialog("SandHeap" + i).transform.parent = detection.sands;
		// A size-2 sand trigger at z 50 whose child marker has an Animation; the sand test moves
		// the excavator onto it.
		GameObject colliders = Make("Sand Colliders", 0, -100, 50);
		Make("Sand Marker", 0, -100, 50, Box(Make("Sand2", 0, -100, 50, colliders), 2, true)).AddComponent<Animation>();
		// Its position (10, -100, 5) and 90-degree turn are what the parking test expects the
		// excavator to be snapped to.
		GameObject parking = Box(Make("ExcavatorParkingSprite", 10, -100, 5), 2, true);
		parking.transform.eulerAngles = new Vector3(0, 90, 0);
		return controller;
	}

	[Fact]
	public void ExcavatorParksEnablesTheArmTurnsLiftsAndPoursSandOverTheTrailer()
	{
		SmoothFollow follow = FollowCamera();
		ExcavatorController excavator = Excavator();
		// One step at the origin, outside the parking trigger, before the excavator is moved half
		// a unit off the sprite's centre but still inside it.
		Host.Step();
		excavator.transform.position = new Vector3(10.5f, -100, 5.5f);
		Host.Step();
		Assert.True(excavator.rigidbody.isKinematic);
		Assert.Equal(new Vector3(10, -100, 5).ToString(), excavator.transform.position.ToString());
		Assert.Equal(90f, excavator.transform.eulerAngles.y, 2);
		Assert.True(excavator.excavatorControls.activeSelf);
		Assert.False(excavator.controls.activeSelf);
		Assert.Null(GameObject.Find("ExcavatorParkingSprite"));
		// Holding left for one second is expected to turn the base about ten degrees, from 0 to
		// -10, which reads as 350 in local Euler angles.
		excavator.LeftButtonDown();
		Host.Run(1);
		excavator.LeftButtonUp();
		Assert.InRange(excavator.base1.localEulerAngles.y, 349f, 351f);
		Assert.False(excavator.beepSound.isPlaying);
		excavator.UpButton();
		Assert.Equal("upg", excavator.upButton.image.sprite.name);
		// After about 3.4 seconds the lift has ended: the hand is at 290 degrees and the down
		// button shows "down".
		Host.Run(3.4f);
		Assert.Equal("down", excavator.downButton.image.sprite.name);
		Assert.Equal(290f, excavator.hand.transform.localEulerAngles.x, 1);
		excavator.DownButton();
		Host.Run(3.4f);
		Assert.Equal("up", excavator.upButton.image.sprite.name);
		// Forcing isCollidingWithTrailer makes the next raise pour: the trailer sand shows at
		// once, the particles about three seconds later, and two seconds after that the camera
		// follows the trailer and its physics is released.
		excavator.isCollidingWithTrailer = true;
		excavator.UpButton();
		Assert.True(excavator.sand.activeSelf);
		Host.Run(3.1f);
		Assert.True(excavator.sandParticles.activeSelf);
		Assert.False(excavator.sandInHand.activeSelf);
		Host.Run(2);
		Assert.Same(follow.trailer.transform, follow.target);
		Assert.False(follow.trailer.rigidbody.isKinematic);
	}

	[Fact]
	public void ExcavatorReachingASandTriggerShowsThatSandOnce()
	{
		ExcavatorController excavator = Excavator();
		Host.Step();
		// (0, -100, 50) is the centre of the Sand2 trigger.
		excavator.transform.position = new Vector3(0, -100, 50);
		Host.Step();
		Transform sands = excavator.GetComponent<ExcavatorCollisionDetection>().sands;
		Assert.True(sands.GetChild(1).gameObject.activeSelf);
		Assert.False(sands.GetChild(0).gameObject.activeSelf);
		GameObject marker = GameObject.Find("Sand Marker");
		// The sand shown is the heap at index 1, not index 0. The marker's animation is sped up to
		// 4, and removing Sand2's collider keeps it from firing a second time.
		Assert.Equal(4f, marker.animation["anim"].speed);
		Assert.Null(GameObject.Find("Sand2").GetComponent<BoxCollider>());
	}

	static BrickWallCollisionDetection BrickTruck()
	{
		BrickWallCollisionDetection truck = Body(Make("Truck", 0, -100, 0), 2).AddComponent<BrickWallCollisionDetection>();
		truck.ParkingSprite = Make("Parking Sprite");
		truck.Pointing1 = Make("Pointing1");
		truck.Pointing2 = Make("Pointing2");
		truck.Pointing3 = Make("Pointing3");
		truck.ArrowU = Make("ArrowU");
		truck.levelCompleteDialog = Dialog("Level Complete");
		// Four size-2 brick triggers at z 10 to 40 and the final parking at z 60; at 10 units
		// apart, none overlap each other or the truck's start at the origin.
		for (int i = 1; i <= 4; i++) Box(Make("Bricks" + i, 0, -100, 10 * i), 2, true);
		Box(Make("FinalParking", 0, -100, 60), 2, true);
		Host.Step();
		return truck;
	}

	/// <summary>
	/// Puts the vehicle at each z in turn on x 0, with one host step per stop.
	/// </summary>
	static void Visit(GameObject vehicle, params float[] zs)
	{
		foreach (float z in zs)
		{
			vehicle.transform.position = new Vector3(0, -100, z);
			Host.Step();
		}
	}

	[Fact]
	public void FourBricksShowTheParkingAndTheFinalParkingCompletesValsalinThree()
	{
		// Registering and loading Valsalin3 makes it the current level, which the completion at
		// the final parking depends on.
		Scenes("Valsalin3");
		Host.LoadLevel("Valsalin3");
		BrickWallCollisionDetection truck = BrickTruck();
		Assert.False(truck.ParkingSprite.activeSelf);
		// After three of the four bricks the parking is still hidden, though ArrowU has been
		// shown.
		Visit(truck.gameObject, 10, 20, 30);
		Assert.False(truck.ParkingSprite.activeSelf);
		Assert.True(truck.ArrowU.activeSelf);
		Visit(truck.gameObject, 40);
		Assert.True(truck.ParkingSprite.activeSelf);
		Visit(truck.gameObject, 60);
		Host.Run(1.1f);
		Assert.True(truck.levelCompleteDialog.activeSelf);
	}

	/// <summary>
	/// Placed on the camera object beside SmoothFollow, it counts the calls to its ResetTarget that
	/// reach that object; the argument is ignored.
	/// </summary>
	class ResetCount : MonoBehaviour
	{
		public int calls;
		void ResetTarget(int num) { calls++; }
	}

	[Fact]
	public void FinalParkingElsewhereMovesTheCameraOnToTheExcavatorOnce()
	{
		SmoothFollow follow = FollowCamera();
		ResetCount resets = follow.gameObject.AddComponent<ResetCount>();
		BrickWallCollisionDetection truck = BrickTruck();
		// With no level loaded, reaching the final parking must hand the camera to the excavator
		// exactly once and leave the level unfinished.
		Visit(truck.gameObject, 60);
		Host.Run(1.1f);
		Assert.Equal(1, resets.calls);
		Assert.False(truck.levelCompleteDialog.activeSelf);
		Assert.Same(follow.excavator.transform, follow.target);
		Assert.True(follow.excavator.activeSelf);
		Assert.False(follow.truckParking.activeSelf);
		Assert.True(follow.controls.GetChild(1).gameObject.activeSelf);
	}

	/// <summary>
	/// The plower starts at z -20, away from both heaps. The rpm of its front-left wheel decides
	/// whether the heaps shrink.
	/// </summary>
	static PlowerCollisionDetection Plower(float rpm)
	{
		PlowerCollisionDetection plower = Body(Make("Plower", 0, -100, -20), 2).AddComponent<PlowerCollisionDetection>();
		TruckController truck = plower.gameObject.AddComponent<TruckController>();
		truck.wheelFL = Make("WheelFL").AddComponent<WheelCollider>();
		truck.wheelFL.rpm = rpm;
		plower.sandTargets = Make("Sand Targets").transform;
		for (int i = 0; i < 2; i++)
		{
			GameObject target = Make("Target" + i, 10 * i, -100, 0, plower.sandTargets.gameObject);
			// Only the first target's marker starts visible.
			Make("Marker", 10 * i, -100, 0, target).SetActive(i == 0);
			GameObject heap = Make("Heap", 10 * i, -100, 0, target);
			// Each heap starts at 0.3 wide in x; the tests read this scale to see how much it has
			// shrunk.
			heap.transform.localScale = new Vector3(0.3f, 1, 1);
			Box(Make("road mud1", 10 * i, -100, 0, heap), 2, true);
		}
		plower.levelCompleteDialog = Dialog("Level Complete");
		Host.Step();
		return plower;
	}

	[Fact]
	public void HeapsShrinkWhileTheWheelTurnsAndClearingAllCompletesValsalinOne()
	{
		Scenes("Valsalin1");
		Host.LoadLevel("Valsalin1");
		PlowerCollisionDetection plower = Plower(5);
		plower.transform.position = new Vector3(0, -100, 0);
		// In 0.2 seconds at 5 rpm the first heap is expected to shrink from 0.3 to between 0.27
		// and 0.28, its marker to hide and the next target's marker to show.
		Host.Run(0.2f);
		Transform first = plower.sandTargets.GetChild(0);
		Assert.InRange(first.GetChild(1).localScale.x, 0.27f, 0.28f);
		Assert.False(first.GetChild(0).gameObject.activeSelf);
		Assert.True(plower.sandTargets.GetChild(1).GetChild(0).gameObject.activeSelf);
		plower.transform.position = new Vector3(10, -100, 0);
		Host.Run(0.2f);
		// Clearing the last heap is expected to freeze the plower, and the level completes about a
		// second later.
		Assert.True(plower.rigidbody.isKinematic);
		Host.Run(1);
		Assert.True(plower.levelCompleteDialog.activeSelf);
	}

	[Fact]
	public void HeapsStayWhileTheWheelStandsStill()
	{
		PlowerCollisionDetection plower = Plower(0);
		plower.transform.position = new Vector3(0, -100, 0);
		Host.Run(0.5f);
		Assert.Equal(0.3f, plower.sandTargets.GetChild(0).GetChild(1).localScale.x);
	}
}

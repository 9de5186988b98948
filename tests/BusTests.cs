// Stars, bus selection and placement, objective, loading and the bus levels.
using SelteMex;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test builds only the objects its script needs, runs frames with Host.Step and Host.Run,
/// then checks scene state and PlayerPrefs.
/// </summary>
public class BusTests : SceneTest
{
	/// <summary>
	/// Level1 should give two stars at 107 s and one at 111 s; the saved best ending at 3 means 104
	/// s scored three, and a later, worse time never lowers it.
	/// </summary>
	[Fact]
	public void StarsComeFromTheCompletionTimeTheBestIsKeptAndTheMapShowsThem()
	{
		Scenes("Level1", "Valsalin1");
		Host.LoadLevel("Level1");
		StarClass.timeOfMissionCompleted = 107;
		StarClass.starMethod();
		Assert.Equal(2, StarClass.numberOfStars);
		StarClass.timeOfMissionCompleted = 104;
		StarClass.starMethod();
		StarClass.timeOfMissionCompleted = 111;
		StarClass.starMethod();
		Assert.Equal(1, StarClass.numberOfStars);
		Assert.Equal(3, PlayerPrefs.GetInt("Level1Stars"));

		// Marker 0 reads the 3 saved above for Level1 and marker 1 the 2 set here for Level2, so
		// star child 2 is lit on the first and dark on the second.
		Host.LoadLevel("Valsalin1");
		PlayerPrefs.SetInt("levels", 1);
		PlayerPrefs.SetInt("Level2Stars", 2);
		StarScriptHandler map = Add<StarScriptHandler>("Map");
		map.stars = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			map.stars[i] = Make("Marker" + i);
			// Each marker gets six child stars with their sprites disabled, so an enabled sprite
			// is one the map turned on.
			for (int c = 0; c < 6; c++) Make("Star" + c, 0, 0, 0, map.stars[i]).AddComponent<SpriteRenderer>().enabled = false;
		}
		Host.Step();
		Assert.True(map.stars[0].transform.GetChild(2).GetComponent<SpriteRenderer>().enabled);
		Assert.True(map.stars[1].transform.GetChild(1).GetComponent<SpriteRenderer>().enabled);
		Assert.False(map.stars[1].transform.GetChild(2).GetComponent<SpriteRenderer>().enabled);
		Assert.True(map.stars[0].transform.GetChild(5).gameObject.activeSelf);
		Assert.False(map.stars[1].transform.GetChild(0).gameObject.activeSelf);
	}

	/// <summary>
	/// Level10 at 115 s should give two stars and Level7 at 180 s three; a scene that is not a
	/// level keeps the last count of 3 instead of resetting it.
	/// </summary>
	[Fact]
	public void StarBoundsAreInclusivePerLevelAndOtherScenesScoreNothing()
	{
		Scenes("Level10", "Level7", "Valsalin1");
		Host.LoadLevel("Level10");
		StarClass.timeOfMissionCompleted = 115;
		StarClass.starMethod();
		Assert.Equal(2, StarClass.numberOfStars);
		Host.LoadLevel("Level7");
		StarClass.timeOfMissionCompleted = 180;
		StarClass.starMethod();
		Assert.Equal(3, StarClass.numberOfStars);
		Host.LoadLevel("Valsalin1");
		StarClass.timeOfMissionCompleted = 999;
		StarClass.starMethod();
		Assert.Equal(3, StarClass.numberOfStars);
		// Only Level10 and Level7 scored, so no Level8Stars key may appear.
		Assert.False(PlayerPrefs.HasKey("Level8Stars"));
	}

	/// <summary>
	/// Builds the selection with three buses 155 apart, bus costs 0, 3000 and 6000 and the given
	/// XP, then runs one frame and one second before returning.
	/// </summary>
	static BusSelectionScript BusSelection(int xp)
	{
		PlayerPrefs.SetInt("XP", xp);
		GameObject store = Make("Store");
		// The store is kept inactive while its SKU list is set, so the purchases component already
		// has the list when it wakes on SetActive(true), as Unity defers Awake for inactive
		// objects.
		store.SetActive(false);
		store.AddComponent<TorlaRa.AndroidInAppPurchases>().SKUs = new[] { AdNetworkID_Android.PACKAGE_NAME + ".unlock_all" };
		store.SetActive(true);
		GameObject selection = Make("Bus Selection");
		selection.AddComponent<AudioSource>();
		BusSelectionScript s = selection.AddComponent<BusSelectionScript>();
		s.buses = Make("Buses");
		for (int i = 0; i < 3; i++) Make("Bus" + (i + 1), 155 * i, 0, 0, s.buses);
		s.rightButton = Make("Right");
		s.leftButton = Make("Left");
		s.backButton = Make("Back");
		s.unlockAllButton = Make("Unlock All");
		s.watchVideoButton = Make("Watch Video");
		s.lockedImg = Make("Locked");
		s.XPText = Add<Text>("XP");
		s.costText = Add<Text>("Cost");
		s.cost = new[] { 0, 3000, 6000 };
		Host.Step();
		Host.Run(1);
		return s;
	}

	/// <summary>
	/// With 3500 XP bus 2 (3000) is open and bus 3 (6000) is locked: the view may rest on bus 3,
	/// but Selected Bus stays 2, the last unlocked one.
	/// </summary>
	[Fact]
	public void BusSelectionSlidesUnlocksByXpKeepsTheLastUnlockedBusAndRefusesUnpaidUnlockAll()
	{
		Scenes("MainMenu");
		BusSelectionScript s = BusSelection(3500);
		Assert.False(s.leftButton.activeSelf);
		// Two clicks in one frame end with the row one bus width along, at -155 with bus 2
		// selected, so the second click adds no further slide.
		s.RightNavButton_OnClick();
		s.RightNavButton_OnClick();
		Host.Run(1);
		Assert.Equal(-155f, s.buses.transform.position.x, 3);
		Assert.Equal(2, PlayerPrefs.GetInt("Selected Bus"));
		s.RightNavButton_OnClick();
		Host.Run(1);
		Assert.True(s.lockedImg.activeSelf);
		// The cost is printed with a thousands separator.
		Assert.Equal("You need 6,000XP to unlock this Bus", s.costText.text);
		Assert.Equal(2, PlayerPrefs.GetInt("Selected Bus"));
		Assert.False(s.rightButton.activeSelf);
		// Without acceptPaymentsForTests set, the unlock-all purchase is expected to fail and
		// leave Bus3 at 0.
		s.UnlockAllBusClick();
		Assert.True(Logged("purchaseFailedEvent Failed"));
		Assert.Equal(0, PlayerPrefs.GetInt("Bus3"));
		s.BackButtonClick();
		Host.Step();
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	/// <summary>
	/// At 0 XP bus 2 is locked; a paid unlock-all opens Bus3 and selects bus 2, the one on view,
	/// and the video button shows only after the ad network is initialized and a frame has passed.
	/// </summary>
	[Fact]
	public void BusSelectionUnlockAllUnlocksEveryBusWhenPaidAndAVideoAddsXp()
	{
		BusSelectionScript s = BusSelection(0);
		s.RightNavButton_OnClick();
		Assert.True(s.lockedImg.activeSelf);
		OnePF.OpenIAB.acceptPaymentsForTests = true;
		s.UnlockAllBusClick();
		Assert.Equal(1, PlayerPrefs.GetInt("Bus3"));
		Assert.Equal(2, PlayerPrefs.GetInt("Selected Bus"));
		Assert.False(s.lockedImg.activeSelf);
		Assert.False(s.watchVideoButton.activeSelf);
		MelrovikAds.init(null);
		Host.Step();
		Assert.True(s.watchVideoButton.activeSelf);
		s.WatchAdButtonClick();
		// One watched video adds 100 XP to the 0 set up front.
		Assert.Equal("100", s.XPText.text);
	}

	/// <summary>
	/// Both prefs are 1-based: bus 2 lights texture child 1, and level 3 lights level child 2 and
	/// puts the bus on spawn 2.
	/// </summary>
	[Fact]
	public void SelectedBusIsShownAtTheLevelsSpawnAndTheLevelIsOn()
	{
		PlayerPrefs.SetInt("Selected Bus", 2);
		PlayerPrefs.SetInt("Selected Level", 3);
		GameObject bus = Make("Bus");
		ShowSelectedBusScript show = bus.AddComponent<ShowSelectedBusScript>();
		show.textures = Make("Textures").transform;
		show.levels = Make("Levels").transform;
		show.spawns = Make("Spawns").transform;
		for (int i = 0; i < 10; i++)
		{
			Make("Texture" + i, 0, 0, 0, show.textures.gameObject).SetActive(false);
			Make("Level" + i, 0, 0, 0, show.levels.gameObject).SetActive(false);
			// Spawn i sits at x = 10i, z = 5 facing 9i degrees, so spawn 2 gives the expected (20,
			// 0, 5) and 18 degrees.
			Make("Spawn" + i, 10 * i, 0, 5, show.spawns.gameObject).transform.eulerAngles = new Vector3(0, 9 * i, 0);
		}
		Host.Step();
		Assert.True(show.textures.GetChild(1).gameObject.activeSelf);
		Assert.False(show.textures.GetChild(0).gameObject.activeSelf);
		Assert.True(show.levels.GetChild(2).gameObject.activeSelf);
		Assert.Equal(new Vector3(20, 0, 5).ToString(), bus.transform.position.ToString());
		Assert.Equal(18, bus.transform.eulerAngles.y, 2);
		// Level 3 is expected to set a 320 second time limit.
		Assert.Equal(320, PlayerPrefs.GetInt("Level Time"));
	}

	/// <summary>
	/// Sets up level 2's objective screen with a text child and ten dialogs, then runs one frame.
	/// </summary>
	static ObjectiveScript Objective()
	{
		PlayerPrefs.SetInt("Selected Level", 2);
		GameObject root = Make("Objective");
		root.AddComponent<AudioSource>();
		Make("Objective Text", 0, 0, 0, root).AddComponent<Text>();
		ObjectiveScript objective = root.AddComponent<ObjectiveScript>();
		objective.objectiveDialogs = Make("Dialogs").transform;
		for (int i = 0; i < 10; i++) Make("Dialog" + i, 0, 0, 0, objective.objectiveDialogs.gameObject);
		Host.Step();
		return objective;
	}

	/// <summary>
	/// For level 2 the objective is Find Gold Chest; it is saved under Objective, the key the
	/// complete and fail screens read, and only dialog index 1 is shown.
	/// </summary>
	[Fact]
	public void ObjectiveShowsTheLevelsObjectiveAndOnlyItsDialogThenStartLoadsTheLevel()
	{
		Scenes("LevelSelectionScene", "Loading");
		ObjectiveScript objective = Objective();
		Assert.Equal("Find Gold Chest", objective.transform.FindChild("Objective Text").GetComponent<Text>().text);
		Assert.Equal("Find Gold Chest", PlayerPrefs.GetString("Objective"));
		Assert.True(objective.objectiveDialogs.GetChild(1).gameObject.activeSelf);
		Assert.False(objective.objectiveDialogs.GetChild(0).gameObject.activeSelf);
		Assert.False(objective.objectiveDialogs.GetChild(9).gameObject.activeSelf);
		objective.StartButtonClick();
		Host.Step();
		// Start goes through the Loading scene, leaving Level2 in GameConstants.sceneToLoad for
		// it.
		Assert.Equal("Level2", GameConstants.sceneToLoad);
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	[Fact]
	public void ObjectiveBackReturnsToLevelSelection()
	{
		Scenes("LevelSelectionScene", "Loading");
		Objective().BackButtonClick();
		Host.Step();
		Assert.Equal("LevelSelectionScene", Application.loadedLevelName);
	}

	/// <summary>
	/// The bar is drawn centered on (x, y): 480 - 400/2 = 280 and 320 - 40/2 = 300; the first frame
	/// reports 25% progress, so the full-bar group is 100 of the 400 wide.
	/// </summary>
	[Fact]
	public void LoadingLoadsTheSceneAsynchronouslyAndDrawsTheBarAndPercent()
	{
		Scenes("Loading", "Level1");
		GameConstants.sceneToLoad = "Level1";
		LoadingScript loading = Add<LoadingScript>("Loading");
		loading.emptyProgressBar = new Texture2D(400, 40) { name = "empty" };
		loading.fullProgressBar = new Texture2D(400, 40) { name = "full" };
		loading.x = 480;
		loading.y = 320;
		loading.width = 400;
		loading.height = 40;
		Host.Step();
		Assert.True(Drawn("DrawTexture empty (x:280, y:300, width:400, height:40)"));
		Assert.True(Drawn("Group (x:280, y:300, width:100, height:40)"));
		Assert.True(Drawn("Label 25%"));
		// A tenth of a second is enough for the asynchronous load to finish.
		Host.Run(0.1f);
		Assert.Equal("Level1", Application.loadedLevelName);
	}

	/// <summary>
	/// 61 seconds should read 1:00 after the first frame and 0:01 after 59.5 s more, so the shown
	/// seconds drop their fraction; the dialog must appear within the following second.
	/// </summary>
	[Fact]
	public void CountdownShowsMinutesAndSecondsAndTheGameOverDialogAtZero()
	{
		PlayerPrefs.SetInt("Level Time", 61);
		TimerScript timer = Add<TimerScript>("Timer");
		timer.timerText = Add<Text>("Time");
		timer.gameOverDialog = Dialog("Game Over");
		Host.Step();
		Assert.Equal("1:00", timer.timerText.text);
		Host.Run(59.5f);
		Assert.Equal("0:01", timer.timerText.text);
		Assert.False(timer.gameOverDialog.activeSelf);
		Host.Run(1);
		Assert.True(timer.gameOverDialog.activeSelf);
	}

	/// <summary>
	/// Each hit grows the bar by 0.05, 0.5 to 0.55; from 0.95 the next hit fills it, makes the bus
	/// kinematic and hides it, spawns the explosion at its position, and Game Over follows later.
	/// </summary>
	[Fact]
	public void DamageGrowsTheBarAndAFullBarBlowsTheBusUpThenShowsGameOver()
	{
		Scenes("Level1");
		GameObject bus = Make("Bus", 3, 0, 7);
		bus.AddComponent<Rigidbody>();
		PlayerHealthScript health = Add<PlayerHealthScript>("Health");
		health.gameObject.AddComponent<AudioSource>();
		health.healthBar = Make("Bar").transform;
		health.healthBar.localScale = new Vector3(0.5f, 1, 1);
		health.gameOverDialog = Dialog("Game Over");
		Host.Step();
		health.ReduceHealth();
		Assert.Equal(0.55f, health.healthBar.localScale.x, 4);
		Assert.True(bus.activeSelf);
		health.healthBar.localScale = new Vector3(0.95f, 1, 1);
		health.ReduceHealth();
		Assert.True(bus.rigidbody.isKinematic);
		Assert.False(bus.activeSelf);
		Assert.Equal(bus.transform.position.ToString(), GameObject.Find("explosion(Clone)").transform.position.ToString());
		// Game Over must appear between 3.9 s and 4.1 s after the bus blows up.
		Host.Run(3.9f);
		Assert.False(health.gameOverDialog.activeSelf);
		Host.Run(0.2f);
		Assert.True(health.gameOverDialog.activeSelf);
	}

	/// <summary>
	/// Puts the panel under a canvas that carries an AudioSource and runs one frame.
	/// </summary>
	static T Panel<T>(string name) where T : Component
	{
		GameObject root = Make("Canvas");
		root.AddComponent<AudioSource>();
		T panel = Add<T>(name, 0, 0, 0, root);
		Host.Step();
		return panel;
	}

	/// <summary>
	/// Pausing shows the panel, sets Time.timeScale to 0.000001 and records one interstitial,
	/// Pause; once the Ads pref is 1, pausing adds no second one.
	/// </summary>
	[Fact]
	public void PausePanelPausesResumesAndShowsAnInterstitialUnlessAdsAreOff()
	{
		PauseScript pause = Panel<PauseScript>("Pause");
		pause.gameObject.SetActive(false);
		pause.PauseButtonClick();
		Assert.True(pause.gameObject.activeSelf);
		Assert.Equal(0.000001f, Time.timeScale);
		Assert.Equal(new[] { "Pause" }, MelrovikAds.interstitials);
		pause.ResumeButtonClick();
		Assert.Equal(1, Time.timeScale);
		Assert.False(pause.gameObject.activeSelf);
		PlayerPrefs.SetInt("Ads", 1);
		pause.PauseButtonClick();
		Assert.Single(MelrovikAds.interstitials);
	}

	/// <summary>
	/// Restart puts timeScale back to 1 and reloads Level1 directly, which drops the panel, while
	/// Main Menu goes through Loading with MainMenu as the scene to load.
	/// </summary>
	[Fact]
	public void PausePanelMainMenuGoesThroughLoadingAndRestartReloads()
	{
		Scenes("Level1", "Loading");
		Host.LoadLevel("Level1");
		PauseScript pause = Panel<PauseScript>("Pause");
		pause.PauseButtonClick();
		pause.RestartButtonClick();
		Host.Step();
		Assert.Equal(1, Time.timeScale);
		Assert.Null(GameObject.Find("Pause"));
		Assert.Equal("Level1", Application.loadedLevelName);
		// The reload removed the first panel, so a fresh one is made.
		pause = Panel<PauseScript>("Pause");
		pause.MainMenuButtonClick();
		Host.Step();
		Assert.Equal("MainMenu", GameConstants.sceneToLoad);
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	/// <summary>
	/// Sets the level, the unlocked count, 500 XP and an objective, tags a Bus object and runs one
	/// frame for the complete screen.
	/// </summary>
	static GameCompleteScript Complete(int level, int unlocked)
	{
		PlayerPrefs.SetInt("Selected Level", level);
		PlayerPrefs.SetInt("Levels Unlocked", unlocked);
		PlayerPrefs.SetInt("XP", 500);
		PlayerPrefs.SetString("Objective", "Pick up Cop");
		Make("Bus").tag = "Bus";
		GameObject root = Make("Canvas");
		root.AddComponent<AudioSource>();
		GameCompleteScript complete = Make("Complete", 0, 0, 0, root).AddComponent<GameCompleteScript>();
		complete.objText = Add<Text>("Objective");
		complete.xpText = Add<Text>("XP");
		Host.Step();
		return complete;
	}

	/// <summary>
	/// Finishing level 3 with 3 unlocked raises the count to 4, adds 1000 XP (500 to 1,500) and
	/// freezes time; Next selects level 4 and goes through Loading.
	/// </summary>
	[Fact]
	public void LevelCompleteUnlocksTheNextLevelAddsXpAndNextLoadsIt()
	{
		Scenes("Level1", "Loading", "LevelSelectionScene");
		GameCompleteScript complete = Complete(3, 3);
		Assert.Equal(4, PlayerPrefs.GetInt("Levels Unlocked"));
		Assert.Equal("1,500", complete.xpText.text);
		Assert.Equal("Pick up Cop", complete.objText.text);
		Assert.Equal(0.000001f, Time.timeScale);
		complete.NextButtonClick();
		Host.Step();
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(4, PlayerPrefs.GetInt("Selected Level"));
		Assert.Equal("Level", GameConstants.sceneToLoad);
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	/// <summary>
	/// Level 2 with 3 unlocked changes nothing, and level 10 stays at 10 unlocked; Next after level
	/// 10 returns to level selection with level 10 still selected.
	/// </summary>
	[Fact]
	public void LevelCompleteUnlocksOnlyPastTheHighestBelowTenAndTheLastNextGoesToSelection()
	{
		Scenes("Level1", "Loading", "LevelSelectionScene");
		Complete(2, 3);
		Assert.Equal(3, PlayerPrefs.GetInt("Levels Unlocked"));
		Host.Reset();
		Scenes("Level1", "Loading", "LevelSelectionScene");
		GameCompleteScript complete = Complete(10, 10);
		Assert.Equal(10, PlayerPrefs.GetInt("Levels Unlocked"));
		complete.NextButtonClick();
		Host.Step();
		Assert.Equal("LevelSelectionScene", Application.loadedLevelName);
		Assert.Equal(10, PlayerPrefs.GetInt("Selected Level"));
	}

	/// <summary>
	/// Restart reloads Level1; Main Menu puts timeScale back to 1 and loads Loading.
	/// </summary>
	[Fact]
	public void LevelCompleteMainMenuAndRestartLeaveTheFrozenLevel()
	{
		Scenes("Level1", "Loading");
		Host.LoadLevel("Level1");
		Complete(1, 1).RestartButtonClick();
		Host.Step();
		Assert.Equal("Level1", Application.loadedLevelName);
		Complete(1, 2).MainMenuButtonClick();
		Host.Step();
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	/// <summary>
	/// The fail screen freezes time at 0.00001, not the complete screen's 0.000001; Restart sets it
	/// back to 1 and reloads Level1.
	/// </summary>
	[Fact]
	public void LevelFailedShowsTheObjectiveFreezesPlayAndOffersMenuAndRestart()
	{
		Scenes("Level1", "Loading");
		Host.LoadLevel("Level1");
		PlayerPrefs.SetString("Objective", "Find Gold Chest");
		GameObject root = Make("Canvas");
		root.AddComponent<AudioSource>();
		GameFailScript fail = Make("Fail", 0, 0, 0, root).AddComponent<GameFailScript>();
		fail.objText = Add<Text>("Objective");
		Host.Step();
		Assert.Equal("Find Gold Chest", fail.objText.text);
		Assert.Equal(0.00001f, Time.timeScale);
		fail.RestartButtonClick();
		Host.Step();
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("Level1", Application.loadedLevelName);
		Assert.Null(GameObject.Find("Fail"));
	}

	[Fact]
	public void BusStopTargetIsRemovedAndTheLastStopStartsTheCameraWithTheBusAtTheStop()
	{
		BusCollisionScript bus = Add<BusCollisionScript>("Bus", 0, 0.5f, -20);
		Body(bus.gameObject, 2);
		bus.animatedCamera = Dialog("Animated Camera");
		GameObject twoTargets = Make("Stop A", 0, 0, 0);
		Box(Make("Stand Target", 0, 0, 0, twoTargets), 2, true);
		Make("Passenger", 0, 0, 0, twoTargets);
		GameObject lastStop = Make("Stop B", 10, 0, 3);
		Box(Make("Stand Target", 10, 0, 3, lastStop), 2, true);
		// The bus starts 20 units from both stops on this frame, so each stop is reached only when
		// the bus is moved onto it.
		Host.Step();
		bus.transform.position = new Vector3(0, 0.5f, 0.5f);
		Host.Step();
		// Stop A's Stand Target is gone and only the passenger is left, and the camera stays off
		// after this first stop.
		Assert.Equal(1, twoTargets.transform.childCount);
		Assert.False(bus.animatedCamera.activeSelf);
		bus.transform.position = new Vector3(10.5f, 0.5f, 2.5f);
		Host.Step();
		Assert.Equal(0, lastStop.transform.childCount);
		Assert.True(bus.animatedCamera.activeSelf);
		// At the last stop the bus is moved onto the stop's x and z, keeping its height of 0.5,
		// and the animated camera turns on.
		Assert.Equal(new Vector3(10, 0.5f, 3).ToString(), bus.transform.position.ToString());
	}
}

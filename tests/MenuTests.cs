// Main menu, ads start, rate-us dialog, level selection and area unlocks.
using SelteMex;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	/// <summary>
	/// Builds the main menu and steps once so its start code has run before a test clicks.
	/// </summary>
	static MainMenuButtonScript MainMenu()
	{
		GameObject camera = MainCamera();
		camera.AddComponent<cameraShake>();
		MainMenuButtonScript menu = Add<MainMenuButtonScript>("MainMenu");
		menu.PlayButton = SpriteButton("Play", 0, 0);
		menu.MoreAppsButton = SpriteButton("More Apps", -3, -2.5f);
		menu.RateUsButton = SpriteButton("Rate Us", 3, -2.5f);
		menu.Upper = Make("Upper", 0, 4);
		menu.Lower = Make("Lower", 0, -3);
		menu.MC = camera;
		Host.Step();
		return menu;
	}

	[Fact]
	public void PlayMovesTheWallsShakesTheCameraVibratesAndLoadsLevelOneTwoSecondsLater()
	{
		// In this scene list, LevelSelection is at index 1.
		Scenes("MainMenu", "LevelSelection");
		MainMenuButtonScript menu = MainMenu();
		Click(menu.PlayButton);
		Host.Run(0.2f);
		// Within 0.2 s the camera is shaken off the origin, the upper wall drops below 4, the
		// lower wall rises above -3 and one vibration fires.
		Vector3 shaken = menu.MC.transform.position;
		Assert.True(shaken.x != 0 || shaken.y != 0);
		Assert.True(menu.Upper.transform.position.y < 4);
		Assert.True(menu.Lower.transform.position.y > -3);
		Assert.Equal(1, Host.vibrations);
		// At 1.7 s the camera is back at (0, 0, -10) and nothing has loaded. By 2.1 s the scene at
		// index 1 is loaded.
		Host.Run(1.5f);
		Assert.Equal(new Vector3(0, 0, -10).ToString(), menu.MC.transform.position.ToString());
		Assert.Equal("", Application.loadedLevelName);
		Host.Run(0.4f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void MoreAppsAndRateUsOpenTheirPagesOnRelease()
	{
		MainMenuButtonScript menu = MainMenu();
		// A press alone opens nothing; the page opens on release. A click on Rate Us then opens
		// its store page after the more-apps page.
		Press(menu.MoreAppsButton);
		Assert.Empty(Host.openedUrls);
		Release();
		Click(menu.RateUsButton);
		Assert.Equal(new[] { AdNetworkID_Android.MORE_APPS_URL, "https://play.google.com/store/apps/details?id=com.example.app" }, Host.openedUrls);
	}

	[Fact]
	public void DialogButtonRaisesNothingWhenReleasedElsewhereDisabledOrWhileButtonsAreOff()
	{
		MainMenuButtonScript menu = MainMenu();
		// Three attempts follow: a release away from the button, a click on a disabled
		// DialogButton, and a click while the static disableButtons flag is set.
		Press(menu.PlayButton);
		Host.mousePosition = new Vector3(10, 10, 0);
		Release();
		menu.PlayButton.GetComponent<DialogButton>().enabled = false;
		Click(menu.PlayButton);
		menu.PlayButton.GetComponent<DialogButton>().enabled = true;
		MainMenuSceneScript.disableButtons = true;
		Click(menu.PlayButton);
		// Across the three attempts exactly one "play button click" log line is expected. The
		// upper wall check stays false and no vibration fires.
		Assert.Single(Host.log.FindAll(l => l == "play button click"));
		Assert.False(menu.Upper_Check);
		Assert.Equal(0, Host.vibrations);
	}

	[Fact]
	public void TapToPlayLoadsLevelSelection()
	{
		// This uses its own scene list. A click at any point, here (100, 100), loads
		// LevelSelectionScene.
		Scenes("Splash", "LevelSelectionScene");
		Add<PlayClick>("Tap");
		Host.Step();
		Host.Click(new Vector2(100, 100));
		Assert.Equal("LevelSelectionScene", Application.loadedLevelName);
	}

	[Fact]
	public void AdSdkInitialisesOnFirstStartAndMenuAdsFollowTheVisit()
	{
		Scenes("MainMenu");
		Host.builders["MainMenu"] = () =>
		{
			SelteMexInitializer ads = Add<SelteMexInitializer>("Ads");
			ads.DisplayBanner = true;
			ads.DisplayInterestitial = true;
		};
		Host.LoadLevel("MainMenu");
		Host.Step();
		// The first load configures the network and shows a MainMenu banner. The second load of
		// the same scene adds MainMenu and BackToMenu interstitials, and BannarDestroy then
		// empties the banner list.
		Assert.True(Logged("NetworkHandler config"));
		Assert.True(MelrovikAds.melrovikAdsSdk_initialized);
		Assert.Equal(new[] { "MainMenu" }, MelrovikAds.banners);
		Host.LoadLevel("MainMenu");
		Host.Step();
		Assert.Equal(new[] { "MainMenu", "BackToMenu" }, MelrovikAds.interstitials);
		Add<BannarDestroy>("Banner destroy");
		Host.Step();
		Assert.Empty(MelrovikAds.banners);
	}

	static RateusScript RateUs()
	{
		GameObject root = Make("Rate Us Root");
		// The audio source sits on the parent, and the dialog is its child.
		root.AddComponent<AudioSource>();
		RateusScript rate = Add<RateusScript>("Rate Us Dialog", 0, 0, 0, root);
		Host.Step();
		return rate;
	}

	[Fact]
	public void RateUsStoresTheAnswerOpensTheStoreOrMailsAndHides()
	{
		Host.platform = RuntimePlatform.Android;
		RateusScript rate = RateUs();
		// On Android, "like it" stores 1, opens a market page and hides the dialog. The bug button
		// then stores 0 and sends feedback through an Android Java call.
		rate.likeItButton_OnClickListener();
		Assert.Equal(1, PlayerPrefs.GetInt("rateus"));
		Assert.Equal(new[] { "market://details?id=com.example.app" }, Host.openedUrls);
		Assert.False(rate.gameObject.activeSelf);
		rate.bugButton_OnClickListener();
		Assert.Equal(0, PlayerPrefs.GetInt("rateus"));
		Assert.True(Logged("AndroidJava com.oas.emailcompose.EmailActivity.instance.sendEmail(EMAIL_SUBJECT, com.example.app, EMAIL_VERSION, feedback@studio.example)"));
	}

	[Fact]
	public void RateUsOffAndroidOpensNoStoreAndNotNowStoresZero()
	{
		RateusScript rate = RateUs();
		// Off Android, "like it" opens no page, and "not now" stores 0.
		rate.likeItButton_OnClickListener();
		Assert.Empty(Host.openedUrls);
		rate.notNowButton_OnClickListener();
		Assert.Equal(0, PlayerPrefs.GetInt("rateus"));
	}

	static LevelSelectionScript BusLevelSelection(int unlocked)
	{
		// Ten level objects are created, each with a Lock child. With 3 unlocked, level 3's lock
		// is hidden and level 4's lock is shown.
		PlayerPrefs.SetInt("Levels Unlocked", unlocked);
		GameObject selection = Make("Level Selection");
		selection.AddComponent<AudioSource>();
		GameObject levels = Make("Levels", 0, 0, 0, selection);
		for (int i = 0; i < 10; i++)
			Make("Lock", 0, 0, 0, Make("Level " + (i + 1), i, 0, 0, levels));
		LevelSelectionScript script = selection.AddComponent<LevelSelectionScript>();
		Host.Step();
		return script;
	}

	[Fact]
	public void BusLevelSelectionUnlocksStoresTheLevelDataAndLoads()
	{
		Scenes("MainMenu", "Loading");
		LevelSelectionScript selection = BusLevelSelection(3);
		Transform levels = selection.transform.FindChild("Levels");
		Assert.False(levels.GetChild(2).GetChild(0).gameObject.activeSelf);
		Assert.True(levels.GetChild(3).GetChild(0).gameObject.activeSelf);
		// Clicking level 3 stores its objective, 2 stops, 4 passengers and 320 s. It also sets the
		// scene to load as "Level" and then loads Loading.
		selection.LevelButtonClick(3);
		Host.Step();
		Assert.Equal(3, PlayerPrefs.GetInt("Selected Level"));
		Assert.Equal("Pick up Cops and drop them at Coffee Shop", PlayerPrefs.GetString("Objective"));
		Assert.Equal(2, PlayerPrefs.GetInt("Bus Stops Count"));
		Assert.Equal(4, PlayerPrefs.GetInt("Passengers Count"));
		Assert.Equal(320, PlayerPrefs.GetInt("Level Time"));
		Assert.Equal("Level", GameConstants.sceneToLoad);
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	[Fact]
	public void BusLevelSelectionIgnoresALockedLevelAndBackGoesToTheMenu()
	{
		Scenes("MainMenu", "Loading");
		LevelSelectionScript selection = BusLevelSelection(3);
		// Level 4 is locked, so nothing is stored and no scene loads.
		selection.LevelButtonClick(4);
		Host.Step();
		Assert.False(PlayerPrefs.HasKey("Selected Level"));
		Assert.Equal("", Application.loadedLevelName);
		selection.BackButtonClick();
		Host.Step();
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	static LevelSelectionSceneScript ConstructionLevelSelection()
	{
		// A "levels" value of 2 leaves the second lock hidden and makes the script show the third.
		PlayerPrefs.SetInt("levels", 2);
		MainCamera();
		LevelSelectionSceneScript s = Add<LevelSelectionSceneScript>("Level Selection");
		s.gameObject.AddComponent<AudioSource>();
		s.LevelPictures = new[] { Box(Make("Picture1", -3, 1)), Box(Make("Picture2", 0, 1)), Box(Make("Picture3", 3, 1)) };
		s.Locks = new[] { Make("Lock1"), Make("Lock2"), Make("Lock3") };
		// The locks start hidden, so the test can see the script turning Lock3 on.
		foreach (GameObject l in s.Locks) l.SetActive(false);
		s.levelLockedDialogue = Make("Locked Dialog");
		Box(Make("Ok", 0, -2, 0, s.levelLockedDialogue));
		s.levelLockedDialogue.SetActive(false);
		s.Backbutton = Box(Make("Back", -4, 3));
		s.loading = Make("Loading");
		s.loading.SetActive(false);
		s.VideoButton = SpriteButton("Video", 4, -3);
		s.Valsalin1 = SpriteButton("Valsalin1", -4, -3);
		s.Valsalin2 = SpriteButton("Valsalin2", -2, -3);
		s.LoadingValsalin = Make("Loading Valsalin");
		s.ClickSound = Make("Click Sound");
		Host.Step();
		return s;
	}

	[Fact]
	public void ConstructionLevelSelectionShowsLocksPlaysVideosAndStartsAnUnlockedLevel()
	{
		Scenes("MainMenu", "LevelSelection", "Game");
		// The ad SDK is initialised first so the video button has an SDK to report to.
		MelrovikAds.init(null);
		LevelSelectionSceneScript s = ConstructionLevelSelection();
		Assert.False(s.Locks[1].activeSelf);
		Assert.True(s.Locks[2].activeSelf);
		Click(s.VideoButton);
		Assert.True(Logged("MelrovikAds rewarded video watched"));
		// Pressing the second picture stores 5 under "level" and loads index 2, which is Game in
		// this list.
		Press(s.LevelPictures[1]);
		Assert.Equal(5, PlayerPrefs.GetInt("level"));
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void ConstructionLevelSelectionLockedDialogClosesAndBackGoesHome()
	{
		Scenes("MainMenu", "LevelSelection", "Game");
		LevelSelectionSceneScript s = ConstructionLevelSelection();
		// The third picture is locked. The dialog opens, Back is hidden and no level is stored.
		// The dialog's Ok child closes it.
		Click(s.LevelPictures[2]);
		Assert.True(s.levelLockedDialogue.activeSelf);
		Assert.False(s.Backbutton.activeSelf);
		Assert.False(PlayerPrefs.HasKey("level"));
		Click(s.levelLockedDialogue.transform.GetChild(0).gameObject);
		Assert.False(s.levelLockedDialogue.activeSelf);
		// Back loads index 0, MainMenu.
		Click(s.Backbutton);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void ConstructionLevelSelectionValsalinButtonLoadsItsArea()
	{
		Scenes("MainMenu", "Valsalin1", "Valsalin2");
		LevelSelectionSceneScript s = ConstructionLevelSelection();
		Click(s.Valsalin2);
		Assert.Equal("Valsalin2", Application.loadedLevelName);
	}

	[Fact]
	public void ConstructionLevelSelectionTellsTheAdSdkOfPauseAndResume()
	{
		LevelSelectionSceneScript s = ConstructionLevelSelection();
		// Both pause states are passed on to the ad SDK.
		s.gameObject.SendMessage("OnApplicationPause", true);
		s.gameObject.SendMessage("OnApplicationPause", false);
		Assert.True(Logged("MelrovikAds pause True"));
		Assert.True(Logged("MelrovikAds pause False"));
	}

	static ValsalinScene Areas()
	{
		ValsalinScene areas = Add<ValsalinScene>("Areas");
		areas.a2_locked = Make("A2_Locked");
		areas.a3_locked = Make("A3_Locked");
		areas.l1 = Box(Make("L1"));
		Host.Step();
		return areas;
	}

	[Fact]
	public void AreaLocksFollowTheUnlockPrefsAndTheAreasLoad()
	{
		Scenes("Areas", "Valsalin1", "Valsalin2");
		// The unlock is stored as the string "true". With area 2 unlocked its lock hides, area 3
		// stays locked and L1's collider is on.
		PlayerPrefs.SetString("Valsalin_Level_Unlock_2", "true");
		ValsalinScene areas = Areas();
		Assert.False(areas.a2_locked.activeSelf);
		Assert.True(areas.a3_locked.activeSelf);
		Assert.True(areas.l1.GetComponent<BoxCollider>().enabled);
		areas.Valsalin1();
		Host.Step();
		Assert.Equal("Valsalin1", Application.loadedLevelName);
	}

	[Fact]
	public void AreaTwoLockedTurnsTheFirstAreaOffUntilAreaThreeIsUnlocked()
	{
		// With no unlock prefs, L1's collider is off. After Reset, with only area 3 unlocked, area
		// 2's lock shows, area 3's lock hides and L1 is on again.
		Assert.False(Areas().l1.GetComponent<BoxCollider>().enabled);
		Host.Reset();
		PlayerPrefs.SetString("Valsalin_Level_Unlock_3", "true");
		ValsalinScene areas = Areas();
		Assert.True(areas.a2_locked.activeSelf);
		Assert.False(areas.a3_locked.activeSelf);
		Assert.True(areas.l1.GetComponent<BoxCollider>().enabled);
	}
}

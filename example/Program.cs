// The start: does the host's part that Unity would. It builds the MainMenu scene's objects as the
// scene holds them, runs frames, releases a click on Play as a player would, and prints what the
// game logs down to the level that Play loads.
using System;
using UnityEngine;

static class Program
{
	static GameObject SpriteButton(string name, Vector3 position)
	{
		GameObject button = new GameObject(name);
		button.transform.position = position;
		button.AddComponent<SpriteRenderer>().sprite = new Sprite { rect = new Rect(0, 0, 200, 80) };
		button.AddComponent<DialogButton>();
		return button;
	}

	static void BuildMainMenu()
	{
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<cameraShake>();

		GameObject ads = new GameObject("SelteMexInitializer");
		SelteMexInitializer initializer = ads.AddComponent<SelteMexInitializer>();
		initializer.appPackage = SelteMex.AdIDs.PackageName;
		initializer.appName = SelteMex.AdIDs.AppName;
		initializer.AppVersion = "1.0";
		initializer.DisplayBanner = true;
		initializer.DisplayInterestitial = true;

		GameObject upper = new GameObject("Upper");
		upper.transform.position = new Vector3(0, 4, 0);
		GameObject lower = new GameObject("Lower");
		lower.transform.position = new Vector3(0, -3, 0);

		MainMenuButtonScript menu = new GameObject("MainMenu").AddComponent<MainMenuButtonScript>();
		menu.PlayButton = SpriteButton("Play", new Vector3(0, 0, 0));
		menu.MoreAppsButton = SpriteButton("More Apps", new Vector3(-3, -2.5f, 0));
		menu.RateUsButton = SpriteButton("Rate Us", new Vector3(3, -2.5f, 0));
		menu.Upper = upper;
		menu.Lower = lower;
		menu.MC = camera;
	}

	static void Main()
	{
		Host.echo = true;
		Host.scenes.AddRange(new[] { "MainMenu", "LevelSelection" });
		Host.builders["MainMenu"] = BuildMainMenu;
		Host.LoadLevel("MainMenu");
		Host.Run(0.5f);

		Console.WriteLine("-- the player releases a click on Play");
		Vector3 play = Camera.main.WorldToScreenPoint(GameObject.Find("Play").transform.position);
		Host.Click(play);
		while (Application.loadedLevelName == "MainMenu")
			Host.Step();
		Console.WriteLine("-- loaded level " + Application.loadedLevel + ": " + Application.loadedLevelName + " after " + Time.time.ToString("F2") + " s");
	}
}

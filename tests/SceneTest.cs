// Builds scene objects as a scene would hold them and drives the stand-in engine as the host.
using System.Linq;
using SelteMex;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test's constructor resets the host and the shared static state, and Dispose checks the
/// host's error log. Because that state is shared, the assembly attribute above runs the tests one
/// at a time.
/// </summary>
public abstract class SceneTest : System.IDisposable
{
	protected SceneTest()
	{
		Host.Reset();
		// These statics outlive a test, so each is set back here; otherwise ad, menu or payment
		// state from one test would carry into the next.
		MelrovikAds.melrovikAdsSdk_initialized = false;
		MelrovikAds.banners.Clear();
		MelrovikAds.interstitials.Clear();
		MainMenuSceneScript.disableButtons = false;
		OnePF.OpenIAB.acceptPaymentsForTests = false;
		GameConstants.sceneToLoad = "MainMenu";
	}

	// A script that threw during the run fails the test, as it would show in Unity's console.
	public void Dispose()
	{
		// Only log entries containing "Exception" fail the test, and the first of them becomes the
		// failure message.
		string error = Host.errors.Find(e => e.Contains("Exception"));
		Xunit.Assert.True(error == null, error);
	}

	protected static GameObject Make(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		// The parent is set before the position, so x, y and z are world coordinates:
		// Make("Gray1", 0, -100, 101, lane) lands at z 101 wherever the lane is.
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	protected static T Add<T>(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null) where T : Component
	{
		return Make(name, x, y, z, parent).AddComponent<T>();
	}

	protected static GameObject MainCamera(string name = "Main Camera")
	{
		GameObject camera = Make(name, 0, 0, -10);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		return camera;
	}

	// An object that starts hidden, as dialogs and markers do.
	protected static GameObject Dialog(string name)
	{
		GameObject dialog = Make(name);
		dialog.SetActive(false);
		return dialog;
	}

	protected static GameObject SpriteButton(string name, float x, float y, GameObject parent = null)
	{
		GameObject button = Make(name, x, y, 0, parent);
		button.AddComponent<SpriteRenderer>().sprite = new Sprite { rect = new Rect(0, 0, 60, 60) };
		button.AddComponent<DialogButton>();
		return button;
	}

	protected static GameObject Box(GameObject go, float size = 1, bool trigger = false)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(size, size, size);
		box.isTrigger = trigger;
		return go;
	}

	protected static GameObject Body(GameObject go, float size = 1)
	{
		// A heavy body with a solid, non-trigger box of the given side.
		go.AddComponent<Rigidbody>().mass = 1000;
		return Box(go, size);
	}

	protected static Vector3 ScreenOf(GameObject go) { return Camera.main.WorldToScreenPoint(go.transform.position); }
	protected static void Click(GameObject go) { Host.Click(ScreenOf(go)); }
	protected static void Press(GameObject go) { Host.mousePosition = ScreenOf(go); Host.mouseHeld = true; Host.Step(); }
	protected static void Release() { Host.mouseHeld = false; Host.Step(); }
	/// <summary>
	/// GUI y runs down from the top of the screen while the click takes screen y from the bottom,
	/// so y is flipped: at a height of 1080, GUI y 140 becomes 940.
	/// </summary>
	protected static void GuiClick(float x, float y) { Host.Click(new Vector2(x, Screen.height - y)); }
	/// <summary>
	/// Both helpers match substrings, so a shorter text also matches longer entries.
	/// </summary>
	protected static bool Logged(string text) { return Host.log.Any(l => l.Contains(text)); }
	protected static bool Drawn(string text) { return Host.gui.Any(l => l.Contains(text)); }
	protected static void Scenes(params string[] names) { Host.scenes.AddRange(names); }
}

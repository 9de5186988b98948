// Stand-in for the Unity engine: time, screen, input, preferences, application, logging and
// resources, read from what the host sets.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width { get { return Host.screenWidth; } }
		public static int height { get { return Host.screenHeight; } }
		public static ScreenOrientation orientation = ScreenOrientation.Landscape;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Vector3 mousePosition { get { return Host.mousePosition; } }
		/// <summary>
		/// Only the left button (0) is ever reported here; Unity also reports the right and middle
		/// buttons.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && Host.mouseHeld; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && Host.mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && Host.mouseUp; }
		public static int touchCount { get { return Host.touches.Count; } }
		public static Touch GetTouch(int index) { return Host.touches[index]; }
		public static Vector3 acceleration { get { return Host.acceleration; } }
		/// <summary>
		/// An axis the host has not set reads 0 here, where Unity throws for an axis that is not
		/// set up.
		/// </summary>
		public static float GetAxis(string axisName) { float v; return Host.axes.TryGetValue(axisName, out v) ? v : 0; }
		public static bool GetKey(string name) { return Host.keys.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return Host.keysDown.Contains(KeyName(key)); }
		/// <summary>
		/// Button names are looked up among the held key names, not among input manager buttons as
		/// in Unity.
		/// </summary>
		public static bool GetButton(string buttonName) { return Host.keys.Contains(buttonName); }
		// Unity's key names: "space", "escape".
		public static string KeyName(KeyCode key) { return key.ToString().ToLowerInvariant(); }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { object v; return prefs.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		// The preferences live in memory for the host's session; there is no disk to flush to.
		public static void Save() { Host.Log("PlayerPrefs saved"); }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public static class Application
	{
		public static void LoadLevel(string name)
		{
			if (!Host.scenes.Contains(name)) { Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings."); return; }
			Host.pendingLevel = name;
		}
		public static void LoadLevel(int index)
		{
			if (index < 0 || index >= Host.scenes.Count) { Debug.LogError("Level " + index + " couldn't be loaded because it has not been added to the build settings."); return; }
			Host.pendingLevel = Host.scenes[index];
		}
		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation a = new AsyncOperation { level = name };
			if (Host.scenes.Contains(name)) Host.loads.Add(a);
			else Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			return a;
		}
		public static string loadedLevelName { get { return Host.loadedLevelName; } }
		public static int loadedLevel { get { return Host.scenes.IndexOf(Host.loadedLevelName); } }
		public static RuntimePlatform platform { get { return Host.platform; } }
		public static bool isEditor { get { return Host.platform == RuntimePlatform.OSXEditor || Host.platform == RuntimePlatform.WindowsEditor; } }
		/// <summary>
		/// Fixed at NotReachable unless assigned, where Unity reports the device's current
		/// connection.
		/// </summary>
		public static NetworkReachability internetReachability = NetworkReachability.NotReachable;
		/// <summary>
		/// Records and logs the address instead of opening it as Unity does.
		/// </summary>
		public static void OpenURL(string url) { Host.openedUrls.Add(url); Host.Log("OpenURL " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Log(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Host.errors.Add(message.ToString()); Host.Log("Error: " + message); }
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation : YieldInstruction
	{
		internal string level;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
	}

	// Reads the blank placeholder art under the host's resources folder: PNG files give textures
	// and sprites of the PNG's size, .guiskin files give skins whose button background is the PNG
	// of the same name, .prefab files give prefabs, sound files give clips. No file gives null.
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, null); }
		public static Object Load(string path, Type type)
		{
			string key = path + "|" + type;
			Object found;
			if (cache.TryGetValue(key, out found)) return found;
			string dir = Path.Combine(Host.resourcesPath, Path.GetDirectoryName(path));
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").OrderBy(f => f).FirstOrDefault(f => Fits(f, type)) : null;
			if (file == null) return null;
			string name = Path.GetFileName(path);
			switch (Path.GetExtension(file))
			{
				case ".png":
					byte[] png = File.ReadAllBytes(file);
					int w = png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19], h = png[20] << 24 | png[21] << 16 | png[22] << 8 | png[23];
					found = type == typeof(Sprite) ? (Object)new Sprite { rect = new Rect(0, 0, w, h) } : new Texture2D(w, h);
					break;
				case ".guiskin":
					GUISkin skin = new GUISkin();
					skin.button.normal.background = (Texture2D)Load(path, typeof(Texture2D));
					found = skin;
					break;
				case ".prefab":
					GameObject prefab = new GameObject(name);
					prefab.isAsset = true;
					Host.objects.Remove(prefab);
					found = prefab;
					break;
				default:
					found = new AudioClip();
					break;
			}
			found.name = name;
			cache[key] = found;
			return found;
		}

		static bool Fits(string file, Type type)
		{
			string ext = Path.GetExtension(file);
			if (type == null) return true;
			if (type == typeof(Texture2D) || type == typeof(Sprite)) return ext == ".png";
			if (type == typeof(GUISkin)) return ext == ".guiskin";
			if (type == typeof(GameObject)) return ext == ".prefab";
			return type == typeof(AudioClip) && ext == ".wav";
		}
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
	public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, Landscape = 3, LandscapeRight = 4, AutoRotation = 5 }
	public static class SleepTimeout { public const int NeverSleep = -1, SystemSetting = -2; }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { None = 0, Escape = 27, Space = 32 }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum AudioRolloffMode { Logarithmic, Linear, Custom }
	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4, CollidedSides = 1, CollidedAbove = 2, CollidedBelow = 4 }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public static class iPhoneUtils
	{
		/// <summary>
		/// Counts and logs the call instead of vibrating a device.
		/// </summary>
		public static void Vibrate() { Host.vibrations++; Host.Log("Vibrate"); }
	}

	// There is no Android here: the Java bridge logs each call with its arguments.
	public class AndroidJavaObject
	{
		protected readonly string className;
		public AndroidJavaObject(string className) { this.className = className; }
		public void Call(string methodName, params object[] args) { Host.Log("AndroidJava " + className + "." + methodName + "(" + string.Join(", ", args) + ")"); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
		public T CallStatic<T>(string methodName, params object[] args)
		{
			Call(methodName, args);
			// Unity returns the Java method's result; this stub gives a new bridge object named
			// after the class and method when T is AndroidJavaObject, and T's default otherwise.
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + methodName) : default(T);
		}
	}
}

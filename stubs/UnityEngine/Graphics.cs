// Stand-in for the Unity engine: cameras, drawing and sound. Drawing and sound keep state only;
// GUI calls are recorded in Host.gui for the frame, and GUI.Button answers the host's click.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	// A plain perspective camera looking down its forward axis.
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main { get { return allCameras.FirstOrDefault(c => c.gameObject.tag == "MainCamera"); } }
		public static Camera[] allCameras
		{
			get { return Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<Camera>().Where(c => c.enabled).ToArray(); }
		}

		Vector3 Local(Vector3 screen, float depth)
		{
			float t = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2), aspect = (float)Screen.width / Screen.height;
			return new Vector3((screen.x / Screen.width * 2 - 1) * t * aspect * depth, (screen.y / Screen.height * 2 - 1) * t * depth, depth);
		}
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(transform.position, transform.rotation * Local(position, 1)); }
		public Vector3 ScreenToWorldPoint(Vector3 position) { return transform.position + transform.rotation * Local(position, position.z); }
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float t = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2), aspect = (float)Screen.width / Screen.height;
			return new Vector3((p.x / (p.z * t * aspect) + 1) / 2 * Screen.width, (p.y / (p.z * t) + 1) / 2 * Screen.height, p.z);
		}
	}

	public class Renderer : Component { public bool enabled = true; }
	public class MeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer { public Sprite sprite; }
	public class Light : Behaviour { public float intensity = 1; }

	public class Texture : Object { public int width, height; }
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}
	public class Sprite : Object { public Rect rect; }
	public class GUITexture : Behaviour { public Rect pixelInset; }
	public class AudioClip : Object { }

	public class GUIStyleState { public Texture2D background; }
	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public TextAnchor alignment;
		public int fontSize;
	}
	public class GUISkin : Object
	{
		public GUIStyle button = new GUIStyle(), label = new GUIStyle(), textArea = new GUIStyle();
	}

	public static class GUI
	{
		public static bool enabled = true;
		public static int depth;
		public static GUISkin skin = new GUISkin();
		static readonly Stack<Vector2> groups = new Stack<Vector2>();
		static Vector2 Offset { get { return groups.Count == 0 ? new Vector2(0, 0) : groups.Peek(); } }
		static Rect Place(Rect r) { return new Rect(r.x + Offset.x, r.y + Offset.y, r.width, r.height); }

		// True when the host's click is released inside the button, in GUI space (origin top left).
		public static bool Button(Rect position, string text)
		{
			position = Place(position);
			Host.gui.Add("Button " + text + " " + position);
			return enabled && Host.mouseUp && position.Contains(new Vector2(Host.mousePosition.x, Screen.height - Host.mousePosition.y));
		}
		public static void DrawTexture(Rect position, Texture image) { Host.gui.Add("DrawTexture " + (image == null ? "none" : image.name) + " " + Place(position)); }
		public static void Label(Rect position, string text) { Host.gui.Add("Label " + text + " " + Place(position)); }
		/// <summary>
		/// Returns the text exactly as passed in and ignores the style, whereas Unity's TextArea
		/// returns the text as the user has edited it.
		/// </summary>
		public static string TextArea(Rect position, string text, GUIStyle style) { Host.gui.Add("TextArea " + text + " " + Place(position)); return text; }
		public static void BeginGroup(Rect position) { Rect r = Place(position); groups.Push(new Vector2(r.x, r.y)); Host.gui.Add("Group " + r); }
		public static void EndGroup() { groups.Pop(); }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool loop, playOnAwake = true;
		public AudioRolloffMode rolloffMode;
		bool playing;
		float startAt;

		public bool isPlaying { get { return playing && Host.realTime >= startAt; } }
		public void Play() { PlayDelayed(0); }
		public void PlayDelayed(float delay) { playing = true; startAt = Host.realTime + delay; Host.Log("Audio " + name + " plays " + (clip == null ? "" : clip.name)); }
		public void Stop() { playing = false; }
		public void PlayOneShot(AudioClip clip) { Host.Log("Audio " + name + " plays once " + (clip == null ? "" : clip.name)); }
		void OnEnable() { if (playOnAwake) Play(); }
		void OnDisable() { Stop(); }
	}

	public class AnimationState
	{
		public float speed = 1;
		public float length = 1;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string playing;
		public AnimationState this[string name]
		{
			// An unknown name adds a new state with speed 1 and length 1, whereas Unity gives null
			// for a clip the Animation does not hold.
			get { AnimationState s; if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState(); return s; }
		}
		public bool Play() { return Play("default"); }
		/// <summary>
		/// Always returns true and only records the name, whereas Unity returns false when no clip
		/// by that name can be played.
		/// </summary>
		public bool Play(string animation)
		{
			playing = animation;
			Host.Log("Animation " + name + " plays " + animation);
			return true;
		}
	}
}

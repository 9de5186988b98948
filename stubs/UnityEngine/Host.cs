// Stand-in for the Unity engine: the host's part. It holds the scene, runs the frame loop
// (lifecycle messages, physics messages, coroutines, invokes, GUI, destroys, level loads) and
// takes what the player's device would give (screen, platform, mouse, touches, keys, tilt).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly List<string> scenes = new List<string>();
		public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		public static readonly List<string> log = new List<string>();
		public static readonly List<string> errors = new List<string>();
		public static readonly List<string> openedUrls = new List<string>();
		public static readonly List<string> gui = new List<string>();
		public static bool echo;
		public static int vibrations;

		public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;
		public static int screenWidth = 960, screenHeight = 640;
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		public static readonly List<Touch> touches = new List<Touch>();
		public static Vector3 acceleration;
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static readonly HashSet<string> keys = new HashSet<string>();
		public static string resourcesPath = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");

		internal class Repeat { public MonoBehaviour owner; public string method; public float next, rate; }
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Repeat> invokes = new List<Repeat>();
		internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		internal static bool inFrame, mouseDown, mouseUp;
		internal static readonly HashSet<string> keysDown = new HashSet<string>();
		static bool mouseWasHeld;
		static HashSet<string> keysBefore = new HashSet<string>();
		internal static string pendingLevel;
		internal static string loadedLevelName = "";
		internal static float realTime;

		public static void Reset()
		{
			Unload();
			scenes.Clear(); builders.Clear(); log.Clear(); errors.Clear(); openedUrls.Clear(); gui.Clear();
			touches.Clear(); axes.Clear(); keys.Clear(); keysBefore.Clear(); keysDown.Clear();
			vibrations = 0; platform = RuntimePlatform.WindowsEditor; screenWidth = 960; screenHeight = 640;
			mouseHeld = mouseWasHeld = mouseDown = mouseUp = false; mousePosition = Vector3.zero; acceleration = Vector3.zero;
			Time.timeScale = 1; Time.time = 0; Time.timeSinceLevelLoad = 0; Time.deltaTime = 0; realTime = 0;
			loadedLevelName = ""; pendingLevel = null;
			PlayerPrefs.DeleteAll();
			Resources.cache.Clear();
			Physics.contacts.Clear();
		}

		public static void Log(string message)
		{
			log.Add(message);
			if (echo) Console.WriteLine(message);
		}

		// Loads a scene at once, as when the player starts on it.
		public static void LoadLevel(string name) { pendingLevel = name; FinishLoad(); }

		public static void Step() { Step(1f / 60); }
		public static void Step(float dt)
		{
			inFrame = true;
			mouseDown = mouseHeld && !mouseWasHeld;
			mouseUp = !mouseHeld && mouseWasHeld;
			keysDown.Clear();
			keysDown.UnionWith(keys.Where(k => !keysBefore.Contains(k)));
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			realTime += dt;
			gui.Clear();

			foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) RefreshNow(go);
			foreach (Behaviour b in Behaviours())
				if (!b.started && b.isActiveAndEnabled) { b.started = true; Call(b, "Start"); }
			// FixedUpdate runs exactly once each Step, whatever dt is, whereas Unity runs it zero
			// or more times a frame on its fixed timestep.
			Each("FixedUpdate");
			Physics.Simulate();
			Each("Update");
			StepCoroutines();
			foreach (Repeat r in invokes.ToArray())
			{
				if (r.owner.destroyed) { invokes.Remove(r); continue; }
				if (Time.time >= r.next && r.owner.gameObject.activeInHierarchy) { r.next += r.rate; Call(r.owner, r.method); }
			}
			foreach (AsyncOperation a in loads.ToArray())
			{
				// Each load gains 0.25 a frame, so it finishes on its fourth Step however large
				// the scene is; only then does it become the pending level.
				a.progress = Math.Min(1f, a.progress + 0.25f);
				if (a.progress >= 1) { a.isDone = true; loads.Remove(a); pendingLevel = a.level; }
			}
			Each("LateUpdate");
			// OnGUI is called once per Step, whereas Unity calls it several times a frame, once
			// for each GUI event such as layout, repaint and input.
			Each("OnGUI");
			foreach (var d in destroys.ToArray())
				if (d.Value <= Time.time) { destroys.Remove(d); DestroyNow(d.Key); }
			inFrame = false;
			FinishLoad();

			mouseWasHeld = mouseHeld;
			keysBefore = new HashSet<string>(keys);
			for (int i = touches.Count - 1; i >= 0; i--)
			{
				Touch t = touches[i];
				if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) { touches.RemoveAt(i); continue; }
				t.phase = TouchPhase.Stationary;
				t.deltaPosition = new Vector2(0, 0);
				touches[i] = t;
			}
		}

		public static void Run(float seconds)
		{
			for (float t = 0; t < seconds - 1e-4f; t += 1f / 60) Step();
		}

		// A mouse press in one frame and its release in the next, at a screen point.
		public static void Click(Vector2 screenPoint)
		{
			mousePosition = screenPoint;
			mouseHeld = true;
			Step();
			mouseHeld = false;
			Step();
		}

		static IEnumerable<Behaviour> Behaviours()
		{
			return objects.ToArray().SelectMany(o => o.components.ToArray()).OfType<Behaviour>();
		}

		static void Each(string message)
		{
			foreach (Behaviour b in Behaviours())
				if (b.started && b.isActiveAndEnabled) Call(b, message);
		}

		internal static void Refresh(GameObject go) { if (inFrame) RefreshNow(go); }

		static void RefreshNow(GameObject go)
		{
			bool active = go.activeInHierarchy;
			foreach (Behaviour b in go.components.OfType<Behaviour>().ToArray())
			{
				if (active && !b.awoken) { b.awoken = true; Call(b, "Awake"); }
				bool wanted = active && b.enabled && !b.destroyed;
				if (wanted && !b.onEnabled) { b.onEnabled = true; Call(b, "OnEnable"); }
				else if (!wanted && b.onEnabled) { b.onEnabled = false; Call(b, "OnDisable"); }
			}
			foreach (Transform child in go.transform.children.ToArray()) RefreshNow(child.gameObject);
		}

		static readonly Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]>();

		internal static MethodInfo FindMethod(Type type, string name, int parameters)
		{
			return Methods(type, name).FirstOrDefault(m => m.GetParameters().Length == parameters);
		}

		static MethodInfo[] Methods(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo[] found;
			if (!methods.TryGetValue(key, out found))
			{
				var list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
					list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == name && m.GetParameters().Length <= 1));
				methods[key] = found = list.ToArray();
			}
			return found;
		}

		static bool Call(Component c, string name) { return Invoke(c, name, null); }

		// Calls a message on a component, as Unity does: by name, private or public, with the
		// value when the method takes one. Exceptions are logged and the frame goes on.
		internal static bool Invoke(Component c, string name, object value)
		{
			MethodInfo[] found = Methods(c.GetType(), name);
			MethodInfo m = found.FirstOrDefault(x => x.GetParameters().Length == 1 && (value == null ? !x.GetParameters()[0].ParameterType.IsValueType : x.GetParameters()[0].ParameterType.IsInstanceOfType(value)))
				?? found.FirstOrDefault(x => x.GetParameters().Length == 0);
			if (m == null) return false;
			try
			{
				object result = m.Invoke(c, m.GetParameters().Length == 1 ? new[] { value } : null);
				if (result is IEnumerator && c is MonoBehaviour) ((MonoBehaviour)c).StartCoroutine((IEnumerator)result);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException.GetType().Name + " in " + c.GetType().Name + "." + name + ": " + e.InnerException.Message + "\n" + e.InnerException.StackTrace);
			}
			return true;
		}

		internal static Type FindType(string name)
		{
			return AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes()).First(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			Advance(c);
			if (!c.done) coroutines.Add(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			if (!c.routine.MoveNext()) { c.done = true; return; }
			c.waiting = c.routine.Current;
			if (c.waiting is WaitForSeconds) c.resumeAt = Time.time + ((WaitForSeconds)c.waiting).seconds;
		}

		static void StepCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.owner.destroyed || c.owner.gameObject == null || !c.owner.gameObject.activeInHierarchy) { coroutines.Remove(c); continue; }
				// Anything else yielded, including null, WaitForEndOfFrame and WaitForFixedUpdate,
				// resumes on the next Step right after Update, not at the end of the frame or
				// after physics as in Unity.
				bool ready = c.waiting is WaitForSeconds ? Time.time >= c.resumeAt
					: c.waiting is AsyncOperation ? ((AsyncOperation)c.waiting).isDone
					: c.waiting is Coroutine ? ((Coroutine)c.waiting).done : true;
				if (!ready) continue;
				try { Advance(c); }
				catch (Exception e) { c.done = true; Debug.LogError(e.GetType().Name + " in coroutine of " + c.owner.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); }
				if (c.done) coroutines.Remove(c);
			}
		}

		internal static void ScheduleDestroy(Object obj, float t) { destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component c = (Component)obj;
				Disable(c);
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
			// Destroyed components get OnDisable but never OnDestroy, which Unity would send to
			// each one.
			foreach (Component c in go.components) { Disable(c); c.destroyed = true; }
			go.destroyed = true;
			objects.Remove(go);
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
		}

		static void Disable(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b != null && b.onEnabled) { b.onEnabled = false; Call(b, "OnDisable"); }
		}

		static void Unload()
		{
			foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) DestroyNow(go);
			objects.Clear(); coroutines.Clear(); invokes.Clear(); loads.Clear(); destroys.Clear();
		}

		// A level load empties the scene and runs the builder the host registered for it.
		static void FinishLoad()
		{
			if (pendingLevel == null) return;
			string name = pendingLevel;
			pendingLevel = null;
			Unload();
			Physics.contacts.Clear();
			loadedLevelName = name;
			Time.timeSinceLevelLoad = 0;
			Action build;
			if (builders.TryGetValue(name, out build)) build();
		}

		internal static GameObject Clone(GameObject original, Transform parent)
		{
			var map = new Dictionary<Object, Object>();
			GameObject clone = CloneTree(original, parent, map);
			foreach (Component c in map.Values.OfType<Component>())
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						Object value = f.GetValue(c) as Object;
						Object mapped;
						if (!ReferenceEquals(value, null) && map.TryGetValue(value, out mapped)) f.SetValue(c, mapped);
					}
			Refresh(clone);
			return clone;
		}

		static GameObject CloneTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject clone = new GameObject(parent == null ? original.name + "(Clone)" : original.name);
			clone.tag = original.tag;
			if (!original.activeSelf) clone.SetActive(false);
			if (parent != null) clone.transform.parent = parent;
			clone.transform.localPosition = original.transform.localPosition;
			clone.transform.localRotation = original.transform.localRotation;
			clone.transform.localScale = original.transform.localScale;
			map[original] = clone;
			map[original.transform] = clone.transform;
			foreach (Component c in original.components)
			{
				if (c is Transform) continue;
				Component copy = c.Copy();
				clone.Attach(copy);
				map[c] = copy;
			}
			foreach (Transform child in original.transform.children) CloneTree(child.gameObject, clone.transform, map);
			return clone;
		}
	}
}

// Stand-in for the Unity engine: the object model (objects, game objects, components, behaviours).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			if (!Alive(a) || !Alive(b)) return !Alive(a) && !Alive(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return Alive(o); }
		public override bool Equals(object o) { return o is Object && this == (Object)o; }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		// Takes effect at the end of the frame, or t seconds (scaled) later.
		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t) { if (Alive(obj)) Host.ScheduleDestroy(obj, t); }

		public static Object Instantiate(Object original)
		{
			GameObject go = original as GameObject ?? ((Component)original).gameObject;
			GameObject clone = Host.Clone(go, null);
			return original is GameObject ? (Object)clone : clone.GetComponent(original.GetType());
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object clone = Instantiate(original);
			Transform t = clone is GameObject ? ((GameObject)clone).transform : ((Component)clone).transform;
			// The pose is set after Clone, and Clone has already run Awake and OnEnable when
			// called inside a Step, whereas Unity places the clone before Awake runs.
			t.position = position;
			t.rotation = rotation;
			return clone;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool isAsset;
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Host.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && !isAsset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			Host.Refresh(this);
		}

		public static GameObject Find(string name)
		{
			// Only matches the whole name, whereas Unity also reads a name containing a slash as a
			// path down the hierarchy.
			return Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}
		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that no object uses gives null here, whereas Unity throws for a tag that is
			// not defined in the project.
			return Host.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string className) { return AddComponent(Host.FindType(className)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			// Outside a Step, Refresh does nothing, so Awake and OnEnable wait for the next Step,
			// whereas Unity calls them inside AddComponent; SetActive and the enabled setter wait
			// in the same way.
			Host.Refresh(this);
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type && !c.destroyed); }

		public void SendMessage(string methodName) { SendMessage(methodName, null, true); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, true); }
		internal bool SendMessage(string methodName, object value, bool requireReceiver)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (Component c in components.ToArray())
					received |= Host.Invoke(c, methodName, value);
			if (!received && requireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + name + "!");
			return received;
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject == null ? null : gameObject.transform; } }
		public override string name { get { return gameObject == null ? base.name : gameObject.name; } set { if (gameObject == null) base.name = value; else gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		internal virtual Component Copy()
		{
			// MemberwiseClone copies every field, private and non-serialized ones included,
			// whereas Unity's Instantiate copies only serialized fields and leaves the rest at
			// their initial values.
			Component c = (Component)MemberwiseClone();
			c.destroyed = false;
			Behaviour b = c as Behaviour;
			if (b != null) b.awoken = b.onEnabled = b.started = false;
			return c;
		}

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }

		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return gameObject.animation; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool awoken, onEnabled, started;
		public bool enabled
		{
			get { return isEnabled; }
			set { if (isEnabled == value) return; isEnabled = value; if (gameObject != null) Host.Refresh(gameObject); }
		}
		internal bool isActiveAndEnabled { get { return isEnabled && !destroyed && gameObject != null && gameObject.activeInHierarchy; } }
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal object waiting;
		internal float resumeAt;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = Host.FindMethod(GetType(), methodName, 0);
			return StartCoroutine((IEnumerator)m.Invoke(this, null));
		}
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.invokes.Add(new Host.Repeat { owner = this, method = methodName, next = Time.time + time, rate = repeatRate });
		}
		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component, IEnumerable
	{
		Vector3 localPos = Vector3.zero, localScl = Vector3.one;
		Quaternion localRot = Quaternion.identity;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
		public Vector3 localScale { get { return localScl; } set { localScl = value; } }
		public Vector3 lossyScale { get { return parentTransform == null ? localScl : Vector3.Scale(parentTransform.lossyScale, localScl); } }

		public Vector3 position
		{
			get { return parentTransform == null ? localPos : parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, localPos); }
			set
			{
				if (parentTransform == null) { localPos = value; return; }
				Vector3 s = parentTransform.lossyScale, p = Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
				localPos = new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
			}
		}
		public Quaternion rotation
		{
			get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
			set { localRot = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRot = Quaternion.Euler(value); } }

		// Like Unity, re-parenting keeps the world pose.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position; Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = p; rotation = r;
				Host.Refresh(gameObject);
			}
		}
		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public Transform FindChild(string name) { return children.FirstOrDefault(c => c.name == name); }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

		public void Rotate(Vector3 eulers) { localRot = localRot * Quaternion.Euler(eulers); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
		public void Translate(Vector3 translation) { position = position + rotation * translation; }
		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
	}
}

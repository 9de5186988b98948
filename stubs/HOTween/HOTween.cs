// Stand-in for the HOTween tween library: a Vector3 path tween moves its target along the
// HOPath's points at an even speed over the duration, facing its way when asked to.
using System;
using UnityEngine;

namespace Holoville.HOTween
{
	public enum EaseType { Linear }

	public class TweenParms
	{
		internal string property;
		internal object value;
		internal EaseType ease;
		public TweenParms Prop(string property, object value) { this.property = property; this.value = value; return this; }
		public TweenParms Ease(EaseType ease) { this.ease = ease; return this; }
	}

	public class Tweener
	{
		internal Transform target;
		internal Path.PlugVector3Path path;
		internal float duration, elapsed;
		public bool isComplete { get { return elapsed >= duration; } }
	}

	public static class HOTween
	{
		/// <summary>
		/// Init only logs here and ignores its options.
		/// </summary>
		public static void Init(bool permanentInstance, bool renameInstance, bool allowEditorPlayModeInfo) { Debug.Log("HOTween initialised"); }

		public static Tweener To(object target, float duration, TweenParms parms)
		{
			// Unlike HOTween, which tweens the property named in the parameters, this stub ignores
			// the name and ease, and always moves a Transform along the path.
			Tweener tweener = new Tweener { target = (Transform)target, path = (Path.PlugVector3Path)parms.value, duration = duration };
			tweener.target.gameObject.AddComponent<Path.PathRunner>().tweener = tweener;
			return tweener;
		}
	}
}

namespace Holoville.HOTween.Path
{
	public class HOPath : MonoBehaviour
	{
		public Vector3[] points;
		public PlugVector3Path MakePlugVector3Path() { return new PlugVector3Path { points = points }; }
	}

	public class PlugVector3Path
	{
		internal Vector3[] points;
		internal bool orient;
		public PlugVector3Path OrientToPath() { orient = true; return this; }
	}

	public class PathRunner : MonoBehaviour
	{
		internal Tweener tweener;

		void Update()
		{
			Vector3[] p = tweener.path.points;
			tweener.elapsed += Time.deltaTime;
			float total = 0;
			for (int i = 1; i < p.Length; i++) total += Vector3.Distance(p[i - 1], p[i]);
			float left = Math.Min(1, tweener.elapsed / tweener.duration) * total;
			for (int i = 1; i < p.Length; i++)
			{
				float length = Vector3.Distance(p[i - 1], p[i]);
				if (left > length && i < p.Length - 1) { left -= length; continue; }
				Vector3 way = (p[i] - p[i - 1]).normalized;
				transform.position = p[i - 1] + way * Math.Min(left, length);
				if (tweener.path.orient)
					transform.rotation = Quaternion.Euler((float)-Math.Asin(way.y) * Mathf.Rad2Deg, (float)Math.Atan2(way.x, way.z) * Mathf.Rad2Deg, 0);
				break;
			}
			if (tweener.isComplete) Destroy(this);
		}
	}
}

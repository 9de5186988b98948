// Stand-in for the Unity engine: plain physics. Box colliders are axis-aligned boxes; overlaps
// give trigger and collision messages, rays find the nearest box. Bodies and wheels are not
// simulated: the host places them and sets wheel rpm, as the physics engine would.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		internal virtual bool GetBounds(out Vector3 min, out Vector3 max) { min = max = transform.position; return false; }
		public Rigidbody attachedRigidbody
		{
			get { for (Transform t = transform; t != null; t = t.parent) { Rigidbody r = t.gameObject.rigidbody; if (r) return r; } return null; }
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
		internal override bool GetBounds(out Vector3 min, out Vector3 max)
		{
			Vector3 s = transform.lossyScale;
			Vector3 c = transform.position + transform.rotation * Vector3.Scale(s, center);
			// Only the center turns with the rotation; the box itself stays axis-aligned, while
			// Unity's box collider turns with its transform.
			Vector3 half = new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) / 2;
			min = c - half;
			max = c + half;
			return true;
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public float mass = 1;
		public Vector3 centerOfMass;
	}

	public struct WheelHit { }

	public class WheelCollider : Component
	{
		/// <summary>
		/// rpm is a plain writable field here; in Unity WheelCollider.rpm is read-only.
		/// </summary>
		public float steerAngle, motorTorque, brakeTorque, rpm;
	}

	public class CharacterController : Component
	{
		public float height = 2;
		public float radius = 0.5f;

		// Moves, and stands on the top of a collider below when the move reaches it.
		public CollisionFlags Move(Vector3 motion)
		{
			// The motion is applied whole and only a landing on a top face is handled, so walls
			// never stop it; Unity's Move stops at colliders in the way.
			transform.position = transform.position + motion;
			Vector3 p = transform.position;
			float bottom = p.y - height / 2;
			foreach (Collider c in Physics.Colliders())
			{
				Vector3 min, max;
				if (c.isTrigger || c.gameObject == gameObject || !c.GetBounds(out min, out max)) continue;
				bool over = p.x + radius > min.x && p.x - radius < max.x && p.z + radius > min.z && p.z - radius < max.z;
				if (over && motion.y <= 0 && bottom <= max.y && bottom >= max.y + motion.y - 0.01f)
				{
					transform.position = new Vector3(p.x, max.y + height / 2, p.z);
					return CollisionFlags.CollidedBelow;
				}
			}
			return CollisionFlags.None;
		}
	}

	public struct ContactPoint
	{
		public Collider thisCollider;
		public Collider otherCollider;
	}

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		internal static readonly HashSet<Tuple<Collider, Collider>> contacts = new HashSet<Tuple<Collider, Collider>>();

		internal static List<Collider> Colliders()
		{
			return Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<Collider>().Where(c => c.enabled && !c.destroyed).ToList();
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float best = float.MaxValue;
			foreach (Collider c in Colliders())
			{
				Vector3 min, max;
				if (!c.GetBounds(out min, out max)) continue;
				// A box holding the ray origin is hit at distance 0 here; Unity's Raycast skips
				// colliders the ray starts inside.
				float near = 0, far = float.MaxValue;
				bool miss = false;
				for (int i = 0; i < 3 && !miss; i++)
				{
					float o = i == 0 ? ray.origin.x : i == 1 ? ray.origin.y : ray.origin.z;
					float d = i == 0 ? ray.direction.x : i == 1 ? ray.direction.y : ray.direction.z;
					float lo = i == 0 ? min.x : i == 1 ? min.y : min.z, hi = i == 0 ? max.x : i == 1 ? max.y : max.z;
					if (Math.Abs(d) < 1e-8f) { miss = o < lo || o > hi; continue; }
					float t1 = (lo - o) / d, t2 = (hi - o) / d;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
					miss = near > far;
				}
				if (!miss && near < best)
				{
					best = near;
					hitInfo = new RaycastHit { collider = c };
				}
			}
			return hitInfo.collider != null;
		}

		// One physics step: overlapping boxes, at least one with a body, get Enter, Stay and Exit
		// messages: trigger messages when either is a trigger, collision messages otherwise.
		internal static void Simulate()
		{
			List<Collider> all = Colliders();
			var now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					Vector3 amin, amax, bmin, bmax;
					if ((!ra && !rb) || (ra && ra == rb) || !a.GetBounds(out amin, out amax) || !b.GetBounds(out bmin, out bmax)) continue;
					if (amin.x <= bmax.x && amax.x >= bmin.x && amin.y <= bmax.y && amax.y >= bmin.y && amin.z <= bmax.z && amax.z >= bmin.z)
						now.Add(Tuple.Create(a, b));
				}
			foreach (var pair in now)
			{
				bool trigger = pair.Item1.isTrigger || pair.Item2.isTrigger;
				string phase = contacts.Contains(pair) ? "Stay" : "Enter";
				Send(pair.Item1, pair.Item2, trigger, phase);
			}
			// Exit is sent only for trigger pairs, so collisions never get OnCollisionExit here,
			// unlike Unity.
			foreach (var pair in contacts)
				if (!now.Contains(pair) && all.Contains(pair.Item1) && all.Contains(pair.Item2) && (pair.Item1.isTrigger || pair.Item2.isTrigger))
					Send(pair.Item1, pair.Item2, true, "Exit");
			contacts.Clear();
			contacts.UnionWith(now);
		}

		static void Send(Collider a, Collider b, bool trigger, string phase)
		{
			foreach (var side in new[] { Tuple.Create(a, b), Tuple.Create(b, a) })
			{
				object arg = trigger ? (object)side.Item2 : new Collision { collider = side.Item2, contacts = new[] { new ContactPoint { thisCollider = side.Item1, otherCollider = side.Item2 } } };
				string message = (trigger ? "OnTrigger" : "OnCollision") + phase;
				GameObject own = side.Item1.gameObject;
				if (own.activeInHierarchy) own.SendMessage(message, arg, false);
				Rigidbody body = side.Item1.attachedRigidbody;
				if (body && body.gameObject != own && body.gameObject.activeInHierarchy) body.gameObject.SendMessage(message, arg, false);
			}
		}
	}
}

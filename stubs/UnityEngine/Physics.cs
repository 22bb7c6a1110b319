// A plain stand-in for the Unity engine's physics: colliders as world-space boxes (a sphere as its enclosing box,
// scale counted), ray casts, trigger messages and a character controller stopped by solid colliders.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
		internal virtual Vector3 halfSize { get { return new Vector3(0.5f, 0.5f, 0.5f); } }

		internal Vector3 min { get { return transform.position - Extent(); } }
		internal Vector3 max { get { return transform.position + Extent(); } }

		Vector3 Extent()
		{
			Vector3 h = halfSize, s = transform.lossyScale;
			return new Vector3(Math.Abs(h.x * s.x), Math.Abs(h.y * s.y), Math.Abs(h.z * s.z));
		}

		internal bool Overlaps(Collider o, Vector3 offset)
		{
			Vector3 a = min + offset, b = max + offset, c = o.min, d = o.max;
			return a.x < d.x && b.x > c.x && a.y < d.y && b.y > c.y && a.z < d.z && b.z > c.z;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
		internal override Vector3 halfSize { get { return size * 0.5f; } }
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal override Vector3 halfSize { get { return new Vector3(radius, radius, radius); } }
	}

	public class CharacterController : Collider
	{
		public float radius = 0.5f;
		public float height = 2f;
		internal override Vector3 halfSize { get { return new Vector3(radius, height / 2, radius); } }

		// Moves axis by axis; an axis whose step would enter a solid collider is stopped, and that collider reported.
		public void Move(Vector3 motion)
		{
			List<Collider> solid = Physics.Active().Where(c => !c.isTrigger && Physics.Meets(this, c) && !Overlaps(c, Vector3.zero)).ToList();
			Vector3[] steps = { new Vector3(motion.x, 0, 0), new Vector3(0, motion.y, 0), new Vector3(0, 0, motion.z) };
			foreach (Vector3 step in steps)
			{
				Collider block = solid.FirstOrDefault(c => Overlaps(c, step));
				if (block == null) { transform.position = transform.position + step; continue; }
				gameObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit { gameObject = block.gameObject, collider = block });
			}
		}
	}

	public class ControllerColliderHit
	{
		public GameObject gameObject;
		public Collider collider;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
	}

	public static class Physics
	{
		static readonly HashSet<Tuple<Collider, Collider>> ignored = new HashSet<Tuple<Collider, Collider>>();
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		public static void IgnoreCollision(Collider a, Collider b)
		{
			ignored.Add(Tuple.Create(a, b));
			ignored.Add(Tuple.Create(b, a));
		}

		internal static void Reset() { ignored.Clear(); touching.Clear(); }

		internal static List<Collider> Active() { return Engine.Live().SelectMany(go => go.components.OfType<Collider>()).ToList(); }

		// Two colliders can touch unless they are parts of one object or were told to ignore each other.
		internal static bool Meets(Collider a, Collider b)
		{
			return a != b && a.transform.root != b.transform.root && !ignored.Contains(Tuple.Create(a, b));
		}

		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray.origin, ray.direction, out hit, float.PositiveInfinity); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance) { return Raycast(ray.origin, ray.direction, out hit, distance); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) { return Raycast(origin, direction, out hit, float.PositiveInfinity); }

		// The nearest collider along the ray, leaving out the "Ignore Raycast" layer and colliders the ray starts inside.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit { distance = float.PositiveInfinity };
			foreach (Collider c in Active())
			{
				if (c.gameObject.layer == 2) continue;
				float t = Entry(origin, direction, c.min, c.max);
				if (t <= distance && t < hit.distance) hit = new RaycastHit { distance = t, collider = c, point = origin + direction * t };
			}
			return hit.collider != null;
		}

		// Where the ray enters the box, or infinity if it misses or starts inside.
		static float Entry(Vector3 o, Vector3 d, Vector3 min, Vector3 max)
		{
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			bool inside = true;
			for (int i = 0; i < 3; i++)
			{
				if (os[i] <= lo[i] || os[i] >= hi[i]) inside = false;
				if (Math.Abs(ds[i]) < 1e-7f)
				{
					if (os[i] < lo[i] || os[i] > hi[i]) return float.PositiveInfinity;
					continue;
				}
				float t1 = (lo[i] - os[i]) / ds[i], t2 = (hi[i] - os[i]) / ds[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			if (inside || near > far || far < 0) return float.PositiveInfinity;
			return Math.Max(near, 0);
		}

		// Each frame: overlapping pairs of which one is a trigger get OnTriggerEnter, then Stay, and Exit once apart.
		internal static void Step()
		{
			List<Collider> all = Active();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if ((a.isTrigger || b.isTrigger) && Meets(a, b) && a.Overlaps(b, Vector3.zero)) now.Add(Tuple.Create(a, b));
				}
			foreach (Tuple<Collider, Collider> pair in now)
				Tell(pair, touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach (Tuple<Collider, Collider> pair in touching)
				if (!now.Contains(pair) && Engine.Alive(pair.Item1) && Engine.Alive(pair.Item2)) Tell(pair, "OnTriggerExit");
			touching = now;
		}

		static void Tell(Tuple<Collider, Collider> pair, string message)
		{
			if (!pair.Item1.gameObject.destroyed) pair.Item1.gameObject.SendMessage(message, pair.Item2);
			if (!pair.Item2.gameObject.destroyed) pair.Item2.gameObject.SendMessage(message, pair.Item1);
		}
	}
}

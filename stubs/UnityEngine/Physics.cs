// Stand-in for the game engine (no rendering, no sound device, no network): plain physics (rigid body motion, box/sphere overlaps calling trigger and collision messages, ray casts).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	[Flags] public enum RigidbodyConstraints { FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8 }

	public struct Ray
	{
		Vector3 o, d;
		public Ray(Vector3 origin, Vector3 direction) { o = origin; d = direction.normalized; }
		public Vector3 origin { get => o; set => o = value; }
		public Vector3 direction { get => d; set => d = value.normalized; }
		public override string ToString() => "Origin: " + o + ", Dir: " + d;
	}
	public struct RaycastHit
	{
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		public Collider collider { get; internal set; }
		public Transform transform => collider?.transform;
	}
	public struct ContactPoint { public Vector3 point { get; internal set; } public Vector3 normal { get; internal set; } public Collider thisCollider { get; internal set; } public Collider otherCollider { get; internal set; } }
	public class Collision
	{
		public Collider collider { get; internal set; }
		public Transform transform => collider?.transform;
		public Vector3 relativeVelocity { get; internal set; }
		public ContactPoint[] contacts { get; internal set; } = new ContactPoint[0];
	}
	public struct Bounds
	{
		public Vector3 center, extents;
		public Bounds(Vector3 c, Vector3 size) { center = c; extents = size * 0.5f; }
		public Vector3 max => center + extents;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		/// <summary>
		/// freezeRotation is never read and no rotation is simulated: Integrate only moves the
		/// position, and colliding bodies are never pushed apart, unlike Unity's solver.
		/// </summary>
		public bool useGravity = true, isKinematic, freezeRotation;
		public float drag;
		public RigidbodyConstraints constraints;
		bool sleeping;
		internal void Integrate(float dt)
		{
			if (isKinematic || sleeping || !gameObject.activeInHierarchy) return;
			if (useGravity) velocity += Physics.gravity * dt;
			if (drag > 0) velocity *= Mathf.Clamp01(1 - drag * dt);
			var d = velocity * dt;
			if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) d.x = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) d.y = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) d.z = 0;
			transform.position += d;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public Rigidbody attachedRigidbody { get { for (var t = transform; t != null; t = t.parent) { var r = t.GetComponent<Rigidbody>(); if (r != null) return r; } return null; } }
		internal bool Live => !destroyed && enabled && gameObject.activeInHierarchy;
		internal virtual bool IsSphere => false;
		internal virtual Vector3 LocalCenter => Vector3.zero;
		internal virtual Vector3 LocalSize => Vector3.one;
		internal Vector3 WorldCenter => transform.TransformPoint(LocalCenter);
		internal float Radius { get { var s = transform.lossyScale; return LocalSize.x * 0.5f * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z))); } }
		internal Vector3 HalfExtents
		{
			get
			{
				if (IsSphere) { float r = Radius; return new Vector3(r, r, r); }
				var s = transform.lossyScale; var h = Vector3.Scale(LocalSize, s) * 0.5f; var q = transform.rotation;
				Vector3 a = q * new Vector3(h.x, 0, 0), b = q * new Vector3(0, h.y, 0), c = q * new Vector3(0, 0, h.z);
				return new Vector3(Math.Abs(a.x) + Math.Abs(b.x) + Math.Abs(c.x), Math.Abs(a.y) + Math.Abs(b.y) + Math.Abs(c.y), Math.Abs(a.z) + Math.Abs(b.z) + Math.Abs(c.z));
			}
		}
		public Bounds bounds => new Bounds(WorldCenter, HalfExtents * 2);
	}
	public class BoxCollider : Collider { public Vector3 center, size = Vector3.one; internal override Vector3 LocalCenter => center; internal override Vector3 LocalSize => size; }
	public class SphereCollider : Collider { public Vector3 center; public float radius = 0.5f; internal override bool IsSphere => true; internal override Vector3 LocalCenter => center; internal override Vector3 LocalSize => new Vector3(radius * 2, 0, 0); }
	/// <summary>
	/// Treated as a sphere of this radius with no height, unlike Unity's capsule.
	/// </summary>
	public class CapsuleCollider : Collider { public Vector3 center; public float radius = 0.5f; internal override bool IsSphere => true; internal override Vector3 LocalCenter => center; internal override Vector3 LocalSize => new Vector3(radius * 2, 0, 0); }
	/// <summary>
	/// Also a sphere here, while Unity's controller is a capsule with a height.
	/// </summary>
	public class CharacterController : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		internal override bool IsSphere => true;
		internal override Vector3 LocalCenter => center;
		internal override Vector3 LocalSize => new Vector3(radius * 2, 0, 0);
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~4;
		public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);
		// A collider moved farther than this in one frame was placed, not moved: no sweep along the way (stand-in only).
		public static float SweepLimit = 50;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static Dictionary<Collider, Vector3> lastCenter = new Dictionary<Collider, Vector3>();
		static HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
		internal static void Reset() { touching.Clear(); lastCenter.Clear(); ignored.Clear(); gravity = new Vector3(0, -9.81f, 0); }

		static bool Overlap(Collider a, Vector3 ca, Collider b, Vector3 cb)
		{
			if (a.IsSphere && b.IsSphere) { float r = a.Radius + b.Radius; return (ca - cb).sqrMagnitude <= r * r; }
			if (a.IsSphere || b.IsSphere)
			{
				var s = a.IsSphere ? a : b; var x = a.IsSphere ? b : a; Vector3 cs = a.IsSphere ? ca : cb, cx = a.IsSphere ? cb : ca, h = x.HalfExtents;
				var p = Vector3.Max(cx - h, Vector3.Min(cx + h, cs));
				return (p - cs).sqrMagnitude <= s.Radius * s.Radius;
			}
			// Rotated boxes are tested by their axis-aligned bounds from HalfExtents, so they
			// touch sooner than in Unity, which tests the oriented boxes.
			Vector3 ha = a.HalfExtents, hb = b.HalfExtents;
			return Math.Abs(ca.x - cb.x) <= ha.x + hb.x && Math.Abs(ca.y - cb.y) <= ha.y + hb.y && Math.Abs(ca.z - cb.z) <= ha.z + hb.z;
		}
		static float MinExtent(Collider c) { var h = c.HalfExtents; return Math.Max(0.01f, Math.Min(h.x, Math.Min(h.y, h.z))); }

		internal static void Step(float dt)
		{
			foreach (var rb in Engine.components.OfType<Rigidbody>().ToList()) if (!rb.destroyed) rb.Integrate(dt);
			var cols = Engine.components.OfType<Collider>().Where(c => c.Live).ToList();
			var centers = cols.ToDictionary(c => c, c => c.WorldCenter);
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					Collider a = cols[i], b = cols[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					bool dynA = ra != null || a is CharacterController, dynB = rb != null || b is CharacterController;
					if (!(dynA || dynB) || (ra != null && ra == rb) || ignored.Contains((a, b))) continue;
					bool trig = a.isTrigger || b.isTrigger;
					if (!trig && !((ra != null && !ra.isKinematic) || (rb != null && !rb.isKinematic))) continue;
					Vector3 ea = centers[a], eb = centers[b];
					Vector3 sa = lastCenter.TryGetValue(a, out var la) ? la : ea, sb = lastCenter.TryGetValue(b, out var lb) ? lb : eb;
					if ((ea - sa).magnitude > SweepLimit) sa = ea;
					if ((eb - sb).magnitude > SweepLimit) sb = eb;
					float move = Math.Max((ea - sa).magnitude, (eb - sb).magnitude), step = Math.Min(MinExtent(a), MinExtent(b));
					int n = Math.Min(60, (int)Math.Ceiling(move / step));
					bool hit = false;
					for (int k = n; k >= 0 && !hit; k--) { float t = n == 0 ? 1 : k / (float)n; hit = Overlap(a, Vector3.Lerp(sa, ea, t), b, Vector3.Lerp(sb, eb, t)); }
					if (!hit) continue;
					var key = (a, b); now.Add(key);
					if (touching.Contains(key)) continue;
					// Only Enter and Exit messages are sent here; OnTriggerStay and
					// OnCollisionStay, which Unity sends every physics step, never are.
					if (trig) { Send(a, "OnTriggerEnter", b); Send(b, "OnTriggerEnter", a); }
					else
					{
						Vector3 rv = (ra != null ? ra.velocity : Vector3.zero) - (rb != null ? rb.velocity : Vector3.zero);
						// The contact is the midpoint of the two centres, with a normal along the
						// line between them, not the surface contact Unity reports.
						var cp = new[] { new ContactPoint { point = (ea + eb) / 2, normal = (ea - eb).normalized, thisCollider = a, otherCollider = b } };
						Send(a, "OnCollisionEnter", new Collision { collider = b, relativeVelocity = rv, contacts = cp });
						Send(b, "OnCollisionEnter", new Collision { collider = a, relativeVelocity = -rv, contacts = cp });
					}
				}
			foreach (var (a, b) in touching.Where(k => !now.Contains(k)).ToList())
			{
				if (a.isTrigger || b.isTrigger) { Send(a, "OnTriggerExit", b); Send(b, "OnTriggerExit", a); }
				else { Send(a, "OnCollisionExit", new Collision { collider = b }); Send(b, "OnCollisionExit", new Collision { collider = a }); }
			}
			touching = now;
			lastCenter = cols.Where(c => c.Live).ToDictionary(c => c, c => c.WorldCenter);
		}
		static void Send(Collider self, string msg, object arg)
		{
			if (!self.Live) return;
			Engine.Message(self.gameObject, msg, arg, true);
			var rb = self.attachedRigidbody;
			if (rb != null && rb.gameObject != self.gameObject) Engine.Message(rb.gameObject, msg, arg, true);
		}

		internal static bool RayCollider(Ray ray, Collider c, float max, out RaycastHit hit)
		{
			hit = default(RaycastHit);
			Vector3 o = ray.origin, d = ray.direction, ce = c.WorldCenter; float t;
			if (c.IsSphere)
			{
				float r = c.Radius; Vector3 m = o - ce; float b = Vector3.Dot(m, d), cc = Vector3.Dot(m, m) - r * r;
				if (cc > 0 && b > 0) return false;
				float disc = b * b - cc; if (disc < 0) return false;
				t = Math.Max(0, -b - (float)Math.Sqrt(disc));
				if (t > max) return false;
				hit = new RaycastHit { point = o + d * t, normal = (o + d * t - ce).normalized, distance = t, collider = c };
				return true;
			}
			Vector3 h = c.HalfExtents, mn = ce - h, mx = ce + h; float t0 = 0, t1 = max; int axis = -1; float sign = 0;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-9f) { if (o[i] < mn[i] || o[i] > mx[i]) return false; continue; }
				float a = (mn[i] - o[i]) / d[i], b = (mx[i] - o[i]) / d[i];
				float s = -1; if (a > b) { var tmp = a; a = b; b = tmp; s = 1; }
				if (a > t0) { t0 = a; axis = i; sign = s; }
				if (b < t1) t1 = b;
				if (t0 > t1) return false;
			}
			var n = Vector3.zero; if (axis >= 0) n[axis] = d[axis] > 0 ? -1 : 1;
			hit = new RaycastHit { point = o + d * t0, normal = n, distance = t0, collider = c };
			return true;
		}
		/// <summary>
		/// A ray whose origin lies inside a collider hits it at distance 0, since RayCollider
		/// starts t at 0, while Unity skips colliders that contain the origin.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float dist = Mathf.Infinity, int mask = DefaultRaycastLayers)
		{
			hit = default(RaycastHit); bool any = false;
			foreach (var c in Engine.components.OfType<Collider>().Where(c => c.Live && ((1 << c.gameObject.layer) & mask) != 0).ToList())
				if (RayCollider(ray, c, dist, out var h) && (!any || h.distance < hit.distance)) { hit = h; any = true; }
			return any;
		}
		public static bool Raycast(Vector3 o, Vector3 d, out RaycastHit hit, float dist = Mathf.Infinity, int mask = DefaultRaycastLayers) => Raycast(new Ray(o, d), out hit, dist, mask);
	}
}

// Stand-in for Unity's 2D and 3D physics as the scripts in src/ use them: box colliders, point, circle and ray
// queries, bodies moved each fixed step by velocity, force and gravity, and the touch messages
// (OnCollisionEnter2D, OnCollisionStay2D, OnTriggerEnter2D/Stay2D/Exit2D). No solver. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public static class LayerMask
	{
		/// <summary>
		/// A fixed table of layer names, unlike Unity, which reads the project's layer settings; an
		/// unlisted name gives -1 in both.
		/// </summary>
		static readonly string[] layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "",
			"yellowball", "greenball", "blueball", "redball" };
		public static int NameToLayer(string layerName) { return Array.IndexOf(layers, layerName); }
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		internal virtual bool Contains(Vector2 p) { return false; }
		internal virtual float DistanceTo(Vector2 p) { return float.MaxValue; }
		internal Rigidbody2D body
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.gameObject.GetComponent<Rigidbody2D>() is Rigidbody2D b) return b;
				return null;
			}
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		public Vector2 offset;
		/// <summary>
		/// The box stays axis-aligned: the transform's rotation is ignored, unlike Unity, where the
		/// box turns with its object.
		/// </summary>
		void Box(out Vector2 min, out Vector2 max)
		{
			Vector3 s = transform.worldScale;
			Vector2 c = (Vector2)transform.position + new Vector2(offset.x * s.x, offset.y * s.y);
			Vector2 h = new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2);
			min = c - h; max = c + h;
		}
		internal override bool Contains(Vector2 p)
		{
			Box(out Vector2 min, out Vector2 max);
			return p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y;
		}
		internal override float DistanceTo(Vector2 p)
		{
			Box(out Vector2 min, out Vector2 max);
			return Vector2.Distance(p, new Vector2(Mathf.Clamp(p.x, min.x, max.x), Mathf.Clamp(p.y, min.y, max.y)));
		}
		internal bool Overlaps(BoxCollider2D other)
		{
			Box(out Vector2 a0, out Vector2 a1);
			other.Box(out Vector2 b0, out Vector2 b1);
			return a0.x <= b1.x && b0.x <= a1.x && a0.y <= b1.y && b0.y <= a1.y;
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool isKinematic;
		public float mass = 1, gravityScale = 1;
		internal Vector2 force;
		public void AddForce(Vector2 f) { force = force + f; }
	}

	public class Collision2D
	{
		public GameObject gameObject { get; internal set; }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider { get; internal set; }
		internal float distance;
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);
		internal static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		static IEnumerable<Collider2D> Colliders()
		{
			return Host.Live().SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
		}

		public static Collider2D OverlapPoint(Vector2 point) { return Colliders().Where(c => c.Contains(point)).OrderBy(c => c.transform.position.z).FirstOrDefault(); }

		public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask)
		{
			return Colliders().Where(c => (layerMask & 1 << c.gameObject.layer) != 0 && c.DistanceTo(point) <= radius).ToArray();
		}

		// 2D colliders met by a 3D ray, nearest first: each is cut in the plane z of its object.
		public static RaycastHit2D[] GetRayIntersectionAll(Ray ray, float distance)
		{
			List<RaycastHit2D> hits = new List<RaycastHit2D>();
			if (Math.Abs(ray.direction.z) < 1e-6f) return hits.ToArray();
			foreach (Collider2D c in Colliders())
			{
				float t = (c.transform.position.z - ray.origin.z) / ray.direction.z;
				if (t >= 0 && t <= distance && c.Contains(ray.origin + ray.direction * t))
					hits.Add(new RaycastHit2D { collider = c, distance = t });
			}
			return hits.OrderBy(h => h.distance).ToArray();
		}
		public static RaycastHit2D GetRayIntersection(Ray ray, float distance)
		{
			return GetRayIntersectionAll(ray, distance).FirstOrDefault();
		}

		// One fixed step: moves the bodies, then sends the touch messages.
		internal static void Simulate()
		{
			float dt = Time.deltaTime;
			foreach (Rigidbody2D b in Host.Live().SelectMany(o => o.components.OfType<Rigidbody2D>()).ToList())
			{
				if (!b.isKinematic)
				{
					b.velocity = b.velocity + (b.force * (1 / b.mass) + gravity * b.gravityScale) * dt;
					b.transform.position = b.transform.position + (Vector3)(b.velocity * dt);
				}
				b.force = Vector2.zero;
			}
			List<BoxCollider2D> boxes = Colliders().OfType<BoxCollider2D>().ToList();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider2D a = boxes[i], b = boxes[j];
					Rigidbody2D ra = a.body, rb = b.body;
					// Pairs with a kinematic body get collision messages too, unlike Unity, where
					// a kinematic body against a collider without a body sends none; the layer
					// collision matrix is not used.
					if ((ra == null && rb == null) || ra == rb || !a.Overlaps(b)) continue;
					now.Add((a, b));
					bool trigger = a.isTrigger || b.isTrigger, began = !touching.Contains((a, b));
					if (trigger) { Tell(a, b, began ? "OnTriggerEnter2D" : "OnTriggerStay2D", true); }
					else Tell(a, b, began ? "OnCollisionEnter2D" : "OnCollisionStay2D", false);
				}
			// Only triggers get an exit message: OnCollisionExit2D is never sent, unlike Unity.
			foreach (var pair in touching.Where(p => !now.Contains(p)).ToList())
				if (pair.Item1 && pair.Item2 && (pair.Item1.isTrigger || pair.Item2.isTrigger)) Tell(pair.Item1, pair.Item2, "OnTriggerExit2D", true);
			touching.Clear();
			touching.UnionWith(now);
		}

		static void Tell(Collider2D a, Collider2D b, string message, bool trigger)
		{
			Send(a, b, message, trigger);
			Send(b, a, message, trigger);
		}
		static void Send(Collider2D to, Collider2D other, string message, bool trigger)
		{
			object arg = trigger ? (object)other : new Collision2D { gameObject = other.gameObject };
			HashSet<GameObject> targets = new HashSet<GameObject> { to.gameObject };
			if (to.body != null) targets.Add(to.body.gameObject);
			foreach (GameObject g in targets)
				foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList())
					if (m.enabled) m.Send(message, arg);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal void Box(out Vector3 min, out Vector3 max)
		{
			Vector3 s = transform.worldScale, c = transform.position + Vector3.Scale(center, s);
			Vector3 h = new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) / 2;
			min = c - h; max = c + h;
		}
	}

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic, useGravity = true;
		public float mass = 1;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public void MovePosition(Vector3 p) { transform.position = p; }
		public void AddForce(float x, float y, float z, ForceMode mode)
		{
			Vector3 f = new Vector3(x, y, z);
			// ForceMode.Acceleration falls into the last branch and is divided by mass, unlike
			// Unity, where it ignores mass.
			velocity = velocity + (mode == ForceMode.VelocityChange ? f : mode == ForceMode.Impulse ? f / mass : f / mass * Time.deltaTime);
		}
		// A push away from the explosion (lifted by upwardsModifier), falling off to nothing at the radius (0: no fall-off).
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			Vector3 from = explosionPosition - Vector3.up * upwardsModifier, d = position - from;
			float fall = explosionRadius > 0 ? Math.Max(0, 1 - d.magnitude / explosionRadius) : 1;
			velocity = velocity + d.normalized * (explosionForce * fall / mass * Time.deltaTime);
		}
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		/// <summary>
		/// Looks only on the collider's own object, unlike Unity, whose hit rigidbody may sit on a
		/// parent.
		/// </summary>
		public Rigidbody rigidbody { get { return collider.GetComponent<Rigidbody>(); } }
		public Transform transform { get { return collider.transform; } }
		public float distance { get; internal set; }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		static List<BoxCollider> Colliders()
		{
			return Host.Live().SelectMany(o => o.components.OfType<BoxCollider>()).Where(c => c.enabled).ToList();
		}

		// The nearest enabled box met by the ray.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default(RaycastHit);
			float best = maxDistance;
			foreach (BoxCollider c in Colliders())
			{
				c.Box(out Vector3 min, out Vector3 max);
				// Starting t0 at 0 means a box that holds the ray's origin is hit at distance 0,
				// unlike Unity, whose raycasts miss colliders they start inside; no layer mask or
				// Ignore Raycast layer is applied.
				float t0 = 0, t1 = float.MaxValue;
				bool miss = false;
				for (int axis = 0; axis < 3 && !miss; axis++)
				{
					float o = axis == 0 ? ray.origin.x : axis == 1 ? ray.origin.y : ray.origin.z;
					float d = axis == 0 ? ray.direction.x : axis == 1 ? ray.direction.y : ray.direction.z;
					float lo = axis == 0 ? min.x : axis == 1 ? min.y : min.z, hi = axis == 0 ? max.x : axis == 1 ? max.y : max.z;
					if (Math.Abs(d) < 1e-8f) { miss = o < lo || o > hi; continue; }
					float a = (lo - o) / d, b = (hi - o) / d;
					t0 = Math.Max(t0, Math.Min(a, b)); t1 = Math.Min(t1, Math.Max(a, b));
					miss = t0 > t1;
				}
				if (!miss && t0 <= best) { best = t0; hitInfo = new RaycastHit { collider = c, distance = t0 }; }
			}
			return hitInfo.collider != null;
		}

		// One fixed step: bodies move by velocity and gravity and rest on top of boxes that have no body.
		internal static void Simulate()
		{
			float dt = Time.deltaTime;
			List<BoxCollider> ground = Colliders().Where(c => c.GetComponent<Rigidbody>() == null).ToList();
			foreach (Rigidbody b in Host.Live().SelectMany(o => o.components.OfType<Rigidbody>()).ToList())
			{
				if (b.isKinematic) continue;
				if (b.useGravity) b.velocity = b.velocity + gravity * dt;
				Vector3 was = b.position, next = was + b.velocity * dt;
				foreach (BoxCollider g in ground)
				{
					g.Box(out Vector3 min, out Vector3 max);
					if (next.x >= min.x && next.x <= max.x && next.z >= min.z && next.z <= max.z && was.y >= max.y && next.y < max.y)
					{
						next.y = max.y;
						b.velocity = new Vector3(b.velocity.x, 0, b.velocity.z);
					}
				}
				b.position = next;
			}
		}
	}
}

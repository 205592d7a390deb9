// Stand-in for the engine (UnityEngine): colliders, ray casts and 2D trigger contacts. Bounds
// come from the transform and the collider's size, centre or radius; nothing is simulated.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public partial class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		/// <summary>
		/// Only this GameObject is searched in this stub; Unity's attachedRigidbody also finds a
		/// Rigidbody on a parent.
		/// </summary>
		public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody> (); } }
		public virtual Bounds bounds { get { return new Bounds (transform.position, Vector3.zero); } }
		public bool Raycast (Ray ray, out RaycastHit hit, float distance)
		{
			float d;
			hit = new RaycastHit ();
			if (!bounds.IntersectRay (ray, out d) || d > distance) return false;
			// The normal is always the reversed ray direction in this stub, not the surface normal
			// Unity reports.
			hit = new RaycastHit { collider = this, distance = d, point = ray.GetPoint (d), normal = -ray.direction };
			return true;
		}
		public Vector3 ClosestPointOnBounds (Vector3 p) { Bounds b = bounds; return Vector3.Max (b.min, Vector3.Min (b.max, p)); }
	}
	public partial class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one, center;
		public override Bounds bounds { get { return Physics.WorldBounds (transform, center, size); } }
	}
	public partial class SphereCollider : Collider
	{
		public float radius = 0.5f;
		public Vector3 center;
		/// <summary>
		/// Non-uniform scale stretches the sphere's box per axis in this stub, whereas Unity scales
		/// the radius by the largest scale axis.
		/// </summary>
		public override Bounds bounds { get { return Physics.WorldBounds (transform, center, Vector3.one * radius * 2f); } }
	}
	public partial class CapsuleCollider : Collider
	{
		public float radius = 0.5f, height = 2f;
		public Vector3 center;
		public override Bounds bounds { get { return Physics.WorldBounds (transform, center, new Vector3 (radius * 2f, height, radius * 2f)); } }
	}
	public partial class MeshCollider : Collider
	{
		public Mesh sharedMesh;
		public bool convex;
		public override Bounds bounds {
			get {
				Mesh m = sharedMesh;
				if (m == null) { MeshFilter f = GetComponent<MeshFilter> (); m = f == null ? null : f.sharedMesh; }
				Bounds b = m != null ? m.bounds : new Bounds (Vector3.zero, new Vector3 (1, 1, 0));
				return Physics.WorldBounds (transform, b.center, b.size);
			}
		}
	}

	public partial class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public bool isKinematic, useGravity = true, detectCollisions = true;
		public float mass = 1f, drag, angularDrag = 0.05f;
		/// <summary>
		/// velocity changes at once by f / mass in this stub; Unity's default ForceMode.Force
		/// applies the force over the next physics step.
		/// </summary>
		public void AddForce (Vector3 f) { velocity += f / mass; }
		public void AddForce (float x, float y, float z) { AddForce (new Vector3 (x, y, z)); }
		public void MovePosition (Vector3 p) { transform.position = p; }
		public void Sleep () { }
		public void WakeUp () { }
	}
	public enum ForceMode2D { Force, Impulse }
	public partial class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity, gravityScale = 1f, mass = 1f, drag, angularDrag;
		public bool isKinematic, fixedAngle;
		public void AddForce (Vector2 f) { velocity += f / mass; }
		/// <summary>
		/// mode is ignored, so Force and Impulse both add f / mass to velocity at once; in Unity
		/// only Impulse changes velocity at once.
		/// </summary>
		public void AddForce (Vector2 f, ForceMode2D mode) { AddForce (f); }
		public void MovePosition (Vector2 p) { transform.position = new Vector3 (p.x, p.y, transform.position.z); }
		public void Sleep () { }
		public void WakeUp () { }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point, normal;
		public float distance;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
	}

	public static partial class Physics
	{
		public const int DefaultRaycastLayers = -5;
		public static Vector3 gravity = new Vector3 (0, -9.81f, 0);

		/// <summary>The world box of a local box under a transform (its corners, rotated and scaled).</summary>
		public static Bounds WorldBounds (Transform t, Vector3 center, Vector3 size)
		{
			Vector3 e = size * 0.5f;
			Bounds b = new Bounds (t.TransformPoint (center), Vector3.zero);
			for (int i = 0; i < 8; i++)
				b.Encapsulate (t.TransformPoint (center + new Vector3 ((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z)));
			return b;
		}

		static IEnumerable<Collider> Colliders (int layerMask)
		{
			return Object.FindObjectsOfType<Collider> ().Where (c => c.enabled && ((1 << c.gameObject.layer) & layerMask) != 0);
		}

		public static RaycastHit[] RaycastAll (Ray ray, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			List<RaycastHit> hits = new List<RaycastHit> ();
			foreach (Collider c in Colliders (layerMask)) {
				RaycastHit h;
				if (c.Raycast (ray, out h, distance)) hits.Add (h);
			}
			// Hits come sorted by distance in this stub; Unity's Physics.RaycastAll gives no
			// guaranteed order.
			return hits.OrderBy (h => h.distance).ToArray ();
		}
		public static RaycastHit[] RaycastAll (Vector3 origin, Vector3 direction, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) { return RaycastAll (new Ray (origin, direction), distance, layerMask); }

		public static bool Raycast (Ray ray, out RaycastHit hit, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			RaycastHit[] all = RaycastAll (ray, distance, layerMask);
			hit = all.Length > 0 ? all [0] : new RaycastHit ();
			return all.Length > 0;
		}
		public static bool Raycast (Ray ray, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) { RaycastHit h; return Raycast (ray, out h, distance, layerMask); }
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) { return Raycast (new Ray (origin, direction), out hit, distance, layerMask); }
		public static bool Raycast (Vector3 origin, Vector3 direction, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) { RaycastHit h; return Raycast (new Ray (origin, direction), out h, distance, layerMask); }
	}

	// ---- 2D

	public partial class Collider2D : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Rigidbody2D attachedRigidbody { get { return GetComponent<Rigidbody2D> (); } }
		public virtual Bounds bounds { get { return new Bounds (transform.position, Vector3.zero); } }
		internal virtual bool Contains (Vector2 p) { Bounds b = bounds; return p.x >= b.min.x && p.x <= b.max.x && p.y >= b.min.y && p.y <= b.max.y; }
		public bool OverlapPoint (Vector2 p) { return Contains (p); }
	}
	public partial class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		public Vector2 center;
		public Vector2 offset { get { return center; } set { center = value; } }
		public override Bounds bounds {
			get { Bounds b = Physics.WorldBounds (transform, center, size); return new Bounds (new Vector3 (b.center.x, b.center.y, 0), new Vector3 (b.size.x, b.size.y, 0)); }
		}
	}
	public partial class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		public Vector2 center;
		public Vector2 offset { get { return center; } set { center = value; } }
		internal float WorldRadius { get { Vector3 s = transform.lossyScale; return radius * Mathf.Max (Mathf.Abs (s.x), Mathf.Abs (s.y)); } }
		internal Vector2 WorldCenter { get { return transform.TransformPoint (center); } }
		public override Bounds bounds { get { float r = WorldRadius; return new Bounds (WorldCenter, new Vector3 (r * 2f, r * 2f, 0)); } }
		internal override bool Contains (Vector2 p) { return Vector2.Distance (p, WorldCenter) <= WorldRadius; }
	}
	public partial class PolygonCollider2D : Collider2D
	{
		public Vector2[] points = new Vector2[0];
		public override Bounds bounds {
			get {
				if (points.Length == 0) return base.bounds;
				Bounds b = new Bounds (transform.TransformPoint (points [0]), Vector3.zero);
				foreach (Vector2 p in points) b.Encapsulate (transform.TransformPoint (p));
				return b;
			}
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Vector2 point, normal;
		public float distance, fraction;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public Rigidbody2D rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
		public static implicit operator bool (RaycastHit2D h) { return h.collider != null; }
	}

	public static partial class Physics2D
	{
		public const int DefaultRaycastLayers = -5;
		public static Vector2 gravity = new Vector2 (0, -9.81f);

		static List<Collider2D> Colliders (int layerMask)
		{
			return Object.FindObjectsOfType<Collider2D> ().Where (c => c.enabled && ((1 << c.gameObject.layer) & layerMask) != 0).ToList ();
		}

		public static Collider2D OverlapPoint (Vector2 point, int layerMask = DefaultRaycastLayers)
		{
			return Colliders (layerMask).Where (c => c.Contains (point)).OrderBy (c => c.transform.position.z).FirstOrDefault ();
		}
		public static Collider2D[] OverlapPointAll (Vector2 point, int layerMask = DefaultRaycastLayers)
		{
			return Colliders (layerMask).Where (c => c.Contains (point)).OrderBy (c => c.transform.position.z).ToArray ();
		}

		public static RaycastHit2D[] RaycastAll (Vector2 origin, Vector2 direction, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			List<RaycastHit2D> hits = new List<RaycastHit2D> ();
			foreach (Collider2D c in Colliders (layerMask)) {
				if (direction.sqrMagnitude < 1e-12f) {
					if (c.Contains (origin)) hits.Add (new RaycastHit2D { collider = c, point = origin });
					continue;
				}
				Bounds b = c.bounds;
				b.extents = new Vector3 (b.extents.x, b.extents.y, 1f);
				float d;
				// Hits get no normal or fraction in this stub, so both stay zero, while Unity
				// fills them in.
				if (b.IntersectRay (new Ray (new Vector3 (origin.x, origin.y, b.center.z), direction), out d) && d <= distance)
					hits.Add (new RaycastHit2D { collider = c, distance = d, point = origin + direction.normalized * d });
			}
			return hits.OrderBy (h => h.distance).ToArray ();
		}
		public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			RaycastHit2D[] all = RaycastAll (origin, direction, distance, layerMask);
			return all.Length > 0 ? all [0] : new RaycastHit2D ();
		}

		static bool Overlap (Collider2D a, Collider2D b)
		{
			CircleCollider2D ca = a as CircleCollider2D, cb = b as CircleCollider2D;
			if (ca != null && cb != null) return Vector2.Distance (ca.WorldCenter, cb.WorldCenter) <= ca.WorldRadius + cb.WorldRadius;
			if (ca != null || cb != null) {
				CircleCollider2D c = ca ?? cb;
				Bounds box = (ca != null ? b : a).bounds;
				Vector2 p = c.WorldCenter;
				Vector2 q = new Vector2 (Mathf.Clamp (p.x, box.min.x, box.max.x), Mathf.Clamp (p.y, box.min.y, box.max.y));
				return Vector2.Distance (p, q) <= c.WorldRadius;
			}
			Bounds x = a.bounds, y = b.bounds;
			return x.min.x <= y.max.x && x.max.x >= y.min.x && x.min.y <= y.max.y && x.max.y >= y.min.y;
		}

		static HashSet<KeyValuePair<Collider2D, Collider2D>> touching = new HashSet<KeyValuePair<Collider2D, Collider2D>> ();

		/// <summary>Sends OnTriggerEnter2D to both objects when two 2D colliders start to overlap, and OnTriggerExit2D when they part.</summary>
		internal static void CheckTriggers ()
		{
			List<Collider2D> all = Colliders (-1);
			HashSet<KeyValuePair<Collider2D, Collider2D>> now = new HashSet<KeyValuePair<Collider2D, Collider2D>> ();
			// Any overlapping pair on different objects counts here, whatever isTrigger or
			// Rigidbody2D say; Unity sends trigger messages only when a collider is a trigger and
			// a Rigidbody2D is involved.
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if (all [i].gameObject != all [j].gameObject && Overlap (all [i], all [j])) now.Add (new KeyValuePair<Collider2D, Collider2D> (all [i], all [j]));
			foreach (KeyValuePair<Collider2D, Collider2D> p in now) {
				if (touching.Contains (p)) continue;
				EngineHost.Send (p.Key.gameObject, "OnTriggerEnter2D", p.Value, true);
				EngineHost.Send (p.Value.gameObject, "OnTriggerEnter2D", p.Key, true);
			}
			foreach (KeyValuePair<Collider2D, Collider2D> p in touching) {
				if (now.Contains (p) || !p.Key || !p.Value) continue;
				EngineHost.Send (p.Key.gameObject, "OnTriggerExit2D", p.Value, true);
				EngineHost.Send (p.Value.gameObject, "OnTriggerExit2D", p.Key, true);
			}
			touching = now;
		}
	}
}

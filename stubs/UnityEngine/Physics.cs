// Stand-in for Unity's 3D physics: colliders as world boxes (capsules by their bounding box), raycasts and overlaps
// against them by layer, trigger/collision messages from an overlap check each fixed step, Rigidbody as plain state,
// LayerMask with the game's layer table. No simulation.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Keeps physics as bookkeeping over Engine.colliders, with each live collider reduced to its
	/// world Bounds. Raycasts take the nearest slab hit on those boxes, OverlapSphere tests each
	/// box's closest point, and Step sweeps boxes sorted by min.x to find overlapping pairs. Step
	/// keeps the previous step's pairs in contacts and pairs, keyed by the two collider ids, so
	/// only changes produce messages. IgnoreCollision entries share that key, and Reset clears all
	/// three tables.
	/// </summary>
	public struct LayerMask
	{
		static readonly string[] names = new string[32];
		static LayerMask()
		{
			string[] fixedNames = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null,
				"Player", "Platform", "Enemies", "Enemy", "Coins", "Character", "CharacterSelect" };
			Array.Copy(fixedNames, names, fixedNames.Length);
		}

		public int value;
		public static implicit operator int(LayerMask m) => m.value;
		public static implicit operator LayerMask(int v) => new LayerMask { value = v };

		public static int NameToLayer(string layerName) => Array.IndexOf(names, layerName);
		public static int GetMask(params string[] layerNames)
		{
			int m = 0;
			foreach (string n in layerNames)
			{
				int l = NameToLayer(n);
				if (l >= 0)
					m |= 1 << l;
			}
			return m;
		}
	}

	public struct RaycastHit
	{
		internal Vector3 _point, _normal;
		internal float _distance;
		internal Collider _collider;
		public Vector3 point { get { return _point; } set { _point = value; } }
		public Vector3 normal { get { return _normal; } set { _normal = value; } }
		public float distance { get { return _distance; } set { _distance = value; } }
		public Collider collider => _collider;
		public Transform transform => _collider == null ? null : _collider.transform;
		public Rigidbody rigidbody => _collider == null ? null : _collider.attachedRigidbody;
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public Rigidbody rigidbody { get; internal set; }
		public GameObject gameObject => rigidbody != null ? rigidbody.gameObject : collider.gameObject;
		public Transform transform => gameObject.transform;
		public Vector3 relativeVelocity { get; internal set; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		internal virtual void LocalBox(out Vector3 center, out Vector3 size) { center = Vector3.zero; size = Vector3.zero; }

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; (object)t != null; t = t._parent)
				{
					Rigidbody rb = t.gameObject.GetComponent<Rigidbody>();
					if (rb != null)
						return rb;
				}
				return null;
			}
		}

		// World axis-aligned box around the collider's local box (scaled and rotated with its transform).
		public Bounds bounds
		{
			get
			{
				LocalBox(out Vector3 c, out Vector3 s);
				Transform t = transform;
				Vector3 h = Vector3.Scale(t.lossyScale, s) * 0.5f;
				Quaternion r = t.rotation;
				Vector3 ax = r * new Vector3(h.x, 0f, 0f), ay = r * new Vector3(0f, h.y, 0f), az = r * new Vector3(0f, 0f, h.z);
				Vector3 e = new Vector3(Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x), Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y), Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
				return new Bounds(t.TransformPoint(c), e * 2f);
			}
		}

		public Vector3 ClosestPoint(Vector3 p) => bounds.ClosestPoint(p);

		internal bool Live => !destroyed && enabled && go != null && !go.isAsset && go.activeInHierarchy;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override void LocalBox(out Vector3 c, out Vector3 s) { c = center; s = size; }
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f, height = 2f;
		public int direction = 1;
		internal override void LocalBox(out Vector3 c, out Vector3 s)
		{
			c = center;
			float d = 2f * radius, h = Math.Max(height, d);
			s = direction == 0 ? new Vector3(h, d, d) : direction == 2 ? new Vector3(d, d, h) : new Vector3(d, h, d);
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public RigidbodyConstraints constraints;
		public bool useGravity = true, isKinematic;
		/// <summary>
		/// Moves the transform at once, whereas Unity's MovePosition only takes effect at the next
		/// physics step.
		/// </summary>
		public void MovePosition(Vector3 p) => transform.position = p;
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~4, AllLayers = ~0;
		const float Eps = 1e-4f;
		static readonly HashSet<long> ignored = new HashSet<long>();
		static Dictionary<long, bool> contacts = new Dictionary<long, bool>();
		static readonly Dictionary<long, (Collider, Collider)> pairs = new Dictionary<long, (Collider, Collider)>();

		static long Key(Collider a, Collider b) => a.id < b.id ? ((long)a.id << 32) | (uint)b.id : ((long)b.id << 32) | (uint)a.id;
		static bool InMask(Collider c, int mask) => (mask & (1 << c.gameObject.layer)) != 0;

		public static void IgnoreCollision(Collider a, Collider b, bool ignore = true)
		{
			if (a == null || b == null)
				return;
			if (ignore)
				ignored.Add(Key(a, b));
			else
				ignored.Remove(Key(a, b));
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
			=> Raycast(origin, direction, out _, maxDistance, layerMask);

		// Nearest box hit along the ray; a ray starting inside a collider does not hit it, as in Unity.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			hitInfo = default;
			Vector3 d = direction.normalized;
			if (d == Vector3.zero)
				return false;
			bool hit = false;
			foreach (Collider c in Engine.colliders)
			{
				if (!c.Live || !InMask(c, layerMask))
					continue;
				if (RayBox(origin, d, c.bounds, out float t, out Vector3 n) && t <= maxDistance && (!hit || t < hitInfo._distance))
				{
					hit = true;
					hitInfo = new RaycastHit { _point = origin + d * t, _normal = n, _distance = t, _collider = c };
				}
			}
			return hit;
		}

		static bool RayBox(Vector3 o, Vector3 d, Bounds b, out float t, out Vector3 normal)
		{
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			int axis = 0;
			Vector3 min = b.min, max = b.max;
			t = 0f;
			normal = Vector3.zero;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-9f)
				{
					if (o[i] < min[i] || o[i] > max[i])
						return false;
					continue;
				}
				float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
				if (t1 > t2)
					(t1, t2) = (t2, t1);
				if (t1 > tmin)
				{
					tmin = t1;
					axis = i;
				}
				tmax = Math.Min(tmax, t2);
			}
			if (tmin < 0f || tmax < tmin)
				return false;
			t = tmin;
			float[] n = new float[3];
			n[axis] = d[axis] > 0f ? -1f : 1f;
			normal = new Vector3(n[0], n[1], n[2]);
			return true;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers)
		{
			List<Collider> r = new List<Collider>();
			foreach (Collider c in Engine.colliders)
				if (c.Live && InMask(c, layerMask) && (c.bounds.ClosestPoint(position) - position).sqrMagnitude <= radius * radius)
					r.Add(c);
			return r.ToArray();
		}

		// After FixedUpdate: trigger pairs that stopped overlapping get OnTriggerExit, then pairs that start overlapping get
		// OnTriggerEnter (either is a trigger) or OnCollisionEnter (a non-kinematic body is involved).
		internal static void Step()
		{
			List<(Collider c, Bounds b, Rigidbody rb)> live = new List<(Collider, Bounds, Rigidbody)>();
			foreach (Collider c in Engine.colliders)
				if (c.Live)
					live.Add((c, c.bounds, c.attachedRigidbody));
			live.Sort((a, b) => a.b.min.x.CompareTo(b.b.min.x));
			Dictionary<long, bool> now = new Dictionary<long, bool>();
			List<(Collider, Collider, bool)> enters = new List<(Collider, Collider, bool)>(), exits = new List<(Collider, Collider, bool)>();
			for (int i = 0; i < live.Count; i++)
			{
				var a = live[i];
				for (int j = i + 1; j < live.Count && live[j].b.min.x < a.b.max.x - Eps; j++)
				{
					var b = live[j];
					if ((a.rb == null && b.rb == null) || ReferenceEquals(a.rb, b.rb) || !Overlap(a.b, b.b))
						continue;
					bool trigger = a.c.isTrigger || b.c.isTrigger;
					if (!trigger && !((a.rb != null && !a.rb.isKinematic) || (b.rb != null && !b.rb.isKinematic)))
						continue;
					long k = Key(a.c, b.c);
					if (ignored.Contains(k))
						continue;
					now[k] = trigger;
					pairs[k] = (a.c, b.c);
					if (!contacts.ContainsKey(k))
						enters.Add((a.c, b.c, trigger));
				}
			}
			// Only trigger pairs whose colliders are both still live get an exit message, and
			// Unity also sends OnCollisionExit and the Stay messages, which this stub never sends.
			foreach (KeyValuePair<long, bool> kv in contacts)
				if (!now.ContainsKey(kv.Key))
				{
					(Collider a, Collider b) = pairs[kv.Key];
					pairs.Remove(kv.Key);
					if (kv.Value && a.Live && b.Live)
						exits.Add((a, b, true));
				}
			contacts = now;
			foreach ((Collider a, Collider b, bool _) in exits)
			{
				Notify(a, m => m.OnTriggerExit, b);
				Notify(b, m => m.OnTriggerExit, a);
			}
			foreach ((Collider a, Collider b, bool trigger) in enters)
			{
				if (trigger)
				{
					Notify(a, m => m.OnTriggerEnter, b);
					Notify(b, m => m.OnTriggerEnter, a);
				}
				else
				{
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					Notify(a, m => m.OnCollisionEnter, new Collision { collider = b, rigidbody = rb, relativeVelocity = (rb != null ? rb.velocity : Vector3.zero) - (ra != null ? ra.velocity : Vector3.zero) });
					Notify(b, m => m.OnCollisionEnter, new Collision { collider = a, rigidbody = ra, relativeVelocity = (ra != null ? ra.velocity : Vector3.zero) - (rb != null ? rb.velocity : Vector3.zero) });
				}
			}
		}

		static bool Overlap(Bounds a, Bounds b)
		{
			Vector3 amin = a.min, amax = a.max, bmin = b.min, bmax = b.max;
			return amin.x < bmax.x - Eps && bmin.x < amax.x - Eps && amin.y < bmax.y - Eps && bmin.y < amax.y - Eps
				&& amin.z < bmax.z - Eps && bmin.z < amax.z - Eps;
		}

		// Unity sends the message to the collider's object and to the object of the body it belongs to.
		static void Notify(Collider self, Func<Messages, System.Reflection.MethodInfo> pick, object arg)
		{
			if (self.destroyed || self.gameObject == null)
				return;
			Engine.Send(self.gameObject, pick, arg);
			Rigidbody rb = self.attachedRigidbody;
			if (rb != null && !ReferenceEquals(rb.gameObject, self.gameObject))
				Engine.Send(rb.gameObject, pick, arg);
		}

		internal static void Reset()
		{
			ignored.Clear();
			contacts.Clear();
			pairs.Clear();
		}
	}
}

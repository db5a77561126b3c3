// Stand-in for Unity's physics (UnityEngine), plain: axis-aligned box colliders, rigidbodies under gravity
// that rest on static colliders, trigger and collision messages for overlapping pairs, and raycasts.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
		protected Vector3 _size = Vector3.one;

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody rb = t.gameObject.GetComponent<Rigidbody>();
					if (rb != null) return rb;
				}
				return null;
			}
		}

		internal void Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 c = transform.position, half = Vector3.Scale(transform.lossyScale, _size) / 2;
			min = c - new Vector3(Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z));
			max = c + new Vector3(Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z));
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size { get { return _size; } set { _size = value; } }
	}

	public class CharacterController : Collider
	{
		public CharacterController() { _size = new Vector3(1, 2, 1); }
		/// <summary>
		/// Move adds the motion with no collision check, unlike Unity, whose CharacterController
		/// stops at colliders and slides along them.
		/// </summary>
		public void Move(Vector3 motion) { transform.position += motion; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public bool useGravity = true, isKinematic;

		/// <summary>
		/// The force changes velocity at once, as one 0.02-second step, which is Unity's default
		/// fixed step; Unity applies it during the next physics step instead.
		/// </summary>
		public void AddForce(Vector3 force) { velocity += force / mass * 0.02f; }
	}

	public class Collision
	{
		public GameObject gameObject;
		public Rigidbody rigidbody;
	}

	public struct RaycastHit
	{
		/// <summary>
		/// The hit carries only the transform, where Unity's RaycastHit also gives the point,
		/// normal, distance and collider.
		/// </summary>
		public Transform transform;
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> _touching = new HashSet<(Collider, Collider)>();

		static List<Collider> Colliders() { return Engine.All<Collider>(); }

		static bool Overlap(Collider a, Collider b)
		{
			a.Bounds(out Vector3 amin, out Vector3 amax);
			b.Bounds(out Vector3 bmin, out Vector3 bmax);
			return amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z;
		}

		internal static void Step(float dt)
		{
			List<Collider> colliders = Colliders();
			foreach (Rigidbody rb in Engine.All<Rigidbody>())
			{
				if (rb.isKinematic) continue;
				if (rb.useGravity) rb.velocity.y -= 9.81f * dt;
				rb.transform.position += rb.velocity * dt;
				Collider own = rb.GetComponent<Collider>();
				if (own == null) continue;
				foreach (Collider floor in colliders)
				{
					if (floor.isTrigger || floor.attachedRigidbody != null || floor is CharacterController || floor.gameObject == rb.gameObject || !Overlap(own, floor)) continue;
					own.Bounds(out Vector3 min, out Vector3 max);
					floor.Bounds(out Vector3 fmin, out Vector3 fmax);
					// Bodies are only lifted up onto static colliders from above, whereas Unity
					// resolves contacts in every direction and between moving bodies too.
					if (min.y + max.y < fmin.y + fmax.y || fmax.y - min.y <= 0.01f) continue;
					rb.transform.position += new Vector3(0, fmax.y - min.y - 0.01f, 0);
					if (rb.velocity.y < 0) rb.velocity.y = 0;
				}
			}

			HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if (a.gameObject == b.gameObject || (ra != null && ra == rb)) continue;
					if (ra == null && rb == null && !(a is CharacterController) && !(b is CharacterController)) continue;
					if (Overlap(a, b)) touching.Add((a, b));
				}
			}
			foreach ((Collider, Collider) pair in touching) Report(pair, _touching.Contains(pair) ? "Stay" : "Enter");
			foreach ((Collider, Collider) pair in _touching)
				if (!touching.Contains(pair) && pair.Item1 && pair.Item2 && pair.Item1.gameObject.activeInHierarchy && pair.Item2.gameObject.activeInHierarchy) Report(pair, "Exit");
			_touching = touching;
		}

		static void Report((Collider a, Collider b) pair, string phase)
		{
			if (pair.a.isTrigger || pair.b.isTrigger)
			{
				pair.a.gameObject.SendMessage("OnTrigger" + phase, pair.b, SendMessageOptions.DontRequireReceiver);
				pair.b.gameObject.SendMessage("OnTrigger" + phase, pair.a, SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				pair.a.gameObject.SendMessage("OnCollision" + phase, Hit(pair.b), SendMessageOptions.DontRequireReceiver);
				pair.b.gameObject.SendMessage("OnCollision" + phase, Hit(pair.a), SendMessageOptions.DontRequireReceiver);
			}
		}

		static Collision Hit(Collider other)
		{
			return new Collision { gameObject = other.gameObject, rigidbody = other.attachedRigidbody };
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance);
		}

		/// The nearest collider hit within the distance; a collider that holds the origin is not hit.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = maxDistance;
			bool hit = false;
			foreach (Collider c in Colliders())
			{
				c.Bounds(out Vector3 min, out Vector3 max);
				float near = 0, far = float.MaxValue;
				bool inside = true, miss = false;
				for (int axis = 0; axis < 3 && !miss; axis++)
				{
					float o = axis == 0 ? origin.x : axis == 1 ? origin.y : origin.z;
					float v = axis == 0 ? d.x : axis == 1 ? d.y : d.z;
					float lo = axis == 0 ? min.x : axis == 1 ? min.y : min.z;
					float hi = axis == 0 ? max.x : axis == 1 ? max.y : max.z;
					if (o < lo || o > hi) inside = false;
					if (Math.Abs(v) < 1e-8f)
					{
						miss = o < lo || o > hi;
						continue;
					}
					float t1 = (lo - o) / v, t2 = (hi - o) / v;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
					miss = near > far;
				}
				if (miss || inside || near > best) continue;
				best = near;
				hit = true;
				hitInfo = new RaycastHit { transform = c.transform };
			}
			return hit;
		}
	}
}

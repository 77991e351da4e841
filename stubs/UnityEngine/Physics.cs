// Stand-in for the Unity engine (not the engine itself): plain physics. Bodies move every frame
// with gravity; colliders are axis-aligned boxes; overlaps that start raise OnTriggerEnter or
// OnCollisionEnter. The only collision response is that a body comes to rest on a solid collider
// without a body below its middle (the ground), where friction slows its sliding, and speeds stay
// under a terminal speed, as air drag would keep them.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		const float terminalSpeed = 50f;
		// How fast a body sliding on the ground slows down, in units/s each second.
		const float friction = 40f;

		public Vector3 velocity;
		public bool useGravity = true;
		public float mass = 1f;
		public RigidbodyConstraints constraints;

		public void AddForce(Vector3 force)
		{
			velocity = velocity + force * (Time.deltaTime / mass);
		}

		/// <summary>Pushes away from the position, from the body's middle, less with distance, none beyond the radius.</summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
		{
			Vector3 away = (collider ? collider.bounds.center : transform.position) - explosionPosition;
			float distance = away.magnitude;
			if (distance <= explosionRadius) {
				AddForce((distance > 0f ? away / distance : Vector3.up) * explosionForce * (1f - distance / explosionRadius));
			}
		}

		internal void Move(List<Collider> colliders)
		{
			if (useGravity) {
				velocity.y -= 9.81f * Time.deltaTime;
			}
			Collider own = collider;
			if (own && !own.isTrigger && velocity.y <= 0f) {
				foreach (Collider ground in colliders) {
					Bounds body = own.bounds;
					if (!ground.isTrigger && !ground.rigidbody && ground.bounds.max.y <= body.center.y && ground.bounds.Intersects(body)) {
						velocity.y = 0f;
						transform.position.y += ground.bounds.max.y - body.min.y;
						Vector3 sliding = new Vector3(velocity.x, 0f, velocity.z);
						velocity = velocity - sliding.normalized * System.Math.Min(sliding.magnitude, friction * Time.deltaTime);
						break;
					}
				}
			}
			if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) {
				velocity.y = 0f;
			}
			if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) {
				velocity.z = 0f;
			}
			if (velocity.magnitude > terminalSpeed) {
				velocity = velocity.normalized * terminalSpeed;
			}
			transform.position = transform.position + velocity * Time.deltaTime;
		}
	}

	public abstract class Collider : Component
	{
		public Vector3 center;
		public bool isTrigger;

		public abstract Bounds bounds { get; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1f, 1f, 1f);

		public override Bounds bounds { get { return new Bounds(transform.position + center, size); } }
	}

	/// <summary>Upright, bounded by its box.</summary>
	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f;
		public float height = 2f;

		public override Bounds bounds { get { return new Bounds(transform.position + center, new Vector3(radius * 2f, height, radius * 2f)); } }
	}

	public struct Bounds
	{
		public Vector3 center;
		public Vector3 extents;

		public Bounds(Vector3 center, Vector3 size)
		{
			this.center = center;
			extents = size * 0.5f;
		}

		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }

		public bool Intersects(Bounds other)
		{
			Vector3 a = min, b = max, c = other.min, d = other.max;
			return a.x <= d.x && b.x >= c.x && a.y <= d.y && b.y >= c.y && a.z <= d.z && b.z >= c.z;
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public static class Physics
	{
		static HashSet<(int, int)> touching = new HashSet<(int, int)>();

		static List<Collider> Colliders()
		{
			return new List<Collider>(Object.FindObjectsOfType<Collider>());
		}

		/// <summary>The nearest collider on the mask's layers that the ray enters within its length; one it starts inside is passed.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			Vector3 dir = direction.normalized;
			float nearest = maxDistance;
			bool found = false;
			foreach (Collider c in Colliders()) {
				if (((1 << c.gameObject.layer) & layerMask) == 0) {
					continue;
				}
				Vector3 lo = c.bounds.min, hi = c.bounds.max;
				float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
				bool inside = true;
				for (int axis = 0; axis < 3; axis++) {
					float o = origin[axis], d = dir[axis];
					inside = inside && o > lo[axis] && o < hi[axis];
					if (System.Math.Abs(d) < 1e-6f) {
						if (o < lo[axis] || o > hi[axis]) {
							exit = float.NegativeInfinity;
						}
						continue;
					}
					float t1 = (lo[axis] - o) / d, t2 = (hi[axis] - o) / d;
					enter = System.Math.Max(enter, System.Math.Min(t1, t2));
					exit = System.Math.Min(exit, System.Math.Max(t1, t2));
				}
				if (!inside && enter <= exit && enter >= 0f && enter <= nearest) {
					nearest = enter;
					hitInfo.transform = c.transform;
					found = true;
				}
			}
			return found;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return Colliders().FindAll(c => {
				Vector3 lo = c.bounds.min, hi = c.bounds.max;
				Vector3 nearest = new Vector3(System.Math.Clamp(position.x, lo.x, hi.x), System.Math.Clamp(position.y, lo.y, hi.y), System.Math.Clamp(position.z, lo.z, hi.z));
				return (nearest - position).magnitude <= radius;
			}).ToArray();
		}

		/// <summary>Moves the bodies, then raises the enter messages of the overlaps that began, on both sides.</summary>
		internal static void Step()
		{
			List<Collider> colliders = Colliders();
			colliders.FindAll(c => c.rigidbody).ConvertAll(c => c.rigidbody).ForEach(body => body.Move(colliders));
			HashSet<(int, int)> now = new HashSet<(int, int)>();
			List<Collider[]> began = new List<Collider[]>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || (!a.rigidbody && !b.rigidbody) || !a.bounds.Intersects(b.bounds)) {
						continue;
					}
					(int, int) pair = (System.Math.Min(a.id, b.id), System.Math.Max(a.id, b.id));
					now.Add(pair);
					if (!touching.Contains(pair)) {
						began.Add(new Collider[] { a, b });
					}
				}
			}
			touching = now;
			foreach (Collider[] p in began) {
				if (p[0].isTrigger || p[1].isTrigger) {
					p[0].SendMessage("OnTriggerEnter", p[1]);
					p[1].SendMessage("OnTriggerEnter", p[0]);
				} else {
					p[0].SendMessage("OnCollisionEnter", new Collision { gameObject = p[1].gameObject });
					p[1].SendMessage("OnCollisionEnter", new Collision { gameObject = p[0].gameObject });
				}
			}
		}
	}
}

// Stand-in for the Unity engine (not a rebuild): Rigidbody (no gravity), axis-aligned BoxCollider,
// Physics.Raycast and trigger messages, and a NavMeshAgent that walks straight to its destination.
using System.Collections.Generic;
using System.Linq;
using StandIn;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f;
		public float drag;
		public bool isKinematic;
		internal Vector3 force;

		public void AddForce(Vector3 f) { force += f; }

		/// <summary>
		/// No gravity is applied and bodies never collide, unlike Unity's Rigidbody; velocity only
		/// integrates the summed force and the drag, and the force is cleared every step.
		/// </summary>
		internal void Step(float dt)
		{
			if (!isKinematic) {
				velocity += force / mass * dt;
				velocity *= Mathf.Clamp01(1f - drag * dt);
				transform.position += velocity * dt;
			}
			force = Vector3.zero;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		public Rigidbody attachedRigidbody
		{
			get {
				for (Transform t = transform; t != null; t = t.parent)
					if (t.GetComponent<Rigidbody>() != null)
						return t.GetComponent<Rigidbody>();
				return null;
			}
		}

		internal virtual Vector3 min { get { return transform.position; } }
		internal virtual Vector3 max { get { return transform.position; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		/// <summary>
		/// Box bounds ignore the transform's rotation, so the box always stays axis-aligned, while
		/// Unity's BoxCollider turns with its object.
		/// </summary>
		internal override Vector3 min { get { return transform.position + center - size / 2f; } }
		internal override Vector3 max { get { return transform.position + center + size / 2f; } }
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;

		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public static class Physics
	{
		internal static IEnumerable<Collider> Active()
		{
			return World.components.OfType<Collider>().Where(c => c.enabled && !c.destroyed && c.gameObject.activeInHierarchy);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance); }

		/// <summary>
		/// The nearest active collider along the ray, leaving out colliders that hold the origin.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit { distance = float.PositiveInfinity };
			Vector3 d = direction.normalized;
			foreach (Collider c in Active()) {
				Vector3 lo = c.min, hi = c.max;
				if (Inside(origin, lo, hi))
					continue;
				float near = 0f, far = maxDistance;
				bool miss = false;
				for (int i = 0; i < 3 && !miss; i++) {
					float o = Axis(origin, i), v = Axis(d, i), a = Axis(lo, i), b = Axis(hi, i);
					if (Mathf.Abs(v) < 1e-8f) {
						miss = o < a || o > b;
						continue;
					}
					float t1 = (a - o) / v, t2 = (b - o) / v;
					near = Mathf.Max(near, Mathf.Min(t1, t2));
					far = Mathf.Min(far, Mathf.Max(t1, t2));
					miss = near > far;
				}
				if (!miss && near < hitInfo.distance)
					hitInfo = new RaycastHit { collider = c, distance = near, point = origin + d * near };
			}
			return hitInfo.collider != null;
		}

		static float Axis(Vector3 v, int i) { return i == 0 ? v.x : i == 1 ? v.y : v.z; }
		static bool Inside(Vector3 p, Vector3 lo, Vector3 hi) { return p.x > lo.x && p.x < hi.x && p.y > lo.y && p.y < hi.y && p.z > lo.z && p.z < hi.z; }

		internal static bool Overlap(Collider a, Collider b)
		{
			Vector3 alo = a.min, ahi = a.max, blo = b.min, bhi = b.max;
			return alo.x <= bhi.x && ahi.x >= blo.x && alo.y <= bhi.y && ahi.y >= blo.y && alo.z <= bhi.z && ahi.z >= blo.z;
		}
	}
}

namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public float stoppingDistance;
		public bool updateRotation = true;
		public Vector3 destination;
		public Vector3 desiredVelocity;
		bool hasDestination;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			hasDestination = true;
			return true;
		}

		/// <summary>
		/// The agent walks a straight line with no nav mesh, obstacles, acceleration or turning
		/// speed, and it snaps to face its target, unlike Unity's agent.
		/// </summary>
		internal void Step(float dt)
		{
			Vector3 to = destination - transform.position;
			float dist = to.magnitude;
			if (!hasDestination || dist <= stoppingDistance) {
				desiredVelocity = Vector3.zero;
				return;
			}
			desiredVelocity = to.normalized * speed;
			transform.position += to.normalized * Mathf.Min(speed * dt, dist - stoppingDistance);
			if (updateRotation)
				transform.rotation = Quaternion.LookRotation(to);
		}
	}
}

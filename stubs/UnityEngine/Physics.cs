// Stand-in for the Unity engine's physics, plain and not a physics engine: bodies keep a velocity,
// gravity pulls them down to y = 0 where friction stops them, and rays test spheres of radius 1
// about each object with a Collider. Collisions and triggers are not detected: the host delivers
// them through Engine.Collide and Engine.Trigger.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	[System.Flags]
	public enum RigidbodyConstraints {
		None = 0,
		FreezePositionX = 2,
		FreezePositionY = 4,
		FreezePositionZ = 8,
		FreezeRotationX = 16,
		FreezeRotationY = 32,
		FreezeRotationZ = 64
	}

	public enum ForceMode { Force, Acceleration }

	public class Collider : Component {
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public float mass = 1;
		/// <summary>Moved only by its scripts, not by gravity or velocity.</summary>
		public bool isKinematic;
		public RigidbodyConstraints constraints;
		public bool freezeRotation;

		public Vector3 position { get { return transform.position; } }

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) {
			velocity = velocity + (mode == ForceMode.Acceleration ? force : force / mass) * Physics.step;
		}

		public void AddRelativeForce(float x, float y, float z) { AddForce(transform.rotation * new Vector3(x, y, z)); }

		/// <summary>Pushes away from the explosion, more the nearer the body, none beyond the radius.</summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier) {
			Vector3 away = position - explosionPosition;
			if (away.magnitude > explosionRadius) {
				return;
			}
			Vector3 direction = (away + Vector3.up * upwardsModifier).normalized;
			AddForce((direction.magnitude > 0 ? direction : Vector3.up) * explosionForce * (1 - away.magnitude / explosionRadius));
		}
	}

	public class Collision {
		public readonly GameObject gameObject;

		public Collision(GameObject other) { gameObject = other; }

		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
		public Transform transform { get { return gameObject.transform; } }
	}

	public struct RaycastHit {
		public Collider collider;
		public float distance;
	}

	public static class Physics {
		/// <summary>Seconds of scaled time in one physics step: one step a frame.</summary>
		internal static float step { get { return Time.deltaTime; } }

		/// <summary>Friction's share of sideways speed taken each second from a body resting on the ground.</summary>
		const float friction = 3;

		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		internal static void Step(List<GameObject> active) {
			foreach (Rigidbody body in active.Select(go => go.GetComponent<Rigidbody>()).Where(b => b != null && !b.isKinematic)) {
				Vector3 velocity = body.velocity + gravity * step;
				Vector3 position = body.transform.position + velocity * step;
				if (position.y <= 0) {
					position.y = 0;
					velocity.y = System.Math.Max(velocity.y, 0);
					float keep = System.Math.Max(0, 1 - friction * step);
					velocity = new Vector3(velocity.x * keep, velocity.y, velocity.z * keep);
				}
				body.velocity = velocity;
				body.transform.position = position;
			}
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) {
			return RaycastAll(origin, direction, maxDistance).Length > 0;
		}

		/// <summary>The nearest hit along the ray.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) {
			hitInfo = RaycastAll(ray.origin, ray.direction, float.MaxValue).OrderBy(h => h.distance).FirstOrDefault();
			return hitInfo.collider != null;
		}

		/// <summary>Every collider's sphere that the ray enters within maxDistance; a ray that starts inside
		/// a sphere does not hit it.</summary>
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance) {
			var hits = new List<RaycastHit>();
			Vector3 d = direction.normalized;
			foreach (Collider collider in Engine.Active().Select(go => go.GetComponent<Collider>()).Where(c => c != null)) {
				Vector3 toCentre = collider.transform.position - origin;
				float along = System.Numerics.Vector3.Dot(toCentre, d);
				float squaredMiss = toCentre.magnitude * toCentre.magnitude - along * along;
				if (toCentre.magnitude <= 1 || squaredMiss > 1) {
					continue;
				}
				float distance = along - (float)System.Math.Sqrt(1 - squaredMiss);
				if (distance >= 0 && distance <= maxDistance) {
					hits.Add(new RaycastHit { collider = collider, distance = distance });
				}
			}
			return hits.ToArray();
		}
	}
}

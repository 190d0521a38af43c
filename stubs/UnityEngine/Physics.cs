// Stand-in for Unity's physics: no simulation (the host reports contacts), rays and lines against
// the boxes of active colliders, and rigidbodies whose forces change their velocities.
using System;
using System.Linq;

namespace UnityEngine {
	public enum ForceMode { Force, Impulse }

	public class Rigidbody : Component {
		public float mass = 1;
		public bool isKinematic, freezeRotation;
		public Vector3 velocity, angularVelocity, centerOfMass;
		public void AddForce(Vector3 force, ForceMode mode) => velocity += force / mass;
		public void AddTorque(Vector3 torque, ForceMode mode) => angularVelocity += torque / mass;
		public void MovePosition(Vector3 position) => transform.position = position;
	}

	public class HingeJoint : Component {
		public Rigidbody connectedBody;
		public Vector3 connectedAnchor;
	}

	public struct Bounds {
		public Vector3 min, max;
	}

	// A box centred on the object, as large as its scale.
	public class Collider : Component {
		public Bounds bounds => new Bounds { min = transform.position - transform.lossyScale / 2, max = transform.position + transform.lossyScale / 2 };
	}

	public class Collision {
		public GameObject gameObject;
		public Collision(GameObject gameObject) { this.gameObject = gameObject; }
	}

	public struct Ray {
		public Vector3 origin, direction;
	}

	public struct RaycastHit {
		public Transform transform;
		public float distance;
	}

	public static class Physics {
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) => Cast(ray.origin, ray.direction, maxDistance, ~0, out hit);
		public static bool Linecast(Vector3 start, Vector3 end, int layerMask) => Cast(start, end - start, Vector3.Distance(start, end), layerMask, out _);

		static bool Cast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask, out RaycastHit hit) {
			hit = new RaycastHit { distance = maxDistance };
			foreach (GameObject g in Player.All().Where(g => g.activeInHierarchy && (layerMask & 1 << g.layer) != 0))
				if (g.GetComponent<Collider>() is Collider c && Enters(origin, direction.normalized, c.bounds, out float t) && t <= hit.distance)
					hit = new RaycastHit { transform = g.transform, distance = t };
			return hit.transform != null;
		}

		// Where the ray enters the box, by its three slabs.
		static bool Enters(Vector3 o, Vector3 d, Bounds b, out float near) {
			near = 0;
			float far = float.MaxValue;
			for (int i = 0; i < 3; i++) {
				if (MathF.Abs(d[i]) < 1e-6f) {
					if (o[i] < b.min[i] || o[i] > b.max[i]) return false;
					continue;
				}
				float t1 = (b.min[i] - o[i]) / d[i], t2 = (b.max[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far;
		}
	}

	public class Camera : Component {
		public float fieldOfView = 60;
		public static Camera main => Player.All().FirstOrDefault(g => g.activeInHierarchy && g.CompareTag("MainCamera"))?.GetComponent<Camera>();
		public float aspect => (float)Screen.width / Screen.height;

		public Ray ScreenPointToRay(Vector3 point) {
			float h = MathF.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			var d = new Vector3((2 * point.x / Screen.width - 1) * h * aspect, (2 * point.y / Screen.height - 1) * h, 1);
			return new Ray { origin = transform.position, direction = (transform.rotation * d).normalized };
		}
	}
}

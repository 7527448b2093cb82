// Stand-in for the Unity engine, not the engine: plain physics. Each fixed step moves each body
// by its velocity; there is no collision detection, the host delivers contacts. Raycasts test
// enabled colliders as boxes of their object's scale. Written from what the scripts call.
using System;

namespace UnityEngine {

	[Flags]
	public enum RigidbodyConstraints {
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
		FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public RigidbodyConstraints constraints;
		public bool useGravity = true;
		public float mass = 1;
		Vector3 force;

		public void AddForce (float x, float y, float z) { force += new Vector3(x, y, z); }

		internal void Step (float dt) {
			velocity += force / mass * dt;
			force = Vector3.zero;
			if (useGravity) velocity += Physics.gravity * dt;
			Vector3 p = transform.position, move = velocity * dt;
			if ((constraints & RigidbodyConstraints.FreezePositionX) == 0) p.x += move.x;
			if ((constraints & RigidbodyConstraints.FreezePositionY) == 0) p.y += move.y;
			if ((constraints & RigidbodyConstraints.FreezePositionZ) == 0) p.z += move.z;
			transform.position = p;
		}
	}

	public class Collider : Behaviour {
		public bool isTrigger;
	}

	public class Collision {
		public GameObject gameObject;
		public Transform transform;
		public Collider collider;
		public Rigidbody rigidbody;

		// What the other object of the contact was.
		public Collision (GameObject other) {
			gameObject = other;
			transform = other.transform;
			collider = other.collider;
			rigidbody = other.rigidbody;
		}
	}

	public struct RaycastHit {
		public Collider collider;
		public float distance;
		public Vector3 point;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics {
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		// The nearest enabled collider along the ray, leaving out any the ray starts inside.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) {
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = distance;
			foreach (GameObject go in Host.scene.ToArray()) {
				Collider c = go.collider;
				if (c == null || !c.enabled || !go.activeInHierarchy) continue;
				float t = Enter(origin, d, go.transform.position, go.transform.localScale);
				if (t >= 0 && t <= best) {
					best = t;
					hitInfo = new RaycastHit { collider = c, distance = t, point = origin + d * t };
				}
			}
			return hitInfo.collider != null;
		}

		static float Enter (Vector3 o, Vector3 d, Vector3 center, Vector3 size) {
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, cs = { center.x, center.y, center.z }, half = { Math.Abs(size.x) / 2, Math.Abs(size.y) / 2, Math.Abs(size.z) / 2 };
			for (int i = 0; i < 3; i++) {
				float lo = cs[i] - half[i], hi = cs[i] + half[i];
				if (Math.Abs(ds[i]) < 1e-7f) {
					if (os[i] < lo || os[i] > hi) return -1;
					continue;
				}
				float t1 = (lo - os[i]) / ds[i], t2 = (hi - os[i]) / ds[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far && near >= 0 ? near : -1;
		}
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;

		public static Camera main {
			get {
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		// A camera looking along +z: the point z units in front of it, under the screen point.
		public Vector3 ScreenToWorldPoint (Vector3 position) {
			float unitsPerPixel = position.z * (float)Math.Tan(fieldOfView * Math.PI / 360) / (Screen.height / 2f);
			return transform.position + new Vector3((position.x - Screen.width / 2f) * unitsPerPixel, (position.y - Screen.height / 2f) * unitsPerPixel, position.z);
		}
	}
}

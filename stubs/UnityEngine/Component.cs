// Stand-in for the Unity engine, not the engine: Component, MonoBehaviour with its coroutines,
// and Transform. Written from what the scripts call.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Component : Object {
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public Collider collider { get { return go.collider; } }
		public Renderer renderer { get { return go.renderer; } }
		public AudioSource audio { get { return go.audio; } }
		public Animation animation { get { return go.animation; } }
		public ParticleSystem particleSystem { get { return go.particleSystem; } }
		public GUIText guiText { get { return go.guiText; } }
		public GUITexture guiTexture { get { return go.guiTexture; } }

		public T GetComponent<T> () where T : class { return go.GetComponent<T>(); }
		public void SendMessage (string methodName, SendMessageOptions options) { go.SendMessage(methodName, null, options); }
		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { go.SendMessage(methodName, value, options); }
	}

	public class Behaviour : Component {
		/// <summary>
		/// A plain field here: changing it calls no OnEnable or OnDisable, as Unity's enabled
		/// property does.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public static void print (object message) { Debug.Log(message); }

		public Coroutine StartCoroutine (string methodName) {
			return StartCoroutine((IEnumerator)GetType().GetMethod(methodName, Host.Flags).Invoke(this, null));
		}

		// Runs to its first yield at once; the loop resumes it after Update.
		public Coroutine StartCoroutine (IEnumerator routine) {
			Coroutine c = new Coroutine { owner = this, routine = routine };
			if (c.Step()) Host.coroutines.Add(c);
			return c;
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;

		internal bool Ready { get { return Time.time >= resumeAt - 1e-5f; } }

		internal bool Step () {
			try {
				if (!routine.MoveNext()) return false;
			} catch (System.Exception e) {
				Host.LogException(e);
				return false;
			}
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			// Any yield but WaitForSeconds resumes on a later frame; Unity waits for a yielded
			// Coroutine to finish first.
			resumeAt = Time.time + (wait != null ? wait.seconds : 1e-4f);
			return true;
		}
	}

	// Positions and rotations are kept in world space; moving an object moves its children with it.
	public class Transform : Component, IEnumerable {
		Vector3 worldPosition;
		Quaternion worldRotation = Quaternion.identity;
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();

		/// <summary>
		/// Stored only: it scales nothing and is not passed on to children, unlike Unity.
		/// </summary>
		public Vector3 localScale = Vector3.one;

		public Vector3 position {
			get { return worldPosition; }
			set {
				Vector3 delta = value - worldPosition;
				worldPosition = value;
				foreach (Transform child in children) child.position += delta;
			}
		}

		/// <summary>
		/// Only position moves children here; in Unity, rotating a parent also turns and moves its
		/// children.
		/// </summary>
		public Quaternion rotation { get { return worldRotation; } set { worldRotation = Quaternion.Normalized(value); } }
		public Vector3 eulerAngles { get { return worldRotation.eulerAngles; } set { worldRotation = Quaternion.Euler(value); } }

		public Transform parent {
			get { return parentTransform; }
			set {
				if ((object)parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if ((object)value != null) value.children.Add(this);
			}
		}

		public Vector3 up { get { return worldRotation * Vector3.up; } }
		public Vector3 right { get { return worldRotation * Vector3.right; } }
		public Vector3 forward { get { return worldRotation * Vector3.forward; } }

		public void Rotate (float xAngle, float yAngle, float zAngle) { rotation = worldRotation * Quaternion.Euler(xAngle, yAngle, zAngle); }
		public void Rotate (Vector3 eulerAngles) { Rotate(eulerAngles.x, eulerAngles.y, eulerAngles.z); }

		// Moves along the object's own axes.
		public void Translate (Vector3 translation) { position += worldRotation * translation; }
		public Vector3 TransformDirection (Vector3 direction) { return worldRotation * direction; }

		public void LookAt (Transform target) {
			Vector3 direction = target.position - worldPosition;
			if (direction.magnitude > 1e-6f) rotation = Quaternion.LookRotation(direction, Vector3.up);
		}

		public IEnumerator GetEnumerator () { return children.ToArray().GetEnumerator(); }
	}
}

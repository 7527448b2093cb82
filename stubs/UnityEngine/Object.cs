// Stand-in for the Unity engine, not the engine: Object, with the engine's null check for
// destroyed objects, Instantiate and Destroy. Written from what the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// As in the engine, a destroyed object compares equal to null.
		public static bool operator == (Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object other) { return other is Object o ? this == o : other == null && destroyed; }
		public override int GetHashCode () { return base.GetHashCode(); }
		/// <summary>
		/// Gives back the bare name, whereas Unity's Object.ToString adds the object's type in
		/// parentheses after the name.
		/// </summary>
		public override string ToString () { return name; }

		// Takes effect at the end of the frame, with the object's children.
		public static void Destroy (Object obj) {
			if (obj == null) return;
			if (obj is GameObject go) go.MarkForDestroy();
			Host.toDestroy.Add(obj);
		}

		public static Object Instantiate (Object original) { return Copy(original, null, Quaternion.identity); }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) { return Copy(original, position, rotation); }

		// The copy is placed where asked before its Awake runs.
		static GameObject Copy (Object original, Vector3? position, Quaternion rotation) {
			GameObject source = original as GameObject;
			// Only a GameObject can be copied here, and any other Object, a component included,
			// throws. Unity instead clones the component's whole GameObject and returns the
			// matching component of the clone.
			if (source == null) throw new ArgumentException("The Object you want to instantiate is null.");
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var sources = new List<GameObject>();
			GameObject copy = CopyTree(source, null, map, sources);
			copy.name = source.name + "(Clone)";
			if (position.HasValue) {
				copy.transform.position = position.Value;
				copy.transform.rotation = rotation;
			}
			foreach (GameObject s in sources)
				for (int c = 1; c < s.components.Count; c++)
					CopyFields(s.components[c], (Component)map[s.components[c]], map);
			copy.AwakeTree();
			return copy;
		}

		static GameObject CopyTree (GameObject source, Transform parent, Dictionary<object, object> map, List<GameObject> sources) {
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.active = source.active;
			Transform from = source.transform, to = copy.transform;
			to.position = from.position;
			to.rotation = from.rotation;
			to.localScale = from.localScale;
			to.parent = parent;
			map[source] = copy;
			map[from] = to;
			sources.Add(source);
			for (int c = 1; c < source.components.Count; c++) {
				Component made = copy.Attach(source.components[c].GetType());
				map[source.components[c]] = made;
			}
			foreach (Transform child in from) CopyTree(child.gameObject, to, map, sources);
			return copy;
		}

		// Fields are copied, lists anew, and references inside the copied hierarchy point at the copies.
		static void CopyFields (Component from, Component to, Dictionary<object, object> map) {
			// Every instance field is copied, private and unserializable ones included. Unity's
			// Instantiate copies only what its serializer keeps, such as public and SerializeField
			// fields.
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				if (t != typeof(MonoBehaviour)) foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(to, Remap(f.GetValue(from), map));
		}

		static object Remap (object value, Dictionary<object, object> map) {
			if (value == null) return null;
			object copy;
			if (map.TryGetValue(value, out copy)) return copy;
			if (value is Array array) {
				Array a = (Array)array.Clone();
				for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map), i);
				return a;
			}
			if (value is IList list && value.GetType().IsGenericType) {
				IList l = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) l.Add(Remap(item, map));
				return l;
			}
			return value;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		internal bool active = true, pendingDestroy;
		internal readonly List<Component> components = new List<Component>();

		public GameObject () : this("New Game Object") { }
		public GameObject (string name) {
			this.name = name;
			Attach(typeof(Transform));
			Host.scene.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value) {
			active = value;
			if (value && Host.inFrame) AwakeTree();
		}

		public T GetComponent<T> () where T : class {
			foreach (Component c in components)
				if (c is T t && !c.destroyed) return t;
			return null;
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent (string className) { return AddComponent(Host.FindType(className)); }

		// During a frame a new script on an active object is woken at once; the host's own
		// objects are woken at the next frame, after it has set their fields.
		public Component AddComponent (Type type) {
			Component c = Attach(type);
			if (Host.inFrame && c is MonoBehaviour && activeInHierarchy) AwakeTree();
			return c;
		}

		internal Component Attach (Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.go = this;
			// As the engine's serializer does, a script's public strings, arrays and lists start
			// empty rather than null.
			if (c is MonoBehaviour)
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
					if (f.GetValue(c) == null) {
						if (f.FieldType == typeof(string)) f.SetValue(c, "");
						else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
						else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(f.FieldType));
					}
			components.Add(c);
			return c;
		}

		internal void AwakeTree () {
			if (!activeInHierarchy) return;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour b && !b.awoken && !b.destroyed) {
					b.awoken = true;
					Host.Call(b, "Awake");
				}
			foreach (Transform child in transform) child.gameObject.AwakeTree();
		}

		internal void MarkForDestroy () {
			pendingDestroy = true;
			foreach (Transform child in transform) child.gameObject.MarkForDestroy();
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public void SendMessage (string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		// Calls the method, public or not, on each script of the object.
		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			if (!activeInHierarchy) return;
			bool received = false;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour b && !b.destroyed && Host.Call(b, methodName, value))
					received = true;
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find (string name) {
			foreach (GameObject go in Host.scene.ToArray())
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		public static GameObject FindWithTag (string tag) { return FindGameObjectWithTag(tag); }

		public static GameObject FindGameObjectWithTag (string tag) {
			GameObject[] found = FindGameObjectsWithTag(tag);
			return found.Length > 0 ? found[0] : null;
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			// A tag that was never defined just finds nothing in this stub, whereas Unity throws
			// for an undefined tag. FindWithTag and Camera.main reach this path too.
			return Host.scene.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}
	}
}

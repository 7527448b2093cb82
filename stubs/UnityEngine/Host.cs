// Not engine API: the host side of this stand-in, which does what the engine's player would.
// It runs the frame loop, sets the mouse, touches and screen, delivers contacts, loads levels
// through a callback that builds them, holds the Resources prefabs, and keeps what was logged,
// drawn, opened and quit, for the example and the tests to read.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public static class Host {
		public sealed class Drawing {
			public readonly string Call;
			public readonly Rect Rect;
			public readonly object Content;
			public Drawing (string call, Rect rect, object content) { Call = call; Rect = rect; Content = content; }
		}

		internal const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		internal static readonly List<Object> toDestroy = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<string> sceneNames = new List<string>();
		internal static bool inFrame;
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static Action<string> buildLevel;
		static string pendingLevel;
		static int pendingIndex;
		static double fixedTime;

		public static readonly List<string> Logs = new List<string>();
		public static readonly List<string> Errors = new List<string>();
		public static readonly List<Drawing> Drawn = new List<Drawing>();
		public static string OpenedURL;
		public static bool QuitCalled;
		public static float FrameTime = 1 / 60f;

		// Everything back to its start, between runs.
		public static void Reset (int seed = 0) {
			Clear();
			resources.Clear();
			sceneNames.Clear();
			buildLevel = null;
			pendingLevel = null;
			PlayerPrefs.values.Clear();
			Time.now = Time.fixedNow = 0;
			Time.timeScale = 1;
			Time.fixedDeltaTime = 0.02f;
			fixedTime = 0;
			FrameTime = 1 / 60f;
			Input.mouse = Vector3.zero;
			Input.held = Input.down = Input.up = false;
			Input.current = new Touch[0];
			Input.multiTouchEnabled = true;
			SetScreen(800, 600);
			Physics.gravity = new Vector3(0, -9.81f, 0);
			Random.seed = seed;
			Application.loadedLevel = 0;
			Application.loadedLevelName = "";
			Logs.Clear();
			Errors.Clear();
			Drawn.Clear();
			OpenedURL = null;
			QuitCalled = false;
		}

		public static void SetScreen (int width, int height) {
			Screen.width = width;
			Screen.height = height;
		}

		// The level names by index, and what builds a level when it is loaded.
		public static void Scenes (Action<string> build, params string[] names) {
			buildLevel = build;
			sceneNames.Clear();
			sceneNames.AddRange(names);
		}

		// Loads a level now, as the engine does after a frame.
		public static void Load (string name) {
			RequestLevel(sceneNames.IndexOf(name), name);
			LoadPending();
		}

		public static void Resource (string name, Object prefab) { resources[name] = prefab; }

		// Takes a built object out of the scene, so that it is only a prefab to copy.
		public static GameObject Prefab (GameObject go) {
			scene.Remove(go);
			foreach (Transform child in go.transform) Prefab(child.gameObject);
			return go;
		}

		public static GameObject Prefab (string name) { return Prefab(new GameObject(name)); }

		public static void Press (float x, float y) { Move(x, y); Input.held = Input.down = true; }
		public static void Move (float x, float y) { Input.mouse = new Vector3(x, y, 0); }
		public static void Release () { Input.held = false; Input.up = true; }

		public static Touch Finger (float x, float y, TouchPhase phase) { return new Touch { position = new Vector2(x, y), phase = phase }; }
		public static void SetTouches (params Touch[] touches) { Input.current = touches; }

		// One contact between two objects, sent to the scripts of both: a Collision describing the
		// other object, or for OnTrigger messages the other's Collider.
		public static void Contact (GameObject a, GameObject b, string message) {
			bool trigger = message.StartsWith("OnTrigger");
			a.SendMessage(message, trigger ? (object)b.collider : new Collision(b), SendMessageOptions.DontRequireReceiver);
			b.SendMessage(message, trigger ? (object)a.collider : new Collision(a), SendMessageOptions.DontRequireReceiver);
		}

		public static void Seconds (float seconds) { Frames((int)Math.Ceiling(seconds / FrameTime - 1e-3)); }

		public static void Frames (int count) {
			for (int i = 0; i < count; i++) Frame();
		}

		static void Frame () {
			inFrame = true;
			foreach (GameObject go in Live()) go.AwakeTree();
			foreach (GameObject go in Live())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour b && b.enabled && b.awoken && !b.started && !b.destroyed) {
						b.started = true;
						Call(b, "Start");
					}
			fixedTime += FrameTime * Time.timeScale;
			while (fixedTime >= Time.fixedDeltaTime - 1e-6) {
				fixedTime -= Time.fixedDeltaTime;
				Time.inFixed = true;
				Time.fixedNow += Time.fixedDeltaTime;
				Broadcast("FixedUpdate");
				foreach (GameObject go in Live())
					if (go.rigidbody != null) go.rigidbody.Step(Time.fixedDeltaTime);
				Time.inFixed = false;
			}
			Time.now += FrameTime * Time.timeScale;
			RaycastHit hit;
			Camera cam = Camera.main;
			// Only OnMouseDown is sent, on the frame the button goes down; Unity also sends
			// OnMouseUp, OnMouseDrag and its other mouse messages.
			if (Input.down && cam != null && Physics.Raycast(cam.transform.position, cam.ScreenToWorldPoint(new Vector3(Input.mouse.x, Input.mouse.y, 1)) - cam.transform.position, out hit, 1000))
				hit.collider.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
			Broadcast("Update");
			foreach (Coroutine c in coroutines.ToArray())
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy || c.Ready && !c.Step())
					coroutines.Remove(c);
			foreach (GameObject go in Live()) {
				Animation a = go.GetComponent<Animation>();
				if (a != null && a.enabled) a.Advance(Time.deltaTime);
			}
			Broadcast("LateUpdate");
			Drawn.Clear();
			// OnGUI runs once per frame here; Unity may call it several times a frame, once for
			// each GUI event.
			Broadcast("OnGUI");
			Input.down = Input.up = false;
			foreach (Object o in toDestroy.ToArray()) DestroyNow(o);
			toDestroy.Clear();
			LoadPending();
			inFrame = false;
		}

		static List<GameObject> Live () { return scene.FindAll(go => go.activeInHierarchy && !go.pendingDestroy); }

		static void Broadcast (string method) {
			foreach (GameObject go in Live())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour b && b.enabled && b.started && !b.destroyed && !go.pendingDestroy)
						Call(b, method);
		}

		static void DestroyNow (Object o) {
			if (o.destroyed) return;
			o.destroyed = true;
			if (o is Component c) {
				c.go.components.Remove(c);
				return;
			}
			if (!(o is GameObject go)) return;
			foreach (Transform child in go.transform) DestroyNow(child.gameObject);
			go.transform.parent = null;
			foreach (Component part in go.components) part.destroyed = true;
			scene.Remove(go);
		}

		internal static void RequestLevel (int index, string name) {
			pendingIndex = index;
			pendingLevel = name;
		}

		static void LoadPending () {
			if (pendingLevel == null) return;
			Clear();
			Application.loadedLevel = pendingIndex;
			Application.loadedLevelName = pendingLevel;
			pendingLevel = null;
			inFrame = false;
			if (buildLevel != null) buildLevel(Application.loadedLevelName);
		}

		static void Clear () {
			foreach (GameObject go in scene.ToArray()) DestroyNow(go);
			toDestroy.Clear();
			coroutines.Clear();
		}

		// Calls a script's method, public or not; false when it has none. An exception is logged
		// with its stack and the caller goes on, as in the engine.
		internal static bool Call (MonoBehaviour b, string name, object value = null) {
			string key = b.GetType().FullName + "." + name;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m)) {
				for (Type t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo candidate in t.GetMethods(Flags | BindingFlags.DeclaredOnly))
						if (candidate.Name == name && candidate.GetParameters().Length <= 1) m = candidate;
				methods[key] = m;
			}
			if (m == null) return false;
			try {
				m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				LogException(e.InnerException);
			}
			return true;
		}

		internal static void LogException (Exception e) {
			Errors.Add(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		internal static Type FindType (string name) {
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				foreach (Type t in a.GetTypes())
					if (t.Name == name && typeof(Component).IsAssignableFrom(t)) return t;
			throw new ArgumentException("No script named " + name);
		}
	}
}

// Stand-in for the Unity engine, not the engine: time, input, screen, saved settings, level
// loading, resources and the log, as the scripts call them. The host drives them.
using System.Collections.Generic;

namespace UnityEngine {

	public static class Time {
		internal static float now, fixedNow;
		internal static bool inFixed;
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
		// Scaled by timeScale; inside FixedUpdate it is the fixed step.
		public static float deltaTime { get { return inFixed ? fixedDeltaTime : Host.FrameTime * timeScale; } }
		public static float time { get { return inFixed ? fixedNow : now; } }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		internal static Vector3 mouse;
		internal static bool held, down, up;
		internal static Touch[] current = new Touch[0];
		public static bool multiTouchEnabled = true;

		public static Vector3 mousePosition { get { return mouse; } }
		public static bool GetMouseButton (int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown (int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && up; }
		public static Touch[] touches { get { return (Touch[])current.Clone(); } }
		public static int touchCount { get { return current.Length; } }
		public static Touch GetTouch (int index) { return current[index]; }
	}

	public static class Screen {
		public static int width { get; internal set; }
		public static int height { get; internal set; }
	}

	// Kept in memory; a missing key reads as 0, 0f or "".
	public static class PlayerPrefs {
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt (string key) { object v; return values.TryGetValue(key, out v) && v is int i ? i : 0; }
		public static float GetFloat (string key) { object v; return values.TryGetValue(key, out v) && v is float f ? f : 0f; }
		public static string GetString (string key) { object v; return values.TryGetValue(key, out v) && v is string s ? s : ""; }
		public static void SetInt (string key, int value) { values[key] = value; }
		public static void SetFloat (string key, float value) { values[key] = value; }
		public static void SetString (string key, string value) { values[key] = value; }
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		// The level loads after the frame; its index and name come from the host's scene list.
		public static void LoadLevel (int index) { Host.RequestLevel(index, index >= 0 && index < Host.sceneNames.Count ? Host.sceneNames[index] : ""); }
		public static void LoadLevel (string name) { Host.RequestLevel(Host.sceneNames.IndexOf(name), name); }
		public static void Quit () { Host.QuitCalled = true; }
		public static void OpenURL (string url) { Host.OpenedURL = url; }
	}

	public static class Resources {
		public static Object Load (string path) { Object o; return Host.resources.TryGetValue(path, out o) ? o : null; }
	}

	public static class Debug {
		public static void Log (object message) { Host.Logs.Add("" + message); }
		public static void LogError (object message) { Host.Errors.Add("" + message); }
		public static void DrawRay (Vector3 start, Vector3 dir, Color color) { }
	}
}

// Stand-in for the Unity engine, not the engine: what would be drawn or heard is recorded, not
// drawn or played, so a caller can read it. Written from what the scripts call.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Shader : Object {
		public static Shader Find (string name) { return new Shader { name = name }; }
	}

	public class Material : Object {
		public Shader shader;
		public Color color = Color.white;
	}

	public class Renderer : Behaviour {
		public Material material = new Material();
	}

	public class TrailRenderer : Renderer {
		public float time;
	}

	public class ParticleSystem : Component {
		public float startSize = 1;
	}

	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class AnimationClip : Object {
		public WrapMode wrapMode;
	}

	public class AnimationState {
		public string name;
		public AnimationClip clip;
		public float speed = 1;
		// Advances while its clip plays.
		public float time;
	}

	public class Animation : Behaviour, IEnumerable {
		List<AnimationState> states = new List<AnimationState>();
		AnimationState playing;

		public void AddClip (AnimationClip clip, string newName) { states.Add(new AnimationState { name = newName, clip = clip }); }
		public AnimationClip GetClip (string name) { AnimationState s = this[name]; return s == null ? null : s.clip; }
		public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }
		public bool IsPlaying (string name) { return playing != null && playing.name == name; }
		public bool Play (string name) { playing = this[name] ?? playing; return playing != null; }
		public void CrossFade (string name, float fadeLength) { Play(name); }
		public IEnumerator GetEnumerator () { return states.ToArray().GetEnumerator(); }

		internal void Advance (float dt) { if (playing != null) playing.time += dt * playing.speed; }
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Font : Object { }

	// Hit-tested against a plain screen rectangle, 100 by 40 pixels, centred on the position,
	// which is a fraction of the screen.
	public class GUIElement : Behaviour {
		public bool HitTest (Vector3 screenPosition) {
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width - 50, p.y * Screen.height - 20, 100, 40).Contains(screenPosition);
		}
	}

	public class GUIText : GUIElement {
		public string text = "";
		public Color color = Color.white;
		public int fontSize;
		public Font font = new Font();
	}

	public class GUITexture : GUIElement { }

	// Each call is recorded for the frame's OnGUI, as (call, rectangle, text or texture).
	public static class GUI {
		public static void Label (Rect position, string text) { Host.Drawn.Add(new Host.Drawing("Label", position, text)); }
		public static void Box (Rect position, string text) { Host.Drawn.Add(new Host.Drawing("Box", position, text)); }
		public static void DrawTexture (Rect position, Texture image) { Host.Drawn.Add(new Host.Drawing("DrawTexture", position, image)); }
	}
}

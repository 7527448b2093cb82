/*
 * Sets up test scenes by hand with the objects and fields a loaded scene would have, and supplies
 * input helpers for presses, clicks and dashes. xUnit builds a new instance for each test, so the
 * constructor resets Host and the static Heyzap and Giftiz state before every test. Because that
 * state is shared, parallel test runs are turned off.
 */
using UnityEngine;
using Xunit;

// The engine's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds the objects a loaded scene would hold, with the fields the scene would set.
public abstract class SceneTest {
	/// <summary>
	/// The fixed-up test reset: Host, Heyzap scores and start flag, and Giftiz missions.
	/// </summary>
	protected SceneTest () {
		Host.Reset();
		Heyzap.Scores.Clear();
		Heyzap.Started = false;
		GiftizBinding.MissionsCompleted = 0;
	}

	protected static GameObject Make (string name, string tag = "Untagged", GameObject parent = null) {
		GameObject go = new GameObject(name);
		go.tag = tag;
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	protected static T Make<T> (string name, string tag = "Untagged") where T : Component {
		return Make(name, tag).AddComponent<T>();
	}

	// An object with a body that gravity leaves alone, and a collider.
	protected static GameObject Body (string name, string tag, float x = 0, float y = 0) {
		GameObject go = Make(name, tag);
		go.transform.position = new Vector3(x, y, 0);
		go.AddComponent<Rigidbody>().useGravity = false;
		go.AddComponent<Collider>();
		return go;
	}

	protected static GameObject MainCamera () {
		// Reuses a camera already tagged MainCamera, so repeated helper calls in one test add no
		// second camera.
		GameObject camera = GameObject.FindWithTag("MainCamera") ?? Make("Main Camera", "MainCamera");
		// The camera sits at z -10, so points on the plane z = 0 are 10 units in front of it.
		if (camera.GetComponent<Camera>() == null) camera.AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
		return camera;
	}

	protected static GameObject Child (Component parent, string name) {
		// Searches only direct children and returns the first with that name, or null when none
		// matches.
		foreach (Transform t in parent.transform) if (t.name == name) return t.gameObject;
		return null;
	}

	// The player with its cursors, model, slash sound and parts.
	protected static SwipeClassPc Player () {
		MainCamera();
		GameObject go = Body("Player", "Player");
		SwipeClassPc p = go.AddComponent<SwipeClassPc>();
		p.cursor = Make("cursor");
		p.cursor.AddComponent<MouseControl>();
		p.cursor2 = Make("cursor2");
		p.Angle = Make("Angle");
		p.Model = Make("Model", "Untagged", go);
		p.SlashSound = go.AddComponent<AudioSource>();
		p.ParticleCharging = Make("ParticleCharging");
		p.ParticleCharged = Make("ParticleCharged");
		SpawnParticle slash = go.AddComponent<SpawnParticle>();
		// The slash effect starts disabled. A dash turns it on.
		slash.ParticleSlash = Host.Prefab("ParticleSlash");
		slash.enabled = false;
		// The trigger parts are children of the player, so they move with it.
		foreach (string part in new[] { "Body_Trigger", "Head", "Foot" }) Make(part, "Untagged", go).AddComponent<Collider>().isTrigger = true;
		return p;
	}

	// The GameController in stage mode, with its lives text and prefabs.
	protected static GameControl Controller () {
		MainCamera();
		GameObject counter = Host.Prefab("GameCounter");
		counter.AddComponent<TimeCounter>();
		// The counter prefab is given a TimeCounter before it is registered as a resource, so
		// every copy made from it carries one.
		Host.Resource("GameCounter", counter);
		foreach (string blank in new[] { "Shield", "SoundShieldOff", "MenuClickSound" }) Host.Resource(blank, Host.Prefab(blank));
		GameControl gc = Make<GameControl>("GameController", "GameController");
		gc.LivesDisplay = Make<GUIText>("LivesDisplay");
		gc.PlayerDeadBody = Host.Prefab("PlayerDeadBody");
		gc.DeathSound = Host.Prefab("DeathSound");
		gc.BombMenuDone = Make("BombMenuDone");
		gc.SoundSlow = Make<AudioSource>("SoundSlow").gameObject;
		gc.SoundFast = Make<AudioSource>("SoundFast").gameObject;
		Make<DestroyIfLoaded>("Descriptions", "Descriptions");
		return gc;
	}

	// A swipe to the right, held until the player dashes.
	protected static void Dash (SwipeClassPc p) {
		Host.Press(400, 300);
		Host.Frames(1);
		Host.Move(600, 300);
		// Waits at most 30 frames and stops as soon as the dash begins. The release follows either
		// way.
		for (int i = 0; i < 30 && !p.Blasting; i++) Host.Frames(1);
		Host.Release();
	}

	protected static void Click (float x, float y) {
		Host.Press(x, y);
		Host.Frames(1);
		Host.Release();
		Host.Frames(1);
	}

	protected static int Count (string name) {
		// Counts only untagged objects with that exact name.
		return System.Array.FindAll(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == name).Length;
	}
}

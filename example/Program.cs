// The start: it does the host's part and no more. It builds one stage as a loaded scene would
// hold it, from the game's own classes, then plays mouse swipes that dash the player into the
// enemy, delivers each contact, and prints what the scripts did until the next level loads.
using System;
using UnityEngine;

public static class Program {

	/// <summary>
	/// Creates a named, tagged object; with a parent, its transform joins the parent's children, so
	/// moving the parent moves it by the same amount.
	/// </summary>
	static GameObject Make (string name, string tag = "Untagged", GameObject parent = null) {
		GameObject go = new GameObject(name);
		go.tag = tag;
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	public static void Main () {
		Host.Reset();
		// The callback only prints and builds nothing, so loading any other level leaves an empty
		// scene, and the Stage_01 checks in both loops below then end the run.
		Host.Scenes(level => Console.WriteLine("Level loaded: " + level + " (index " + Application.loadedLevel + ")"), "MainMenu", "Stage_01", "Stage_02");
		// Loading clears the scene, so every object below must be built after this call or the
		// load would destroy it.
		Host.Load("Stage_01");
		Host.Resource("GameCounter", Host.Prefab("GameCounter"));
		((GameObject)Resources.Load("GameCounter")).AddComponent<TimeCounter>();
		// Empty prefabs under these names, so Resources.Load returns an object for each rather
		// than null; Prefab keeps them out of the scene, so they never get frames.
		foreach (string blank in new[] { "Shield", "SoundShieldOff", "MenuClickSound" }) Host.Resource(blank, Host.Prefab(blank));

		GameObject camera = Make("Main Camera", "MainCamera");
		camera.AddComponent<Camera>();
		camera.transform.position = new Vector3(0, 0, -10);

		// Every public field here and below is set before the first frame, because Host calls
		// Start on each enabled script during its first frame.
		GameControl control = Make("GameController", "GameController").AddComponent<GameControl>();
		control.LivesDisplay = Make("Lives").AddComponent<GUIText>();
		control.PlayerDeadBody = Host.Prefab("PlayerDeadBody");
		control.DeathSound = Host.Prefab("DeathSound");
		Make("Descriptions", "Descriptions").AddComponent<DestroyIfLoaded>();

		// The stage's floor holds the player at y 0.
		GameObject player = Make("Player", "Player");
		player.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;
		player.AddComponent<Collider>();
		SwipeClassPc swipe = player.AddComponent<SwipeClassPc>();
		swipe.cursor = Make("cursor");
		swipe.cursor.AddComponent<MouseControl>();
		swipe.cursor2 = Make("cursor2");
		swipe.Angle = Make("Angle");
		swipe.Model = Make("Model", "Untagged", player);
		swipe.SlashSound = player.AddComponent<AudioSource>();
		SpawnParticle slash = player.AddComponent<SpawnParticle>();
		slash.ParticleSlash = Host.Prefab("ParticleSlash");
		// Disabled, so Host never calls its Start or Update.
		slash.enabled = false;

		GameObject enemy = Make("Enemy_Bot", "Enemy");
		enemy.transform.position = new Vector3(3, 0, 0);
		enemy.AddComponent<Rigidbody>().useGravity = false;
		enemy.AddComponent<Collider>();
		PushPlayerBack push = enemy.AddComponent<PushPlayerBack>();
		push.Health = 3;
		push.HitSound = Host.Prefab("HitSound");
		push.DeathParticle = Host.Prefab("DeathParticle");

		WinCondition win = Make("WinCondition").AddComponent<WinCondition>();
		win.LoadNextLevelGO = Make("LoadNextLevel");
		win.LoadNextLevelGO.AddComponent<LoadNextLevel>().WinSound = Host.Prefab("WinSound");
		// Inactive, so its scripts get no Awake, Start or Update until something sets it active.
		win.LoadNextLevelGO.SetActive(false);

		Host.Frames(10);
		Console.WriteLine("Stage_01: lives " + control.LivesDisplay.text + ", enemy health " + push.Health);
		bool touching = false, cleared = false;
		for (int dash = 1; dash <= 10 && Application.loadedLevelName == "Stage_01"; dash++) {
			// Press at the centre of the 800 by 600 screen that Reset sets, and hold it one frame
			// so the button-down is seen; then drag 200 pixels right.
			Host.Press(400, 300);
			Host.Frames(1);
			Host.Move(600, 300);
			for (int frame = 0; frame < 90 && Application.loadedLevelName == "Stage_01"; frame++) {
				Host.Frames(1);
				bool near = enemy != null && player != null && Vector3.Distance(player.transform.position, enemy.transform.position) < 1f;
				// Contact is sent only on the frame the two first come within 1 unit, not on every
				// frame they stay close.
				if (near && !touching) {
					Host.Contact(player, enemy, "OnCollisionEnter");
					Console.WriteLine("Dash " + dash + ": contact, blasting " + swipe.Blasting + ", enemy health " + push.Health + ", lives " + control.Lives);
				}
				touching = near;
				if (!cleared && win.canExitStage) {
					Console.WriteLine("The enemy is destroyed and the stage cleared; the next level loads in a second");
					cleared = true;
				}
				// Released after the sixth frame of each dash; the dash then runs on to 90 frames
				// before the next press.
				if (frame == 5) Host.Release();
			}
		}
		Console.WriteLine("Now on " + Application.loadedLevelName + "; errors logged: " + Host.Errors.Count);
		foreach (string error in Host.Errors) Console.WriteLine(error);
	}
}

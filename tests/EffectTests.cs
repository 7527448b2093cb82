/*
 * Exercises the screen effects, the on-screen texts, the scrolling and shaking objects, the effect
 * spawners, the toad's animation states and the bomb timer. Each test builds objects with the
 * SceneTest helpers, sets the scripts' public fields, advances Host by frames or seconds, and
 * reads positions, text, font sizes or clone counts. The texts test sets the screen size and the
 * scene list first, because the expected strings and sizes depend on both. In the menu test, Click
 * stands in for a mouse press at a screen point.
 */
using UnityEngine;
using Xunit;

// Screen effects, texts and effect spawners.
public class EffectTests : SceneTest {
	[Fact]
	public void TheDizzyCameraWandersNearItsStartUntilItStops () {
		DizzyCamera dizzy = MainCamera().AddComponent<DizzyCamera>();
		dizzy.transform.position = new Vector3(1, 2, -10);
		dizzy.widthScale = 0.5f;
		dizzy.heightScale = 0.3f;
		dizzy.isDizzy = true;
		dizzy.CoolDownTimer = 2;
		// The minimum starts high and the maximum low, so the first frame replaces both of them.
		float minX = 9, maxX = -9;
		for (int i = 0; i < 100; i++) {
			Host.Frames(1);
			Vector3 p = dizzy.transform.position;
			// With widthScale 0.5 and heightScale 0.3, each position must stay within the start
			// plus [0, 0.5] in x and plus [0, 0.3] in y.
			Assert.InRange(p.x, 1, 1.5f);
			Assert.InRange(p.y, 2, 2.3f);
			minX = System.Math.Min(minX, p.x);
			maxX = System.Math.Max(maxX, p.x);
		}
		Assert.True(maxX - minX > 0.05f);
		Host.Seconds(1);
		Assert.Equal(new Vector3(1, 2, -10).ToString(), dizzy.transform.position.ToString());
	}

	[Fact]
	public void TextsFitTheScreenGrowAndNameTheStage () {
		Host.SetScreen(1280, 720);
		string[] names = new string[29];
		for (int i = 0; i < names.Length; i++) names[i] = "Level" + i;
		Host.Scenes(null, names);
		// With scenes Level0 to Level28, level n reads as stage n − 2 of 26 with 28 − n stages
		// left. So 7 gives 5/26, 10 gives 18 and 27 gives 1, while 3 and 28 have texts of their
		// own.
		string[] expected = { "Tutorial", "LVL: 5/26", "18 Stages left", "1 Stage left", "Final Stage" };
		int[] levels = { 3, 7, 10, 27, 28 };
		for (int i = 0; i < levels.Length; i++) {
			Host.Load("Level" + levels[i]);
			GUIText text = Make<GUIText>(i == 1 ? "LevelsDetails" : "StageDescriptions");
			TextFitMyScreen fit = text.gameObject.AddComponent<TextFitMyScreen>();
			text.text = "x";
			TextFitMyScreen2 fit2 = Make<GUIText>(text.name).gameObject.AddComponent<TextFitMyScreen2>();
			Host.Frames(1);
			Assert.Equal(expected[i], text.text);
			// The second text is on an object with the same name. It stays empty only on
			// LevelsDetails, and at 1280×720 the two texts must get font sizes 40 and 55.
			Assert.Equal(i == 1 ? "" : expected[i], fit2.guiText.text);
			Assert.Equal(40, text.fontSize);
			Assert.Equal(55, fit2.guiText.fontSize);
		}
		GUIText tips = Make<GUIText>("Text_Tips");
		tips.text = "tip";
		TextFitMyScreen win = tips.gameObject.AddComponent<TextFitMyScreen>();
		win.WinGrow = true;
		TextFitMyScreen grow = Make<GUIText>("Grow").gameObject.AddComponent<TextFitMyScreen>();
		grow.Grow = true;
		TextFitMyScreen stay = Make<GUIText>("Stay").gameObject.AddComponent<TextFitMyScreen>();
		stay.Grow = stay.Stay = true;
		TextFitMyScreen2 blink = Make<GUIText>("Blink").gameObject.AddComponent<TextFitMyScreen2>();
		blink.Special = true;
		Host.Seconds(0.3f);
		Assert.Equal("", tips.text);
		// The blinking divider must be at its minimum at 0.3 s and at its maximum at 0.7 s.
		Assert.Equal(blink.DividerMin, blink.Divider);
		Host.Seconds(0.4f);
		Assert.Equal(blink.DividerMax, blink.Divider);
		Assert.True(grow.Divider < 20);
		Host.Seconds(1.2f);
		// By 1.9 s the growing text has destroyed itself, while the one with Stay set remains. The
		// win text's divider settles at exactly 13 by 2.5 s.
		Assert.True(grow == null);
		Assert.True(stay != null);
		Assert.True(win.Divider > 13);
		Host.Seconds(0.6f);
		Assert.Equal(13, win.Divider);
	}

	[Fact]
	public void TextsAndObjectsScrollShakeAndCopySize () {
		TextScrollUp text = Make<TextScrollUp>("Credits");
		text.Speed = 1;
		ObjectScrollUp rise = Make<ObjectScrollUp>("Rise");
		rise.Speed = 2;
		ObjectShake shake = Make<ObjectShake>("Shake");
		shake.ShakeValue = 2;
		shake.ShakeTimeMax = 0.5f;
		GameObject ring = Make("Ring");
		CopySize copy = Make("Copy", "Untagged", ring).AddComponent<CopySize>();
		copy.Ring = ring;
		Host.Frames(1);
		Assert.Null(copy.transform.parent);
		ring.transform.localScale = new Vector3(2, 3, 4);
		Host.Seconds(0.5f);
		// At speed 2 the rising object reaches y = 1 in 0.5 s. The shake, with value 2, is at
		// (1,1) at that point and back to x = 0 at 1 s. Precision 1 allows a rounding error at the
		// second decimal.
		Assert.Equal(0.25f + 0.5f, text.transform.position.y, 1);
		Assert.Equal(1f, rise.transform.position.y, 1);
		Assert.Equal(1f, shake.transform.position.x, 1);
		Assert.Equal(1f, shake.transform.position.y, 1);
		Assert.Equal(ring.transform.localScale.ToString(), copy.transform.localScale.ToString());
		Host.Seconds(0.5f);
		Assert.Equal(0f, shake.transform.position.x, 1);
		Host.Seconds(2);
		// After 2.5 s the credits sit exactly at 2.22.
		Assert.Equal(2.22f, text.transform.position.y);
	}

	[Fact]
	public void TheMenuModelSpinsUntilClickedAndThenTurnsBack () {
		MainCamera();
		GameObject model = Make<Collider>("Model").gameObject;
		model.transform.eulerAngles = new Vector3(0, 90, 0);
		Animation animation = model.AddComponent<Animation>();
		animation.AddClip(new AnimationClip(), "idle1");
		model.AddComponent<AutoRotateObject>();
		Host.Seconds(0.5f);
		Assert.Equal(WrapMode.Loop, animation.GetClip("idle1").wrapMode);
		Assert.True(animation.IsPlaying("idle1"));
		float turned = model.transform.eulerAngles.y - 90;
		// In half a second the model must have turned 20 to 30 degrees from its starting 90.
		Assert.InRange(turned, 20, 30);
		Click(400, 300);
		float y = model.transform.eulerAngles.y;
		Host.Seconds(0.5f);
		Assert.Equal(y, model.transform.eulerAngles.y);
		Click(400, 300);
		Host.Seconds(0.5f);
		// The first click holds the angle. After the second click it turns back by 32/30 of the
		// first turn in 0.5 s; for example, 25 degrees gives 26.7 back.
		Assert.Equal(y - turned * 32 / 30, model.transform.eulerAngles.y, 1);
	}

	[Fact]
	public void TheSwipeHintMovesOffAndStartsAgainASecondLater () {
		foreach (bool left in new[] { false, true }) {
			SwipeAnimation hint = Body("Hint", "Untagged", 1, 1).AddComponent<SwipeAnimation>();
			hint.Trail = hint.gameObject.AddComponent<TrailRenderer>();
			hint.Left = left;
			Host.Frames(2);
			// The hint starts at (1,1) and is launched at ±10 across and 15 up, with a trail time
			// of 2. After 1 s it is back at the start with the trail off, and it stays there until
			// just after 2 s.
			Assert.Equal(new Vector3(left ? -10 : 10, 15, 0).ToString(), hint.rigidbody.velocity.ToString());
			Assert.Equal(2f, hint.Trail.time);
			Host.Seconds(1);
			Assert.Equal(new Vector3(1, 1, 0).ToString(), hint.transform.position.ToString());
			Assert.Equal(0f, hint.Trail.time);
			Host.Seconds(0.9f);
			Assert.Equal(new Vector3(1, 1, 0).ToString(), hint.transform.position.ToString());
			Host.Seconds(0.2f);
			Assert.True(left ? hint.transform.position.x < 1 : hint.transform.position.x > 1);
			Assert.Equal(2f, hint.Trail.time);
		}
	}

	[Fact]
	public void EffectSpawnersSpawnAndSwitchThemselvesOff () {
		SpawnLeaf leaves = Make<SpawnLeaf>("Leaves");
		leaves.PrefabLeaf = Host.Prefab("Leaf");
		SpawnParticle slash = Make<SpawnParticle>("Slash");
		slash.ParticleSlash = Host.Prefab("ParticleSlash");
		SpawnParticle off = Make<SpawnParticle>("Off");
		off.Off = true;
		SpawnParticleDeath death = Make<SpawnParticleDeath>("Death");
		death.ParticleSpawn = Host.Prefab("Blood");
		death.Head = Make("Head");
		death.Head.transform.position = new Vector3(3, 4, 0);
		AudioSource sound = Make<AudioSource>("Sound");
		sound.Play();
		sound.gameObject.AddComponent<TurnOffWhenDone>();
		// After three frames there is one leaf with y between -6 and 9.5, and one slash. The slash
		// and death spawners must have disabled themselves, and the blood must sit at the head's
		// (3,4,0).
		Host.Frames(3);
		Assert.Equal(1, Count("Leaf(Clone)"));
		Assert.InRange(GameObject.Find("Leaf(Clone)").transform.position.y, -6, 9.5f);
		Assert.Equal(1, Count("ParticleSlash(Clone)"));
		Assert.False(slash.enabled || death.enabled);
		Assert.Equal(new Vector3(3, 4, 0).ToString(), GameObject.Find("Blood(Clone)").transform.position.ToString());
		Assert.True(sound != null);
		// The stub's AudioSource reports isPlaying only through Play and Stop, so the sound object
		// must last until Stop and be gone a frame after it.
		sound.Stop();
		Host.Frames(1);
		Assert.True(sound == null);
		Assert.InRange(leaves.TimerValue, 0.8f, 2.5f);
		// No second leaf may appear 0.1 s before TimerValue, and one must appear within 0.05 s
		// after it. The slash spawner never spawns again.
		Host.Seconds(leaves.TimerValue - 0.1f);
		Assert.Equal(1, Count("Leaf(Clone)"));
		Host.Seconds(0.15f);
		Assert.Equal(2, Count("Leaf(Clone)"));
		Assert.Equal(1, Count("ParticleSlash(Clone)"));
	}

	[Fact]
	public void TheToadsStatesCrossFadeAtTheirSpeeds () {
		Animation animation = Make<Animation>("Toad");
		foreach (string clip in new[] { "Toad_Stomping", "Toad_Shooting", "Toad_Jumping" }) animation.AddClip(new AnimationClip(), clip);
		ToadAnimationStates toad = animation.gameObject.AddComponent<ToadAnimationStates>();
		toad.AnimationSpeed = 2;
		toad.Stomp = true;
		Host.Frames(1);
		// The stub's CrossFade simply plays the named state, so IsPlaying tells which state was
		// started last.
		Assert.True(animation.IsPlaying("Toad_Stomping"));
		Assert.Equal(2f, animation["Toad_Stomping"].speed);
		Assert.Equal(0f, animation["Toad_Jumping"].speed);
		toad.SendMessage("ShootNow");
		// ShootNow must have the shooting state playing, with Shoot set, by 2.4 s, and Shoot must
		// be cleared by 2.6 s. JumpNow sets the jumping state's speed to 3, and 0.7 s later Jump
		// is off and that speed is back to 0.
		Host.Seconds(2.4f);
		Assert.True(animation.IsPlaying("Toad_Shooting") && toad.Shoot);
		Host.Seconds(0.2f);
		Assert.False(toad.Shoot);
		toad.SendMessage("JumpNow");
		Host.Frames(1);
		Assert.True(animation.IsPlaying("Toad_Jumping"));
		Assert.Equal(3f, animation["Toad_Jumping"].speed);
		Host.Seconds(0.7f);
		Assert.False(toad.Jump);
		Assert.Equal(0f, animation["Toad_Jumping"].speed);
	}

	[Fact]
	public void BombConditionCountsTheSeconds () {
		Bomb_Condition bomb = Make<Bomb_Condition>("Bomb");
		Host.Seconds(1.5f);
		// After 1.5 s the bomb's timer must read 1.5, compared to two decimals.
		Assert.Equal(1.5f, bomb.BombTimer, 2);
	}
}

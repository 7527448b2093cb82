/*
 * Checks stage clearing, the portal and the level exit, the next-level and waited transitions, the
 * start countdown, the tutorial and swipe guides, and objects that act on load. Levels registers
 * the scenes with a callback that stores each requested scene name in built, loads the given
 * level, and then clears built. As a result, built stays null until a component asks for a load.
 * Timed checks pin down when a transition fires by asserting null just before it and the expected
 * name just after.
 */
using UnityEngine;
using Xunit;

// Level flow and the start screens.
public class FlowTests : SceneTest {
	/// <summary>
	/// Name of the last scene requested through the host since Levels ran; null means no load yet.
	/// </summary>
	string built;

	void Levels (string level) {
		Host.Scenes(name => built = name, "MainMenu", "Stage_03", "Stage_04", "Stage_05");
		Host.Load(level);
		// Cleared after the load so that Levels' own load is not mistaken for a transition.
		built = null;
	}

	[Fact]
	public void ClearingTheStageOpensTheWayOnceTheLastEnemyIsGone () {
		Levels("Stage_04");
		GameObject enemy = Make("Bat", "Enemy");
		GameObject rock = Make("Rock", "DestroyMe");
		WinCondition win = Make<WinCondition>("Win");
		win.LoadNextLevelGO = Make("LoadNextLevel");
		win.LoadNextLevelGO.SetActive(false);
		// While an object tagged Enemy exists, two frames leave both the DestroyMe rock and the
		// exit object as they were.
		Host.Frames(2);
		Assert.True(rock != null);
		Assert.False(win.LoadNextLevelGO.activeSelf);
		Object.Destroy(enemy);
		// Three frames after the last enemy goes, the rock is destroyed, the exit object is
		// active, and one Giftiz mission is counted.
		Host.Frames(3);
		Assert.True(rock == null);
		Assert.True(win.LoadNextLevelGO.activeSelf);
		Assert.Equal(1, GiftizBinding.MissionsCompleted);
		win.LoadNextLevelGO.SetActive(false);
		rock = Make("Rock", "DestroyMe");
		// With win disabled, a WinStage message still removes DestroyMe objects and turns the exit
		// object on.
		win.enabled = false;
		win.SendMessage("WinStage");
		Host.Frames(1);
		Assert.True(rock == null);
		Assert.True(win.LoadNextLevelGO.activeSelf);
		WinCondition manual = Make<WinCondition>("Manual");
		manual.Manual = true;
		manual.AutoPosition = false;
		manual.LevelClearObject = Host.Prefab("Portal");
		// With no enemies left, a Manual WinCondition with AutoPosition off spawns exactly one
		// LevelClearObject, parented to itself at (9.3, 2.9, 0).
		Host.Frames(3);
		Assert.Equal(1, Count("Portal(Clone)"));
		GameObject portal = GameObject.Find("Portal(Clone)");
		Assert.Equal(manual.transform, portal.transform.parent);
		Assert.Equal(new Vector3(9.3f, 2.9f, 0).ToString(), portal.transform.position.ToString());
	}

	[Fact]
	public void ThePortalWinsTheStageAfterHalfASecond () {
		WinCondition win = Make<WinCondition>("Win");
		win.LoadNextLevelGO = Make("LoadNextLevel");
		Make("Bat", "Enemy");
		GameObject portal = Make("Portal", "Untagged", win.gameObject);
		portal.AddComponent<Collider>().isTrigger = true;
		portal.AddComponent<LevelCleared>();
		GameObject body = Make<Collider>("Body_Trigger").gameObject;
		Host.Frames(1);
		// The bat tagged Enemy keeps the win condition from finishing by itself, so only the
		// portal can turn the exit object back on.
		win.LoadNextLevelGO.SetActive(false);
		Host.Contact(portal, body, "OnTriggerEnter");
		Assert.False(win.LoadNextLevelGO.activeSelf);
		// A Body_Trigger contact wins the stage only once half a second has passed.
		Host.Seconds(0.5f);
		Host.Contact(portal, body, "OnTriggerEnter");
		Assert.True(win.LoadNextLevelGO.activeSelf);
	}

	[Fact]
	public void LoadNextLevelHoldsThePlayerThenSavesAndLoadsTheNextLevel () {
		// The loop runs once as an ordinary level and once as LastLevel with NoSound. Both passes
		// load Stage_04; they differ only in the win sound and in GameStatus.
		foreach (bool last in new[] { false, true }) {
			Levels("Stage_03");
			PlayerPrefs.SetInt("RetryCount", 1);
			PlayerPrefs.SetString("GameStatus", "GameBegun");
			TimeCounter counter = Make<TimeCounter>("GameCounter(Clone)");
			SwipeClassPc p = Player();
			LoadNextLevel next = Make<LoadNextLevel>("LoadNextLevel");
			next.WinSound = Host.Prefab("WinSound");
			next.LastLevel = last;
			next.NoSound = last;
			Host.Frames(1);
			Assert.Equal(last ? 0 : 1, Count("WinSound(Clone)"));
			Host.Seconds(0.15f);
			// The velocity is set 0.15 seconds in, so the next frame shows LoadNextLevel zeroing
			// it and keeping CanMove false.
			p.rigidbody.velocity = new Vector3(5, 5, 0);
			Host.Frames(1);
			Assert.False(p.CanMove);
			Assert.Equal(Vector3.zero.ToString(), p.rigidbody.velocity.ToString());
			Host.Seconds(0.8f);
			// About 0.95 seconds plus two frames in, nothing has loaded yet; another 0.1 seconds
			// brings the load.
			Assert.Null(built);
			Host.Seconds(0.1f);
			Assert.Equal("Stage_04", built);
			// The load resets RetryCount from 1 to 0 and saves more than 0.9 seconds of play time.
			// Only LastLevel sets GameStatus back to NewGame.
			Assert.Equal(0, PlayerPrefs.GetInt("RetryCount"));
			Assert.True(PlayerPrefs.GetFloat("Seconds") > 0.9f);
			Assert.Equal(last ? "NewGame" : "GameBegun", PlayerPrefs.GetString("GameStatus"));
		}
	}

	[Fact]
	public void TheLevelExitOpensOnActivate () {
		Levels("Stage_03");
		GameObject exit = Make<ParticleSystem>("Exit").gameObject;
		exit.AddComponent<Renderer>();
		exit.AddComponent<LevelExit>();
		GameObject player = Make("Player", "Player");
		// A collision before Activate loads nothing. After Activate, the exit's renderer is hidden
		// and the same collision loads Stage_04.
		Host.Contact(exit, player, "OnCollisionEnter");
		Host.Frames(1);
		Assert.Null(built);
		exit.SendMessage("Activate");
		Assert.False(exit.renderer.enabled);
		Host.Contact(exit, player, "OnCollisionEnter");
		Host.Frames(1);
		Assert.Equal("Stage_04", built);
	}

	[Theory]
	[InlineData(true, false, "Stage_05")]
	[InlineData(false, true, "MainMenu")]
	[InlineData(false, false, "Stage_03")]
	public void WaitTransitionLoadsHalfASecondAfterARelease (bool next, bool menu, string level) {
		// From Stage_04, LoadNext leads to Stage_05 and LoadMenu leads to MainMenu. With neither
		// set, the level saved in LevelLeft, Stage_03, is loaded.
		Levels("Stage_04");
		PlayerPrefs.SetString("LevelLeft", "Stage_03");
		TimeCounter counter = Make<TimeCounter>("GameCounter");
		WaitTransition wait = Make<WaitTransition>("Wait");
		wait.TouchLoad = true;
		wait.LoadNext = next;
		wait.LoadMenu = menu;
		// The first click brings no load within a second. The second click brings the load between
		// 0.45 and 0.55 seconds later, and the elapsed time is saved in Seconds.
		Click(400, 300);
		Host.Seconds(1);
		Assert.Null(built);
		Click(400, 300);
		Host.Seconds(0.45f);
		Assert.Null(built);
		Host.Seconds(0.1f);
		Assert.Equal(level, built);
		Assert.True(PlayerPrefs.GetFloat("Seconds") > 1);
	}

	/// <summary>
	/// Builds a ScreenStartFade with a 3-second Timer, active Menus, an inactive Guide and a
	/// countdown parented under the fade, plus a TipsOverlay object that the first frame removes.
	/// </summary>
	static ScreenStartFade Fade () {
		ScreenStartFade fade = Make<ScreenStartFade>("Fade");
		fade.Timer = 3;
		fade.Menus = Make("Menus");
		fade.Guide = Make("Guide");
		fade.Guide.SetActive(false);
		fade.TextCountDown = Make<GUIText>("CountDown");
		fade.TextCountDown.transform.parent = fade.transform;
		Make("TipsOverlay");
		return fade;
	}

	[Fact]
	public void TheStartCountdownHoldsEverythingThenLetsGo () {
		SwipeClassPc p = Player();
		RotateMe enemy = Make<RotateMe>("Enemy");
		enemy.tag = "Enemy";
		enemy.RotateSpeed = 1;
		EnemySpawner spawner = Make<EnemySpawner>("Crystal");
		spawner.tag = "Spawner";
		ScreenStartFade fade = Fade();
		// After one frame, the countdown holds the player, the spawner and the rotating enemy,
		// hides the menus and shows "3".
		Host.Frames(1);
		Assert.False(fade.Menus.activeSelf);
		Assert.Null(GameObject.Find("TipsOverlay"));
		Assert.False(p.CanMove);
		Assert.True(spawner.Freeze);
		Assert.Equal(0f, enemy.transform.eulerAngles.y);
		Assert.Equal("3", fade.TextCountDown.text);
		Host.Seconds(0.6f);
		Assert.Equal("2", fade.TextCountDown.text);
		// At 1.8 seconds the text reads "1" and the player is still held; by 2.3 seconds
		// everything is released and the fade is destroyed.
		Host.Seconds(1.2f);
		Assert.Equal("1", fade.TextCountDown.text);
		Assert.False(p.CanMove);
		Host.Seconds(0.5f);
		Assert.True(p.CanMove);
		Assert.False(spawner.Freeze);
		Assert.True(fade.Menus.activeSelf && fade.Guide.activeSelf);
		Assert.True(fade == null);
		// A drag of 30 by 40 pixels during the countdown removes the fade and shows the menus.
		// With GuideLevel set, the fade stays and the menus remain hidden.
		foreach (bool guideLevel in new[] { false, true }) {
			fade = Fade();
			fade.GuideLevel = guideLevel;
			Host.Frames(1);
			Host.Press(400, 300);
			Host.Frames(1);
			Host.Move(430, 340);
			Host.Frames(2);
			Host.Release();
			Assert.Equal(guideLevel, fade != null);
			Assert.Equal(!guideLevel, fade.Menus.activeSelf);
		}
		// The fade still left is the GuideLevel one. While it is paused, three seconds pass
		// without freeing the player, and the countdown text stays hidden until UnPauseMe.
		fade.SendMessage("PauseMe");
		Host.Seconds(3);
		Assert.False(p.CanMove);
		Assert.False(fade.TextCountDown.enabled);
		fade.SendMessage("UnPauseMe");
		Host.Frames(1);
		Assert.True(fade.TextCountDown.enabled);
	}

	[Fact]
	public void TheTutorialPauseHoldsUntilAPressAfterASecondOrWhenDone () {
		for (int done = 0; done < 2; done++) {
			Host.Reset();
			// FrameTime is set after each reset, so both passes step in frames of 0.02 seconds.
			Host.FrameTime = 0.02f;
			if (done == 1) PlayerPrefs.SetString("Tutorial1", "Done");
			SwipeClassPc p = Player();
			ScreenStartFade fade = Make<ScreenStartFade>("Fade");
			fade.Tutorial = true;
			fade.Menus = Make("Menus");
			fade.TextCountDown = Make<GUIText>("CountDown");
			StayOff stay = Make<StayOff>("StayOff");
			stay.Target = fade.gameObject;
			stay.STAYOFF = Make("Hint");
			stay.ResumeThese.Add(Make("Tip"));
			stay.ResumeThese[0].SetActive(false);
			Host.Frames(2);
			Assert.Equal(done == 0, !fade.IsUsable);
			Assert.Equal(done == 1, stay == null);
			Assert.Equal(done == 1, stay.ResumeThese[0].activeSelf);
			// With Tutorial1 saved as Done, the pause is skipped: StayOff is gone and its tip is
			// active after two frames, so the second pass ends here.
			if (done == 1) return;
			Assert.Equal(RigidbodyConstraints.FreezeAll, p.rigidbody.constraints);
			// A click before a second has passed keeps the pause. The click after one second ends
			// it and saves Tutorial1 as Done.
			Click(400, 300);
			Assert.True(stay != null);
			Host.Seconds(1);
			Click(400, 300);
			Assert.True(stay == null);
			Assert.True(fade.IsUsable);
			Assert.True(stay.ResumeThese[0].activeSelf);
			Assert.Equal("Done", PlayerPrefs.GetString("Tutorial1"));
		}
	}

	[Fact]
	public void SwipeGuideHoldsEveryoneUntilASwipeThenShowsTheMenus () {
		SwipeClassPc p = Player();
		SwipeGuide guide = Make<SwipeGuide>("Guide");
		guide.Menus = Make("Menus");
		EnemySpawner spawner = Make<EnemySpawner>("Crystal");
		spawner.tag = "Spawner";
		Host.Frames(2);
		Assert.False(guide.Menus.activeSelf);
		Assert.True(spawner.Freeze);
		Host.Press(400, 300);
		Host.Frames(1);
		// A vertical drag of 150 pixels counts as the swipe. It shows the menus, frees the spawner
		// and leaves the player free to move except along Z and in rotation.
		Host.Move(400, 450);
		Host.Frames(1);
		Assert.True(guide.Menus.activeSelf);
		Assert.False(spawner.Freeze);
		Assert.Equal(RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionZ, p.rigidbody.constraints);
	}

	[Fact]
	public void OnLoadObjectsRemoveThemselvesOrOthersAndCount () {
		DestroyIfLoaded stage = Make<DestroyIfLoaded>("StageDescriptions");
		Host.Frames(1);
		// One frame places StageDescriptions at height 1.3, and an AddCount message raises
		// RetryCount to 1.
		Assert.Equal(1.3f, stage.transform.position.y);
		stage.SendMessage("AddCount");
		Assert.Equal(1, PlayerPrefs.GetInt("RetryCount"));
		stage = Make<DestroyIfLoaded>("StageDescriptions");
		DestroyOnLoad remover = Make<DestroyOnLoad>("Remover");
		remover.DestroyThis = Make("Old");
		Make<GiftizCleared>("Giftiz");
		// A second DestroyIfLoaded, made while the first still exists, is gone after a frame.
		// DestroyOnLoad removes its target in the same frame, and GiftizCleared counts one
		// mission.
		Host.Frames(1);
		Assert.True(stage == null && remover.DestroyThis == null);
		Assert.Equal(1, GiftizBinding.MissionsCompleted);
	}

	[Theory]
	[InlineData(0.1f, true)]
	[InlineData(1 / 60f, false)]
	public void FpsDeleterRemovesDetailOnlyOnASlowDevice (float frameTime, bool deleted) {
		Host.FrameTime = frameTime;
		FPSDELETER fps = Make<FPSDELETER>("FPS");
		fps.DeleteThese.Add(Make("Grass"));
		// At 0.1 seconds a frame, which is 10 frames per second, the grass is removed between 2.9
		// and 4.9 seconds; at 60 frames per second it stays.
		Host.Seconds(2.9f);
		Assert.True(fps.DeleteThese[0] != null);
		Host.Seconds(2);
		Assert.Equal(deleted, fps.DeleteThese[0] == null);
	}
}

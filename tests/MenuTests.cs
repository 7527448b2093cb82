/*
 * Drives the menu, end-screen, leaderboard and pause scripts with simulated presses and frames.
 * Each test then checks the colours, saved PlayerPrefs, loaded levels and posted scores that
 * result. Buttons are placed at viewport positions, and press points line up with them: screen x
 * 160, 400 and 640 hit viewport x 0.2, 0.5 and 0.8, and (720, 540) hits (0.9, 0.9). The helpers
 * rely on the per-test reset in SceneTest, and loops that rebuild a scene call Host.Reset
 * themselves.
 */
using UnityEngine;
using Xunit;

// Menus, buttons and screens, clicked as a player would.
public class MenuTests : SceneTest {
	/// <summary>
	/// Builds a clickable button at viewport (x, 0.5) with GUIText and GUITexture, and returns the
	/// added script. Each call creates a new parent object named parent, so the button is never
	/// shared with an earlier one.
	/// </summary>
	static T Button<T> (string parent = "Panel", float x = 0.5f) where T : Component {
		GameObject go = Make("Button", "Untagged", Make(parent));
		go.transform.position = new Vector3(x, 0.5f, 0);
		go.AddComponent<GUIText>();
		go.AddComponent<GUITexture>();
		return go.AddComponent<T>();
	}

	/// <summary>
	/// Registers the MainMenu and Stage_01 scenes and the click-sound resource the button spawns,
	/// then adds a main-menu button under Panel. The one frame lets its start-up code run before
	/// the test clicks.
	/// </summary>
	static MenuScript Menu (Menus button) {
		Host.Scenes(null, "MainMenu", "Stage_01");
		Host.Resource("MenuClickSound", Host.Prefab("MenuClickSound"));
		MenuScript m = Button<MenuScript>();
		m.MenuButton = button;
		Host.Frames(1);
		return m;
	}

	[Theory]
	[InlineData(Menus.NewGame, "Stage_01")]
	[InlineData(Menus.Continue, "Stage_05")]
	[InlineData(Menus.SurvivalMode, "Bomb_Mode")]
	[InlineData(Menus.TimeAttackMode, "TimeAttack_Mode")]
	public void AMainMenuClickLoadsItsLevelAfterTheWait (Menus button, string level) {
		// A begun game with a saved level of Stage_05 is what lets Continue load that level.
		PlayerPrefs.SetString("GameStatus", "GameBegun");
		PlayerPrefs.SetString("LevelName", "Stage_05");
		MenuScript m = Menu(button);
		// The half time scale shows that the click puts the game back to normal speed, which is
		// checked below.
		Time.timeScale = 0.5f;
		Host.Press(400, 300);
		Host.Frames(1);
		// The text is grey while the press is held and turns white again on release.
		Assert.Equal(Color.grey, m.guiText.color);
		Host.Release();
		Host.Frames(1);
		Assert.Equal(Color.white, m.guiText.color);
		Assert.Equal(1f, Time.timeScale);
		Assert.NotNull(GameObject.Find("MenuClickSound(Clone)"));
		// The level loads between 0.4 and 0.6 seconds after the release, not on the click itself.
		Host.Seconds(0.4f);
		Assert.Equal("", Application.loadedLevelName);
		Host.Seconds(0.2f);
		Assert.Equal(level, Application.loadedLevelName);
		// Only NewGame resets progress, restoring 100 lives, the tutorial flag and the play-time
		// seconds.
		if (button == Menus.NewGame) {
			Assert.Equal(100, PlayerPrefs.GetInt("LivesData"));
			Assert.Equal("NotDone", PlayerPrefs.GetString("Tutorial1"));
			Assert.Equal("", PlayerPrefs.GetString("BatHelp"));
			Assert.Equal(0f, PlayerPrefs.GetFloat("Seconds"));
		}
		// Both Mode levels mark the bomb menu as not yet seen.
		if (level.EndsWith("Mode")) Assert.Equal("HasNotBeenSeen", PlayerPrefs.GetString("BombMenu"));
	}

	[Fact]
	public void ContinueWithoutABegunGameIsGreyAndLoadsNothing () {
		// Any status other than a begun game leaves Continue disabled.
		PlayerPrefs.SetString("GameStatus", "NewGame");
		MenuScript m = Menu(Menus.Continue);
		Click(400, 300);
		Host.Seconds(1);
		Assert.Equal(Color.grey, m.guiText.color);
		Assert.Equal("", Application.loadedLevelName);
	}

	[Fact]
	public void QuitPurchaseAndTheSubMenus () {
		// Quit and Purchase act after the same delay as the level loads, so 0.6 seconds is waited
		// before checking the host.
		Menu(Menus.Quit);
		Click(400, 300);
		Host.Seconds(0.6f);
		Assert.True(Host.QuitCalled);
		Menu(Menus.Purchase);
		Click(400, 300);
		Host.Seconds(0.6f);
		Assert.Equal("market://details?id=com.Burst", Host.OpenedURL);
		foreach (Menus button in new[] { Menus.GameMode, Menus.StoryMode, Menus.Back }) {
			// Each pass rebuilds the scene, so an earlier pass leaves no object or flag behind.
			Host.Reset();
			MenuScript m = Menu(button);
			m.GameModeMenu = Make("GameModeMenu");
			m.StoryModeMenu = Make("StoryModeMenu");
			m.MainMenuGameObject = Make("MainMenu");
			foreach (GameObject menu in new[] { m.GameModeMenu, m.StoryModeMenu, m.MainMenuGameObject }) menu.SetActive(false);
			Click(400, 300);
			Host.Seconds(0.6f);
			// A sub-menu button hides its own parent panel and shows only the menu it targets,
			// with Back going to the main menu.
			Assert.False(m.transform.parent.gameObject.activeSelf);
			Assert.True((button == Menus.GameMode ? m.GameModeMenu : button == Menus.StoryMode ? m.StoryModeMenu : m.MainMenuGameObject).activeSelf);
		}
	}

	[Fact]
	public void EndMenuRetryAndScoreButtons () {
		string built = null;
		Host.Scenes(level => built = level, "MainMenu", "Stage_01", "Stage_02");
		Host.Load("Stage_02");
		// Cleared after the first load so that only builds caused by the buttons are recorded.
		built = null;
		PlayerPrefs.SetFloat("BombBestTime", 12.3456f);
		PlayerPrefs.SetInt("PointsBestScore", 42);
		PlayerPrefs.SetInt("Minutes", 3);
		ButtonMenu retry = Button<ButtonMenu>("Buttons", 0.2f);
		retry.MenuButton = Menus.Retry;
		ButtonMenu bomb = Button<ButtonMenu>("Panel", 0.5f);
		bomb.MenuButton = Menus.SubmitBombTime;
		ButtonMenu points = Button<ButtonMenu>("Panel", 0.8f);
		points.MenuButton = Menus.SubmitTimeAttackPoints;
		Host.Frames(1);
		// Only the button under a parent named Buttons gains the text-fitting component.
		Assert.NotNull(retry.GetComponent<TextFitMyScreen2>());
		Assert.Null(bomb.GetComponent<TextFitMyScreen2>());
		Click(400, 300);
		Click(640, 300);
		Assert.True(Heyzap.Started);
		// A best time of 12.3456 is posted as score 12 with the label "12.35". The points board
		// gets 42 for both score and label.
		Assert.Equal(new[] { new System.Collections.Generic.KeyValuePair<int, string>(12, "12.35") }, Heyzap.Scores["LtG"]);
		Assert.Equal(new[] { new System.Collections.Generic.KeyValuePair<int, string>(42, "42") }, Heyzap.Scores["Lh3"]);
		// Retry rebuilds the level that is currently loaded, Stage_02.
		Click(160, 300);
		Assert.Equal("Stage_02", built);
		ButtonMenu menu = Button<ButtonMenu>();
		// An end-level button returns to MainMenu and resets the game status, minutes and
		// bomb-menu flag.
		menu.EndLevel = true;
		Click(400, 300);
		Assert.Equal("MainMenu", built);
		Assert.Equal("NewGame", PlayerPrefs.GetString("GameStatus"));
		Assert.Equal(0, PlayerPrefs.GetInt("Minutes"));
		Assert.Equal("HasNotBeenSeen", PlayerPrefs.GetString("BombMenu"));
	}

	[Fact]
	public void CheckInSubmitsPlayTimeAndLivesAndLeaderboardsStartsHeyzap () {
		PlayerPrefs.SetInt("LivesData", 97);
		PlayerPrefs.SetInt("Hours", 1);
		PlayerPrefs.SetInt("Minutes", 2);
		PlayerPrefs.SetFloat("Seconds", 75.5f);
		// Leaderboards starts Heyzap within its first frame, before any click.
		Button<Leaderboards>();
		Host.Frames(1);
		Assert.True(Heyzap.Started);
		Button<CheckIn>().MenuButton = Menus.SubmitLives;
		Click(400, 300);
		// From 1 hour, 2 minutes and 75.5 seconds, the score is expected to be 63 and the label
		// "1:2:75", with the seconds cut to whole numbers.
		Assert.Equal(63, Heyzap.Scores["LtC"][0].Key);
		Assert.Equal("1:2:75", Heyzap.Scores["LtC"][0].Value);
		Assert.Equal(new System.Collections.Generic.KeyValuePair<int, string>(97, "Lives Left: 97"), Heyzap.Scores["LtS"][0]);
	}
}

public class PauseTests : SceneTest {
	[Fact]
	public void APressPausesAndResumesAndButtonResumeAndThePlayersDeathEndThePause () {
		// Pausing checks the spawner, the player and an enemy spinner together.
		SwipeClassPc p = Player();
		GameObject enemy = Body("Enemy", "Enemy");
		RotateMe turn = enemy.AddComponent<RotateMe>();
		turn.RotateSpeed = 2;
		EnemySpawner spawner = Body("Crystal", "Spawner").AddComponent<EnemySpawner>();
		PauseMenuScript pause = Make<PauseMenuScript>("Pause");
		// The pause button sits at viewport (0.9, 0.9), which the press at (720, 540) hits.
		pause.gameObject.AddComponent<GUITexture>().transform.position = new Vector3(0.9f, 0.9f, 0);
		pause.MenuBox = Make("MenuBox");
		GameObject resume = Make("Resume", "Untagged", pause.MenuBox);
		resume.transform.position = new Vector3(0.5f, 0.5f, 0);
		resume.AddComponent<GUIText>();
		resume.AddComponent<ButtonResume>().PauseMenu = pause.gameObject;
		// Each pass pauses the game and then leaves the pause another way: pressing again,
		// clicking Resume, or destroying the player.
		for (int i = 0; i < 3; i++) {
			Host.Frames(1);
			Host.Press(720, 540);
			Host.Frames(2);
			Host.Release();
			Assert.True(pause.IsPaused);
			Assert.Equal(0f, Time.timeScale);
			Assert.True(spawner.Freeze);
			Assert.False(p.CanMove);
			Assert.True(pause.MenuBox.activeSelf);
			float angle = enemy.transform.eulerAngles.y;
			// Time scale is forced back to 1 here, and the angle still holds, so the pause stops
			// RotateMe on its own and not only through time scale.
			Time.timeScale = 1;
			Host.Frames(3);
			Assert.Equal(angle, enemy.transform.eulerAngles.y);
			if (i == 0) {
				Host.Press(720, 540);
				Host.Frames(2);
			} else if (i == 1) {
				Click(400, 300);
				Host.Frames(1);
			} else {
				// When the player is destroyed, the pause ends within two frames.
				Object.Destroy(p.gameObject);
				Host.Frames(2);
				Assert.False(pause.IsPaused);
				Assert.Equal(1f, Time.timeScale);
				Assert.False(pause.MenuBox.activeSelf);
				return;
			}
			Assert.False(pause.IsPaused);
			Assert.Equal(1f, Time.timeScale);
			Assert.False(spawner.Freeze);
			Assert.True(p.CanMove);
			Assert.False(pause.MenuBox.activeSelf);
			Host.Frames(3);
			// After resuming, the enemy turns again.
			Assert.NotEqual(angle, enemy.transform.eulerAngles.y);
		}
	}

	[Fact]
	public void ButtonResumeNewStartsTheSurvivalGameOnAClickOrOnceSeen () {
		// The first pass needs a click to start the survival game. The second starts on its own
		// because BombMenu is already saved as seen.
		for (int seen = 0; seen < 2; seen++) {
			Host.Reset();
			if (seen == 1) PlayerPrefs.SetString("BombMenu", "HasBeenSeen");
			GameControl gc = Controller();
			gc.BombControl = true;
			SwipeClassPc p = Player();
			p.CanMove = seen == 1;
			GameObject pauseMenu = Make("PauseMenu");
			GameObject hidden = Make("Timer");
			hidden.SetActive(false);
			GameObject button = Make("Start", "Untagged", pauseMenu);
			button.transform.position = new Vector3(0.5f, 0.5f, 0);
			button.AddComponent<GUIText>();
			ButtonResumeNew start = button.AddComponent<ButtonResumeNew>();
			start.PauseMenu = pauseMenu;
			start.ResumeThese = new System.Collections.Generic.List<GameObject> { hidden };
			Host.Frames(2);
			Assert.Equal(seen == 1, gc.Started);
			if (seen == 0) Click(400, 300);
			Assert.True(gc.Started);
			Assert.True(p.CanMove);
			Assert.True(hidden.activeSelf);
			Assert.False(pauseMenu.activeSelf);
			// Either way of starting saves the bomb menu as seen.
			Assert.Equal("HasBeenSeen", PlayerPrefs.GetString("BombMenu"));
		}
	}
}

/*
 * Exercises GameControl in three modes: stage play with saved lives and a shield, survival under
 * BombControl with a rising timer and best time, and time attack with a 60-second clock and best
 * score. It also covers the text and time-keeping components that read those values. Stage
 * registers the scenes with a callback that records each requested load in built and loads a
 * level. It then seeds LivesData, places the player at (2, 3, 0) and runs one frame. The survival
 * and time-attack tests skip Stage and set Started themselves to run their clocks.
 */
using UnityEngine;
using Xunit;

// The stage, survival and time-attack modes of GameControl, its shield and the play time.
public class GameModeTests : SceneTest {
	string built;

	GameControl Stage (string level, int lives) {
		Host.Scenes(name => built = name, "MainMenu", "Intro", "Tutorial", "Stage_01", "Stage_02", "GameOver");
		Host.Load(level);
		// A lives count of 0 leaves LivesData unset, which the first assertion reads as 100 lives.
		if (lives > 0) PlayerPrefs.SetInt("LivesData", lives);
		GameControl gc = Controller();
		Player().transform.position = new Vector3(2, 3, 0);
		Host.Frames(1);
		return gc;
	}

	[Fact]
	public void StageModeStartsFromTheSavedLivesAndAHitCostsOneLifeAndReloads () {
		Assert.Equal(100, Stage("Stage_02", 0).Lives);
		// Stage_01 does not start even with saved lives, while Stage_02 does.
		Assert.False(Stage("Stage_01", 5).Started);
		GameControl gc = Stage("Stage_02", 5);
		Assert.True(gc.Started);
		Assert.Equal("5", gc.LivesDisplay.text);
		Assert.Equal("Stage_02", PlayerPrefs.GetString("LevelName"));
		Assert.NotNull(GameObject.Find("GameCounter(Clone)").GetComponent<TimeCounter>());
		Assert.NotNull(GameObject.Find("Shield(Clone)"));
		built = null;
		// Two DeductLife messages in the same frame cost only one life, 5 becoming 4. They still
		// produce two death sounds but only one retry.
		gc.SendMessage("DeductLife");
		gc.SendMessage("DeductLife");
		Host.Frames(1);
		Assert.Equal(4, gc.Lives);
		Assert.Equal(4, PlayerPrefs.GetInt("LivesData"));
		Assert.Equal("4", gc.LivesDisplay.text);
		Assert.Null(GameObject.FindWithTag("Player"));
		Assert.Equal(new Vector3(2, 3, 0).ToString(), GameObject.Find("PlayerDeadBody(Clone)").transform.position.ToString());
		Assert.Equal(2, Count("DeathSound(Clone)"));
		Assert.Equal(1, PlayerPrefs.GetInt("RetryCount"));
		// The same stage reloads between 0.9 and 1.1 seconds after the death, with the play time
		// saved.
		Host.Seconds(0.9f);
		Assert.Null(built);
		Host.Seconds(0.2f);
		Assert.Equal("Stage_02", built);
		Assert.True(PlayerPrefs.GetFloat("Seconds") > 0);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TheLastLifeEndsTheGame () {
		GameControl gc = Stage("Stage_02", 1);
		// On the last life the death loads GameOver at once, sets GameStatus to NewGame and resets
		// LivesData to 100.
		gc.SendMessage("DeductLife");
		Host.Frames(1);
		Assert.Equal("GameOver", built);
		Assert.Equal("NewGame", PlayerPrefs.GetString("GameStatus"));
		Assert.Equal(100, PlayerPrefs.GetInt("LivesData"));
	}

	[Fact]
	public void TheSavedShieldTakesOneHitThenCoolsDownAndOnlyStageModeUsesIt () {
		PlayerPrefs.SetString("Shield", "ShieldIsOn");
		GameControl gc = Stage("Stage_02", 5);
		ShieldReader reader = Make<ShieldReader>("ShieldReader");
		reader.Target = Make("ShieldIcon");
		Host.Frames(1);
		Assert.True(gc.ShieldOn);
		Assert.True(reader.Target.activeSelf);
		// The shield absorbs the hit: lives stay at 5, the saved shield turns off and the icon
		// hides.
		gc.SendMessage("DeductLife");
		Host.Frames(1);
		Assert.Equal(5, gc.Lives);
		Assert.Equal("ShieldIsOff", PlayerPrefs.GetString("Shield"));
		Assert.False(reader.Target.activeSelf);
		// ShieldOn still holds at 0.5 seconds and is off by 0.65, with one shield-off sound; the
		// next hit costs a life.
		Host.Seconds(0.5f);
		Assert.True(gc.ShieldOn);
		Host.Seconds(0.15f);
		Assert.False(gc.ShieldOn);
		Assert.Equal(1, Count("SoundShieldOff(Clone)"));
		gc.SendMessage("DeductLife");
		Assert.Equal(4, gc.Lives);
		// Under BombControl or TimeAttackMode, a saved shield is never switched on.
		foreach (bool bomb in new[] { true, false }) {
			Host.Reset();
			PlayerPrefs.SetString("Shield", "ShieldIsOn");
			gc = Controller();
			gc.BombControl = bomb;
			gc.TimeAttackMode = !bomb;
			Player();
			Host.Frames(1);
			Assert.False(gc.ShieldOn);
		}
	}

	[Fact]
	public void SurvivalTimesTheRunSavesTheBestAndAHitEndsIt () {
		PlayerPrefs.SetFloat("BombBestTime", 1.5f);
		GameControl gc = Controller();
		gc.BombControl = true;
		Player();
		// Before Started is set, the survival timer stays at 0 and the end menu is hidden.
		Host.Seconds(0.5f);
		Assert.False(gc.BombMenuDone.activeSelf);
		Assert.Equal(0f, gc.BombTimer);
		gc.Started = true;
		Host.Seconds(1f);
		Assert.Equal(gc.BombTimer.ToString("F2"), gc.LivesDisplay.text);
		Assert.InRange(gc.BombTimer, 0.98f, 1.02f);
		// After 1 second the timer of about 1.0 is still under the saved best of 1.5. At about 1.6
		// it has passed that best, so the best time follows the timer.
		Assert.Equal(1.5f, PlayerPrefs.GetFloat("BombBestTime"));
		Host.Seconds(0.6f);
		Assert.Equal(gc.BombTimer, PlayerPrefs.GetFloat("BombBestTime"));
		gc.MainCamera.transform.position = new Vector3(1, 1, -10);
		gc.SendMessage("DeductLife");
		// Death ends the run with no level load; the end menu appears and the camera returns to
		// (0, 0, -10).
		Host.Seconds(2);
		Assert.Null(GameObject.FindWithTag("Player"));
		Assert.True(gc.BombMenuDone.activeSelf);
		Assert.Equal(new Vector3(0, 0, -10).ToString(), gc.MainCamera.transform.position.ToString());
		Assert.Equal("", Application.loadedLevelName);
	}

	[Fact]
	public void TimeAttackCountsDownFromSixtyAndStopsThePlayerAtZero () {
		PlayerPrefs.SetInt("PointsBestScore", 3);
		GameControl gc = Controller();
		gc.TimeAttackMode = true;
		SwipeClassPc p = Player();
		Host.FrameTime = 0.1f;
		Host.Seconds(1);
		Assert.Equal("60.00", gc.LivesDisplay.text);
		gc.Started = true;
		gc.Points = 5;
		// Points of 5 beat the saved 3 and are stored. After 49.5 seconds the clock reads about
		// 10.5 and the slow sound is off; one second later, at about 9.5, it is on.
		Host.Seconds(49.5f);
		Assert.Equal(gc.TimeAttackClock.ToString("F2"), gc.LivesDisplay.text);
		Assert.Equal(5, PlayerPrefs.GetInt("PointsBestScore"));
		Assert.False(gc.SoundSlow.audio.enabled);
		Host.Seconds(1);
		Assert.True(gc.SoundSlow.audio.enabled);
		Assert.True(p.CanMove);
		// Past 60 seconds the display reads "0", the player is held and the end menu shows.
		Host.Seconds(10);
		Assert.Equal("0", gc.LivesDisplay.text);
		Assert.False(p.CanMove);
		Assert.True(gc.BombMenuDone.activeSelf);
		Host.Reset();
		gc = Controller();
		gc.TimeAttackMode = gc.Started = true;
		gc.BombMenuDone.SetActive(false);
		p = Player();
		GameObject bat = Body("Bat", "Enemy");
		bat.AddComponent<CollisionKillPlayer>();
		Host.Frames(1);
		Host.Contact(bat, Child(p, "Head"), "OnTriggerEnter");
		// A bat kill in time attack leaves one dead body and two death sounds, and the end menu
		// opens once the clock reaches zero.
		gc.TimeAttackClock = 0.5f;
		Host.Seconds(0.6f);
		Assert.Equal(1, Count("PlayerDeadBody(Clone)"));
		Assert.Equal(2, Count("DeathSound(Clone)"));
		Assert.True(gc.BombMenuDone.activeSelf);
	}

	[Fact]
	public void SetTextToThisShowsTheControllersScoresAndTimes () {
		GameControl gc = Controller();
		Host.Frames(1);
		gc.PointsBestScore = 7;
		gc.Points = 4;
		gc.BombBestTime = 12.3456f;
		gc.BombTimer = 3.5f;
		string[] flags = { "PointsBest", "Points", "PointsScore", "BestTime", "BestTimeWithText", "ShowSeconds" };
		string[] texts = { "Best Score: 7", "4", "Score: 4", "12.35", "High Score: 12.35", "3.50 Seconds" };
		for (int i = 0; i < flags.Length; i++) {
			SetTextToThis text = Make<GUIText>(flags[i]).gameObject.AddComponent<SetTextToThis>();
			text.Target = gc.gameObject;
			// Each flag is a public bool field of the same name, set by reflection. PointsScore
			// also needs Points set to give "Score: 4".
			typeof(SetTextToThis).GetField(flags[i]).SetValue(text, true);
			if (i == 2) text.Points = true;
			Host.Frames(1);
			Assert.Equal(texts[i], text.guiText.text);
		}
		SetTextToThis best = GameObject.Find("BestTime").GetComponent<SetTextToThis>();
		Assert.Equal(Color.white, best.guiText.color);
		// BestTime is white while BombTimer is under the best of 12.3456; at 12.35 the timer is
		// above the best and the text turns yellow.
		gc.BombTimer = 12.35f;
		Host.Frames(1);
		Assert.Equal(Color.yellow, best.guiText.color);
	}

	[Fact]
	public void TimeCounterRollsOverAndSavesOnStagesOnly () {
		foreach (string level in new[] { "Stage_03", "MainMenu", "WinScreen", "Stay" }) {
			Host.Reset();
			Host.Scenes(null);
			Host.Load(level);
			PlayerPrefs.SetInt("Minutes", 59);
			PlayerPrefs.SetFloat("Seconds", 59.9f);
			TimeCounter counter = Make<TimeCounter>("GameCounter");
			counter.StayOn = level == "Stay";
			// The saved time is 59 minutes and 59.9 seconds, and 0.2 seconds more gives 60.1. On
			// Stage_03 this carries to 0.1 seconds and 0 minutes and adds one hour. Menus, the win
			// screen and a StayOn counter leave the saved time unchanged.
			Host.Seconds(0.2f);
			counter.SendMessage("SetTime");
			bool counts = level == "Stage_03";
			Assert.Equal(counts ? 1 : 0, PlayerPrefs.GetInt("Hours"));
			Assert.Equal(counts ? 0 : 59, PlayerPrefs.GetInt("Minutes"));
			Assert.Equal(counts ? 0.1f : 59.9f, PlayerPrefs.GetFloat("Seconds"), 1);
		}
	}
}

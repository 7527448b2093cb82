/*
 * Tests the settings buttons, the width-based detail switch, the start menu, the timed comic with
 * its swipe and Next controls, and the lives and flashing texts. Tests build each screen with
 * SceneTest helpers, run time forward through Host, and check saved settings, active objects,
 * positions and colours.
 */
using UnityEngine;
using Xunit;

// Settings, start menus, the comic and the menu texts.
public class ScreenTests : SceneTest {
	[Fact]
	public void QualityButtonsSaveTheQualityAndCloseTheSettings () {
		// A separate Settings menu is expected to be destroyed by the end of the test.
		SettingMenu removed = Make<SettingMenu>("Settings");
		foreach (Menus button in new[] { Menus.LowButton, Menus.HighButton }) {
			QualityScript q = Make<QualityScript>("Quality");
			q.gameObject.AddComponent<GUITexture>().transform.position = new Vector3(0.5f, 0.5f, 0);
			q.MenuButton = button;
			q.QualityGameObject = Make("QualityMenu");
			q.QualityGameObject.SetActive(false);
			q.ButtonSetting = Make("ButtonSetting");
			SettingMenu setting = q.ButtonSetting.AddComponent<SettingMenu>();
			setting.enabled = false;
			setting.IsOpened = true;
			// The click puts the time scale back to 1 from 0.
			Time.timeScale = 0;
			Host.Frames(1);
			Click(400, 300);
			Assert.Equal(button == Menus.LowButton ? "low" : "high", PlayerPrefs.GetString("Quality"));
			Assert.True(q.QualityGameObject.activeSelf);
			Assert.False(setting.IsOpened);
			Assert.Equal(1f, Time.timeScale);
			Object.Destroy(q.gameObject);
		}
		Assert.True(removed == null);
	}

	[Theory]
	[InlineData(1920, false)]
	[InlineData(1280, true)]
	public void QualitySettingSwitchesDetailByScreenWidth (int width, bool medium) {
		Host.SetScreen(width, 720);
		// Detail objects are found through their parents' Medium and High tags.
		GameObject mediumDetail = Make("Grass", "Untagged", Make("MediumParent", "Medium"));
		GameObject highDetail = Make("Leaves", "Untagged", Make("HighParent", "High"));
		QualitySetting q = Make<QualitySetting>("QualitySetting");
		Host.Frames(3);
		Assert.Equal(medium, mediumDetail.activeSelf);
		Assert.False(highDetail.activeSelf);
		// The QualitySetting object deactivates itself once it has run.
		Assert.False(q.gameObject.activeSelf);
	}

	[Fact]
	public void StartMenuHoldsTheGameAndThePlayer () {
		GameControl gc = Controller();
		SwipeClassPc p = Player();
		StartMenu menu = Make<StartMenu>("StartMenu");
		menu.GameControler = gc.gameObject;
		menu.CantMove = true;
		// A start menu with CantMove set keeps the game unstarted and the player still.
		Host.Frames(3);
		Assert.False(gc.Started);
		Assert.False(p.CanMove);
	}

	static SwipePicture Comic () {
		Host.Scenes(null, "Comic", "Stage_01");
		Host.Load("Comic");
		SwipePicture comic = Make<SwipePicture>("Comic");
		comic.BlackFade = Make<Renderer>("BlackFade").gameObject;
		comic.MoveThis = Make("Strip");
		// Each page slides the strip 10 units to the left.
		comic.MoveDistance = 10;
		comic.MoveSpeed = 100;
		return comic;
	}

	[Fact]
	public void TheComicFadesSlidesItsPagesAndLoadsTheNextLevel () {
		SwipePicture comic = Comic();
		// The black fade's alpha is near 0.5 at 0.5 seconds and reaches 0 by 1.1 seconds.
		Host.Seconds(0.5f);
		Assert.InRange(comic.BlackFade.renderer.material.color.a, 0.4f, 0.6f);
		Host.Seconds(0.6f);
		Assert.InRange(comic.BlackFade.renderer.material.color.a, -0.05f, 0f);
		// The first slide happens between 3.9 and 4.2 seconds, and the second by 8.7 seconds.
		Host.Seconds(2.8f);
		Assert.Equal(0f, comic.MoveThis.transform.position.x);
		Host.Seconds(0.3f);
		Assert.Equal(-10f, comic.MoveThis.transform.position.x);
		Host.Seconds(4.5f);
		Assert.Equal(-20f, comic.MoveThis.transform.position.x);
		// The next level loads between 14.2 and 14.8 seconds.
		Host.Seconds(5.5f);
		Assert.Equal("Comic", Application.loadedLevelName);
		Host.Seconds(0.6f);
		Assert.Equal("Stage_01", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(-120, 0, -10)]
	[InlineData(120, 0, 0)]
	[InlineData(-80, 90, 0)]
	public void ADragSlidesTheComicOnlyLeftAndFarEnough (float dx, float dy, float x) {
		SwipePicture comic = Comic();
		comic.IsSwipable = true;
		Host.Frames(1);
		// Two drags are made, so the expected x is twice the slide of one drag.
		for (int i = 0; i < 2; i++) {
			Host.Press(400, 300);
			Host.Frames(1);
			Host.Move(400 + dx, 300 + dy);
			Host.Frames(1);
		}
		Host.Seconds(0.5f);
		Assert.Equal(2 * x, comic.MoveThis.transform.position.x);
	}

	[Fact]
	public void NextMakesTheComicRunSixTimesFasterOnce () {
		SwipePicture comic = Comic();
		Next next = Make<Next>("Next");
		next.gameObject.AddComponent<GUITexture>().transform.position = new Vector3(0.5f, 0.5f, 0);
		next.ComicPage = comic.gameObject;
		Host.Frames(1);
		Click(400, 300);
		// The second click changes nothing: the speed stays at 6 and the count at 1.
		Click(400, 300);
		Assert.Equal(6f, comic.TimeLapse);
		Assert.Equal(1, next.Count);
		// At six times speed, the first slide comes within 0.85 seconds.
		Host.Seconds(0.85f);
		Assert.Equal(-10f, comic.MoveThis.transform.position.x);
	}

	[Fact]
	public void TextDisplayShowsTheLivesAndTextColourFlickerBlinks () {
		PlayerPrefs.SetInt("LivesData", 42);
		TextDisplay lives = Make<GUIText>("Lives").gameObject.AddComponent<TextDisplay>();
		lives.Score = true;
		TextColourFlicker grey = Make<GUIText>("Grey").gameObject.AddComponent<TextColourFlicker>();
		TextColourFlicker yellow = Make<GUIText>("Yellow").gameObject.AddComponent<TextColourFlicker>();
		yellow.Yellow = true;
		// The lives text shows the saved count. The flicker texts switch colour about every 0.2
		// seconds, grey-white from white and yellow-white from yellow.
		Host.Seconds(0.2f);
		Assert.Equal("42", lives.guiText.text);
		Assert.Equal(Color.white, grey.guiText.color);
		Host.Seconds(0.2f);
		Assert.Equal(Color.grey, grey.guiText.color);
		Assert.Equal(Color.yellow, yellow.guiText.color);
		Host.Seconds(0.2f);
		Assert.Equal(Color.white, yellow.guiText.color);
	}
}

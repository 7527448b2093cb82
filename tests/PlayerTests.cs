/*
 * Checks the player's dash from mouse swipes, Bulleyes drags, touches and pushback, plus the
 * touch-steered ball and the world cursor. Tests advance frames or seconds through Host and then
 * read the rigidbody velocity, flags and positions.
 */
using UnityEngine;
using Xunit;

// The player's dash by mouse or touch, its pushback, touch steering and the mouse cursor.
public class PlayerTests : SceneTest {
	[Fact]
	public void ASwipeDashesThePlayerOnceAlongItAndPansTheCamera () {
		SwipeClassPc p = Player();
		Host.Frames(1);
		Host.Press(400, 300);
		Host.Frames(1);
		Host.Move(600, 300);
		Host.Frames(1);
		// A 200-pixel swipe needs a few frames before it dashes.
		Assert.False(p.Blasting);
		Host.Frames(3);
		Assert.True(p.Blasting);
		// The dash runs right at about 29.7, with a fixed y velocity of -1, and turns the player's
		// up axis to face right.
		Assert.Equal(29.7f, p.rigidbody.velocity.x, 1);
		Assert.Equal(-1f, p.rigidbody.velocity.y, 3);
		Assert.Equal(1f, p.transform.up.x, 2);
		Assert.True(p.SlashSound.isPlaying);
		Assert.True(p.GetComponent<SpawnParticle>().enabled);
		// The dash is over within 0.6 seconds, with velocity back at 0, and the held press does
		// not dash again.
		Host.Seconds(0.6f);
		Assert.Equal(0f, p.Velocity);
		Assert.False(p.Blasting);
		Host.Seconds(1);
		Assert.False(p.Blasting);
		Assert.InRange(Camera.main.transform.position.x, 0.45f, 0.52f);
		Assert.Equal(0.02f, p.TimerMax);
		Host.Release();
		Host.Frames(1);
		// A 20-pixel swipe is too short to dash even when the player can move. A 200-pixel swipe
		// does nothing when the player cannot move.
		foreach (float x in new[] { 420f, 600f }) {
			p.CanMove = x == 420;
			Host.Press(400, 300);
			Host.Frames(1);
			Host.Move(x, 300);
			Host.Seconds(0.3f);
			Assert.False(p.Blasting);
			Host.Release();
			Host.Frames(1);
		}
	}

	[Fact]
	public void BulleyesDashesOnTheReleaseOfALongDragAlongIt () {
		SwipeClassPc p = Player();
		p.Control = "Bulleyes";
		Host.Frames(1);
		Host.Press(400, 300);
		Host.Frames(1);
		// Dragging 100 pixels up the screen gives no dash while held. The dash comes only on
		// release, straight up.
		Host.Move(400, 400);
		Host.Seconds(0.3f);
		Assert.False(p.Blasting);
		Host.Release();
		Host.Frames(1);
		Assert.True(p.Blasting);
		Assert.Equal(0f, p.rigidbody.velocity.x, 3);
		Assert.True(p.rigidbody.velocity.y > 20);
	}

	[Fact]
	public void APushBackDuringADashThrowsThePlayerBackForATenthOfASecond () {
		SwipeClassPc p = Player();
		Host.Frames(1);
		Dash(p);
		p.PushBack = true;
		Host.Frames(1);
		// Pushback reverses the dash at -40 on x and lasts between 0.08 and 0.13 seconds, which
		// also ends the dash.
		Assert.Equal(-40f, p.rigidbody.velocity.x, 3);
		Host.Seconds(0.08f);
		Assert.True(p.PushBack);
		Host.Seconds(0.05f);
		Assert.False(p.PushBack);
		Assert.False(p.Blasting);
	}

	[Fact]
	public void SwipeReaderAndroidDashesAlongATouchAndHidesTheChargeWhenItEnds () {
		SwipeClassPc p = Player();
		Host.Frames(1);
		float[] xs = { 100, 150, 160, 170, 180 };
		for (int i = 0; i < xs.Length; i++) {
			// Touches are fed one per frame, and SwipeReaderAndroid is called directly after each
			// one.
			Host.SetTouches(Host.Finger(xs[i], 100, i == 0 ? TouchPhase.Began : TouchPhase.Moved));
			p.SwipeReaderAndroid();
			Host.Frames(1);
		}
		Assert.True(p.Blasting);
		Assert.True(p.rigidbody.velocity.x > 20);
		Assert.Equal(-1f, p.rigidbody.velocity.y, 3);
		Host.SetTouches(Host.Finger(180, 100, TouchPhase.Ended));
		p.SwipeReaderAndroid();
		// When the touch ends, both charge effects are hidden.
		Assert.False(p.ParticleCharging.activeSelf);
		Assert.False(p.ParticleCharged.activeSelf);
	}

	[Fact]
	public void PlayerControllerSteersAlongATouchSwipeThenSlowsAndThreeTouchesReload () {
		string built = null;
		Host.Scenes(level => built = level, "Stage_01");
		Host.Load("Stage_01");
		// A fixed 0.01-second frame makes the slowdown below repeat the same way every run.
		Host.FrameTime = 0.01f;
		PlayerController c = Body("Ball", "Player").AddComponent<PlayerController>();
		c.acceleration = 10;
		c.gameGravity = -3;
		Host.SetTouches(Host.Finger(100, 100, TouchPhase.Began));
		Host.Frames(1);
		Assert.Equal(new Vector3(0, -3, 0).ToString(), Physics.gravity.ToString());
		Host.SetTouches(Host.Finger(400, 500, TouchPhase.Ended));
		Host.Frames(2);
		Host.SetTouches();
		Host.Frames(1);
		// The swipe from (100, 100) to (400, 500) is (300, 400), of length 500. Its direction
		// (0.6, 0.8) times an acceleration of 10 gives (6, 8, 0).
		Assert.Equal(new Vector3(6, 8, 0).ToString(), c.rigidbody.velocity.ToString());
		Host.Seconds(1);
		Assert.InRange(c.acceleration, -0.3f, 0.01f);
		// Three touches at once reload the current level.
		Host.SetTouches(new Touch[3]);
		Host.Frames(1);
		Assert.Equal("Stage_01", built);
	}

	[Fact]
	public void MouseControlFollowsTheMouseOnThePlaneZZero () {
		MainCamera();
		MouseControl cursor = Make<MouseControl>("cursor");
		Host.Move(700, 450);
		Host.Frames(2);
		// Depth 10 from a camera at z -10 puts the point on the plane z = 0.
		Assert.Equal(Camera.main.ScreenToWorldPoint(new Vector3(700, 450, 10)).ToString(), cursor.transform.position.ToString());
		Assert.Equal(0f, cursor.transform.position.z);
		Assert.True(cursor.transform.position.x > 5);
	}
}

/*
 * Exercises the bosses, the moving enemies and the mine spawners by building small scenes from
 * helper-made objects, setting the scripts' public fields by hand, and then advancing time in
 * frames or simulated seconds through Host. Collisions and triggers are not detected; each test
 * delivers them itself with Host.Contact, naming the message to send. Assertions read script
 * fields, rigidbody velocities, shader names and the number of clones of a prefab by name.
 * Host.Reset is called midway through one test so that a second archer starts from an empty scene.
 */
using UnityEngine;
using Xunit;

// Bosses, moving enemies and spawners of mines.
public class BossTests : SceneTest {
	/// <summary>
	/// Builds a complete archer with the player at x = -5. The archer has ten health, a Root that
	/// rotates and carries three spawn points at (4,1), (5,2) and (6,1), a model with a renderer
	/// whose shader the tests read, and a Hitbox child holding a collider.
	/// </summary>
	static BossArcherControl Archer () {
		Player().transform.position = new Vector3(-5, 0, 0);
		GameObject go = Body("Archer", "Enemy", 5);
		go.AddComponent<PushPlayerBack>().Health = 10;
		BossArcherControl a = go.AddComponent<BossArcherControl>();
		a.Root = Make("Root", "Untagged", go);
		a.Root.AddComponent<RotateMe>();
		a.Root.transform.position = go.transform.position;
		a.spawnPoint = Make("Point1", "Untagged", a.Root);
		a.secondPoint = Make("Point2", "Untagged", a.Root);
		a.thirdPoint = Make("Point3", "Untagged", a.Root);
		a.spawnPoint.transform.position = new Vector3(4, 1, 0);
		a.secondPoint.transform.position = new Vector3(5, 2, 0);
		a.thirdPoint.transform.position = new Vector3(6, 1, 0);
		a.bullet = Host.Prefab("Bullet");
		a.bullet.AddComponent<Rigidbody>().useGravity = false;
		a.ShootSound = Host.Prefab("ShootSound");
		a.ParticleSpawn = Host.Prefab("ParticleSpawn");
		a.ChargeParticle = Make("Charge");
		a.ParticleAngry = Make("Angry");
		a.model = Make("Model", "Untagged", go);
		a.model.AddComponent<Renderer>();
		Make("Hitbox", "Untagged", go).AddComponent<Collider>();
		return a;
	}

	[Fact]
	public void TheArcherFadesInThenFiresVolleysFromItsSpawnPointsAndJumpsOffTheGround () {
		BossArcherControl a = Archer();
		Collider hitbox = Child(a, "Hitbox").collider;
		Host.Frames(1);
		Assert.Equal(RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePosition, a.rigidbody.constraints);
		Assert.Equal("Diffuse", a.model.renderer.material.shader.name);
		Assert.False(hitbox.enabled);
		Host.Seconds(1);
		Assert.True(a.rigidbody.useGravity);
		Assert.Equal("Mobile/Unlit (Supports Lightmap)", a.model.renderer.material.shader.name);
		Assert.True(hitbox.enabled);
		Host.Frames(2);
		for (int volley = 0, bullets = 0; volley < 3; volley++) {
			int fired = Count("Bullet(Clone)") - bullets;
			bullets += fired;
			Assert.InRange(fired, 1, 3);
			Assert.Equal(bullets, Count("ShootSound(Clone)"));
			Assert.False(a.ChargeParticle.activeSelf);
			foreach (GameObject bullet in GameObject.FindGameObjectsWithTag("Untagged"))
				if (bullet.name == "Bullet(Clone)" && bullet.transform.position.x == 4)
					Assert.Equal(new Vector3(-10 / 1.414f, 1.3f * 10 / 1.414f, 0).ToString(), bullet.rigidbody.velocity.ToString());
			while (a.Timer < a.ShootTime * 0.6f) Host.Frames(1);
			Assert.True(a.ChargeParticle.activeSelf);
			Assert.False(a.Root.GetComponent<RotateMe>().Stop);
			while (a.Timer < a.ShootTime * 0.9f) Host.Frames(1);
			Assert.True(a.Root.GetComponent<RotateMe>().Stop);
			while (Count("Bullet(Clone)") == bullets) Host.Frames(1);
		}
		// Touching the ground should launch the archer straight up at 8.
		Host.Contact(a.gameObject, Body("Ground", "Ground"), "OnCollisionEnter");
		Assert.Equal(new Vector3(0, 8, 0).ToString(), a.rigidbody.velocity.ToString());
		Host.Reset();
		a = Archer();
		Host.Frames(1);
		// A freeze sent after the first frame must keep the archer from fading in, even two
		// seconds later.
		a.SendMessage("FreezeEnemy");
		Host.Seconds(2);
		Assert.False(a.FadedIn);
		Assert.Equal("Diffuse", a.model.renderer.material.shader.name);
	}

	[Fact]
	public void ASurprisedArcherUnderHalfHealthFiresThreeEveryThreeQuartersOfASecond () {
		BossArcherControl a = Archer();
		a.Surprise = true;
		a.TimerMaxN = 3;
		Host.Seconds(1.1f);
		a.GetComponent<PushPlayerBack>().Health = 5;
		Host.Seconds(1.6f);
		Assert.True(a.ParticleAngry.activeSelf);
		Assert.Equal(0.75f, a.ShootTime);
		int before = Count("Bullet(Clone)");
		Host.Seconds(0.76f);
		Assert.Equal(before + 3, Count("Bullet(Clone)"));
		Host.Seconds(1);
		Assert.False(a.ParticleAngry.activeSelf);
	}

	[Fact]
	public void DitzMovementDartsUpOrUpSidewaysAndHoldsWhileFrozen () {
		Player();
		DitzMovement d = Body("Ditz", "Enemy", 5).AddComponent<DitzMovement>();
		d.SpeedMedian = 7;
		Host.Seconds(0.7f);
		Assert.Equal(0f, d.rigidbody.velocity.magnitude);
		Host.Seconds(0.2f);
		for (int i = 0; i < 30; i++) {
			Host.Frames(1);
			Vector3 v = d.rigidbody.velocity;
			Assert.True(v.ToString() == new Vector3(0, 7, 0).ToString() || v.ToString() == new Vector3(7, 7, 0).ToString() || v.ToString() == new Vector3(-7, 7, 0).ToString());
			Assert.InRange(d.TimerMax, 0.1f, 0.2f);
		}
		for (int i = 0; i < 30; i++) {
			d.SendMessage("FreezeEnemy");
			Host.Frames(1);
			Assert.False(d.CanMove);
		}
	}

	[Fact]
	public void TheSnitchGlidesSidewaysNearThePlayerAndTurnsBackFromAWall () {
		Player();
		GameObject snitch = Body("Snitch", "Enemy", 5);
		snitch.AddComponent<ArcherCollision>();
		snitch.AddComponent<SnitchMovement>();
		// The walls are 0.5 wide and centred at 3.5 and 6.5, so their inner faces are at 3.75 and
		// 6.25, and the snitch at 5 must bounce between those bounds.
		foreach (float x in new[] { 3.5f, 6.5f }) Body("Wall", "Wall", x).transform.localScale = new Vector3(0.5f, 5, 1);
		Host.Frames(2);
		float speed = snitch.rigidbody.velocity.x;
		Assert.InRange(Mathf.Abs(speed), 10, 19);
		Assert.Equal(0f, snitch.rigidbody.velocity.y);
		// Waits at most twelve frames for the horizontal velocity to change. The only change
		// accepted is a plain reversal of the same speed.
		for (int i = 0; i < 12 && snitch.rigidbody.velocity.x == speed; i++) Host.Frames(1);
		Assert.Equal(-speed, snitch.rigidbody.velocity.x);
		Assert.InRange(snitch.transform.position.x, 3.75f, 6.25f);
	}

	[Fact]
	public void AutoEnlistTurnsBlueIntoASnitch () {
		MainCamera().AddComponent<DizzyCamera>();
		SwipeClassPc p = Player();
		AutoEnlist enlist = Body("Enlist", "Enemy", 2, 1).AddComponent<AutoEnlist>();
		enlist.TurnBlue = true;
		enlist.Snitch = Host.Prefab("Snitch");
		Host.Frames(1);
		Host.Contact(enlist.gameObject, Child(p, "Head"), "OnTriggerEnter");
		Host.Frames(1);
		// A destroyed object compares equal to null through Object's overloaded ==, so this checks
		// that the enlist has gone.
		Assert.True(enlist == null);
		Assert.Equal(new Vector3(2, 1, 0).ToString(), GameObject.Find("Snitch(Clone)").transform.position.ToString());
	}

	[Fact]
	public void TheFrogBlowsThePlayerBackForTenSecondsAfterTen () {
		GameObject player = Body("Player", "Player");
		FrogBoss frog = Body("Frog", "Enemy", 5).AddComponent<FrogBoss>();
		Host.Seconds(9.9f);
		Assert.Equal(1f, frog.transform.localScale.y);
		Host.Seconds(0.3f);
		Assert.Equal(0.5f, frog.transform.localScale.y);
		Assert.True(player.rigidbody.velocity.x < 0);
		Host.Seconds(10);
		Assert.Equal(1f, frog.transform.localScale.y);
		float x = player.rigidbody.velocity.x;
		Host.Seconds(0.5f);
		Assert.Equal(x, player.rigidbody.velocity.x);
	}

	[Fact]
	public void TheRollingBossRollsTurnsAndJumpsOnceAtAHigherPlayer () {
		Body("Player", "Player", 3, 2);
		RollingBoss boss = Body("Roller", "Enemy").AddComponent<RollingBoss>();
		// Freezing the position keeps the boss where it starts in the stub's Rigidbody.Step, while
		// its velocity can still be read. The player is placed above it, at y = 2.
		boss.rigidbody.constraints = RigidbodyConstraints.FreezePosition;
		Host.Frames(3);
		Assert.Equal(new Vector3(10.2f, 0, 0).ToString(), boss.rigidbody.velocity.ToString());
		Host.Contact(boss.gameObject, Body("Ground", "Ground"), "OnCollisionStay");
		Host.Frames(2);
		Assert.Equal(12f, boss.rigidbody.velocity.y);
		// Zeroing the velocity and stepping two more frames shows that the ground contact gives
		// only one jump of 12.
		boss.rigidbody.velocity = Vector3.zero;
		Host.Frames(2);
		Assert.Equal(0f, boss.rigidbody.velocity.y);
		Host.Seconds(5);
		Assert.Equal(-10.2f, boss.rigidbody.velocity.x, 3);
	}

	[Fact]
	public void TheWormLaunchesAfterTenSecondsAndDiesOfTenHits () {
		WormBoss worm = Body("Worm", "Enemy").AddComponent<WormBoss>();
		worm.wormSpeed = 5;
		Host.Seconds(9.9f);
		Assert.Equal(0f, worm.rigidbody.velocity.y);
		Host.Seconds(0.2f);
		// Precision 0 compares after rounding to whole numbers, so any launch speed from 14.5 to
		// 15.5 passes.
		Assert.Equal(15f, worm.rigidbody.velocity.y, 0);
		for (int i = 0; i < 10; i++) worm.SendMessage("TakeDamage");
		Host.Frames(2);
		Assert.True(worm == null);
	}

	[Fact]
	public void TheOtherWormClimbsAndJumpsToARandomNode () {
		WormBoss1 worm = Make<WormBoss1>("Worm");
		GameObject[] nodes = { Body("Node1", "Node"), Body("Node2", "Node"), Body("Node3", "Node"), Body("Node4", "Node") };
		float[] angles = { 0, 270, 180, 90 };
		// The nodes sit at x = 0, 10, 20 and 30 at y = -5. The angles array gives the z rotation
		// the worm must take at each of those nodes.
		for (int i = 0; i < 4; i++) nodes[i].transform.position = new Vector3(i * 10, -5, 0);
		worm.firstNode = nodes[0];
		worm.secondNode = nodes[1];
		worm.thirdNode = nodes[2];
		worm.fourthNode = nodes[3];
		Host.Seconds(1);
		Assert.Equal(10f, worm.transform.position.y, 1);
		Host.Contact(worm.gameObject, nodes[2], "OnTriggerEnter");
		Host.Frames(1);
		int n = System.Array.FindIndex(nodes, node => node.transform.position.ToString() == worm.transform.position.ToString());
		Assert.True(n >= 0);
		Assert.Equal(angles[n], worm.transform.eulerAngles.z, 2);
		Vector3 at = worm.transform.position;
		Host.Seconds(0.5f);
		// After half a second on a node, the worm must have moved 5 units along its own up
		// direction.
		Assert.Equal((at + worm.transform.up * 5).ToString(), worm.transform.position.ToString());
	}

	[Fact]
	public void TheWormsWeakPointTakesDamageAndItsStrongPointRestarts () {
		Host.Scenes(null, "Stage_20");
		Host.Load("Stage_20");
		WormBoss worm = Body("Worm", "Enemy", 1, 2).AddComponent<WormBoss>();
		worm.Health = 9;
		WormColli weak = Make<WormColli>("BossWeakPoint");
		weak.transform.parent = worm.transform;
		weak.HitParticle = Host.Prefab("Hit");
		GameObject player = Body("Player", "Player");
		Host.Contact(weak.gameObject, player, "OnCollisionEnter");
		Assert.Equal(8, worm.Health);
		// One hit on the weak point takes health from 9 to 8 and spawns six Hit clones.
		// GameObject.Find returns the first clone in scene order, which must sit at the worm's
		// position (1,2,0).
		Assert.Equal(6, Count("Hit(Clone)"));
		Assert.Equal(new Vector3(1, 2, 0).ToString(), GameObject.Find("Hit(Clone)").transform.position.ToString());
		Host.Contact(Make<WormColli>("BossStrongPoint").gameObject, player, "OnCollisionEnter");
		Host.Frames(1);
		Assert.True(worm == null);
	}
}

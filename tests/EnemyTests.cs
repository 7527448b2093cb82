/*
 * Drives enemy behaviours through a scene host and checks health, push-back, spawned clones, lives
 * and saved preferences. Each test builds objects, advances frames or seconds, and feeds contacts
 * by their message names, such as OnCollisionEnter and OnTriggerEnter. Every test advances at
 * least one frame before its first contact. Most tests run several phases on one host, so later
 * assertions depend on what earlier phases left behind, such as clone counts and the player.
 */
using UnityEngine;
using Xunit;

// Enemies that push or kill the player, through contacts as the host delivers them.
public class EnemyTests : SceneTest {
	/// <summary>
	/// Gives a PushPlayerBack the health and the two prefabs whose clones the hit assertions count
	/// by their "(Clone)" names.
	/// </summary>
	static PushPlayerBack Enemy (int health) {
		PushPlayerBack e = Body("Enemy", "Enemy", 3).AddComponent<PushPlayerBack>();
		e.Health = health;
		e.HitSound = Host.Prefab("HitSound");
		e.DeathParticle = Host.Prefab("DeathParticle");
		return e;
	}

	[Fact]
	public void BlastingHitsPushThePlayerAndCostHealthUntilTheEnemyDies () {
		SwipeClassPc p = Player();
		PushPlayerBack e = Enemy(2);
		Host.Frames(1);
		// The first contact comes without a dash, so health and PushBack must both stay untouched.
		Host.Contact(p.gameObject, e.gameObject, "OnCollisionEnter");
		Assert.Equal(2, e.Health);
		Assert.False(p.PushBack);
		Dash(p);
		Host.Contact(p.gameObject, e.gameObject, "OnCollisionEnter");
		Assert.Equal(1, e.Health);
		// A dashed hit costs one health and spawns one hit sound and two death particles.
		Assert.Equal(1, Count("HitSound(Clone)"));
		Assert.Equal(2, Count("DeathParticle(Clone)"));
		Assert.True(p.PushBack);
		// PushBack clears within 0.3 seconds of the hit.
		Host.Seconds(0.3f);
		Assert.False(p.PushBack);
		Dash(p);
		Host.Contact(p.gameObject, e.gameObject, "OnCollisionEnter");
		Assert.Equal(2, Count("HitSound(Clone)"));
		// The killing hit adds one sound at once. The next frame raises the totals from 2 to 7
		// sounds and from 2 to 14 particles, so death adds 5 sounds and 12 particles, and the
		// enemy is destroyed.
		Host.Frames(1);
		Assert.Equal(7, Count("HitSound(Clone)"));
		Assert.Equal(14, Count("DeathParticle(Clone)"));
		Assert.True(e == null);
		// With NotBoss set, a dashed hit still pushes the player back but leaves health at 2.
		PushPlayerBack notBoss = Enemy(2);
		notBoss.NotBoss = true;
		Host.Seconds(0.6f);
		Dash(p);
		Host.Contact(p.gameObject, notBoss.gameObject, "OnCollisionEnter");
		Assert.True(p.PushBack);
		Assert.Equal(2, notBoss.Health);
	}

	[Fact]
	public void TheFinalBossSleepsAtZeroHealthBringingItsCrystalThenWakes () {
		Player();
		PushPlayerBack boss = Enemy(3);
		boss.isFinalBoss = true;
		boss.sleepTimerMax = 1;
		boss.rigidbody.constraints = RigidbodyConstraints.FreezePositionZ;
		boss.FinalCrystal = Body("FinalCrystal", "Spawner");
		boss.FinalCrystal.transform.position = new Vector3(0, 0, 10);
		EnemySpawner crystal = boss.FinalCrystal.AddComponent<EnemySpawner>();
		crystal.Speed = 5;
		Host.Frames(1);
		boss.Health = 0;
		Host.Frames(1);
		// The constraints are overwritten while the boss sleeps, so the wake-up check shows
		// FreezePositionZ is set again whatever was in place meanwhile.
		boss.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		Host.Seconds(0.5f);
		Assert.True(crystal.StartTimer);
		// At Speed 5 for 0.5 seconds the crystal moves about 2.5 from z 10, which gives 7.5,
		// inside the 7.3 to 7.6 window.
		Assert.InRange(crystal.transform.position.z, 7.3f, 7.6f);
		Assert.False(boss.CanPush);
		Assert.True(boss.rigidbody.useGravity);
		Assert.True(boss.rigidbody.velocity.y < -4);
		Host.Seconds(0.6f);
		// After 1.1 seconds in all, past a sleepTimerMax of 1, the boss is back at its starting
		// health of 3 with gravity off.
		Assert.Equal(3, boss.Health);
		Assert.False(boss.rigidbody.useGravity);
		Assert.Equal(RigidbodyConstraints.FreezePositionZ, boss.rigidbody.constraints);
		// Once the boss is awake the crystal stays still.
		float z = crystal.transform.position.z;
		Host.Seconds(0.5f);
		Assert.Equal(z, crystal.transform.position.z);
	}

	[Fact]
	public void ABatsTouchCostsALifeLeavesADummyAndOpensTheBatHelpOnce () {
		// The scenes are registered without a load callback; the level actually loaded is read
		// back through Application.loadedLevelName.
		Host.Scenes(null, "MainMenu", "Stage_03");
		Host.Load("Stage_03");
		GameControl gc = Controller();
		SwipeClassPc p = Player();
		GameObject bat = Body("Enemy_01_Bat", "Enemy", 4, 2);
		bat.AddComponent<CollisionKillPlayer>();
		Host.Frames(1);
		// A contact on the Foot child costs nothing; the contact on the Head below does.
		Host.Contact(bat, Child(p, "Foot"), "OnTriggerEnter");
		Assert.Equal(100, gc.Lives);
		Host.Contact(bat, Child(p, "Head"), "OnTriggerEnter");
		Assert.Equal(99, gc.Lives);
		Assert.False(p.collider.enabled);
		// The positions are compared through ToString, which rounds each component to one decimal.
		Assert.Equal(new Vector3(4, 2, 0).ToString(), GameObject.Find("Dummy").transform.position.ToString());
		Host.Frames(1);
		Assert.True(bat == null);
		Assert.Equal("Menu_Help_Bat", Application.loadedLevelName);
		Assert.Equal("Stage_03", PlayerPrefs.GetString("LevelLeft"));
		Assert.Equal("HelpBat", PlayerPrefs.GetString("BattleHelp"));
		Assert.Equal("Done", PlayerPrefs.GetString("BatHelp"));
		// With the shield saved as on, a Body_Trigger touch costs no life and leaves both the bat
		// and the player's collider in place.
		PlayerPrefs.SetString("Shield", "ShieldIsOn");
		gc = Controller();
		p = Player();
		bat = Body("Enemy_01_Bat", "Enemy");
		bat.AddComponent<CollisionKillPlayer>();
		Host.Frames(1);
		Host.Contact(bat, Child(p, "Body_Trigger"), "OnTriggerEnter");
		Host.Frames(1);
		Assert.Equal(99, gc.Lives);
		Assert.True(bat != null);
		Assert.True(p.collider.enabled);
	}

	[Theory]
	[InlineData("OnTriggerEnter")]
	[InlineData("OnTriggerStay")]
	public void TriggerKillPlayerCostsALifeOnceABombHasGrown (string contact) {
		GameControl gc = Controller();
		SwipeClassPc p = Player();
		GameObject bomb = Make("Bomb");
		GameObject blast = Make("Blast", "Untagged", bomb);
		blast.AddComponent<Collider>().isTrigger = true;
		blast.AddComponent<TriggerKillPlayer>().IsBomb = true;
		Host.Frames(1);
		Host.Contact(blast, Child(p, "Body_Trigger"), contact);
		Assert.Equal(100, gc.Lives);
		// Only after the parent bomb grows to scale 3 and a frame passes does the same contact
		// cost a life.
		bomb.transform.localScale = new Vector3(3, 3, 3);
		Host.Frames(1);
		Host.Contact(blast, Child(p, "Body_Trigger"), contact);
		Assert.Equal(99, gc.Lives);
		// After the reset there is no controller, and the contact from a blast that is not a bomb
		// must log no errors.
		Host.Reset();
		p = Player();
		blast = Make("Blast");
		blast.AddComponent<Collider>();
		blast.AddComponent<TriggerKillPlayer>();
		Host.Frames(1);
		Host.Contact(blast, Child(p, "Head"), contact);
		Assert.Empty(Host.Errors);
	}
}

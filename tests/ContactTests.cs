/*
 * Checks three shared effects through the scripts that trigger them: the dizzy camera, spawner
 * health and destruction, and the snitch's contact cost. Time advances through Host, and contacts
 * are delivered with Host.Contact.
 */
using UnityEngine;
using Xunit;

// DizzyCamera, EnemySpawner and ArcherCollision, through the scripts that use them.
public class ContactTests : SceneTest {
	[Fact]
	public void AutoEnlistMakesTheCameraDizzyUntilTheCoolDownEndsAndShakeScreenKeepsItOn () {
		DizzyCamera dizzy = MainCamera().AddComponent<DizzyCamera>();
		dizzy.CoolDownValue = 1;
		SwipeClassPc p = Player();
		GameObject enlist = Make("AutoEnlist");
		enlist.AddComponent<Collider>().isTrigger = true;
		enlist.AddComponent<AutoEnlist>();
		Host.Frames(1);
		Host.Contact(enlist, Child(p, "Body_Trigger"), "OnTriggerEnter");
		Host.Seconds(0.9f);
		Assert.True(dizzy.isDizzy);
		Assert.True(enlist == null);
		Host.Seconds(0.2f);
		Assert.False(dizzy.isDizzy);
		Make<ShakeScreen>("Shake");
		Host.Seconds(3);
		Assert.True(dizzy.isDizzy);
	}

	[Fact]
	public void BlastingHitsDestroyASpawnerSoTheStageClearsAndAFrozenSpawnerSpawnsNothing () {
		SwipeClassPc p = Player();
		GameObject crystal = Body("Crystal", "Spawner", 3);
		EnemySpawner s = crystal.AddComponent<EnemySpawner>();
		s.spawnerHealth = 2;
		s.RealCrystalHealth = 2;
		s.StartTimer = true;
		s.TimerMax = 1;
		s.Enemy = Host.Prefab("Bat");
		WinCondition win = Make<WinCondition>("WinCondition");
		win.LoadNextLevelGO = Make("LoadNextLevel");
		win.LoadNextLevelGO.SetActive(false);
		Host.Frames(1);
		// While frozen, the spawner makes no bats in 2 s. Once unfrozen, one appears within 1.1 s,
		// just past TimerMax = 1.
		crystal.SendMessage("FreezeEnemy");
		Host.Seconds(2);
		Assert.Null(GameObject.Find("Bat(Clone)"));
		crystal.SendMessage("UnFreezeEnemy");
		Host.Seconds(1.1f);
		Assert.NotNull(GameObject.Find("Bat(Clone)"));
		Host.Contact(p.gameObject, crystal, "OnCollisionEnter");
		// A plain collision leaves the health at 2. After Dash, two collisions bring CrystalHealth
		// to 0, and within two frames the crystal is gone and LoadNextLevel is active.
		Assert.Equal(2, s.spawnerHealth);
		Dash(p);
		Host.Contact(p.gameObject, crystal, "OnCollisionEnter");
		Host.Contact(p.gameObject, crystal, "OnCollisionEnter");
		Assert.Equal(0f, s.CrystalHealth);
		Host.Frames(2);
		Assert.True(crystal == null);
		Assert.True(win.LoadNextLevelGO.activeSelf);
	}

	[Fact]
	public void ASnitchCostsNoLifeWhileFrozenAfterItSpawnsAndOneOnceFreed () {
		GameControl gc = Controller();
		SwipeClassPc p = Player();
		GameObject snitch = Body("Snitch", "Enemy", 20);
		snitch.collider.isTrigger = true;
		snitch.AddComponent<ArcherCollision>();
		snitch.AddComponent<SnitchMovement>();
		Host.Frames(1);
		Host.Contact(snitch, Child(p, "Head"), "OnTriggerEnter");
		// A head contact right after the snitch spawns leaves all 100 lives. The same contact 0.6
		// s later costs one life.
		Assert.Equal(100, gc.Lives);
		Host.Seconds(0.6f);
		Host.Contact(snitch, Child(p, "Head"), "OnTriggerEnter");
		Assert.Equal(99, gc.Lives);
	}
}

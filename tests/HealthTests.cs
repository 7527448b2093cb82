/*
 * Checks enemy parts that change over time: an explosive that shrinks and then blows, mine
 * spawners, a spawn fade-in, rotation and a scaling spike. It also checks the health icons, the
 * GUI bars and the crystal guide that follow enemy and crystal state. Each test builds objects,
 * advances host frames or seconds, and reads transforms, counts of clones, or the bar draws
 * recorded in Host.Drawn, which are read by index in draw order.
 */
using UnityEngine;
using Xunit;

// Enemy parts that grow, turn, fade or spawn, and the health displays.
public class HealthTests : SceneTest {
	[Fact]
	public void AnExplosiveShrinksAwayThenBlowsOnce () {
		ExplosiveEnemy e = Make<ExplosiveEnemy>("Mine");
		e.Parent = true;
		e.GrowSpeed = 1;
		e.GrowThisObject = Make<ParticleSystem>("Spark").gameObject;
		e.PrefabExplosion = Host.Prefab("Boom");
		// After 0.25 seconds the mine's scale is about 0.5 and the spark's startSize has gone
		// negative, with no explosion yet. By 0.75 seconds the scale has reached zero and exactly
		// one Boom exists.
		Host.Seconds(0.25f);
		Assert.InRange(e.transform.localScale.x, 0.45f, 0.55f);
		Assert.True(e.GrowThisObject.particleSystem.startSize < 0);
		Assert.Null(GameObject.Find("Boom(Clone)"));
		Host.Seconds(0.5f);
		Assert.True(e.transform.localScale.x <= 0);
		Assert.Equal(1, Count("Boom(Clone)"));
	}

	[Fact]
	public void MinesFallOnThePlayerThenOnRandomSpotsEverSooner () {
		Body("Player", "Player", 2, 3);
		SpawnExplosives aimed = Make<SpawnExplosives>("Aimed");
		aimed.Range = 1;
		aimed.ExplosionPrefab = Host.Prefab("Mine");
		Host.Frames(1);
		Vector3 offset = GameObject.Find("Mine(Clone)").transform.position - new Vector3(2, 3, 0);
		// The first mine lands within 1 on each axis of the player at (2, 3), at an offset whose x
		// and y differ.
		Assert.True(Mathf.Abs(offset.x) <= 1 && Mathf.Abs(offset.y) <= 1 && offset.x != offset.y);
		Assert.InRange(aimed.TimerMax, 2.5f, 4f);
		// The next mine follows after TimerMax, which lies between 2.5 and 4 seconds.
		Host.Seconds(aimed.TimerMax + 0.05f);
		Assert.Equal(2, Count("Mine(Clone)"));
		Host.Reset();
		SpawnExplosives random = Make<SpawnExplosives>("Random");
		random.IsRandom = true;
		random.XMAX = 10;
		random.YMAX = 5;
		random.SpawnDeductor = 1;
		random.ExplosionPrefab = Host.Prefab("Mine");
		// After 8 seconds with SpawnDeductor 1, the spawn window has reached 0.1 to 0.55 seconds
		// and TimerMax lies inside it.
		Host.Seconds(8);
		Assert.Equal(0.1f, random.SpawnMin);
		Assert.Equal(0.55f, random.Spawnmax);
		Assert.InRange(random.TimerMax, 0.1f, 0.55f);
		// Every mine clone must land inside the rectangle from (0, 0) to (XMAX, YMAX), here 10 by
		// 5.
		foreach (GameObject mine in GameObject.FindGameObjectsWithTag("Untagged"))
			if (mine.name == "Mine(Clone)") Assert.True(mine.transform.position.x >= 0 && mine.transform.position.x <= 10 && mine.transform.position.y >= 0 && mine.transform.position.y <= 5);
	}

	[Fact]
	public void ASpawnedEnemyFadesInForASecondBeforeItCanMoveOrBeHit () {
		GameObject enemy = Body("Enemy", "Enemy");
		EnemyFadeSpawned fade = enemy.AddComponent<EnemyFadeSpawned>();
		fade.model = Make<Renderer>("Model").gameObject;
		Collider part = Make<Collider>("Part");
		part.transform.parent = enemy.transform;
		Host.Frames(1);
		// While fading in, the enemy is fully frozen, its model uses a transparent shader and
		// child colliders are off.
		Assert.Equal(RigidbodyConstraints.FreezeAll, enemy.rigidbody.constraints);
		Assert.Equal("Transparent/Diffuse", fade.model.renderer.material.shader.name);
		Assert.False(part.enabled);
		Host.Seconds(1);
		// After a second, only Y movement remains free, the model gets its unlit shader back and
		// the colliders are on again.
		Assert.Equal(RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation, enemy.rigidbody.constraints);
		Assert.Equal("Mobile/Unlit (Supports Lightmap)", fade.model.renderer.material.shader.name);
		Assert.True(part.enabled);
	}

	[Fact]
	public void RotateMeTurnsUntilFrozenAndSwingsBetweenItsAngles () {
		RotateMe y = Make<RotateMe>("Y");
		RotateMe z = Make<RotateMe>("Z");
		y.RotateSpeed = z.RotateSpeed = 2;
		z.Z = true;
		Host.Seconds(0.5f);
		// At RotateSpeed 2 the object turns 50 degrees in 0.5 seconds, 100 degrees a second, about
		// Y or about Z when Z is set.
		Assert.Equal(50f, y.transform.eulerAngles.y, 0);
		Assert.Equal(50f, z.transform.eulerAngles.z, 0);
		y.SendMessage("FreezeEnemy");
		// FreezeEnemy holds the angle at 50 degrees, and after UnFreezeEnemy another half second
		// brings it to 100.
		Host.Seconds(0.5f);
		Assert.Equal(50f, y.transform.eulerAngles.y, 0);
		y.SendMessage("UnFreezeEnemy");
		Host.Seconds(0.5f);
		Assert.Equal(100f, y.transform.eulerAngles.y, 0);
		RotateMe swing = Make<RotateMe>("Swing");
		swing.SpecialRotation = true;
		swing.RotateSpeed = 2;
		float low = 360, high = 0;
		for (int i = 0; i < 300; i++) {
			Host.Frames(1);
			float a = swing.transform.eulerAngles.z;
			// The swing stays between about -43 and 53 degrees, seen as 317 and 53 in eulerAngles.
			// Over 300 frames it must pass both -39 and 49, so it really swings both ways.
			Assert.True(a <= 53 || a >= 317);
			if (a > 180) low = System.Math.Min(low, a); else high = System.Math.Max(high, a);
		}
		Assert.True(low < 321 && high > 49);
		swing.Stop = true;
		float held = swing.transform.eulerAngles.z;
		Host.Seconds(0.5f);
		Assert.Equal(held, swing.transform.eulerAngles.z);
	}

	[Fact]
	public void ASpikeGrowsStaysShrinksAndGrowsAgain () {
		SpikeScale spike = Make<SpikeScale>("Spike");
		spike.transform.localScale = Vector3.zero;
		spike.CanScale = true;
		spike.MaxScale = 1;
		spike.ScaleSize = 2;
		spike.TimerMax = 1;
		Host.Seconds(0.4f);
		// With MaxScale 1, the spike is at full size by 0.4 seconds and stays there through 1.3
		// seconds. It is back to zero by 1.9 seconds and growing again by 2.5.
		Assert.Equal(1f, spike.transform.localScale.x);
		Host.Seconds(0.9f);
		Assert.Equal(1f, spike.transform.localScale.x);
		Host.Seconds(0.6f);
		Assert.Equal(0f, spike.transform.localScale.x);
		Host.Seconds(0.6f);
		Assert.True(spike.transform.localScale.x > 0);
	}

	[Fact]
	public void HealthIconsFollowTheEnemysAndTheCrystalsHealth () {
		PushPlayerBack enemy = Body("Enemy", "Enemy").AddComponent<PushPlayerBack>();
		enemy.Health = 3;
		EnemySpawner crystal = Body("Crystal", "Spawner").AddComponent<EnemySpawner>();
		HealthSet icons = Make<HealthSet>("Icons");
		icons.transform.position = new Vector3(1, 2, 0);
		icons.TargetedObject = enemy.gameObject;
		HealthSetCrystal crystalIcons = Make<HealthSetCrystal>("CrystalIcons");
		crystalIcons.TargetedObject = crystal.gameObject;
		icons.Gap = crystalIcons.Gap = 0.5f;
		icons.HealthPrefab = crystalIcons.HealthPrefab = Host.Prefab("Heart");
		Body("Player", "Player");
		Host.Frames(1);
		Assert.Equal(3, icons.HealthBars.Count);
		// Icons are spaced by Gap from the set's position: the third sits at 1 + 2 × 0.5 = 2,
		// giving (2, 2, 0).
		Assert.Equal(new Vector3(2, 2, 0).ToString(), icons.HealthBars[2].transform.position.ToString());
		Assert.Equal(3, crystalIcons.HealthBars.Count);
		enemy.Health = 2;
		crystal.spawnerHealth = 2;
		Host.Frames(2);
		Assert.Equal(2, icons.HealthBars.Count);
		Assert.Equal(2, crystalIcons.HealthBars.Count);
		// Dropping both healths to 2 leaves 4 Heart clones in all, so the removed icons are
		// destroyed rather than hidden.
		Assert.Equal(4, Count("Heart(Clone)"));
		enemy.Health = crystal.spawnerHealth = 3;
		Host.Frames(1);
		Assert.Equal(3, icons.HealthBars.Count);
		Assert.Equal(3, crystalIcons.HealthBars.Count);
		// Restoring health to 3 rebuilds the third icon in the same place.
		Assert.Equal(new Vector3(2, 2, 0).ToString(), icons.HealthBars[2].transform.position.ToString());
	}

	[Fact]
	public void HealthBarsDrawTheirShareOfTheScreen () {
		Body("Player", "Player");
		HealthStatus status = Body("Enemy", "Enemy").AddComponent<PushPlayerBack>().gameObject.AddComponent<HealthStatus>();
		status.GetComponent<PushPlayerBack>().Health = 15;
		HealthBarFinalCrystal bar = Body("Crystal", "Spawner").AddComponent<EnemySpawner>().gameObject.AddComponent<HealthBarFinalCrystal>();
		bar.GetComponent<EnemySpawner>().RealCrystalHealth = 15;
		// The enemy status bar and the crystal bar are checked one at a time, with the other's
		// display turned off. Both draw a frame 400 wide and a fill of 400 × 7 / 15 ≈ 186.7,
		// followed by the health text.
		foreach (Behaviour b in new Behaviour[] { status, bar }) {
			Host.Drawn.Clear();
			status.ShowHealthBar = status.ShowOtherStats = b == status;
			bar.ShowHealthBar = bar.ShowOtherStats = b == bar;
			Host.Frames(1);
			status.GetComponent<PushPlayerBack>().Health = 7;
			bar.GetComponent<EnemySpawner>().CrystalHealth = 7;
			Host.Frames(1);
			Assert.Equal(400f, Host.Drawn[0].Rect.width);
			Assert.Equal(186.7f, Host.Drawn[1].Rect.width, 1);
			Assert.Equal(" Health : 7/15", Host.Drawn[2].Content);
		}
		Healthbar plain = Make<Healthbar>("Healthbar");
		status.enabled = bar.enabled = false;
		Host.Frames(1);
		// The plain Healthbar starts at 100 of 100 across the full width of 400.
		Assert.Equal("100/100", Host.Drawn[0].Content);
		Assert.Equal(400f, Host.Drawn[0].Rect.width);
		plain.AdjustCurrentHealth(-30);
		Host.Frames(1);
		Assert.Equal("70/100", Host.Drawn[0].Content);
		// At 70 of 100 the fill is 400 × 0.7 = 280.
		Assert.Equal(280f, Host.Drawn[0].Rect.width, 1);
		plain.AdjustCurrentHealth(-200);
		// Health is kept between 0 and 100 however large the change.
		Assert.Equal(0, plain.CurrentHealth);
		plain.AdjustCurrentHealth(500);
		Assert.Equal(100, plain.CurrentHealth);
	}

	[Fact]
	public void TheCrystalGuideShowsOnceOnlySpawnersRemain () {
		CrystalGuide guide = Make<CrystalGuide>("Guide");
		guide.GuideBody = Make("GuideBody");
		GameObject enemy = Make("Bat", "Enemy");
		Make("Crystal", "Spawner");
		// The guide stays hidden while an object tagged Enemy exists next to the Spawner.
		Host.Frames(2);
		Assert.False(guide.GuideBody.activeSelf);
		Object.Destroy(enemy);
		Host.Frames(2);
		// Once only spawners remain it shows, and a new enemy does not hide it again.
		Assert.True(guide.GuideBody.activeSelf);
		Make("Bat", "Enemy");
		Host.Frames(2);
		Assert.True(guide.GuideBody.activeSelf);
	}
}

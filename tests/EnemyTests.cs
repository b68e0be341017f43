using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 22 to 36: the enemies and the wizard, on a floor from -10 to 10 with walls, or on a
/// narrow floor whose ledges are one step away.
/// </summary>
public class EnemyTests : GameTest
{
	/// <summary>
	/// The narrow floor is a one-unit box under the enemy. The default wizard at -8 starts far off.
	/// The step before returning means that fields a test sets afterwards, such as huntingRange,
	/// change an enemy that has already stepped once.
	/// </summary>
	static T Spawn<T>(float x, float wizardX = -8, bool narrowFloor = false) where T : EnemyController
	{
		Scenes.Add<AudioSource>("EnemyHurt");
		if(narrowFloor) { Scenes.Box("Floor", x, -1, 1, 1); } else { Scenes.Ground(); }
		Scenes.Wizard(wizardX);
		T enemy = Scenes.Enemy<T>(x);
		Engine.Step();
		return enemy;
	}

	// Whether an enemy walking right from near the wall, or from near the ledge of a floor from -5
	// to 5, has turned back.
	static bool Turns<T>(bool atLedge) where T : EnemyController
	{
		// The reset clears any scene that the calling test built. At the ledge the enemy starts
		// 1.5 short of the edge at 5. At the wall it starts at 8, with the wizard at -8.
		Engine.Reset();
		if(atLedge)
		{
			Scenes.Box("Floor", 0, -1, 10, 1);
			Scenes.Wizard(-4);
		}
		T enemy = atLedge ? Scenes.Enemy<T>(3.5f) : Spawn<T>(8);
		Engine.Run(1.5f);
		return enemy.rigidbody2D.velocity.x < 0 && enemy.transform.localScale.x < 0;
	}

	static void MoveWizard(float x)
	{
		// The single step lets enemies see the new position before the caller's next assert.
		WizardController.instance.transform.position = new Vector3(x, 0, 0);
		Engine.Step();
	}

	[Fact]
	public void HurtEnemyPlaysItsSoundThenDropsCoinsAndDies()
	{
		// The slime starts at 2 health. The first hit plays the sound and makes one particle
		// object. The killing hit brings the particles to 3 and drops 5 coins, and 1.1 s later no
		// particles remain.
		SlimeController slime = Spawn<SlimeController>(3);
		Assert.Contains("Sound EnemyHurt", Output(() => slime.ApplyDamage(1)));
		Assert.Equal(1, slime.health);
		Assert.Equal(1, Count("Particles(Clone)"));
		Assert.False(!slime);
		slime.ApplyDamage(1);
		// Destruction takes effect at this step; after it the slime equals null.
		Engine.Step();
		Assert.True(slime == null);
		Assert.True(!slime);
		Assert.Equal(5, Count("Coin(Clone)"));
		Assert.Equal(3, Count("Particles(Clone)"));
		Engine.Run(1.1f);
		Assert.Equal(0, Count("Particles(Clone)"));
	}

	[Fact]
	public void JumpReachesTheSameHeightRisingOrFalling()
	{
		// Jump(100) must leave a vertical speed of 2 whether the slime was falling at -3 or rising
		// at 5, so the earlier y speed does not carry over.
		SlimeController slime = Spawn<SlimeController>(3);
		slime.rigidbody2D.velocity = new Vector2(0, -3);
		slime.Jump(100);
		Assert.Equal(2, slime.rigidbody2D.velocity.y, 3);
		slime.rigidbody2D.velocity = new Vector2(0, 5);
		slime.Jump(100);
		Assert.Equal(2, slime.rigidbody2D.velocity.y, 3);
	}

	[Fact]
	public void TouchAtLastHealthKillsTheWizardAndRestartsTheLevel()
	{
		// At health 1, putting the slime on the wizard for 0.1 s kills it. Deaths goes to 1 and is
		// saved, health returns to 3, level 2 reloads and the new wizard is alive.
		Load("W01L01");
		PixelData.wizardHealth = 1;
		WizardController wizard = WizardController.instance;
		Find<Transform>("Slime").position = wizard.transform.position;
		Engine.Run(0.1f);
		Assert.True(wizard == null);
		Assert.Equal(1, PixelData.deaths);
		Assert.Equal(3, PixelData.wizardHealth);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(1, PlayerPrefs.GetInt("deaths"));
		Assert.False(WizardController.instance.dead);
	}

	[Fact]
	public void BossDeathUnlocksItsDoorWhichLetsTheWizardOn()
	{
		// The locked door at x 9 leaves the level at 2. Once Frank dies, the door unlocks, Lock is
		// removed and the same walk loads level 3.
		Load("W01L01");
		MoveWizard(9);
		Engine.Step();
		Assert.Equal(2, Application.loadedLevel);
		MoveWizard(0);
		Find<FrankController>("Frank").ApplyDamage(2);
		Engine.Step();
		Assert.False(Find<Door>("Door").locked);
		Assert.Null(GameObject.Find("Lock"));
		MoveWizard(9);
		Engine.Step();
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void EnemyShotFliesItsWayHurtsTheWizardAndDoesNotFlyForever()
	{
		// Both copies start at x 3, with the wizard at 0. The negated copy flies left into the
		// wizard, taking its health from 3 to 2. The other copy passes x 5 by 0.5 s and is gone by
		// 3.1 s.
		Scenes.Wizard(0);
		GameObject shot = Scenes.Projectile();
		((GameObject)Object.Instantiate(shot, new Vector3(3, 0, 0), Quaternion.identity)).GetComponent<EnemyProjectile>().speed *= -1;
		Object.Instantiate(shot, new Vector3(3, 0, 0), Quaternion.identity);
		Engine.Run(0.5f);
		Assert.Equal(2, PixelData.wizardHealth);
		Assert.Equal(1, Count("Shot(Clone)"));
		Assert.True(GameObject.Find("Shot(Clone)").transform.position.x > 5);
		Engine.Run(2.6f);
		Assert.Equal(0, Count("Shot(Clone)"));
	}

	[Fact]
	public void BatFliesAtTheWizardFasterVerticallyOnlyWithinReach()
	{
		Assert.InRange(BatController.GetACoolFloat(), -16.70f, 32.98f);
		Scenes.Wizard(0);
		// A bat at (3, 1) must fly with a y to x velocity ratio of 2/3. Moved to x 8, it stays
		// still.
		BatController bat = Scenes.Enemy<BatController>(3, 1);
		Engine.Step();
		Vector2 velocity = bat.rigidbody2D.velocity;
		Assert.True(velocity.x < 0);
		Assert.Equal(2 / 3.0f, velocity.y / velocity.x, 3);
		bat.transform.position = new Vector3(8, 1, 0);
		bat.rigidbody2D.velocity = Vector2.zero;
		Engine.Step();
		Assert.True(bat.rigidbody2D.velocity == Vector2.zero);
	}

	[Fact]
	public void BigZombieTurnsAtWallsAndLedges()
	{
		Assert.True(Turns<BigZombieController>(false));
		Assert.True(Turns<BigZombieController>(true));
	}

	[Fact]
	public void DemonHuntsInRangeShootingJumpingAndFacingTheWizard()
	{
		// The wizard starts 11 units away, beyond range 5, so nothing is fired. At -1.5 the wizard
		// is 4.5 away, so the demon jumps in that same step, fires once within 0.9 s, then faces
		// and moves left.
		DemonController demon = Spawn<DemonController>(3, -8, true);
		demon.huntingRange = 5;
		demon.fireRate = 1;
		demon.jumpForce = 300;
		Engine.Step();
		Assert.Equal(0, Count("Shot(Clone)"));
		MoveWizard(-1.5f);
		Assert.True(demon.rigidbody2D.velocity.y > 0);
		Engine.Run(0.9f);
		Assert.Equal(1, Count("Shot(Clone)"));
		Engine.Run(1);
		Assert.True(demon.transform.localScale.x < 0);
		Assert.True(demon.rigidbody2D.velocity.x < 0);
	}

	[Fact]
	public void EyeballShootsOnItsFireRateAndFacesTheWizardWithoutMoving()
	{
		EyeballController eyeball = Spawn<EyeballController>(3, 0);
		eyeball.huntingRange = 5;
		eyeball.fireRate = 1;
		Engine.Run(1.1f);
		Assert.Equal(2, PixelData.wizardHealth);
		Assert.Equal(1, Count("Shot(Clone)"));
		Assert.True(eyeball.transform.localScale.x < 0);
		Assert.Equal(3, eyeball.transform.position.x);
	}

	[Fact]
	public void FrankGetsFasterWithEachHitAndTurnsAtWallsOnly()
	{
		// Health 5 keeps Frank alive through two hits, and at speedIncrement 1 those hits must
		// bring maxSpeed to 3. Frank walks off ledges instead of turning.
		FrankController frank = Spawn<FrankController>(0);
		frank.health = 5;
		frank.speedIncrement = 1;
		frank.ApplyDamage(1);
		frank.ApplyDamage(1);
		Engine.Step();
		Assert.Equal(3, frank.maxSpeed);
		Assert.True(Turns<FrankController>(false));
		Assert.False(Turns<FrankController>(true));
	}

	[Fact]
	public void GhostFadesInAndOutAndTurnsAtWalls()
	{
		// With fadeRate 0.02, one step after 1.5 s must lower alpha by at least 0.01 while it
		// stays at or above 0.1.
		GhostController ghost = Spawn<GhostController>(0);
		ghost.fadeRate = 0.02f;
		Engine.Run(1.5f);
		float alpha = ghost.GetComponent<SpriteRenderer>().color.a;
		Engine.Step();
		Assert.InRange(ghost.GetComponent<SpriteRenderer>().color.a, 0.1f, alpha - 0.01f);
		Assert.True(Turns<GhostController>(false));
	}

	[Fact]
	public void RedWolfShootsAndTurnsAtWallsAndCloseToLedges()
	{
		Spawn<RedWolfController>(0).fireRate = 1;
		Engine.Run(1.1f);
		Assert.Equal(2, Count("Shot(Clone)"));
		Assert.True(Turns<RedWolfController>(false));
		Assert.True(Turns<RedWolfController>(true));
	}

	[Fact]
	public void SkeletonPatrolsUntilHurtThenHeadsForTheWizard()
	{
		Assert.True(Turns<SkeletonController>(false));
		SkeletonController skeleton = Spawn<SkeletonController>(0);
		skeleton.health = 5;
		skeleton.ApplyDamage(1);
		Engine.Run(0.1f);
		Assert.True(skeleton.rigidbody2D.velocity.x < 0);
	}

	[Fact]
	public void SlimeTurnsAtWallsAndLedges()
	{
		Assert.True(Turns<SlimeController>(false));
		Assert.True(Turns<SlimeController>(true));
	}

	[Fact]
	public void VampireFadesInAndChasesOnlyNearTheWizard()
	{
		// The wizard at 0 is 8 away, out of range, so the vampire stands still. At 6 the wizard is
		// 2 away: alpha passes 0.4 within 0.2 s and the vampire moves. At -8 it fades to 0.
		VampireController vampire = Spawn<VampireController>(8, 0);
		vampire.huntingRange = 5;
		vampire.fadeRate = 0.05f;
		Engine.Step();
		Assert.Equal(0, vampire.rigidbody2D.velocity.x);
		MoveWizard(6);
		Engine.Run(0.2f);
		Assert.True(vampire.GetComponent<SpriteRenderer>().color.a > 0.4f);
		Assert.NotEqual(0, vampire.rigidbody2D.velocity.x);
		MoveWizard(-8);
		Engine.Run(1);
		Assert.True(vampire.GetComponent<SpriteRenderer>().color.a <= 0);
	}

	[Fact]
	public void WolfRunsAtAttackSpeedAndJumpsOnceTheWizardIsInRange()
	{
		// At 11 units away the wolf keeps maxSpeed 2 and stays on the ground. With the wizard 3
		// away, the same step sets maxSpeed to attackSpeed 4 and jumps, and the next step runs at
		// exactly 4.
		WolfController wolf = Spawn<WolfController>(3, -8, true);
		wolf.huntingRange = 5;
		wolf.attackSpeed = 4;
		wolf.jumpForce = 300;
		Engine.Step();
		Assert.Equal(2, wolf.maxSpeed);
		Assert.Equal(0, wolf.rigidbody2D.velocity.y);
		MoveWizard(0);
		Assert.Equal(4, wolf.maxSpeed);
		Assert.True(wolf.rigidbody2D.velocity.y > 0);
		Engine.Step();
		Assert.Equal(4, System.Math.Abs(wolf.rigidbody2D.velocity.x));
	}
}

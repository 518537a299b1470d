// Enemy jobs (E1-E23) through the host's level scenes: each kind placed by the level builder moves, attacks, dies with its effects and points.
using System.Linq;
using PathologicalGames;
using UnityEngine;
using Xunit;

public class EnemyTests : LevelTestBase
{
	/// <summary>Loads a level and moves the scrolling anchor (and the ship with it) up to the named enemy, whose
	/// segment then switches it on.</summary>
	static GameObject Reach(string scene, string name, float distance = 10f, float shipY = 0f)
	{
		Load(scene);
		Run("frames 10");
		return Approach(Live(name), distance, shipY);
	}

	/// <summary>The named object of the level in play (the fader's copy of the Level prefab).</summary>
	static GameObject Live(string name)
	{
		return Engine.AllObjects().First(g => g.name == name && g.transform.root.name == "Level(Clone)");
	}

	static GameObject Approach(GameObject enemy, float distance, float shipY)
	{
		float x = enemy.transform.position.x - distance;
		MainPosition.myTransform.position = new Vector3(x, 0f, -22f);
		Ship.transform.position = new Vector3(x, shipY, 0f);
		Run("frames 90");
		return enemy;
	}

	/// <summary>Flies on with the screen as a player does: steers to the target's height and fires in bursts that let the
	/// guns cool, until the target is dead or the frames run out.</summary>
	static void FireAt(System.Func<Transform> target, System.Func<bool> dead, int frames)
	{
		for (int f = 0; f < frames && !dead(); f++)
		{
			if (Ship.gunHeat > 2.3f) Run("release Fire1");
			else if (Ship.gunHeat < 1f) Run("hold Fire1");
			float dy = target().position.y - Ship.transform.position.y;
			Run("axis Vertical " + (Mathf.Abs(dy) < 0.8f ? 0 : Mathf.Sign(dy)), "frames 1");
		}
		Run("release Fire1", "axis Vertical 0");
	}

	/// <summary>Whether the pool holds a live instance within a couple of units of the point.</summary>
	static bool SpawnedNear(string pool, Vector3 at)
	{
		return PoolManager.Pools[pool].transform.Cast<Transform>().Any(t => t.gameObject.activeSelf && (t.position - at).magnitude < 2.5f);
	}

	// E1-E13, E19, E20: each ordinary kind placed by the level builder moves (or not), takes the hit, dies with its effect
	// and scores (the SplatBall pops for no points).
	[Theory]
	[InlineData("Brute", "Brute Damaged", "", true)] // E1
	[InlineData("Crawler", "Chunks2", "", true)] // E2
	[InlineData("Snake", null, "", false)] // E3
	[InlineData("Duck", "Chunks4", "", true)] // E4
	[InlineData("Fly", "Trail", "", true)] // E5
	[InlineData("Gnat", "Normal Explosion", "", true)] // E6
	[InlineData("Pacer", "Normal Explosion", "", true)] // E7
	[InlineData("Scorpion", "Chunks4", "", true)] // E8
	[InlineData("Seeker", "TinyExplosion", "", true)] // E9
	[InlineData("ShieldBot", "Chunks7", "", true)] // E10
	[InlineData("Zapper", "Blue Explosion", "Ball/Glow Ball", false)] // E11
	[InlineData("Zipper", "Chunks2", "", true)] // E12
	[InlineData("EmitterOrb", "Blue Explosion", "Orb", false)] // E13
	[InlineData("SplatBall", "SplatBallPop", null, true)] // E19: no points, gone for good
	[InlineData("BounceSpike", "Chunks4", "", true)] // E20
	public void EnemyMovesAndDiesWithItsEffectsAndPoints(string kind, string pool, string part, bool moves)
	{
		GameObject enemy = Reach("Terradomus - Level 1", kind);
		Assert.True(enemy.activeInHierarchy);
		Vector3 start = enemy.transform.position;
		Run("frames 30");
		Assert.Equal(moves, enemy.transform.position != start);
		int score = GameStartup.score;
		Vector3 at = enemy.transform.position;
		enemy.SendMessage("TakeDamage", 1000f);
		Run("frames 25");
		if (part == null) Assert.True(enemy == null && GameStartup.score == score);
		else Assert.False((part == "" ? enemy : enemy.transform.Find(part).gameObject).activeInHierarchy);
		Assert.True(part == null || GameStartup.score > score);
		if (pool != null) Assert.True(SpawnedNear(pool, at));
		Assert.Empty(Engine.Exceptions);
	}

	// E5-E8, E12: flyers and the Scorpion keep to the play plane, where the ship's shots meet them and score.
	[Theory]
	[InlineData("Fly")]
	[InlineData("Gnat")]
	[InlineData("Pacer")]
	[InlineData("Scorpion")]
	[InlineData("Zipper")]
	public void EnemiesStayInThePlaneAndTheShipShootsThemDead(string kind)
	{
		GameObject enemy = Reach("Terradomus - Level 1", kind, 8f);
		Ship.vunerable = false;
		int score = GameStartup.score;
		Run("hold Fire1");
		for (int f = 0; f < 600 && enemy.activeSelf; f++)
		{
			Assert.Equal(0f, enemy.transform.position.z);
			Ship.transform.position = enemy.transform.position + new Vector3(-6f, 0f, 0f); // lined up behind it
			Run("frames 1");
		}
		Assert.False(enemy.activeSelf);
		Assert.True(GameStartup.score > score);
	}

	// E12: the Zipper that rams a ship held at its height (0.3 above its line) is pushed apart from it, not through it:
	// it hurts the ship only in the steps they touch, and the ship lives through the pass (without the Pacer and the
	// EmitterOrb, whose shots would hurt it too).
	[Fact]
	public void ZipperRamsTheShipWithoutPassingThroughIt()
	{
		Load("Terradomus - Level 1");
		Run("frames 10");
		Object.Destroy(Live("Pacer"));
		Object.Destroy(Live("EmitterOrb"));
		GameObject zipper = Live("Zipper");
		Approach(zipper, 6f, zipper.transform.position.y + 0.3f);
		float hp = Ship.hitpoints, lowest = hp;
		bool met = false;
		for (int f = 0; f < 240; f++)
		{
			Run("frames 1");
			Vector3 d = zipper.transform.position - Ship.transform.position;
			bool touching = Physics.OverlapSphere(zipper.transform.position, 0.41f, 1 << LevelLayers.Player).Length > 0;
			Assert.False(Mathf.Abs(d.y) < 0.5f && d.x < 0f); // never behind the ship while in its way
			Assert.True(Ship.hitpoints >= hp || touching);
			met |= touching;
			lowest = Mathf.Min(lowest, hp = Ship.hitpoints);
		}
		Assert.True(met && lowest > 0f);
	}

	// E2: the Crawler walks the floor, jumps at the ship above it and lands again.
	[Fact]
	public void CrawlerWalksTheFloorAndJumpsAtTheShipAbove()
	{
		GameObject crawler = Reach("Terradomus - Level 1", "Crawler");
		Vector3 start = crawler.transform.position;
		Run("frames 60");
		Assert.True(crawler.transform.position.x < start.x - 0.2f);
		Assert.Equal(start.y, crawler.transform.position.y, 2);
		Ship.transform.position = crawler.transform.position + new Vector3(0f, 3f, 0f);
		float top = start.y;
		for (int f = 0; f < 90; f++, top = Mathf.Max(top, crawler.transform.position.y)) Run("frames 1");
		Assert.True(top > start.y + 0.3f);
		Ship.transform.position += new Vector3(0f, 6f, 0f);
		Run("frames 180");
		Assert.Equal(start.y, crawler.transform.position.y, 2);
	}

	// E8: the Scorpion walks its ledge both ways, turning where the ground ends (without the EmitterOrb of its segment,
	// whose balls fly at random and turn him wherever they meet him).
	[Fact]
	public void ScorpionTurnsAtTheLedge()
	{
		Load("Terradomus - Level 1");
		Run("frames 10");
		Object.Destroy(Live("EmitterOrb"));
		GameObject scorpion = Approach(Live("Scorpion"), 10f, 0f);
		float middle = scorpion.transform.parent.Find("Ledge").position.x, slowest = 0f, fastest = 0f;
		for (int f = 0; f < 600; f++)
		{
			Run("frames 1");
			slowest = Mathf.Min(slowest, scorpion.rigidbody.velocity.x);
			fastest = Mathf.Max(fastest, scorpion.rigidbody.velocity.x);
			Assert.InRange(scorpion.transform.position.x, middle - 4f, middle + 4f);
		}
		Assert.True(slowest < -1f && fastest > 1f);
	}

	// E10: the ShieldBot runs along its ground toward the ship and stops at the edge.
	[Fact]
	public void ShieldBotWalksItsGroundAndStopsAtItsEdge()
	{
		GameObject bot = Reach("Terradomus - Level 1", "ShieldBot", 12f);
		Transform ledge = bot.transform.parent.Find("Ledge");
		Run("frames 240");
		float x = bot.transform.position.x;
		Run("frames 60");
		Assert.Equal(x, bot.transform.position.x, 2);
		Assert.InRange(x, ledge.position.x - 3.5f, ledge.position.x - 1f);
		Assert.Equal(ledge.position.y + 1.5f, bot.transform.position.y, 1);
	}

	// E13: the EmitterOrb's balls fly out and hit the ship (held, with the screen, close in front of the orb, where one of
	// its randomly aimed bursts soon meets it).
	[Fact]
	public void EmitterOrbBallsFlyOutAndHitTheShip()
	{
		GameObject orb = Reach("Terradomus - Level 1", "EmitterOrb", 4f, 2.5f);
		Transform balls = PoolManager.Pools["Emitter Ball Red"].transform;
		bool hit = false;
		for (int f = 0; f < 600 && !hit; f++)
		{
			Ship.transform.position = orb.transform.position + new Vector3(-2f, 0f, 0f);
			MainPosition.myTransform.position = new Vector3(Ship.transform.position.x, 0f, -22f);
			bool close = balls.Cast<Transform>().Any(b => b.gameObject.activeSelf && (b.position - Ship.transform.position).magnitude < 1.5f);
			float hp = Ship.hitpoints;
			Run("frames 1");
			hit = close && Ship.hitpoints < hp;
		}
		Assert.True(hit);
	}

	// E19: the SplatBall's one push sends it rolling on.
	[Fact]
	public void SplatBallRollsOnAfterItsPush()
	{
		GameObject ball = Reach("Terradomus - Level 1", "SplatBall");
		float x = ball.transform.position.x;
		Run("frames 60");
		Assert.True(ball.transform.position.x < x - 1.5f);
	}

	// E20: the BounceSpike bounces between the floor and the ceiling of its stretch.
	[Fact]
	public void BounceSpikeBouncesBetweenFloorAndCeiling()
	{
		GameObject spike = Reach("Terradomus - Level 1", "BounceSpike", 14f);
		float floor = spike.transform.parent.Find("Floor").position.y + 0.5f, ceiling = spike.transform.parent.Find("Ceiling").position.y - 0.5f;
		int bounces = 0;
		for (int f = 0; f < 300; f++)
		{
			float vy = spike.rigidbody.velocity.y;
			Run("frames 1");
			if (spike.rigidbody.velocity.y * vy < 0f) bounces++;
			Assert.InRange(spike.transform.position.y, floor + 0.45f, ceiling - 0.45f);
		}
		Assert.True(bounces >= 2);
	}

	// E1: the Brute lasers the ship; its plates (BruteColliders) pass hits on; its wreck (DamagedBrute) blows up and drops its head.
	[Fact]
	public void BruteLasersTheShipAndItsWreckBlowsUp()
	{
		Load("Terradomus - Level 1");
		Run("frames 10");
		GameObject brute = Live("Brute");
		Approach(brute, 13f, brute.transform.position.y + 1.6f); // in line with its upper laser
		for (int f = 0; f < 400 && Ship.hitpoints >= 100f; f++) Run("frames 1");
		Assert.True(Ship.hitpoints < 100f);
		Assert.True(PoolManager.Pools["LaserHit"].Count > 0);
		brute.transform.GetChild(0).SendMessage("TakeDamage", 100f);
		Run("frames 2");
		Transform wreck = PoolManager.Pools["Brute Damaged"].transform.Cast<Transform>().Single(t => t.gameObject.activeSelf);
		Run("frames 240"); // the explosion's slow motion stretches the wreck's two seconds
		Assert.False(wreck.gameObject.activeSelf);
		Assert.Equal(2, PoolManager.Pools["Brute Head"].Count);
	}

	// E11
	[Fact]
	public void ZappersFireOnlyWhileTheirSwitchIsOn()
	{
		Load("Terradomus - Level 1");
		Run("frames 10");
		var power = Live("Switch").GetComponent<Switch>();
		power.isOn = false;
		GameObject zapper = Approach(Live("Zapper"), -3f, 0f);
		Ship.transform.position = zapper.transform.position + new Vector3(3f, 0f, 0f);
		Run("frames 10");
		Assert.Equal(100f, Ship.hitpoints);
		Assert.False(zapper.GetComponent<LineRenderer>().enabled);
		power.isOn = true;
		Run("frames 5");
		Assert.True(Ship.hitpoints < 100f);
		Assert.True(zapper.GetComponent<LineRenderer>().enabled);
		Assert.True(SpawnedNear("Bolt Explode", Ship.transform.position));
	}

	// E14
	[Fact]
	public void MineFuseBurnsThenTheBlastFallsOffWithDistance()
	{
		GameObject mine = Reach("Terradomus - Level 1", "Mine");
		Ship.transform.position = mine.transform.position + new Vector3(-3f, 0f, 0f);
		mine.SendMessage("TakeDamage", 1f);
		Run("frames 30");
		Assert.True(mine.activeSelf);
		float hp = 0f, distance = 0f;
		for (int f = 0; f < 30 && mine.activeSelf; f++)
		{
			hp = Ship.hitpoints;
			distance = (mine.transform.position - Ship.transform.position).magnitude;
			Run("frames 1");
		}
		Assert.False(mine.activeSelf);
		Assert.True(SpawnedNear("Big Explosion", mine.transform.position));
		Assert.InRange(hp - Ship.hitpoints, 75f * (1f - distance / 6f) * DifficultyManagement.PlayerDamageMultiplier - 1f, 75f * (1f - distance / 6f) * DifficultyManagement.PlayerDamageMultiplier + 1f);
	}

	// E14: a mine's blast lights the fuse of another mine inside it.
	[Fact]
	public void MineBlastSetsOffAMineInsideIt()
	{
		GameObject mine = Reach("Terradomus - Level 1", "Mine");
		GameObject next = (GameObject)Object.Instantiate(mine, mine.transform.position + new Vector3(3f, 0f, 0f), Quaternion.identity);
		Run("frames 2");
		mine.SendMessage("TakeDamage", 1f); // a shot
		for (int f = 0; f < 600 && next.activeSelf; f++) Run("frames 1"); // the blast's slow motion stretches the fuse
		Assert.False(mine.activeSelf || next.activeSelf);
	}

	// E15, E22 (DamageTrigger on the drones' balls)
	[Fact]
	public void EyeDropsAssistantsAsItsHitpointsFallThenEscapes()
	{
		PlayerSetup.popedUpOrb = true; // seen the orb tip before: no slow-motion tip
		GameObject eye = Reach("Terradomus - Level 1", "Eye");
		int score = GameStartup.score;
		float y = eye.transform.position.y;
		eye.SendMessage("TakeDamage", 5f);
		Run("frames 2");
		var helpers = PoolManager.Pools["Assistants"].transform.Cast<Transform>().Single(t => t.gameObject.activeSelf).GetComponent<Assistants>();
		Assert.True(helpers.ball1.activeSelf && !helpers.ball2.activeSelf);
		// The drone's ball hurts what stays inside it: a small hit on entry, then a larger one every 20 steps.
		helpers.transform.position = eye.transform.position;
		Run("frames 40");
		Assert.True(eye.GetComponent<Eye>().hitpoints < 35f - 2.5f * 0.63f);
		eye.SendMessage("TakeDamage", 40f);
		Run("frames 30");
		Assert.True(helpers.ball2.activeSelf && helpers.ball3.activeSelf && helpers.ball4.activeSelf);
		Assert.True(GameStartup.score > score);
		Assert.True(eye.transform.position.y < y - 1f);
	}

	// E10, E22 (DamageOnCollision on the sword)
	[Fact]
	public void ShieldBotShieldsAfterAHitAndItsSwordHurtsTheShip()
	{
		GameObject bot = Reach("Terradomus - Level 1", "ShieldBot", 5f);
		var shieldBot = bot.GetComponent<ShieldBot>();
		shieldBot.TakeDamage(10f);
		Run("frames 2");
		shieldBot.TakeDamage(10f);
		Assert.Equal(42f - 10f - 10f * 0.04f, shieldBot.hitpoints, 3);
		Ship.transform.position = bot.transform.position + new Vector3(-1.5f, 0f, 0f);
		float hp = 100f;
		for (int f = 0; f < 200 && Ship.hitpoints > hp - 1f; f++)
		{
			hp = Ship.hitpoints;
			Run("frames 1");
		}
		Assert.InRange(hp - Ship.hitpoints, 15f * DifficultyManagement.PlayerDamageMultiplier - 0.2f, 15f * DifficultyManagement.PlayerDamageMultiplier + 0.2f);
	}

	// E11, E20, L9: both zappers and the BounceSpike, near the far ends of their segments, stay on until the ship flying on
	// with the screen has shot them dead.
	[Theory]
	[InlineData("Zapper", "Ball/Glow Ball")]
	[InlineData("BounceSpike", "")]
	public void EnemiesAtASegmentsFarEndStayOnUntilShotDead(string kind, string part)
	{
		Play("Terradomus - Level 1", true);
		foreach (GameObject enemy in Engine.AllObjects().Where(g => g.name == kind && g.transform.root.name == "Level(Clone)").ToArray())
		{
			GameObject alive = part == "" ? enemy : enemy.transform.Find(part).gameObject;
			int score = GameStartup.score;
			FireAt(() => enemy.transform, () => !alive.activeSelf, 3000);
			Assert.True(!alive.activeSelf && enemy.transform.parent.gameObject.activeSelf && GameStartup.score > score);
		}
	}

	// E16: a ship that keeps firing at the RobotGuardian's head shoots it off before the finish line; the level then finishes.
	[Fact]
	public void RobotGuardiansHeadIsShotOffBeforeTheFinishLine()
	{
		Play("Debris Field - Boss", true);
		FlyTo(LevelScene.BossX - 1f);
		var robot = Live("RobotGuardian").GetComponent<RobotGuardian>();
		FireAt(() => robot.head.transform, () => robot.head == null, 9000);
		Assert.True(robot.head == null && FinishLine.starRating == 0);
		Run("hold Boost");
		for (int f = 0; f < 6000 && FinishLine.starRating == 0; f++) Run("frames 1");
		Assert.True(FinishLine.starRating > 0);
	}

	// E16, E22 (SplashDamage of the fireball blast)
	[Fact]
	public void RobotGuardianThrowsFireballsAndDiesWithItsHead()
	{
		GameObject robot = Reach("Debris Field - Boss", "RobotGuardian", 12f);
		for (int f = 0; f < 600 && Ship.hitpoints >= 100f; f++) Run("frames 1");
		Assert.True(Ship.hitpoints < 100f);
		Assert.True(SpawnedNear("Fireball Blast", Ship.transform.position));
		int score = GameStartup.score;
		GameObject head = Live("Head");
		head.SendMessage("TakeDamage", 149f);
		Run("frames 2");
		Assert.True(robot.GetComponent<RobotGuardian>().head != null);
		head.SendMessage("TakeDamage", 1f);
		Run("frames 2");
		Assert.True(robot.GetComponent<RobotGuardian>().head == null);
		Assert.True(SpawnedNear("Chunks10", head.transform.position));
		Assert.Equal("Untagged", robot.tag);
		Assert.True(GameStartup.score > score);
	}

	// E17
	[Fact]
	public void DragonShipFeedsTheBossBarAndMovesTheFinishLineWhenItDies()
	{
		Load("Terradomus - Boss");
		Run("frames 10");
		Assert.Equal(800f, GameStartup.bossHitpoints);
		Transform finish = GameObject.Find("_FinishLine").transform;
		Assert.Equal(13f, finish.position.z);
		GameObject dragon = Approach(Live("DragonShip"), 12f, 0f);
		var model = dragon.GetComponent<DragonShip>().myAnimation;
		Assert.Equal(1f, model["DragonShipFall"].speed);
		dragon.SendMessage("TakeDamage", 300f);
		Assert.Equal(500f, GameStartup.bossHitpoints);
		int score = GameStartup.score;
		dragon.SendMessage("TakeDamage", 500f);
		Run("frames 30");
		Assert.True(model.IsPlaying("DragonShipDeath"));
		Assert.Equal(new Vector3(dragon.transform.position.x + 6f, 0f, 0f), finish.position);
		Assert.True(GameStartup.score > score);
		Assert.True(PoolManager.Pools["Mega Explosion"].Count > 0);
	}

	// E18
	[Theory]
	[InlineData(0, 4)]
	[InlineData(1, 7)]
	[InlineData(2, 10)]
	public void WormSpitsEggsThatHatchBabyWormsByDifficulty(int difficulty, int babies)
	{
		PlayerSetup.difficulty = difficulty;
		Reach("Katora - Boss", "Worm", 12f);
		Assert.Equal(1500f, GameStartup.bossHitpoints);
		SpawnPool eggs = PoolManager.Pools["Egg"];
		for (int f = 0; f < 600 && eggs.Count == 0; f++) Run("frames 1");
		Assert.Equal(1, eggs.Count);
		for (int f = 0; f < 300 && eggs.Count > 0; f++) Run("frames 1");
		Assert.Equal(babies, PoolManager.Pools["Baby Worm"].Count);
		Assert.True(SpawnedNear("Egg Pop", PoolManager.Pools["Baby Worm"].transform.Cast<Transform>().First(t => t.gameObject.activeSelf).position));
	}

	// E18
	[Fact]
	public void WormDiesIntoTheWaterAndMovesTheFinishLine()
	{
		GameObject worm = Reach("Katora - Boss", "Worm", 12f);
		worm.SendMessage("TakeDamage", 1500f);
		Assert.Equal(0f, GameStartup.bossHitpoints);
		int score = GameStartup.score;
		Run("frames 320");
		Assert.True(worm.GetComponent<Worm>().myAnimation.IsPlaying("Worm Death"));
		Assert.Equal(0f, GameObject.Find("_FinishLine").transform.position.z);
		Assert.True(GameStartup.score > score);
	}

	// E21
	[Fact]
	public void EnemyProjectilesHomeOnTheShipHitItAndGoBackToTheirPool()
	{
		Reach("Terradomus - Level 1", "Pacer", 8f, 2f);
		SpawnPool shots = PoolManager.Pools["Pacer Bullet"];
		for (int f = 0; f < 300 && shots.Count == 0; f++) Run("frames 1");
		Transform shot = shots.transform.Cast<Transform>().First(t => t.gameObject.activeSelf);
		Ship.transform.position += new Vector3(0f, -2f, 0f); // the ship dodges the shot, which turns after it
		float hp = Ship.hitpoints, turned = 0f;
		Vector3 heading = shot.forward;
		for (int f = 0; f < 240 && shot.gameObject.activeSelf; f++)
		{
			turned = Mathf.Max(turned, Vector3.Angle(heading, shot.forward));
			Run("frames 1");
		}
		Assert.True(turned > 30f);
		Assert.True(Ship.hitpoints < hp);
		Assert.False(shot.gameObject.activeSelf);
		Assert.Equal(shots.transform, shot.parent);
	}

	// E21: a shot that leaves the screen upward or downward goes back to its pool.
	[Fact]
	public void EnemyProjectileLeavingTheScreenVerticallyGoesBackToItsPool()
	{
		Load("Terradomus - Level 1");
		Run("frames 10");
		SpawnPool shots = PoolManager.Pools["Pacer Bullet"];
		Transform shot = shots.Spawn(Live("Pacer").GetComponent<Pacer>().Bullet.transform, new Vector3(5f, 9f, 0f), Quaternion.identity);
		shot.GetComponent<EnemyProjectile>().despawnIfOutOfScreenVertically = true;
		Run("frames 2");
		Assert.False(shot.gameObject.activeSelf);
		Assert.Equal(0, shots.Count);
	}

	// E4, E15, E16, E21: enemies that start with the level while the ship is gone (switched off before the fader builds
	// the level on frame 3), and the homing shots first spawned then, go on without a ship to turn to.
	[Theory]
	[InlineData("Terradomus - Level 1", "Duck", "Duck")]
	[InlineData("Terradomus - Level 1", "Eye", "Eye")]
	[InlineData("Terradomus - Level 1", "Pacer", "EnemyProjectile")]
	[InlineData("Debris Field - Boss", "RobotGuardian", "RobotGuardian")]
	public void EnemiesStartedWithoutTheShipGoOn(string scene, string kind, string script)
	{
		Load(scene);
		Run("frames 1");
		Ship.gameObject.SetActive(false);
		Run("frames 9");
		GameObject enemy = Live(kind);
		MainPosition.myTransform.position = new Vector3(enemy.transform.position.x - 10f, 0f, -22f);
		Run("frames 720"); // past the slow intro and the Pacer's first burst, three seconds in
		Assert.DoesNotContain(Engine.Exceptions, e => e.StackTrace.Contains("at " + script + "."));
	}

	// E17, E18: a boss that starts in a level without a finish line (switched off before the fader builds the level on
	// frame 3) still dies.
	[Theory]
	[InlineData("Terradomus - Boss", "DragonShip")]
	[InlineData("Katora - Boss", "Worm")]
	public void BossWithoutAFinishLineStartsAndDies(string scene, string kind)
	{
		Load(scene);
		Run("frames 1");
		GameObject.Find("_FinishLine").SetActive(false);
		Run("frames 9");
		GameObject boss = Approach(Live(kind), 12f, 0f);
		boss.SendMessage("TakeDamage", GameStartup.bossHitpoints);
		Run("frames 320");
		Assert.DoesNotContain(Engine.Exceptions, e => e.StackTrace.Contains("at " + kind + "."));
	}

	// E23
	[Fact]
	public void LightningStrikesNearTheShipAndTheTargetingLaserFades()
	{
		GameObject brute = Reach("Terradomus - Level 1", "Brute");
		var strike = GameObject.Find("Lightning").GetComponent<Lightning>();
		float brightest = 0f, x = strike.transform.position.x;
		for (int f = 0; f < 400; f++)
		{
			Run("frames 1");
			brightest = Mathf.Max(brightest, strike.pointLight.intensity);
			if (strike.transform.position.x == x) continue;
			x = strike.transform.position.x; // a new strike, placed from where the scrolling anchor is now
			Assert.InRange(x, MainPosition.myTransform.position.x - 61f, MainPosition.myTransform.position.x + 61f);
		}
		Assert.True(brightest > 1f);
		Assert.Equal(64f, strike.transform.position.z);
		Assert.True(brute.transform.Find("Targeting Laser") == null);
	}

	// E6, E11: a hit below one flashes nothing; a Gnat is down below one hitpoint, a Zapper only at zero.
	[Fact]
	public void HitsBelowOneHurtWithoutAFlashAndEachKindHasItsDeathThreshold()
	{
		GameObject gnat = Reach("Terradomus - Level 1", "Gnat");
		var zapper = Live("Zapper").GetComponent<Zapper>();
		SpawnPool flashes = PoolManager.Pools["Target Damage"];
		int before = flashes.Count;
		gnat.SendMessage("TakeDamage", 0.5f);
		zapper.SendMessage("TakeDamage", 0.5f);
		Run("frames 2");
		Assert.Equal(before, flashes.Count);
		Assert.False(gnat.activeSelf); // a Gnat is down below one hitpoint
		zapper.SendMessage("TakeDamage", 9f);
		Run("frames 2");
		Assert.Equal(before + 1, flashes.Count);
		Assert.Equal(0.5f, zapper.hitpoints);
		Assert.True(zapper.transform.Find("Ball/Glow Ball").gameObject.activeSelf); // a Zapper lasts until zero
	}

	// E19: a SplatBall that drifts above y 8 turns back once and comes back into its band.
	[Fact]
	public void SplatBallTurnsBackIntoItsBand()
	{
		GameObject ball = Reach("Terradomus - Level 1", "SplatBall");
		ball.transform.position = new Vector3(ball.transform.position.x, 8.2f, 0f);
		ball.rigidbody.velocity = new Vector3(ball.rigidbody.velocity.x, 1f, 0f);
		Run("frames 60");
		Assert.True(ball.transform.position.y < 8f);
	}
}

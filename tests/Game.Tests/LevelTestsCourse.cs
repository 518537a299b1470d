// Level jobs L10-L21 (finish, pause, tips, boss, teleporter, exit, hazards, ghost, pickups, drones, ship build,
// tutorial flow) through the host's level scenes.
using System.Linq;
using PathologicalGames;
using UnityEngine;
using Xunit;

public class LevelTestsCourse : LevelTestBase
{
	// L10
	[Fact]
	public void FinishRatesTheRunKeepsTheBestsPaysTheBonusAndRetryReloads()
	{
		// Both world-0 thresholds sit far above what one coin scores, so this run should rate one
		// star and show "Good Job!".
		GameStartup.ScoreNeededLevel1Star2World[0] = 1000;
		GameStartup.ScoreNeededLevel1Star3World[0] = 2000;
		Play(Level1, true);
		// The score is read right after the coin, before the finish, so that the best score stored
		// for world 0, level 1 can be compared with exactly this run's score.
		Touch(Find<Coin>());
		int score = GameStartup.score;
		// Flying to one unit short of the finish and then running two frames carries the ship over
		// the line.
		FlyTo(LevelScene.FinishX - 1f);
		Run("frames 2");
		Assert.Equal(1, FinishLine.starRating);
		Assert.Equal("Good Job!", Label("EndMessage"));
		// No best was stored before, so the run's score and time become world 0, level 1's bests.
		Assert.Equal(score, GameStartup.WorldScoreTotalLevel1[0]);
		Assert.Equal(FinishLine.LevelTime, GameStartup.WorldTimeTotalLevel1[0]);
		Assert.Equal(70, GameStartup.PlayerOneMoney);
		// This HUD reference is kept so that after the retry, Unity's overloaded == can show it
		// was destroyed while a new UIController exists.
		UIController hud = Hud;
		Run("frames 70");
		// The bonus label is expected only after the 70 frames above have passed.
		Assert.Equal("$ +25", Label("BonusCoins/BonusCoinTotal"));
		// One move right leaves the default choice for retry, and Select confirms it; the 60
		// frames give the reload time to finish.
		Run("frames 30", "axis Horizontal 1", "frames 2", "axis Horizontal 0", "press Select", "frames 60");
		Assert.True(hud == null && Find<UIController>() != null);
		Assert.Equal(Level1, Application.loadedLevelName);
		Assert.Equal(1f, AudioListener.volume);
	}

	// L10: the run sent and kept ends at the finish line, not when the results screen is left.
	[Fact]
	public void FinishSendsTheStatsRecordWithTheRunAndKeepsTheRunAsOwnGhost()
	{
		Serve();
		StatKeeper.username = "bob";
		Map.LevelSelected = 1;
		Play(Level1, true);
		FlyTo(LevelScene.FinishX - 1f);
		// Samples are ';'-terminated, so Split(';').Length - 1 counts them. The upper bound of
		// ticksAtFinish / 2 + 1 means recording stopped at the finish and took at most one sample
		// every other tick, while the lower bound of 50 rules out an empty run.
		int ticksAtFinish = UIController.ghostFrameCounter;
		Run("frames 100", "press Select");
		// This loop waits at most 200 frames for the Map scene, sleeping a little between frames
		// so the posting has real time to complete.
		for (int i = 0; i < 200 && Application.loadedLevelName != "Map"; i++)
		{
			Run("frames 1");
			System.Threading.Thread.Sleep(5);
		}
		// Single also asserts that exactly one stats record was posted.
		GameServer.StatsRecord record = server.StatsRecords.Single();
		Assert.Equal("bob", record.User);
		Assert.Equal(1, record.Level);
		// The record's run is expected to be the one stored as own ghost for world 0, level 1,
		// matching LevelSelected 1.
		Assert.Equal(PlayerSetup.GhostRun[0, 1], record.GhostRecording);
		Assert.InRange(record.GhostRecording.Split(';').Length - 1, 50, ticksAtFinish / 2 + 1);
		Assert.Equal("Map", Application.loadedLevelName);
	}

	// L11
	[Theory]
	[InlineData(Level1, 2, "Map")]
	[InlineData(Level1, 1, "Menu")]
	[InlineData("Tutorial", 1, "Start")]
	public void BackPausesNoResumesAndTheOtherChoicesLeaveTheLevel(string scene, int lefts, string goesTo)
	{
		// Each case sets how many left moves lead from the default resume choice to the choice
		// that loads goesTo: two reach Map and one reaches Menu in Level1, while one reaches Start
		// in the tutorial.
		Play(scene, true);
		Pause();
		// Pausing slows time to 0.001 rather than stopping it, so the frames run below still
		// advance the menus.
		Assert.Equal(0.001f, Time.timeScale);
		Assert.True(Hud.PauseWindow.gameObject.activeSelf);
		Run("press Select", "frames 120");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Hud.PauseWindow.gameObject.activeSelf);
		Pause();
		// Each move is pressed and then released with frames between, so the menu sees separate
		// steps.
		for (int i = 0; i < lefts; i++) Run("axis Horizontal -1", "frames 2", "axis Horizontal 0", "frames 2");
		Run("press Select", "frames 60");
		Assert.Equal(goesTo, Application.loadedLevelName);
	}

	/// <summary>Back pauses only a vulnerable ship; the shield is back on once the pause is open.</summary>
	static void Pause()
	{
		Ship.vunerable = true;
		Run("press Back");
		Ship.vunerable = false;
	}

	// L12
	[Fact]
	public void TalkWindowShowsPopupTextAndAWeaponTipRunsInSlowMotion()
	{
		Load("Tutorial");
		// The first talk popup is expected after 470 frames and is expected to be gone 220 frames
		// later.
		Run("frames 470");
		Assert.True(Hud.TalkWindow.activeSelf);
		Assert.Equal("Steer with the stick. Hold Boost to speed up.", Label("TalkWindow/WindowText"));
		Run("frames 220");
		Assert.False(Hud.TalkWindow.activeSelf);
		// Touching the weapon pickup opens the blaster popup and drops time to 0.001, and normal
		// time is expected back within 400 frames.
		Touch(Find<WeaponPowerup>());
		Run("frames 30");
		Assert.Equal(0.001f, Time.timeScale);
		Assert.True(Hud.PopUpBlaster.activeSelf);
		Run("frames 400");
		Assert.Equal(1f, Time.timeScale);
	}

	// L13: the progress bar runs until the boss arena, which acts once the ship reaches it.
	[Fact]
	public void BossPrepShowsTheBossBarWhichTracksTheBossHitpoints()
	{
		Play("Katora - Boss", true);
		GameObject bar = Hud.BossBar;
		Assert.False(bar.activeSelf);
		// Before the arena, only the progress bar shows and no Worm exists yet.
		Assert.True(Hud.ProgressBarParent.activeSelf && Find<Worm>() == null);
		FlyTo(LevelScene.BossX + 1f);
		// Reaching BossX shows the boss bar and takes boost away, and 200 frames later boost is
		// back and the Worm has spawned.
		Assert.True(bar.activeSelf && !Ship.canBoost);
		Run("frames 200");
		Assert.True(Ship.canBoost && Find<Worm>() != null);
		UISprite health = bar.GetComponent<BossHealthBar>().bossBarHealth;
		// At full hitpoints the bar's left anchor sits at -937. Halving bossHitpoints and waiting
		// 120 frames is expected to move it into -575..-571.
		Assert.Equal(-937, health.leftAnchor.absolute);
		GameStartup.bossHitpoints /= 2f;
		Run("frames 120");
		Assert.InRange(health.leftAnchor.absolute, -575, -571);
	}

	// L14
	[Fact]
	public void TeleporterPadMovesTheShipToTheOtherPad()
	{
		Play("Tutorial");
		FlyTo(50f);
		var pads = Find<Teleporter>();
		// Two frames after pad A is touched, the ship should stand within 0.5 of pad B.
		Touch(pads.teleportA);
		Run("frames 2");
		Assert.InRange((Ship.transform.position - pads.teleportB.transform.position).magnitude, 0f, 0.5f);
	}

	// L15
	[Fact]
	public void TutorialExitFadesAndLoadsTutorial2()
	{
		Play("Tutorial");
		FlyTo(LevelScene.FinishX - 10f);
		// Getting within 10 units of the finish already turns vulnerability off.
		Assert.False(Ship.vunerable);
		Run("frames 90");
		Assert.Equal("Tutorial2", Application.loadedLevelName);
		Assert.Equal(1f, AudioListener.volume);
	}

	// L16
	[Fact]
	public void RocksDamageTheShipAndTheGroundKillsItWhenLeftBehind()
	{
		Play("Tutorial");
		// This is the first segment's rock, and touching it takes some but not all hitpoints.
		Touch(Find<Level>().transform.GetChild(0).Find("Rock"));
		Assert.InRange(Ship.hitpoints, 80f, 92f);
		FlyTo(20f);
		// The ship is placed 10.85 behind x 20 and low at -6.9, and within two frames the ground
		// is expected to kill it.
		Ship.transform.position = new Vector3(20f - 10.85f, -6.9f, 0f);
		Run("frames 2");
		Assert.True(Ship.hitpoints <= 0f);
	}

	// L16: a rock stops the ship flown into it and hurts it; the crushing rock kills a ship pressed onto it.
	[Fact]
	public void RocksStopTheShipAndTheCrushingRockKillsItPinned()
	{
		Play(Level1);
		// One rock comes from the first segment and the other from the last, whose rock is the one
		// tagged Crush.
		Transform rock = Find<Level>().transform.GetChild(0).Find("Rock"), crush = Find<Level>().transform.GetChild(LevelScene.Segments - 1).Find("Rock");
		FlyTo(rock.position.x - 4f);
		Ship.transform.position = rock.position + new Vector3(-3f, 0f, 0f);
		Run("axis Horizontal 1", "frames 60", "axis Horizontal 0");
		// Pushed right for 60 frames from 3 units left of the rock, the ship is expected to stop
		// 1.4 to 2 units short of the rock's centre.
		Assert.InRange(Ship.transform.position.x, rock.position.x - 2f, rock.position.x - 1.4f);
		Assert.True(Ship.hitpoints < 100f);
		FlyTo(crush.position.x - 2f);
		Run("frames 60");
		// The ship is set 1.2 above the crushing rock and then pushed down for 30 frames.
		Ship.transform.position = crush.position + new Vector3(0f, 1.2f, 0f);
		Run("axis Vertical -1", "frames 30", "axis Vertical 0");
		Assert.Equal("Crush", crush.tag);
		Assert.True(Ship.hitpoints <= 0f);
	}

	// L17
	[Fact]
	public void GhostFollowsTheFetchedRunUntilTheFinish()
	{
		PlayerSetup.GhostOptionSelected = 2;
		GhostShip.ghostName = "ace";
		// The fake fetched run moves 5 per sample in x and holds y at 20.
		for (int i = 0; i < 4500; i++)
		{
			GhostShip.xPos[i] = 5 * i;
			GhostShip.yPos[i] = 20;
		}
		Play(Level1, true);
		Assert.Equal("ace", Label("ghostLabel"));
		Transform ghost = GameObject.Find("!Ghost").transform;
		// A y of 20 showing at about 2 means samples are scaled by 0.1.
		Assert.InRange(ghost.position.y, 1.5f, 2.5f);
		// The ghost plays sample frameCounter / 2, scaled by 0.1, within -4..1 of its x.
		Assert.InRange(ghost.position.x - GhostShip.xPos[GhostShip.frameCounter / 2] * 0.1f, -4f, 1f);
		Run("frames 900");
		Assert.False(ghost.GetComponent<GhostShip>().playIt);
	}

	// L18: each pickup pays out once: coin (money), boost, health, shield (blue ship), the weapon upgrades (blaster,
	// then missiles), and the bomb blasts the level's Snake standing by it.
	[Fact]
	public void PickupsPayOutOnce()
	{
		PlayerSetup.popedUpBlaster = PlayerSetup.popedUpMissile = true;
		Play(Level1, true);
		Player ship = Ship;
		Coin coin = Find<Coin>();
		Touch(coin);
		// The second touch of the same coin must not pay again.
		Touch(coin);
		Assert.Equal(45, GameStartup.PlayerOneMoney);
		Player.boost = 20f;
		Touch(Find<Boostup>());
		// Boost goes from 20 to about 70.
		Assert.InRange(Player.boost, 70f, 72f);
		ship.hitpoints = 30f;
		Touch(Find<Healthup>());
		// Hitpoints go from 30 to about 80.
		Assert.InRange(ship.hitpoints, 80f, 82f);
		Touch(Find<ShieldPowerup>());
		Assert.Equal(0.8f, ship.additionalShielding);
		Assert.Equal("Blue Ship", ship.playerMesh.renderer.sharedMaterial.name);
		Touch(Find<WeaponPowerup>());
		Assert.Equal(1, ship.GunBulletFront);
		Touch(Find<WeaponPowerup>());
		Assert.True(ship.GunMissileFront == 1 && ship.missileFront == 1);
		Snake snake = Find<Level>().GetComponentsInChildren<Snake>(true).First();
		// The bomb is the only one sharing the snake's parent, and the snake is moved 2 above it
		// before the touch.
		Bomb bomb = snake.transform.parent.GetComponentsInChildren<Bomb>(true).Single();
		FlyTo(bomb.transform.position.x - 10f);
		Run("frames 60");
		snake.transform.position = bomb.transform.position + new Vector3(0f, 2f, 0f);
		float hitpoints = snake.hitpoints;
		Touch(bomb);
		Assert.True(snake.hitpoints < hitpoints);
	}

	// L19
	[Fact]
	public void EyeDropsAssistantDronesTetheredToTheShip()
	{
		PlayerSetup.popedUpOrb = true;
		Play(Level1, true);
		Eye eye = Find<Level>().GetComponentsInChildren<Eye>(true).First();
		FlyTo(eye.transform.position.x - 8f);
		Run("frames 60");
		// Damage of 20% of the eye's hitpoints is what drops the drone.
		eye.SendMessage("TakeDamage", eye.hitpoints * 0.2f);
		Run("frames 2");
		Assistants drone = Find<Assistants>();
		float far = (drone.transform.position - Ship.transform.position).magnitude;
		Run("frames 120");
		Assert.True((drone.transform.position - Ship.transform.position).magnitude < far);
		// The tether line's second point follows the ship, and killing the ship disables it.
		Assert.Equal(Ship.transform.position, drone.lr1.positions[1]);
		Ship.hitpoints = 0f;
		Run("frames 2");
		Assert.False(drone.lr1.enabled);
	}

	// L20
	[Fact]
	public void ShipIsBuiltFromTheFittedUpgrades()
	{
		// Upgrades are set before the load so that the build reads them.
		PlayerSetup.BlasterForward = 2;
		PlayerSetup.BlastFuser = 3;
		PlayerSetup.ShockPhaseInverter = 1;
		PlayerSetup.bulletFront = 5;
		Load("Tutorial");
		Run("frames 1");
		PlayerShipBuild build = Find<PlayerShipBuild>();
		Assert.True(build.BlasterForward2.activeSelf && build.BlastFuser3.activeSelf && build.ShockPhaseInverter1.activeSelf);
		Assert.False(build.BlasterRear1.activeSelf || build.ShockPhaseInverter2.activeSelf);
		Assert.Equal(2, Ship.GunBulletFront);
		Assert.Equal(1.2001f, Ship.ShootRate, 3);
		Assert.Equal(0.93f, Ship.playerShield, 3);
		Assert.Equal(Ship.acceleration, MainPosition.acceleration);
		Run("frames 450", "hold Fire1", "frames 20");
		// With bulletFront 5, shots fired after the 450-frame intro are expected in pool
		// "Bullet5".
		Assert.True(PoolManager.Pools["Bullet5"].Count >= 2);
	}

	// L21
	[Fact]
	public void Tutorial2FinishReturnsToTheStartScreen()
	{
		Play("Tutorial2");
		FlyTo(LevelScene.FinishX - 1f);
		Run("frames 30", "press Select", "frames 60");
		Assert.Equal("Start", Application.loadedLevelName);
		// Finishing Tutorial2 leaves LocationSelected at 99 and LevelSelected at 2.
		Assert.True(Map.LocationSelected == 99 && Map.LevelSelected == 2);
	}
}

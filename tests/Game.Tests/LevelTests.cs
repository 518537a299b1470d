// Level jobs L1-L9 (boot, flight, fire, boost, score, death, streaming) through the host's level scenes ("Tutorial", "Tutorial2", "<World> - Level N", "<World> - Boss").
using System.Linq;
using PathologicalGames;
using UnityEngine;
using Xunit;

/// <summary>Shared set-up of the level tests: statics of a new process, the ship, moves through the level.</summary>
public abstract class LevelTestBase : GameTest
{
	protected const string Level1 = "Terradomus - Level 1";

	// Statics without initializers keep their values across tests; put back those of a new process.
	protected LevelTestBase()
	{
		Map.LocationSelected = Map.LevelSelected = PlayerSetup.difficulty = 0;
		Auth.noDataConnection = StatKeeper.offlineMode = GhostShip.noConnection = MainPosition.boosting = UIController.recordOnlyFinishes = false;
		GhostShip.ghostName = GhostShip.ghostTime = null;
		GameStartup.bossHitpoints = FinishLine.LevelTime = 0f;
		FinishLine.starRating = 0;
		StatKeeper.sendQueue = null;
	}

	protected static Player Ship { get { return Find<Player>(); } }
	protected static UIController Hud { get { return Find<UIController>(); } }

	/// <summary>Loads the scene and runs past its slow intro (the anchor crosses x 1.5 after about 430 frames); a
	/// shielded ship takes no damage from the level's enemies meanwhile.</summary>
	protected static void Play(string scene, bool shielded = false)
	{
		Load(scene);
		Run("frames 1");
		Ship.vunerable = !shielded;
		Run("frames 449");
	}

	/// <summary>Puts the anchor, the camera and the ship at x, as if they had scrolled there.</summary>
	protected static void FlyTo(float x)
	{
		Scroll(x);
		Ship.transform.position = new Vector3(x, 0f, 0f);
		Run("frames 2");
	}

	static void Scroll(float x)
	{
		MainPosition.myTransform.position = new Vector3(x, 0f, -22f);
		GameObject.FindWithTag("Game Camera Holder").transform.position = new Vector3(x, 0f, 0f);
	}

	/// <summary>Puts the ship (and the screen) on the object and lets the physics steps meet them.</summary>
	protected static void Touch(Component c)
	{
		Scroll(Mathf.Max(MainPosition.myTransform.position.x, c.transform.position.x - 2f));
		Ship.transform.position = c.transform.position;
		Run("frames 2");
	}

	protected static string Label(string name) { return GameObject.Find("HUD/" + name).GetComponent<UILabel>().text; }
}

public class LevelTests : LevelTestBase
{
	// L1: every level the map can load is registered; each layout (tutorials, level, bosses) runs idle and firing without faults.
	[Fact]
	public void EveryLevelSceneIsRegisteredAndEachLayoutRunsIdleAndFiringWithoutExceptions()
	{
		foreach (string scene in new[] { "Tutorial", "Tutorial2", Level1, "Black Hole - Level 4", "Terradomus - Boss", "Katora - Boss", "Debris Field - Boss" })
		{
			Load(scene);
			Run("frames 600", "hold Fire1", "frames 600", "release Fire1");
			Assert.True(Engine.Exceptions.Count == 0, scene + ": " + string.Join("; ", Engine.Exceptions.Select(e => e.Message)));
		}
		foreach (string world in LevelScene.Worlds)
			for (int n = 1; n <= 5; n++) Assert.True(Engine.HasScene(world + (n < 5 ? " - Level " + n : " - Boss")));
	}

	// L1
	[Fact]
	public void BootCachesPoolsClearsThemAndFadesIntoAFreshLevel()
	{
		GameStartup.score = 500;
		Load(Level1);
		Run("frames 1");
		Level first = Find<Level>();
		Assert.Equal(10, PoolManager.Pools["Yellow Got"].Count);
		Run("frames 1");
		Assert.Equal(0, PoolManager.Pools["Yellow Got"].Count);
		Assert.Equal(0, GameStartup.score);
		Assert.Equal("0;0", StatKeeper.level);
		Run("frames 3");
		Assert.True(first == null && Find<Level>() != null);
		Assert.True(Find<ScreenFader>().guiTexture.enabled);
		Run("frames 300");
		Assert.False(Find<ScreenFader>().guiTexture.enabled);
	}

	// L2
	[Fact]
	public void AnchorScrollsTheCameraFollowsAndBoostSpeedsUp()
	{
		Play("Tutorial");
		Assert.Equal(1f, Time.timeScale);
		float x = MainPosition.myTransform.position.x;
		Assert.True(x > 1.5f);
		Assert.InRange(GameObject.FindWithTag("Game Camera Holder").transform.position.x - x, -2f, 2f);
		Run("hold Boost", "frames 120");
		Assert.True(MainPosition.boosting && MainPosition.speed > 8f && MainPosition.myRigidbody.velocity.x > 5f);
		Assert.InRange(Ship.transform.position.x - MainPosition.myTransform.position.x, -2f, 2f);
	}

	// L3
	[Fact]
	public void AxesSteerTheShipInsideTheScreenLimits()
	{
		Play("Tutorial");
		Run("axis Vertical 1", "axis Horizontal 1", "frames 300");
		Assert.InRange(Ship.transform.position.y, 6.5f, 6.9f);
		Assert.InRange(Ship.transform.position.x - MainPosition.myTransform.position.x, 10f, 10.9f);
		Run("axis Vertical -1", "axis Horizontal -1", "frames 300");
		Assert.InRange(Ship.transform.position.y, -6.9f, -6.5f);
		Assert.InRange(Ship.transform.position.x - MainPosition.myTransform.position.x, -10.9f, -10f);
	}

	// L4
	[Fact]
	public void Fire1ShootsTheLoadoutHeatsTheGunAndLetsOffSteam()
	{
		PlayerSetup.MissileForward = 1;
		PlayerSetup.missileFront = 1;
		Play("Tutorial");
		Run("hold Fire1", "frames 30");
		Assert.True(PoolManager.Pools["Bullet1"].Count > 0 && PoolManager.Pools["Missile1"].Count > 0);
		Assert.True(Ship.gunHeat > 0f);
		Assert.True(Hud.WeaponHot.GetComponent<UISprite>().color.a > 0f);
		Run("frames 200");
		Assert.True(Ship.gunHeat >= 3f);
		Assert.True(PoolManager.Pools["Steam Burst"].Count > 0);
	}

	// L5: the shots hit the level's Brute (TakeDamage through its plates): from 4 units above its line only the homing
	// missiles reach it, in line the bullets too; each hit explodes, and every shot, hit or not, goes back to its pool.
	[Fact]
	public void BulletsAndHomingMissilesHitExplodeAndGoBackToTheirPools()
	{
		PlayerSetup.MissileForward = 1;
		PlayerSetup.missileFront = 14;
		Play(Level1, true);
		Brute brute = Find<Level>().GetComponentsInChildren<Brute>(true).First();
		Find<Level>().GetComponentsInChildren<Gnat>(true).First().gameObject.SetActive(false); // it flies across the line of fire
		float hitpoints = brute.hitpoints;
		FlyTo(brute.transform.position.x - 8f);
		Ship.transform.position = brute.transform.position + new Vector3(-8f, 4f, 0f);
		Run("hold Fire1", "frames 70");
		Assert.True(brute.hitpoints < hitpoints);
		Assert.Equal(0, PoolManager.Pools["Bullet Explosion"].Count);
		Assert.True(PoolManager.Pools["Missile Explosion"].Count > 0);
		Ship.transform.position = brute.transform.position + new Vector3(-6f, 0f, 0f);
		Run("frames 25");
		Assert.True(PoolManager.Pools["Bullet Explosion"].Count > 0);
		Run("release Fire1", "frames 200");
		Assert.Equal(0, PoolManager.Pools["Bullet1"].Count + PoolManager.Pools["Missile14"].Count);
	}

	// L6
	[Fact]
	public void BoostDrainsAndRefillsAndRepairsTheShipOnlyWhileBoosting()
	{
		PlayerSetup.difficulty = 2;
		Play("Tutorial");
		Ship.hitpoints = 50f;
		Run("hold Boost", "frames 60", "release Boost", "frames 1");
		float boost = Player.boost, hitpoints = Ship.hitpoints;
		Assert.True(boost < 90f && hitpoints > 50f);
		Run("frames 60");
		Assert.True(Player.boost > boost);
		Assert.Equal(hitpoints, Ship.hitpoints);
	}

	// L7
	[Fact]
	public void CoinRaisesMoneyAndScoreAndTheHudShowsThemWithTheMultiplier()
	{
		Play("Tutorial");
		Touch(Find<Coin>());
		Assert.Equal(45, GameStartup.PlayerOneMoney);
		Assert.True(GameStartup.score > 0);
		Assert.Equal("$45", Label("MoneyText"));
		Assert.Equal(GameStartup.score.ToString(), Label("ScoreText"));
		int bar = Mathf.Clamp((int)((GameStartup.scoreMultiplier - 6) * 33 * -1), 0, 165);
		Assert.Equal(bar, Hud.ScoreMultiBar.GetComponent<UISprite>().leftAnchor.absolute);
	}

	// L8
	[Fact]
	public void SelfDestructExplodesFadesAndRespawnsAtTheStartWithTheLevelRebuilt()
	{
		Play("Tutorial");
		Run("frames 60");
		Level level = Find<Level>();
		Run("hold Start", "frames 2", "release Start");
		Assert.True(Ship.hitpoints <= 0f);
		Assert.Equal(1, PoolManager.Pools["Big Explosion"].Count);
		Assert.False(Ship.shipMesh.activeSelf);
		Run("frames 200");
		Assert.Equal(100f, Ship.hitpoints);
		Assert.True(Ship.shipMesh.activeSelf && Ship.transform.position.x < 1f);
		Assert.True(level == null && Find<Level>() != null);
	}

	// L9
	[Fact]
	public void SegmentsStreamInAheadAndOutBehindWhileCheckpointsAndBackdropsFollow()
	{
		Play("Tutorial");
		Transform segment2 = Find<Level>().transform.GetChild(2);
		Assert.False(segment2.GetChild(0).gameObject.activeSelf);
		Transform segment0 = Find<Level>().transform.GetChild(0);
		FlyTo(segment2.position.x - 20f);
		Run("frames 60");
		Assert.True(segment2.Cast<Transform>().All(t => t.gameObject.activeSelf) && segment0.gameObject.activeSelf);
		float[] flags = Find<CheckPointParent>().checkPointFlags;
		Assert.True(flags[0] > 0f && flags[1] > 0f && flags[2] == 0f);
		FlyTo(segment0.position.x + LevelScene.SegmentLength + 26f); // its far end past the screen's left edge
		Run("frames 30");
		Assert.False(segment0.gameObject.activeSelf);
		FlyTo(60f);
		Run("frames 130");
		Assert.Equal(80f, GameObject.Find("Backdrop").transform.position.x);
	}

	// L9: a share per pass that does not divide 100 still switches the whole segment on, and it still goes off behind.
	[Fact]
	public void SegmentSwitchedOnInSharesNotDividingAHundredStreamsInAndOut()
	{
		Play("Tutorial");
		Transform segment2 = Find<Level>().transform.GetChild(2);
		segment2.GetComponent<EnableSegment>().percentEnabledPerFrame = 30;
		FlyTo(segment2.position.x - 20f);
		Run("frames 60");
		Assert.True(segment2.Cast<Transform>().All(t => t.gameObject.activeSelf));
		FlyTo(segment2.position.x + LevelScene.SegmentLength + 26f);
		Run("frames 30");
		Assert.False(segment2.gameObject.activeSelf);
	}

	// L2: each time the camera crosses its target depth its pull starts soft again, so after many boosts it settles as calmly as after the first.
	[Fact]
	public void CameraDepthSettlesCalmlyAfterManyBoosts()
	{
		Play("Tutorial", true);
		Rigidbody holder = GameObject.FindWithTag("Game Camera Holder").rigidbody;
		for (int i = 0; i < 8; i++) Run("hold Boost", "frames 60", "release Boost", "frames 120");
		float fastest = 0f;
		Run("hold Boost", "frames 60", "release Boost");
		for (int f = 0; f < 120; f++)
		{
			Run("frames 1");
			fastest = Mathf.Max(fastest, Mathf.Abs(holder.velocity.z));
		}
		Assert.True(fastest < 0.15f, "depth speed " + fastest);
	}
}

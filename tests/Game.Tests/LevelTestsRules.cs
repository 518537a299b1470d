// Rules the level jobs rest on: score by difficulty, multiplier bounds, gun heat, damage by shielding, star rating,
// best score and time, ghost recording, the finish line firing once.
using System.Linq;
using PathologicalGames;
using UnityEngine;
using Xunit;

	// L7: points times the multiplier, by difficulty (Tutorial2 counts as the hardest); each call adds boost.
public class LevelTestsRules : LevelTestBase
{
	/// <summary>
	/// AddScore(100) at multiplier 3 gives 300 on difficulty 2 and in Tutorial2, 225 (0.75 of 300)
	/// on difficulty 0 and 270 (0.9 of 300) on difficulty 1; boost going from 50 to 51 shows each
	/// call adds 1.
	/// </summary>
	[Theory]
	[InlineData("Tutorial", 0, 225)]
	[InlineData("Tutorial", 1, 270)]
	[InlineData("Tutorial", 2, 300)]
	[InlineData("Tutorial2", 0, 300)]
	public void AddScoreScalesPointsByMultiplierAndDifficulty(string scene, int difficulty, int score)
	{
		PlayerSetup.difficulty = difficulty;
		Load(scene);
		Run("frames 5");
		GameStartup.scoreMultiplier = 3f;
		Player.boost = 50f;
		GameStartup.AddScore(100);
		Assert.Equal(score, GameStartup.score);
		Assert.Equal(51f, Player.boost);
	}

	// L7
	[Fact]
	public void MultiplierSettlesNearTwoDropsToOneWhileFiringSlowAndClimbsToSixWhileFast()
	{
		Play("Tutorial");
		// Idling 240 frames settles the multiplier near 2, and 60 frames of firing drop it to
		// exactly 1.
		Run("frames 240");
		Assert.InRange(GameStartup.scoreMultiplier, 1.95f, 2.05f);
		Run("hold Fire1", "frames 60");
		Assert.Equal(1f, GameStartup.scoreMultiplier);
		Run("release Fire1", "hold Boost");
		// The peak is tracked frame by frame while Boost is held, because only the highest value
		// is bounded by 6.
		float highest = 0f;
		for (int i = 0; i < 300; i++)
		{
			Run("frames 1");
			highest = Mathf.Max(highest, GameStartup.scoreMultiplier);
		}
		Assert.InRange(highest, 5.9f, 6f);
	}

	// L4
	[Fact]
	public void GunHeatRisesWhileFiringLocksAtThreeStepsDownAndCoolsWhenReleased()
	{
		Play("Tutorial");
		Player ship = Ship;
		Run("hold Fire1", "frames 60");
		Assert.InRange(ship.gunHeat, 1.2f, 1.3f); // (3 - 1.333) * 0.75 per second
		while (ship.gunHeat < 3f) Run("frames 1");
		Run("frames 40");
		Assert.InRange(ship.gunHeat, 3f, 3.13f); // no cooling while locked; the trickle window may add 0.125
		Run("release Fire1", "frames 60");
		Assert.True(ship.gunHeat < 2.5f); // 0.5 per cooldownWaitTime (0.75 s), then 2 * 1.333 per second
		Run("frames 60");
		// After 120 frames of release the heat reads exactly 0, so cooling stops at zero.
		Assert.Equal(0f, ship.gunHeat);
	}

	// L8: on difficulty 2, damage is scaled down by the Shock Phase Inverter and a shield pickup, up while firing.
	[Theory]
	[InlineData(0, false, false, 82f)]
	[InlineData(0, true, false, 78.4f)]
	[InlineData(0, false, true, 85.6f)]
	[InlineData(3, false, false, 85.78f)]
	public void DamageIsScaledByInverterFiringAndShieldPickup(int inverter, bool firing, bool shieldPickup, float left)
	{
		PlayerSetup.difficulty = 2;
		PlayerSetup.ShockPhaseInverter = inverter;
		Load("Tutorial");
		Run("frames 5");
		// A held Fire1 counts as firing when the damage arrives.
		if (firing) Input.SetButton("Fire1", true);
		if (shieldPickup) Ship.ShieldActivate(0.8f);
		// Of the 20 damage, 18 is taken with no modifiers, 21.6 (18 × 1.2) while firing, 14.4 (18
		// × 0.8) with the shield, and 14.22 (0.79 of 18) with inverter 3.
		Ship.SendMessage("TakeDamage", 20f);
		Assert.Equal(left, Ship.hitpoints, 3);
	}

	// L10
	[Theory]
	[InlineData(99, 1, "Good Job!")]
	[InlineData(100, 2, "Great Job!")]
	[InlineData(200, 3, "Fantastic!")]
	public void StarRatingComparesTheScoreWithTheWorldsThresholds(int score, int stars, string message)
	{
		// World 3, level 2 thresholds are set to 100 and 200, and scores equal to a threshold earn
		// its star.
		GameStartup.ScoreNeededLevel2Star2World[3] = 100;
		GameStartup.ScoreNeededLevel2Star3World[3] = 200;
		Load("Eremos - Level 2");
		Run("frames 5");
		GameStartup.score = score;
		// Sending OnTriggerEnter runs the finish without any collision.
		Find<FinishLine>().SendMessage("OnTriggerEnter");
		Run("frames 2");
		Assert.Equal(stars, FinishLine.starRating);
		Assert.Equal(message, Label("EndMessage"));
	}

	// L10
	[Fact]
	public void BestScoreAndTimeAreKeptUntilBeaten()
	{
		GameStartup.WorldScoreTotalLevel5[2] = 1000;
		// The stored 1000 and 0.01 must both survive a 500 run.
		GameStartup.WorldTimeTotalLevel5[2] = 0.01f;
		Load("Debris Field - Boss");
		Run("frames 10");
		GameStartup.score = 500;
		Find<FinishLine>().SendMessage("OnTriggerEnter");
		Assert.Equal(1000, GameStartup.WorldScoreTotalLevel5[2]);
		Assert.Equal(0.01f, GameStartup.WorldTimeTotalLevel5[2]);

		// The stored time is made 999 so that the run's short LevelTime can replace it once 1500
		// beats the score.
		GameStartup.WorldTimeTotalLevel5[2] = 999f;
		Load("Debris Field - Boss");
		Run("frames 10");
		GameStartup.score = 1500;
		Find<FinishLine>().SendMessage("OnTriggerEnter");
		Assert.Equal(1500, GameStartup.WorldScoreTotalLevel5[2]);
		Assert.Equal(FinishLine.LevelTime, GameStartup.WorldTimeTotalLevel5[2]);
		Assert.True(FinishLine.LevelTime < 1f);
	}

	// L10
	[Theory]
	[InlineData(null, true)]
	[InlineData(1, false)]
	[InlineData(4000, true)]
	public void OwnGhostRunIsKeptWhenNoneIsStoredOrTheNewRunIsShorter(int? storedSamples, bool replaced)
	{
		// A null stored run means none is stored, and otherwise the stored run is that many "1,1;"
		// samples.
		string stored = storedSamples == null ? null : string.Concat(Enumerable.Repeat("1,1;", storedSamples.Value));
		PlayerSetup.GhostRun[0, 1] = stored;
		Map.LevelSelected = 1;
		Load(Level1);
		Run("frames 200");
		Ship.vunerable = false;
		// These two settings make the next frame build StatKeeper.ghostrecording from the frames
		// recorded so far.
		UIController.ghostFrameCounterForWrite = UIController.ghostFrameCounter;
		UIController.createStringFromRecording = true;
		Run("frames 1");
		Assert.StartsWith("0,0;", StatKeeper.ghostrecording);
		// The roughly 200-frame recording is expected to fall between 1 and 4000 samples, so the
		// 1-sample run stays and the 4000-sample run is replaced.
		Assert.Equal(replaced ? StatKeeper.ghostrecording : stored, PlayerSetup.GhostRun[0, 1]);
	}

	// L10
	[Fact]
	public void FinishLineFiresOnceAndStopsTheScore()
	{
		Play("Tutorial2");
		FlyTo(LevelScene.FinishX - 1f);
		float time = FinishLine.LevelTime;
		// Flying to the line already fired the finish, so LevelTime is set and scoring is off.
		Assert.True(time > 0f && !GameStartup.keepScore);
		Find<FinishLine>().SendMessage("OnTriggerEnter");
		GameStartup.AddScore(100);
		Assert.Equal(time, FinishLine.LevelTime);
		// Neither the second trigger nor the AddScore call changes anything, and the score stays
		// 0.
		Assert.Equal(0, GameStartup.score);
	}
}

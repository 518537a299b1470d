// Enemies of the level scenes: what each level segment holds and each world's boss.
using UnityEngine;

public static class LevelContent
{
	/// <summary>Where the enemies sit in a segment (local x, y), clear of its pickups and rock.</summary>
	static readonly Vector3[] spots = { new Vector3(5f, -1.5f, 0f), new Vector3(11f, 2f, 0f), new Vector3(17f, 1f, 0f), new Vector3(23f, 0f, 0f) };

	/// <summary>Places the enemies of one level segment as its children: kind k goes to segment k modulo the number of
	/// segments, so the level holds one of each ordinary kind.</summary>
	public static void Populate(GameObject segment, int segmentIndex)
	{
		EnemyPrefabs.ScenePools();
		// The level's weather: one lightning for the whole scene, outside the segments that come and go.
		if (segmentIndex == 0) EnemyPrefabs.Lightning();
		for (int k = segmentIndex, n = 0; k < EnemyKinds.All.Length; k += LevelScene.Segments, n++)
			EnemyKinds.All[k](segment, spots[n]);
	}

	/// <summary>Places the world's boss (with its parts) under the given object: DragonShip, Worm and RobotGuardian in
	/// turn by world.</summary>
	public static void Boss(GameObject level, int world)
	{
		EnemyPrefabs.ScenePools();
		var at = new Vector3(12f, 0f, 0f);
		if (world % 3 == 0) EnemyBosses.DragonShip(level, at);
		else if (world % 3 == 1) EnemyBosses.Worm(level, at);
		else EnemyBosses.RobotGuardian(level, at);
	}
}

// Enemies of the level scenes: what each level segment holds and each world's boss.
using UnityEngine;

public static class LevelContent
{
	/// <summary>Where each kind of EnemyKinds.All sits in its segment (local x, y): clear of the segment's pickups and
	/// rock, the Crawler on the floor, and those that kill on contact (the Brute's wings and lasers, the zappers' beam),
	/// the walkers' ledges and the rolling SplatBall off the line y = 0 that a ship left alone flies.</summary>
	static readonly Vector3[] places =
	{
		new Vector3(5f, -4f, 0f), new Vector3(5f, -6.3f, 0f), new Vector3(5f, -1.5f, 0f), new Vector3(5f, -1.5f, 0f), new Vector3(5f, -1.5f, 0f),
		new Vector3(11f, 2f, 0f), new Vector3(11f, 2f, 0f), new Vector3(11f, 2f, 0f), new Vector3(11f, 2f, 0f), new Vector3(11f, 3f, 0f),
		new Vector3(18.5f, 6.2f, 0f), new Vector3(17f, 1f, 0f), new Vector3(17f, 2.5f, 0f), new Vector3(17f, 3f, 0f), new Vector3(17f, 1f, 0f),
		new Vector3(23f, -3f, 0f), new Vector3(23f, 0f, 0f),
	};

	/// <summary>Places the enemies of one level segment as its children: kind k goes to segment k modulo the number of
	/// segments, so the level holds one of each ordinary kind.</summary>
	public static void Populate(GameObject segment, int segmentIndex)
	{
		for (int k = segmentIndex; k < EnemyKinds.All.Length; k += LevelScene.Segments)
			EnemyKinds.All[k](segment, places[k]);
	}

	/// <summary>Places the world's boss (with its parts) under the given object: DragonShip, Worm and RobotGuardian in
	/// turn by world.</summary>
	public static void Boss(GameObject level, int world)
	{
		var at = new Vector3(12f, 0f, 0f);
		if (world % 3 == 0) EnemyBosses.DragonShip(level, at);
		else if (world % 3 == 1) EnemyBosses.Worm(level, at);
		else EnemyBosses.RobotGuardian(level, at);
	}

	/// <summary>Whether the world's boss (above) is the RobotGuardian.</summary>
	public static bool RobotGuardianWorld(int world) { return world % 3 == 2; }
}

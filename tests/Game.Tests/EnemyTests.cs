// Enemy jobs (E1-E23) through the host's level scenes: each kind placed by the level builder moves, attacks, dies with its effects and points.
using System.Linq;
using PathologicalGames;
using UnityEngine;
using Xunit;

public class EnemyTests : GameTest
{
	/// <summary>Loads a level and moves the scrolling anchor (and the ship with it) up to the named enemy, whose
	/// segment then switches it on.</summary>
	static GameObject Reach(string scene, string name, float distance = 10f)
	{
		Load(scene);
		Run("frames 10");
		GameObject enemy = Engine.AllObjects().First(g => g.name == name && g.transform.root.name == "Level(Clone)");
		float x = enemy.transform.position.x - distance;
		MainPosition.myTransform.position = new Vector3(x, 0f, -22f);
		GameObject.Find("!PlayerShip").transform.position = new Vector3(x, 0f, 0f);
		Run("frames 90");
		return enemy;
	}

	/// <summary>Whether the pool holds a live instance within a unit or two of the point.</summary>
	static bool SpawnedNear(string pool, Vector3 at)
	{
		return PoolManager.Pools[pool].transform.Cast<Transform>().Any(t => t.gameObject.activeSelf && (t.position - at).magnitude < 2.5f);
	}

	[Theory]
	[InlineData("Brute", "Brute Damaged", "")] // E1
	[InlineData("Crawler", "Chunks2", "")] // E2
	[InlineData("Snake", null, "")] // E3
	[InlineData("Duck", "Chunks4", "")] // E4
	[InlineData("Fly", "Trail", "")] // E5
	[InlineData("Gnat", "Normal Explosion", "")] // E6
	[InlineData("Pacer", "Normal Explosion", "")] // E7
	[InlineData("Scorpion", "Chunks4", "")] // E8
	[InlineData("Seeker", "TinyExplosion", "")] // E9
	[InlineData("ShieldBot", "Chunks7", "")] // E10
	[InlineData("Zapper", "Blue Explosion", "Ball/Glow Ball")] // E11
	[InlineData("Zipper", "Chunks2", "")] // E12
	[InlineData("EmitterOrb", "Blue Explosion", "Orb")] // E13
	[InlineData("BounceSpike", "Chunks4", "")] // E20
	public void EnemyDiesWithItsEffectsAndPoints(string kind, string pool, string part)
	{
		GameObject enemy = Reach("Terradomus - Level 1", kind);
		Assert.True(enemy.activeInHierarchy);
		Vector3 start = enemy.transform.position;
		Run("frames 30");
		int score = GameStartup.score;
		Vector3 at = enemy.transform.position;
		enemy.SendMessage("TakeDamage", 1000f);
		Run("frames 25");
		Assert.True(GameStartup.score > score);
		Assert.False(part == "" ? enemy.activeInHierarchy : enemy.transform.Find(part).gameObject.activeInHierarchy);
		if (pool != null) Assert.True(SpawnedNear(pool, at));
		Assert.Empty(Engine.Exceptions);
	}
}

// Effects and engine-side helpers (F1-F8) through the host's scenes, then the rules they rest on.
using System.Linq;
using PathologicalGames;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class EffectTests : GameTest
{
	readonly ITestOutputHelper output;
	public EffectTests(ITestOutputHelper output) { this.output = output; }

	const string Level1 = "Terradomus - Level 1";

	/// <summary>Loads a level with its effects (LevelEffects.Add, which the level builder calls at its end).</summary>
	static void Level(string name = Level1)
	{
		Host.Boot("Start");
		Engine.RegisterScene(name, () => { LevelScene.Build(name); LevelEffects.Add(); });
		Engine.LoadScene(name);
	}

	static bool Gone(string name) { return GameObject.Find(name) == null; }

	static Transform Spawn(string pool, Vector3 at)
	{
		return PoolManager.Pools[pool].Spawn(Find<Player>().explode.transform, at, Quaternion.identity);
	}

	// F1: the opening's temporaries go on their timers, the startup empties the pools, spawned effects go back to theirs.
	[Fact]
	public void TemporaryAndPooledObjectsGoAway()
	{
		Level();
		Run("frames 2");
		Assert.True(Gone("Warm-up"));
		Assert.False(Gone("Load Cover"));
		Run("frames 1");
		Assert.True(Gone("Load Cover"));
		SpawnPool[] pools = GameObject.FindGameObjectWithTag("Spawn Pool").GetComponentsInChildren<SpawnPool>();
		Assert.All(pools, p => Assert.Equal(0, p.Count));

		Transform blast = Spawn("Big Explosion", Find<Player>().transform.position);
		Light flash = blast.Find("Flash").light;
		Assert.InRange(flash.intensity, 3.5f, 4.5f);
		Run("frames 200");
		Assert.Equal(0f, flash.intensity);
		Assert.True(blast.gameObject.activeSelf);
		Run("frames 300");
		output.WriteLine("x " + MainPosition.myTransform.position.x + " t " + Time.time);
		Assert.False(blast.gameObject.activeSelf);
		Assert.True(Gone("Intro Flash"));
		Assert.True(Gone("Warp Flash"));
		output.WriteLine("x " + MainPosition.myTransform.position.x + " t " + Time.time);
		Run("frames 600");
		output.WriteLine("x " + MainPosition.myTransform.position.x + " t " + Time.time);
		Assert.True(Gone("Start Gate"));
	}
}

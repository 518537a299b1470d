// Prefabs of the level scenes: pooled effects (their parts by kind), enemy projectiles and mines, the pools no script makes, the lightning.
using System.Collections.Generic;
using UnityEngine;

public static class EnemyPrefabs
{
	static readonly Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();

	/// <summary>The pools the enemies spawn into that no script caches: scene pools under "Spawn Pool" (the others are
	/// made by GameStartup.CacheSpawnables, named after their prefabs).</summary>
	public static void ScenePools()
	{
		GameObject spawnPool = GameObject.FindGameObjectWithTag("Spawn Pool");
		foreach (string name in new[] { "Blue Spark Burst", "Enemy Bullet Explosion", "Fireball Blast" })
			Builders.Pool(spawnPool, name, Effect(name, 0.5f));
	}

	/// <summary>A prefab made once per scene (prefabs go with the scene that made them).</summary>
	public static GameObject Once(string name, System.Func<GameObject> build)
	{
		GameObject prefab;
		if (!made.TryGetValue(name, out prefab) || prefab == null) made[name] = prefab = build();
		return prefab;
	}

	/// <summary>A pooled effect named as its pool that goes back to it after a while.</summary>
	public static GameObject Effect(string pool, float seconds = 1f)
	{
		return Once(pool, () => NewEffect(pool, seconds));
	}

	/// <summary>A pooled effect with a rigidbody (its spawner sets its velocity or pushes it) that also goes back to its
	/// pool once left behind.</summary>
	public static GameObject MovingEffect(string pool, float seconds = 1f)
	{
		return Once(pool, () => NewMovingEffect(pool, seconds));
	}

	/// <summary>The parts of an effect by its kind: particle density by quality; chunks that scatter; a flash and sparks
	/// for explosions, the big ones slowing time.</summary>
	static GameObject NewEffect(string pool, float seconds)
	{
		GameObject prefab = Engine.NewPrefab(pool);
		prefab.AddComponent<ParticleSystem>();
		var back = prefab.AddComponent<DespawnAfterWait>();
		back.poolName = pool;
		back.waittime = seconds;
		var density = prefab.AddComponent<ParticleDensityLod>();
		density.burstAmountLow = 4;
		density.burstAmountNormal = 8;
		density.burstAmountHigh = 12;
		density.burstAmountHighest = 16;
		if (pool.StartsWith("Chunks")) Chunks(prefab, int.Parse(pool.Substring(6)));
		if (pool.Contains("Explosion"))
		{
			Light flash = Builders.Child(prefab, "Flash").AddComponent<Light>();
			flash.intensity = 0f;
			flash.gameObject.AddComponent<BurstFade>();
			Builders.Child(prefab, "Sparks").AddComponent<ParticleSystem>().gameObject.AddComponent<FrameRateDisable>();
		}
		if (pool == "Big Explosion" || pool == "Mega Explosion") prefab.AddComponent<UltraExplosion>();
		return prefab;
	}

	static GameObject NewMovingEffect(string pool, float seconds)
	{
		GameObject prefab = NewEffect(pool, seconds);
		prefab.AddComponent<Rigidbody>().useGravity = false;
		prefab.AddComponent<DespawnWhenOutOfView>().poolName = pool;
		return prefab;
	}

	static void Chunks(GameObject prefab, int count)
	{
		prefab.AddComponent<ChunkyExplosion>();
		for (int i = count; i > 0; i--)
		{
			GameObject chunk = Builders.Child(prefab, "Chunk" + i);
			// Debris meets only the ground, as the ship's core does; touching the floor holds it still.
			chunk.layer = LevelLayers.PlayerCore;
			chunk.AddComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 0.3f);
			var hold = chunk.AddComponent<DisableComponentOnCollisionStay>();
			hold.myRigidbody = chunk.AddComponent<Rigidbody>();
			hold.disableRigidbody = true;
			hold.collisionTag = "No Impact Damage";
			chunk.AddComponent<Chunkmovement>();
			Clips(Builders.Child(chunk, "Mesh"), false, "Take 001", 1f);
		}
	}

	/// <summary>An enemy projectile named as its pool: flies (pushed by its shooter or its own speed), may home,
	/// hurts the ship on contact and goes back to its pool.</summary>
	public static GameObject Bullet(string pool, int damage, float lifeSpan = 3f, float speed = 0f, bool homing = false, string blast = "Enemy Bullet Explosion")
	{
		return Once(pool, () =>
		{
			GameObject prefab = Engine.NewPrefab(pool);
			prefab.layer = LevelLayers.EnemyProjectile;
			Rigidbody body = prefab.AddComponent<Rigidbody>();
			body.useGravity = false;
			body.angularDrag = 20f;
			body.drag = speed > 0f ? 1f : 0f;
			var shot = prefab.AddComponent<EnemyProjectile>();
			shot.poolName = pool;
			shot.damage = damage;
			shot.speed = speed;
			shot.isHoming = homing;
			shot.HomingAccuracy = 5f;
			shot.lifeSpan = lifeSpan;
			shot.despawnOnLeftExit = true;
			shot.explosionName = blast;
			shot.Explosion = Effect(blast, 0.5f);
			var hit = prefab.AddComponent<SphereCollider>();
			hit.radius = 0.25f;
			hit.isTrigger = true;
			return prefab;
		});
	}

	/// <summary>A spinning mine (tagged for homing missiles) whose trigger lights its fuse; it blasts into the named pools.</summary>
	public static Mine MineParts(GameObject go, string explosionName, string chunksName)
	{
		go.tag = "Target";
		go.layer = LevelLayers.Mine;
		Rigidbody body = go.AddComponent<Rigidbody>();
		body.useGravity = false;
		body.angularDrag = 1f;
		var fuse = go.AddComponent<SphereCollider>();
		fuse.isTrigger = true;
		fuse.radius = 0.6f;
		Clips(go, false, "Mine", 1f);
		var mine = go.AddComponent<Mine>();
		mine.explosion = Effect(mine.explosionName = explosionName, 2f);
		mine.chunks = Effect(mine.chunksName = chunksName);
		mine.spinMultiplier = 20;
		return mine;
	}

	/// <summary>Lightning far behind the level (it follows the scrolling anchor): flash, reflections, bolt and light.</summary>
	public static GameObject Lightning()
	{
		var go = new GameObject("Lightning");
		go.AddComponent<AudioSource>().playOnAwake = false;
		Clips(go, false, "Take 001", 0.333f);
		var strike = go.AddComponent<Lightning>();
		strike.flash = Glow(go, "Flash");
		strike.reflectionTop = Glow(go, "Reflection Top");
		strike.reflectionBottom = Glow(go, "Reflection Bottom");
		strike.lightning = Glow(go, "Bolt");
		strike.pointLight = Builders.Child(go, "Light").AddComponent<Light>();
		strike.sounds = new[] { Builders.Clip("Thunder", 3f), Builders.Clip("Thunder Far", 4f) };
		return go;
	}

	static GameObject Glow(GameObject parent, string name)
	{
		GameObject go = Builders.Child(parent, name);
		go.AddComponent<MeshRenderer>().sharedMaterials = new[] { new Material { name = name } };
		return go;
	}

	/// <summary>An animation with the named states (clip lengths in seconds); the first plays on enable when
	/// autoPlay is set.</summary>
	public static Animation Clips(GameObject go, bool autoPlay, params object[] nameLengthPairs)
	{
		Animation anim = go.AddComponent<Animation>();
		anim.playAutomatically = autoPlay;
		for (int i = 0; i < nameLengthPairs.Length; i += 2)
			anim.AddClip(new AnimationClip { name = (string)nameLengthPairs[i], length = (float)nameLengthPairs[i + 1] }, (string)nameLengthPairs[i]);
		return anim;
	}
}

// The ordinary enemy kinds of the level segments, each built in place with its parts and the prefabs it spawns.
using System;
using UnityEngine;
using P = EnemyPrefabs;

public static class EnemyKinds
{
	/// <summary>Every ordinary kind, each placed at a segment-local position.</summary>
	public static readonly Func<GameObject, Vector3, GameObject>[] All =
	{
		Brute, Crawler, Snake, Duck, Fly, Gnat, Pacer, Scorpion, Seeker, ShieldBot, Zappers, Zipper, EmitterOrb, Mine, Eye, SplatBall, BounceSpike,
	};

	/// <summary>A flying or walking enemy facing the ship (-x), on the Enemy layer, tagged for homing missiles, held in
	/// the play plane (z 0).</summary>
	public static GameObject Body(GameObject parent, string name, Vector3 at, float radius, float mass = 1f, float drag = 2f, float angularDrag = 45f)
	{
		// Every enemy is a child of its segment, placed in the segment's local space.
		GameObject go = Builders.Child(parent, name, at);
		go.transform.localRotation = Quaternion.Euler(0f, 270f, 0f);
		go.tag = "Target";
		go.layer = LevelLayers.Enemy;
		// A mass of 0 leaves the enemy static with no rigidbody, as with Snake, Zapper and
		// EmitterOrb.
		if (mass > 0f)
		{
			Rigidbody body = go.AddComponent<Rigidbody>();
			body.useGravity = false;
			body.mass = mass;
			body.drag = drag;
			body.angularDrag = angularDrag;
			// This is an assignment, not an OR, so callers that freeze more axes (Walker, Crawler)
			// must do it after Body returns.
			body.constraints = RigidbodyConstraints.FreezePositionZ;
		}
		// A radius of 0 adds no collider; Brute and ShieldBot fit their own instead.
		if (radius > 0f) go.AddComponent<SphereCollider>().radius = radius;
		return go;
	}

	/// <summary>A walker that turns only about the vertical, standing on a stretch of ground (Structure, the layer
	/// its rays look for) whose ends are ledges.</summary>
	static GameObject Walker(GameObject parent, string name, Vector3 at, float radius, float halfHeight, float mass = 1f, float drag = 2f, float angularDrag = 45f)
	{
		GameObject go = Body(parent, name, at, radius, mass, drag, angularDrag);
		// This needs mass > 0, because otherwise Body adds no rigidbody and go.rigidbody is null.
		go.rigidbody.constraints |= RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
		// The slab's center sits halfHeight + 0.5 below the walker, so its top (the slab is 1
		// thick) meets the walker's bottom. For ShieldBot, halfHeight 1 at y 0 puts the center at
		// -1.5 and the top at -1. The ledge is a sibling of the walker, so it stays put, and with
		// width 8 it ends 4 units to either side.
		Slab(parent, "Ledge", at + new Vector3(0f, -halfHeight - 0.5f, 0f), 8f);
		return go;
	}

	/// <summary>A solid piece of ground one unit thick.</summary>
	static void Slab(GameObject parent, string name, Vector3 at, float width)
	{
		GameObject slab = Builders.Child(parent, name, at);
		slab.layer = LevelLayers.Structure;
		slab.AddComponent<BoxCollider>().size = new Vector3(width, 1f, 4f);
	}

	/// <summary>
	/// Each read calls Effect or Bullet, but Once returns the cached prefab, so repeated reads give
	/// the same object. Shot is "Enemy Bullet" with damage 5, a 3 s life and speed 0.
	/// </summary>
	static GameObject TargetDamage { get { return P.Effect("Target Damage", 0.3f); } }
	static GameObject NormalExplosion { get { return P.Effect("Normal Explosion"); } }
	static GameObject Trail { get { return P.MovingEffect("Trail", 2f); } }
	static GameObject Shot { get { return P.Bullet("Enemy Bullet", 5); } }

	static GameObject Brute(GameObject parent, Vector3 at)
	{
		// Radius 0 gives it no sphere; its hits come through the plate colliders. Mass 20, drag 3
		// and angular drag 20 make it heavy and slow to turn.
		GameObject go = Body(parent, "Brute", at, 0f, 20f, 3f, 20f);
		go.transform.localRotation = Quaternion.Euler(0f, 270f, 90f);
		go.AddComponent<AudioSource>().clip = Builders.Clip("Laser", 1f);
		var brute = go.AddComponent<Brute>();
		// It rolls a quarter turn either way to fire, so its wings lie along its x axis. Children 0-4: armour plates
		// passing the ship's hits to the Brute; 5 and 6: the laser origins at the wing tips.
		for (int i = 0; i < 5; i++)
		{
			// The plates are spaced 0.8 apart along x: i = 0..4 gives -1.6, -0.8, 0, 0.8 and 1.6.
			// They must be created before the lasers to keep child indices 0-4.
			GameObject plate = Builders.Child(go, "Plate" + i, new Vector3(0.8f * (i - 2), 0f, 0f));
			plate.layer = LevelLayers.Enemy;
			plate.AddComponent<SphereCollider>().radius = 0.4f;
			plate.AddComponent<BruteColliders>().targetDamage = TargetDamage;
		}
		// The lasers sit 0.5 forward, at the same ±1.6 as the outer plates.
		Builders.Child(go, "Right Laser", new Vector3(1.6f, 0f, 0.5f)).AddComponent<LineRenderer>();
		Builders.Child(go, "Left Laser", new Vector3(-1.6f, 0f, 0.5f)).AddComponent<LineRenderer>();
		// A targeting beam that shows for a moment once it is switched on.
		GameObject aim = Builders.Child(go, "Targeting Laser", new Vector3(0f, 0f, 0.8f));
		aim.AddComponent<LineRenderer>();
		aim.AddComponent<Laser>().timeout = 0.5f;
		// The laser glow: a light that brightens while it fires.
		Light glow = Builders.Child(go, "Laser Glow", new Vector3(0f, 0f, 0.6f)).AddComponent<Light>();
		glow.intensity = 0f;
		glow.gameObject.AddComponent<LaserGlow>();
		brute.hitpoints = 60f;
		// A mask holding only the Player layer's bit.
		brute.hitLayers = 1 << LevelLayers.Player;
		brute.sparks = P.Effect("LaserHit", 0.3f);
		brute.explosion = P.Effect("Big Explosion", 2f);
		brute.chunks = P.Effect("Chunks10");
		brute.darkpuff = P.Effect("DarkPuff");
		brute.targetDamage = TargetDamage;
		// Once builds the wreck prefab for the first Brute in a scene; later Brutes reuse it.
		brute.body = P.Once("Brute Damaged", () =>
		{
			GameObject wreck = Engine.NewPrefab("Brute Damaged");
			wreck.AddComponent<Rigidbody>().useGravity = false;
			var damaged = wreck.AddComponent<DamagedBrute>();
			damaged.explosion = P.Effect("Big Explosion", 2f);
			damaged.normalexplosion = P.Effect("No Distort Normal Explosion");
			damaged.chunks = P.Effect("Chunks10");
			damaged.head = P.MovingEffect("Brute Head", 3f);
			return wreck;
		});
		return go;
	}

	static GameObject Crawler(GameObject parent, Vector3 at)
	{
		GameObject go = Body(parent, "Crawler", at, 0.5f);
		// With Body's z-position freeze plus these two, only rotation about z stays free.
		go.rigidbody.constraints |= RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
		var crawler = go.AddComponent<Crawler>();
		P.Clips(Builders.Child(go, "Legs"), true, "crawl", 1f, "curl", 0.3f, "uncurl", 0.3f);
		crawler.explosion = NormalExplosion;
		crawler.chunks = P.Effect("Chunks2");
		crawler.targetDamage = TargetDamage;
		return go;
	}

	static GameObject Snake(GameObject parent, Vector3 at)
	{
		// Mass 0, so it has no rigidbody and stays in place.
		GameObject go = Body(parent, "Snake", at, 0.6f, 0f);
		var snake = go.AddComponent<Snake>();
		snake.SnakeAnim = P.Clips(Builders.Child(go, "Model"), false, "Pop Out", 0.5f, "Attack", 1.2f, "Die", 0.5f);
		snake.firePoint = Builders.Child(go, "FirePoint", new Vector3(0f, 0.8f, 0.6f)).transform;
		// Damage 8 with a 2 s life.
		snake.splat = P.Bullet("FireSpit", 8, 2f);
		return go;
	}

	static GameObject Duck(GameObject parent, Vector3 at)
	{
		GameObject go = Body(parent, "Duck", at, 0.5f);
		var duck = go.AddComponent<Duck>();
		duck.BulletSpawn = Builders.Child(go, "BulletSpawn", new Vector3(0f, 0f, 0.9f));
		// Both reads of Shot return the same cached prefab, so Bullet and bulletName agree.
		duck.Bullet = Shot;
		duck.bulletName = Shot.name;
		duck.explosion = NormalExplosion;
		duck.chunks = P.Effect("Chunks4");
		duck.trail = Trail;
		duck.targetDamage = TargetDamage;
		return go;
	}

	static GameObject Fly(GameObject parent, Vector3 at)
	{
		GameObject go = Body(parent, "Fly", at, 0.4f);
		var fly = go.AddComponent<Fly>();
		fly.fly = Builders.Child(go, "Wings");
		P.Clips(fly.fly, false, "wingtilt", 0.5f);
		fly.BulletSpawn = Builders.Child(go, "BulletSpawn", new Vector3(0f, 0f, 0.8f));
		fly.Bullet = Shot;
		fly.bulletName = Shot.name;
		fly.explosion = NormalExplosion;
		fly.chunks = P.Effect("Chunks2");
		fly.trail = Trail;
		fly.targetDamage = TargetDamage;
		return go;
	}

	static GameObject Gnat(GameObject parent, Vector3 at)
	{
		GameObject go = Body(parent, "Gnat", at, 0.3f);
		var gnat = go.AddComponent<Gnat>();
		gnat.explosion = NormalExplosion;
		gnat.targetDamage = TargetDamage;
		return go;
	}

	static GameObject Pacer(GameObject parent, Vector3 at)
	{
		GameObject go = Body(parent, "Pacer", at, 0.4f, 1f, 1f);
		var pacer = go.AddComponent<Pacer>();
		// Its waypoints stay in the segment while it flies between them.
		pacer.targets = new[]
		{
			Builders.Child(parent, "Pacer Waypoint", at + new Vector3(-3f, 2f, 0f)).transform,
			Builders.Child(parent, "Pacer Waypoint", at + new Vector3(3f, 2f, 0f)).transform,
			Builders.Child(parent, "Pacer Waypoint", at + new Vector3(0f, -2f, 0f)).transform,
		};
		// Speed 8 makes Bullet set drag 1 and lets the shot fly on its own and home in. It keeps
		// the default 3 s life.
		pacer.Bullet = P.Bullet("Pacer Bullet", 5, 3f, 8f, true);
		pacer.bulletName = pacer.Bullet.name;
		pacer.explosion = NormalExplosion;
		pacer.targetDamage = TargetDamage;
		return go;
	}

	static GameObject Scorpion(GameObject parent, Vector3 at)
	{
		// A half-height of 0.5 equals the radius, so the ledge's top touches the sphere's bottom.
		GameObject go = Walker(parent, "Scorpion", at, 0.5f, 0.5f, 1f, 3f, 5f);
		var scorpion = go.AddComponent<Scorpion>();
		scorpion.mesh = Builders.Child(go, "Model");
		P.Clips(scorpion.mesh, true, "Walk", 1f);
		scorpion.bulletTransform = Builders.Child(go, "Muzzle", new Vector3(0f, 0.6f, 0.9f)).transform;
		scorpion.Bullet = Shot;
		scorpion.bulletName = Shot.name;
		scorpion.explosion = NormalExplosion;
		scorpion.chunks = P.Effect("Chunks4");
		scorpion.targetDamage = TargetDamage;
		scorpion.hitpoints = 20f;
		scorpion.points = 15;
		scorpion.shotWaitTime = 2f;
		return go;
	}

	static GameObject Seeker(GameObject parent, Vector3 at)
	{
		GameObject go = Body(parent, "Seeker", at, 0.4f, 1f, 1f, 5f);
		var seeker = go.AddComponent<Seeker>();
		// This reads the Seeker's own explosionName, as the component holds it when added.
		seeker.explosion = P.Effect(seeker.explosionName);
		seeker.targetDamage = TargetDamage;
		seeker.hitpoints = 3f;
		seeker.points = 4;
		seeker.damageMultiplier = 1f;
		return go;
	}

	static GameObject ShieldBot(GameObject parent, Vector3 at)
	{
		// A half-height of 1 matches the 2-unit-tall box added next, so the ledge's top lies flush
		// with its base.
		GameObject go = Walker(parent, "ShieldBot", at, 0f, 1f);
		go.AddComponent<BoxCollider>().size = new Vector3(1f, 2f, 1f);
		go.AddComponent<AudioSource>().clip = Builders.Clip("Swing", 0.5f);
		var bot = go.AddComponent<ShieldBot>();
		bot.shieldbot = Builders.Child(go, "Model");
		P.Clips(bot.shieldbot, true, "idle", 1f, "run", 1f, "swoop", 1f, "u-jab", 0.8f, "a-jab", 0.8f, "f-jab", 0.8f, "shield", 1.5f);
		// Sensors ahead of it (top, middle, bottom) that only the ship sets off, and the sword.
		bot.topCollider = Zone(go, "Top Sensor", new Vector3(0f, 2.5f, 1.5f));
		bot.middleCollider = Zone(go, "Middle Sensor", new Vector3(0f, 0f, 1.5f));
		bot.bottomCollider = Zone(go, "Bottom Sensor", new Vector3(0f, -2.5f, 1.5f));
		// Only the three sensors get Triggered; the saber does not.
		foreach (GameObject sensor in new[] { bot.topCollider, bot.middleCollider, bot.bottomCollider }) sensor.AddComponent<Triggered>();
		bot.saber = Zone(go, "Saber", new Vector3(0f, 0.5f, 1f));
		// The damage here stays at DamageOnCollision's default, while swordDamage is set on the
		// bot instead.
		bot.saber.AddComponent<DamageOnCollision>();
		bot.swordDamage = 15f;
		bot.explosion = P.Effect("Big Explosion", 2f);
		bot.chunks = P.Effect("Chunks7");
		bot.targetDamage = TargetDamage;
		return go;
	}

	/// <summary>A trigger box that only the ship sets off.</summary>
	static GameObject Zone(GameObject bot, string name, Vector3 at)
	{
		return Builders.Trigger(Builders.Child(bot, name, at), new Vector3(1f, 2.5f, 1.5f));
	}

	/// <summary>Two zappers facing each other across a stretch of the lane (their beam hurts what crosses it, the
	/// ship included) and the switch they depend on.</summary>
	static GameObject Zappers(GameObject parent, Vector3 at)
	{
		var power = Builders.Child(parent, "Switch", at + new Vector3(0f, 0.6f, 0f)).AddComponent<Switch>();
		// The two zappers stand 6 apart; 90° and 270° about y turn them toward each other.
		Zapper left = Zapper(parent, at + new Vector3(-3f, 0f, 0f), Quaternion.Euler(0f, 90f, 0f));
		Zapper right = Zapper(parent, at + new Vector3(3f, 0f, 0f), Quaternion.Euler(0f, 270f, 0f));
		// Each zapper is linked to the other and to the one shared switch.
		left.ZapperDependancy = right.gameObject;
		right.ZapperDependancy = left.gameObject;
		left.SwitchDependancy = right.SwitchDependancy = power.gameObject;
		// Only the left zapper is returned; the right one and the switch are plain siblings in the
		// segment.
		return left.gameObject;
	}

	static Zapper Zapper(GameObject parent, Vector3 at, Quaternion facing)
	{
		GameObject go = Body(parent, "Zapper", at, 0.6f, 0f);
		go.transform.localRotation = facing;
		// This replaces the "Target" tag that Body gave it.
		go.tag = "Enemy Neutral";
		var zapper = go.AddComponent<Zapper>();
		go.AddComponent<LineRenderer>().sharedMaterials = new[] { new Material { name = "Bolt" }, new Material { name = "Bolt Glow" } };
		GameObject ball = Builders.Child(go, "Ball");
		P.Clips(ball, false, "Charge", 0.5f);
		Builders.Child(ball, "Glow Ball");
		zapper.explosion = P.Effect("Blue Explosion");
		zapper.boltExplode = P.Effect("Bolt Explode", 0.3f);
		zapper.targetDamage = TargetDamage;
		return zapper;
	}

	static GameObject Zipper(GameObject parent, Vector3 at)
	{
		GameObject go = Body(parent, "Zipper", at, 0.4f);
		var zipper = go.AddComponent<Zipper>();
		// A mask of the Structure and Obstacle layer bits.
		zipper.includeLayers = (1 << LevelLayers.Structure) | (1 << LevelLayers.Obstacle);
		zipper.explosion = NormalExplosion;
		zipper.chunks = P.Effect("Chunks2");
		zipper.trail = Trail;
		zipper.targetDamage = TargetDamage;
		return go;
	}

	static GameObject EmitterOrb(GameObject parent, Vector3 at)
	{
		GameObject go = Body(parent, "EmitterOrb", at, 0.8f, 0f);
		var orb = go.AddComponent<EmitterOrb>();
		Builders.Child(go, "Core");
		Builders.Child(go, "Orb").AddComponent<MeshRenderer>().sharedMaterials = new[] { new Material { name = "Orb" }, new Material { name = "Orb Lightning" } };
		// The pool name comes from the orb's bulletName field. Damage 5, a 4 s life and speed 0.
		orb.Bullet = P.Bullet(orb.bulletName, 5, 4f);
		orb.Bullet.rigidbody.mass = 0.05f; // light enough that the orb's push sends it off
		orb.SparkBurst = P.Effect(orb.sparkBurstName, 0.5f);
		orb.explosion = P.Effect(orb.explosionName);
		orb.targetDamage = TargetDamage;
		return go;
	}

	static GameObject Mine(GameObject parent, Vector3 at)
	{
		GameObject go = Builders.Child(parent, "Mine", at);
		// The mine skips Body, so it gets no facing rotation and no z freeze; MineParts gives it a
		// rigidbody, tag and layer.
		P.MineParts(go, "Big Explosion", "Chunks4").hitpoints = 3;
		return go;
	}

	static GameObject Eye(GameObject parent, Vector3 at)
	{
		GameObject go = Body(parent, "Eye", at, 1f, 5f, 1f);
		go.AddComponent<ParticleSystem>().playOnAwake = false;
		AudioSource sound = go.AddComponent<AudioSource>();
		sound.clip = Builders.Clip("Eye", 1f);
		sound.playOnAwake = false;
		var eye = go.AddComponent<Eye>();
		eye.hitpoints = 40f;
		eye.targetDamage = TargetDamage;
		eye.assistants = P.Once("Assistants", () =>
		{
			GameObject prefab = Engine.NewPrefab("Assistants");
			Rigidbody body = prefab.AddComponent<Rigidbody>();
			body.useGravity = false;
			body.drag = 2f;
			var helpers = prefab.AddComponent<Assistants>();
			var balls = new GameObject[4];
			var lines = new LineRenderer[4];
			for (int i = 0; i < 4; i++)
			{
				// Rotating the x unit vector by 90° steps around z spaces the balls one unit out
				// on x, y, -x and -y for i = 0..3.
				balls[i] = Builders.Child(prefab, "Ball" + (i + 1), Quaternion.Euler(0f, 0f, 90f * i) * Vector3.right);
				balls[i].layer = LevelLayers.PlayerProjectile;
				lines[i] = balls[i].AddComponent<LineRenderer>();
				var hit = balls[i].AddComponent<SphereCollider>();
				hit.isTrigger = true;
				hit.radius = 0.4f;
				balls[i].AddComponent<DamageTrigger>().damage = 2.5f;
				// Only Ball1 starts active in the prefab.
				balls[i].SetActive(i == 0);
			}
			helpers.ball1 = balls[0]; helpers.ball2 = balls[1]; helpers.ball3 = balls[2]; helpers.ball4 = balls[3];
			helpers.lr1 = lines[0]; helpers.lr2 = lines[1]; helpers.lr3 = lines[2]; helpers.lr4 = lines[3];
			// Only the first ball's DamageTrigger is handed to Assistants.
			helpers.DamageTrigger1 = balls[0].GetComponent<DamageTrigger>();
			return prefab;
		});
		return go;
	}

	static GameObject SplatBall(GameObject parent, Vector3 at)
	{
		// Mass 0.5 with drag 0, so nothing slows its motion.
		GameObject go = Body(parent, "SplatBall", at, 0.8f, 0.5f, 0f);
		go.AddComponent<MeshRenderer>().sharedMaterials = new[] { new Material { name = "Splat Ball" } };
		var ball = go.AddComponent<SplatBall>();
		ball.explosion = P.Effect("SplatBallPop");
		ball.splat = P.Once("Splat", () =>
		{
			GameObject splat = Engine.NewPrefab("Splat");
			splat.AddComponent<MeshRenderer>().sharedMaterials = new[] { new Material { name = "Splat" } };
			return splat;
		});
		ball.HighSpeedMaterials = new[] { new Material { name = "Splat Ball Fast" } };
		ball.LowSpeedMaterials = new[] { new Material { name = "Splat Ball Slow" } };
		return go;
	}

	static GameObject BounceSpike(GameObject parent, Vector3 at)
	{
		GameObject go = Body(parent, "BounceSpike", at, 0.5f);
		// go.collider is the sphere Body added; a bounciness of 1 returns a bounce with its full
		// speed.
		go.collider.material = new PhysicMaterial { bounciness = 1f };
		// The ground and the ceiling that it bounces between, up and down in place.
		Slab(parent, "Floor", at + new Vector3(0f, -6f, 0f), 4f);
		Slab(parent, "Ceiling", at + new Vector3(0f, 6f, 0f), 4f);
		var spike = go.AddComponent<BounceSpike>();
		spike.yspeed = 4f;
		spike.explosion = NormalExplosion;
		spike.chunks = P.Effect("Chunks4");
		spike.trail = Trail;
		spike.targetDamage = TargetDamage;
		return go;
	}
}

// The bosses of the "- Boss" levels (RobotGuardian with its parts, DragonShip, Worm with its eggs and baby worms), built in place.
using UnityEngine;
using P = EnemyPrefabs;

public static class EnemyBosses
{
	/// <summary>
	/// Builds a boss on EnemyKinds.Body and then moves it to the Boss layer. Radius 0 means
	/// EnemyKinds.Body adds no sphere collider, so each boss adds its own colliders. The mass
	/// passed in is always above zero, so the boss always gets a gravity-free rigidbody held at z
	/// 0, with angular drag 5 instead of Body's default 45.
	/// </summary>
	static GameObject Body(GameObject parent, string name, Vector3 at, float mass, float drag)
	{
		GameObject go = EnemyKinds.Body(parent, name, at, 0f, mass, drag, 5f);
		// This overrides the Enemy layer that EnemyKinds.Body set; the "Target" tag stays.
		go.layer = LevelLayers.Boss;
		return go;
	}

	/// <summary>The robot: child 0 is its animated model; head, shoulders and arms are plates of destructible parts
	/// (losing the head kills it).</summary>
	public static GameObject RobotGuardian(GameObject parent, Vector3 at)
	{
		GameObject go = Body(parent, "RobotGuardian", at, 10f, 2f);
		go.AddComponent<BoxCollider>().size = new Vector3(1.5f, 2.5f, 1.5f);
		var robot = go.AddComponent<RobotGuardian>();
		// "Robot" must be the first child created, because the body gets no children before this
		// call, and the summary relies on it being child 0. With autoPlay false, nothing plays on
		// enable. The arguments alternate between a clip name and its length in seconds.
		P.Clips(Builders.Child(go, "Robot"), false, "Idle", 1f, "Death", 1f, "Dash", 1.66f, "UpAttack", 1.333f, "DownAttack", 1.333f,
			"UpStart", 0.5f, "UpEnd", 0.167f, "DownStart", 0.5f, "DownEnd", 0.167f);
		// Hitpoints fall from the head (150) through the shoulders (80) to the arms (60). Each
		// shoulder and arm pair is mirrored across z at ±1.2 and ±1.6.
		robot.head = Part(go, "Head", new Vector3(0f, 2f, 0f), 150f);
		robot.rightShoulder = Part(go, "Right Shoulder", new Vector3(0f, 1.2f, 1.2f), 80f);
		robot.leftShoulder = Part(go, "Left Shoulder", new Vector3(0f, 1.2f, -1.2f), 80f);
		robot.rightArm = Part(go, "Right Arm", new Vector3(0f, -0.5f, 1.6f), 60f);
		robot.leftArm = Part(go, "Left Arm", new Vector3(0f, -0.5f, -1.6f), 60f);
		// Its fireball bursts on the ship into a blast that splashes whatever body enters it.
		GameObject blast = P.Effect("Fireball Blast", 0.5f);
		// Effect caches by name, so this is the same "Fireball Blast" prefab that ScenePools puts
		// in its scene pool. The layer, trigger and SplashDamage added here therefore ride on
		// every pooled blast.
		blast.layer = LevelLayers.EnemyProjectile;
		blast.AddComponent<SphereCollider>().isTrigger = true;
		var splash = blast.AddComponent<SplashDamage>();
		splash.radius = 3f;
		splash.damage = 20f;
		splash.power = 200f;
		// Damage 30, life 4 s and speed 0, so the shooter has to push it. Its explosion name is
		// the blast's name, and Bullet's own Effect(blast, 0.5f) lookup returns the same cached
		// prefab.
		robot.MegaFireball = P.Bullet("Mega Fireball", 30, 4f, 0f, false, blast.name);
		// A bit mask with one bit per layer index, covering only the Structure and Obstacle
		// layers.
		robot.detectionLayers = (1 << LevelLayers.Structure) | (1 << LevelLayers.Obstacle);
		return go;
	}

	/// <summary>A destructible part; returns its plate, which the part destroys when it dies.</summary>
	static GameObject Part(GameObject robot, string name, Vector3 at, float hitpoints)
	{
		GameObject go = Builders.Child(robot, name, at);
		go.tag = "Target";
		go.layer = LevelLayers.EnemyPart;
		go.AddComponent<SphereCollider>().radius = 0.6f;
		var part = go.AddComponent<RobotGuardianCollider>();
		part.hitpoints = hitpoints;
		part.smoke = P.Effect("Damage Smoke Less");
		part.sparks = P.Effect("Spark Flow");
		// The chained assignment hands the same string to the part's explosionName and to Effect,
		// so the stored pool name always matches the prefab.
		part.explosion = P.Effect(part.explosionName = "Big Explosion", 2f);
		part.chunks = P.Effect(part.chunksName = "Chunks10");
		part.targetDamage = P.Effect("Target Damage", 0.3f);
		// The plate is a child of the part, not of the robot, which makes it a grandchild of the
		// boss.
		return Builders.Child(go, name + " Plate");
	}

	/// <summary>The dragon: its body takes the hits (jaw, chest and neck colliders), its model plays the sequences,
	/// six markers place the death explosions, and it breathes flames and drops mines.</summary>
	public static GameObject DragonShip(GameObject parent, Vector3 at)
	{
		GameObject go = Body(parent, "DragonShip", at, 100f, 1f);
		go.AddComponent<AudioSource>().clip = Builders.Clip("Dragon Motor", 2f);
		var dragon = go.AddComponent<DragonShip>();
		// All three spheres sit on the boss object itself, each with its own center. Together with
		// its rigidbody they make one compound body.
		dragon.jaw = Collider(go, new Vector3(0f, 1f, 2.5f), 0.8f);
		dragon.chest = Collider(go, Vector3.zero, 1.5f);
		dragon.neck = Collider(go, new Vector3(0f, 1f, 1.4f), 0.6f);
		// With autoPlay true, "DragonShipFall" (the first clip) plays on enable.
		dragon.myAnimation = P.Clips(Builders.Child(go, "Model"), true, "DragonShipFall", 3.5f, "DragonShip Lunge", 3.5f, "Run", 2.3f,
			"DragonShipHighFlame", 3.5f, "DragonShipLowAttack", 3f, "DragonShipDeath", 4.5f);
		// The four tail markers step 1 unit back and 0.3 up each, from (0, 0.5, -2) to (0, 1.4,
		// -5).
		dragon.explosionTail1 = Builders.Child(go, "Tail1", new Vector3(0f, 0.5f, -2f));
		dragon.explosionTail2 = Builders.Child(go, "Tail2", new Vector3(0f, 0.8f, -3f));
		dragon.explosionTail3 = Builders.Child(go, "Tail3", new Vector3(0f, 1.1f, -4f));
		dragon.explosionTail4 = Builders.Child(go, "Tail4", new Vector3(0f, 1.4f, -5f));
		dragon.explosionRearRightShin = Builders.Child(go, "Rear Right Shin", new Vector3(0.6f, -1.5f, -1f));
		dragon.explosionFrontLeftShin = Builders.Child(go, "Front Left Shin", new Vector3(-0.6f, -1.5f, 1f));
		dragon.FlameEmitter = Builders.Child(go, "Flame Emitter", new Vector3(0f, 1f, 3f)).transform;
		dragon.sounds = new[] { Builders.Clip("Roar", 2f), Builders.Clip("Flame Roar", 2f) };
		dragon.explosion = P.Effect("Normal Explosion");
		dragon.largeExplosion = P.Effect("Mega Explosion", 2f);
		dragon.chunks = P.Effect("Chunks10");
		// Once runs this lambda only for the first "ShootMine" request in a scene. MineParts
		// returns the Mine component, so .gameObject hands back the prefab.
		dragon.shootMine = P.Once("ShootMine", () => P.MineParts(Engine.NewPrefab("ShootMine"), "Big Explosion", "Chunks10").gameObject);
		GameObject flame = dragon.EnemyFlame = P.MovingEffect("EnemyFlame", 1.5f);
		flame.layer = LevelLayers.EnemyProjectile;
		// This works only because MovingEffect gave the prefab a rigidbody.
		flame.rigidbody.drag = 0.5f;
		flame.AddComponent<ConstantForce>();
		var burn = flame.AddComponent<SphereCollider>();
		burn.isTrigger = true;
		burn.radius = 0.4f;
		flame.AddComponent<DamageOnCollision>().damage = 4f;
		return go;
	}

	static Collider Collider(GameObject go, Vector3 center, float radius)
	{
		var sphere = go.AddComponent<SphereCollider>();
		sphere.center = center;
		sphere.radius = radius;
		return sphere;
	}

	/// <summary>The worm: surfaces, spits eggs that hatch baby worms, whips and hides, in the clips of its model.</summary>
	public static GameObject Worm(GameObject parent, Vector3 at)
	{
		GameObject go = Body(parent, "Worm", at, 100f, 4f);
		// This replaces the 270° facing that EnemyKinds.Body gave it.
		go.transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
		go.AddComponent<BoxCollider>().size = new Vector3(1.5f, 6f, 1.5f);
		go.AddComponent<AudioSource>().clip = Builders.Clip("Huge Splash", 2f);
		var worm = go.AddComponent<Worm>();
		worm.myAnimation = P.Clips(Builders.Child(go, "Model"), true, "Worm Reveal", 11.5f, "Worm Reveal Fast", 4f, "Worm Hide Short", 3.2f,
			"Worm Hide Long", 3.5f, "Worm Projectile High", 2.5f, "Worm Projectile Low", 2.5f, "Worm Whip", 2f, "Worm Attack High", 2.5f,
			"Worm Attack Medium", 2.5f, "Worm Shake", 2f, "Worm Move", 2f, "Worm Death", 6f);
		worm.shootPoint = Builders.Child(go, "Mouth", new Vector3(0f, 3f, 0.8f));
		worm.eggPop = P.Effect("Egg Pop");
		worm.miniSplat = P.Effect("MiniSplat", 0.5f);
		worm.miniSplat.AddComponent<AudioSource>().clip = Builders.Clip("Splat", 0.5f);
		// The baby worm must be built before the egg, because the egg's builder copies
		// worm.babyWorm. Swapping the two would leave the first Egg prefab with a null babyWorm.
		worm.babyWorm = P.Once("Baby Worm", () =>
		{
			GameObject baby = Engine.NewPrefab("Baby Worm");
			baby.tag = "Target";
			baby.layer = LevelLayers.Enemy;
			Rigidbody body = baby.AddComponent<Rigidbody>();
			body.useGravity = false;
			body.drag = 1f;
			body.angularDrag = 5f;
			baby.AddComponent<SphereCollider>().radius = 0.3f;
			var seeker = baby.AddComponent<Seeker>();
			// This reads whatever explosionName the freshly added Seeker holds, and uses it to
			// pick the effect pool.
			seeker.explosion = P.Effect(seeker.explosionName);
			seeker.targetDamage = P.Effect("Target Damage", 0.3f);
			seeker.despawn = true;
			// The pool name matches the prefab's name and its Once key, "Baby Worm".
			seeker.spawnPoolName = "Baby Worm";
			seeker.damageMultiplier = 1f;
			seeker.points = 1;
			seeker.speed = 3f;
			return baby;
		});
		worm.egg = P.Once("Egg", () =>
		{
			GameObject egg = Engine.NewPrefab("Egg");
			egg.tag = "Target";
			egg.layer = LevelLayers.Enemy;
			Rigidbody body = egg.AddComponent<Rigidbody>();
			body.useGravity = false;
			body.drag = 1f;
			egg.AddComponent<SphereCollider>().radius = 0.4f;
			var shell = egg.AddComponent<Egg>();
			// eggPop was set before this point, so the egg shares the worm's "Egg Pop" effect.
			shell.explosion = worm.eggPop;
			shell.babyWorm = worm.babyWorm;
			return egg;
		});
		return go;
	}
}

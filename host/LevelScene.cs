// Builder of the level scenes ("Tutorial", "Tutorial2", "<World> - Level N", "<World> - Boss"): startup with fader and HUD, ship, scrolling anchor, cameras, spawn pools, the level with its segments, finish line and ghost.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using P = EnemyPrefabs;

public static class LevelScene
{
	public static readonly string[] Worlds = { "Terradomus", "Katora", "Debris Field", "Eremos", "Telma", "Nimbulos", "Glacia", "Plousia", "Magmir", "Zirgonian Mega Star Ship", "Black Hole" };

	/// <summary>One generic layout: segments of SegmentLength along x from SegmentStart, the boss arena and the finish line after them.</summary>
	public const int Segments = 5;
	public const float SegmentStart = 10f, SegmentLength = 25f;
	public const float BossX = SegmentStart + Segments * SegmentLength, FinishX = BossX + 15f;
	/// <summary>The RobotGuardian moves no finish line: its levels' line lies far enough past the arena for a ship that keeps
	/// firing at its head to shoot it off first (50 to 165 past the arena in tries, as the robot dodges).</summary>
	public const float RobotFinishX = BossX + 200f;

	/// <summary>Registers a builder for every level scene the code loads.</summary>
	public static void Register()
	{
		Add("Tutorial");
		Add("Tutorial2");
		foreach (string world in Worlds)
		{
			for (int n = 1; n <= 4; n++) Add(world + " - Level " + n);
			Add(world + " - Boss");
		}
	}

	static void Add(string name) { Engine.RegisterScene(name, () => Build(name)); }

	public static void Build(string sceneName)
	{
		LevelLayers.Apply();
		bool tutorial = sceneName.StartsWith("Tutorial"), boss = sceneName.EndsWith(" - Boss");
		int world = Math.Max(0, Array.FindIndex(Worlds, w => sceneName.StartsWith(w + " - ")));
		// The pre-spawn cache updates before the startup, so its instances have their colliders back before the pools are cleared.
		new GameObject("Cache").AddComponent<Cache>();

		// Starts run in creation order: the startup first (the others' Starts fill its pools), the HUD after the finish line (whose
		// Start sets the star scores the HUD prints), the ghost after the HUD (which finds the ghost only while it is active).
		var startup = new GameObject("!StartUp");
		startup.tag = "Startup";
		startup.AddComponent<GameStartup>();
		startup.AddComponent<GUITexture>();
		var fader = startup.AddComponent<ScreenFader>();

		// Drag 0.814 = 1.2 / 1.474, the velocity that Player and CameraHolder take as normal; as drag applies per physics step,
		// the anchor pushed by its force (speed 1.2) settles a little below it, at 1.45.
		GameObject anchor = Builders.Body("Main Position", 0.814f);
		anchor.tag = "Screen Follow";
		var main = anchor.AddComponent<MainPosition>();

		GameObject holder = Builders.Body("Camera Holder", 1.9445f);
		holder.tag = "Game Camera Holder";
		holder.AddComponent<CameraHolder>();
		GameObject camera = Builders.Child(holder, "Game Camera", new Vector3(0f, 0f, -20f));
		camera.tag = "Game Camera";
		camera.AddComponent<Camera>();
		camera.AddComponent<FastBloom>();
		camera.AddComponent<AntialiasingAsPostEffect>();
		camera.AddComponent<AmplifyColorEffect>();
		camera.AddComponent<DepthOfFieldScatter>();
		camera.AddComponent<GameCamera>();

		var pools = new GameObject("Spawn Pool");
		pools.tag = "Spawn Pool";
		pools.AddComponent<DespawnAll>();

		Player player = Ship(pools);

		new GameObject("Finish Level").AddComponent<FinishLevel>().tag = "Finish Level";
		var finish = new GameObject("_FinishLine").AddComponent<FinishLine>();
		bool robot = boss && LevelContent.RobotGuardianWorld(world);
		finish.transform.position = new Vector3(robot ? RobotFinishX : FinishX, 0f, 0f);
		Builders.Trigger(finish.gameObject, new Vector3(2f, 30f, 10f));
		finish.WorldNumber = world;
		finish.LevelNumber = tutorial ? 0 : boss ? 5 : sceneName[sceneName.Length - 1] - '0';

		// The RobotGuardian warps below the screen to come back up into it: no floor under its arena.
		Ground(robot ? BossX - SegmentLength : finish.transform.position.x + 20f);
		var checkPoints = new GameObject("CheckPoints").AddComponent<CheckPointParent>();
		for (int i = 0; i < Segments; i++)
		{
			var point = Builders.Child(checkPoints.gameObject, "CheckPoint" + i, new Vector3(SegmentStart + i * SegmentLength, 0f, 0f)).AddComponent<CheckPoint>();
			point.id = i;
			point.player = player;
		}
		var backdrop = new GameObject("Backdrop").AddComponent<RepeatElement>();
		backdrop.transform.position = new Vector3(20f, 0f, 40f);
		backdrop.MovementAmount = 60f;
		backdrop.CrossLineAmount = 30f;

		if (tutorial) Tutorial(sceneName == "Tutorial");

		Builders.Music("Level Music");

		fader.Level = LevelPrefab(tutorial, boss, world);

		var bar = new GameObject("BossBar");
		if (boss)
		{
			bar.AddComponent<BossHealthBar>();
			var prep = new GameObject("BossPrep").AddComponent<BossPrep>();
			prep.transform.position = new Vector3(BossX, 0f, 0f);
			prep.thisMainPosition = main;
			prep.bossBar = bar;
			prep.boostEnableWaitTime = 3f;
		}
		else bar.SetActive(false);
		Hud(bar);
		Builders.Body("!Ghost", 10f).AddComponent<GhostShip>();
		LevelEffects.Add();
		// A copy in the scene, started after the scene's own objects (the HUD reads the finish line before a boss moves it):
		// its content starts on the first frame and fills its pools; the fader replaces it on frame 3.
		UnityEngine.Object.Instantiate(fader.Level);
	}

	/// <summary>The ground from x 0 to end: LevelSegments re-arms its segments on every respawn; the floor strip only kills a ship left behind.</summary>
	static void Ground(float end)
	{
		var structure = new GameObject("Level Structure");
		structure.tag = "Level Segments";
		structure.AddComponent<LevelSegments>();
		for (int i = 0; i * SegmentLength < end; i++)
		{
			GameObject segment = Builders.Child(structure, "Ground" + i, new Vector3(i * SegmentLength, 0f, 0f));
			var stream = segment.AddComponent<EnableSegment>();
			stream.StartActive = i == 0;
			stream.Size = SegmentLength + 5f;
			GameObject strip = Builders.Child(segment, "Floor", new Vector3(SegmentLength / 2f, -7.8f, 0f));
			strip.tag = "No Impact Damage";
			strip.layer = LevelLayers.Structure;
			strip.AddComponent<BoxCollider>().size = new Vector3(SegmentLength, 2f, 10f);
		}
	}

	static Player Ship(GameObject pools)
	{
		GameObject ship = Builders.Body("!PlayerShip", 0.814f);
		ship.tag = "Player";
		ship.layer = LevelLayers.Player;
		ship.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
		ship.rigidbody.constraints = RigidbodyConstraints.FreezePositionZ;
		var hull = ship.AddComponent<BoxCollider>();
		hull.size = new Vector3(0.6f, 0.4f, 1.4f);
		var build = ship.AddComponent<PlayerShipBuild>();
		var player = build.myPlayer = ship.AddComponent<Player>();
		player.myTransform = ship.transform;
		AudioSource boost = ship.AddComponent<AudioSource>();
		boost.clip = Builders.Clip("Boost", 2f);
		boost.playOnAwake = false;

		player.shipParts = Builders.Child(ship, "ShipParts");
		foreach (FieldInfo f in typeof(PlayerShipBuild).GetFields().Where(f => f.FieldType == typeof(GameObject)))
		{
			GameObject part = Builders.Child(player.shipParts, f.Name);
			part.SetActive(false);
			f.SetValue(build, part);
		}
		player.shipMesh = Builders.Child(ship, "ShipMesh");
		player.playerMesh = player.shipMesh.transform;
		player.NormalShip = new[] { new Material { name = "Normal Ship" } };
		player.BlueShip = new[] { new Material { name = "Blue Ship" } };
		player.YellowShip = new[] { new Material { name = "Yellow Ship" } };
		player.shipMesh.AddComponent<MeshRenderer>().sharedMaterials = player.NormalShip;
		player.shipsCore = Builders.Child(ship, "Core");
		player.shipsCore.layer = LevelLayers.PlayerCore;
		// The hull's shape, so it meets the ground and the rocks that stop the hull (held at the physics' skin depth in them),
		// from any side; a ray that reaches both at once takes the hull, which comes first.
		player.shipsCore.AddComponent<BoxCollider>().isTrigger = true;
		player.shipsCore.GetComponent<BoxCollider>().size = hull.size;
		player.shipsCore.AddComponent<KillThisPlayerOnTrigger>();

		player.bullet = Projectiles("Bullet", 39, P.Effect("Bullet Explosion", 0.5f), pools);
		player.missile = Projectiles("Missile", 17, P.Effect("Missile Explosion"), pools);
		player.explode = P.Effect("Big Explosion", 2f);
		player.steam = P.Effect("Steam Burst");
		player.damageSmoke = P.Effect("Damage Smoke", 1.5f);
		player.sparks = P.MovingEffect("ShipDamage");
		player.sparks.AddComponent<AudioSource>().clip = Builders.Clip("Spark", 0.5f);
		player.trail = P.MovingEffect("Trail", 2f);
		return player;
	}

	/// <summary>Prefabs of projectile ids 1..count (index 0 unused), each with its pre-existing pool of the same name.</summary>
	static GameObject[] Projectiles(string kind, int count, GameObject explosion, GameObject pools)
	{
		Builders.Pool(pools, explosion.name, explosion);
		var prefabs = new GameObject[count + 1];
		for (int id = 1; id <= count; id++)
		{
			GameObject p = prefabs[id] = Engine.NewPrefab(kind + id);
			p.layer = LevelLayers.PlayerProjectile;
			Rigidbody body = p.AddComponent<Rigidbody>();
			body.useGravity = false;
			body.drag = 1f;
			p.AddComponent<SphereCollider>().isTrigger = true;
			p.GetComponent<SphereCollider>().radius = 0.25f;
			var shot = p.AddComponent<PlayerProjectile>();
			shot.myRigidbody = body;
			shot.poolName = p.name;
			shot.Explosion = explosion;
			shot.ExplosionName = explosion.name;
			shot.bulletSpeedForward = kind == "Missile" ? 25f : 40f;
			shot.damage = kind == "Missile" ? 25f : 10f;
			if (kind == "Missile")
			{
				shot.shootCooldown = 0.5f;
				shot.isHoming = id >= 10;
			}
			Builders.Pool(pools, p.name, p);
		}
		return prefabs;
	}

	/// <summary>The Level prefab: segments (each an EnableSegment) holding pickups, a rock and the enemies, plus the boss arena.</summary>
	static GameObject LevelPrefab(bool tutorial, bool boss, int world)
	{
		GameObject level = Engine.NewPrefab("Level");
		level.tag = "Destroy When Player Death";
		level.AddComponent<Level>();
		GameObject yellow = P.Effect("Yellow Got"), blue = P.Effect("Blue Got"), green = P.Effect("Green Got"), red = P.Effect("Red Got");
		GameObject blast = P.Effect("Bomb Explosion");
		if (!tutorial)
		{
			// The pools the enemies spawn into that no script makes, and the level's weather: one lightning for the
			// whole scene, outside the segments that come and go.
			P.ScenePools();
			P.Lightning();
		}
		for (int i = 0; i < Segments; i++)
		{
			GameObject segment = Builders.Child(level, "Segment" + i, new Vector3(SegmentStart + i * SegmentLength, 0f, 0f));
			// Off once its far end is 25 behind the main position, past the screen's left edge (about 20.5 at the camera's
			// 20 units, 23.6 when boosting pulls it back to 23); on when its near end is Size + 4 ahead, well before the right edge.
			segment.AddComponent<EnableSegment>().Size = SegmentLength + 25f;
			for (int c = 0; c < 3; c++)
			{
				var coin = Pickup<Coin>(segment, 2f + c, 0f);
				coin.amount = 25;
				coin.coinsound = Builders.Clip("Coin", 0.5f);
				coin.gotitem = yellow;
			}
			var boostup = Pickup<Boostup>(segment, 6f, 3f);
			boostup.amount = 50;
			boostup.gotitem = green;
			var healthup = Pickup<Healthup>(segment, 8f, -3f);
			healthup.amount = 50;
			healthup.gotitem = red;
			foreach (Component glow in new Component[] { boostup, healthup })
			{
				glow.gameObject.AddComponent<ParticleSystem>();
				glow.gameObject.AddComponent<MeshRenderer>().sharedMaterials = new[] { new Material(), new Material(), new Material() };
			}
			var shield = Pickup<ShieldPowerup>(segment, 10f, 4.5f);
			shield.shieldSound = Builders.Clip("Shield", 0.5f);
			shield.gotitem = blue;
			var blaster = Pickup<WeaponPowerup>(segment, 12f, -4.5f);
			blaster.powerup = Builders.Clip("Powerup", 0.5f);
			blaster.gotitem = yellow;
			var missiles = Pickup<WeaponPowerup>(segment, 14f, 5.5f);
			missiles.MissileUp = true;
			missiles.powerup = blaster.powerup;
			missiles.gotitem = blue;
			var bomb = Pickup<Bomb>(segment, 16f, -5.5f);
			bomb.explosion = blast;
			bomb.explosionName = blast.name;
			GameObject rock = Builders.Child(segment, "Rock", new Vector3(20f, -5.5f, 0f));
			rock.layer = LevelLayers.Obstacle;
			rock.AddComponent<BoxCollider>().size = new Vector3(1.5f, 1.5f, 4f);
			if (i == Segments - 1) rock.tag = "Crush"; // the last one crushes a ship pressed into it
			if (!tutorial) LevelContent.Populate(segment, i);
		}
		if (boss)
		{
			// The boss arena streams in as the others do: the boss starts with the level and fills its pools, then waits
			// switched off until the main position reaches BossPrep (CheckActive: main x + Size + 4 past the arena).
			GameObject arena = Builders.Child(level, "BossSegment", new Vector3(BossX, 0f, 0f));
			var stream = arena.AddComponent<EnableSegment>();
			stream.Size = -4f;
			stream.DontDie = true;
			LevelContent.Boss(arena, world);
		}
		return level;
	}

	/// <summary>The tutorials' talk popups and teleporter pads; the first tutorial's exit fades into the second.</summary>
	static void Tutorial(bool first)
	{
		string[] texts = first
			? new[] { "Steer with the stick. Hold Boost to speed up.", "Hold Fire to shoot. Let the guns cool down.", "Fly into a teleporter pad to jump to the other." }
			: new[] { "Collect coins to buy upgrades.", "Shields, health and boosts help you reach the finish." };
		for (int i = 0; i < texts.Length; i++)
		{
			var popup = new GameObject("TextPopup" + i).AddComponent<TextPopup>();
			popup.transform.position = new Vector3(2f + 20f * i, 0f, 0f);
			popup.text = texts[i];
			popup.waitTime = 3f;
		}
		if (!first) return;
		var teleporter = new GameObject("Teleporter");
		teleporter.AddComponent<AudioSource>().clip = Builders.Clip("Teleport", 1f);
		teleporter.GetComponent<AudioSource>().playOnAwake = false;
		var pads = teleporter.AddComponent<Teleporter>();
		pads.teleportA = Pad(teleporter, "TeleportA", new Vector3(50f, -4f, 0f));
		pads.teleportB = Pad(teleporter, "TeleportB", new Vector3(58f, 4f, 0f));
		var exit = new GameObject("Tutorial Exit").AddComponent<FadeAndLoadOnTrigger>();
		exit.transform.position = new Vector3(FinishX - 10f, 0f, 0f);
		Builders.Trigger(exit.gameObject, new Vector3(2f, 30f, 10f));
		exit.myLevel = "Tutorial2";
		exit.delayFadeStart = 0.5f;
	}

	static Triggered Pad(GameObject teleporter, string name, Vector3 position)
	{
		GameObject pad = Builders.Child(teleporter, name);
		pad.transform.position = position;
		Builders.Trigger(pad, new Vector3(1.5f, 1f, 4f));
		pad.AddComponent<MeshRenderer>();
		pad.AddComponent<ParticleSystem>();
		pad.AddComponent<ParticleSystemRenderer>();
		return pad.AddComponent<Triggered>();
	}

	static T Pickup<T>(GameObject segment, float x, float y) where T : Component
	{
		GameObject go = Builders.Child(segment, typeof(T).Name, new Vector3(x, y, 0f));
		go.layer = LevelLayers.Pickup;
		var area = go.AddComponent<SphereCollider>();
		area.isTrigger = true;
		area.radius = 0.25f;
		return go.AddComponent<T>();
	}

	static void Hud(GameObject bossBar)
	{
		var hud = new GameObject("HUD");
		var ui = hud.AddComponent<UIController>();
		foreach (string n in new[] { "WeaponCool", "WeaponHot", "HealthBar", "BoostBar", "BoostBarDisable", "ScoreMultiBar", "WeaponSet", "ProgressBar", "Thermometer" })
			typeof(UIController).GetField(n).SetValue(ui, Builders.Child(hud, n).AddComponent<UISprite>().gameObject);
		foreach (string n in new[] { "ScoreText", "MoneyText", "EndMessage", "TimeMessage" })
			typeof(UIController).GetField(n).SetValue(ui, Builders.Child(hud, n).AddComponent<UILabel>().gameObject);
		ui.PointsNeeded2 = Builders.Child(hud, "PointsNeeded2").AddComponent<UILabel>();
		ui.PointsNeeded2.gameObject.AddComponent<UITweener>();
		ui.PointsNeeded3 = Builders.Child(hud, "PointsNeeded3").AddComponent<UILabel>();
		ui.PointsNeeded3.gameObject.AddComponent<UITweener>();
		ui.PauseWindow = Builders.Child(hud, "PauseWindow").AddComponent<UITweener>();
		ui.PauseMessage = Builders.Child(ui.PauseWindow.gameObject, "PauseMessage").AddComponent<UILabel>();
		ui.yesLabel = Builders.Child(ui.PauseWindow.gameObject, "yesLabel").AddComponent<UILabel>();
		ui.noLabel = Builders.Child(ui.PauseWindow.gameObject, "noLabel").AddComponent<UILabel>();
		ui.PauseWindow.gameObject.SetActive(false);
		ui.TalkWindow = Builders.Child(hud, "TalkWindow");
		ui.WindowText = Builders.Child(ui.TalkWindow, "WindowText").AddComponent<UILabel>();
		ui.TalkWindow.SetActive(false);
		ui.BonusCoins = Builders.Child(hud, "BonusCoins");
		ui.BonusCoinTotal = Builders.Child(ui.BonusCoins, "BonusCoinTotal").AddComponent<UILabel>();
		ui.BonusCoins.SetActive(false);
		ui.BossBar = bossBar;
		bossBar.transform.SetParent(hud.transform, false);
	}
}

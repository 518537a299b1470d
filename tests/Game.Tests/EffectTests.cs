// Effect and engine-side helper jobs (F1-F8) through the host's scenes, then the rules they rest on.
using System.Linq;
using PathologicalGames;
using UnityEngine;
using Xunit;

public class EffectTests : LevelTestBase
{
	/// <summary>Loads a scene and flies on well past its slow opening (time runs at 0.3 until the anchor passes x 1.5).</summary>
	static void Flying(string scene = "Tutorial")
	{
		Load(scene);
		Run("frames 600");
	}

	static bool Gone(string name) { return GameObject.Find(name) == null; }

	static GameObject Get(string name) { return GameObject.Find(name); }

	/// <summary>Spawns a pooled effect as its spawners do (the pool's prefab is the one named like it).</summary>
	static Transform Spawn(string pool, Vector3 at)
	{
		GameObject prefab = pool == "Trail" ? Ship.trail : pool == "Chunks10" ? Find<ScreenFader>().Level.GetComponentsInChildren<Brute>(true)[0].chunks : Ship.explode;
		return PoolManager.Pools[pool].Spawn(prefab.transform, at, Quaternion.identity);
	}

	// F1: the opening's temporaries go on their timers, the startup empties the pools, spawned effects go back to theirs.
	[Fact]
	public void TemporaryAndPooledObjectsGoAway()
	{
		Load("Tutorial");
		Run("frames 2");
		Assert.True(Gone("Warm-up"));
		Assert.False(Gone("Load Cover"));
		Run("frames 1");
		Assert.True(Gone("Load Cover"));
		Assert.All(GameObject.FindGameObjectWithTag("Spawn Pool").GetComponentsInChildren<SpawnPool>(), p => Assert.Equal(0, p.Count));

		Transform blast = Spawn("Big Explosion", Vector3.zero);
		Light flash = blast.Find("Flash").light;
		Assert.InRange(flash.intensity, 3.5f, 4.5f);
		Run("frames 200");
		Assert.Equal(0f, flash.intensity);
		Assert.True(blast.gameObject.activeSelf);
		Run("frames 300");
		Assert.False(blast.gameObject.activeSelf);
		Assert.True(Gone("Intro Flash"));
		Assert.True(Gone("Warp Flash"));
		Assert.False(Gone("Start Gate"));
		Run("frames 600");
		Assert.True(Gone("Start Gate"));
	}

	// F1: a flash that is destroyed once faded (not pooled) fades out and goes.
	[Fact]
	public void UnpooledBurstFadeFadesAndIsDestroyed()
	{
		Load("Tutorial");
		Run("frames 1");
		Light flash = new GameObject("Lone Flash").AddComponent<Light>();
		flash.intensity = 4f;
		flash.gameObject.AddComponent<BurstFade>().destroyAfterFade = true;
		Run("frames 150"); // 0.5 s of fading in the opening's slow time
		Assert.True(Gone("Lone Flash"));
	}

	// F1: a moving effect goes back to its pool once left behind the screen, not ahead of it.
	[Fact]
	public void MovingEffectsGoBackToTheirPoolOnlyWhenLeftBehind()
	{
		Flying();
		float x = MainPosition.myTransform.position.x;
		Transform behind = Spawn("Trail", new Vector3(x - 19f, 0f, 0f)), ahead = Spawn("Trail", new Vector3(x + 19f, 0f, 0f));
		Run("frames 1");
		Assert.False(behind.gameObject.activeSelf);
		Assert.True(ahead.gameObject.activeSelf);
	}

	// F2: a Brute blows up: its chunks scatter from the blast and tumble; the big blast dims the scene light in slow motion, then both come back.
	[Fact]
	public void ExplosionsScatterChunksAndSlowTime()
	{
		Flying(Level1);
		GameObject brute = Find<Brute>().gameObject;
		Light sun = Get("Scene Light").light;
		brute.SendMessage("TakeDamage", 1000f);
		Run("frames 1");
		Transform[] chunks = PoolManager.Pools["Chunks10"].transform.Cast<Transform>().First(t => t.gameObject.activeSelf).Cast<Transform>().ToArray();
		Assert.All(chunks, c => Assert.Equal(c.parent.position, c.position));
		Run("frames 2");
		Assert.All(chunks, c => Assert.True(c.GetChild(0).animation.IsPlaying("Take 001")));
		Assert.True(chunks.Select(c => c.position).Distinct().Count() > chunks.Length / 2);
		Assert.Equal(0f, sun.intensity);
		float slowest = Time.timeScale;
		for (int i = 0; i < 300 && (Time.timeScale < 1f || sun.intensity < 1f); i++)
		{
			Run("frames 1");
			slowest = Mathf.Min(slowest, Time.timeScale);
		}
		Assert.Equal(0.1f, slowest);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1f, sun.intensity);
	}

	// F2: chunks come to rest on the ground, held there (DisableComponentOnCollisionStay); a shot wreck passes the hit on to its plates (TransferMotion).
	[Fact]
	public void ChunksRestOnTheGroundAndShotWrecksRock()
	{
		Load(Level1);
		Run("frames 10");
		var floor = Get("Level Structure/Ground0/Floor").GetComponent<BoxCollider>();
		float top = floor.transform.position.y + floor.size.y / 2f;
		Transform chunks = Spawn("Chunks10", new Vector3(5f, top + 0.2f, 0f));
		Run("frames 40");
		var held = chunks.Cast<Transform>().Where(c => c.rigidbody.isKinematic).ToDictionary(c => c, c => c.position);
		Run("frames 10");
		Assert.NotEmpty(held);
		Assert.All(held, c => Assert.True((c.Key.position - c.Value).magnitude < 0.01f));
		Assert.All(chunks.Cast<Transform>(), c => Assert.True(c.position.y > top));
		GameObject wreck = Get("Wreck");
		wreck.SendMessage("TakeDamage", 10f);
		Run("frames 10");
		Assert.All(wreck.GetComponent<TransferMotion>().transferThis, plate => Assert.True(plate.rigidbody.velocity.y > 0f));
	}

	// F3: a low quality setting strips the camera's effects, drops detail and thins the particles.
	[Fact]
	public void LowQualityStripsEffectsAndThinsParticles()
	{
		QualitySettings.lodBias = 0.3f;
		Load("Tutorial");
		Run("frames 3");
		GameObject cam = GameObject.FindGameObjectWithTag("Game Camera");
		Assert.False(cam.GetComponent<DepthOfFieldScatter>().enabled || cam.GetComponent<FastBloom>().enabled || cam.GetComponent<AntialiasingAsPostEffect>().enabled);
		Assert.True(cam.GetComponent<AmplifyColorEffect>().enabled);
		Assert.True(Gone("Detail Rocks"));
		Assert.True(Gone("Water"));
		Assert.Equal(10f, Get("!PlayerShip/Exhaust").particleSystem.emissionRate);
		ParticleSystem blast = Spawn("Big Explosion", Vector3.zero).particleSystem;
		Assert.Equal(2.5f, blast.emissionRate);
		Assert.Equal(4, blast.particleCount);
	}

	// F3: the scene light sets a dark grey ambient light; slow renders shrink the point lights, soften the shadows down to
	// none at 8 ms, harden them, drop antialiasing and thin the blasts.
	[Fact]
	public void SlowRendersShrinkLightsHardenShadowsAndThinBlasts()
	{
		Flying();
		Assert.Equal(new Color(0.2f, 0.2f, 0.2f, 1f), RenderSettings.ambientLight);
		Light glow = Get("!PlayerShip/Gun Glow").light, sun = Get("Scene Light").light;
		GameCamera.RenderTime = 0.006f;
		Run("frames 1");
		Assert.Equal(1.5f, glow.range, 3);
		Assert.Equal(LightShadows.Soft, sun.shadows);
		Assert.Equal(2.31f * 0.4f, sun.shadowSoftness, 3);
		GameCamera.RenderTime = 0.009f;
		Run("frames 1");
		Assert.Equal(LightShadows.Soft, sun.shadows);
		Assert.Equal(0f, sun.shadowSoftness, 3);
		Assert.False(GameObject.FindGameObjectWithTag("Game Camera").GetComponent<AntialiasingAsPostEffect>().enabled);
		GameCamera.RenderTime = 0.02f;
		Run("frames 1");
		Assert.Equal(0f, glow.range);
		Assert.Equal(LightShadows.Hard, sun.shadows);
		GameCamera.RenderTime = 0.02f;
		Transform blast = Spawn("Big Explosion", Vector3.zero);
		Assert.False(blast.Find("Sparks").gameObject.activeSelf);
		Assert.Equal(0.5f, blast.particleSystem.emissionRate, 3);
		Run("frames 2");
		Assert.Equal(3f, glow.range);
	}

	// F3: a hit shakes the game camera, which then settles.
	[Fact]
	public void HitsShakeTheCameraForASecond()
	{
		Flying();
		Transform cam = GameObject.FindGameObjectWithTag("Game Camera").transform;
		Quaternion still = cam.rotation;
		Get("!PlayerShip").SendMessage("TakeDamage", 30f);
		Run("frames 1");
		Assert.NotEqual(still.x, cam.rotation.x);
		Run("frames 60");
		Assert.Equal(still.x, cam.rotation.x);
	}

	// F4: at Start the level drops what the difficulty leaves out and switches on its lamps, sign and materials.
	[Fact]
	public void SceneTogglesActAtStart()
	{
		Load("Tutorial");
		Run("frames 1");
		Assert.True(Gone("Hard Barrier"));
		Assert.True(Get("Sign").renderer.enabled);
		Assert.Equal(3100, Get("Glass").renderer.sharedMaterial.renderQueue);
		Assert.Equal(new[] { "Hull0 (Instance)", "Panel Grime" }, Get("Hull Panels/Panel0").renderer.materials.Select(m => m.name));
		Assert.Equal(new[] { "Hull1 (Instance)", "Panel Grime" }, Get("Hull Panels/Panel1").renderer.materials.Select(m => m.name));
		Assert.True(Gone("Lamp Row/Lamp0"));
		Run("frames 4");
		Assert.False(Gone("Lamp Row/Lamp0") || Gone("Lamp Row/Lamp1"));
	}

	// F5: the warning light pulses, the broken lamp flickers and the gun glows with its heat.
	[Fact]
	public void LightsPulseFlickerAndGlowWithGunHeat()
	{
		Flying();
		Run("hold Fire1", "frames 200");
		Assert.Equal((Ship.gunHeat - 1.5f) * 6.667f, Get("!PlayerShip/Gun Glow").light.intensity, 3);
		Light pulse = Get("Warning Light").light, lamp = Get("Broken Lamp").light;
		var pulses = new System.Collections.Generic.List<float>();
		var flickers = new System.Collections.Generic.HashSet<float>();
		for (int i = 0; i < 120; i++)
		{
			Run("frames 1");
			pulses.Add(pulse.intensity);
			flickers.Add(lamp.intensity);
		}
		Assert.True(pulses.Min() <= 0f && pulses.Max() == 2f);
		Assert.True(flickers.Count > 5 && flickers.All(v => v >= 0f && v < 1.5f));
	}

	// F5: the Brute's LaserGlow lights while it fires and goes dark after.
	[Fact]
	public void BruteGlowsWhileItsLaserFires()
	{
		Flying(Level1);
		Brute brute = Find<Brute>();
		Light glow = brute.transform.Find("Laser Glow").light;
		bool lit = false, darkAfter = false;
		for (int i = 0; i < 150 && !darkAfter; i++)
		{
			Run("frames 1");
			lit |= brute.isShooting && glow.intensity >= 1.3f;
			darkAfter = lit && !brute.isShooting && glow.intensity <= 0f;
		}
		Assert.True(darkAfter);
	}

	// F6: the fan turns, the belt scrolls, the exhaust grows with the boost, the shadow turns with the ship and the vent plays once in view.
	[Fact]
	public void MotionAndVisualLoopsFollowTimeAndBoost()
	{
		Flying();
		Assert.Equal(Time.time * 90f % 360f, Get("Fan").transform.rotation.eulerAngles.z, 0.01f);
		Material belt = Get("Conveyor").renderer.materials[0];
		Assert.Equal(new Vector2(Time.time * 0.5f, 0f), belt.GetTextureOffset("_MainTex"));
		Assert.Equal(belt.GetTextureOffset("_MainTex"), belt.GetTextureOffset("_BumpMap"));
		ParticleSystem exhaust = Get("!PlayerShip/Exhaust").particleSystem, vent = Get("Steam Vent").particleSystem;
		Assert.Equal(0.98f, exhaust.startSize);
		Run("hold Boost", "frames 30");
		Assert.Equal(2f, exhaust.startSize);
		Assert.True(Get("Main Position/Speed Dust").particleSystem.emissionRate > 10f);
		Run("release Boost", "axis Vertical 1", "frames 10");
		Assert.Equal(Get("!PlayerShip").transform.rotation, Get("Main Position/Ship Shadow").transform.rotation);
		Assert.False(vent.isPlaying);
		Run("axis Vertical 0");
		for (int i = 0; i < 200 && Get("Steam Vent").transform.position.x - MainPosition.myTransform.position.x >= 18f; i++) Run("frames 10");
		Assert.True(vent.isPlaying);
	}

	// F7: the cache pre-spawns one instance into each preloaded scene pool, colliders off for a frame; the debug overlay
	// counts slow frames and shows the render time.
	[Fact]
	public void DebugOverlayCountsSlowFramesAndCachePreSpawns()
	{
		Load("Tutorial");
		Run("frames 1");
		SpawnPool bullets = PoolManager.Pools["Bullet1"];
		Transform copy = bullets.transform.GetChild(1);
		Assert.Equal(1, bullets.Count);
		Assert.Equal(-10f, copy.position.z, 1);
		Assert.False(copy.collider.enabled);
		Run("frames 1");
		Assert.True(copy.collider.enabled);
		Assert.True(Gone("Cache"));
		Run("frames 598", "hold Fire1", "frames 10", "release Fire1");
		Time.timeScale = 1.2f;
		Run("frames 5");
		Assert.Equal(new[] { "!: 4", "R0" }, GUI.Drawn);
	}

	// F8: pausing fades the level's music out on real time; resuming brings it back.
	[Fact]
	public void MusicFadesOnPauseAndReturnsOnResume()
	{
		Flying();
		AudioSource music = Get("Music").audio;
		Run("press Back", "frames 20");
		Assert.Equal(0.001f, Time.timeScale);
		Assert.InRange(music.volume, 0.4f, 0.7f);
		Run("frames 30");
		Assert.Equal(0f, music.volume);
		Run("press Select");
		Assert.Equal(1f, music.volume);
		Assert.True(music.isPlaying);
	}

	// F8: the hangar's Back fades its loop before "Start" loads; the map's launch fades both of its layers before the level loads;
	// the next scene's music starts at full volume with the listener turned back up.
	[Theory]
	[InlineData("Menu", "frames 120", "press Back")]
	[InlineData("Map", "frames 130", "press Select", "frames 70", "press Select", "press Select")]
	public void MusicIsSilentWhenTheSceneChanges(string scene, params string[] commands)
	{
		Load(scene);
		Run(commands);
		AudioSource[] music = Get("Music").GetComponentsInChildren<AudioSource>();
		float loudest = 1f;
		for (int i = 0; i < 600 && Application.loadedLevelName == scene; i++)
		{
			loudest = music.Max(m => m.volume);
			Run("frames 1");
		}
		Assert.NotEqual(scene, Application.loadedLevelName);
		Assert.Equal(0f, loudest);
		Run("frames 120");
		Assert.Equal(1f, Get("Music").audio.volume);
		Assert.Equal(1f, AudioListener.volume);
	}
}

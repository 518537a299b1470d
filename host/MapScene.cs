// Builder of the "Map" scene (world map): Map with its camera clips, eleven locations, fourteen lines, star rows and sounds, the map's music and the camera-test object.
using System;
using System.Linq;
using UnityEngine;

public static class MapScene
{
	// Where each world sits; the edge moves of Map (right, left, up, down) follow this layout.
	static readonly Vector3[] Places =
	{
		new Vector3(0, 0, 0), new Vector3(0, 20, 0), new Vector3(20, 0, 0), new Vector3(20, 20, 0), new Vector3(40, 0, 0), new Vector3(20, 40, 0),
		new Vector3(60, 10, 0), new Vector3(60, 40, 0), new Vector3(80, 10, 0), new Vector3(80, 40, 0), new Vector3(40, 20, 0),
	};

	public static void Build()
	{
		var music = new GameObject("Music").AddComponent<Music>();
		music.normalLayer = Sound(music.gameObject, "Map Music", 120f);
		music.intenseLayer = Sound(music.gameObject, "Map Music Intense", 120f);
		music.normalLayer.loop = music.intenseLayer.loop = true;

		var testing = new GameObject("MapCameraTesting");
		Clips(testing.AddComponent<Animation>(), "Zoom to 1", "Zoom to 2", "Zoom from 1 to 2");
		testing.AddComponent<MapCameraTesting>();

		var map = new GameObject("Map").AddComponent<Map>();
		map.MapCamera = new GameObject("MapCamera");
		// One zoom clip per world, in world order.
		Clips(map.MapCamera.AddComponent<Animation>(), new[] { "Terradomus", "Katora", "Debris Field", "Eremos", "Telma", "Nimbulos", "Glacia", "Plousia", "Magmir", "Zirgonia", "Black Hole" }.Select(w => "Zoom " + w).ToArray());
		map.locations = Places.Select((p, i) =>
		{
			var location = new GameObject("Location" + i);
			location.transform.position = p;
			if (i < 10) Clips(location.AddComponent<Animation>(), "Select Scale");
			return location;
		}).ToArray();
		map.lineRenderers = Many<LineRenderer>(map.gameObject, "Line", 14);
		map.myAudio = new[] { Sound(map.gameObject, "Whoosh", 1.5f), Sound(map.gameObject, "Cursor", 0.2f), Sound(map.gameObject, "Confirm", 0.5f), Sound(map.gameObject, "Denied", 0.5f) };

		map.level1Star = Many<UISprite>(map.gameObject, "Level1Star", 3);
		map.level2Star = Many<UISprite>(map.gameObject, "Level2Star", 3);
		map.level3Star = Many<UISprite>(map.gameObject, "Level3Star", 3);
		map.level4Star = Many<UISprite>(map.gameObject, "Level4Star", 3);
		map.level5Star = Many<UISprite>(map.gameObject, "Level5Star", 3);
		map.Level1TotalStar = Many<UILabel>(map.gameObject, "Level1TotalStar", 2);
		map.Level2TotalStar = Many<UILabel>(map.gameObject, "Level2TotalStar", 2);
		map.Level3TotalStar = Many<UILabel>(map.gameObject, "Level3TotalStar", 2);
		map.Level4TotalStar = Many<UILabel>(map.gameObject, "Level4TotalStar", 2);
		map.Level5TotalStar = Many<UILabel>(map.gameObject, "Level5TotalStar", 2);
		map.starsNeededLabel = Many<UILabel>(map.gameObject, "StarsNeeded", 5);
		map.starsNeededStaticLabel = Many<UILabel>(map.gameObject, "StarsNeededStatic", 5);
		map.newLevel = Many<UISprite>(map.gameObject, "NewLevel", 5);
		map.MapNewSprite = Many<UISprite>(map.gameObject, "MapNew", 11);
		map.MapNewTween = Many<UITweener>(map.gameObject, "MapNewTween", 11);
		foreach (UITweener tween in map.MapNewTween) tween.enabled = false;

		// Stars to unlock: 7 more per world, 2 more per level. Every level holds the same generic layout, so one pair of
		// scores serves all. On "Low scoring potential" a run that only holds fire at y 0 scores about 75 (1 star);
		// one that boosts through the coins at the top multiplier about 200, one that also downs the Brute about 290 (3 stars).
		const int Star2 = 80, Star3 = 160;
		map.StarsNeededLevel1 = Worlds(w => 7 * w);
		map.StarsNeededLevel2 = Worlds(w => 7 * w + 2);
		map.StarsNeededLevel3 = Worlds(w => 7 * w + 4);
		map.StarsNeededLevel4 = Worlds(w => 7 * w + 6);
		map.StarsNeededLevel5 = Worlds(w => 7 * w + 8);
		map.ScoreNeededLevel1Star2World = Worlds(w => Star2);
		map.ScoreNeededLevel1Star3World = Worlds(w => Star3);
		map.ScoreNeededLevel2Star2World = Worlds(w => Star2);
		map.ScoreNeededLevel2Star3World = Worlds(w => Star3);
		map.ScoreNeededLevel3Star2World = Worlds(w => Star2);
		map.ScoreNeededLevel3Star3World = Worlds(w => Star3);
		map.ScoreNeededLevel4Star2World = Worlds(w => Star2);
		map.ScoreNeededLevel4Star3World = Worlds(w => Star3);
		map.ScoreNeededLevel5Star2World = Worlds(w => Star2);
		map.ScoreNeededLevel5Star3World = Worlds(w => Star3);
	}

	static int[] Worlds(Func<int, int> value) { return Enumerable.Range(0, 11).Select(value).ToArray(); }

	static T[] Many<T>(GameObject parent, string name, int count) where T : Component
	{
		return Enumerable.Range(0, count).Select(i => Builders.Child(parent, name + i).AddComponent<T>()).ToArray();
	}

	static AudioSource Sound(GameObject parent, string name, float length)
	{
		var source = Builders.Child(parent, name).AddComponent<AudioSource>();
		source.playOnAwake = false;
		source.clip = Builders.Clip(name, length);
		return source;
	}

	/// <summary>One-second clips that wait to be played.</summary>
	static void Clips(Animation animation, params string[] names)
	{
		animation.playAutomatically = false;
		foreach (string name in names) animation.AddClip(new AnimationClip { name = name, length = 1f }, name);
	}
}

// Small helpers the scene builders share.
using PathologicalGames;
using UnityEngine;

public static class Builders
{
	public static GameObject Child(GameObject parent, string name)
	{
		var go = new GameObject(name);
		go.transform.SetParent(parent.transform, false);
		return go;
	}

	/// <summary>A child placed at a local position.</summary>
	public static GameObject Child(GameObject parent, string name, Vector3 at)
	{
		GameObject go = Child(parent, name);
		go.transform.localPosition = at;
		return go;
	}

	/// <summary>A scene object moved by a rigidbody without gravity.</summary>
	public static GameObject Body(string name, float drag = 0f)
	{
		var go = new GameObject(name);
		Rigidbody body = go.AddComponent<Rigidbody>();
		body.useGravity = false;
		body.drag = drag;
		return go;
	}

	/// <summary>A trigger box on the level's Trigger layer, which only the ship sets off.</summary>
	public static GameObject Trigger(GameObject go, Vector3 size)
	{
		go.layer = LevelLayers.Trigger;
		var box = go.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = size;
		return go;
	}

	/// <summary>An NGUI input with its label as a child.</summary>
	public static UIInput Input(GameObject parent, string name)
	{
		var input = Child(parent, name + "Input").AddComponent<UIInput>();
		input.label = Child(input.gameObject, name + "Label").AddComponent<UILabel>();
		return input;
	}

	/// <summary>A scene pool (registered under its object's name) as a child of the pools' object.</summary>
	/// <summary>A scene pool; one under a level's "Spawn Pool" is preloaded, as the game's are, with an inactive copy of
	/// its prefab (Cache pre-spawns from it).</summary>
	public static void Pool(GameObject pools, string name, GameObject prefab = null)
	{
		GameObject pool = Child(pools, name);
		pool.AddComponent<SpawnPool>();
		if (prefab == null) return;
		var copy = (GameObject)UnityEngine.Object.Instantiate(prefab);
		copy.name = prefab.name;
		copy.SetActive(false);
		copy.transform.SetParent(pool.transform, false);
	}

	public static AudioClip Clip(string name, float length) { return new AudioClip { name = name, length = length }; }

	/// <summary>The scene's music: a looping clip that MusicGeneralFadeLoop fades in and out.</summary>
	public static void Music(string clip)
	{
		var music = new GameObject("Music");
		AudioSource source = music.AddComponent<AudioSource>();
		source.clip = Clip(clip, 120f);
		source.loop = true;
		music.AddComponent<MusicGeneralFadeLoop>();
	}
}

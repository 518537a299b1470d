// Stand-in for Unity's audio, animation, particle, rendering, light and camera components: plain state that
// moves with time, nothing drawn or heard.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		/// <summary>Length in seconds; a blank placeholder clip lasts one second.</summary>
		public float length = 1f;
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool playOnAwake = true;
		[NonSerialized] bool playing;
		[NonSerialized] float playTime;

		public float time { get { return playTime; } set { playTime = value; } }
		public bool isPlaying { get { return playing; } }
		public void Play()
		{
			if (clip == null) return;
			playing = true;
			playTime = 0f;
		}
		public void Stop() { playing = false; playTime = 0f; }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { PlayClipAtPoint(clip, position, 1f); }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
		{
			if (clip == null) return;
			var go = new GameObject("One shot audio");
			go.transform.position = position;
			AudioSource s = go.AddComponent<AudioSource>();
			s.clip = clip; s.volume = volume;
			s.Play();
			Object.Destroy(go, clip.length);
		}

		internal override bool NeedsEngineUpdate { get { return true; } }
		internal override void OnEngineEnable() { if (playOnAwake && enabled) Play(); }
		internal override void OnEngineDisable() { playing = false; }
		internal override void EngineUpdate(float dt)
		{
			if (!playing || !enabled) return;
			playTime += Engine.FrameTime * Math.Abs(pitch);
			if (playTime >= clip.length)
			{
				if (loop) playTime -= clip.length;
				else Stop();
			}
		}
	}

	public enum WrapMode { Default = 0, Loop = 2, PingPong = 4, ClampForever = 8 }

	public sealed class AnimationClip : Object
	{
		public float length = 1f;
		public WrapMode wrapMode = WrapMode.Default;
	}

	public sealed class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float time;
		public float speed = 1f;
		public bool enabled;
		public WrapMode wrapMode;
		public float length { get { return clip != null ? clip.length : 0f; } }
	}

	public sealed class Animation : Behaviour, IEnumerable
	{
		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode = WrapMode.Default;
		[NonSerialized] internal List<AnimationState> states = new List<AnimationState>();

		public void AddClip(AnimationClip c, string newName)
		{
			states.RemoveAll(s => s.name == newName);
			states.Add(new AnimationState { name = newName, clip = c, wrapMode = c.wrapMode });
			if (clip == null) clip = c;
		}
		public AnimationState this[string n] { get { return states.FirstOrDefault(s => s.name == n); } }
		public IEnumerator GetEnumerator() { return states.ToArray().GetEnumerator(); }
		public bool isPlaying { get { return states.Any(s => s.enabled); } }
		public bool IsPlaying(string n) { AnimationState s = this[n]; return s != null && s.enabled; }

		public bool Play() { return clip != null && Play(DefaultStateName()); }
		public bool Play(string n)
		{
			AnimationState s = this[n];
			if (s == null) { Debug.LogWarning("The animation state " + n + " could not be played because it couldn't be found!"); return false; }
			foreach (AnimationState o in states) if (o != s) { o.enabled = false; o.time = 0f; }
			s.enabled = true;
			return true;
		}
		/// <summary>
		/// No blending happens: the named state starts at once and every other state stops and
		/// rewinds, where Unity fades them over fadeLength seconds.
		/// </summary>
		public void CrossFade(string n, float fadeLength) { Play(n); }
		public void Stop() { foreach (AnimationState s in states) { s.enabled = false; s.time = 0f; } }
		string DefaultStateName()
		{
			AnimationState s = states.FirstOrDefault(x => x.clip == clip);
			return s != null ? s.name : clip.name;
		}

		internal override bool NeedsEngineUpdate { get { return true; } }
		internal override void OnEngineEnable() { if (playAutomatically && clip != null && enabled) Play(); }
		internal override void EngineUpdate(float dt)
		{
			if (!enabled) return;
			foreach (AnimationState s in states)
			{
				if (!s.enabled) continue;
				s.time += s.speed * dt;
				WrapMode mode = s.wrapMode == WrapMode.Default ? wrapMode : s.wrapMode;
				// A looping state's time is wrapped back into the clip's length here, where Unity
				// lets AnimationState.time keep growing past it.
				if (mode == WrapMode.Loop && s.length > 0f) { s.time = Mathf.Repeat(s.time, s.length); continue; }
				if (mode == WrapMode.ClampForever) { s.time = Mathf.Clamp(s.time, 0f, s.length); continue; }
				// PingPong turns round by flipping the sign of the state's speed, so speed reads
				// negative on the way back; Unity leaves speed as it was set.
				if (mode == WrapMode.PingPong && s.length > 0f) { if (s.time >= s.length || s.time <= 0f) s.speed = -s.speed; continue; }
				if ((s.speed >= 0f && s.time >= s.length) || (s.speed < 0f && s.time <= 0f)) { s.enabled = false; s.time = 0f; }
			}
		}
		internal override void CopyStateTo(Component copy)
		{
			var a = (Animation)copy;
			foreach (AnimationState s in states)
				a.states.Add(new AnimationState { name = s.name, clip = s.clip, speed = s.speed, wrapMode = s.wrapMode });
		}
	}

	public sealed class ParticleSystem : Component
	{
		public float duration = 5f;
		public bool loop = true;
		public bool playOnAwake = true;
		public float emissionRate = 10f;
		public bool enableEmission = true;
		public float startSize = 1f;
		public float startLifetime = 5f;
		[NonSerialized] bool playing;
		[NonSerialized] float playTime;
		[NonSerialized] float emitCarry;
		[NonSerialized] readonly List<KeyValuePair<float, int>> alive = new List<KeyValuePair<float, int>>();
		[NonSerialized] float clock;

		public float time { get { return playTime; } set { playTime = value; } }
		public bool isPlaying { get { return playing; } }
		public bool isStopped { get { return !playing && particleCount == 0; } }
		public int particleCount { get { return alive.Sum(p => p.Value); } }
		public void Play() { if (!playing) { playing = true; playTime = 0f; } }
		public void Stop() { playing = false; }
		public void Clear() { alive.Clear(); emitCarry = 0f; }
		public void Emit(int count) { if (count > 0) alive.Add(new KeyValuePair<float, int>(clock + startLifetime, count)); }
		public void Simulate(float t) { Advance(t); }
		public bool IsAlive() { return playing || particleCount > 0; }

		void Advance(float dt)
		{
			clock += dt;
			alive.RemoveAll(p => p.Key <= clock);
			if (!playing) return;
			playTime += dt;
			if (enableEmission)
			{
				emitCarry += emissionRate * dt;
				int n = (int)emitCarry;
				emitCarry -= n;
				Emit(n);
			}
			if (!loop && playTime >= duration) playing = false;
			else if (loop && playTime >= duration) playTime -= duration;
		}

		internal override bool NeedsEngineUpdate { get { return true; } }
		internal override void OnEngineEnable() { if (playOnAwake) Play(); }
		internal override void EngineUpdate(float dt) { Advance(dt); }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public int renderQueue = 2000;
		[NonSerialized] readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		[NonSerialized] readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		[NonSerialized] readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		public Material() { }
		public Material(Material source)
		{
			name = source.name; color = source.color; renderQueue = source.renderQueue;
			foreach (var p in source.offsets) offsets[p.Key] = p.Value;
			foreach (var p in source.colors) colors[p.Key] = p.Value;
			foreach (var p in source.floats) floats[p.Key] = p.Value;
		}
		public void SetTextureOffset(string property, Vector2 offset) { offsets[property] = offset; }
		public Vector2 GetTextureOffset(string property) { Vector2 v; return offsets.TryGetValue(property, out v) ? v : Vector2.zero; }
		public void SetColor(string property, Color c) { if (property == "_Color") color = c; colors[property] = c; }
		public void SetFloat(string property, float v) { floats[property] = v; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] sharedMaterials = new Material[0];
		[NonSerialized] bool instanced;

		public Material sharedMaterial
		{
			get { return sharedMaterials.Length > 0 ? sharedMaterials[0] : null; }
			set { if (sharedMaterials.Length == 0) sharedMaterials = new Material[1]; sharedMaterials[0] = value; instanced = false; }
		}
		// Like Unity, the first read of material(s) gives this renderer its own copies.
		public Material[] materials
		{
			get
			{
				if (!instanced)
				{
					sharedMaterials = sharedMaterials.Select(m => m == null ? null : new Material(m) { name = m.name + " (Instance)" }).ToArray();
					instanced = true;
				}
				return sharedMaterials;
			}
			// Unity copies the array given, so the caller may reuse it for another renderer.
			set { sharedMaterials = (Material[])value.Clone(); instanced = true; }
		}
		public Material material
		{
			get
			{
				if (sharedMaterials.Length == 0) { sharedMaterials = new[] { new Material { name = "Default-Material" } }; instanced = true; }
				return materials[0];
			}
			set { if (sharedMaterials.Length == 0) sharedMaterials = new Material[1]; sharedMaterials[0] = value; instanced = true; }
		}
	}

	public sealed class MeshRenderer : Renderer { }
	public sealed class ParticleSystemRenderer : Renderer { }

	public sealed class LineRenderer : Renderer
	{
		public bool useWorldSpace = true;
		[NonSerialized] public Vector3[] positions = new Vector3[2];
		[NonSerialized] public float startWidth = 1f, endWidth = 1f;
		[NonSerialized] public Color startColor = Color.white, endColor = Color.white;
		public void SetVertexCount(int count) { Array.Resize(ref positions, count); }
		/// <summary>
		/// An index past the end grows the position array here; Unity rejects such an index with an
		/// error and keeps the vertex count.
		/// </summary>
		public void SetPosition(int index, Vector3 position) { if (index >= positions.Length) SetVertexCount(index + 1); positions[index] = position; }
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
		public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
	}

	public enum LightShadows { None = 0, Hard = 1, Soft = 2 }
	public enum LightType { Directional = 1, Point = 2 }

	public sealed class Light : Behaviour
	{
		public LightType type = LightType.Point;
		public float intensity = 1f;
		public float range = 10f;
		public LightShadows shadows = LightShadows.None;
		public float shadowStrength = 1f;
		public float shadowSoftness = 4f;
		public float shadowSoftnessFade = 1f;
	}

	public enum CameraClearFlags { Skybox = 1, Nothing = 4 }

	public sealed class Camera : Behaviour
	{
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		internal override bool NeedsEngineUpdate { get { return true; } }
	}

	public sealed class LensFlare : Behaviour
	{
		public float brightness = 1f;
	}

	public sealed class GUITexture : Behaviour
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
	}
}

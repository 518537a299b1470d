// Stand-in for Unity's static services: Time, Input, Application, PlayerPrefs, Debug, Screen, quality and render settings, GUI.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		internal static float frameDelta;
		internal static bool inFixedStep;
		internal static float levelLoadTime;
		internal static float unscaledTime;
		public static float time { get; internal set; }
		public static float fixedTime { get; internal set; }
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1f;
		public static int frameCount { get; internal set; }
		public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : frameDelta; } }
		/// <summary>
		/// Gives the raw frame delta with no smoothing, where Unity averages it over recent frames.
		/// </summary>
		public static float smoothDeltaTime { get { return frameDelta; } }
		public static float unscaledDeltaTime { get { return Engine.FrameTime; } }
		public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
		public static float realtimeSinceStartup { get { return unscaledTime; } }
		internal static void ResetClock()
		{
			time = fixedTime = levelLoadTime = unscaledTime = frameDelta = 0f;
			frameCount = 0; timeScale = 1f; fixedDeltaTime = 0.02f;
		}
	}

	public enum KeyCode { Tab = 9, Pause = 19, Escape = 27, Space = 32, P = 112 }

	/// <summary>Input state that the host sets (buttons, axes, keys, typed text); the scripts read it.</summary>
	public static class Input
	{
		static readonly HashSet<string> buttons = new HashSet<string>();
		static readonly HashSet<string> keys = new HashSet<string>();
		static HashSet<string> keysBefore = new HashSet<string>();
		static readonly HashSet<string> keysDown = new HashSet<string>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static string typed = "";
		public static string inputString { get; private set; } = "";

		public static void SetButton(string name, bool held) { if (held) buttons.Add(name); else buttons.Remove(name); }
		public static void SetAxis(string name, float value) { axes[name] = value; }
		public static void SetKey(string name, bool held) { name = name.ToLowerInvariant(); if (held) keys.Add(name); else keys.Remove(name); }
		public static void Type(string text) { typed += text; }

		internal static void BeginFrame()
		{
			keysDown.Clear();
			foreach (string k in keys) if (!keysBefore.Contains(k)) keysDown.Add(k);
			inputString = typed;
			typed = "";
		}
		internal static void EndFrame()
		{
			keysBefore = new HashSet<string>(keys);
		}
		internal static void ResetAll()
		{
			buttons.Clear(); keys.Clear(); keysBefore.Clear(); keysDown.Clear(); axes.Clear();
			typed = ""; inputString = "";
		}

		static string KeyName(KeyCode k) { return k.ToString().ToLowerInvariant(); }
		public static bool GetButton(string name) { return buttons.Contains(name); }
		/// <summary>
		/// An axis that was never set gives 0 here, where Unity throws for an axis that is not
		/// defined in its input settings.
		/// </summary>
		public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0f; }
		public static bool GetKey(KeyCode key) { return keys.Contains(KeyName(key)); }
		/// <summary>
		/// Any name is accepted and matched in lower case, where Unity throws for a name that is
		/// not a known key.
		/// </summary>
		public static bool GetKey(string name) { return keys.Contains(name.ToLowerInvariant()); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(KeyName(key)); }
		public static bool GetKeyDown(string name) { return keysDown.Contains(name.ToLowerInvariant()); }
		public static bool anyKey { get { return buttons.Count > 0 || keys.Count > 0; } }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static void LoadLevel(string name) { Engine.RequestLoad(name); }
		public static void Quit() { Engine.QuitRequested = true; }

		/// <summary>The data folder: environment variable GAME_DATA, default ./data.</summary>
		public static string DataFolder
		{
			get
			{
				string d = Environment.GetEnvironmentVariable("GAME_DATA");
				return Path.GetFullPath(string.IsNullOrEmpty(d) ? "data" : d);
			}
		}
		public static string dataPath
		{
			get
			{
				string p = Path.Combine(DataFolder, "Assets");
				Directory.CreateDirectory(p);
				return p;
			}
		}
	}

	public static class PlayerPrefs
	{
		static string FilePath { get { return Path.Combine(Application.DataFolder, "PlayerPrefs.txt"); } }

		static Dictionary<string, string> Read()
		{
			var d = new Dictionary<string, string>();
			if (!File.Exists(FilePath)) return d;
			foreach (string line in File.ReadAllLines(FilePath))
			{
				int i = line.IndexOf('\t');
				if (i > 0) d[Unescape(line.Substring(0, i))] = Unescape(line.Substring(i + 1));
			}
			return d;
		}
		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }
		static string Unescape(string s) { return s.Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\"); }

		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { string v; return Read().TryGetValue(key, out v) ? v : defaultValue; }
		/// <summary>
		/// Each call rewrites the whole file at once, where Unity keeps changes in memory until
		/// PlayerPrefs.Save or quitting.
		/// </summary>
		public static void SetString(string key, string value)
		{
			Dictionary<string, string> d = Read();
			d[key] = value ?? "";
			Directory.CreateDirectory(Application.DataFolder);
			File.WriteAllLines(FilePath, d.Select(p => Escape(p.Key) + "\t" + Escape(p.Value)));
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}

	public static class Screen
	{
		/// <summary>
		/// These sizes are fixed and follow no window, unlike Unity, which reports the current
		/// screen or window size.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
	}

	public static class QualitySettings
	{
		public static float lodBias = 1f;
		public static float shadowDistance = 150f;
	}

	public static class RenderSettings
	{
		public static Color ambientLight = new Color(0.2f, 0.2f, 0.2f, 1f);
	}

	public static class SystemInfo
	{
		public static string graphicsDeviceVersion = "OpenGL 2.1 (stand-in, nothing is drawn)";
	}

	public class Shader : Object
	{
		public static int globalMaximumLOD = int.MaxValue;
	}

	public static class GUI
	{
		/// <summary>The boxes drawn by OnGUI this frame, as "text" (nothing is rendered).</summary>
		public static readonly List<string> Drawn = new List<string>();
		/// <summary>The frame they were drawn in.</summary>
		public static int frame = -1;
		public static void Box(Rect position, string text)
		{
			if (frame != Time.frameCount) { Drawn.Clear(); frame = Time.frameCount; }
			Drawn.Add(text);
		}
	}
}

// Shared test set-up: a fresh data folder, game statics as at process start, a closed service port, a scene loaded by the host.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	protected readonly string DataFolder;

	protected GameTest()
	{
		DataFolder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(DataFolder);
		Environment.SetEnvironmentVariable("GAME_DATA", DataFolder);
		Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:" + FreePort());
		ResetStatics();
	}

	/// <summary>Runs every static initializer of the game and the plugins again: each test starts as a new process would.</summary>
	public static void ResetStatics()
	{
		foreach (Assembly a in new[] { typeof(StartScreen).Assembly, typeof(UILabel).Assembly })
			foreach (Type t in a.GetTypes().Where(t => t.TypeInitializer != null && !t.IsGenericTypeDefinition))
				t.TypeInitializer.Invoke(null, null);
		QualitySettings.lodBias = 1f;
		AudioListener.volume = 1f;
	}

	public static int FreePort()
	{
		var l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	protected static void Load(string scene) { Host.Boot(scene); }
	protected static string Run(params string[] commands) { return string.Concat(commands.Select(Host.Run)); }
	protected static T Find<T>() where T : UnityEngine.Object { return (T)UnityEngine.Object.FindObjectOfType(typeof(T)); }

	public virtual void Dispose()
	{
		Engine.Reset();
		try { Directory.Delete(DataFolder, true); } catch (IOException) { }
	}
}

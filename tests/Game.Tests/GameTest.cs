// Shared test set-up: a fresh data folder, game statics as at process start, a closed service port (or the services
// on demand), a scene loaded by the host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	protected readonly string DataFolder;
	/// <summary>The game's web services, once Serve has started them.</summary>
	protected GameServer.Server server;

	protected GameTest()
	{
		DataFolder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(DataFolder);
		Environment.SetEnvironmentVariable("GAME_DATA", DataFolder);
		Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:" + FreePort());
		ResetStatics();
	}

	/// <summary>Clears the statics of the game, the plugins and the engine and runs their initializers again (from IL: .NET runs a
	/// type initializer only once through reflection), so each test starts as a new process would.</summary>
	public static void ResetStatics()
	{
		foreach (Assembly a in new[] { typeof(StartScreen).Assembly, typeof(UILabel).Assembly, typeof(Engine).Assembly })
			foreach (Type t in a.GetTypes().Where(t => !t.IsGenericTypeDefinition))
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
				if (t.TypeInitializer == null) continue;
				var init = new DynamicMethod("Init" + t.Name, null, Type.EmptyTypes, typeof(GameTest).Module, true);
				ILGenerator il = init.GetILGenerator();
				il.Emit(OpCodes.Call, t.TypeInitializer);
				il.Emit(OpCodes.Ret);
				((Action)init.CreateDelegate(typeof(Action)))();
			}
	}

	public static int FreePort()
	{
		var l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	/// <summary>Runs the game's web services in-process, with bob/hunter's account, and points GAME_SERVER at them.</summary>
	protected void Serve()
	{
		int port = FreePort();
		server = new GameServer.Server(port, new Dictionary<string, string> { { "bob", "hunter" } });
		server.Start();
		Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:" + port);
		// One reply first, so that the first request's set-up in this process (WWW counts its real time) is not the game's.
		new WWW("http://127.0.0.1:" + port + "/", null);
	}

	protected static void Load(string scene) { Host.Boot(scene); }
	protected static string Run(params string[] commands) { return string.Concat(commands.Select(Host.Run)); }
	protected static T Find<T>() where T : UnityEngine.Object { return (T)UnityEngine.Object.FindObjectOfType(typeof(T)); }

	public virtual void Dispose()
	{
		if (server != null) server.Stop();
		Engine.Reset();
		try { Directory.Delete(DataFolder, true); } catch (IOException) { }
	}
}

// Stand-in for the game's web servers' start: parses --port N and --user NAME:PASSWORD, runs GameServer.Server until stopped.
using System;
using System.Collections.Generic;
using System.Threading;

namespace GameServer
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			int port = 8787;
			Dictionary<string, string> accounts = new Dictionary<string, string>();
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == "--port" && i + 1 < args.Length && int.TryParse(args[i + 1], out port)) i++;
				else if (args[i] == "--user" && i + 1 < args.Length && args[i + 1].IndexOf(':') > 0)
				{
					string account = args[++i];
					int colon = account.IndexOf(':');
					accounts[account.Substring(0, colon)] = account.Substring(colon + 1);
				}
				else
				{
					Console.Error.WriteLine("usage: GameServer --port N --user NAME:PASSWORD [--user NAME:PASSWORD ...]");
					return 2;
				}
			}

			Server server = new Server(port, accounts);
			server.Start();
			Console.WriteLine("GameServer listening on http://127.0.0.1:" + port + "/ with " + accounts.Count + " account(s)");

			ManualResetEvent done = new ManualResetEvent(false);
			Console.CancelKeyPress += (s, e) => { e.Cancel = true; done.Set(); };
			AppDomain.CurrentDomain.ProcessExit += (s, e) => done.Set();
			done.WaitOne();
			server.Stop();
			return 0;
		}
	}
}

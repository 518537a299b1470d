// Stand-in for the game's web services: login (passwdv2.php), stats (receive_006.php, test_receive_v3.php), ghost runs (get_run.php), user check (check_user_runs.php), feedback (feedback.php).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;

namespace GameServer
{
	public sealed record FeedbackEntry(string Username, string Text);

	/// <summary>One accepted stats post: the decoded record and the fields the server uses from it.</summary>
	public sealed record StatsRecord(string User, int World, int Level, string TotalTime, string GhostRecording, string Text);

	/// <summary>
	/// HttpListener on http://127.0.0.1:PORT/ that answers every path by its last segment, text/plain.
	/// Everything is kept in memory; requests are served one at a time.
	/// </summary>
	public class Server
	{
		class Run { public string user, time, coords; public int world, level; }

		readonly int port;
		readonly Dictionary<string, string> accounts;
		readonly object gate = new object();
		readonly List<FeedbackEntry> feedback = new List<FeedbackEntry>();
		readonly List<StatsRecord> stats = new List<StatsRecord>();
		readonly List<Run> runs = new List<Run>();
		HttpListener listener;
		Thread thread;

		public Server(int port, IDictionary<string, string> accounts)
		{
			this.port = port;
			this.accounts = new Dictionary<string, string>(accounts);
		}

		public int Port { get { return port; } }
		public IReadOnlyList<FeedbackEntry> Feedback { get { lock (gate) return feedback.ToArray(); } }
		public IReadOnlyList<StatsRecord> StatsRecords { get { lock (gate) return stats.ToArray(); } }

		public void Start()
		{
			listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			thread = new Thread(Listen) { IsBackground = true, Name = "GameServer" };
			thread.Start();
		}

		public void Stop()
		{
			if (listener == null) return;
			listener.Stop();
			listener.Close();
			thread.Join();
			listener = null;
		}

		void Listen()
		{
			while (true)
			{
				HttpListenerContext context;
				try { context = listener.GetContext(); }
				catch (Exception) { return; }
				Serve(context);
			}
		}

		void Serve(HttpListenerContext context)
		{
			int status = 200;
			string reply;
			try
			{
				NameValueCollection fields = ReadFields(context.Request);
				string path = context.Request.Url.AbsolutePath;
				string name = path.Substring(path.LastIndexOf('/') + 1);
				lock (gate)
				{
					switch (name)
					{
						case "passwdv2.php": reply = Login(fields); break;
						case "receive_006.php":
						case "test_receive_v3.php": reply = Stats(fields); break;
						case "get_run.php": reply = GetRun(fields); break;
						case "check_user_runs.php": reply = CheckUser(fields); break;
						case "feedback.php": reply = KeepFeedback(fields); break;
						default: status = 404; reply = "Not Found"; break;
					}
				}
			}
			catch (Exception e) { status = 500; reply = e.Message; }
			try
			{
				byte[] body = Encoding.UTF8.GetBytes(reply);
				context.Response.StatusCode = status;
				context.Response.ContentType = "text/plain; charset=utf-8";
				context.Response.ContentLength64 = body.Length;
				context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
			}
			catch (Exception) { context.Response.Abort(); }
		}

		/// <summary>Query fields, then the url-encoded form body's fields.</summary>
		static NameValueCollection ReadFields(HttpListenerRequest request)
		{
			NameValueCollection fields = HttpUtility.ParseQueryString(request.Url.Query);
			if (request.HasEntityBody)
			{
				using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
					fields.Add(HttpUtility.ParseQueryString(reader.ReadToEnd()));
			}
			return fields;
		}

		// ---- login: contentstring = Base64("name;password;"), hash = first six digits + 5784891; reply digits = same + 5791800 ----
		string Login(NameValueCollection f)
		{
			string content = f["contentstring"] ?? "";
			string digits = Regex.Replace(content, "[^0-9]", "");
			if (digits.Length == 0) return "denied";
			int v = int.Parse(digits.Length > 6 ? digits.Substring(0, 6) : digits, CultureInfo.InvariantCulture);
			if (f["hash"] != (v + 5784891).ToString(CultureInfo.InvariantCulture)) return "denied";
			string text = Decode(content);
			foreach (KeyValuePair<string, string> account in accounts)
				if (text == account.Key + ";" + account.Value + ";") return "OK " + (v + 5791800).ToString(CultureInfo.InvariantCulture);
			return "denied";
		}

		// ---- stats: hash = last six digits of contentstring + 5784891; record "user;version;loc;lvl;total_time;...;died^ghost^..." ----
		string Stats(NameValueCollection f)
		{
			string content = f["contentstring"] ?? "";
			string digits = Regex.Replace(content, "[^0-9]", "");
			if (digits.Length == 0) return "Error: bad hash";
			int v = int.Parse(digits.Length > 6 ? digits.Substring(digits.Length - 6) : digits, CultureInfo.InvariantCulture);
			if (f["hash"] != (v + 5784891).ToString(CultureInfo.InvariantCulture)) return "Error: bad hash";
			string text = Decode(content);
			if (text == null) return "Error: contentstring is not Base64";
			string[] parts = text.Split('^');
			string[] head = parts[0].Split(';');
			int world, level;
			if (parts.Length < 2 || head.Length < 5 || !ParseInt(head[2], out world) || !ParseInt(head[3], out level))
				return "Error: malformed record";

			stats.Add(new StatsRecord(head[0], world, level, head[4], parts[1], text));
			// A run is kept only from a finish (the head's last field, died, is 0) faster than the player's kept one.
			if (head[head.Length - 1] != "0") return "OK";
			Run run = runs.FirstOrDefault(r => r.user == head[0] && r.world == world && r.level == level);
			if (run == null) runs.Add(run = new Run { user = head[0], world = world, level = level });
			else if (Seconds(head[4]) >= Seconds(run.time)) return "OK";
			run.time = head[4];
			run.coords = parts[1];
			return "OK";
		}

		// ---- ghost run: "name^time^coords", or "name^0^No run" when nothing is kept ----
		string GetRun(NameValueCollection f)
		{
			int world, level;
			if (!ParseInt(f["world"], out world) || !ParseInt(f["level"], out level)) return "Error: world and level are required";
			string user = f["username"];
			Run best = null;
			foreach (Run run in runs)
			{
				if (run.world != world || run.level != level) continue;
				if (user != null) { if (run.user == user) best = run; }
				else if (best == null || Seconds(run.time) < Seconds(best.time)) best = run;
			}
			if (best == null) return (user ?? "") + "^0^No run";
			return best.user + "^" + best.time + "^" + best.coords;
		}

		// ---- user check: a user with runs -> Success, a known account without runs -> Warning, else Error ----
		string CheckUser(NameValueCollection f)
		{
			string user = f["user"];
			if (user == "testingConnection") return "Connection OK";
			if (string.IsNullOrEmpty(user)) return "[!!]ErrorNo username given";
			int count = runs.Count(r => r.user == user);
			if (count > 0) return "[!!]Success" + user + " has " + count + " run(s)";
			if (accounts.ContainsKey(user)) return "[!!]Warning" + user + " has no runs yet";
			return "[!!]ErrorNo user named " + user;
		}

		string KeepFeedback(NameValueCollection f)
		{
			feedback.Add(new FeedbackEntry(f["username"] ?? "", f["feedback"] ?? ""));
			return "OK";
		}

		static string Decode(string base64)
		{
			try { return Encoding.UTF8.GetString(Convert.FromBase64String(base64)); }
			catch (FormatException) { return null; }
		}

		static bool ParseInt(string s, out int value)
		{
			return int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
		}

		/// <summary>A kept time in seconds; the client's float.ToString() may use ',' as decimal mark. Unreadable sorts last.</summary>
		static double Seconds(string time)
		{
			double s;
			return double.TryParse((time ?? "").Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out s) ? s : double.MaxValue;
		}
	}
}

// Stand-in for Unity's WWW and WWWForm: a real HTTP request (form POST, or GET without a form) through HttpClient, whose time passes in the game.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
	}

	/// <summary>
	/// The request is sent and finished in the constructor (blocking, about 10 s at most); the time it took then passes
	/// in the game: `isDone` turns true once `Time.realtimeSinceStartup` has moved on by that much (a quick local reply
	/// on the next frame). When the environment variable GAME_SERVER is set, the request goes to that base address with
	/// the URL's own path and query.
	/// </summary>
	public class WWW : IAsyncYield
	{
		static readonly HttpClient client = new HttpClient(new SocketsHttpHandler { UseProxy = false }) { Timeout = TimeSpan.FromSeconds(10) };

		readonly float doneAt;

		public bool isDone { get { return Time.realtimeSinceStartup >= doneAt; } }
		public string error { get; private set; }
		public string text { get; private set; }

		public WWW(string url, WWWForm form)
		{
			text = "";
			var watch = System.Diagnostics.Stopwatch.StartNew();
			try
			{
				HttpRequestMessage request = new HttpRequestMessage(form == null ? HttpMethod.Get : HttpMethod.Post, Target(url));
				if (form != null) request.Content = new FormUrlEncodedContent(form.fields);
				request.Headers.ConnectionClose = true;
				using (HttpResponseMessage response = client.Send(request))
				{
					if (response.IsSuccessStatusCode)
					{
						using (StreamReader reader = new StreamReader(response.Content.ReadAsStream()))
							text = reader.ReadToEnd();
					}
					else error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (TaskCanceledException) { error = "Request timeout"; }
			catch (Exception e) { error = e.Message; }
			doneAt = Time.realtimeSinceStartup + (float)watch.Elapsed.TotalSeconds;
		}

		static Uri Target(string url)
		{
			Uri uri = new Uri(url);
			string server = Environment.GetEnvironmentVariable("GAME_SERVER");
			if (string.IsNullOrEmpty(server)) return uri;
			return new Uri(server.TrimEnd('/') + uri.PathAndQuery);
		}
	}
}

// Stand-in for UnityEngine.WWW (Unity is not available here): a real HTTP post of a form through HttpClient. The
// environment variable GAME_SERVER (e.g. http://127.0.0.1:8085) replaces the scheme and host of every URL, so runs reach
// the game-server stand-in on this machine.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task task;
		byte[] body = new byte[0];
		string failure;

		public WWW(string url, WWWForm form)
		{
			task = Send(ToServer(url), new FormUrlEncodedContent(form.fields));
		}

		// The URL with GAME_SERVER's scheme and host in place of its own, where that setting is given.
		internal static string ToServer(string url)
		{
			string server = Environment.GetEnvironmentVariable("GAME_SERVER");
			if (string.IsNullOrEmpty(server))
				return url;
			Uri u = new Uri(url);
			return server.TrimEnd('/') + u.PathAndQuery;
		}

		async Task Send(string address, HttpContent content)
		{
			try
			{
				HttpResponseMessage reply = await client.PostAsync(address, content);
				body = await reply.Content.ReadAsByteArrayAsync();
				if (!reply.IsSuccessStatusCode)
					failure = (int)reply.StatusCode + " " + reply.ReasonPhrase;
			}
			catch (Exception e)
			{
				failure = e.Message;
			}
		}

		internal bool isDone
		{
			get { return task.IsCompleted; }
		}

		public string error
		{
			get { return isDone ? failure : null; }
		}

		public string text
		{
			get { return System.Text.Encoding.UTF8.GetString(isDone ? body : new byte[0]); }
		}
	}
}

// Stand-in for UnityEngine.WWW (Unity is not available here): a real HTTP request through HttpClient. The environment
// variable GAME_SERVER (e.g. http://127.0.0.1:8085) replaces the scheme and host of every URL, so runs reach the
// game-server stand-in on this machine.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task task;
		byte[] body = new byte[0];
		string failure;

		public string url { get; private set; }

		public WWW(string url) : this(url, (HttpContent)null)
		{
		}

		public WWW(string url, WWWForm form) : this(url, new FormUrlEncodedContent(form.fields))
		{
		}

		public WWW(string url, byte[] postData, Dictionary<string, string> headers) : this(url, Content(postData, headers))
		{
		}

		WWW(string url, HttpContent content)
		{
			this.url = url;
			task = Send(ToServer(url), content);
		}

		static HttpContent Content(byte[] postData, Dictionary<string, string> headers)
		{
			ByteArrayContent content = new ByteArrayContent(postData ?? new byte[0]);
			if (headers != null)
				foreach (KeyValuePair<string, string> h in headers)
					content.Headers.TryAddWithoutValidation(h.Key, h.Value);
			return content;
		}

		// The URL with GAME_SERVER's scheme and host in place of its own, where that setting is given.
		public static string ToServer(string url)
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
				HttpResponseMessage reply = content == null ? await client.GetAsync(address) : await client.PostAsync(address, content);
				body = await reply.Content.ReadAsByteArrayAsync();
				if (!reply.IsSuccessStatusCode)
					failure = (int)reply.StatusCode + " " + reply.ReasonPhrase;
			}
			catch (Exception e)
			{
				failure = e.Message;
			}
		}

		public bool isDone
		{
			get { return task.IsCompleted; }
		}

		public float progress
		{
			get { return isDone ? 1f : 0f; }
		}

		public string error
		{
			get { return isDone ? failure : null; }
		}

		public byte[] bytes
		{
			get { return isDone ? body : new byte[0]; }
		}

		public string text
		{
			get { return System.Text.Encoding.UTF8.GetString(bytes); }
		}

		public void Dispose()
		{
		}
	}
}

// Stand-in for UniWeb's HTTP.Request (the plug-in is not available here): a real HTTP request through HttpClient. As the
// WWW stand-in, the environment variable GAME_SERVER (e.g. http://127.0.0.1:8085) replaces the URL's scheme and host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;

namespace HTTP
{
	public class Request
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

		readonly string method;
		readonly string uri;
		public Headers headers = new Headers();
		public byte[] Bytes;
		public Response response;
		public Exception exception;
		Task task;

		public Request(string method, string uri)
		{
			this.method = method;
			this.uri = uri;
		}

		// True once the answer has come (or the request failed); response or exception is set by then.
		bool isDone
		{
			get { return task != null && task.IsCompleted; }
		}

		// Starts the request and gives what a coroutine yields to wait until it is done.
		public IEnumerator Send()
		{
			response = null;
			exception = null;
			task = Run();
			return Wait();
		}

		IEnumerator Wait()
		{
			while (!isDone)
				yield return null;
		}

		async Task Run()
		{
			try
			{
				HttpRequestMessage message = new HttpRequestMessage(new HttpMethod(method), WWW.ToServer(uri));
				if (Bytes != null)
					message.Content = new ByteArrayContent(Bytes);
				foreach (KeyValuePair<string, string> h in headers.lines)
					AddHeader(message, h.Key, h.Value);
				HttpResponseMessage reply = await client.SendAsync(message);
				Response r = new Response();
				r.status = (int)reply.StatusCode;
				r.Bytes = await reply.Content.ReadAsByteArrayAsync();
				response = r;
			}
			catch (Exception e)
			{
				exception = e;
			}
		}

		// HttpClient takes content headers (Content-Type, ...) only on the body, and works out Content-Length itself.
		// A header it refuses (a bad name or value) is left out, as a server would ignore it.
		static void AddHeader(HttpRequestMessage message, string name, string value)
		{
			try
			{
				if (string.Equals(name, "Content-Length", StringComparison.OrdinalIgnoreCase))
					return;
				if (message.Headers.TryAddWithoutValidation(name, value))
					return;
				if (message.Content != null)
					message.Content.Headers.TryAddWithoutValidation(name, value);
			}
			catch (Exception)
			{
			}
		}
	}
}

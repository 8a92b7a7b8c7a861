// Stand-in for the game's server (not available here): an HttpListener on 127.0.0.1 that keeps every request, answers log, login, register and push-token posts as done and every receipt check as not verified.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace GameServer
{
	public sealed class Server : IDisposable
	{
		const string Done = "{\"isSuccess\":true,\"msg\":\"ok\",\"result\":\"ok\"}";
		const string NotVerified = "{\"isSuccess\":false}";

		readonly HttpListener listener;
		readonly List<ReceivedRequest> received = new List<ReceivedRequest>();

		// Where the server listens, e.g. "http://127.0.0.1:8085"; give it to the game as GAME_SERVER.
		public string Address { get; private set; }

		Server(HttpListener listener, string address)
		{
			this.listener = listener;
			Address = address;
			Task.Run(Serve);
		}

		// Starts a server on a free port of 127.0.0.1.
		public static Server Start()
		{
			for (int attempt = 0; ; attempt++)
			{
				TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				int port = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
				string address = "http://127.0.0.1:" + port;
				HttpListener listener = new HttpListener();
				listener.Prefixes.Add(address + "/");
				try
				{
					listener.Start();
					return new Server(listener, address);
				}
				catch (HttpListenerException) when (attempt < 5)
				{
					listener.Close();
				}
			}
		}

		// What the server has received so far, in order (a copy).
		public List<ReceivedRequest> Received
		{
			get
			{
				lock (received)
					return new List<ReceivedRequest>(received);
			}
		}

		async Task Serve()
		{
			while (true)
			{
				HttpListenerContext context;
				try
				{
					context = await listener.GetContextAsync();
				}
				catch (Exception)
				{
					return;
				}
				try
				{
					Answer(context);
				}
				catch (Exception)
				{
					context.Response.Abort();
				}
			}
		}

		void Answer(HttpListenerContext context)
		{
			HttpListenerRequest request = context.Request;
			string body;
			using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
				body = reader.ReadToEnd();
			string path = request.Url.AbsolutePath;
			lock (received)
				received.Add(new ReceivedRequest(path, Form(body)));
			byte[] reply = Encoding.UTF8.GetBytes(path.EndsWith("/purchase/receipt/verify") ? NotVerified : Done);
			context.Response.ContentType = "application/json; charset=utf-8";
			context.Response.ContentLength64 = reply.Length;
			context.Response.OutputStream.Write(reply, 0, reply.Length);
			context.Response.Close();
		}

		// The fields of a body of the form a=1&b=2 (the game's UniWeb posts send it without a proper content type).
		static Dictionary<string, string> Form(string body)
		{
			Dictionary<string, string> fields = new Dictionary<string, string>();
			string trimmed = body.TrimStart();
			if (trimmed.StartsWith("{") || trimmed.StartsWith("["))
				return fields;
			foreach (string pair in body.Split('&'))
			{
				int eq = pair.IndexOf('=');
				if (eq > 0)
					fields[WebUtility.UrlDecode(pair.Substring(0, eq))] = WebUtility.UrlDecode(pair.Substring(eq + 1));
			}
			return fields;
		}

		public void Dispose()
		{
			listener.Close();
		}
	}
}

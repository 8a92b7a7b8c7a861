// Part of the game-server stand-in (the game's own server is not available here): one request the server received.
using System.Collections.Generic;

namespace GameServer
{
	public sealed class ReceivedRequest
	{
		public readonly string Method;
		public readonly string Path;
		public readonly string Body;
		// The form fields of a form-encoded body (empty for any other body).
		public readonly Dictionary<string, string> Fields;

		public ReceivedRequest(string method, string path, string body, Dictionary<string, string> fields)
		{
			Method = method;
			Path = path;
			Body = body;
			Fields = fields;
		}

		public override string ToString()
		{
			return Method + " " + Path + " " + Body;
		}
	}
}

// Part of the game-server stand-in (the game's own server is not available here): one request the server received.
using System.Collections.Generic;

namespace GameServer
{
	public sealed class ReceivedRequest
	{
		public readonly string Path;
		// The form fields of a form-encoded body (empty for any other body).
		public readonly Dictionary<string, string> Fields;

		internal ReceivedRequest(string path, Dictionary<string, string> fields)
		{
			Path = path;
			Fields = fields;
		}
	}
}

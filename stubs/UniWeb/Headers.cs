// Stand-in for UniWeb's HTTP.Headers (the plug-in is not available here): the header lines of a request, in the order added; a name may repeat.
using System.Collections.Generic;

namespace HTTP
{
	public class Headers
	{
		internal readonly List<KeyValuePair<string, string>> lines = new List<KeyValuePair<string, string>>();

		public void Add(string name, string value)
		{
			lines.Add(new KeyValuePair<string, string>(name, value));
		}
	}
}

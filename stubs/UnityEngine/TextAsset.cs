// Stand-in for UnityEngine.TextAsset (Unity is not available here): a text or binary file asset, kept as its bytes and read as UTF-8 text.
using System;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly byte[] data = new byte[0];

		public TextAsset()
		{
		}

		public TextAsset(string text)
		{
			data = Encoding.UTF8.GetBytes(text ?? "");
		}

		// The bytes as UTF-8 text (a leading byte order mark is left out).
		public string text
		{
			get
			{
				int start = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(data, start, data.Length - start);
			}
		}

		// A copy of the file's bytes.
		internal byte[] bytes
		{
			get { return (byte[])data.Clone(); }
		}

		public override string ToString()
		{
			return text;
		}
	}
}

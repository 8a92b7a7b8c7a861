// Stand-in for UniWeb's HTTP.Response (the plug-in is not available here): the status and body of the answer to a Request.
namespace HTTP
{
	public class Response
	{
		public int status;
		internal byte[] Bytes = new byte[0];

		public string Text
		{
			get { return System.Text.Encoding.UTF8.GetString(Bytes); }
		}
	}
}

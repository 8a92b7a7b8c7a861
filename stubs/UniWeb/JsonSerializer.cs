// Stand-in for UniWeb's HTTP.JsonSerializer (the plug-in is not available here): writes a value as JSON through System.Text.Json.
namespace HTTP
{
	public class JsonSerializer
	{
		public static string Encode(object value)
		{
			return System.Text.Json.JsonSerializer.Serialize(value);
		}
	}
}

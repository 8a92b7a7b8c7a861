// Stand-in for JsonFx's JsonReader (Pathfinding.Serialization.JsonFx; the plug-in is not available here): reads JSON through System.Text.Json into plain objects.
using System.Collections.Generic;
using System.Text.Json;

namespace Pathfinding.Serialization.JsonFx
{
	public class JsonReader
	{
		// Objects become Dictionary<string, object>, arrays object[], whole numbers int (or long when too big for int),
		// other numbers double, true/false bool, null null. An empty text gives default(T).
		public static T Deserialize<T>(string value)
		{
			if (string.IsNullOrWhiteSpace(value))
				return default(T);
			object result;
			using (JsonDocument document = JsonDocument.Parse(value))
			{
				result = ToObject(document.RootElement);
			}
			if (result == null)
				return default(T);
			if (result is T)
				return (T)result;
			return JsonSerializer.Deserialize<T>(value);
		}

		static object ToObject(JsonElement element)
		{
			switch (element.ValueKind)
			{
				case JsonValueKind.Object:
					Dictionary<string, object> members = new Dictionary<string, object>();
					foreach (JsonProperty property in element.EnumerateObject())
						members[property.Name] = ToObject(property.Value);
					return members;
				case JsonValueKind.Array:
					object[] items = new object[element.GetArrayLength()];
					int i = 0;
					foreach (JsonElement item in element.EnumerateArray())
						items[i++] = ToObject(item);
					return items;
				case JsonValueKind.String:
					return element.GetString();
				case JsonValueKind.Number:
					int n;
					if (element.TryGetInt32(out n))
						return n;
					long l;
					if (element.TryGetInt64(out l))
						return l;
					return element.GetDouble();
				case JsonValueKind.True:
					return true;
				case JsonValueKind.False:
					return false;
				default:
					return null;
			}
		}
	}
}

/*
 * Stand-in for the MiniJson parser (outside code): hands on to System.Text.Json. Objects become
 * Dictionary<string, object>, arrays List<object>, true/false bool, numbers long or double.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace MiniJson
{
	public static class MiniJsonExtensions
	{
		public static Dictionary<string, object> dictionaryFromJson (this string json)
		{
			using (JsonDocument doc = JsonDocument.Parse (json))
				return Convert (doc.RootElement) as Dictionary<string, object>;
		}

		static object Convert (JsonElement e)
		{
			switch (e.ValueKind) {
			case JsonValueKind.Object:
				return e.EnumerateObject ().ToDictionary (p => p.Name, p => Convert (p.Value));
			case JsonValueKind.Array:
				return e.EnumerateArray ().Select (Convert).ToList ();
			case JsonValueKind.String:
				return e.GetString ();
			case JsonValueKind.True:
				return true;
			case JsonValueKind.False:
				return false;
			case JsonValueKind.Number:
				long l;
				return e.TryGetInt64 (out l) ? (object)l : e.GetDouble ();
			default:
				return null;
			}
		}
	}
}

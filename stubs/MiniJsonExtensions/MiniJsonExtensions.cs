// Stand-in for the MiniJSON script package's extensions (JSON to and from Hashtable/ArrayList),
// handing on to System.Text.Json. Objects become Hashtables, arrays ArrayLists, numbers doubles.
using System.Collections;
using System.Text.Json;

public static class MiniJsonExtensions
{
	public static string toJson (this Hashtable obj) { return JsonSerializer.Serialize (obj); }

	/// <summary>The object the text holds, or null when it isn't a JSON object.</summary>
	public static Hashtable hashtableFromJson (this string json)
	{
		try {
			using (JsonDocument document = JsonDocument.Parse (json))
				return Value (document.RootElement) as Hashtable;
		} catch (JsonException) {
			return null;
		}
	}

	static object Value (JsonElement e)
	{
		switch (e.ValueKind) {
		case JsonValueKind.Object:
			Hashtable table = new Hashtable ();
			foreach (JsonProperty p in e.EnumerateObject ()) table [p.Name] = Value (p.Value);
			return table;
		case JsonValueKind.Array:
			ArrayList list = new ArrayList ();
			foreach (JsonElement item in e.EnumerateArray ()) list.Add (Value (item));
			return list;
		case JsonValueKind.String: return e.GetString ();
		case JsonValueKind.Number: return e.GetDouble ();
		case JsonValueKind.True: return true;
		case JsonValueKind.False: return false;
		default: return null;
		}
	}
}

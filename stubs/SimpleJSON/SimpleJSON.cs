// Stand-in for SimpleJSON (not served by any registry here): a JSON tree read through System.Text.Json,
// indexed by key and by position, leaf values as text, written back as JSON by ToString.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace SimpleJSON
{
	public abstract class JSONNode
	{
		// A key or position that is absent answers null.
		public virtual JSONNode this[string key] { get { return null; } }

		public virtual JSONNode this[int index] { get { return null; } }

		public virtual string Value { get { return ""; } set { } }

		public virtual int Count { get { return 0; } }

		public JSONArray AsArray { get { return this as JSONArray; } }

		public static JSONNode Parse(string json)
		{
			using (JsonDocument doc = JsonDocument.Parse(json))
				return FromElement(doc.RootElement);
		}

		static JSONNode FromElement(JsonElement e)
		{
			switch (e.ValueKind)
			{
			case JsonValueKind.Object:
				JSONClass obj = new JSONClass();
				foreach (JsonProperty p in e.EnumerateObject())
					obj.items[p.Name] = FromElement(p.Value);
				return obj;
			case JsonValueKind.Array:
				JSONArray arr = new JSONArray();
				foreach (JsonElement item in e.EnumerateArray())
					arr.items.Add(FromElement(item));
				return arr;
			case JsonValueKind.String:
				return new JSONData(e.GetString(), true);
			default:
				return new JSONData(e.GetRawText(), false);
			}
		}

		public static implicit operator string(JSONNode node)
		{
			return node == null ? null : node.Value;
		}
	}

	public class JSONArray : JSONNode
	{
		internal List<JSONNode> items = new List<JSONNode>();

		public override JSONNode this[int index] { get { return index >= 0 && index < items.Count ? items[index] : null; } }

		public override int Count { get { return items.Count; } }

		public override string ToString()
		{
			return "[" + string.Join(",", items.Select(n => n.ToString())) + "]";
		}
	}

	public class JSONClass : JSONNode
	{
		internal Dictionary<string, JSONNode> items = new Dictionary<string, JSONNode>();

		public override JSONNode this[string key] { get { JSONNode n; return items.TryGetValue(key, out n) ? n : null; } }

		public override JSONNode this[int index] { get { return index >= 0 && index < items.Count ? items.Values.ElementAt(index) : null; } }

		public override int Count { get { return items.Count; } }

		public override string ToString()
		{
			return "{" + string.Join(",", items.Select(p => JsonSerializer.Serialize(p.Key) + ":" + p.Value.ToString())) + "}";
		}
	}

	public class JSONData : JSONNode
	{
		string data;
		// Text from a JSON string, or set through Value, is written back quoted; numbers, bools and null as they were.
		bool quoted;

		public JSONData(string data, bool quoted)
		{
			this.data = data;
			this.quoted = quoted;
		}

		public override string Value
		{
			get { return data; }
			set { data = value; quoted = true; }
		}

		public override string ToString()
		{
			return quoted ? JsonSerializer.Serialize(data) : data;
		}
	}

	public static class JSON
	{
		public static JSONNode Parse(string json)
		{
			return JSONNode.Parse(json);
		}
	}
}

// Stand-in for the SimpleJSON library (namespace SimpleJSON): JSON.Parse and the JSONNode tree
// (JSONClass for objects, JSONArray, JSONData for values). System.Text.Json does the parsing.
// As in SimpleJSON, reading a missing key gives a stand-in node (JSONLazyCreator) that compares equal to
// null, has Value "" and reads as 0; Value of a string is its text (ToString quotes it).
// Text that is not JSON parses to such a missing node too.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace SimpleJSON
{
	public static class JSON
	{
		public static JSONNode Parse(string aJSON)
		{
			if (string.IsNullOrEmpty(aJSON)) return new JSONLazyCreator();
			try {
				using (JsonDocument doc = JsonDocument.Parse(aJSON))
					return JSONNode.From(doc.RootElement);
			} catch (JsonException) {
				return new JSONLazyCreator();
			}
		}
	}

	public class JSONNode
	{
		public virtual JSONNode this[string aKey] { get { return new JSONLazyCreator(); } set { } }
		public virtual string Value { get { return ""; } }
		public virtual int Count { get { return 0; } }

		public int AsInt { get { int v; return int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0; } }
		public float AsFloat { get { float v; return float.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0f; } }

		public override string ToString() { return ""; }

		public static bool operator ==(JSONNode a, object b)
		{
			if (b == null && a is JSONLazyCreator) return true;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(JSONNode a, object b) { return !(a == b); }
		public override bool Equals(object obj) { return this == obj; }
		public override int GetHashCode() { return base.GetHashCode(); }

		internal static JSONNode From(JsonElement e)
		{
			switch (e.ValueKind) {
			case JsonValueKind.Object:
				var o = new JSONClass();
				foreach (JsonProperty p in e.EnumerateObject()) o[p.Name] = From(p.Value);
				return o;
			case JsonValueKind.Array:
				var a = new JSONArray();
				foreach (JsonElement x in e.EnumerateArray()) a.Add(From(x));
				return a;
			case JsonValueKind.String: return new JSONData(e.GetString(), true);
			case JsonValueKind.Null: return new JSONData("null", false);
			default: return new JSONData(e.GetRawText(), false);	// numbers, true, false
			}
		}

		internal static string Quote(string s)
		{
			var sb = new StringBuilder("\"");
			foreach (char c in s) {
				switch (c) {
				case '"': sb.Append("\\\""); break;
				case '\\': sb.Append("\\\\"); break;
				case '\n': sb.Append("\\n"); break;
				case '\r': sb.Append("\\r"); break;
				case '\t': sb.Append("\\t"); break;
				default: sb.Append(c); break;
				}
			}
			return sb.Append('"').ToString();
		}
	}

	public class JSONClass : JSONNode
	{
		readonly Dictionary<string, JSONNode> dict = new Dictionary<string, JSONNode>();
		readonly List<string> order = new List<string>();

		public override JSONNode this[string aKey]
		{
			get { JSONNode n; return aKey != null && dict.TryGetValue(aKey, out n) ? n : new JSONLazyCreator(); }
			set { if (!dict.ContainsKey(aKey)) order.Add(aKey); dict[aKey] = value; }
		}
		public override int Count { get { return dict.Count; } }

		public override string ToString()
		{
			return "{" + string.Join(", ", order.Select(k => Quote(k) + ":" + dict[k].ToString())) + "}";
		}
	}

	public class JSONArray : JSONNode
	{
		readonly List<JSONNode> list = new List<JSONNode>();

		public override int Count { get { return list.Count; } }
		public void Add(JSONNode aItem) { list.Add(aItem); }

		public override string ToString() { return "[" + string.Join(", ", list.Select(n => n.ToString())) + "]"; }
	}

	public class JSONData : JSONNode
	{
		readonly string data;
		readonly bool isString;

		internal JSONData(string aData, bool isString) { data = aData ?? ""; this.isString = isString; }

		public override string Value { get { return data; } }
		public override string ToString() { return isString ? Quote(data) : data; }
	}

	/// <summary>What a missing key or index gives: equal to null, empty, read-only here.</summary>
	public class JSONLazyCreator : JSONNode
	{
	}
}

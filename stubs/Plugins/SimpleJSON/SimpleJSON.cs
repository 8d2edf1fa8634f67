// Stand-in for the SimpleJSON library (namespace SimpleJSON): JSON.Parse and the JSONNode tree
// (JSONClass for objects, JSONArray, JSONData for values). System.Text.Json does the parsing.
// As in SimpleJSON, reading a missing key gives a stand-in node (JSONLazyCreator) that compares equal to
// null, has Value "" and reads as 0 / false; Value of a string is its text (ToString quotes it).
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
		public virtual JSONNode this[int aIndex] { get { return new JSONLazyCreator(); } set { } }
		public virtual string Value { get { return ""; } set { } }
		public virtual int Count { get { return 0; } }
		public virtual IEnumerable<JSONNode> Childs { get { yield break; } }
		public IEnumerable<JSONNode> Children { get { return Childs; } }

		public int AsInt { get { int v; return int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0; } }
		public float AsFloat { get { float v; return float.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0f; } }
		public double AsDouble { get { double v; return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0.0; } }
		public bool AsBool { get { bool v; return bool.TryParse(Value, out v) ? v : !string.IsNullOrEmpty(Value) && Value != "0"; } }
		public JSONArray AsArray { get { return this as JSONArray; } }
		public JSONClass AsObject { get { return this as JSONClass; } }

		public override string ToString() { return ""; }

		public static implicit operator string(JSONNode d) { return ReferenceEquals(d, null) ? null : d.Value; }
		public static implicit operator JSONNode(string s) { return new JSONData(s, true); }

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
		public override JSONNode this[int aIndex]
		{
			get { return aIndex >= 0 && aIndex < order.Count ? dict[order[aIndex]] : new JSONLazyCreator(); }
			set { if (aIndex >= 0 && aIndex < order.Count) dict[order[aIndex]] = value; }
		}
		public override int Count { get { return dict.Count; } }
		public override IEnumerable<JSONNode> Childs { get { return order.Select(k => dict[k]).ToList(); } }
		public IEnumerable<string> Keys { get { return order.ToList(); } }

		public override string ToString()
		{
			return "{" + string.Join(", ", order.Select(k => Quote(k) + ":" + dict[k].ToString())) + "}";
		}
	}

	public class JSONArray : JSONNode
	{
		readonly List<JSONNode> list = new List<JSONNode>();

		public override JSONNode this[int aIndex]
		{
			get { return aIndex >= 0 && aIndex < list.Count ? list[aIndex] : new JSONLazyCreator(); }
			set { if (aIndex >= 0 && aIndex < list.Count) list[aIndex] = value; else list.Add(value); }
		}
		public override int Count { get { return list.Count; } }
		public override IEnumerable<JSONNode> Childs { get { return list.ToList(); } }
		public void Add(JSONNode aItem) { list.Add(aItem); }

		public override string ToString() { return "[" + string.Join(", ", list.Select(n => n.ToString())) + "]"; }
	}

	public class JSONData : JSONNode
	{
		string data;
		readonly bool isString;

		public JSONData(string aData) : this(aData, true) { }
		internal JSONData(string aData, bool isString) { data = aData ?? ""; this.isString = isString; }

		public override string Value { get { return data; } set { data = value ?? ""; } }
		public override string ToString() { return isString ? Quote(data) : data; }
	}

	/// <summary>What a missing key or index gives: equal to null, empty, read-only here.</summary>
	public class JSONLazyCreator : JSONNode
	{
	}
}

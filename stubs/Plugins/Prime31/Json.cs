// Stand-in for Prime31's JSON helpers (Json, JsonObject) and Utils.logObject.
// System.Text.Json does the parsing and writing. decode gives Dictionary<string, object> for objects,
// List<object> for arrays, string, long or double for numbers, bool, null; decode<T> copies that onto
// T's public fields and properties by name, converting numbers and strings as needed, as Prime31 does
// (T: what src decodes, a List<> or a class of plain fields and properties).
// Bad JSON decodes to null (default(T)).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text.Json;
using UnityEngine;

namespace Prime31
{
	public static class Json
	{
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true, NumberHandling = System.Text.Json.Serialization.JsonNumberHandling.AllowNamedFloatingPointLiterals };

		public static object decode(string json)
		{
			if (string.IsNullOrEmpty(json)) return null;
			try {
				using (JsonDocument doc = JsonDocument.Parse(json))
					return FromElement(doc.RootElement);
			} catch (JsonException) {
				return null;
			}
		}

		public static T decode<T>(string json)
		{
			return (T)To(decode(json), typeof(T));
		}

		public static string encode(object obj)
		{
			return JsonSerializer.Serialize(obj, options);
		}

		public static string jsonEncode(object obj) { return encode(obj); }

		static object FromElement(JsonElement e)
		{
			switch (e.ValueKind) {
			case JsonValueKind.Object:
				var d = new Dictionary<string, object>();
				foreach (JsonProperty p in e.EnumerateObject()) d[p.Name] = FromElement(p.Value);
				return d;
			case JsonValueKind.Array:
				var l = new List<object>();
				foreach (JsonElement x in e.EnumerateArray()) l.Add(FromElement(x));
				return l;
			case JsonValueKind.String: return e.GetString();
			case JsonValueKind.Number:
				long n;
				if (e.TryGetInt64(out n)) return n;
				return e.GetDouble();
			case JsonValueKind.True: return true;
			case JsonValueKind.False: return false;
			default: return null;
			}
		}

		static object To(object v, Type t)
		{
			if (v == null) return t.IsValueType ? Activator.CreateInstance(t) : null;
			if (t.IsInstanceOfType(v) && !(v is IDictionary) && !(v is IList)) return v;
			if (t == typeof(object)) return v;
			try {
				if (t == typeof(string)) return v is bool ? ((bool)v ? "true" : "false") : Convert.ToString(v, CultureInfo.InvariantCulture);
				if (t.IsPrimitive) return Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
			} catch (Exception) {
				return Activator.CreateInstance(t);
			}
			if (typeof(IList).IsAssignableFrom(t) && t.IsGenericType) {
				var src = v as List<object>;
				if (src == null) return null;
				var list = (IList)Activator.CreateInstance(t);
				Type et = t.GetGenericArguments()[0];
				foreach (object x in src) list.Add(To(x, et));
				return list;
			}
			var dict = v as Dictionary<string, object>;
			if (dict == null) return null;
			object o = Activator.CreateInstance(t);
			const BindingFlags pub = BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase;
			foreach (var kv in dict) {
				FieldInfo f = t.GetField(kv.Key, pub);
				if (f != null && !f.IsInitOnly) { f.SetValue(o, To(kv.Value, f.FieldType)); continue; }
				PropertyInfo p = t.GetProperty(kv.Key, pub);
				if (p != null && p.CanWrite && p.GetIndexParameters().Length == 0) p.SetValue(o, To(kv.Value, p.PropertyType));
			}
			return o;
		}
	}

	/// <summary>A JSON object built key by key; ToString gives its JSON.</summary>
	public class JsonObject : Dictionary<string, object>
	{
		public override string ToString() { return Json.encode(this); }
	}

	public static class Utils
	{
		public static void logObject(object obj)
		{
			string text;
			try { text = Json.encode(obj); } catch (Exception) { text = "" + obj; }
			Debug.Log(text);
		}
	}
}

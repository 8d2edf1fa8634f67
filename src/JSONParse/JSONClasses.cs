/*
 * Holds a JSON-like tree, where JSONArray is a named list and JSONObject adds text content, and
 * converts it to JSON text and to and from XMLTag trees. fromXMLTag maps attributes to members
 * prefixed with "@", tag text to content, and runs of same-named sibling tags to arrays. toXMLTag
 * reverses that mapping. Serialisation recurses through ToString, and array elements are written
 * through ToStringWithoutName so they appear as bare values.
 */
using System;
using System.Text;
using System.Collections.Generic;
using XMLParse;

namespace JSONParse {
	
	public class JSONArray {

		public String name;
		public List<JSONArray> inside = new List<JSONArray>();

		public JSONArray() { }
		public JSONArray(String n) { name = n; }

		public override String ToString() {
			return ToString(false);
		}

		public virtual String ToString(bool surroundingTags) {
			StringBuilder builder = new StringBuilder();

			if (surroundingTags)
				builder.Append('{');

			if (String.IsNullOrEmpty(name)) {
				builder.Append("null");
			} else {
				builder.Append('"');
				builder.Append(name);
				builder.Append("\":[");
			}
			// An empty array still writes a value, giving "name":[null].
			if (inside != null && inside.Count > 0) {
				for (int i = 0; i < inside.Count; i++) {
					if (i > 0)
						builder.Append(',');
					if (inside[i] is JSONObject) {
						builder.Append((inside[i] as JSONObject).ToStringWithoutName());
					}else {
						builder.Append(inside[i].ToString());
					}
				}
			}else
				builder.Append("null");
			
			builder.Append(']');

			if (surroundingTags)
				builder.Append('}');

			return builder.ToString();
		}

		public virtual XMLTag toXMLTag() {
			XMLTag t = new XMLTag("JSONArray");
			t.insideTags = toXMLTags ();
			return t;
		}

		public List<XMLTag> toXMLTags() {
			List<XMLTag> l = new List<XMLTag> ();
			foreach (JSONArray j in inside) {
				XMLTag x = new XMLTag (name);
				// Each element becomes a tag named after the array. Objects and single-item arrays
				// nest as one child, and longer arrays are flattened into it.
				if (j is JSONObject || j.inside.Count == 1) {
					x.insideTags.Add ( j.toXMLTag () );
				} else {
					x.insideTags.AddRange (j.toXMLTags());
				}
				l.Add (x);
			}
			return l;
		}

	}

	public class JSONObject : JSONArray {
		
		public String content;
		
		public JSONObject() { }
		
		public JSONObject(String n, String c) {
			name = n;
			content = c;
		}
		
		public JSONObject(String n) {
			name = n;
		}
		
		public override String ToString() {
			return ToString(false);
		}
		
		public override String ToString(bool outerTag) {
			StringBuilder builder = new StringBuilder();
			
			if (outerTag)
				builder.Append('{');
			if (String.IsNullOrEmpty(name)) {
				builder.Append("null");
			} else {
				builder.Append('"');
				builder.Append(name);
				builder.Append('"');
				builder.Append(':');
			}
			
			builder.Append(ToStringWithoutName());
			if (outerTag)
				builder.Append('}');
			
			return builder.ToString();
		}
		
		public String ToStringWithoutName() {
			StringBuilder builder = new StringBuilder();
			// With members, writes an object whose optional "#text" key holds the content. For
			// example, <a x="1">hi<b/></a> after fromXMLTag gives
			// {"#text":"hi","@x":"1","b":null}.
			if (inside != null && inside.Count > 0) {
				builder.Append('{');
				if (!String.IsNullOrEmpty(content)) {
					builder.Append("\"#text\":");
					builder.Append('"');
					builder.Append(EscapeJSON(content));
					builder.Append('"');
					builder.Append(',');
				}
				for (int i = 0; i < inside.Count; i++) {
					if (i > 0)
						builder.Append(',');
					builder.Append(inside[i].ToString());
				}
				builder.Append('}');
			} else {
				if (String.IsNullOrEmpty(content)) {
					builder.Append("null");
				}else{
					builder.Append('"');
					builder.Append(EscapeJSON(content));
					builder.Append('"');
				}
			}
			return builder.ToString();
		}

		/// <summary>
		/// Quotes and backslashes are escaped so the content stays a valid JSON string literal.
		/// </summary>
		private static String EscapeJSON(String s) {
			StringBuilder b = new StringBuilder(s.Length);
			foreach (char c in s) {
				switch (c) {
					case '"': b.Append("\\\""); break;
					case '\\': b.Append("\\\\"); break;
					case '\n': b.Append("\\n"); break;
					case '\r': b.Append("\\r"); break;
					case '\t': b.Append("\\t"); break;
					default:
						if (c < ' ')
							b.Append("\\u").Append(((int)c).ToString("x4"));
						else
							b.Append(c);
						break;
				}
			}
			return b.ToString();
		}

		public static JSONObject fromXMLTag(XMLTag t) {
			JSONObject o = new JSONObject (t.name, t.content);
			foreach (XMLAttribute a in t.attributes) {
				o.inside.Add (new JSONObject ("@" + a.name, a.value));
			}
			int last = t.insideTags.Count - 1;
			for (int i = 0; i < t.insideTags.Count; i++) {
				// Groups only adjacent same-named siblings. Children b,b,b,c give one b array of
				// three followed by c, while b,c,b stay three separate members.
				if ((i < last && t.insideTags [i].name == t.insideTags [i + 1].name)) {
					JSONArray j = new JSONArray (t.insideTags [i].name);
					j.inside.Add (fromXMLTag (t.insideTags [i]));
					j.inside.Add (fromXMLTag (t.insideTags [i + 1]));
					int off = 1;
					for (; (i + off) < last && t.insideTags [i].name == t.insideTags [i + off + 1].name; off++) {
						j.inside.Add (fromXMLTag (t.insideTags [i + off + 1]));
					}
					o.inside.Add (j);
					// Skips the extra siblings already added; the loop's own increment then moves
					// past the last of them.
					i += off;
				} else {
					o.inside.Add (fromXMLTag (t.insideTags [i]));
				}
			}
			return o;
		}

		public override XMLTag toXMLTag() {
			XMLTag x = new XMLTag (name);
			if (!String.IsNullOrEmpty (content)) {
				x.content = content;
			}

			foreach (JSONArray j in inside) {
				if (j is JSONObject) {
					// A member becomes an attribute only if its name starts with "@" and it has
					// content, and the "@" is dropped.
					if (j.name [0] == '@' && !String.IsNullOrEmpty ((j as JSONObject).content)) {
						x.attributes.Add (new XMLAttribute (j.name.Substring (1), (j as JSONObject).content));
					} else {
						x.insideTags.Add (j.toXMLTag ());
					}
				} else {
					// Each array element is wrapped in its own tag named after the array.
					foreach (JSONArray o in j.inside) {
						XMLTag n = new XMLTag (j.name);
						n.insideTags.Add (o.toXMLTag ());
						x.insideTags.Add (n);
					}
				}
			}
			return x;
		}

	}
	
}

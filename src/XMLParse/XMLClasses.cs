/*
 * Provides a small string-scanning XML reader and builds XMLTag trees from its stream of tags.
 * TinyXmlReader advances one tag per Read call and exposes the tag's name, kind, attributes and
 * leading text in public fields that are overwritten on every call. XML.parseTag recurses on that
 * shared reader, consuming tags until the matching closing tag, so the reader must be positioned
 * on an opening tag when parseTag is entered. Entry points accept strings or Unity text resources
 * and can keep siblings sorted.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = System.Object;

namespace XMLParse {
	public class XMLAttribute : IComparable {
		public String name;
		public String value;

		public XMLAttribute() {}

		public XMLAttribute(String n) {
			name = n;
			value = null;
		}

		public XMLAttribute(String n, String v) {
			name = n;
			value = v;
		}

		public XMLAttribute(String n, Object v) {
			name = n;
			value = v.ToString();
		}

		/// <summary>
		/// Attributes order by name, then by value; Equals and == are built on this ordering.
		/// </summary>
		public int CompareTo(Object other) {
			if(other is XMLAttribute) {
				return this.CompareTo((XMLAttribute)other);
			} else {
				throw new ArgumentException("object is not an Attribute");
			}
		}

		public int CompareTo(XMLAttribute other){
			int val = this.name.CompareTo(other.name);
			return val == 0 ? value.CompareTo(other.value): val;
		}

		public override bool Equals(object obj) {
			return CompareTo (obj) == 0;
		}

		public bool Equals(XMLAttribute other) {
			return CompareTo (other) == 0;
		}

		public static bool operator == (XMLAttribute a, XMLAttribute b) {
			return ReferenceEquals (a, b) || (!ReferenceEquals (a, null) && !ReferenceEquals (b, null) && a.Equals (b));
		}

		public static bool operator != (XMLAttribute a, XMLAttribute b) {
			return !(a == b);
		}

		public override String ToString() {
			return name + "=" + value;
		}

		public override int GetHashCode() {
			return name.GetHashCode () ^ value.GetHashCode ();
		}

		public XMLAttribute copy() {
			XMLAttribute o = new XMLAttribute ();
			if (!String.IsNullOrEmpty (name))
				o.name = name;
			if (!String.IsNullOrEmpty (value))
				o.value = value;
			return o;
		}
	}

	public class TinyXmlReader {
		String xmlString = string.Empty;
		/// <summary>
		/// Read position; after each successful Read it sits on the tag's closing '&gt;'.
		/// </summary>
		int idx;
		bool ignoreComment = true;

		public String tagName = string.Empty;
		public bool isOpeningTag = false;
		public bool isShortTag = false;
		public String content = string.Empty;
		public List<XMLAttribute> attributes = new List<XMLAttribute>();

		public TinyXmlReader(String newXmlString) {
			xmlString = newXmlString;
			idx = 0;
		}

		int IndexOf(char _c, int _i) {
			return xmlString.IndexOf(_c, _i);
		}

		/// <summary>
		/// Splits on single spaces, so each name=value or name:value pair must contain no spaces,
		/// and quotes around values are kept. A bare word becomes an attribute with a null value.
		/// Returns true when a lone "/" ends the list, which marks a self-closing tag.
		/// </summary>
		public bool processAttributes(String s) {
			s = s.Trim ();
			bool end = false;
			if (string.IsNullOrEmpty (s)) {
				return false;
			}
			int sep = 0;
			String[] assignemts = s.Split (' ');
			for (int i = 0; i < assignemts.Length; i++) {
				String assign = assignemts [i];
				if (assign == "/") {
					end = i == assignemts.Length - 1;
				} else {
					sep = assign.IndexOf ('=');
					if (sep < 0) {
						sep = assign.IndexOf (':');
					}
					if (sep < 0) {
						attributes.Add (new XMLAttribute (assign));
					} else {
						this.attributes.Add (new XMLAttribute (assign.Substring (0, sep), assign.Substring (sep + 1)));
					}
				}
			}
			return end;
		}

		public bool Read() {
			
			if (idx > -1)
				idx = IndexOf('<', idx);
			
			if (idx == -1)
				return false;
			
			idx++;
			
			// Tags starting with "<?" or "<!" are skipped by recursing to the next '<'.
			if (ignoreComment && (xmlString[idx] == '?' || xmlString[idx] == '!'))
				return this.Read();
			
			int endTag = IndexOf('>', idx);
			int blank = IndexOf(' ', idx);
			
			if (blank == -1 || endTag < blank)
				blank = endTag;

			isShortTag = false;
			attributes = new List<XMLAttribute>();

			// For "<br/>", endTag is 4 and blank starts at 4, so blank drops to 3 and the name
			// becomes "br". For "<item id=3/>", blank is 5 and the attribute text "id=3" excludes
			// the '/'.
			if (endTag > idx && xmlString[endTag - 1] == '/') {
				isShortTag = true;
				if (blank == endTag)
					blank--;
			}

			if (((endTag - blank) > 1)) {
				isShortTag = this.processAttributes (xmlString.Substring (blank + 1, endTag - blank - (isShortTag ? 2 : 1))) || isShortTag;
			}

			if (endTag == -1)
				return false;
			
			tagName = xmlString.Substring(idx, blank - idx);
			idx = endTag;
			
			if (tagName.StartsWith("/")) {
				isOpeningTag = false;
				tagName = tagName.Remove(0, 1);
			}else if(isShortTag) {
				isOpeningTag = false;
			} else {
				isOpeningTag = true;
				int nextTag = IndexOf('<', idx);
				if (nextTag == -1)
					return false;
				
				// Only the trimmed text between this tag and the next '<' is kept as content, so
				// text after a child tag is not captured.
				content = xmlString.Substring(idx + 1, nextTag - idx - 1);
				content = content.Trim();
			}
			
			return true;
		}

		/// <summary>
		/// Returns false at the end of input or at the closing tag named endingTag, which is how
		/// parseTag knows its element is finished.
		/// </summary>
		public bool Read(String endingTag) {
			if (!this.Read ()) {
				return false;
			}
			if (tagName == endingTag && !isOpeningTag) {
				return false;
			}
			return true;
		}

	}

	public static class XML {

		public static XMLTag parseAsXML(this String x, bool sortInside) {
			List<XMLTag> l = parseXmlList (x, sortInside);
			if (l == null) {
				return null;
			}
			if (l.Count == 1) {
				return l [0];
			}
			// Several top-level tags are wrapped in a tag named "string"; empty input gives that
			// wrapper with no children.
			return new XMLTag ("string") {
				insideTags = l
			};
		}

		public static XMLTag parseAsXML(this String x) {
			return x.parseAsXML (false);
		}

		public static XMLTag parseXmlString(String x, bool sortInside) {
			TinyXmlReader reader = new TinyXmlReader (x);
			XMLTag output = new XMLTag (sortInside);
			// If the first tag is not an opening tag, an empty XMLTag is returned.
			if (reader.Read () && reader.isOpeningTag) {
				output = parseTag (ref reader, sortInside);
			}
			return output;
		}

		public static XMLTag parseXmlString(String x) {
			return parseXmlString (x, false);
		}

		public static List<XMLTag> parseXmlList(String x, bool sortInside) {
			TinyXmlReader reader = new TinyXmlReader(x);
			List<XMLTag> tags = new List<XMLTag> ();
			XMLTag n;
			while(reader.Read()) {
				if(reader.isOpeningTag || reader.isShortTag) {
					n = reader.isShortTag ? parseShortTag(ref reader, sortInside) : parseTag(ref reader, sortInside);
					if (sortInside) {
						// BinarySearch returns the bitwise complement of the insertion point when
						// no equal tag exists, so ~val keeps the list sorted. A tag equal to an
						// existing one is inserted at the found index.
						int val = tags.BinarySearch (n);
						tags.Insert (val < 0 ? ~val : val, n);
					} else {
						tags.Add (n);
					}
				}
			}
			return tags;
		}

		public static List<XMLTag> parseXmlList(String x) {
			return parseXmlList (x, false);
		}

		public static List<XMLTag> parseXmlResource(String filePath) {
			return parseXmlResource (filePath, false);
		}

		public static List<XMLTag> parseXmlResource(String filePath, bool sortInside) {
			TextAsset asset = UnityEngine.Resources.Load (filePath, typeof(TextAsset)) as TextAsset;
			return asset == null ? null : parseXmlList (asset.text, sortInside);
		}

		public static XMLTag parseXmlResourceTag(String filePath, bool sortInside) {
			List<XMLTag> value = parseXmlResource (filePath, sortInside);
			if (value == null)
				return null;
			if (value.Count == 1)
				return value [0];
			// Several roots are wrapped in a tag named after the last path segment, so
			// "Data/levels" gives "levels".
			return new XMLTag (filePath.Substring(filePath.LastIndexOf ('/') + 1)) {
				isSorted = sortInside,
				insideTags = value
			};
		}

		public static XMLTag parseXmlResourceTag(String filePath) {
			return parseXmlResourceTag (filePath, false);
		}

		static XMLTag parseTag(ref TinyXmlReader reader) {
			return parseTag (ref reader, false);
		}

		static XMLTag parseTag(ref TinyXmlReader reader, bool sortInside) {
			XMLTag newTag = new XMLTag(reader.tagName, reader.content, reader.attributes, sortInside);
			string currentTag = reader.tagName;
			// Nested opening tags recurse on the same reader, so each inner call consumes its own
			// closing tag before this loop continues.
			while (reader.Read(currentTag)) {
				if(reader.isOpeningTag) {
					newTag.insert (parseTag(ref reader, sortInside));
				} else if(reader.isShortTag) {
					newTag.insert (parseShortTag(ref reader, sortInside));
				}
			}
			return newTag;
		}

		static XMLTag parseShortTag(ref TinyXmlReader reader, bool sortInside) {
			return new XMLTag(reader.tagName, string.Empty, reader.attributes, sortInside);
		}
	}
}

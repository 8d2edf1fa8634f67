using System;
using System.Collections.Generic;

namespace XMLParse {
	/// <summary>
	/// One element of a parsed document: its name, the text before its first child, its
	/// attributes as read (quotes stay in values) and its child tags. Ordered by name, for the
	/// BinarySearch inserts of sorted lists; equality stays reference equality, so
	/// insideTags.Remove removes that very tag.
	/// </summary>
	public class XMLTag : IComparable<XMLTag> {
		public String name = String.Empty;
		public String content = String.Empty;
		public List<XMLAttribute> attributes = new List<XMLAttribute>();
		public XMLTag parent;
		/// <summary>
		/// When set, insert keeps insideTags ordered by name.
		/// </summary>
		public bool isSorted;

		List<XMLTag> inside = new List<XMLTag>();

		/// <summary>
		/// An empty tag with no name, what parseXmlString gives when the text holds no tag.
		/// </summary>
		public XMLTag(bool sortInside) {
			isSorted = sortInside;
		}

		public XMLTag(String n) {
			name = n;
		}

		public XMLTag(String n, String c, List<XMLAttribute> a, bool sortInside) {
			name = n;
			content = c ?? String.Empty;
			if (a != null)
				attributes = a;
			isSorted = sortInside;
		}

		/// <summary>
		/// Setting the list makes this tag the parent of every tag in it. Tags added to the list
		/// directly keep their old parent; insert sets it.
		/// </summary>
		public List<XMLTag> insideTags {
			get { return inside; }
			set {
				inside = value ?? new List<XMLTag>();
				foreach (XMLTag t in inside) {
					t.parent = this;
				}
			}
		}

		/// <summary>
		/// 0 for a tag without parent, else one more than its parent's.
		/// </summary>
		public int depth {
			get { return parent == null ? 0 : parent.depth + 1; }
		}

		/// <summary>
		/// True when the tag has no parent to insert into or remove it from.
		/// </summary>
		public bool IsParentEmpty {
			get { return parent == null; }
		}

		/// <summary>
		/// Adds t as the last child, or in a sorted tag after the children whose names sort
		/// before or equal to its own, so tags of one name keep their document order.
		/// </summary>
		public void insert(XMLTag t) {
			t.parent = this;
			if (isSorted) {
				int i = inside.BinarySearch (t);
				if (i < 0) {
					i = ~i;
				} else {
					while (i < inside.Count && inside [i].CompareTo (t) == 0)
						i++;
				}
				inside.Insert (i, t);
			} else {
				inside.Add (t);
			}
		}

		/// <summary>
		/// Deep copy. The copy keeps the same parent but is not in the parent's list until it is
		/// inserted. Attributes are copied with XMLAttribute.copy.
		/// </summary>
		public XMLTag copy() {
			XMLTag o = new XMLTag (name);
			o.content = content;
			o.isSorted = isSorted;
			o.parent = parent;
			foreach (XMLAttribute a in attributes) {
				o.attributes.Add (a.copy ());
			}
			foreach (XMLTag t in inside) {
				XMLTag c = t.copy ();
				c.parent = o;
				o.inside.Add (c);
			}
			return o;
		}

		/// <summary>
		/// The child tags named n, in document order.
		/// </summary>
		public List<XMLTag> allInside(String n) {
			return allInside (n, false);
		}

		/// <summary>
		/// With deep set, every tag named n at any depth below this one (also inside tags that
		/// match), in document order; else only the direct children.
		/// </summary>
		public List<XMLTag> allInside(String n, bool deep) {
			List<XMLTag> l = new List<XMLTag> ();
			collect (n, deep, l);
			return l;
		}

		void collect(String n, bool deep, List<XMLTag> l) {
			foreach (XMLTag t in inside) {
				if (t.name == n)
					l.Add (t);
				if (deep)
					t.collect (n, true, l);
			}
		}

		/// <summary>
		/// The value of the first attribute named n, or null when there is none.
		/// </summary>
		public String attributeValue(String n) {
			foreach (XMLAttribute a in attributes) {
				if (a.name == n)
					return a.value;
			}
			return null;
		}

		/// <summary>
		/// The attribute values in the order of attributes; an attribute without value gives "".
		/// </summary>
		public List<String> allAttributeValues() {
			List<String> l = new List<String> ();
			foreach (XMLAttribute a in attributes) {
				l.Add (a.value ?? String.Empty);
			}
			return l;
		}

		public int CompareTo(XMLTag other) {
			return String.CompareOrdinal (name, other.name);
		}
	}
}

/*
 * Expands two custom markup constructs in a parsed XMLTag tree. Template definitions supply
 * children that replace every tag named by the template's name attribute. Template-repeat tags
 * copy their children repeat times, replacing a placeholder in attribute values with the copy
 * index. evaluate runs templates first, so repeat tags inside a template body are copied to each
 * use before any repeat expands. parseWithEvaluation parses a string and evaluates it in one call.
 */
using System;
using System.Collections.Generic;
using XMLParse;

namespace ExperimentalXML {
	public static class Experimental {

		static String templateName = "template";
		static String repeatingTemplate = "template-repeat";

		public static void evaluate(this XMLTag xt) {
			xt.evaluateTemplates();
			xt.evaluateRepeatingTags();
		}

		public static void evaluateRepeatingTags(this XMLTag xt) {
			// Deepest repeats are expanded first, because sortByDepth orders by descending depth,
			// so an inner repeat is already unrolled when its outer repeat copies its children.
			List<XMLTag> repeatedTags = xt.allInside(repeatingTemplate, true);

			repeatedTags.sortByDepth();

			foreach (XMLTag i in repeatedTags) {
				int count = 0;
				// A missing or non-integer repeat attribute leaves the tag untouched.
				if (Int32.TryParse(i.attributeValue("repeat"), out count)) {
					String val = i.attributeValue("repeat-value");
					bool any = val != null;
					bool empty = i.IsParentEmpty;
					// Counts down: repeat="3" makes copies whose index strings are "2", "1" and
					// "0".
					while (count-- > 0) {
						String sc = count.ToString();
						foreach (XMLTag j in i.insideTags) {
							XMLTag tc = j.copy();
							if (any) {
								List<String> attributeValues = tc.allAttributeValues();
								for (int k = 0; k < attributeValues.Count; k++) {
									if (attributeValues[k].IndexOf(val) >= 0) {
										// Position k from allAttributeValues is used to index
										// tc.attributes, so both must list the attributes in the
										// same order.
										tc.attributes[k].value = tc.attributes[k].value.Replace(val, sc);
									}
								}
							}

							if (empty) {
								tc.parent = null;
							} else {
								i.parent.insert(tc);
							}
						}
					}
					if (!empty) {
						i.parent.insideTags.Remove(i);
					}
				}
			}
		}

		public static void evaluateTemplates(this XMLTag xt) {
			List<XMLTag> templates = xt.allInside(templateName, true);
			foreach (XMLTag i in templates) {
				String name = i.attributeValue("name");
				if (name != null) {
					List<XMLTag> evalTags = xt.allInside(name, true);
					foreach (XMLTag j in evalTags) {
						// Tags without a parent are left in place and are not expanded.
						if (!j.IsParentEmpty) {
							foreach (XMLTag k in i.insideTags) {
								j.parent.insert(k.copy());
							}
							j.parent.insideTags.Remove(j);
						}
					}
					if (!i.IsParentEmpty) {
						i.parent.insideTags.Remove(i);
					}
				}
			}
		}

		public static XMLTag parseWithEvaluation(this String s, bool sortInside) {
			XMLTag xt = s.parseAsXML(sortInside);
			xt.evaluate ();
			return xt;
		}
			
		public static XMLTag parseWithEvaluation(this String s) {
			return s.parseWithEvaluation (false);
		}

		public static void sortByDepth(this List<XMLTag> tags) {
			tags.Sort (delegate(XMLParse.XMLTag x, XMLParse.XMLTag y) {
				return -(x.depth.CompareTo(y.depth));
			});
		}

	}

}

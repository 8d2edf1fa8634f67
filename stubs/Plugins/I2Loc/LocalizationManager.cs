// Stand-in for I2 Localization's LocalizationManager (namespace I2.Loc).
// The term table is the project's text asset "I2Languages" (src/Resources/I2Languages.csv), loaded
// with Resources.Load: a CSV whose first row is `Key,English,French,...` (a column a language; a
// header "Name [code]" counts as "Name"; columns "Type" and "Desc" are skipped), then one term a row.
// Fields holding commas, quotes or line breaks are quoted with double quotes ("" inside is a quote).
// A missing translation (empty cell or missing language) falls back to English; a missing term gives "".
// FindAsset(name) loads an asset by name from Resources (null if missing).
// The chosen language is kept in PlayerPrefs ("I2 Language"), as I2 does, so it survives a restart.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace I2.Loc
{
	public static class LocalizationManager
	{
		const string PrefsKey = "I2 Language";
		const string Fallback = "English";

		static Dictionary<string, string[]> terms;	// term -> cells, in the order of languages
		static List<string> languages;
		static string current;

		// Engine.Reset: read the language and the table again (new prefs, cleared resources).
		static LocalizationManager() { PluginLoop.OnReset(() => { current = null; terms = null; languages = null; }); }

		public static string CurrentLanguage
		{
			get
			{
				if (current == null) {
					string saved = PlayerPrefs.GetString(PrefsKey, "");
					current = saved.Length > 0 ? saved : Fallback;
				}
				return current;
			}
			set
			{
				if (string.IsNullOrEmpty(value)) return;
				current = value;
				PlayerPrefs.SetString(PrefsKey, value);
			}
		}

		/// <summary>The term in the current language; English if that cell is empty; "" for an unknown term.</summary>
		public static string GetTermTranslation(string term)
		{
			Load();
			string[] cells;
			if (term == null || !terms.TryGetValue(term, out cells)) return "";
			string s = Cell(cells, languages.IndexOf(CurrentLanguage));
			if (string.IsNullOrEmpty(s)) s = Cell(cells, languages.IndexOf(Fallback));
			return s ?? "";
		}

		/// <summary>The asset of that name (a term's translation names the asset of each language): Resources.Load(name), null if missing.</summary>
		public static Object FindAsset(string name)
		{
			return string.IsNullOrEmpty(name) ? null : Resources.Load(name);
		}

		static string Cell(string[] cells, int i) { return i >= 0 && i < cells.Length ? cells[i] : null; }

		static void Load()
		{
			if (terms != null) return;
			terms = new Dictionary<string, string[]>();
			languages = new List<string>();
			TextAsset asset = Resources.Load("I2Languages", typeof(TextAsset)) as TextAsset;
			if (asset == null) {
				Debug.LogWarning("I2.Loc: no term table I2Languages in Resources");
				return;
			}
			List<List<string>> rows = ParseCsv(asset.text.TrimStart('\uFEFF'));
			if (rows.Count == 0) return;
			List<string> head = rows[0];
			var columns = new List<int>();		// csv column of each language
			for (int c = 1; c < head.Count; c++) {
				string name = head[c].Trim();
				int b = name.IndexOf('[');
				if (b > 0) name = name.Substring(0, b).Trim();
				if (name.Length == 0 || name == "Type" || name == "Desc") continue;
				languages.Add(name);
				columns.Add(c);
			}
			for (int r = 1; r < rows.Count; r++) {
				List<string> row = rows[r];
				if (row.Count == 0 || row[0].Length == 0) continue;
				var cells = new string[columns.Count];
				for (int i = 0; i < columns.Count; i++)
					cells[i] = columns[i] < row.Count ? row[columns[i]] : "";
				terms[row[0]] = cells;
			}
		}

		static List<List<string>> ParseCsv(string text)
		{
			var rows = new List<List<string>>();
			var row = new List<string>();
			var field = new StringBuilder();
			bool quoted = false, any = false;
			for (int i = 0; i < text.Length; i++) {
				char ch = text[i];
				if (quoted) {
					if (ch != '"') field.Append(ch);
					else if (i + 1 < text.Length && text[i + 1] == '"') { field.Append('"'); i++; }
					else quoted = false;
				} else if (ch == '"') { quoted = true; any = true; }
				else if (ch == ',') { row.Add(field.ToString()); field.Clear(); any = true; }
				else if (ch == '\n' || ch == '\r') {
					if (ch == '\r' && i + 1 < text.Length && text[i + 1] == '\n') i++;
					if (any || field.Length > 0) row.Add(field.ToString());
					if (row.Count > 0) rows.Add(row);
					row = new List<string>(); field.Clear(); any = false;
				} else { field.Append(ch); any = true; }
			}
			if (any || field.Length > 0) row.Add(field.ToString());
			if (row.Count > 0) rows.Add(row);
			return rows;
		}
	}
}

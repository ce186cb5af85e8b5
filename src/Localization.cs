/*
 * Loads the table lazily on the first Get into a key-to-row dictionary and a parallel list of
 * language names, then answers lookups with fallbacks. The chosen language is kept in PlayerPrefs
 * and read on every lookup, so changing it needs no reload.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// The table is Resources/Localization.txt: a header "KEY<TAB>language<TAB>language ..." and one key a
// line. A language without a column, or a key without a value in it, answers the English text.
public static class Localization
{
	private const string defaultLanguage = "English";

	private static Dictionary<string, string[]> table;
	private static List<string> languages;

	public static string language
	{
		get { return PlayerPrefs.GetString("Language", defaultLanguage); }
		set { PlayerPrefs.SetString("Language", value); }
	}

	private static void LoadTable()
	{
		table = new Dictionary<string, string[]>();
		languages = new List<string>();
		TextAsset asset = Resources.Load("Localization") as TextAsset;
		if (asset == null)
		{
			Debug.LogError("Localization table not found");
			return;
		}
		string[] lines = asset.text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
		if (lines.Length == 0)
		{
			return;
		}
		string[] header = lines[0].Split('\t');
		for (int i = 1; i < header.Length; i++)
		{
			languages.Add(header[i]);
		}
		for (int i = 1; i < lines.Length; i++)
		{
			string[] cells = lines[i].Split('\t');
			string[] values = new string[languages.Count];
			// A row shorter than the header leaves nulls at the end. For example, header KEY,
			// English, French with the row "hi<TAB>Hello" stores {"Hello", null}, so French
			// answers "Hello".
			Array.Copy(cells, 1, values, 0, Math.Min(cells.Length - 1, values.Length));
			table[cells[0]] = values;
		}
	}

	public static string Get(string key)
	{
		if (table == null)
		{
			LoadTable();
		}
		string[] values;
		// A null key, or a key not in the table, comes back unchanged. This includes the case
		// where the asset failed to load: the table then stays empty and is never reloaded.
		if (key == null || !table.TryGetValue(key, out values))
		{
			return key;
		}
		int column = languages.IndexOf(language);
		if (column >= 0 && !string.IsNullOrEmpty(values[column]))
		{
			return values[column];
		}
		column = languages.IndexOf(defaultLanguage);
		// In the English column an empty string is still returned; only a null there answers the
		// key itself.
		return column >= 0 && values[column] != null ? values[column] : key;
	}

	public static string ReplaceLocalize(string key, string placeholder, string value)
	{
		return Get(key).Replace(placeholder, value);
	}
}

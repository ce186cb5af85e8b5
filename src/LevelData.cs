using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The level being played, read from Resources/Levels/City{city}.txt: its section "level {n}", or "challenge {n}" in
/// challenge mode ("level {n}" of Levels/Seasonal for the seasonal event). A section holds "timer SECONDS",
/// "target COINS" and one line per customer: id, item count, waiting time, spawn time, item IDs separated by '|'.
/// Lines starting with '#' are comments.
/// </summary>
public static class LevelData
{
	public static string[,] level = new string[0, 5];
	public static int maxCustomer;
	public static float levelTimer;
	public static int[] levelTarget = new int[3];

	public static void ReadFromFile()
	{
		string path = "Levels/City" + Global.cityID;
		string section = "level " + Global.levelNumber;
		if (Global.isChallangeUnlocked[Global.cityID] && Global.isChallengeEnabled[Global.cityID] && !CitySelectionState.isPlayButtonClicked)
		{
			section = "challenge " + Global.challangeLevelNumber;
		}
		else if (SeasonalEventManager.isSeasonalEventRunning && SeasonalEventManager.IsSeasonalEventClicked == 1)
		{
			path = "Levels/Seasonal";
			section = "level " + Global.seasonalEventLevelNo;
		}
		TextAsset asset = Resources.Load<TextAsset>(path);
		if (!Parse(asset == null ? string.Empty : asset.text, section))
		{
			Debug.LogError("No " + section + " in " + path);
		}
	}

	// Reads the section's lines, up to the next section; false when the text has no such section.
	private static bool Parse(string text, string section)
	{
		List<string[]> rows = new List<string[]>();
		levelTimer = 0f;
		levelTarget = new int[3];
		bool found = false;
		bool inSection = false;
		foreach (string raw in text.Split('\n'))
		{
			string line = raw.Trim();
			if (line.Length == 0 || line.StartsWith("#"))
			{
				continue;
			}
			string[] words = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (words[0] == "level" || words[0] == "challenge")
			{
				inSection = words[0] + " " + words[1] == section;
				found |= inSection;
			}
			else if (!inSection)
			{
				continue;
			}
			else if (words[0] == "timer")
			{
				levelTimer = float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture);
			}
			else if (words[0] == "target")
			{
				levelTarget[0] = int.Parse(words[1]);
			}
			else
			{
				string[] cells = line.Split(',');
				if (cells.Length != 5)
				{
					throw new FormatException("Customer line needs 5 fields: " + line);
				}
				rows.Add(cells);
			}
		}
		maxCustomer = rows.Count;
		level = new string[rows.Count, 5];
		for (int i = 0; i < rows.Count; i++)
		{
			for (int j = 0; j < 5; j++)
			{
				level[i, j] = rows[i][j].Trim();
			}
		}
		return found;
	}
}

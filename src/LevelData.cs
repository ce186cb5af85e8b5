using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The level being played, read from Resources/Levels/City{city}/Level{n}.txt (Challenge{n} in challenge
/// mode, Seasonal/Level{n} for the seasonal event). A file holds "timer SECONDS", "target COINS" and one
/// line per customer: id, item count, waiting time, spawn time, item IDs separated by '|'.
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
		string path = "Levels/City" + Global.cityID + "/Level" + Global.levelNumber;
		if (Global.isChallangeUnlocked[Global.cityID] && Global.isChallengeEnabled[Global.cityID] && !CitySelectionState.isPlayButtonClicked)
		{
			path = "Levels/City" + Global.cityID + "/Challenge" + Global.challangeLevelNumber;
		}
		else if (SeasonalEventManager.isSeasonalEventRunning && SeasonalEventManager.IsSeasonalEventClicked == 1)
		{
			path = "Levels/Seasonal/Level" + Global.seasonalEventLevelNo;
		}
		TextAsset asset = Resources.Load<TextAsset>(path);
		if (asset == null)
		{
			Debug.LogError("No level file " + path);
			Parse(string.Empty);
			return;
		}
		Parse(asset.text);
	}

	private static void Parse(string text)
	{
		List<string[]> rows = new List<string[]>();
		levelTimer = 0f;
		levelTarget = new int[3];
		foreach (string raw in text.Split('\n'))
		{
			string line = raw.Trim();
			if (line.Length == 0 || line.StartsWith("#"))
			{
				continue;
			}
			string[] words = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (words[0] == "timer")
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
	}
}

/*
 * Loads the seasonal event's sprites from Resources into a static dictionary keyed by sprite name,
 * and only while the seasonal event flag is on.
 */
using System.Collections.Generic;
using UnityEngine;

public class BundleScript : MonoBehaviour
{
	private static BundleScript _instance;

	public static BundleScript instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<BundleScript>();
			}
			return _instance;
		}
	}

	public static Dictionary<string, Sprite> spriteDictForEvent = new Dictionary<string, Sprite>();

	public string[] seasonalSpriteNames;

	public void SeasonalAssetsDownload()
	{
		if (!Global.isSeasonalEventEnabled)
		{
			return;
		}
		foreach (string spriteName in seasonalSpriteNames)
		{
			// Names already present are skipped, so a sprite that is missing is stored as null
			// once and never retried.
			if (!spriteDictForEvent.ContainsKey(spriteName))
			{
				spriteDictForEvent[spriteName] = Resources.Load<Sprite>("SeasonalEvent/" + spriteName);
			}
		}
	}
}

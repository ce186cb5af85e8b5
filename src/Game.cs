using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Loads each city's sprite bundle and re-skins the kitchen from it. The bundles are not shipped, so a
/// bundle answers a blank sprite of the asked name.
/// </summary>
public class Game : MonoBehaviour
{
	public class SpriteTable : Dictionary<string, Sprite>
	{
		public new Sprite this[string spriteName]
		{
			get
			{
				Sprite sprite;
				if (!TryGetValue(spriteName, out sprite))
				{
					sprite = new Sprite { name = spriteName };
					Add(spriteName, sprite);
				}
				return sprite;
			}
		}
	}

	private static Game _instance;

	public static Game instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<Game>();
			}
			return _instance;
		}
	}

	public static SpriteTable[] spriteDict = NewTables();
	/// <summary>
	/// Each city's loaded bundle; null until StartLoadingBundle has finished for it.
	/// </summary>
	public static SpriteTable[] myBundle = new SpriteTable[Global.totalNumberOfCities];
	/// <summary>
	/// Bundle downloads running; while above zero the game keeps audio paused.
	/// </summary>
	public static int downloadCounter;

	private readonly Dictionary<int, Coroutine> loading = new Dictionary<int, Coroutine>();

	private static SpriteTable[] NewTables()
	{
		SpriteTable[] tables = new SpriteTable[Global.totalNumberOfCities];
		for (int i = 0; i < tables.Length; i++)
		{
			tables[i] = new SpriteTable();
		}
		return tables;
	}

	/// <summary>
	/// Bundle names of a sprite sequence: prefix0, prefix1 ...
	/// </summary>
	public static string[] SpriteNames(string prefix, int count)
	{
		string[] names = new string[count];
		for (int i = 0; i < count; i++)
		{
			names[i] = prefix + i;
		}
		return names;
	}

	private void Awake()
	{
		if (_instance == null)
		{
			_instance = this;
		}
	}

	/// <summary>
	/// Stores the bundle version of every downloaded city again after a data reset wiped PlayerPrefs.
	/// </summary>
	public static void SaveBundleVersionAfterReset()
	{
		for (int i = 0; i < Global.totalNumberOfCities; i++)
		{
			if (Global.citiesDownloaded[i])
			{
				PlayerPrefs.SetInt("bundleVersion" + i, ServerDataHandler.instance.applicationCurrentVersionCode);
			}
		}
	}

	public void StartLoadingBundle(int cityID)
	{
		if (myBundle[cityID] != null || loading.ContainsKey(cityID))
		{
			return;
		}
		downloadCounter++;
		loading[cityID] = StartCoroutine(LoadBundle(cityID));
	}

	private IEnumerator LoadBundle(int cityID)
	{
		yield return null;
		myBundle[cityID] = spriteDict[cityID];
		loading.Remove(cityID);
		downloadCounter--;
	}

	public void StopLoadingBundle(int cityID)
	{
		Coroutine running;
		if (loading.TryGetValue(cityID, out running))
		{
			StopCoroutine(running);
			loading.Remove(cityID);
			downloadCounter--;
		}
	}

	/// <summary>
	/// Gives every SpriteBundle in the scene the sprite of its name from the city's bundle.
	/// </summary>
	public IEnumerator ChangeSprite(int cityID)
	{
		foreach (SpriteBundle bundle in FindObjectsOfType<SpriteBundle>())
		{
			if (string.IsNullOrEmpty(bundle.spriteName))
			{
				continue;
			}
			Sprite sprite = spriteDict[cityID][bundle.spriteName];
			SpriteRenderer spriteRenderer = bundle.GetComponent<SpriteRenderer>();
			if (spriteRenderer != null)
			{
				spriteRenderer.sprite = sprite;
			}
			else if (bundle.GetComponent<Image>() != null)
			{
				bundle.GetComponent<Image>().sprite = sprite;
			}
		}
		yield return null;
	}
}

/*
 * Static tables built on the first use of any member. The static constructor fills product,
 * appliance, ingredient and interior upgrades for every city from fixed formulas, builds the
 * 60-level XP table and then loads saved levels. The level tables are the source of truth, and
 * LoadUpgradeLevel and SaveUpgradeLevel both end in SyncCityObjects. Any change to the tables must
 * therefore be followed by SaveUpgradeLevel before the per-city objects see it. Interior upgrades
 * are saved separately as JSON, one PlayerPrefs key per city and item.
 */
using System;
using UnityEngine;

/// <summary>
/// The kitchen upgrade tables of every city and the player's XP ladder. Upgrade levels are kept in
/// PlayerPrefs: city 0's in productUpgradeLevel/applianceUpgradeLevel/ingredientUpgradeLevel, the other
/// cities' in the newCities* tables (row cityID - 1); the per-city objects mirror them.
/// The game's tables were set in its scenes; here every city shares one layout built below.
/// </summary>
public static class UpgradeManager
{
	[Serializable]
	public class CityProducts
	{
		public ProductUpgrade[] productUpgrade;
	}

	[Serializable]
	public class CityAppliances
	{
		public ApplianceUpgrade[] applianceUpgrade;
	}

	[Serializable]
	public class CityIngredients
	{
		public IngredientUpgrade[] ingredientUpgrade;
	}

	[Serializable]
	public class CityExterior
	{
		public InteriorUpgrade[] interiorUpgrade;
	}

	[Serializable]
	public class PlayerXP
	{
		public int initialTarget;
		public int[] target;
		public int[] rewardedCoins;
		public int[] rewardedGolds;
	}

	/// <summary>
	/// Per-city counts that size every table below; changing one changes how many PlayerPrefs keys
	/// are read and written.
	/// </summary>
	private const int productsPerCity = 6;
	private const int appliancesPerCity = 8;
	private const int ingredientsPerCity = 10;
	private const int interiorsPerCity = 4;
	private const int playerLevels = 60;

	/// <summary>
	/// Indexed by city ID, from 0 to Global.totalNumberOfCities - 1.
	/// </summary>
	public static CityProducts[] productUpgradePerCity = new CityProducts[Global.totalNumberOfCities];
	public static CityAppliances[] applianceUpgradePerCity = new CityAppliances[Global.totalNumberOfCities];
	public static CityIngredients[] ingredientUpgardePerCity = new CityIngredients[Global.totalNumberOfCities];
	public static CityExterior[] exteriorUpgradePerCity = new CityExterior[Global.totalNumberOfCities];
	public static PlayerXP playerXP = new PlayerXP();

	public static int[] productUpgradeLevel = new int[productsPerCity];
	public static int[] applianceUpgradeLevel = new int[appliancesPerCity];
	public static int[] ingredientUpgradeLevel = new int[ingredientsPerCity];
	/// <summary>
	/// The second size of each array matches the flat arrays above, so a row copies one-for-one
	/// into a city's objects.
	/// </summary>
	public static int[,] newCitiesProductUpgradeLevel = new int[Global.totalNumberOfCities - 1, productsPerCity];
	public static int[,] newCitiesApplianceUpgradeLevel = new int[Global.totalNumberOfCities - 1, appliancesPerCity];
	public static int[,] newCitiesIngredientUpgradeLevel = new int[Global.totalNumberOfCities - 1, ingredientsPerCity];

	/// <summary>
	/// Tip added per served customer by the interior upgrades of the level being played.
	/// </summary>
	public static int extraTipAmount;
	/// <summary>
	/// Stock a special item refill gives (server setting "refill_count").
	/// </summary>
	public static int maxSI2 = 5;
	public static int maxCountDanishPastry = 5;
	public static int maxCountCakePop = 5;

	static UpgradeManager()
	{
		// Static field initializers run before this body, so the arrays it fills already exist.
		for (int c = 0; c < Global.totalNumberOfCities; c++)
		{
			productUpgradePerCity[c] = new CityProducts { productUpgrade = new ProductUpgrade[productsPerCity] };
			for (int i = 0; i < productsPerCity; i++)
			{
				// Product unlock levels are 1 for the first product and 4i + 1 after that: 5, 9,
				// 13, 17, 21.
				productUpgradePerCity[c].productUpgrade[i] = new ProductUpgrade { productName = "product" + i, unlockLevel = i == 0 ? 1 : 4 * i + 1 };
			}
			applianceUpgradePerCity[c] = new CityAppliances { applianceUpgrade = new ApplianceUpgrade[appliancesPerCity] };
			for (int i = 0; i < appliancesPerCity; i++)
			{
				// Appliances unlock at 3i + 1, from 1 to 22, and all share capacity {2, 3, 4, 4}.
				applianceUpgradePerCity[c].applianceUpgrade[i] = new ApplianceUpgrade { applianceName = "appliance" + i, unlockLevel = 3 * i + 1, capacity = new int[] { 2, 3, 4, 4 } };
			}
			ingredientUpgardePerCity[c] = new CityIngredients { ingredientUpgrade = new IngredientUpgrade[ingredientsPerCity] };
			for (int i = 0; i < ingredientsPerCity; i++)
			{
				// Ingredients unlock at 3i + 1, from 1 to 28.
				ingredientUpgardePerCity[c].ingredientUpgrade[i] = new IngredientUpgrade { ingredientName = "ingredient" + i, unlockLevel = 3 * i + 1 };
			}
			exteriorUpgradePerCity[c] = new CityExterior { interiorUpgrade = new InteriorUpgrade[interiorsPerCity] };
			for (int i = 0; i < interiorsPerCity; i++)
			{
				string saved = PlayerPrefs.GetString(InteriorKey(c, i), string.Empty);
				// A stored JSON copy wins over the defaults, so a saved interior keeps its level
				// and install state; with nothing stored under the key, a fresh one is built.
				exteriorUpgradePerCity[c].interiorUpgrade[i] = saved.Length > 0 ? JsonUtility.FromJson<InteriorUpgrade>(saved) : NewInterior(i);
			}
		}
		playerXP.target = new int[playerLevels];
		playerXP.rewardedCoins = new int[playerLevels];
		playerXP.rewardedGolds = new int[playerLevels];
		for (int l = 1; l <= playerLevels; l++)
		{
			// The XP target for level l is 50·l·(l + 1): 100, 300, 600, up to 183000 at level 60.
			// Coins are 100·l and gems are 1 + l/5 with integer division, so levels 1 to 4 give 1
			// gem, 5 to 9 give 2, and level 60 gives 13.
			playerXP.target[l - 1] = 50 * l * (l + 1);
			playerXP.rewardedCoins[l - 1] = 100 * l;
			playerXP.rewardedGolds[l - 1] = 1 + l / 5;
		}
		// Level 1's target, 100.
		playerXP.initialTarget = playerXP.target[0];
		// Loading last brings the per-city objects in line with the stored levels from the start.
		LoadUpgradeLevel();
	}

	/// <summary>
	/// Interior upgrade i improves one thing per level: 0 the customers' patience, 1 the tip, 2 the tip
	/// time, 3 the number of customers.
	/// </summary>
	private static InteriorUpgrade NewInterior(int i)
	{
		// Each array is indexed by level 0 to 3; level 0 adds nothing, and only the field matching
		// i grows. E.g. i = 1 gives tipValue {0, 1, 2, 3} and zeros in the other fields.
		InteriorUpgrade upgrade = new InteriorUpgrade();
		upgrade.customerWaitTime = new float[] { 0f, i == 0 ? 2f : 0f, i == 0 ? 4f : 0f, i == 0 ? 6f : 0f };
		upgrade.tipValue = new int[] { 0, i == 1 ? 1 : 0, i == 1 ? 2 : 0, i == 1 ? 3 : 0 };
		upgrade.tipTime = new float[] { 0f, i == 2 ? 1f : 0f, i == 2 ? 2f : 0f, i == 2 ? 3f : 0f };
		upgrade.extraCustomer = new int[] { 0, i == 3 ? 1 : 0, i == 3 ? 2 : 0, i == 3 ? 3 : 0 };
		// Coin cost and install seconds for reaching levels 1, 2 and 3: 500 and 600, 1500 and
		// 1800, 3000 and 3600.
		upgrade.upgradeCostCoins = new int[] { 0, 500, 1500, 3000 };
		upgrade.upgradeTime = new int[] { 0, 600, 1800, 3600 };
		return upgrade;
	}

	private static string InteriorKey(int city, int item)
	{
		// E.g. city 2, item 3 gives "InteriorUpgrade2_3".
		return "InteriorUpgrade" + city + "_" + item;
	}

	private static void LoadUpgradeLevel()
	{
		for (int i = 0; i < productsPerCity; i++)
		{
			// Missing keys read as 0, so a new player starts every item at level 0.
			productUpgradeLevel[i] = PlayerPrefs.GetInt("productUpgradeLevel" + i, 0);
		}
		for (int i = 0; i < appliancesPerCity; i++)
		{
			applianceUpgradeLevel[i] = PlayerPrefs.GetInt("applianceUpgradeLevel" + i, 0);
		}
		for (int i = 0; i < ingredientsPerCity; i++)
		{
			ingredientUpgradeLevel[i] = PlayerPrefs.GetInt("ingredientUpgradeLevel" + i, 0);
		}
		for (int c = 0; c < Global.totalNumberOfCities - 1; c++)
		{
			for (int i = 0; i < productsPerCity; i++)
			{
				// Keys carry the row, not the city ID: city 5's first product is
				// "newCitiesProductUpgradeLevel4_0".
				newCitiesProductUpgradeLevel[c, i] = PlayerPrefs.GetInt("newCitiesProductUpgradeLevel" + c + "_" + i, 0);
			}
			for (int i = 0; i < appliancesPerCity; i++)
			{
				newCitiesApplianceUpgradeLevel[c, i] = PlayerPrefs.GetInt("newCitiesApplianceUpgradeLevel" + c + "_" + i, 0);
			}
			for (int i = 0; i < ingredientsPerCity; i++)
			{
				newCitiesIngredientUpgradeLevel[c, i] = PlayerPrefs.GetInt("newCitiesIngredientUpgradeLevel" + c + "_" + i, 0);
			}
		}
		SyncCityObjects();
	}

	private static void SyncCityObjects()
	{
		for (int c = 0; c < Global.totalNumberOfCities; c++)
		{
			for (int i = 0; i < productsPerCity; i++)
			{
				// E.g. city 0 reads productUpgradeLevel, while city 3 reads row 2 of
				// newCitiesProductUpgradeLevel.
				productUpgradePerCity[c].productUpgrade[i].upgradeLevel = c == 0 ? productUpgradeLevel[i] : newCitiesProductUpgradeLevel[c - 1, i];
			}
			for (int i = 0; i < appliancesPerCity; i++)
			{
				applianceUpgradePerCity[c].applianceUpgrade[i].upgradeLevel = c == 0 ? applianceUpgradeLevel[i] : newCitiesApplianceUpgradeLevel[c - 1, i];
			}
			for (int i = 0; i < ingredientsPerCity; i++)
			{
				ingredientUpgardePerCity[c].ingredientUpgrade[i].upgradeLevel = c == 0 ? ingredientUpgradeLevel[i] : newCitiesIngredientUpgradeLevel[c - 1, i];
			}
		}
	}

	/// <summary>
	/// Stores the level tables and brings the per-city objects in line with them.
	/// </summary>
	public static void SaveUpgradeLevel()
	{
		for (int i = 0; i < productsPerCity; i++)
		{
			PlayerPrefs.SetInt("productUpgradeLevel" + i, productUpgradeLevel[i]);
		}
		for (int i = 0; i < appliancesPerCity; i++)
		{
			PlayerPrefs.SetInt("applianceUpgradeLevel" + i, applianceUpgradeLevel[i]);
		}
		for (int i = 0; i < ingredientsPerCity; i++)
		{
			PlayerPrefs.SetInt("ingredientUpgradeLevel" + i, ingredientUpgradeLevel[i]);
		}
		for (int c = 0; c < Global.totalNumberOfCities - 1; c++)
		{
			for (int i = 0; i < productsPerCity; i++)
			{
				PlayerPrefs.SetInt("newCitiesProductUpgradeLevel" + c + "_" + i, newCitiesProductUpgradeLevel[c, i]);
			}
			for (int i = 0; i < appliancesPerCity; i++)
			{
				PlayerPrefs.SetInt("newCitiesApplianceUpgradeLevel" + c + "_" + i, newCitiesApplianceUpgradeLevel[c, i]);
			}
			for (int i = 0; i < ingredientsPerCity; i++)
			{
				PlayerPrefs.SetInt("newCitiesIngredientUpgradeLevel" + c + "_" + i, newCitiesIngredientUpgradeLevel[c, i]);
			}
		}
		SyncCityObjects();
	}

	public static void ResetUpgradeLevel()
	{
		Array.Clear(productUpgradeLevel, 0, productUpgradeLevel.Length);
		Array.Clear(applianceUpgradeLevel, 0, applianceUpgradeLevel.Length);
		Array.Clear(ingredientUpgradeLevel, 0, ingredientUpgradeLevel.Length);
		// Array.Clear takes Length as the total element count of a two-dimensional array, so every
		// row is zeroed.
		Array.Clear(newCitiesProductUpgradeLevel, 0, newCitiesProductUpgradeLevel.Length);
		Array.Clear(newCitiesApplianceUpgradeLevel, 0, newCitiesApplianceUpgradeLevel.Length);
		Array.Clear(newCitiesIngredientUpgradeLevel, 0, newCitiesIngredientUpgradeLevel.Length);
		// Saving writes the zeros to PlayerPrefs and resyncs the per-city objects. Interior
		// upgrades are left as they are; ResetObject handles those.
		SaveUpgradeLevel();
	}

	/// <summary>
	/// Stores every city's interior upgrades.
	/// </summary>
	public static void SaveObject()
	{
		for (int c = 0; c < Global.totalNumberOfCities; c++)
		{
			for (int i = 0; i < interiorsPerCity; i++)
			{
				SaveSingleObject(c, i);
			}
		}
	}

	public static void SaveSingleObject(int city, int item)
	{
		// Overwrites the key with the current object, including its upgradeLevel, isUpgradeStarted
		// and startDate.
		PlayerPrefs.SetString(InteriorKey(city, item), JsonUtility.ToJson(exteriorUpgradePerCity[city].interiorUpgrade[item]));
	}

	/// <summary>
	/// Puts every interior upgrade back to unbought and stores that.
	/// </summary>
	public static void ResetObject()
	{
		for (int c = 0; c < Global.totalNumberOfCities; c++)
		{
			for (int i = 0; i < interiorsPerCity; i++)
			{
				// Each interior is replaced with a fresh object, so any install in progress is
				// dropped as well.
				exteriorUpgradePerCity[c].interiorUpgrade[i] = NewInterior(i);
			}
		}
		SaveObject();
	}

	/// <summary>
	/// Seconds left on the install of the interior upgrade that is running, or -1 when none runs.
	/// The install in progress is of level upgradeLevel + 1; it runs on the game's clock (server time online).
	/// </summary>
	public static int CalculateUpgradeRemainingTime(int city, int item)
	{
		InteriorUpgrade upgrade = exteriorUpgradePerCity[city].interiorUpgrade[item];
		DateTime start;
		// Returns -1 when nothing has started, when upgradeLevel + 1 is past the end of
		// upgradeTime (level 3 with the default four entries), or when startDate does not parse.
		if (!upgrade.isUpgradeStarted || upgrade.upgradeTime == null || upgrade.upgradeLevel + 1 >= upgrade.upgradeTime.Length || !DateTime.TryParse(upgrade.startDate, out start))
		{
			return -1;
		}
		// E.g. at upgradeLevel 1 the install is for level 2 and upgradeTime[2] = 1800; started 600
		// s ago, 1200 s remain. Once 1800 s have passed the result is -1, the same as when no
		// install is running. Needs SessionHandler.instance to exist.
		int remaining = upgrade.upgradeTime[upgrade.upgradeLevel + 1] - (int)(SessionHandler.instance.CurrentTimeFromServer - start).TotalSeconds;
		return remaining > 0 ? remaining : -1;
	}
}

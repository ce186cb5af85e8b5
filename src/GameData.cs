using UnityEngine;
using Playblazer;

/// <summary>
/// The records saved to the game server: the game-wide progress and the city being saved or loaded.
/// Cities before 12 use SaveCityForPB, the later ones SaveCityAfterBubbleTeaForPB.
/// </summary>
public class GameData : MonoBehaviour
{
	private static GameData _instance;

	public static GameData instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<GameData>();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Set once DefineSize has sized pBGameData; a data reset or a new scene's record clears it.
	/// </summary>
	public static bool isAllGameDataInit;

	public PBGameData pBGameData = new PBGameData();
	public SaveCityForPB city;
	public SaveCityAfterBubbleTeaForPB saveCityAfterBubbleTeaForPB;

	private void Awake()
	{
		if (_instance == null)
		{
			_instance = this;
		}
		// A new scene's record is not sized yet, whatever an earlier one was.
		isAllGameDataInit = false;
	}

	/// <summary>
	/// Sizes pBGameData's arrays to the game's cities, levels and achievements.
	/// </summary>
	public void DefineSize()
	{
		int cities = Global.totalNumberOfCities;
		pBGameData.starsInEachLevel = new int[Global.starsAchievedPerLevel.Length];
		pBGameData.latestLevelUnlockedPerCity = new int[cities];
		pBGameData.citiesUnlocked = new bool[cities];
		pBGameData.dailyBonusTimer = new string[cities];
		pBGameData.isChallengeEnabled = new bool[cities];
		pBGameData.isChallangeUnlocked = new bool[cities];
		pBGameData.isChallangeCompleted = new bool[cities];
		pBGameData.isChallangeRewardClaimed = new bool[cities];
		pBGameData.isChallangeTimerEnd = new bool[cities];
		pBGameData.latestChallangeLevelUnlocked = new int[cities];
		pBGameData.starsAchievedPerChallangeLevel = new int[Global.starsAchievedPerChallangeLevel.Length];
		pBGameData.challangeTimer = new string[cities];
		pBGameData.saveCityAchievements = new SaveCityAchievements[CustomAchievementsManager.achIDs.Length];
		isAllGameDataInit = true;
	}

	/// <summary>
	/// Makes a fresh record for the city, sized to its upgrade tables.
	/// </summary>
	public void InitializeCity(int cityIndex)
	{
		int products = cityIndex == 0 ? UpgradeManager.productUpgradeLevel.Length : UpgradeManager.newCitiesProductUpgradeLevel.GetLength(1);
		int appliances = cityIndex == 0 ? UpgradeManager.applianceUpgradeLevel.Length : UpgradeManager.newCitiesApplianceUpgradeLevel.GetLength(1);
		int ingredients = cityIndex == 0 ? UpgradeManager.ingredientUpgradeLevel.Length : UpgradeManager.newCitiesIngredientUpgradeLevel.GetLength(1);
		int interiors = UpgradeManager.exteriorUpgradePerCity[cityIndex].interiorUpgrade.Length;
		if (cityIndex < 12)
		{
			city = new SaveCityForPB();
			city.products = new SaveKitchenProducts[products];
			city.appliances = new SaveKitchenAppliances[appliances];
			city.ingredients = new SaveKitchenIngredients[ingredients];
			city.interiorUpgrade = new string[interiors];
		}
		else
		{
			saveCityAfterBubbleTeaForPB = new SaveCityAfterBubbleTeaForPB();
			saveCityAfterBubbleTeaForPB.products = new SaveKitchenProducts[products];
			saveCityAfterBubbleTeaForPB.appliances = new SaveKitchenAppliances[appliances];
			saveCityAfterBubbleTeaForPB.ingredients = new SaveKitchenIngredients[ingredients];
			saveCityAfterBubbleTeaForPB.interiorUpgrade = new string[interiors];
		}
	}

	/// <summary>
	/// Replaces the game-wide record with an empty one and posts it to the server's app data.
	/// </summary>
	public void ResetAndSavePBGameDataToCloud()
	{
		pBGameData = new PBGameData();
		DefineSize();
		GoogleCloudSave.instance.gameData.pBGameData = pBGameData;
		PBManager.instance.PostAppData("appData", "0");
	}
}

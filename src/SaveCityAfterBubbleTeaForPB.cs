using System;

// One city's progress for the cities added after Bubble Tea, which also carry their auto cooker and
// special item state; saved to the game server with BinaryFormatter.
[Serializable]
public class SaveCityAfterBubbleTeaForPB
{
	public bool isUnlocked;
	public int unlockedLevels;
	public int allStarLevelsCountPerCity;
	public bool lastLevelPopUpShowedPerCity;
	public SaveKitchenProducts[] products;
	public SaveKitchenAppliances[] appliances;
	public SaveKitchenIngredients[] ingredients;
	// Each entry is an InteriorUpgrade written with JsonUtility.
	public string[] interiorUpgrade;
	public SaveCityMissions[] cityMissions;
	public bool isAutoCookerUnlocked;
	public bool isAutoCookerPurchased;
	public bool isAutoCookerEnabled;
	public int specialItemUnlocked;
	public string startDateAutoCookerAvailable;
}

using System;

// One city's progress saved to the game server with BinaryFormatter.
[Serializable]
public class SaveCityForPB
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
}

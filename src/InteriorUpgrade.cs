using System;

/// <summary>
/// One restaurant interior upgrade of a city; each array is indexed by upgradeLevel (0 = not bought).
/// </summary>
[Serializable]
public class InteriorUpgrade
{
	public float[] customerWaitTime;
	public int[] tipValue;
	public float[] tipTime;
	public int[] extraCustomer;
	public int[] upgradeCostCoins;
	/// <summary>
	/// Seconds the install of each level takes.
	/// </summary>
	public int[] upgradeTime;
	public int upgradeLevel;
	public bool isUpgradeStarted;
	public string startDate = string.Empty;
	public float timeProgress;
	public string timeRemaining = string.Empty;
}

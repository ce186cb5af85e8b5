using System;

[Serializable]
public class ApplianceUpgrade
{
	public string applianceName;
	public int unlockLevel;
	public int upgradeLevel;
	/// <summary>
	/// Items the appliance holds at each upgrade level.
	/// </summary>
	public int[] capacity;
}

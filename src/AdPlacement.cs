/// <summary>
/// Enumerates ad placements, with Default first at value zero.
/// </summary>
public enum AdPlacement
{
	Default,
	Level_Earning_Booster,
	Free_Coins,
	Exterior_Upgrade_Speedup,
	Free_Spin,
	Capped_TV
}

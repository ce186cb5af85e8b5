/// <summary>
/// Five spending tiers; their order gives them the values 0 to 4.
/// </summary>
public enum PlayerMonetizationState
{
	Minnow,
	Dolphin,
	Whale,
	SuperWhale,
	SuperEpicWhale
}

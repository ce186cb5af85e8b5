/// <summary>
/// Quest categories. none comes first, so it is 0 and the default value.
/// </summary>
public enum e_QUEST_TYPE
{
	none,
	Dishes,
	Beverages,
	SpecialItems,
	CompleteLevels,
	ServeCustomers,
	CoinsCollect,
	TipsCollect,
	StarsCollect,
	CityLevels,
	UniqueLevels,
	Upgrades
}

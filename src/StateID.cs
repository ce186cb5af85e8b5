/// <summary>
/// Menu state identifiers; each state's Awake stores its own, and changeState switches by one.
/// </summary>
public enum StateID
{
	NullStateID,
	MainMenuState,
	CitySelectionState,
	LevelSelectionState,
	InGameState,
	PauseMenuState,
	LevelResultState,
	UpgradeMenuState,
	ExteriorUpgradeState,
	AchievementState,
	CareerState,
	SlotMachineState,
	StoreMenuState
}

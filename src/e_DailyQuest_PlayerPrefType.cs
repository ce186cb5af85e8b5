/// <summary>
/// Four value kinds for daily-quest stored values: int, string, bool, float.
/// </summary>
public enum e_DailyQuest_PlayerPrefType
{
	intVal,
	StringVal,
	BoolVal,
	floatVal
}

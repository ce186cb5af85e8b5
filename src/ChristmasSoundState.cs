/// <summary>
/// Two Christmas background loop choices, valued 0 and 1.
/// </summary>
public enum ChristmasSoundState
{
	bgChristmasLoop,
	bgChristmasInGameLoop
}

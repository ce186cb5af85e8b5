/*
 * Serializable holder for auto-cooker values and two progress counters.
 */
using System;

[Serializable]
public class Enable
{
	public int[] AutoCooker;
	public int challengeProgress;
	public int SeasonalEventLevelProgress;
}

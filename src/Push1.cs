/*
 * Serializable set of integer counters, a player level and two int arrays.
 */
using System;

[Serializable]
public class Push1
{
	public int gc;
	public int pc;
	public int xp;
	public int playerLevel;
	public int[] progressLocation;
	public int[] progressLevel;
}

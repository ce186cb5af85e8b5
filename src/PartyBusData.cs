/*
 * Serializable party bus state; the level, counts and start time are kept as strings.
 */
using System;

[Serializable]
public class PartyBusData
{
	public string busLevel;
	public string noOfClaims;
	public string noOfParticipates;
	public string startTime;
	public bool isCooldownTimerActive;
	public bool isRewardClaimed;
}

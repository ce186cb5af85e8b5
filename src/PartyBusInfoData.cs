/*
 * Serializable flag for whether the bus info onboarding was seen.
 */
using System;

[Serializable]
public class PartyBusInfoData
{
	public bool isInfoOnBoardingSeen;
}

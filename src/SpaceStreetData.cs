/*
 * Serializable flag recording whether the space street 30-gem reward was received.
 */
using System;

[Serializable]
public class SpaceStreetData
{
	public bool is30GemRewardRecieved;
}

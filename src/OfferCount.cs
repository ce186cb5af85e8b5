/*
 * Serializable record pairing an offer's uniqueId with a count.
 */
using System;

[Serializable]
public class OfferCount
{
	public string uniqueId;
	public int count;
}

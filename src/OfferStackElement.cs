using System;

// Filled by JsonUtility from a PersistentStarterPack.PersistentPackCycleData, so the field names
// must match that class's.
[Serializable]
public class OfferStackElement
{
	public string skuName;
	public string coinRewarded;
	public string gemRewarded;
	public string offerCoinMultipier;
	public string offerGemMultipier;
}

/*
 * Holds one list of pack entries per cycle and day, twelve lists in all, which a serializer fills
 * by field name. The names match PersistentPackCycle's values once the underscores are dropped,
 * e.g. Escalate_Cycle1_Day1 and EscalateCycle1Day1, but the two are declared in different orders.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class PersistentStarterPack
{
	public List<PersistentPackCycleData> Escalate_Cycle1_Day1;
	public List<PersistentPackCycleData> Escalate_Cycle1_Day2;
	public List<PersistentPackCycleData> Escalate_Cycle1_Day3;
	public List<PersistentPackCycleData> Escalate_Cycle2_Day1;
	public List<PersistentPackCycleData> Escalate_Cycle2_Day2;
	public List<PersistentPackCycleData> Escalate_Cycle2_Day3;
	public List<PersistentPackCycleData> Large_Cycle1_Day1;
	public List<PersistentPackCycleData> Large_Cycle1_Day2;
	public List<PersistentPackCycleData> Large_Cycle1_Day3;
	public List<PersistentPackCycleData> Large_Cycle2_Day1;
	public List<PersistentPackCycleData> Large_Cycle2_Day2;
	public List<PersistentPackCycleData> Large_Cycle2_Day3;

	// Every value is a string as the config sends it; callers parse numbers and flags themselves.
	[Serializable]
	public class PersistentPackCycleData
	{
		/// <summary>
		/// skuName, coinRewarded, gemRewarded and both multiplier fields share their names with
		/// OfferStackElement, which is filled from this class, so renaming one breaks that copy.
		/// </summary>
		public string skuName;
		public string type;
		public string popUpId;
		public string price;
		public string usdPrice;
		public string coinDisplay;
		public string gemDisplay;
		public string coinRewarded;
		public string gemRewarded;
		public string offerCoinRewarded;
		public string offerGemRewarded;
		public string offerCoinMultipier;
		public string offerGemMultipier;
		public string showTimer;
		public string showCount;
		public string maxCount;
	}
}

/*
 * A serializable list of purchases, each keeping its USD price and its time string.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class IapData
{
	public List<PurchaseData> purchaseDataList = new List<PurchaseData>();

	[Serializable]
	public class PurchaseData
	{
		public float priceInUsd;
		public string purchaseTime;
	}
}

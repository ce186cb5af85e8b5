/*
 * A serializable list of OfferCount records, matched against server offers by uniqueId.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class IAPElementList
{
	public List<OfferCount> elementList = new List<OfferCount>();
}

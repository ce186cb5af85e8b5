/*
 * Serializable offer data for one payer type, holding pack, percent, value and SKU arrays.
 */
using System;

[Serializable]
public class PayerType
{
    /// <summary>
    /// Private fields without SerializeField are not filled by Unity serialization, unlike the
    /// public ones.
    /// </summary>
    private TypeOfPayer typeOfPayer;
    public string type;
    public PackRequested[] offerPack;
    public int[] offerPercent;
    public PackRequested[] offerPackInStoreOnly;
    public int[] storeOnlyOfferPercent;
    public int[] storeOnlyOfferValue;
    public string[] sku_offer;
}

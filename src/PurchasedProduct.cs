/*
 * Serializable record of a bought product's SKU and its index.
 */
using System;

[Serializable]
public class PurchasedProduct
{
	public string skuName;
	public int index;
}

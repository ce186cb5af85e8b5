/*
 * Builds the store's offer tiles from the server's offer JSON. CheckCascadeData filters the
 * "iapOfferData" entries against the purchase counts in the static elementDataList. If the
 * filtered list names the same SKUs in the same order as the last build, the shown tiles are kept.
 * Otherwise it destroys them and instantiates one OfferStack per offer under offerGrid.
 */
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;
using UnityEngine.UI;

public class IAPMenuUIElements : MonoBehaviour
{
	public static bool OfferShownOnce;
	public static IAPElementList elementDataList = new IAPElementList();

	public Transform[] coinStartPos;
	public Text freeCoinRewardText;
	public GameObject coinTabOfferEnds;
	public GameObject gemTabOfferEnds;
	public GameObject starterPackExtraCoinLabel;
	public GameObject starterPackExtraGemLabel;
	public GameObject[] offerPackExtraCoinLabel;
	public GameObject[] offerPackExtraGemLabel;

	public GameObject offerStackPrefab;
	public Transform offerGrid;
	public List<OfferStack> offerStackList = new List<OfferStack>();
	public List<JSONNode> prevFinalList = new List<JSONNode>();

	// The store's offers are the server's "iapOfferData" entries that the player has not yet bought maxCount times.
	public void CheckCascadeData(JSONNode node, List<Sprite> sprites, bool fromStore)
	{
		List<JSONNode> finalList = new List<JSONNode>();
		JSONNode offers = node == null ? null : node["iapOfferData"];
		// A null node or a missing "iapOfferData" gives an empty list, which then clears every
		// tile.
		for (int i = 0; offers != null && i < offers.Count; i++)
		{
			OfferCount bought = elementDataList.elementList.Find(e => e.uniqueId == offers[i]["skuName"].Value);
			int maxCount;
			// An offer stays if its maxCount does not parse, if it was never bought, or while its
			// count is under maxCount. For example, maxCount 3 with count 2 stays, and count 3
			// drops.
			if (!int.TryParse((string)offers[i]["maxCount"], out maxCount) || bought == null || bought.count < maxCount)
			{
				finalList.Add(offers[i]);
			}
		}
		// Tiles are rebuilt unless a build has already happened once and the SKU sequence is
		// unchanged.
		if (OfferShownOnce && SameOffers(finalList))
		{
			return;
		}
		foreach (OfferStack stack in offerStackList)
		{
			Destroy(stack.gameObject);
		}
		offerStackList.Clear();
		foreach (JSONNode offer in finalList)
		{
			OfferStack stack = Instantiate(offerStackPrefab, offerGrid).GetComponent<OfferStack>();
			stack.sku = offer["skuName"].Value;
			stack.buyPrice.text = offer["price"];
			stack.coinAmountText.text = offer["coinRewarded"];
			stack.gemAmountText.text = offer["gemRewarded"];
			offerStackList.Add(stack);
		}
		// Keeping the list lets the next call compare against exactly what is now on screen.
		prevFinalList = finalList;
		OfferShownOnce = true;
	}

	private bool SameOffers(List<JSONNode> finalList)
	{
		if (finalList.Count != prevFinalList.Count)
		{
			return false;
		}
		for (int i = 0; i < finalList.Count; i++)
		{
			// Only SKU names are compared, position by position, so a new price or reward on the
			// same SKU leaves the old tiles.
			if (finalList[i]["skuName"].Value != prevFinalList[i]["skuName"].Value)
			{
				return false;
			}
		}
		return true;
	}
}

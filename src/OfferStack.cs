/*
 * Scene references for one offer entry keyed by sku. It has no behaviour, so other code fills
 * these texts and objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class OfferStack : MonoBehaviour
{
	public string sku;
	public Text buyPrice;
	public Text timerText;
	public Text coinAmountText;
	public Text gemAmountText;
	public Text coinBonusAmountText;
	public Text gemBonusAmountText;
	public GameObject[] coinMultiplierObjects;
	public GameObject[] gemMultiplierObjects;
	public GameObject limit;
	public Text offerLimit;
}

/*
 * Serializable set of UI references for one city's entry: name and level texts, locked and
 * unlocked objects, challenge popups, highlight, glow button with its animator, and lock images.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class Cities
{
	public string name;
	public Text nameText;
	public Text lockedNameText;
	public Text totalLevelsText;
	public Text allStarsAchievedText;
	public Text truckForSaleText;
	public GameObject itemLocked;
	public GameObject itemUnlocked;
	public GameObject challangeImage;
	public GameObject challangeModepopup;
	public GameObject challangeModepopupProducts;
	public GameObject cityHighlight;
	public GameObject glowButton;
	public Animator glowButtonAnimator;
	public GameObject greyShadow;
	public GameObject forsaleText;
	public Image lockImage;
	public Image lockedCityBG;
}

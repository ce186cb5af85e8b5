/*
 * Groups the background, icon and progress-bar images and the counter texts for XP, coins and
 * gems, all assigned in the inspector.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class ResetData
{
	public Image parentBg;
	public Image xpImage;
	public Image coinsImage;
	public Image gemsImage;
	public Image xpProgressBar;
	public Image coinsProgressBar;
	public Image gemsProgressBar;
	public Text xp;
	public Text coins;
	public Text gems;
}

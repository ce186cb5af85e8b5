/*
 * Serializable group of the result screen's booster UI: its LevelResultState, the ad buttons,
 * their backgrounds and three texts.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class LevelEarningBoosterObjects
{
	public LevelResultState levelResultState;
	public GameObject adEnabledButtton;
	public GameObject adDisabledButtton;
	public GameObject adEnabledButttonTextBg;
	public GameObject adDisabledButttonTextBg;
	public Text watchAndEarnText;
	public Text rewardAmountText;
	public Text moreAdsLaterText;
}

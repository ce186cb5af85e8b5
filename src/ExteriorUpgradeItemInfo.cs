/*
 * Groups the UI references of an exterior upgrade item's info pop-up: bar image arrays, the item
 * image, timer progress, name, cost, XP and timer texts, and the objects for the timer bar,
 * upgrade button, maxed-out state and level indicators. The class has no logic, so each reference
 * is assigned in the Inspector.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class ExteriorUpgradeItemInfo
{
    public Image[] extraCustomerBar;
    public Image[] extraWaitTimeBar;
    public Image[] extraTipTimeBar;
    public Image[] extraTipAmountBar;
    public Image itemImageInPopUp;
    public Image timeProgress;
    public Text itemName;
    public Text coinCostInPopUp;
    public Text goldCostInPopUp;
    public Text xpTextInPopUp;
    public Text instantInstallCostInPopUp;
    public Text installTimer;

    public GameObject timeBarObj;
    public GameObject upgradeButtonObj;
    public GameObject upgradeMaxedOut;
    public GameObject[] upgradeLevelIndicator;
}

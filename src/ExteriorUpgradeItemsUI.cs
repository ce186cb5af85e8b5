/*
 * Holds one exterior upgrade item's data and UI references: sprite arrays alongside string arrays
 * of names, the item and shadow images, a timer progress bar, cost and timer texts, a poof
 * particle effect, and objects for the buttons, timer, maxed-out state, free text, level
 * indicators and notify icon. Being serializable with only public fields, it is filled in the
 * Inspector and nested in ExteriorUpgradeDetails.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class ExteriorUpgradeItemsUI
{
    public string name;
    public Sprite[] itemSprite;
    public string[] itemSpriteName;
    public Image itemImage;
    public Image shadowImage;
    public Sprite[] updatedShadowImage;
    public string[] updatedShadowImageName;
    public Image timeProgressBar;
    public Text nameText;
    public Text coinForUpgrade;
    public Text goldForUpgrade;
    public Text instantInstallCost;
    public Text installTimer;
    public ParticleSystem poofEffect;
    public GameObject itemInfoButtonObj;
    public GameObject upgradeMaxedOut;
    public GameObject timerObject;
    public GameObject upgradeButtonObj;
    public GameObject instantInstallButtonObj;
    public GameObject freeTextObj;
    public GameObject[] upgradeLevelIndicator;
    public GameObject notifyIcon;
}

/*
 * Screen state for one city's exterior upgrades, shown by OnEnter and hidden by OnExit, which also
 * turn Update on and off. While active, it redraws every item each frame from
 * UpgradeManager.exteriorUpgradePerCity for Global.cityID. It also promotes and saves any started
 * install whose remaining time has run out. Clicking an item records it for the speed-up ad,
 * charges GameManager.TC for the next level, stamps the start with server time and saves. The
 * per-frame pass then shows the countdown.
 */
using UnityEngine;

public class ExteriorUpgradeState : MenuState
{
	public GameObject exteriorUpgradeScreen;
	public ExteriorUpgradeDetails[] exteriorUpgradeDetails;

	private static ExteriorUpgradeState _instance;

	/// <summary>
	/// Falls back to a scene search when Awake has not registered an instance.
	/// </summary>
	public static ExteriorUpgradeState instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<ExteriorUpgradeState>();
			}
			return _instance;
		}
	}

	void Awake()
	{
		if (_instance == null)
		{
			_instance = this;
		}
		// Starts disabled so Update does not redraw until OnEnter enables it.
		enabled = false;
		stateID = StateID.ExteriorUpgradeState;
	}

	void OnDestroy()
	{
		if (_instance == this)
		{
			_instance = null;
		}
	}

	public override void OnEnter()
	{
		enabled = true;
		exteriorUpgradeScreen.SetActive(true);
		MainMenuState.instance.UpdateTreasury();
		UpdateItems();
	}

	public override void OnExit()
	{
		enabled = false;
		exteriorUpgradeScreen.SetActive(false);
	}

	/// <summary>
	/// Runs every frame while the state is entered, so timers and finished installs are picked up
	/// without further calls.
	/// </summary>
	void Update()
	{
		UpdateItems();
	}

	// The item's upgrade button: selects the item and, with the coins for its next level, pays them and starts the install.
	public void OnClickUpgradeItem(int item)
	{
		AdManager.itemSelectedForExterior = item;
		InteriorUpgrade upgrade = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[item];
		// The cost of the next level: an item at level 0 pays upgradeCostCoins[1].
		int cost = upgrade.upgradeCostCoins[upgrade.upgradeLevel + 1];
		if (GameManager.TC < cost)
		{
			MainMenuState.instance.DisplayTextPopUp(true, Localization.Get("notEnoughCoins"), true);
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
			return;
		}
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		GameManager.TC -= cost;
		upgrade.isUpgradeStarted = true;
		// The start is stamped with server time, which the remaining-time calculation is measured
		// against.
		upgrade.startDate = SessionHandler.instance.CurrentTimeFromServer.ToString();
		UpgradeManager.SaveSingleObject(Global.cityID, item);
		MainMenuState.instance.UpdateTreasury();
		UpdateItems();
		AdManager.instance.CheckAdStatus(AdPlacement.Exterior_Upgrade_Speedup);
	}

	// Each item of the city: a finished install goes up one level; then its level, and its next level's cost and install
	// time (counting down while it installs), or the maxed-out mark.
	private void UpdateItems()
	{
		InteriorUpgrade[] upgrades = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade;
		for (int i = 0; i < upgrades.Length; i++)
		{
			InteriorUpgrade upgrade = upgrades[i];
			// Item UI is taken from the first details entry, at the same index as the upgrade.
			ExteriorUpgradeItemsUI itemUI = exteriorUpgradeDetails[0].exteriorUpgradeItems[i];
			int remaining = UpgradeManager.CalculateUpgradeRemainingTime(Global.cityID, i);
			// A remaining time of -1 from CalculateUpgradeRemainingTime is treated as a finished
			// install, which raises the level and clears the start.
			if (upgrade.isUpgradeStarted && remaining == -1)
			{
				upgrade.upgradeLevel++;
				upgrade.isUpgradeStarted = false;
				upgrade.startDate = string.Empty;
				UpgradeManager.SaveSingleObject(Global.cityID, i);
				if (i == AdManager.itemSelectedForExterior)
				{
					AdManager.instance.exteriorUpgradeSpeedupObjects.adEnabledButtonForExterior.SetActive(false);
					AdManager.instance.exteriorUpgradeSpeedupObjects.adDisabledButtonForExterior.SetActive(false);
				}
			}
			// Maxed out at the last index of the cost array: four costs give a top level of 3.
			bool maxedOut = upgrade.upgradeLevel == upgrade.upgradeCostCoins.Length - 1;
			itemUI.nameText.text = itemUI.name;
			for (int level = 0; level < itemUI.upgradeLevelIndicator.Length; level++)
			{
				// At level 2, indicators 0 and 1 are lit and the rest are hidden.
				itemUI.upgradeLevelIndicator[level].SetActive(level < upgrade.upgradeLevel);
			}
			itemUI.upgradeMaxedOut.SetActive(maxedOut);
			itemUI.upgradeButtonObj.SetActive(!maxedOut && !upgrade.isUpgradeStarted);
			itemUI.timerObject.SetActive(upgrade.isUpgradeStarted);
			itemUI.installTimer.gameObject.SetActive(!maxedOut);
			if (maxedOut)
			{
				continue;
			}
			int nextLevel = upgrade.upgradeLevel + 1;
			int seconds = upgrade.isUpgradeStarted ? remaining : upgrade.upgradeTime[nextLevel];
			itemUI.coinForUpgrade.text = upgrade.upgradeCostCoins[nextLevel].ToString();
			// For example, 3725 seconds shows as 01h:02m:05s.
			itemUI.installTimer.text = string.Format("{0:00}h:{1:00}m:{2:00}s", seconds / 3600, seconds / 60 % 60, seconds % 60);
			// With an install time of 600 and 150 seconds left, the bar is 0.75 full; before the
			// start, seconds equals the full time, so the bar is empty.
			itemUI.timeProgressBar.fillAmount = 1f - (float)seconds / upgrade.upgradeTime[nextLevel];
		}
	}
}

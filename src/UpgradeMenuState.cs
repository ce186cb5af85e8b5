/*
 * Shows the upgrade screen and calls UpdateTreasury on MainMenuState on entering. Awake keeps the
 * component disabled until OnEnter runs.
 */
using UnityEngine;

public class UpgradeMenuState : MenuState
{
	public GameObject upgradeScreen;

	void Awake()
	{
		enabled = false;
		stateID = StateID.UpgradeMenuState;
	}

	public override void OnEnter()
	{
		enabled = true;
		upgradeScreen.SetActive(true);
		MainMenuState.instance.UpdateTreasury();
	}

	public override void OnExit()
	{
		enabled = false;
		upgradeScreen.SetActive(false);
	}
}

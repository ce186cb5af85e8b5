/*
 * Menu state for the slot machine screen. Awake stores its state ID and starts it disabled.
 * OnEnter shows the screen and back button, refreshes the shared coin and gem display and calls
 * the converter's setup. OnExit hides the screen and its text pop-up.
 */
using UnityEngine;

public class SlotMachineState : MenuState
{
	public GameObject slotMachineScreen;
	public GameObject backButton;
	public GameObject textPopUp;
	public FortuneWheelManager fortuneWheelManager;

	void Awake()
	{
		enabled = false;
		stateID = StateID.SlotMachineState;
	}

	public override void OnEnter()
	{
		enabled = true;
		slotMachineScreen.SetActive(true);
		backButton.SetActive(true);
		UpdateHUD();
		CoinToGemConverter.instance.OnEnableCustom();
	}

	public override void OnExit()
	{
		enabled = false;
		slotMachineScreen.SetActive(false);
		textPopUp.SetActive(false);
	}

	public override void OnBack()
	{
		// While the back button is hidden, OnBack does nothing and the state stays put.
		if (!backButton.activeSelf)
		{
			return;
		}
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		MenuSystem.instance.changeState(StateID.CitySelectionState, false);
	}

	public void UpdateHUD()
	{
		MainMenuState.instance.UpdateTreasury();
	}

	public void CloseErrorPopUp()
	{
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		CoinToGemConverter.instance.errorPopUp.SetActive(false);
	}
}

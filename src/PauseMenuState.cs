/*
 * Pause menu state: entering freezes time and shows the menu with its parent, and leaving restores
 * time 1 and hides both. Back and resume both return to the in-game state.
 */
using UnityEngine;

public class PauseMenuState : MenuState
{
	public GameObject pauseMenu;

	public static bool isGamePause;

	private Coroutine showQuestCoroutine;

	void Awake()
	{
		enabled = false;
		stateID = StateID.PauseMenuState;
	}

	public override void OnEnter()
	{
		enabled = true;
		isGamePause = true;
		Time.timeScale = 0f;
		pauseMenu.transform.parent.gameObject.SetActive(true);
		pauseMenu.SetActive(true);
	}

	public override void OnExit()
	{
		enabled = false;
		isGamePause = false;
		Time.timeScale = 1f;
		pauseMenu.transform.parent.gameObject.SetActive(false);
		pauseMenu.SetActive(false);
	}

	public override void OnBack()
	{
		OnClickResume();
	}

	public void OnClickResume()
	{
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		MenuSystem.instance.changeState(StateID.InGameState, false);
	}

	public void ShowQuestUIOnRefresh()
	{
		// Stops any earlier wait, so only one coroutine at a time opens the quest UI.
		if (showQuestCoroutine != null)
		{
			StopCoroutine(showQuestCoroutine);
		}
		if (Global.isDailyQuestGeneralOnBoardingDone)
		{
			showQuestCoroutine = StartCoroutine(ShowQuestUIWhenFree());
		}
	}

	private System.Collections.IEnumerator ShowQuestUIWhenFree()
	{
		// WaitUntil is checked every frame even at timeScale 0, so it completes while paused once
		// the notification popup closes.
		yield return new WaitUntil(() => !MainMenuState.instance.notificationPopUp.activeSelf);
		DailyQuestManager.isShowDailyQuestUIOnRefresh = false;
		if (DailyQuestUIHandler.Instance && !DailyQuestUIHandler.Instance.isUIActive)
		{
			DailyQuestUIHandler.Instance.OnClickShowUIButton();
		}
	}
}

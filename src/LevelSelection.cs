/*
 * A menu state for choosing a level. OnEnter shows either the normal or the challenge list.
 * SelectLevel uses the same challenge test to also store the pick as the challenge level. Picking
 * a level while this state is current starts the transition into play. ShowQuestUIOnRefresh waits
 * until onboarding and the notification popup are gone before opening the daily quest panel.
 */
using System.Collections;
using UnityEngine;

public class LevelSelection : MenuState
{
	public GameObject menuHUD;
	public GameObject levelSelectScreen;
	public GameObject levelSelectChallangeScreen;
	public GameObject dailyQuestSystemScreen;
	public GameObject offerButton;

	private Coroutine showQuestCoroutine;

	void Awake()
	{
		enabled = false;
		stateID = StateID.LevelSelectionState;
	}

	public override void OnEnter()
	{
		enabled = true;
		menuHUD.transform.parent.gameObject.SetActive(true);
		menuHUD.SetActive(true);
		// Challenge mode needs the city's challenge to be both enabled and unlocked, with the Play
		// button not clicked; otherwise the normal list shows.
		bool isChallenge = Global.isChallengeEnabled[Global.cityID] && Global.isChallangeUnlocked[Global.cityID] && !CitySelectionState.isPlayButtonClicked;
		levelSelectScreen.transform.parent.gameObject.SetActive(!isChallenge);
		levelSelectScreen.SetActive(!isChallenge);
		levelSelectChallangeScreen.transform.parent.gameObject.SetActive(isChallenge);
		levelSelectChallangeScreen.SetActive(isChallenge);
		EnableOfferButton();
		MainMenuState.instance.UpdateTreasury();
		SoundManager.instance.PlayBGSound(SoundState.BG_MUSIC_MAIN);
	}

	public override void OnExit()
	{
		enabled = false;
		levelSelectScreen.SetActive(false);
		levelSelectChallangeScreen.SetActive(false);
	}

	public override void OnBack()
	{
		if (MenuSystem.isBackDisabled)
		{
			return;
		}
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		// Both lists' parents are hidden here because OnExit hides only the screens themselves.
		levelSelectScreen.transform.parent.gameObject.SetActive(false);
		levelSelectChallangeScreen.transform.parent.gameObject.SetActive(false);
		MenuSystem.instance.changeState(StateID.CitySelectionState, false);
	}

	public void SelectLevel(int level)
	{
		Global.levelNumber = level;
		// levelNumber is set in every case, so in challenge mode both numbers hold the same pick.
		if (Global.isChallengeEnabled[Global.cityID] && Global.isChallangeUnlocked[Global.cityID] && !CitySelectionState.isPlayButtonClicked)
		{
			Global.challangeLevelNumber = level;
		}
		Global.isGamePlayState = true;
		MenuSystem.isLevelClicked = true;
		// Outside this state the call only records the level and flags, and no transition starts.
		if (MenuSystem.instance.CurrentStateID == StateID.LevelSelectionState)
		{
			Global.loadTime = Time.realtimeSinceStartup;
			Global.previousSceneName = SceneNames.MainMenu.ToString();
			MenuSystem.instance.CloudStateTransition(0);
			MenuSystem.instance.StartStateTransition();
		}
	}

	public void EnableOfferButton()
	{
		offerButton.SetActive(PitchSystem.IsOfferAvailable);
	}

	public void ShowQuestUIOnRefresh()
	{
		// Stopping the earlier wait leaves at most one pending per refresh.
		if (showQuestCoroutine != null)
		{
			StopCoroutine(showQuestCoroutine);
		}
		if (Global.isDailyQuestGeneralOnBoardingDone)
		{
			showQuestCoroutine = StartCoroutine(ShowQuestUIWhenFree());
		}
	}

	private IEnumerator ShowQuestUIWhenFree()
	{
		// WaitUntil checks every frame, so the panel opens on the first frame where onboarding has
		// stopped and the popup is hidden.
		yield return new WaitUntil(() => !OnBoarding.instance.onBoardingPlaying && !MainMenuState.instance.notificationPopUp.activeSelf);
		DailyQuestManager.isShowDailyQuestUIOnRefresh = false;
		// The refresh flag is already cleared here, so a missing or already open panel just skips
		// the open.
		if (DailyQuestUIHandler.Instance && !DailyQuestUIHandler.Instance.isUIActive)
		{
			DailyQuestUIHandler.Instance.OnClickShowUIButton();
		}
	}
}

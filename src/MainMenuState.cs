/*
 * Drives the main menu state: it shows its screen on OnEnter and hides it on OnExit, refreshes the
 * coin and gem counters, and opens and closes the notification, text and level-up popups. A
 * scene-wide instance is cached for callers. The text popup can freeze Time.timeScale and mute
 * effects until DisableTextPopUp restores them.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenuState : MenuState
{
	public GameObject mainMenuScreen;
	public Text[] coinsTexts;
	public Text[] gemsTexts;

	public GameObject notificationPopUp;
	public Text notificationTitleText;
	public Text notificationText;
	public GameObject textPopUp;
	public Text popupText;
	public GameObject multipleDeviceOnlinePopUp;

	public GameObject playerLevelUpScreen;
	public GameObject newCityUnlockLevelUpScreen;
	public Text playerLevelText;
	public Text playerLevelTextCityUnlock;
	public Text levelUpCoinRewardText;
	public Text levelUpGoldRewardText;
	public Text levelUpCoinRewardTextCityUnlock;
	public Text levelUpGoldRewardTextCityUnlock;
	public Image unlockScreenImage;
	public GameObject unlockScreenImage2;
	public GameObject unlockScreenImage3;
	public Sprite[] unlockScreenSprite;
	public Sprite unlockCasinoImage;
	public GameObject cruiseRoyalObject;
	public Text cruiseRoyalTextText;

	public Text menuHudPlayerXpLevel;
	public Text menuHudPlayerXpCurrentProgress;
	public Image menuHudPlayerXpProgressBar;
	public Text inGameHudPlayerXpLevel;
	public Text inGameHudPlayerXpCurrentProgress;
	public Image inGameHudPlayerXpProgressBar;
	public Text nextLevelRewardCoinAmount;
	public Text nextLevelRewardGemAmount;
	public UiLocalize nextRewardText;

	public ThanksGivingEvent thanksGivingEvent;
	public bool isNotEnoughCurrencyPitch;
	public int xForLooping;

	private static MainMenuState _instance;

	public static MainMenuState instance
	{
		get
		{
			// Falls back to a scene search when read before Awake or after destruction, and yields
			// null if no active one exists.
			if (_instance == null)
			{
				_instance = FindObjectOfType<MainMenuState>();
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
		// Stays disabled until OnEnter turns it on, and OnExit turns it off again.
		enabled = false;
		stateID = StateID.MainMenuState;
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
		mainMenuScreen.SetActive(true);
		UpdateTreasury();
		SoundManager.instance.PlayBGSound(SoundState.BG_MUSIC_MAIN);
	}

	public override void OnExit()
	{
		enabled = false;
		mainMenuScreen.SetActive(false);
	}

	public void OnClickPlay()
	{
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		MenuSystem.instance.changeState(StateID.CitySelectionState, true);
	}

	public void UpdateTreasury()
	{
		foreach (Text coinsText in coinsTexts)
		{
			// Every text in an array gets the same value.
			coinsText.text = GameManager.TC.ToString();
		}
		foreach (Text gemsText in gemsTexts)
		{
			gemsText.text = GameManager.TG.ToString();
		}
	}

	public void DisplayNotificationPopUp(bool enable, string title, string message)
	{
		notificationTitleText.text = title;
		notificationText.text = message;
		notificationPopUp.SetActive(enable);
	}

	public void DisableNotificationPopUp()
	{
		notificationPopUp.SetActive(false);
		notificationTitleText.text = string.Empty;
		notificationText.text = string.Empty;
	}

	public void ShowNoInternetPopup()
	{
		DisplayNotificationPopUp(true, Localization.Get("oops"), Localization.Get("checkInternetConnection2"));
	}

	public void ShowIAPServerIssuePopUp()
	{
		thanksGivingEvent.loadingScreen.SetActive(false);
		ShowNoInternetPopup();
	}

	// The popup pauses the game while it shows; closing it restarts time and sound.
	public void DisplayTextPopUp(bool enable, string text, bool pauseGame)
	{
		popupText.text = text;
		textPopUp.SetActive(enable);
		if (enable && pauseGame)
		{
			Time.timeScale = 0f;
			SoundManager.instance.MuteAllSFXFromList(true);
		}
	}

	public void DisableTextPopUp()
	{
		textPopUp.SetActive(false);
		popupText.text = string.Empty;
		// Time resumes whether or not the popup paused it. Effects are unmuted only when
		// Global.isSfxOn, so effects switched off stay muted.
		Time.timeScale = 1f;
		if (Global.isSfxOn)
		{
			SoundManager.instance.MuteAllSFXFromList(false);
		}
	}

	public IEnumerator ShowPlayerLevelUp()
	{
		// WaitForSeconds counts scaled time, so this wait does not end while Time.timeScale is 0.
		yield return new WaitForSeconds(0.5f);
		// Exactly one screen shows. The city-unlock one shows when PL equals any entry of
		// Global.unlockCityExperienceLevel, e.g. {5, 10} with PL 10; otherwise the plain one
		// shows.
		bool cityUnlocked = Array.IndexOf(Global.unlockCityExperienceLevel, PlayerExperience.PL) >= 0;
		newCityUnlockLevelUpScreen.SetActive(cityUnlocked);
		playerLevelUpScreen.SetActive(!cityUnlocked);
		SoundManager.instance.PlaySFX(SoundState.SFX_REWARDED);
	}

	public void DisableLevelUpScreen()
	{
		playerLevelUpScreen.SetActive(false);
		newCityUnlockLevelUpScreen.SetActive(false);
		Global.isPlayerLevelUp = false;
		UpdateTreasury();
	}

	public void OnClickRefresh()
	{
		multipleDeviceOnlinePopUp.SetActive(false);
		Global.previousSceneName = string.Empty;
		// The scene is loaded by its SceneNames entry's name, so that name must match the scene in
		// the build.
		SceneManager.LoadScene(SceneNames.Splash.ToString());
	}
}

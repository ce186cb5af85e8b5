/*
 * Runs the settings screen. It switches music and sound effects on and off, keeps the Facebook and
 * Google Play login buttons matched to the current login state on every frame, changes the UI
 * language, and opens prefilled support and data-deletion mails. It can also wipe the player's
 * progress. Enabling the component shows the screen and hides the city map canvas. Closing it
 * through OnClickSettingEvents(3) disables the component, and OnDisable brings the map back. Both
 * reset paths save the values that must survive, call PlayerPrefs.DeleteAll, write those values
 * back, zero the gameplay counters on Global, and then load a fresh scene.
 */
using System;
using System.Text;
using System.Linq;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;
using Facebook.Unity;
using Playblazer;

/// <summary>
/// The inspector must fill every GameObject, Slider, Image and sprite field that the code uses
/// without a null check. OnEnable, Update and the click handlers read fbLogIn, gpsLogIn,
/// settingScreen, languageSelectPopup and similar fields directly. Only CityMapScreenCanvas and the
/// four reward badges are tested for null.
/// </summary>
public class SettingScript : MonoBehaviour
{
	/// <summary>
	/// Shown by OnClickConfirmDeleteProfile when there is no connection. It is closed by
	/// CloseErrorPopUpForNoInternet or by the back key through OnSettingsBack.
	/// </summary>
	public GameObject errorPopUpForNoInternet;
	/// <summary>
	/// Hidden together with its parent while the settings component is enabled, and shown again in
	/// OnDisable. It may be left empty, because both places test it for null first.
	/// </summary>
	public GameObject CityMapScreenCanvas;
	/// <summary>
	/// Reward badges next to the Google Play button. OnEnable shows them only while
	/// Global.isGoogleplayLoggedinOnce is false. Either badge may be null.
	/// </summary>
	public GameObject googlePlayLogInCoinReward;
	public GameObject googlePlayLogInGemsReward;
	/// <summary>
	/// Reward badges next to the Facebook button. OnEnable shows them only while
	/// FacebookManager.launchedOnce is false. Either badge may be null.
	/// </summary>
	public GameObject FbLogInCoinReward;
	public GameObject FbLogInGemsReward;
	public NotificationManager notificationManager;
	public GameObject settingScreen;
	public GameObject resetConfirmScreen;
	/// <summary>
	/// Label objects for the two login buttons. Update keeps exactly one object of each
	/// login/logout pair active. OnEnable also expects fbLogIn's parent to carry both a Button and
	/// an Image, and both labels to carry a Text.
	/// </summary>
	public GameObject fbLogIn, fbLogOut, gpsLogIn, gpsLogOut;
	public GameObject fbDisableButton;
	public Slider musicSlider, sfxSlider;
	public Dropdown localizationOption;
	public GameObject bgMusicOn, bgMusicOff, sfxOn, sfxOff;
	/// <summary>
	/// Subject line for the support mail in SocialEvents case 2. SendMailForDeleteProfile
	/// overwrites this field with its own subject, so the support mail uses whatever value the
	/// field holds at that moment.
	/// </summary>
	public string mailSubject;
	string sendMailTo = "support@studio.example";
	/// <summary>
	/// Recipient of the data-deletion mail built in SendMailForDeleteProfile.
	/// </summary>
	string sendMailForGDPR = "privacy@studio.example";
	public Text bundleVersionCodeText;
	float prevMusicVal = 1, prevSfxValue = 1;
	public GameObject languageSelectPopup;
	public GameObject settingCloseButton;
	public Text settingtext;
	/// <summary>
	/// Static, so every instance shares it and ResettingLanguage can set it without an instance. It
	/// is cast to int to choose which languageSelectionSprites entry turns blue and which half of
	/// the language list to scroll to. The enum's numeric order must therefore follow the order of
	/// the sprite array.
	/// </summary>
	public static Languages languageSelected;
	public Sprite blueButtonSprite;
	public Sprite fbBlueButtonSprite;
	public Sprite greyButtonSprite;
	/// <summary>
	/// One Image per language button. Index i is highlighted when it equals (int)languageSelected,
	/// and every other index gets the grey sprite.
	/// </summary>
	public Image[] languageSelectionSprites;
	/// <summary>
	/// Set to true in OnClickResetConfirmEvent when a reset is confirmed. Nothing in this class
	/// sets it back to false.
	/// </summary>
	public static bool isReset = false;
	/// <summary>
	/// System-language names that ResettingLanguage accepts directly. Each entry is compared with
	/// Application.systemLanguage.ToString() and then passed to Localization.language, so it must
	/// match both a SystemLanguage name and a language that Localization knows.
	/// </summary>
	static string[] totalLanguages = { "English", "Chinese", "German", "Spanish", "French", "Indonesian", "Italian", "Japanese", "Korean", "Portuguese", "Russian", "Arabic" };
	/// <summary>
	/// Scrolled to y = -150 when the selected language's index is below 6, and to y = 150
	/// otherwise, so the selected button is in view when the popup opens.
	/// </summary>
	public RectTransform languageSelectScrollBarGrid;
	public GameObject deleteProfilePopUp;
	/// <summary>
	/// When true, DisableDeleteProfilePopUp skips its tap sound. The flag is cleared on every call,
	/// so it suppresses the sound at most once.
	/// </summary>
	bool soundShouldBlock;
	public GameObject dropDownButton;
	/// <summary>
	/// Sprite put on dropDownButton when OnEnable disables that button in the pause menu.
	/// </summary>
	public Sprite dropDownDiableSprite;

	private void Awake()
	{
		// Starts the component disabled, so Update's per-frame polling only runs after the
		// settings screen is opened by enabling the component.
		this.enabled = false;
	}

	/// <summary>
	/// Per-instance flag, so the settings_screen_shown analytics event is sent only on the first
	/// OnEnable of this instance, not on every opening.
	/// </summary>
	bool isSettingShownFired = false;
	[HideInInspector]
	public bool isConfirmDeletePressed;
	/// <summary>
	/// startTime, startTimerForLoadingScreen and languageSelectedInSettingsMenuIngame hold a
	/// language change that is waiting to run. OnClickLanguageSelect writes them when it is called
	/// from the pause menu. Update reads them and clears the flag once the change is applied.
	/// </summary>
	float startTime;
	bool startTimerForLoadingScreen;
	int languageSelectedInSettingsMenuIngame;

	void Update()
	{
		// The Escape key, which is Android's back key, only closes the language popup here. It
		// does so only when SwrveManager reports IsIamEnabled as false.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (!SwrveManager.GetInstance().IsIamEnabled)
			{
				if (languageSelectPopup.activeSelf)
				{
					languageSelectPopup.SetActive(false);
				}
			}
		}


		// Matches the Facebook login/logout pair to FB.IsLoggedIn on every frame.
		// CorrectImagePositions is called only when an object actually changes state, so a frame
		// with nothing to change does no layout work.
		if (FB.IsLoggedIn)
		{
			if (fbLogIn.activeSelf)
			{
				ScriptLocalize.info.CorrectImagePositions();
				fbLogIn.SetActive(false);
			}
			if (!fbLogOut.activeSelf)
			{
				ScriptLocalize.info.CorrectImagePositions();
				fbLogOut.SetActive(true);
			}
		}
		else
		{
			if (!fbLogIn.activeSelf)
			{
				ScriptLocalize.info.CorrectImagePositions();
				fbLogIn.SetActive(true);
			}
			if (fbLogOut.activeSelf)
			{
				fbLogOut.SetActive(false);
				ScriptLocalize.info.CorrectImagePositions();
			}
		}

		// Same matching for the Google Play pair, driven by
		// GooglePlayServices.checkAuthentication.
		if (GooglePlayServices.checkAuthentication)
		{
			if (gpsLogIn.activeSelf)
			{
				ScriptLocalize.info.CorrectImagePositions();
				gpsLogIn.SetActive(false);
			}
			if (!gpsLogOut.activeSelf)
			{
				ScriptLocalize.info.CorrectImagePositions();
				gpsLogOut.SetActive(true);
			}
		}
		else
		{
			if (!gpsLogIn.activeSelf)
			{
				ScriptLocalize.info.CorrectImagePositions();
				gpsLogIn.SetActive(true);
			}
			if (gpsLogOut.activeSelf)
			{
				ScriptLocalize.info.CorrectImagePositions();
				gpsLogOut.SetActive(false);
			}
		}

		// Applies the language change deferred from the pause menu. It uses Time.unscaledTime,
		// which ignores Time.timeScale. For example, if OnClickLanguageSelect ran at unscaled time
		// 20.0, this branch fires on the first frame after 21.0. It clears the flag at the end, so
		// it runs once per selection.
		if (startTimerForLoadingScreen)
		{
			if (Time.unscaledTime > (startTime + 1))
			{
				settingCloseButton.SetActive(true);
				notificationManager.CancelAllNotification();

				string tempLang = "English";
				// Indices 0 to 11 follow the same order as totalLanguages and as the switch in
				// SetLanguage. An index outside that range leaves tempLang as "English" but
				// changes neither Localization.language nor languageSelected.
				switch (languageSelectedInSettingsMenuIngame)
				{
					case 0:
						Localization.language = "English";
						tempLang = "English";
						languageSelected = Languages.ENGLISH;
						Global.userSelectedLanguage = tempLang;
						break;

					case 1:
						Localization.language = "Chinese";
						tempLang = "Chinese";
						languageSelected = Languages.CHINESE;
						Global.userSelectedLanguage = tempLang;
						break;

					case 2:
						tempLang = "German";
						Localization.language = "German";
						languageSelected = Languages.GERMAN;
						Global.userSelectedLanguage = tempLang;
						break;

					case 3:
						tempLang = "Spanish";
						Localization.language = "Spanish";
						languageSelected = Languages.SPANISH;
						Global.userSelectedLanguage = tempLang;
						break;

					case 4:
						Localization.language = "French";
						languageSelected = Languages.FRENCH;
						tempLang = "French";
						Global.userSelectedLanguage = tempLang;
						break;

					case 5:
						Localization.language = "Indonesian";
						languageSelected = Languages.INDONESIAN;
						tempLang = "Indonesian";
						Global.userSelectedLanguage = tempLang;
						break;

					case 6:
						Localization.language = "Italian";
						languageSelected = Languages.ITALIAN;
						tempLang = "Italian";
						Global.userSelectedLanguage = tempLang;
						break;

					case 7:
						Localization.language = "Japanese";
						languageSelected = Languages.JAPANESE;
						tempLang = "Japanese";
						Global.userSelectedLanguage = tempLang;
						break;

					case 8:
						Localization.language = "Korean";
						languageSelected = Languages.KOREAN;
						tempLang = "Korean";
						Global.userSelectedLanguage = tempLang;
						break;

					case 9:
						Localization.language = "Portuguese";
						languageSelected = Languages.PORTUGUESE;
						tempLang = "Portuguese";
						Global.userSelectedLanguage = tempLang;
						break;

					case 10:
						Localization.language = "Russian";
						languageSelected = Languages.RUSSIAN;
						tempLang = "Russian";
						Global.userSelectedLanguage = tempLang;
						break;

					case 11:
						Localization.language = "Arabic";
						languageSelected = Languages.ARABIC;
						tempLang = "Arabic";
						Global.userSelectedLanguage = tempLang;
						break;
				}
				// OnEnable later parses Global.oldLanguageSelected into the Languages enum. It
				// must therefore hold one of the twelve language names, which every case above
				// guarantees.
				Global.oldLanguageSelected = tempLang;
				// Relocalizes in this order: the shared texts first, then the next-reward text,
				// then the highlighted language tab for the chosen index.
				ScriptLocalize.info.OnLocalize();
				MainMenuState.instance.nextRewardText.CheckLocalization();
				ScriptLocalize.info.EnableCurrentLanguageTab(languageSelectedInSettingsMenuIngame);
				// The city names, sale text, challenge text and city checks are only refreshed
				// when the city selection state is current. In other states they keep their old
				// text until that screen refreshes them itself.
				if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
				{
					CitySelectionState.instance.ReLocalizeCityNames();
					CitySelectionState.instance.LocalLizeForSaletext();
					CitySelectionState.instance.LocalizeChallangeText(Global.cityIDForEnableChallenge);
					CitySelectionState.instance.CheckCities();
					CitySelectionState.instance.CheckRamenStreetAbTest();
					CitySelectionState.instance.CheckTacoStreetAbTest();
				}
				if (MenuSystem.instance.CurrentStateID == StateID.PauseMenuState)
				{
					OnBoarding.instance.LocalizeAgainOnboarding();
				}

				notificationManager.CancelAllNotification();
				notificationManager.SetNotifications();

				// For Arabic, ArabicFixer.Fix reshapes the localized "bestValue" string before
				// display, and a left-aligned label is switched to right alignment. Both objects
				// are tested for null first, so the pitch system may be absent.
				if (PitchSystem.instance != null && PitchSystem.instance.bestoffertext != null)
				{
					if (Global.oldLanguageSelected == "Arabic")
					{
						// for the reshaping of the localized string.
						PitchSystem.instance.bestoffertext.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("bestValue"), false, false);
						if (PitchSystem.instance.bestoffertext.alignment == TextAnchor.MiddleLeft)
						{
							PitchSystem.instance.bestoffertext.alignment = TextAnchor.MiddleRight;
						}
					}
					else
					{
						PitchSystem.instance.bestoffertext.text = Localization.Get("bestValue");
					}
				}

				// The free-gems label is found by the child path "Bg" then "Free Gem". Renaming
				// either child makes Find return null, and the GetComponent call would then throw.
				if (AdManager.instance != null && AdManager.instance.cappedTVObjects.adEnabledButtton != null)
				{
					if (Global.oldLanguageSelected == "Arabic")
					{
						// for the reshaping of the localized string.
						AdManager.instance.cappedTVObjects.adEnabledButtton.transform.Find("Bg").Find("Free Gem").GetComponent<Text>().text = ArabicSupport.ArabicFixer.Fix(Localization.Get("freeGems1"), false, false);
						if (AdManager.instance.cappedTVObjects.adEnabledButtton.transform.Find("Bg").Find("Free Gem").GetComponent<Text>().alignment == TextAnchor.MiddleLeft)
						{
							AdManager.instance.cappedTVObjects.adEnabledButtton.transform.Find("Bg").Find("Free Gem").GetComponent<Text>().alignment = TextAnchor.MiddleRight;
						}
					}
					else
					{
						AdManager.instance.cappedTVObjects.adEnabledButtton.transform.Find("Bg").Find("Free Gem").GetComponent<Text>().text = Localization.Get("freeGems1");
					}
				}

				// Clears the pending flag before hiding the loading screen and the language popup,
				// so the next frame does not repeat the change.
				startTimerForLoadingScreen = false;
				InAppPurchaseScript.instance.thanksGivingEvent.loadingScreen.SetActive(false);
				languageSelectPopup.SetActive(false);
				ServerIAPHandler.Instance.LocalizeData();
			}
		}
		// Called on every frame while the component is enabled, whether or not anything above
		// changed.
		InitPlugins.instance.CheckGoogleplayLoggIn();
	}


	/// <summary>
	/// Reverses the part of OnEnable that hid the city map canvas and its parent. It runs whenever
	/// the component is disabled, including through OnClickSettingEvents(3).
	/// </summary>
	public void OnDisable()
	{
		if (CityMapScreenCanvas != null)
		{
			CityMapScreenCanvas.transform.parent.gameObject.SetActive(true);
			CityMapScreenCanvas.SetActive(true);
		}
	}
	
	public void OnEnable()
	{
		// Reward badges are shown only to players who have not yet logged in to Google Play, or
		// for Facebook, whose launchedOnce flag is still false.
		if (Global.isGoogleplayLoggedinOnce)
		{
			DisableGplayRewardObjects();
		}
		else
		{
			EnableGplayRewardObjects();
		}

		if (FacebookManager.launchedOnce)
		{
			DisableFBRewardObjects();
		}
		else
		{
			EnableFBRewardObjects();
		}

		// The language popup always starts closed. The screen's parent is activated before the
		// screen itself, so the screen is visible in the hierarchy.
		languageSelectPopup.SetActive(false);
		settingScreen.transform.parent.gameObject.SetActive(true);
		settingScreen.SetActive(true);
        // In a paused game the Facebook login button is greyed out and made non-interactive. Both
        // labels stay white in either case.
        if (PauseMenuState.isGamePause)
        {
			fbLogIn.transform.parent.GetComponent<Button>().interactable = false;
			fbLogIn.transform.parent.GetComponent<Image>().sprite = greyButtonSprite;
			fbLogIn.GetComponent<Text>().color = Color.white;
			fbLogOut.GetComponent<Text>().color = Color.white;
		}
		else
		{
			fbLogIn.transform.parent.GetComponent<Button>().interactable = true;
			fbLogIn.transform.parent.GetComponent<Image>().sprite = fbBlueButtonSprite;
			fbLogIn.GetComponent<Text>().color = Color.white;
			fbLogOut.GetComponent<Text>().color = Color.white;
		}
		bundleVersionCodeText.text = ServerDataHandler.instance.applicationCurrentVersionCode.ToString();
		// The city selection and pause menu states get fixed labels. Any other state is recorded
		// by its StateID name.
		if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
		{
			Global.invokedFromState = "CitySelectionScreen";
		}
		else if (MenuSystem.instance.CurrentStateID == StateID.PauseMenuState)
		{
			Global.invokedFromState = "PauseMenuScreen";
		}
		else
		{
			Global.invokedFromState = MenuSystem.instance.CurrentStateID.ToString();
		}

		if (!isSettingShownFired)
		{
			isSettingShownFired = true;
			AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.settings_screen_shown);
		}
		// Maps the saved language name to languageSelected before highlighting. For example, if
		// the cast gives 3, sprite 3 becomes blue and all the others grey.
		SetLanguageSelectedVariable();

		for (int i = 0; i < languageSelectionSprites.Length; i++)
		{
			if (i == (int)languageSelected)
			{
				languageSelectionSprites[i].sprite = blueButtonSprite;
			}
			else
			{
				languageSelectionSprites[i].sprite = greyButtonSprite;
			}
		}

		// Indices 0 to 5 scroll the grid to -150, and index 6 and above scroll it to 150.
		// OnClickLanguageChange uses the same split.
		if ((int)languageSelected < 6)
		{
			languageSelectScrollBarGrid.anchoredPosition = new Vector2(0, -150);
		}
		else
		{
			languageSelectScrollBarGrid.anchoredPosition = new Vector2(0, 150);
		}

		if (CityMapScreenCanvas != null)
		{
			CityMapScreenCanvas.transform.parent.gameObject.SetActive(false);
			CityMapScreenCanvas.SetActive(false);
		}

		ScriptLocalize.info.OnLocalize();
		// Enum.Parse needs an exact enum name, so the stored name is uppercased first, for example
		// "Portuguese" becomes "PORTUGUESE". A string that is not a member name, including an
		// empty one, makes Enum.Parse throw ArgumentException.
		languageSelected = (Languages)Enum.Parse(typeof(Languages), Global.oldLanguageSelected.ToUpperInvariant());

		// In the pause menu the language drop-down button is disabled and given the disabled
		// sprite.
		if (MenuSystem.instance.CurrentStateID == StateID.PauseMenuState)
		{
			dropDownButton.GetComponent<Button>().enabled = false;
			dropDownButton.GetComponent<Image>().sprite = dropDownDiableSprite;
		}
		else
		{
			dropDownButton.GetComponent<Button>().enabled = true;
		}
	}

	/// <summary>
	/// Converts Global.oldLanguageSelected to the Languages enum. A string matching none of the
	/// twelve names leaves languageSelected unchanged.
	/// </summary>
	void SetLanguageSelectedVariable()
	{
		switch (Global.oldLanguageSelected)
		{
			case "English":
				languageSelected = Languages.ENGLISH;
				break;

			case "Chinese":
				languageSelected = Languages.CHINESE;
				break;

			case "German":
				languageSelected = Languages.GERMAN;
				break;

			case "Spanish":
				languageSelected = Languages.SPANISH;
				break;

			case "French":
				languageSelected = Languages.FRENCH;
				break;

			case "Indonesian":
				languageSelected = Languages.INDONESIAN;
				break;

			case "Italian":
				languageSelected = Languages.ITALIAN;
				break;

			case "Japanese":
				languageSelected = Languages.JAPANESE;
				break;

			case "Korean":
				languageSelected = Languages.KOREAN;
				break;

			case "Portuguese":
				languageSelected = Languages.PORTUGUESE;
				break;

			case "Russian":
				languageSelected = Languages.RUSSIAN;
				break;

			case "Arabic":
				languageSelected = Languages.ARABIC;
				break;
		}
	}
	
	/// <summary>
	/// Handles the buttons by index: 0 opens the reset confirmation, 1 toggles music, 2 toggles
	/// sound effects, 3 closes settings, and 4 opens the delete-profile popup. Any other index does
	/// nothing.
	/// </summary>
	public void OnClickSettingEvents(int buttonIndex)
	{
		switch (buttonIndex)
		{
			case 0:
				SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
				resetConfirmScreen.SetActive(true);
				break;
			case 1:
				SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
				// Keeps Global.isBGMusicOn, the music AudioSource's mute and the on/off icons in
				// step. Each press flips all three together.
				if (Global.isBGMusicOn)
				{
					Global.isBGMusicOn = false;
					SoundManager.instance.bgMusicSource.mute = true;
					bgMusicOn.SetActive(false);
					bgMusicOff.SetActive(true);
				}
				else
				{
					Global.isBGMusicOn = true;
					SoundManager.instance.bgMusicSource.mute = false;
					bgMusicOn.SetActive(true);
					bgMusicOff.SetActive(false);
				}
				break;
			case 2:
				SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
				// Muting silences both the main effects source and every source in SoundManager's
				// list. Unmuting in the pause menu only unmutes the main source and leaves the
				// listed sources muted.
				if (Global.isSfxOn)
				{
					Global.isSfxOn = false;
					SoundManager.instance.sfxSource.mute = true;
					SoundManager.instance.MuteAllSFXFromList(true);
					sfxOn.SetActive(false);
					sfxOff.SetActive(true);
				}
				else
				{
					Global.isSfxOn = true;
					SoundManager.instance.sfxSource.mute = false;
					if (MenuSystem.instance.CurrentStateID != StateID.PauseMenuState)
					{
						SoundManager.instance.MuteAllSFXFromList(false);
					}
					sfxOn.SetActive(true);
					sfxOff.SetActive(false);
				}
				break;
			// The tap sound is skipped when StoreMenuState is enabled. The reset confirmation is
			// closed if it is open before the settings screen hides.
			case 3:
					if (!MenuSystem.instance.GetComponent<StoreMenuState>().enabled)
					{
						SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
					}
					if (resetConfirmScreen.activeSelf)
					{
						resetConfirmScreen.SetActive(false);
					}
					settingScreen.transform.parent.gameObject.SetActive(false);
					settingScreen.SetActive(false);
					// Rebind returns the settings Animator to its default pose, so the next
					// opening starts its animation from the beginning.
					settingScreen.GetComponent<Animator>().Rebind();
					// Back in gameplay, the pause menu is shown again. The daily quest screen
					// appears above it at sorting order 75 only when both the achievement and
					// mission onboarding flags are set. Outside gameplay, the ad button's parent
					// is made visible instead, if that button exists.
					if (Global.isGamePlayState)
					{
						MenuSystem.instance.GetComponent<PauseMenuState>().pauseMenu.transform.parent.gameObject.SetActive(true);
						MenuSystem.instance.GetComponent<PauseMenuState>().pauseMenu.SetActive(true);
						if (MenuSystem.instance && Global.isAchievementOnBoardingDone && Global.isMissionOnBoardingDone)
						{
							MenuSystem.instance.gameObject.GetComponent<LevelSelection>().dailyQuestSystemScreen.SetActive(true);
							MenuSystem.instance.gameObject.GetComponent<LevelSelection>().dailyQuestSystemScreen.GetComponent<Canvas>().sortingOrder = 75;
						}
					}
					else if (AdManager.instance.cappedTVObjects.adEnabledButtton != null)
					{
						AdManager.instance.cappedTVObjects.adEnabledButtton.transform.parent.gameObject.SetActive(true);
					}
					// Disabling the component stops Update's polling and triggers OnDisable, which
					// shows the city map canvas again.
					this.enabled = false;
				break;
			case 4:
				SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
				deleteProfilePopUp.SetActive(true);
				break;
		}
	}

	public void DisableDeleteProfilePopUp()
	{
		// Plays the tap sound unless soundShouldBlock is set, then always clears that flag and
		// hides the popup.
		if (!soundShouldBlock)
		{
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		}
		soundShouldBlock = false;
		deleteProfilePopUp.SetActive(false);
	}

	/// <summary>
	/// Builds the data-deletion request mail from the "MailForDelete" TextAsset in Resources. If
	/// the asset cannot be loaded, t1 stays null and reading t1.text throws.
	/// </summary>
	void SendMailForDeleteProfile()
	{
		// The address, subject and body are each URL-escaped before going into the link.
		string EmailSubject = WWW.EscapeURL(this.sendMailForGDPR);
		TextAsset t1 = Resources.Load("MailForDelete") as TextAsset;
		if (t1 == null)
		{
			t1 = Resources.Load("MailForDelete") as TextAsset;
		}
		string myText = t1.text;

		AnalyticsManager.instance.CalculateTrackerID();
		// The four parts are joined with no separator. For example, parts 12, 34, 56 and 78 give
		// "12345678".
		string DeviceID = Global.udidForAmazonaPart1.ToString() + Global.udidForAmazonaPart2.ToString() + Global.udidForAmazonaPart3.ToString() + Global.udidForAmazonaPart4.ToString();
		// This mail stamps the time in UTC, while the support mail in SocialEvents uses local
		// time.
		myText = myText.Replace("ReplaceTime", DateTime.UtcNow.ToString());
		myText = myText.Replace("ReplaceUIID", string.Empty + DeviceID);
		myText = myText.Replace("ReplaceFCMRegisterationID", string.Empty + FirebaseAnalyticsEvents.FirebaseToken);
		myText = myText.Replace("ReplaceIDFAID", string.Empty + Global.guID);
		if (PBManager.User != null)
		{
			myText = myText.Replace("ReplaceUserMode", string.Empty + PBManager.User.mode);
			myText = myText.Replace("ReplaceUserID", string.Empty + PBManager.User.id);
		}
		mailSubject = "Request to delete game data.";
		// Uri.EscapeDataString turns newlines, spaces and "&" in the subject and body into percent
		// codes. Without it, an "&" in the template would end the body parameter early.
		Application.OpenURL("mailto:" + EmailSubject + "?subject=" + Uri.EscapeDataString(mailSubject) + "&body=" + Uri.EscapeDataString(myText));
	}

	/// <summary>
	/// Deletes the profile. With no connection it shows the error popup and returns before any
	/// state changes. Otherwise it sends the deletion mail, wipes PlayerPrefs and most of the
	/// static progress, keeps a chosen set of values, and loads the agreement scene.
	/// </summary>
	public void OnClickConfirmDeleteProfile()
	{
		if (!MenuSystem.HasConnection())
		{
			ShowErrorPopUpForNoInternet();
			return;
		}
		// Restores normal time first, because a paused game may have set Time.timeScale to another
		// value.
		Time.timeScale = 1;
		isConfirmDeletePressed = true;
		SendMailForDeleteProfile();

		// skipSaveWhenReset and m_bIsRefreshFromSettings are set before the wipe begins. Star
		// counts are zeroed here, at the start, whereas OnClickReset zeroes them at the end.
		Global.skipSaveWhenReset = true;
		Global.m_bIsRefreshFromSettings = true;
		for (int i = 0; i < Global.starsAchievedPerLevel.Length; i++)
		{
			Global.starsAchievedPerLevel[i] = 0;
		}

		// isPermissionGranted becomes true only when each of the two permissions is either granted
		// or marked never-ask. Near the end of this method it is used to set both granted flags to
		// true.
		if (NukePermissionGranter.isGrantedWriteExternalStoragePermission || NukePermissionGranter.isNeverAskWriteExternalStoragePermission)
		{
			if (NukePermissionGranter.isGrantedGetAccountsPermission || NukePermissionGranter.isNeverAskGetAccountsPermission)
			{
				ServerDataHandler.isPermissionGranted = true;
			}
		}

		//Save some variables
		bool isGplayLoggedInOnce = Global.isGoogleplayLoggedinOnce;
		bool setLanguageAlreadyMade = Global.setlanguageOnce;
		MenuSystem.gameTimer = 0;

		// citiesDownloaded is copied element by element into a new array, so the saved copy holds
		// the values from before the wipe.
		bool[] tempCitiesDownloaded = new bool[Global.citiesDownloaded.Length];
		for (int j = 0; j < tempCitiesDownloaded.Length; j++)
		{
			tempCitiesDownloaded[j] = Global.citiesDownloaded[j];
		}
		bool tempIsFreshUserAwardedWithGems = Global.isFreshUserAwardedWithGems;
		bool tempIsFirstLaunch = Global.IsFirstLaunch;
		bool tempLaunchedOnce = FacebookManager.launchedOnce;
		bool tempTimerFreeSpinStart = AdManager.isTimerStartedForCruseRoyalFreeSpin;
		string tempStartTimeStr = AdManager.startTimeForResetFreeSpinAdStr;
		bool tempIsFirstSpinDoneThenResetForAd = Global.isFirstSpinDoneThenResetForAd;
		bool tempOW_1 = Global.ow_engagement_1;
		bool tempOW_2 = Global.ow_engagement_2;
		bool tempOW_3 = Global.ow_engagement_3;
		bool tempSfx = Global.isSfxOn;
		bool tempBgm = Global.isBGMusicOn;
		string prevPLayblazerEmail = PBManager.PreviousPBLoginMode;
		bool rewardGivenForDataLoss = Global.isRewardGivenForDataLoss;
		int nopurchaseDone = Global.noOfPurchasesDone;
		bool openDemoLevel = ServerDataHandler.OpenDemoLevel;
		int totalAdsViewed = AdManager.TotalAdsViewedCount;
		string firstLaunchDate = Global.FirstLaunchDate;
		int sessionCount = Global.SessionCount;
		int challengeCountForAnalytics = Global.challengeCountForAnalytics;
		int totalOffersCompleted = Global.totalOffersCompleted;
		int pastLevel = Global.statPastaLevel;
		int totalPartiesStarted = Global.totalPartiesStarted;
		IapData pbIAPData = PBManager.instance.pBGameData.iapData;
		int offerCount = Global.totalChallengesBoughtin;
		string lastPartyStartTime = Global.LastPartyStartTime;
		string lastPartyClaimTime = Global.lastPartyClaimTime;
		float totalValueOfIap = Global.totalUsdSpentOnIap;

		//Reset values
		ServerDataHandler.progressCounter = 0;
		ServerDataHandler.reachedCounter = string.Empty;
		SessionHandler.isRunning = false;

		// The language name and the Swrve.deviceUniqueIdentifier key are read immediately before
		// DeleteAll. The identifier is written back straight after, so that key survives the wipe.
		string oldLanguageSelected = Global.oldLanguageSelected;
		string deviceUniqueId = PlayerPrefs.GetString("Swrve.deviceUniqueIdentifier");
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetString("Swrve.deviceUniqueIdentifier", deviceUniqueId);

		// Only called when a DailyQuestServerHandler instance exists. The check uses Unity's
		// object truthiness.
		if (DailyQuestServerHandler.Instance)
		{
			DailyQuestServerHandler.Instance.DeleteDatasOnResetGame();
		}

		// Writes back the analytics, purchase and party values captured before the wipe.
		Global.oldLanguageSelected = oldLanguageSelected; //For restoring language
		AdManager.TotalAdsViewedCount = totalAdsViewed;
		Global.FirstLaunchDate = firstLaunchDate;
		Global.SessionCount = sessionCount;
		Global.challengeCountForAnalytics = challengeCountForAnalytics;
		Global.totalOffersCompleted = totalOffersCompleted;
		Global.statPastaLevel = pastLevel;
		Global.totalPartiesStarted = totalPartiesStarted;
		PBManager.instance.pBGameData.iapData = pbIAPData;
		Global.totalChallengesBoughtin = offerCount;
		Global.LastPartyStartTime = lastPartyStartTime;
		Global.lastPartyClaimTime = lastPartyClaimTime;
		Global.totalUsdSpentOnIap = totalValueOfIap;
		
		//Logout from FB
		if (FB.IsLoggedIn)
		{
			FacebookManager.isPBFBLoginDone = false;
			FB.LogOut();
		}

		// With the demo level enabled, OpenDemoLevel keeps its saved value. Without it, the demo
		// counts as completed and OpenDemoLevel is set to false.
		if (Global.isDemoLevelEnabled)
		{
			ServerDataHandler.OpenDemoLevel = openDemoLevel;
		}
		else
		{
			Global.IsDemoLevelCompleted = true;
			ServerDataHandler.OpenDemoLevel = false;
		}
		
		GameData.isAllGameDataInit = false;
		Global.noOfPurchasesDone = nopurchaseDone;
		Global.isRewardGivenForDataLoss = rewardGivenForDataLoss;
		UpgradeManager.ResetUpgradeLevel();
		UpgradeManager.ResetObject();
		MissionSystemManager.ResetMissions();
		PBManager.PreviousPBLoginMode = prevPLayblazerEmail;
		Global.isSfxOn = tempSfx;
		Global.isBGMusicOn = tempBgm;
		InAppPurchaseScript.typeOfPayer = TypeOfPayer.NonPayer;

		Global.ow_engagement_1 = tempOW_1;
		Global.ow_engagement_2 = tempOW_2;
		Global.ow_engagement_3 = tempOW_3;

		//Restore values
		FacebookManager.launchedOnce = tempLaunchedOnce;
		Global.isFirstSpinDoneThenResetForAd = tempIsFirstSpinDoneThenResetForAd;
		AdManager.isTimerStartedForCruseRoyalFreeSpin = tempTimerFreeSpinStart;
		AdManager.startTimeForResetFreeSpinAdStr = tempStartTimeStr;
		Global.IsFirstLaunch = tempIsFirstLaunch;
		Global.isFreshUserAwardedWithGems = tempIsFreshUserAwardedWithGems;

		// Empties the cloud-saved entries so old progress is not reloaded from them.
		if (PBManager.appStateSavedInCloud != null)
		{
			PBManager.appStateSavedInCloud.entries.Clear();
		}

		// Each saved download flag is written to PlayerPrefsX under "citiesDownloaded" plus its
		// index, then read back into Global. For example, index 2 uses the key
		// "citiesDownloaded2".
		for (int k = 0; k < tempCitiesDownloaded.Length; k++)
		{
			PlayerPrefsX.SetBool("citiesDownloaded" + k, tempCitiesDownloaded[k]);
			Global.citiesDownloaded[k] = PlayerPrefsX.GetBool("citiesDownloaded" + k);
		}

		//Save bundle version
		Game.SaveBundleVersionAfterReset();
		// ResettingLanguage replaces the language name restored above with one derived from the
		// device's system language.
		ResettingLanguage();
		// setlanguageOnce and isGoogleplayLoggedinOnce are restored after ResettingLanguage, so
		// their saved values stand.
		Global.setlanguageOnce = setLanguageAlreadyMade;
		Global.isGoogleplayLoggedinOnce = isGplayLoggedInOnce;

		NewMissionManager.isMissionLoaded = false;
		CustomAchievementsManager.isAchievementsLoaded = false;
		Global.allLevelComplete = false;
		// Clears every achievement's unlock, claim and progress before LoadCustomAchievements
		// runs, with isAchievementsLoaded already set to false.
		for (int i = 0; i < CustomAchievementsManager.noOfAchievements; i++)
		{
			CustomAchievementsManager.customAchievements[i].isUnlocked = false;
			CustomAchievementsManager.customAchievements[i].isClaimed = false;
			CustomAchievementsManager.customAchievements[i].currentProgress = 0;
		}
		CustomAchievementsManager.LoadCustomAchievements();

		NotificationManager.firedChallengeNotification1 = false;
		NotificationManager.firedChallengeNotification2 = false;

		// The server-side reset through PBManager runs only when there is a connection.
		// isResetDone is set either way.
		if (MenuSystem.CheckInternetConnection())
		{
			PBManager.instance.ResetDataCompletely();
			GooglePlayServices.isLoadCalled = true;
		}
		GooglePlayServices.isResetDone = true;
		Global.isGamePlayState = false;
		SessionHandler.isServerTimeFetched = false;

		// PlayerExperience is set to PX 0 and PL 1, and lastTarget is taken from
		// UpgradeManager.playerXP.initialTarget.
		PlayerExperience.PX = 0;
		PlayerExperience.PL = 1;
		PlayerExperience.lastTarget = UpgradeManager.playerXP.initialTarget;

		// Zeroes the per-level and lifetime counters and flags stored on Global. Any new counter
		// added to Global needs the same line here and in OnClickReset, or it will carry over into
		// the reset profile.
		Global.noOfPastaServedInALevel = 0;
		Global.totalNoOfRedPastaServed = 0;

		Global.noOfCheeseCakeServedInALevel = 0;
		Global.noOfCustomerWhoPayedTipInALevel = 0;
		Global.isCustomerLost = false;
		Global.isAutoCookerEnabledForPasta = false; //AutocookerOn
		Global.IsSpecialItem_2_Unlocked = 0;

		Global.noOfCoffeeServedIn3Seconds = 0;
		Global.noOfCoffeeServedIn5Seconds = 0;
		Global.noOfCustomersLostInALevel = 0;
		Global.totalTipRecievedInALevel = 0;
		Global.totalNumberOfRedPastaSauceBurnt = 0;
		Global.discardDishesIntoDustbinInALevel = 0;
		Global.noOfLevelCompletedInADay = 0;
		Global.isDishBurned = false;
		UpgradeManager.extraTipAmount = 0;
		Global.noOfHappyCustomer = 0;
		Global.isEarningDifferenceFromTargetIs200 = false;
		Global.isEarnedFromStoreFreeSection = false;
		Global.noOfLevelsClearedWithoutLosingCustomerConsecutively = 0;
		Global.noOfCustomerServedWearingGlasses = 0;
		Global.noOfLevelsClearedWithoutLosingCustomerConsecutivelyBBQ = 0;
		Global.NoOfCucumberFrescaServed = 0;
		Global.noOfLevelsClearedWithoutLosingCustomerTapas = 0;
		Global.totalNoOfCoffeeServed = 0;

		Global.totalNoCustomersLost = 0;
		Global.totalNoOfDishesBurned = 0;
		Global.totalCoinsEarnedThroughoutTheGame = 0;
		Global.totalTipsEarned = 0;
		Global.noOfDaysPlayerPlayed = 0;
		Global.totalCoinsSpent = 0;
		Global.totalGemsSpent = 0;
		Global.totalNoOfTimesLevelFailed = 0;
		Global.totalCoinsCollectedFromDailyReward = 0;
		Global.totalGemsCollectedFromDailReward = 0;
		Global.totalNoOfDrinksServed = 0;
		Global.totalNoOfChickenWingsServed = 0;
		Global.totalNoOfCustomersServed = 0;
		Global.noOfLevelClearedWithoutBurningDishInARow = 0;
		Global.totalCoinsCollectedByCompletingTask = 0;
		Global.noOfAnyLevelClearedWithoutLosingCustomer = 0;
		Global.isdifferentPizzaOnTableTop = false;
		Global.noOfLemonIcedTeaServedIn7Seconds = 0;
		Global.upgradeCostForMission = 0;
		Global.isPastasInAllPlates = false;
		Global.isMainDishMadeInKitchen = false;
		Global.isDishDumpInDustbinWhileEarningZero = false;
		Global.noOfPizzaServedIn5Seconds = 0;
		Global.noOfPizzaServedIn10Seconds = 0;
		Global.noOfChickenWingsServedIn8Seconds = 0;
		Global.TotalNoOfPeachIcedTeaServed = 0;
		Global.noOfChocolateTruffleServedInALevel = 0;
		Global.noOfChocolateTruffleOrderedInALevel = 0;
		Global.totalNoOfChocolateTruffleServed = 0;
		Global.noOfQuesadillaServedIn4Seconds = 0;
		Global.noOfSmoothiesServedIn7Seconds = 0;
		Global.noOfQuesadillaServedIn10Seconds = 0;
		Global.noOfChimichangaServedIn6Seconds = 0;
		Global.isCollectMoneyOf4PeopleFromLeftToRight = false;
		Global.isDontLeaveAnyDishOrIngredienBehindAtEndOfLevel = false;
		Global.isDontLeaveAnyDishOrIngredienBehindAtEndOfLevelInCity4 = false;
		Global.isFillTheTabletopWithDifferentDishes = false;
		Global.isFillTheTabletopWithDifferentAsianDishes = false;
		Global.isCollectTipFromEveryCustomer = false;
		Global.isCollectTipFromEveryCustomerInTapas = false;
		Global.isCollectTipFromEveryCustomerInMexican = false;
		Global.isCollectTipFromEveryCustomerInSpaceStreet = false;
		Global.leaveBurntMealMoreThanAMinute = false;
		Global.noOfCustomersGaveTipInALevel = 0;
		Global.isCustomerWentSad = false;
		Global.noOfKidServedInALevel = 0;
		Global.isEveryBakeryAppUpgrdToLv1 = false;
		Global.noOfCakeServedIn5Seconds = 0;
		Global.noOfHotCholteServedIn5sec = 0;
		Global.TotalNoOfCoinsCollectedFromRTtoLT = 0;
		Global.TotalNoOfCakesServedIn8Sec = 0;
		Global.isdifferentCakeOnTableTop = false;
		Global.isdifferentCakeOnTableTop = false;
		Global.NoOfSandwichWithCheesServedInSandwichStreet = 0;
		Global.TotalNoOfSandWichServedIn3Sec = 0;
		Global.totalNoOfDrinksServed = 0;
		Global.noOfKidServedInALevel = 0;
		Global.TotalNoOfSandWichServedIn3Sec = 0;
		Global.isGrillEmptyFor5Sec = false;
		Global.is4CoinsPickedInASec = false;
		Global.isSandwichMadewithAllIngredients = false;
		// The one counter in this block reset to a nonzero value: CookiesCount goes back to 8.
		Global.CookiesCount = 8;
		Global.noOfCookiesServed = 0;
		Global.NoOfMainDishesServedInSandwichStreet = 0;
		Global.NoOfSandwichWithCheesServedInSandwichStreet = 0;
		Global.noOfKidServedInSandwichStreetALevel = 0;
		Global.totalNoOfDrinksServedInSandwichStreet = 0;
		Global.isCustomerWentSad = false;
		Global.waffleKeepOnTableTimeInSec = 0;
		Global.noOfKidServedInALevel = 0;
		Global.totalNoOfWaffleServed = 0;
		Global.totalNoOfCakeBaked = 0;
		Global.RepetALevelRightAfterPlayingIt = 0;
		Global.noOfCakeServedWithCherry = 0;
		Global.noOfGreenTeaServedIn8Seconds = 0;
		Global.noOfTofuServedIn7Seconds = 0;
		Global.noOfPuddingServedIn2Seconds = 0;
		Global.customersComingOrederInAsianStreat = 0;
		Global.isCollectTipFromEveryCustomerInAsian = false;
		// Starts at index 1, so city 0 keeps its unlocked state. For example, with five cities,
		// entries 1 to 4 become false.
		for (int i = 1; i < Global.citiesUnlocked.Length; i++)
		{
			Global.citiesUnlocked[i] = false;
		}
		Global.isCollectTipFromEveryCustomerInBBQ = false;
		Global.NoOfCucumberFrescaServed = 0;
		Global.noOfLevelsClearedWithoutLosingCustomerTapas = 0;
		Global.noOfLevelsClearedWithoutLosingCustomerConsecutivelyBBQ = 0;
		Global.NoOfBBQPorkChopServed = 0;
		Global.noOfBBQCornDogsServe3In6Seconds = 0;
		Global.noOfBBQPork_N_ZucchiniServedIn10Seconds = 0;
		Global.noOfBBQRootBeersServe3In6Seconds = 0;
		Global.noOfBBQMac_N_CheeseServe3In6Seconds = 0;
		Global.noOfBreakfastCustomerServeIn1Seconds = 0;
		Global.noOfBreakfast2EggsServeIn3Seconds = 0;
		Global.noOfBreakfast2PancakeServeIn7Seconds = 0;
		Global.noOfBreakfast2JuiceServeIn2Seconds = 0;
		Global.noOfBreakfast4SausageServeIn6Seconds = 0;
		Global.noOfBreakfastCoinsCollectFrom5CustomerIn5Seconds = 0;
		Global.noOfWomenServedInALevelBreakFast = 0;
		Global.isFillTheTabletopWithDifferentDishesInBreakfastCity = false;
		Global.isBreakfastEggPanEmptyFor6Sec = false;
		Global.sausageKeepOnTableTimeInSec = 0;
		Global.NoOfBreakfastPanCakeServed = 0;
		Global.NoOfBreakfastIngredientsServed = 0;
		Global.BreakfastDanishPastryUnlock = 0;
		Global.PancakeUnlocked = 0;
		Global.BaconUnlocked = 0;
		Global.SausageUnlocked = 0;
		Global.BakedBeanUnlocked = 0;
		Global.NoOfCornPancakeServed = 0;
		Global.NoOfCustomersServedInBreakfast = 0;
		Global.isAutoCookerEnabledForBreakfast = false; //AutocookerOn
		Global.isAutoCookerPurchasedForBreakFast = false;
		Global.isAutoCookerUnlockedForBreakFast = false;
		Global.isAutoCookerPurchasedTimerEndBreakFast = false;
		Global.isLevelCompleteUsingOneTableTop = false;
		Global.noOfWaffleStreetWaffleServe3In3Seconds = 0;
		Global.noOfRedVelvetHotChocolateServe3In3Seconds = 0;
		Global.noOfWaffleMade3In7Seconds = 0;
		Global.isAutoCookerEnabledForIceCream = false; //AutocokerOn
		Global.isAutoCookerPurchasedForIceCream = false;
		Global.isAutoCookerUnlockedForIceCream = false;
		Global.isAutoCookerPurchasedTimerEndIceCream = false;
		Global.noOfServe3BubbleTeasIn5Seconds = 0;
		Global.isMake3PortionsOfBobaPearlsWithoutReleasingYourFinger = false;
		CustSupport.isCityUnlockedUsingCustomerSupport = false;
		Global.NoOfCodServed = 0;
		Global.NoOfCrumpetServed = 0;
		Global.NoOfCherryTartServed = 0;
		for (int i = 1; i < Global.citiesUnlocked.Length; i++)
		{
			Global.citiesUnlocked[i] = false;
		}
		Global.noOfAstroBurritoServedIn6Seconds = 0;
		Global.noOfStartSteakServedIn4Seconds = 0;
		Global.noOfStartSteakServedIn10Seconds = 0;
		Global.noOfNeutronZingServedIn7Seconds = 0;
		Global.isDontLeaveAnyDishOrIngredienBehindAtEndOfLevelInSpaceStreet = false;
		Global.isCollectMoneyOf4PeopleFromLeftToRightSpaceStreet = false;
		Global.isCollectTipFromEveryCustomerInRamenStreet = false;
		Global.NoOfRamenServed = 0;
		Global.noOfLevelsClearedWithoutLosingCustomerConsecutivelyRamenStreet = 0;
		Global.noOframenGyozaServe3In6Seconds = 0;
		Global.noOfCustomerServerdInRamenStreetIn8Secs = 0;
		Global.isCollectTipFromEveryCustomerInTacoStreet = false;
		Global.NoOfBowlTacoserved = 0;
		Global.NoOfCustomersServedIn7SecondsTaco = 0;
		Global.noOfLevelsClearedWithoutLosingCustomerConsecutivelyTacoStreet = 0;
		Global.NoOfCustomersServedIn7SecondsTaco = 0;

		// Clears the list of levels with all stars, then lets Global.ResetFlurryData clear its own
		// tracked data.
		Global.levelAllStars.Clear();

		Global.ResetFlurryData();

		// Turns sound effects and music on, replacing the values restored from tempSfx and tempBgm
		// earlier.
		Global.isSfxOn = true;
		Global.isBGMusicOn = true;
		PitchSystem.canShowStarterPack = false;
		PitchSystem.CanShowCityUnlockedPitch = false;
		PitchSystem.IsStarterPackTimerEnded = false;
		PitchSystem.IsStarterPackTimerStarted = false;
		PitchSystem.IsStarterPackShown = false;
		PauseMenuState.isGamePause = false;
		CitySelectionState.isChallengeTimerEnd = false;
		CitySelectionState.isChallengeOverPopUpShown = false;
		SeasonalEventManager.isSeasonalEventRunning = false;
		SeasonalEventManager.IsSeasonalEventClicked = 0;

		SoundManager.instance.StopBGSound();

		///Set All difficulties to EZ
		for (int i = 0; i < Global.latestLevelUnlocked.Length; i++)
		{
			Global.latestLevelUnlocked[i] = 1;
		}
		if (SeasonalEventManager.instance != null)
		{
			SeasonalEventManager.instance.ResetSeasonalVariable();
		}
		// Runs the system-language mapping a second time, after the seasonal reset, then hides
		// both settings panels.
		ResettingLanguage();
		resetConfirmScreen.SetActive(false);
		settingScreen.transform.parent.gameObject.SetActive(false);
		settingScreen.SetActive(false);

		Global.LoadCurrentLevelOfCities();
		PauseMenuState.isGamePause = false;
		if (ServerDataHandler.isPermissionGranted)
		{
			NukePermissionGranter.isGrantedWriteExternalStoragePermission = true;
			NukePermissionGranter.isGrantedGetAccountsPermission = true;
		}

		// Reads indices 1 to 3 of ftue_temp_container, so that array must have at least four
		// entries. Index 0 is not read here.
		Global.IsFTUE028_WhiteSaucePastaFTUEDone = Global.ftue_temp_container[1];
		Global.IsFTUE029_L2_FTUETapOnPizzaBase_Done = Global.ftue_temp_container[2];
		Global.IsFTUE055_L2_FTUEPizzaServeToCustomer3_Done = Global.ftue_temp_container[3];
		DailyRewardSystem.firstLaunchDate = DateTime.Now;

		// Copies seg_temp_container into seg_container by index. The temp array must be at least
		// as long as seg_container.
		for (int i = 0; i < Global.seg_container.Length; i++)
		{
			Global.seg_container[i] = Global.seg_temp_container[i];
		}
		Global.m_bIsRefreshFromSettings = true;
		// Switches to the main menu state, clears previousSceneName, and loads the agreement scene
		// as the last step, after all static values are in place.
		MenuSystem.instance.changeState(StateID.MainMenuState);
		Global.previousSceneName = string.Empty;
		SceneManager.LoadScene(SceneNames.AgreementScene.ToString());
	}

	/// <summary>
	/// Plays the tap sound and hands the index to the SocialEvents coroutine, which waits for that
	/// sound to finish.
	/// </summary>
	public void SocialButtonClick(int index)
	{
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		StartCoroutine(SocialEvents(index));
	}

	/// <summary>
	/// Index 0 toggles Google Play sign-in, 1 toggles Facebook login, and 2 opens the support mail.
	/// CorrectImagePositions runs after any index.
	/// </summary>
	IEnumerator SocialEvents(int buttonIndex)
	{
		// WaitUntil checks the effects source each frame. The action starts on the first frame
		// that source is no longer playing.
		yield return new WaitUntil(delegate () { return !SoundManager.instance.sfxSource.isPlaying; });
		Global.invokedFromState = "SettingsScreen";
		switch (buttonIndex)
		{
			case 0:
				// Signing in needs a connection; without one, the main menu's no-internet popup is
				// shown. Signing out does not check the connection.
				if (!Social.localUser.authenticated)
				{
					if (!MenuSystem.CheckInternetConnection())
					{
						MainMenuState.instance.ShowNoInternetPopup();
					}
					else
					{
						GooglePlayServices.instance.LogIn();
						ScriptLocalize.info.CorrectImagePositions();
					}
				}
				else
				{
					GooglePlayServices.instance.SignOut();
				}
				break;
			// Facebook login records "Setting FB Login" as the source and starts a data fetch
			// unless skipMaintenance is set. Menu music plays when offline and stops when online.
			case 1:
				if (!FB.IsLoggedIn)
				{
					Global.sourceType = "Setting FB Login";
					MenuSystem.fetchDataCalledFromFBLogout = false;
					if (!Global.skipMaintenance)
					{
						MenuSystem.instance.StartFetchingData(false, 0);
					}
					FacebookManager.instance.CallFBLogin(0);
					ScriptLocalize.info.CorrectImagePositions();
					if (!MenuSystem.CheckInternetConnection())
					{
						SoundManager.instance.PlayBGSound(SoundState.BG_MUSIC_MAIN);
					}
					else
					{
						SoundManager.instance.StopBGSound();
					}
				}
				else
				{
					FacebookManager.instance.Logout();
				}
				break;
			case 2:
				// Builds the support mail from the "MailText" TextAsset. As with the deletion
				// mail, ReplaceUserMode and ReplaceUserID stay literal when PBManager.User is
				// null.
				TextAsset t = Resources.Load("MailText") as TextAsset;
				if (t == null)
				{
					t = Resources.Load("MailText") as TextAsset;
				}
				string myText = t.text;

				AnalyticsManager.instance.CalculateTrackerID();
				string DeviceID = Global.udidForAmazonaPart1.ToString() + Global.udidForAmazonaPart2.ToString() + Global.udidForAmazonaPart3.ToString() + Global.udidForAmazonaPart4.ToString();
				myText = myText.Replace("ReplaceTime", DateTime.Now.ToString());
				myText = myText.Replace("ReplaceGameVersion", ServerDataHandler.instance.buildVersionNumber.ToString());
				myText = myText.Replace("ReplacePlatform", string.Empty + SystemInfo.operatingSystem);
				myText = myText.Replace("ReplaceDevice", string.Empty + SystemInfo.deviceModel);
				myText = myText.Replace("ReplaceUIID", string.Empty + DeviceID);
				myText = myText.Replace("ReplaceFBID", string.Empty + FacebookManager.userId);
				myText = myText.Replace("ReplaceGoogleID", string.Empty + Social.localUser.id);
				myText = myText.Replace("ReplaceFCMRegisterationID", string.Empty + FirebaseAnalyticsEvents.FirebaseToken);
				myText = myText.Replace("ReplaceGAID", string.Empty + Global.guID);
				if (PBManager.User != null)
				{
					myText = myText.Replace("ReplaceUserMode", string.Empty + PBManager.User.mode);
					myText = myText.Replace("ReplaceUserID", string.Empty + PBManager.User.id);
				}

				// Session data is saved before CalculateOptimalTime is asked for a time relative
				// to one day from now.
				SessionHandler.instance.SaveSessionData();
				// The result is treated as seconds from now. For example, a return of 3600 puts
				// optimalTimeDT one hour ahead. The time span is then added to a fresh
				// DateTime.Now, so the placeholder shows roughly that same moment.
				DateTime optimalTimeDT = DateTime.Now.AddSeconds(SessionHandler.instance.CalculateOptimalTime(DateTime.Now.AddDays(1)));
   
				TimeSpan timeSpanInUPAccepted = optimalTimeDT - DateTime.Now;
				double optimalTimeSeconds = timeSpanInUPAccepted.TotalSeconds;

				myText = myText.Replace("ReplaceOptimalTime", string.Empty + Convert.ToString(DateTime.Now.AddSeconds(optimalTimeSeconds)));
				String EmailSubject = WWW.EscapeURL(this.sendMailTo);
				Application.OpenURL("mailto:" + EmailSubject + "?subject=" + Uri.EscapeDataString(mailSubject) + "&body=" + Uri.EscapeDataString(myText));
			break;
		} 
		ScriptLocalize.info.CorrectImagePositions();
	}

	/// <summary>
	/// Performs the full reset started from the reset confirmation. It is called by name through
	/// Invoke one second after confirming. Like OnClickConfirmDeleteProfile, it saves, wipes and
	/// restores state. It also keeps the persistent starter pack values and the agreement flag,
	/// skips the server reset when Global.shouldClearData is set, and may go straight to the demo
	/// city.
	/// </summary>
	public void OnClickReset()
	{
		// With no connection, the profile is marked as not fetched from the cloud. The reset
		// itself still goes ahead.
		if (!MenuSystem.CheckInternetConnection())
		{
			Global.isDataFetchedFromCloud = false;
		}

		Global.skipSaveWhenReset = true;

		if (NukePermissionGranter.isGrantedWriteExternalStoragePermission || NukePermissionGranter.isNeverAskWriteExternalStoragePermission)
		{
			if (NukePermissionGranter.isGrantedGetAccountsPermission || NukePermissionGranter.isNeverAskGetAccountsPermission)
			{
				ServerDataHandler.isPermissionGranted = true;
			}
		}

		//Save some variables
		bool isGplayLoggedInOnce = Global.isGoogleplayLoggedinOnce;
		bool setLanguageAlreadyMade = Global.setlanguageOnce;
		MenuSystem.gameTimer = 0;

		bool[] tempCitiesDownloaded = new bool[Global.citiesDownloaded.Length];
		for (int j = 0; j < tempCitiesDownloaded.Length; j++)
		{
			tempCitiesDownloaded[j] = Global.citiesDownloaded[j];
		}
		bool tempIsFreshUserAwardedWithGems = Global.isFreshUserAwardedWithGems;
		bool tempIsFirstLaunch = Global.IsFirstLaunch;
		bool tempLaunchedOnce = FacebookManager.launchedOnce;
		bool tempTimerFreeSpinStart = AdManager.isTimerStartedForCruseRoyalFreeSpin;
		string tempStartTimeStr = AdManager.startTimeForResetFreeSpinAdStr;
		bool tempIsFirstSpinDoneThenResetForAd = Global.isFirstSpinDoneThenResetForAd;
		bool tempOW_1 = Global.ow_engagement_1;
		bool tempOW_2 = Global.ow_engagement_2;
		bool tempOW_3 = Global.ow_engagement_3;
		bool tempSfx = Global.isSfxOn;
		bool tempBgm = Global.isBGMusicOn;
		string prevPLayblazerEmail = PBManager.PreviousPBLoginMode;
		bool rewardGivenForDataLoss = Global.isRewardGivenForDataLoss;
		int nopurchaseDone = Global.noOfPurchasesDone;
		// OnClickResetConfirmEvent has already set IsAgreementPopUpShown to false before invoking
		// this method, so the value saved and restored here is normally false.
		bool isAgreementPopUpShown = Global.IsAgreementPopUpShown;

		bool openDemoLevel = ServerDataHandler.OpenDemoLevel;
		int totalAdsViewed = AdManager.TotalAdsViewedCount;
		string firstLaunchDate = Global.FirstLaunchDate;
		int sessionCount = Global.SessionCount;
		int challengeCountForAnalytics = Global.challengeCountForAnalytics;
		int totalOffersCompleted = Global.totalOffersCompleted;
		int pastLevel = Global.statPastaLevel;
		int totalPartiesStarted = Global.totalPartiesStarted;
		IapData pbIAPData = PBManager.instance.pBGameData.iapData;
		int offerCount = Global.totalChallengesBoughtin;
		string lastPartyStartTime = Global.LastPartyStartTime;
		string lastPartyClaimTime = Global.lastPartyClaimTime;
		float totalValueOfIap = Global.totalUsdSpentOnIap;

		//Reset values
		Global.isAutoCookerEnabledForPasta = false; //AutocookerOn
		Global.IsSpecialItem_2_Unlocked = 0;
		ServerDataHandler.progressCounter = 0;
		ServerDataHandler.reachedCounter = string.Empty;
		SessionHandler.isRunning = false;

		string oldLanguageSelected = Global.oldLanguageSelected;
		string deviceUniqueId = PlayerPrefs.GetString("Swrve.deviceUniqueIdentifier");
		
		/// PSS System
		bool isStarterPackShownAfterSixthLevelStore = PersistentStarterPackSystem.IsStarterPackShownAfterSixthLevel;
		string starterPackSurfacingShownDateStore = PersistentStarterPackSystem.StarterPackDailySurfacingShownDate;
		int persistentStarterPackCycleNumberStore = PersistentStarterPackSystem.PersistentStarterPackCycleNumber;
		bool isPersistentStarterPackShownOnceStore = PersistentStarterPackSystem.IsPersistentStarterPackShownOnce;
		bool isPersistentOfferAvailableStore = PersistentStarterPackSystem.IsPersistentOfferAvailable;
		bool isPersistentStarterPackTimerStartedStore = PersistentStarterPackSystem.IsPersistentStarterPackTimerStarted;
		bool isPersistentStarterPackTimerEndedStore = PersistentStarterPackSystem.IsPersistentStarterPackTimerEnded;
		string persistentStarterPackStartTimeStore = PersistentStarterPackSystem.PersistentStarterPackStartTime;
		string persistentStarterPackEndTimeStore = PersistentStarterPackSystem.PersistentStarterPackEndTime;
		bool isPurchasedPersistentStarterPackStore = PersistentStarterPackSystem.IsPurchasedPersistentStarterPack;
		string nextPersistentStarterOfferDateStore = PersistentStarterPackSystem.NextPersistentStarterOfferDate;

		// Removes every PlayerPrefs key. Anything not saved above and written back below is lost.
		PlayerPrefs.DeleteAll();

		PersistentStarterPackSystem.StarterPackDailySurfacingShownDate = starterPackSurfacingShownDateStore;
		PersistentStarterPackSystem.PersistentStarterPackCycleNumber = persistentStarterPackCycleNumberStore;
		PersistentStarterPackSystem.IsPersistentStarterPackShownOnce = isPersistentStarterPackShownOnceStore;
		PersistentStarterPackSystem.IsPersistentOfferAvailable = isPersistentOfferAvailableStore;
		PersistentStarterPackSystem.IsPersistentStarterPackTimerStarted = isPersistentStarterPackTimerStartedStore;
		PersistentStarterPackSystem.IsPersistentStarterPackTimerEnded = isPersistentStarterPackTimerEndedStore;
		PersistentStarterPackSystem.PersistentStarterPackStartTime = persistentStarterPackStartTimeStore;
		PersistentStarterPackSystem.PersistentStarterPackEndTime = persistentStarterPackEndTimeStore;
		PersistentStarterPackSystem.IsPurchasedPersistentStarterPack = isPurchasedPersistentStarterPackStore;
		PersistentStarterPackSystem.NextPersistentStarterOfferDate = nextPersistentStarterOfferDateStore;
		PersistentStarterPackSystem.IsStarterPackShownAfterSixthLevel = isStarterPackShownAfterSixthLevelStore;
		///

		///SetKeyValue 
		PlayerPrefs.SetString("Swrve.deviceUniqueIdentifier", deviceUniqueId);

		Global.oldLanguageSelected = oldLanguageSelected; //For restoring language

		if (DailyQuestServerHandler.Instance)
		{
			DailyQuestServerHandler.Instance.DeleteDatasOnResetGame();
		}

		AdManager.TotalAdsViewedCount = totalAdsViewed;
		Global.FirstLaunchDate = firstLaunchDate;
		Global.SessionCount = sessionCount;
		Global.challengeCountForAnalytics = challengeCountForAnalytics;
		Global.totalOffersCompleted = totalOffersCompleted;
		Global.statPastaLevel = pastLevel;
		Global.totalPartiesStarted = totalPartiesStarted;
		PBManager.instance.pBGameData.iapData = pbIAPData;
		Global.totalChallengesBoughtin = offerCount;
		Global.LastPartyStartTime = lastPartyStartTime;
		Global.lastPartyClaimTime = lastPartyClaimTime;
		Global.totalUsdSpentOnIap = totalValueOfIap;

		if (Global.isDemoLevelEnabled)
		{
			ServerDataHandler.OpenDemoLevel = openDemoLevel;
		}
		else
		{
			Global.IsDemoLevelCompleted = true;
			ServerDataHandler.OpenDemoLevel = false;
		}
		
		GameData.isAllGameDataInit = false;
		Global.noOfPurchasesDone = nopurchaseDone;
		Global.IsAgreementPopUpShown = isAgreementPopUpShown;
		Global.isRewardGivenForDataLoss = rewardGivenForDataLoss;
		UpgradeManager.ResetUpgradeLevel();
		UpgradeManager.ResetObject();
		MissionSystemManager.ResetMissions();
		PBManager.PreviousPBLoginMode = prevPLayblazerEmail;
		Global.isSfxOn = tempSfx;
		Global.isBGMusicOn = tempBgm;
		InAppPurchaseScript.typeOfPayer = TypeOfPayer.NonPayer;
		Global.ow_engagement_1 = tempOW_1;
		Global.ow_engagement_2 = tempOW_2;
		Global.ow_engagement_3 = tempOW_3;
		FacebookManager.launchedOnce = tempLaunchedOnce;
		Global.isFirstSpinDoneThenResetForAd = tempIsFirstSpinDoneThenResetForAd;
		AdManager.isTimerStartedForCruseRoyalFreeSpin = tempTimerFreeSpinStart;
		AdManager.startTimeForResetFreeSpinAdStr = tempStartTimeStr;
		Global.IsFirstLaunch = tempIsFirstLaunch;
		Global.isFreshUserAwardedWithGems = tempIsFreshUserAwardedWithGems;

		if (PBManager.appStateSavedInCloud != null)
		{
			PBManager.appStateSavedInCloud.entries.Clear();
		}

		for (int k = 0; k < tempCitiesDownloaded.Length; k++)
		{
			PlayerPrefsX.SetBool("citiesDownloaded" + k, tempCitiesDownloaded[k]);
			Global.citiesDownloaded[k] = PlayerPrefsX.GetBool("citiesDownloaded" + k);
		}

		//Save bundle version
		Game.SaveBundleVersionAfterReset();
		ResettingLanguage();
		Global.setlanguageOnce = setLanguageAlreadyMade;
		Global.isGoogleplayLoggedinOnce = isGplayLoggedInOnce;

		NewMissionManager.isMissionLoaded = false;
		CustomAchievementsManager.isAchievementsLoaded = false;
		Global.allLevelComplete = false;
		for (int i = 0; i < CustomAchievementsManager.noOfAchievements; i++)
		{
			CustomAchievementsManager.customAchievements[i].isUnlocked = false;
			CustomAchievementsManager.customAchievements[i].isClaimed = false;
			CustomAchievementsManager.customAchievements[i].currentProgress = 0;
		}
		CustomAchievementsManager.LoadCustomAchievements();

		NotificationManager.firedChallengeNotification1 = false;
		NotificationManager.firedChallengeNotification2 = false;

		// The server-side reset needs both a connection and shouldClearData to be false.
		// GooglePlayServices.isResetDone is set regardless.
		if (MenuSystem.CheckInternetConnection() && !Global.shouldClearData)
		{
			PBManager.instance.ResetDataCompletely();
			GooglePlayServices.isLoadCalled = true;
		}
		GooglePlayServices.isResetDone = true;
		Global.isGamePlayState = false;
		SessionHandler.isServerTimeFetched = false;

		PlayerExperience.PX = 0;
		PlayerExperience.PL = 1;
		PlayerExperience.lastTarget = UpgradeManager.playerXP.initialTarget;

		Global.noOfPastaServedInALevel = 0;
		Global.totalNoOfRedPastaServed = 0;
		
		Global.noOfCheeseCakeServedInALevel = 0;
		Global.noOfCustomerWhoPayedTipInALevel = 0;
		Global.isCustomerLost = false;

		Global.noOfCoffeeServedIn3Seconds = 0;
		Global.noOfCoffeeServedIn5Seconds = 0;
		Global.noOfCustomersLostInALevel = 0;
		Global.totalTipRecievedInALevel = 0;
		Global.totalNumberOfRedPastaSauceBurnt = 0;
		Global.discardDishesIntoDustbinInALevel = 0;
		Global.noOfLevelCompletedInADay = 0;
		Global.isDishBurned = false;
		UpgradeManager.extraTipAmount = 0;
		Global.noOfHappyCustomer = 0;
		Global.isEarningDifferenceFromTargetIs200 = false;
		Global.isEarnedFromStoreFreeSection = false;
		Global.noOfLevelsClearedWithoutLosingCustomerConsecutively = 0;
		Global.noOfCustomerServedWearingGlasses = 0;
		Global.noOfLevelsClearedWithoutLosingCustomerConsecutivelyBBQ = 0;
		Global.NoOfCucumberFrescaServed = 0;
		Global.noOfLevelsClearedWithoutLosingCustomerTapas = 0;
		Global.totalNoOfCoffeeServed = 0;
		
		Global.totalNoCustomersLost = 0;
		Global.totalNoOfDishesBurned = 0;
		Global.totalCoinsEarnedThroughoutTheGame = 0;
		Global.totalTipsEarned = 0;
		Global.noOfDaysPlayerPlayed = 0;
		Global.totalCoinsSpent = 0;
		Global.totalGemsSpent = 0;
		Global.totalNoOfTimesLevelFailed = 0;
		Global.totalCoinsCollectedFromDailyReward = 0;
		Global.totalGemsCollectedFromDailReward = 0;
		Global.totalNoOfDrinksServed = 0;
		Global.totalNoOfChickenWingsServed = 0;
		Global.totalNoOfCustomersServed = 0;
		Global.noOfLevelClearedWithoutBurningDishInARow = 0;
		Global.totalCoinsCollectedByCompletingTask = 0;
		Global.noOfAnyLevelClearedWithoutLosingCustomer = 0;
		Global.isdifferentPizzaOnTableTop = false;
		Global.noOfLemonIcedTeaServedIn7Seconds = 0;
		Global.upgradeCostForMission = 0;
		Global.isPastasInAllPlates = false;
		Global.isMainDishMadeInKitchen = false;
		Global.isDishDumpInDustbinWhileEarningZero = false;
		Global.noOfPizzaServedIn5Seconds = 0;
		Global.noOfPizzaServedIn10Seconds = 0;
		Global.noOfChickenWingsServedIn8Seconds = 0;
		Global.TotalNoOfPeachIcedTeaServed = 0;
		Global.noOfChocolateTruffleServedInALevel = 0;
		Global.noOfChocolateTruffleOrderedInALevel = 0;
		Global.totalNoOfChocolateTruffleServed = 0;
		Global.noOfQuesadillaServedIn4Seconds = 0;
		Global.noOfSmoothiesServedIn7Seconds = 0;
		Global.noOfQuesadillaServedIn10Seconds = 0;
		Global.noOfChimichangaServedIn6Seconds = 0;
		Global.isCollectMoneyOf4PeopleFromLeftToRight = false;
		Global.isDontLeaveAnyDishOrIngredienBehindAtEndOfLevel = false;
		Global.isDontLeaveAnyDishOrIngredienBehindAtEndOfLevelInCity4 = false;
		Global.isFillTheTabletopWithDifferentDishes = false;
		Global.isFillTheTabletopWithDifferentAsianDishes = false;
		Global.isCollectTipFromEveryCustomer = false;
		Global.isCollectTipFromEveryCustomerInTapas = false;
		Global.isCollectTipFromEveryCustomerInMexican = false;
		Global.isCollectTipFromEveryCustomerInSpaceStreet = false;
		Global.leaveBurntMealMoreThanAMinute = false;
		Global.noOfCustomersGaveTipInALevel = 0;
		Global.isCustomerWentSad = false;
		Global.noOfKidServedInALevel = 0;
		Global.isEveryBakeryAppUpgrdToLv1 = false;
		Global.noOfCakeServedIn5Seconds = 0;
		Global.noOfHotCholteServedIn5sec = 0;
		Global.TotalNoOfCoinsCollectedFromRTtoLT = 0;
		Global.TotalNoOfCakesServedIn8Sec = 0;
		Global.isdifferentCakeOnTableTop = false;
		Global.isdifferentCakeOnTableTop = false;		
		Global.NoOfSandwichWithCheesServedInSandwichStreet = 0;
		Global.TotalNoOfSandWichServedIn3Sec = 0;
		Global.totalNoOfDrinksServed = 0;
		Global.noOfKidServedInALevel = 0;
		Global.TotalNoOfSandWichServedIn3Sec = 0;
		Global.isGrillEmptyFor5Sec = false;
		Global.is4CoinsPickedInASec = false;
		Global.isSandwichMadewithAllIngredients = false;
		Global.CookiesCount = 8;
		Global.noOfCookiesServed = 0;
		Global.NoOfMainDishesServedInSandwichStreet = 0;
		Global.NoOfSandwichWithCheesServedInSandwichStreet = 0;
		Global.noOfKidServedInSandwichStreetALevel = 0;
		Global.totalNoOfDrinksServedInSandwichStreet = 0;
		Global.isCustomerWentSad = false;
		Global.waffleKeepOnTableTimeInSec = 0;
		Global.noOfKidServedInALevel = 0;
		Global.totalNoOfWaffleServed = 0;
		Global.totalNoOfCakeBaked = 0;
		Global.RepetALevelRightAfterPlayingIt = 0;
		Global.noOfCakeServedWithCherry = 0;
		Global.noOfGreenTeaServedIn8Seconds = 0;
		Global.noOfTofuServedIn7Seconds = 0;
		Global.noOfPuddingServedIn2Seconds = 0;
		Global.customersComingOrederInAsianStreat = 0;
		Global.isCollectTipFromEveryCustomerInAsian = false;
		for (int i = 1; i < Global.citiesUnlocked.Length; i++)
		{
			Global.citiesUnlocked[i] = false;
		}
		Global.isCollectTipFromEveryCustomerInBBQ = false;
		Global.NoOfCucumberFrescaServed = 0;
		Global.noOfLevelsClearedWithoutLosingCustomerTapas = 0;
		Global.noOfLevelsClearedWithoutLosingCustomerConsecutivelyBBQ = 0;
		Global.NoOfBBQPorkChopServed = 0;
		Global.noOfBBQCornDogsServe3In6Seconds = 0;
		Global.noOfBBQPork_N_ZucchiniServedIn10Seconds = 0;
		Global.noOfBBQRootBeersServe3In6Seconds = 0;
		Global.noOfBBQMac_N_CheeseServe3In6Seconds = 0;
		Global.noOfBreakfastCustomerServeIn1Seconds = 0;
		Global.noOfBreakfast2EggsServeIn3Seconds = 0;
		Global.noOfBreakfast2PancakeServeIn7Seconds = 0;
		Global.noOfBreakfast2JuiceServeIn2Seconds = 0;
		Global.noOfBreakfast4SausageServeIn6Seconds = 0;
		Global.noOfBreakfastCoinsCollectFrom5CustomerIn5Seconds = 0;
		Global.noOfWomenServedInALevelBreakFast = 0;
		Global.isFillTheTabletopWithDifferentDishesInBreakfastCity = false;
		Global.isBreakfastEggPanEmptyFor6Sec = false;
		Global.sausageKeepOnTableTimeInSec = 0;
		Global.NoOfBreakfastPanCakeServed = 0;
		Global.NoOfBreakfastIngredientsServed = 0;
		Global.BreakfastDanishPastryUnlock = 0;
		Global.PancakeUnlocked = 0;
		Global.BaconUnlocked = 0;
		Global.SausageUnlocked = 0;
		Global.BakedBeanUnlocked = 0;
		Global.NoOfCornPancakeServed = 0;
		Global.NoOfCustomersServedInBreakfast = 0;
		Global.isAutoCookerEnabledForBreakfast = false; //AutocookerOn
		Global.isAutoCookerPurchasedForBreakFast = false;
		Global.isAutoCookerUnlockedForBreakFast = false;
		Global.isAutoCookerPurchasedTimerEndBreakFast = false;
		Global.isLevelCompleteUsingOneTableTop = false;
		Global.noOfWaffleStreetWaffleServe3In3Seconds = 0;
		Global.noOfRedVelvetHotChocolateServe3In3Seconds = 0;
		Global.noOfWaffleMade3In7Seconds = 0;
		Global.isAutoCookerEnabledForIceCream = false; //AutocokerOn
		Global.isAutoCookerPurchasedForIceCream = false;
		Global.isAutoCookerUnlockedForIceCream = false;
		Global.isAutoCookerPurchasedTimerEndIceCream = false;
		Global.noOfServe3BubbleTeasIn5Seconds = 0;
		Global.isMake3PortionsOfBobaPearlsWithoutReleasingYourFinger = false;
		CustSupport.isCityUnlockedUsingCustomerSupport = false;
		Global.NoOfCodServed = 0;
		Global.NoOfCrumpetServed = 0;
		Global.NoOfCherryTartServed = 0;
		for (int i = 1; i < Global.citiesUnlocked.Length; i++)
		{
			Global.citiesUnlocked[i] = false;
		}

		Global.noOfStartSteakServedIn4Seconds = 0;
		Global.noOfStartSteakServedIn10Seconds = 0;
		Global.noOfNeutronZingServedIn7Seconds = 0;
		Global.noOfAstroBurritoServedIn6Seconds = 0;
		Global.isDontLeaveAnyDishOrIngredienBehindAtEndOfLevelInSpaceStreet = false;
		Global.isCollectMoneyOf4PeopleFromLeftToRightSpaceStreet = false;
		Global.isCollectTipFromEveryCustomerInRamenStreet = false;
		Global.NoOfRamenServed = 0;
		Global.noOfLevelsClearedWithoutLosingCustomerConsecutivelyRamenStreet = 0;
		Global.noOframenGyozaServe3In6Seconds = 0;
		Global.noOfCustomerServerdInRamenStreetIn8Secs = 0;
		Global.isCollectTipFromEveryCustomerInTacoStreet = false;
		Global.NoOfBowlTacoserved = 0;
		Global.NoOfCustomersServedIn7SecondsTaco = 0;
		Global.noOfLevelsClearedWithoutLosingCustomerConsecutivelyTacoStreet = 0;
		Global.NoOfCustomersServedIn7SecondsTaco = 0;
		
		Global.levelAllStars.Clear();

		Global.ResetFlurryData();

		Global.isSfxOn = true;
		Global.isBGMusicOn = true;
		PitchSystem.canShowStarterPack = false;
		PitchSystem.CanShowCityUnlockedPitch = false;
		PitchSystem.IsStarterPackTimerEnded = false;
		PitchSystem.IsStarterPackTimerStarted = false;
		PitchSystem.IsStarterPackShown = false;
		PauseMenuState.isGamePause = false;
		CitySelectionState.isChallengeTimerEnd = false;
		CitySelectionState.isChallengeOverPopUpShown = false;
		SeasonalEventManager.isSeasonalEventRunning = false;
		SeasonalEventManager.IsSeasonalEventClicked = 0;

		SoundManager.instance.StopBGSound();

		///Set All difficulties to EZ
		for (int i = 0; i < Global.latestLevelUnlocked.Length; i++)
		{
			Global.latestLevelUnlocked[i] = 1;
		}
		if (SeasonalEventManager.instance != null)
		{
			SeasonalEventManager.instance.ResetSeasonalVariable();
		}
		ResettingLanguage();
		// Both panels are tested for null before they are hidden.
		if (resetConfirmScreen != null)
		{
			resetConfirmScreen.SetActive(false);
		}
		if (settingScreen != null)
		{
			settingScreen.transform.parent.gameObject.SetActive(false);
			settingScreen.SetActive(false);
		}

		Global.LoadCurrentLevelOfCities();
		PauseMenuState.isGamePause = false;
		if (ServerDataHandler.isPermissionGranted)
		{
			NukePermissionGranter.isGrantedWriteExternalStoragePermission = true;
			NukePermissionGranter.isGrantedGetAccountsPermission = true;
		}

		Global.IsFTUE028_WhiteSaucePastaFTUEDone = Global.ftue_temp_container[1];
		Global.IsFTUE029_L2_FTUETapOnPizzaBase_Done = Global.ftue_temp_container[2];
		Global.IsFTUE055_L2_FTUEPizzaServeToCustomer3_Done = Global.ftue_temp_container[3];
		DailyRewardSystem.firstLaunchDate = DateTime.Now;

		for (int i = 0; i < Global.seg_container.Length; i++)
		{
			Global.seg_container[i] = Global.seg_temp_container[i];
		}
		// Clears all scene-load flags, including loadLevelResetScreen, which was set when the
		// reset was confirmed.
		Global.loadCitySelectionStateFromIngame = false;
		Global.loadCitySelectionState = false;
		Global.loadInteriorUpgradeScreen = false;
		Global.loadExteriorUpgradeScreen = false;
		Global.loadLevelSelectionScreen = false;
		Global.loadLevelResetScreen = false;
		for (int i = 0; i < Global.starsAchievedPerLevel.Length; i++)
		{
			Global.starsAchievedPerLevel[i] = 0;
		}

		// If the demo level is enabled and OpenDemoLevel was true, the game loads City1 directly.
		// Onboarding is marked done, the demo is marked completed, OpenDemoLevel is cleared, and
		// the load time is recorded. Every other case returns to the main menu state and loads the
		// agreement scene.
		if (Global.isDemoLevelEnabled)
		{
			if (ServerDataHandler.OpenDemoLevel)
			{
				Global.loadLevelSelectionScreen = true;
				Global.loadInteriorUpgradeScreen = false;
				Global.loadExteriorUpgradeScreen = false;
				Global.isGamePlayState = false;
				ServerDataHandler.OpenDemoLevel = false;
				Global.isPastaOnBoardingDone = true;
				Global.isCoffeeOnBoardingDone = true;
				Global.IsDemoLevelCompleted = true;
				Global.previousSceneName = SceneNames.MainMenu.ToString();
				Global.loadTime = Time.realtimeSinceStartup;
				SceneManager.LoadScene(SceneNames.City1.ToString());
			}
			else
			{
				MenuSystem.instance.changeState(StateID.MainMenuState);
				Global.m_bIsRefreshFromSettings = true;
				Global.previousSceneName = string.Empty;
				SceneManager.LoadScene(SceneNames.AgreementScene.ToString());
			}
		}
		else
		{
			Global.IsDemoLevelCompleted = true;
			ServerDataHandler.OpenDemoLevel = false;
			MenuSystem.instance.changeState(StateID.MainMenuState);
			Global.m_bIsRefreshFromSettings = true;
			Global.previousSceneName = string.Empty;
			SceneManager.LoadScene(SceneNames.AgreementScene.ToString());
		}
	}

	/// <summary>
	/// Index 0 confirms the reset and index 1 closes the confirmation. Any other index only plays
	/// the tap sound.
	/// </summary>
	public void OnClickResetConfirmEvent(int buttonIndex)
	{
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		switch (buttonIndex)
		{
			case 0:
				isReset = true;

				// The in-game HUD and gameplay objects are hidden only when the game is paused.
				// The city selection HUD is hidden in every case.
				if (PauseMenuState.isGamePause)
				{
					MenuSystem.instance.GetComponent<InGameState>().inGameHUD.transform.parent.gameObject.SetActive(false);
					MenuSystem.instance.GetComponent<InGameState>().inGameHUD.SetActive(false);
					MenuSystem.instance.GetComponent<InGameState>().gamePlay.SetActive(false);
				}
				CitySelectionState.instance.menuHUD.transform.parent.gameObject.SetActive(false);
				CitySelectionState.instance.menuHUD.SetActive(false);
				MenuSystem.instance.cloudObject.transform.parent.gameObject.SetActive(true);
				MenuSystem.instance.cloudObject.SetActive(true);
				// Starts the cloud transition, which covers the screen while OnClickReset waits to
				// run.
				MenuSystem.instance.CloudStateTransition(0);
				Global.loadLevelResetScreen = true;
				Global.loadExteriorUpgradeScreen = false;
				Global.loadLevelSelectionScreen = false;
				Global.loadCitySelectionState = false;
				Global.loadInteriorUpgradeScreen = false;
				// Time.timeScale is set to 1 before Invoke, because Invoke counts scaled time and
				// would never fire at a scale of 0. Invoke looks up "OnClickReset" by name, so
				// renaming that method breaks the reset without any compile error.
				Time.timeScale = 1;
				Global.IsAgreementPopUpShown = false;
				Invoke("OnClickReset", 1.0f);
				break;
			case 1:
				resetConfirmScreen.SetActive(false);
				break;
		}
	}

	/// <summary>
	/// Opens the language popup, records the choice in languageSelected and
	/// Global.oldLanguageSelected, relocalizes the screen, then closes the popup and restores the
	/// close button before returning.
	/// </summary>
	public void OnClickLocalizationOption(int index)
	{
		languageSelectPopup.SetActive(true);
		settingCloseButton.SetActive(false);
		string tempStr = "English";
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		switch (index)
		{
			// Only index 0 also sets Localization.language. Every index sets tempStr and
			// languageSelected to matching values.
			case 0:
				Localization.language = "English";
				tempStr = "English";
				languageSelected = Languages.ENGLISH;
				break;
			case 1:
				tempStr = "Chinese";
				languageSelected = Languages.CHINESE;
				break;
			case 2:
				tempStr = "German";
				languageSelected = Languages.GERMAN;
				break;
			case 3:
				tempStr = "Spanish";
				languageSelected = Languages.SPANISH;
				break;
			case 4:
				tempStr = "French";
				languageSelected = Languages.FRENCH;
				break;
			case 5:
				tempStr = "Indonesian";
				languageSelected = Languages.INDONESIAN;
				break;
			case 6:
				tempStr = "Italian";
				languageSelected = Languages.ITALIAN;
				break;
			case 7:
				tempStr = "Japanese";
				languageSelected = Languages.JAPANESE;
				break;
			case 8:
				tempStr = "Korean";
				languageSelected = Languages.KOREAN;
				break;
			case 9:
				tempStr = "Portuguese";
				languageSelected = Languages.PORTUGUESE;
				break;
			case 10:
				tempStr = "Russian";
				languageSelected = Languages.RUSSIAN;
				break;
			case 11:
				tempStr = "Arabic";
				languageSelected = Languages.ARABIC;
				break;
		}
		// Highlights the chosen language's button blue and turns all the others grey.
		for (int i = 0; i < languageSelectionSprites.Length; i++)
		{
			if (i == (int)languageSelected)
			{
				languageSelectionSprites[i].sprite = blueButtonSprite;
			}
			else
			{
				languageSelectionSprites[i].sprite = greyButtonSprite;
			}
		}
		Global.oldLanguageSelected = tempStr;
		ScriptLocalize.info.OnLocalize();
		// Positions the language tab list before enabling the tab for the same index.
		ScriptLocalize.info.EnableCurrentLanguageTabPosition((int)languageSelected);
		ScriptLocalize.info.EnableCurrentLanguageTab((int)languageSelected);

		if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
		{
			CitySelectionState.instance.ReLocalizeCityNames();
			CitySelectionState.instance.LocalLizeForSaletext();
			CitySelectionState.instance.LocalizeChallangeText(Global.cityIDForEnableChallenge);
			CitySelectionState.instance.CheckCities();
			CitySelectionState.instance.CheckRamenStreetAbTest();
			CitySelectionState.instance.CheckTacoStreetAbTest();
		}
		notificationManager.CancelAllNotification();
		if (MenuSystem.instance.CurrentStateID == StateID.PauseMenuState)
		{
			OnBoarding.instance.LocalizeAgainOnboarding();
		}

		if (languageSelectPopup.activeSelf)
		{
			languageSelectPopup.SetActive(false);
		}
		settingCloseButton.SetActive(true);
	}

	/// <summary>
	/// Shows the loading screen at once. In the pause menu the change is stored for Update to apply
	/// after one second of unscaled time. Anywhere else the SetLanguage coroutine runs it, and its
	/// WaitForSeconds follows Time.timeScale.
	/// </summary>
	public void OnClickLanguageSelect(int localizationValue)
	{
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		InAppPurchaseScript.instance.thanksGivingEvent.loadingScreen.SetActive(true);
		if (MenuSystem.instance.CurrentStateID == StateID.PauseMenuState)
		{
			languageSelectedInSettingsMenuIngame = localizationValue;
			startTime = Time.unscaledTime;
			startTimerForLoadingScreen = true;
		}
		else
		{
			StartCoroutine(SetLanguage(localizationValue));
		}
	}

	/// <summary>
	/// Applies language index 0 to 11. It is the same mapping Update uses for the pause-menu path.
	/// On top of that, it repositions the next-reward elements and refreshes the starter pack offer
	/// label.
	/// </summary>
	IEnumerator SetLanguage(int localizationValue)
	{
		// The previous language is captured before the half-second wait, so the reload check at
		// the end compares against the language that was active when the button was pressed.
		string oldLanguageSelected = Global.oldLanguageSelected;
		yield return new WaitForSeconds(0.5f);
		settingCloseButton.SetActive(true);
		notificationManager.CancelAllNotification();

		string tempLang = "English";
		switch (localizationValue)
		{
			case 0:
				Localization.language = "English";
				tempLang = "English";
				languageSelected = Languages.ENGLISH;
				Global.userSelectedLanguage = tempLang;
				break;
			case 1:
				Localization.language = "Chinese";
				tempLang = "Chinese";
				languageSelected = Languages.CHINESE;
				Global.userSelectedLanguage = tempLang;
				break;
			case 2:
				tempLang = "German";
				Localization.language = "German";
				languageSelected = Languages.GERMAN;
				Global.userSelectedLanguage = tempLang;
				break;
			case 3:
				tempLang = "Spanish";
				Localization.language = "Spanish";
				languageSelected = Languages.SPANISH;
				Global.userSelectedLanguage = tempLang;
				break;
			case 4:
				Localization.language = "French";
				languageSelected = Languages.FRENCH;
				tempLang = "French";
				Global.userSelectedLanguage = tempLang;
				break;
			case 5:
				Localization.language = "Indonesian";
				languageSelected = Languages.INDONESIAN;
				tempLang = "Indonesian";
				Global.userSelectedLanguage = tempLang;
				break;
			case 6:
				Localization.language = "Italian";
				languageSelected = Languages.ITALIAN;
				tempLang = "Italian";
				Global.userSelectedLanguage = tempLang;
				break;
			case 7:
				Localization.language = "Japanese";
				languageSelected = Languages.JAPANESE;
				tempLang = "Japanese";
				Global.userSelectedLanguage = tempLang;
				break;
			case 8:
				Localization.language = "Korean";
				languageSelected = Languages.KOREAN;
				tempLang = "Korean";
				Global.userSelectedLanguage = tempLang;
				break;
			case 9:
				Localization.language = "Portuguese";
				languageSelected = Languages.PORTUGUESE;
				tempLang = "Portuguese";
				Global.userSelectedLanguage = tempLang;
				break;
			case 10:
				Localization.language = "Russian";
				languageSelected = Languages.RUSSIAN;
				tempLang = "Russian";
				Global.userSelectedLanguage = tempLang;
				break;
			case 11:
				Localization.language = "Arabic";
				languageSelected = Languages.ARABIC;
				tempLang = "Arabic";
				Global.userSelectedLanguage = tempLang;
				break;
		}
		Global.oldLanguageSelected = tempLang;

		ScriptLocalize.info.OnLocalize();
		MainMenuState.instance.nextRewardText.CheckLocalization();
		ScriptLocalize.info.EnableCurrentLanguageTab(localizationValue);

		// Arabic uses the MenuSystem Arabic x positions for the next-reward text, coin and gem.
		// Every other language uses the regular positions. The y values are the same in both.
		if (Global.oldLanguageSelected == "Arabic")
		{
			MenuSystem.instance.nextRewardTextPosition.transform.localPosition = new Vector3(MenuSystem.nextRewardTextPosArabic, -17.2f, 0f);
			MenuSystem.instance.nextRewardCoinTextPosition.transform.localPosition = new Vector3(MenuSystem.nextRewardCoinTextPosArabic, -17.2f, 0f);
			MenuSystem.instance.nextRewardGemTextPosition.transform.localPosition = new Vector3(MenuSystem.nextRewardGemTextPosArabic, -17.2f, 0f);
			MenuSystem.instance.nextRewardGemPosition.transform.localPosition = new Vector3(MenuSystem.nextRewardGemPosArabic, -16.5f, 0f);
			MenuSystem.instance.nextRewardCoinPosition.transform.localPosition = new Vector3(MenuSystem.nextRewardCoinPosArabic, -16.5f, 0f);
		}
		else
		{
			MenuSystem.instance.nextRewardTextPosition.transform.localPosition = new Vector3(MenuSystem.nextRewardTextPos, -17.2f, 0f);
			MenuSystem.instance.nextRewardCoinTextPosition.transform.localPosition = new Vector3(MenuSystem.nextRewardCoinTextPos, -17.2f, 0f);
			MenuSystem.instance.nextRewardGemTextPosition.transform.localPosition = new Vector3(MenuSystem.nextRewardGemTextPos, -17.2f, 0f);
			MenuSystem.instance.nextRewardGemPosition.transform.localPosition = new Vector3(MenuSystem.nextRewardGemPos, -16.5f, 0f);
			MenuSystem.instance.nextRewardCoinPosition.transform.localPosition = new Vector3(MenuSystem.nextRewardCoinPos, -16.5f, 0f);
		}

		if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
		{
			CitySelectionState.instance.ReLocalizeCityNames();
			CitySelectionState.instance.LocalLizeForSaletext();
			CitySelectionState.instance.LocalizeChallangeText(Global.cityIDForEnableChallenge);
			CitySelectionState.instance.CheckCities();
			CitySelectionState.instance.CheckRamenStreetAbTest();
			CitySelectionState.instance.CheckTacoStreetAbTest();
		}
		if (MenuSystem.instance.CurrentStateID == StateID.PauseMenuState)
		{
			OnBoarding.instance.LocalizeAgainOnboarding();
		}

		notificationManager.CancelAllNotification();
		notificationManager.SetNotifications();

		if (PitchSystem.instance != null && PitchSystem.instance.bestoffertext != null)
		{
			if (Global.oldLanguageSelected == "Arabic")
			{
				// for the reshaping of the localized string.
				PitchSystem.instance.bestoffertext.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("bestValue"), false, false);
				if (PitchSystem.instance.bestoffertext.alignment == TextAnchor.MiddleLeft)
				{
					PitchSystem.instance.bestoffertext.alignment = TextAnchor.MiddleRight;
				}
			}
			else
			{
				PitchSystem.instance.bestoffertext.text = Localization.Get("bestValue");
			}
		}

		if (AdManager.instance != null && AdManager.instance.cappedTVObjects.adEnabledButtton != null)
		{
			if (Global.oldLanguageSelected == "Arabic")
			{
				// for the reshaping of the localized string.
				AdManager.instance.cappedTVObjects.adEnabledButtton.transform.Find("Bg").Find("Free Gem").GetComponent<Text>().text = ArabicSupport.ArabicFixer.Fix(Localization.Get("freeGems1"), false, false);
				if (AdManager.instance.cappedTVObjects.adEnabledButtton.transform.Find("Bg").Find("Free Gem").GetComponent<Text>().alignment == TextAnchor.MiddleLeft)
				{
					AdManager.instance.cappedTVObjects.adEnabledButtton.transform.Find("Bg").Find("Free Gem").GetComponent<Text>().alignment = TextAnchor.MiddleRight;
				}
			}
			else
			{
				AdManager.instance.cappedTVObjects.adEnabledButtton.transform.Find("Bg").Find("Free Gem").GetComponent<Text>().text = Localization.Get("freeGems1");
			}
		}

		// DisableLoadingScreen runs 0.5 s later through Invoke by name. That delay is in scaled
		// time.
		Invoke("DisableLoadingScreen", 0.5f);
		// The main menu scene is reloaded only when leaving Arabic. For example, Arabic to English
		// reloads, but English to Arabic does not.
		if (oldLanguageSelected == "Arabic")
		{
			Global.previousSceneName = string.Empty;
			SceneManager.LoadScene(SceneNames.MainMenu.ToString());
		}
		ServerIAPHandler.Instance.LocalizeData();

		/// PSS System 
		if (PersistentStarterPackSystem.instance != null)
		{
			PersistentStarterPackSystem.instance.LocalizeBestDealOfferLabel();
		}
	}

	void DisableLoadingScreen()
	{
		// Hides the loading screen shown by OnClickLanguageSelect and closes the language popup.
		InAppPurchaseScript.instance.thanksGivingEvent.loadingScreen.SetActive(false);
		languageSelectPopup.SetActive(false);
	}

	//Added for Android back button
	public void OnSettingsBack()
	{
		// Back-key handler. The notification popup, the no-internet popup and the delete-profile
		// popup are each checked in turn; closing any of them consumes the press and returns.
		// After that, an open language popup is closed. The reset confirmation is closed if it is
		// visible; otherwise the settings close through OnClickSettingEvents(3).
		if (MainMenuState.instance.notificationPopUp.activeSelf)
		{
			MainMenuState.instance.DisableNotificationPopUp();
			return;
		}

		if (errorPopUpForNoInternet.activeSelf)
		{
			CloseErrorPopUpForNoInternet();
			return;
		}

		if (deleteProfilePopUp.activeSelf)
		{
			DisableDeleteProfilePopUp();
			return;
		}

		if (languageSelectPopup.activeSelf)
		{
			OnCloseLanguageSelectionPopUp();
		}
		if (resetConfirmScreen.activeInHierarchy)
		{
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
			resetConfirmScreen.SetActive(false);
		}
		else if (languageSelectPopup.activeSelf)
		{
			OnCloseLanguageSelectionPopUp();
		}
		else
		{
			OnClickSettingEvents(3);
		}
	}

	//First initialize system level language
	//Then select the desired language
	public static void ResettingLanguage()
	{
		// Static helper that sets the language from the device. A system language listed in
		// totalLanguages is used as it is; for example, SystemLanguage.German sets both names to
		// "German". ChineseSimplified and ChineseTraditional both become "Chinese". Anything else
		// not handled below, such as Dutch, falls back to "English".
		string systemLanguageStr = Application.systemLanguage.ToString();
		if (totalLanguages.Contains(systemLanguageStr))
		{
			Global.oldLanguageSelected = systemLanguageStr;
			Localization.language = systemLanguageStr;
		}
		else if (systemLanguageStr == "ChineseTraditional" || systemLanguageStr == "ChineseSimplified")
		{
			Global.oldLanguageSelected = "Chinese";
			Localization.language = "Chinese";
		}
		else if (systemLanguageStr == SystemLanguage.Arabic.ToString() || systemLanguageStr == "cibarA" || systemLanguageStr.Contains("عربى"))
		{
			languageSelected = Languages.ARABIC;
			Localization.language = "Arabic";
		}
		else
		{
			Global.oldLanguageSelected = "English";
			Localization.language = "English";
		}
		// Maps the stored name to the enum. A name matching no case leaves languageSelected
		// unchanged.
		switch (Global.oldLanguageSelected)
		{
			case "English":
				languageSelected = Languages.ENGLISH;
				break;

			case "Chinese":
				languageSelected = Languages.CHINESE;
				break;

			case "German":
				languageSelected = Languages.GERMAN;
				break;

			case "Spanish":
				languageSelected = Languages.SPANISH;
				break;

			case "French":
				languageSelected = Languages.FRENCH;
				break;

			case "Indonesian":
				languageSelected = Languages.INDONESIAN;
				break;

			case "Italian":
				languageSelected = Languages.ITALIAN;
				break;

			case "Japanese":
				languageSelected = Languages.JAPANESE;
				break;

			case "Korean":
				languageSelected = Languages.KOREAN;
				break;

			case "Portuguese":
				languageSelected = Languages.PORTUGUESE;
				break;

			case "Russian":
				languageSelected = Languages.RUSSIAN;
				break;

			case "cibarA":
			case "Arabic":
				languageSelected = Languages.ARABIC;
				break;
		}
		// Records the raw system language string, even when it was not one of the supported names.
		Global.SystemOldlanguage = systemLanguageStr;
	}

	public void OnClickLanguageChange()
	{
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		// Scrolls the list to the half that holds the current language before opening the popup.
		// It uses the same index-6 split as OnEnable.
		if ((int)languageSelected < 6)
		{
			languageSelectScrollBarGrid.anchoredPosition = new Vector2(0, -150);
		}
		else
		{
			languageSelectScrollBarGrid.anchoredPosition = new Vector2(0, 150);
		}
		languageSelectPopup.SetActive(true);
	}

	public void OnCloseLanguageSelectionPopUp()
	{
		// Closes the language popup and shows the settings close button again, which
		// OnClickLocalizationOption hides while the popup is open.
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		languageSelectPopup.SetActive(false);
		settingCloseButton.SetActive(true);
	}

	/// <summary>
	/// Hides both Google Play reward badges, skipping any that are null. OnEnable calls this once
	/// the player has logged in to Google Play.
	/// </summary>
	public void DisableGplayRewardObjects()
	{
		if (googlePlayLogInCoinReward != null)
		{
			googlePlayLogInCoinReward.SetActive(false);
		}
		if (googlePlayLogInGemsReward != null)
		{
			googlePlayLogInGemsReward.SetActive(false);
		}
	}

	/// <summary>
	/// Hides both Facebook reward badges, skipping any that are null.
	/// </summary>
	public void DisableFBRewardObjects()
	{
		if (FbLogInCoinReward != null)
		{
			FbLogInCoinReward.SetActive(false);
		}
		if (FbLogInGemsReward != null)
		{
			FbLogInGemsReward.SetActive(false);
		}
	}

	/// <summary>
	/// Shows both Google Play reward badges, skipping any that are null.
	/// </summary>
	public void EnableGplayRewardObjects()
	{
		if (googlePlayLogInCoinReward != null)
		{
			googlePlayLogInCoinReward.SetActive(true);
		}
		if (googlePlayLogInGemsReward != null)
		{
			googlePlayLogInGemsReward.SetActive(true);
		}
	}

	/// <summary>
	/// Shows both Facebook reward badges, skipping any that are null.
	/// </summary>
	public void EnableFBRewardObjects()
	{
		if (FbLogInCoinReward != null)
		{
			FbLogInCoinReward.SetActive(true);
		}
		if (FbLogInGemsReward != null)
		{
			FbLogInGemsReward.SetActive(true);
		}
	}

	public void GoToPrivacyPolicy()
	{
		// Plays the tap sound, then opens the privacy policy page with Application.OpenURL, which
		// hands it to the system browser.
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		Application.OpenURL("https://publisher.example/privacy-policy/");
	}

	public void CallFbLogOutConfirm()
	{
		// Forwards the logout confirmation to FacebookManager, and does nothing when no instance
		// exists.
		if (FacebookManager.instance != null)
		{
			FacebookManager.instance.OnClickConfirmFBLogout();
		}
	}

	public void CallFbLogoutCancel()
	{
		// Forwards the logout cancel to FacebookManager, and does nothing when no instance exists.
		if (FacebookManager.instance != null)
		{
			FacebookManager.instance.OnClickCancelFBLogout();
		}
	}

	public void ShowErrorPopUpForNoInternet()
	{
		// Shows the no-internet popup. OnClickConfirmDeleteProfile calls this and then returns
		// without deleting anything.
		errorPopUpForNoInternet.SetActive(true);
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
	}

	public void CloseErrorPopUpForNoInternet()
	{
		errorPopUpForNoInternet.SetActive(false);
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
	}

	public void GoToTermsOfUse()
	{
		// Plays the tap sound, then opens the terms of use page with Application.OpenURL.
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		Application.OpenURL("https://www.publisher.example/terms-of-service/");
	}
}

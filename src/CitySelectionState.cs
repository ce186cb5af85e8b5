/*
 * Runs the city map menu state: Awake reloads saved progress into the static Global tables and
 * reports player properties, and OnEnter runs on every entry to the map to refresh payer status,
 * rewards, offers, onboarding, challenge state and where the map scrolls to. Most state is shared
 * through Global statics and PlayerPrefs, so Awake's loads must finish before OnEnter reads those
 * arrays. The weekly challenge follows one lifecycle: GetCityIDForEnableChallenge picks the city,
 * CheckChallengeCompleted pays out and clears it, and ChallengeTimerEnd switches it off when it
 * expires. Coroutines drive the per-second challenge and discount countdowns.
 */
using System;
using System.Globalization;
using Playblazer;
using TopicsAndProperties;
using UnityEngine;
using UnityEngine.UI;

public partial class CitySelectionState : MenuState
{
	public GameObject pressAgainToExit;

	public GameObject navigationButton;

	public GameObject[] navigationButtonItemObjects;

	public GameObject ramenComingSoonObject;

	public GameObject tacoComingSoonObject;

	public GameObject partyBusBanner;

	public Image partyBusRewardCameRefTruckImg;

	public CoinToGemConverter cointogemconverter;

	public GameObject CityMapScreenCanvas;

	/// <summary>
	/// Set to true on every OnEnter; nothing shown here sets it back to false.
	/// </summary>
	public bool CanHideCityselection;

	public GameObject SeasonalEventAnnouncementPopUp;

	public GameObject dataLossRewardPopUp;

	public Text dataLossRewardGemsText;

	public GameObject freshUserGemRewardPopup;

	public GameObject customerSupportPopup;

	public GameObject onboardingTapforsale;

	public UiLocalize underConstructiontext;

	public UiLocalize newQuestAvailableText;

	private static CitySelectionState _instance;

	public Text[] cruiseRoyaltext;

	public GameObject foodonboarding;

	public GameObject foodonboardingText;

	public Button missionButton;

	public GameObject[] bubbleTeaOnboardingCityMap;

	public bool isbubbleTeaOnboardingEnabled;

	public bool isSpaceStreetOnBoardingEnabled;

	public float tourTime;

	public float tourTime2;

	public GameObject gridPos;

	public ScrollRect screenScroll;

	/// <summary>
	/// Six truck sprites, sized independently of the 24-entry per-city arrays.
	/// </summary>
	public Sprite[] cityMapTruckSprite = new Sprite[6];

	/// <summary>
	/// One flag per city ID, matching the 24-entry city tables below.
	/// </summary>
	public bool[] isDailyBonustimerstarted = new bool[24];

	public bool[] isDailyBonustimerRunning = new bool[24];

	public bool[] isDailyBonustimerEnd = new bool[24];

	private bool OnboardingbubbleCallOnce;

	[HideInInspector]
	public bool OnboardingSpaceCallOnce;

	public bool isChallangedtimerstarted;

	public bool isChallangedtimerRunning;

	public Cities[] cities;

	public Text challengeCoinReward_Multiplier;

	public Text challengeGemReward_Multiplier;

	public GameObject obj_ExtraRewardOnChallengeParticipate;

	public Text txt_ChallengeParticipatePercentageValue;

	public Cities tutorialCity;

	public GameObject citySelectionObj;

	public GameObject menuHUD;

	public GameObject mainMenuScreen;

	public GameObject cityNotUnlockedPopUp;

	public GameObject loadingBarFull;

	public GameObject loadingScreen;

	public GameObject syncSuccess;

	public GameObject loginPopup;

	public Image loadingSlider;

	public StatScreenIngredientImage[] statScreenIngredientImage;

	public GameObject[] upgradeButtons;

	public Stat stats;

	public string[] statInfoTexts;

	public Text dailyBonusOnBoardingText;

	public Text syncSuccessText;

	public GameObject fortuneWheel;

	public Image cruiseRoyaleShipImage;

	public GameObject cruiseRoyalePlayButton;

	public GameObject cruiseRoyaleLockButton;

	public Camera mainCamera;

	private bool isAudioOn;

	public Text downloadPopupHeader;

	public GameObject fortuneWheelGameObject;

	public GameObject cruiseRoyalShip;

	/// <summary>
	/// Static, so every instance shares the selected city state; the cityStateID property writes it
	/// and then acts on it.
	/// </summary>
	private static CityStateID cityState;

	private int exitValue;

	/// <summary>
	/// Reallocated in Awake as 24 zeros, one per city ID.
	/// </summary>
	private int[] levelUnlockCount;

	public CityUnlockInfoObjects cityUnlockInfoObjects;

	public Sprite cityAvailableLockImage;

	public GameObject storeOkButton;

	public GameObject ChallangeModeFineshPopup;

	public GameObject downloadCityPopup;

	public Text downloadCityNameText;

	public GameObject noInternetDownloadCityPopup;

	public GameObject internetDownloadCityPopup;

	public Sprite[] coloredCitySprites;

	public Sprite coloredCasinoShip;

	public GameObject allLevelsCompletedPopUp;

	public GameObject[] allLevelsCompletePopUpStars;

	public Text allLevelsCompletePopUpText;

	public int storeID;

	public Animator allLevelCompletePopUpPizzaGirlAnimator;

	public Animator allLevelCompletePopUpPizzaBoyAnimator;

	public NotificationManager notificationManager;

	public FbFriendUI fbFriendUI;

	/// <summary>
	/// Static and only ever set to true, so OnEnter sends the gplay_login event at most once per
	/// run of the app, however often the map is entered.
	/// </summary>
	private static bool isGplayEventFired;

	private static bool isFifteenDayRewardChecked;

	public GameObject welcomeBackRewardPopUp;

	/// <summary>
	/// Set by ChallengeTimerEnd once an expired challenge has been switched off.
	/// </summary>
	public static bool isChallengeTimerEnd;

	public GameObject carnivalAnouncementTimerButton;

	public GameObject carnivalAnouncementTimerPopup;

	public Text carnivalAnouncementTimerText;

	public Text carnivalAnouncementTimerTextForPopup;

	public Text txt_carnivalAnouncementPercentage;

	public GameObject obj_ExtraRewardOnChallengeAnnouncement;

	public GameObject obj_NormalRewardOnChallengeAnnouncement;

	public Text challengeCoinRewardText;

	public Text challengeGemRewardText;

	public Text ChallengeCoinReward_MultiplierText;

	public Text ChallengeGemReward_MultiplierText;

	public Text cityNotImplementedName;

	public Text cityNotImplementedDesc;

	public GameObject cruiseRoyaleInfoPopUp;

	public Text cruiseRoyaleUnlockInfo;

	public GameObject forSaleDiscountTag;

	public UiLocalize discountTagOffText;

	public GameObject cityUnlockPopUpDiscountTimerObject;

	public Text cityUnlockPopUpDiscountTimer;

	public Text cityUnlockPopUpDiscountCoinAmount;

	public Text cityUnlockPopUpDiscountGemAmount;

	public GameObject questCallout;

	public GameObject cityMapAchievementButton;

	public ThanksGivingEvent thanksGivingEvent;

	private string downloadAbleSize;

	public GameObject challengeRewardPopup;

	public Text challengeRewardCoinText;

	public Text challengeRewardGemText;

	public UiLocalize menuHUDCoinOfferLabel;

	public UiLocalize menuHUDGemOfferLabel;

	public UiLocalize thanksgivingBestValue;

	public UiLocalize cyberMondayBestValue;

	public UiLocalize christmasOfferBestValue;

	public UiLocalize chineseOfferBestValue;

	/// <summary>
	/// While true, SurfacingCarnivalParticipationPopup skips the participation popup.
	/// </summary>
	public static bool isPlayButtonClicked;

	public NewChallengeCities newChallengeCities;

	public GameObject loadingScreenForWritingData;

	public GameObject offerButton;

	public GameObject city15RewardScreen;

	/// <summary>
	/// Set true in Awake and cleared by the first OnEnter that schedules the all-levels-complete
	/// check, so that check is queued at most once per Awake.
	/// </summary>
	private bool isShowRegenCompletePopUp;

	private bool isLocationDiscountUI;

	private bool back;

	private bool isAnyPopup;

	public static bool challengeOfflinePopupActive;

	public Coroutine downloadAssetBundleCoroutine;

	private System.Collections.IEnumerator dailyBonusCoroutine;

	private int numberOfCitiesUnlocked;

	private bool ischeckforSpaceStreetOnBoarding;

	private DateTime startDateCarnivalAnnouncement;

	private DateTime endDateCarnivalAnnouncement;

	/// <summary>
	/// Doubles as the loop condition of CarnivalAnnouncementTimer; clearing it stops the countdown
	/// after its current wait.
	/// </summary>
	public bool canShowAnnouncementTimer;

	private Coroutine showQusetCoroutine;

	/// <summary>
	/// Localization keys for the locked-city popup, indexed by city ID; OnClickStatPlayButton reads
	/// entry Global.cityID, so this table must cover every city ID that can be selected.
	/// </summary>
	private string[] unlockPopUpText = new string[24]
	{
		string.Empty,
		"moreChLvlToGo",
		"authFromMexStreet",
		"hotChocoGoodness",
		"sandwichStDesc",
		"orientalStreetDesc",
		"BBQStreetDesc",
		"breakfastStreetDesc",
		"waffleStreetDesc",
		"icecreamStreetDesc",
		"bubbleteaStreetDesc",
		"fishAndChipsStreetDesc",
		"bratwurstStreetDesc",
		"tapasStreetDesc",
		"spaceStreetDesc",
		"ramenStreetDesc",
		"tacoStreetDesc",
		"city18StreetDesc",
		"city19StreetDesc",
		"city20StreetDesc",
		"city21StreetDesc",
		"city22StreetDesc",
		"city23StreetDesc",
		"city24StreetDesc"
	};

	/// <summary>
	/// Localization keys indexed by city ID; ReLocalizeCityNames reads entry i for each element of
	/// cities, so this array must be at least as long as cities.
	/// </summary>
	public string[] cityNames = new string[24]
	{
		"pastaStreet",
		"pizzaStreet",
		"texMexStreet",
		"bakerStreet",
		"sandwichStreet",
		"orientalStreet",
		"bbqStreet",
		"breakfastStreet",
		"waffleStreet",
		"icecreamStreet",
		"bubbleteaStreet",
		"fishAndChipsStreet",
		"bratwurststreet",
		"tapasStreet",
		"spaceStreet",
		"ramenStreet",
		"tacoStreet",
		"spaceStreet",
		"spaceStreet",
		"spaceStreet",
		"spaceStreet",
		"spaceStreet",
		"spaceStreet",
		"spaceStreet"
	};

	private string[] cityKeys = new string[24]
	{
		"pastaStreet",
		"pizzaStreet",
		"texMexStreet",
		"bakerStreet",
		"sandwichStreet",
		"orientalStreet",
		"bbqStreet",
		"breakfastStreet",
		"waffleStreet",
		"icecreamStreet",
		"bubbleteaStreet",
		"fishAndChipsStreet",
		"bratwurststreet",
		"tapasStreet",
		"spaceStreet",
		"ramenStreet",
		"tacoStreet",
		"spaceStreet",
		"spaceStreet",
		"spaceStreet",
		"spaceStreet",
		"spaceStreet",
		"spaceStreet",
		"spaceStreet"
	};

	/// <summary>
	/// Eleven city IDs, listed in a fixed order rather than ascending.
	/// </summary>
	private int[] citiesEligibleForChallengeArray = new int[11]
	{
		0,
		1,
		6,
		2,
		3,
		4,
		5,
		7,
		8,
		9,
		10
	};

	/// <summary>
	/// Starts at -1, the value this file uses throughout for no city.
	/// </summary>
	private int cityIndexForChallenge = -1;

	/// <summary>
	/// Persisted in PlayerPrefs, reading -1 when it was never set; the setter also hands the value
	/// to PBManager when that exists, but stores it locally either way.
	/// </summary>
	public static int LastPlayedCityID
	{
		get
		{
			return PlayerPrefs.GetInt("LastPlayedCityID", -1);
		}
		set
		{
			if (PBManager.instance != null)
			{
				PBManager.instance.SaveLastPlayedCityID(value);
			}
			PlayerPrefs.SetInt("LastPlayedCityID", value);
		}
	}

	/// <summary>
	/// Lazily looks the component up when Awake has not yet assigned it, so callers that run before
	/// Awake still get an instance if one is in the scene.
	/// </summary>
	public static CitySelectionState instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = UnityEngine.Object.FindObjectOfType<CitySelectionState>();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Assigning this does more than store: it calls ChangeCity, which moves to level selection for
	/// any value except NOWHERE.
	/// </summary>
	public CityStateID cityStateID
	{
		get
		{
			return cityState;
		}
		set
		{
			cityState = value;
			ChangeCity(cityState);
		}
	}

	private void Awake()
	{
		if (_instance == null)
		{
			_instance = this;
		}
		isShowRegenCompletePopUp = true;
		// The component stays disabled until OnEnter turns it back on, so its per-frame behaviour
		// does not run before the state is entered.
		base.enabled = false;
		stateID = StateID.CitySelectionState;
		levelUnlockCount = new int[24];
		// These loads fill the Global arrays that the unlock count and challenge checks below
		// index into, so they have to run first.
		Global.LoadStarsAchievedPerLevel();
		Global.LoadCityDetails();
		Global.LoadChallengeCityDetails();
		Global.LoadDailyBonus();
		Global.LoadChallangeTimer();
		Global.LoadLevelBonusIndex();
		Global.LoadChallangedtimerEnd();
		Global.LoadIsCityDataLoadedFromCloud();
		// Counts unlocked cities for the player property; for example, three true flags report 3
		// locations opened.
		int num = 0;
		for (int i = 0; i < Global.citiesUnlocked.Length; i++)
		{
			if (Global.citiesUnlocked[i])
			{
				num++;
			}
		}
		PropertiesManager.GetInstance().SetPlayerTotalLocationsOpened(num);
		// Challenge mode counts as active only when the chosen city's challenge is both enabled
		// and unlocked; with no city chosen it is reported as inactive.
		if (Global.cityIDForEnableChallenge != -1)
		{
			PropertiesManager.GetInstance().SetChallengeModeActive(Global.isChallengeEnabled[Global.cityIDForEnableChallenge] && Global.isChallangeUnlocked[Global.cityIDForEnableChallenge]);
		}
		else
		{
			PropertiesManager.GetInstance().SetChallengeModeActive(false);
		}
		if (Global.cityIDForEnableChallenge != -1)
		{
			Global.LoadChallangeStarsAchievedPerLevel();
			// The challenge levels of a city sit in one flat array starting at city ID times that
			// city's level count; for example, city 3 with 10 levels covers indices 30 to 39.
			int num2 = Global.cityIDForEnableChallenge * Global.totalChallengeLevelsPerCity[Global.cityIDForEnableChallenge];
			int num3 = num2 + Global.totalChallengeLevelsPerCity[Global.cityIDForEnableChallenge];
			int num4 = 0;
			for (int j = num2; j < num3; j++)
			{
				if (Global.starsAchievedPerChallangeLevel[j] > 0)
				{
					num4++;
				}
			}
			PropertiesManager.GetInstance().SetChallengeModeClearance(num4);
		}
		else
		{
			PropertiesManager.GetInstance().SetChallengeModeClearance(0);
		}
	}

	private void Start()
	{
		ServerDataHandler.sceneLoadCalled = false;
		// Nothing here runs while the daily reward popup is open; otherwise a pending level-up is
		// shown, and the Facebook liked check only runs when there is no level-up.
		if (!DailyRewardSystem.instance.dailyRewardPopUp.activeSelf)
		{
			if (Global.isPlayerLevelUp)
			{
				StartCoroutine(MainMenuState.instance.ShowPlayerLevelUp());
			}
			else
			{
				FacebookManager.instance.CheckFacebookLikedPopup();
			}
		}
		// With no challenge city this passes -1, which LocalizeChallangeText resolves to the
		// enabled challenge city, itself -1, so it returns without touching the texts.
		LocalizeChallangeText(Global.cityIDForEnableChallenge);
	}

	private void CheckChallengeCompleted()
	{
		if (Global.cityIDForEnableChallenge == -1)
		{
			return;
		}
		Global.LoadChallangeStarsAchievedPerLevel();
		// Same level range as in Awake; for example, city 2 with 10 challenge levels checks
		// indices 20 to 29.
		int num = Global.cityIDForEnableChallenge * Global.totalChallengeLevelsPerCity[Global.cityIDForEnableChallenge];
		int num2 = num + Global.totalChallengeLevelsPerCity[Global.cityIDForEnableChallenge];
		int num3 = 0;
		for (int i = num; i < num2; i++)
		{
			if (Global.starsAchievedPerChallangeLevel[i] > 0)
			{
				num3++;
			}
		}
		// Pays out when every challenge level of the city has at least one star, or when the city
		// was already flagged complete.
		if (num3 == Global.totalChallengeLevelsPerCity[Global.cityIDForEnableChallenge] || Global.isChallangeCompleted[Global.cityIDForEnableChallenge])
		{
			// Rewards are scaled by the carnival multiplier and the int cast truncates; for
			// example, 999 coins at 1.25 gives 1248.75, so 1248 coins are added.
			GameManager.TC += (int)((float)Global.challengeCoinRewarded[Global.cityIDForEnableChallenge] * Global.carnivalChallengeRewardMultipierInPercent);
			GameManager.TG += (int)((float)Global.challengeGemRewarded[Global.cityIDForEnableChallenge] * Global.carnivalChallengeRewardMultipierInPercent);
			PlayerExperience.IncreaseXPForSourceAndSync();
			Global.challengeCountForAnalytics++;
			PropertiesManager.GetInstance().SetPlayerTotalChallengesCleared(Global.challengeCountForAnalytics);
			PBManager.instance.SavePropertiesData(true);
			Global.sourceType = "Challenge Mode Reward";
			Global.gcSourced = ((float)Global.challengeCoinRewarded[Global.cityIDForEnableChallenge] * Global.carnivalChallengeRewardMultipierInPercent).ToString();
			Global.pcSourced = ((float)Global.challengeGemRewarded[Global.cityIDForEnableChallenge] * Global.carnivalChallengeRewardMultipierInPercent).ToString();
			Global.gcSourcedDouble = (double)((float)Global.challengeCoinRewarded[Global.cityIDForEnableChallenge] * Global.carnivalChallengeRewardMultipierInPercent);
			Global.pcSourcedDouble = (double)((float)Global.challengeGemRewarded[Global.cityIDForEnableChallenge] * Global.carnivalChallengeRewardMultipierInPercent);
			Global.monetizedGCCollection += (int)((float)Global.challengeCoinRewarded[Global.cityIDForEnableChallenge] * Global.carnivalChallengeRewardMultipierInPercent);
			Global.monetizedPCCollection += (int)((float)Global.challengeGemRewarded[Global.cityIDForEnableChallenge] * Global.carnivalChallengeRewardMultipierInPercent);
			// These Global analytics fields are filled just before the currency_sourced event is
			// sent.
			Global.sourceName = string.Empty + cityNamesForAnalytics[Global.cityIDForEnableChallenge];
			Global.offerID = "null";
			Global.pitchResult = "null";
			Global.pitchID = string.Empty + Global.challengeCountForAnalytics;
			AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);
			MainMenuState.instance.UpdateTreasury();
			// The reward popup replaces the city map canvas; ClickOnChallengeRewardPopUp swaps
			// them back.
			challengeRewardPopup.transform.parent.gameObject.SetActive(true);
			challengeRewardPopup.SetActive(true);
			CityMapScreenCanvas.transform.parent.gameObject.SetActive(false);
			CityMapScreenCanvas.SetActive(false);
			challengeRewardPopup.GetComponent<Canvas>().sortingOrder = 53;
			challengeRewardCoinText.text = ((float)Global.challengeCoinRewarded[Global.cityIDForEnableChallenge] * Global.carnivalChallengeRewardMultipierInPercent).ToString();
			challengeRewardGemText.text = ((float)Global.challengeGemRewarded[Global.cityIDForEnableChallenge] * Global.carnivalChallengeRewardMultipierInPercent).ToString();
			// All of these writes index arrays with cityIDForEnableChallenge, so resetting it to
			// -1 has to stay after them.
			Global.isChallangeCompleted[Global.cityIDForEnableChallenge] = true;
			Global.IsChallengeTimerStarted = false;
			Global.levelGamedata = null;
			IscarnivalParticipationPopupSurfaced = false;
			Global.isChallengeEnabled[Global.cityIDForEnableChallenge] = false;
			Global.isChallangeUnlocked[Global.cityIDForEnableChallenge] = false;
			IsChallengeForCurrentWeekCompleted = true;
			Global.isChallangeRewardClaimed[Global.cityIDForEnableChallenge] = true;
			AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.challenge_completed);
			Global.cityIDForEnableChallenge = -1;
			PropertiesManager.GetInstance().SetChallengeModeActive(false);
			PBManager.instance.SavePropertiesData(true);
			// The cleared challenge state is persisted so that a later Awake does not reload the
			// finished challenge.
			Global.SaveChallangeTimer();
			Global.SaveCityDetails();
			Global.SaveChallengeCityDetails();
		}
	}

	public void ClickOnChallengeRewardPopUp()
	{
		// Undoes the canvas swap made when the challenge reward was granted.
		challengeRewardPopup.transform.parent.gameObject.SetActive(false);
		challengeRewardPopup.SetActive(false);
		CityMapScreenCanvas.transform.parent.gameObject.SetActive(true);
		CityMapScreenCanvas.SetActive(true);
		PropertiesManager.GetInstance().SetPlayerTotalChallengesCleared(Global.challengeCountForAnalytics);
	}

	public override void OnEnter()
	{
		if (Global.isDailyQuestEnabledFromSwrve)
		{
			cointogemconverter.ClaimPartyBusGemsOnQuestOnVariant();
		}
		DailyQuestManager.Instance.SetQuestDataOnGameStart();
		// Subscribes ShowQuestUIOnRefresh to the quest manager's refresh event.
		DailyQuestManager.showQuestUIOnRefresh += ShowQuestUIOnRefresh;
		if (DailyQuestManager.isShowDailyQuestUIOnRefresh && MenuSystem.CheckInternetConnection())
		{
			// When a quest refresh is pending and the device is online, the quest UI is shown a
			// quarter second later instead of at once.
			Invoke("ShowQuestUIOnRefresh", 0.25f);
		}
		// When the remote redirect flag is on, the continue button appears only if a city was
		// played before, and LastPlayedCityID selects which item under it is shown.
		if (SwrveManager.GetInstance().RedirectToLastPlayedCity)
		{
			if (LastPlayedCityID != -1)
			{
				navigationButton.SetActive(true);
				navigationButtonItemObjects[LastPlayedCityID].SetActive(true);
				navigationButton.transform.GetChild(0).GetChild(0).Find("Continue_Button")
					.GetComponent<Animator>()
					.enabled = true;
			}
			else
			{
				navigationButton.SetActive(false);
			}
		}
		MenuSystem.isBackDisabled = false;
		// Cloud data is fetched only when it has not been fetched yet, this is not the first
		// entry, and maintenance is not skipped; clearing isEnteringFirstTime afterwards lets
		// later entries fetch.
		if (!Global.isDataFetchedFromCloud && !isEnteringFirstTime && !Global.skipMaintenance)
		{
			MenuSystem.instance.StartFetchingData(false, 0, true);
		}
		isEnteringFirstTime = false;
		if (PBManager.User != null && PBManager.User.mode.Equals("fb") && (bool)FacebookManager.instance)
		{
			FacebookManager.instance.CheckFBLoginReward();
		}
		// Restores the city chosen on the stat screen, since SetStatScreen writes TempCityID
		// alongside cityID.
		Global.cityID = Global.TempCityID;
		// The temporary purchase count is adopted only while the saved count is still zero, so an
		// existing count is never overwritten.
		if (Global.tempPurchasesDone != 0 && Global.noOfPurchasesDone == 0)
		{
			Global.noOfPurchasesDone = Global.tempPurchasesDone;
		}
		if (Global.noOfPurchasesDone > 0)
		{
			InAppPurchaseScript.typeOfPayer = TypeOfPayer.Payer;
		}
		else
		{
			InAppPurchaseScript.typeOfPayer = TypeOfPayer.NonPayer;
			SwrveManager.GetInstance().iAP_Type = IAP_type.case_none;
		}
		if (MenuSystem.CheckInternetConnection())
		{
			// The static flag makes the party bus config read start only once, even across
			// repeated entries.
			if (!SessionHandler.partyBusDataReadingStarted)
			{
				SessionHandler.partyBusDataReadingStarted = true;
				StartCoroutine(SessionHandler.instance.CheckPartyBusConfigSheet());
			}
			// The server control file is refreshed only when the local version differs from the
			// live one and the live version is not "-1".
			if (ServerIAPHandler.Instance.serverControlFileLocalVersion != ServerIAPHandler.serverControlFileLiveVersion && ServerIAPHandler.serverControlFileLiveVersion != "-1")
			{
				ServerIAPHandler.Instance.StartCustom();
			}
			DailyQuestServerHandler.Instance.DownloadDataFromServer();
		}
		EnableOfferButton();
		Global.skipSaveWhenReset = false;
		cointogemconverter.OnEnableCustom();
		cityMapAchievementButton.SetActive(false);
		InGameState.isPlayerPlaying = false;
		CanHideCityselection = true;
		base.enabled = true;
		// An expiry recorded by the session handler is applied here, on entering the map.
		if (SessionHandler.isChallengeExpired)
		{
			ChallengeTimerEnd();
		}
		StartCoroutine(SurfacingCarnivalParticipationPopup());
		UnityEngine.Debug.LogError("Global.LatestPlayedCityID ::::::::::::: " + Global.LatestPlayedCityID);
		// The map grid is placed at one of three horizontal offsets by the last played city: up to
		// 7 (including -1, no city), 8 to 12, or above 12.
		if (Global.LatestPlayedCityID <= 7)
		{
			gridPos.transform.localPosition = new Vector3(480f, gridPos.transform.localPosition.y, gridPos.transform.localPosition.z);
		}
		else if (Global.LatestPlayedCityID > 7 && Global.LatestPlayedCityID <= 12)
		{
			gridPos.transform.localPosition = new Vector3(86f, gridPos.transform.localPosition.y, gridPos.transform.localPosition.z);
		}
		else
		{
			gridPos.transform.localPosition = new Vector3(-508f, gridPos.transform.localPosition.y, gridPos.transform.localPosition.z);
		}
		// The Facebook login reward is the first free pack's coins and gems, paid once because
		// launchedOnce is set afterwards.
		if (global::Facebook.Unity.FB.IsLoggedIn && !FacebookManager.launchedOnce)
		{
			Global.totalCoinsEarnedThroughoutTheGame += MenuSystem.instance.GetComponent<StoreMenuState>().freePackCoinValues[0];
			Global.totalGemsEarnedThroughoutTheGame += MenuSystem.instance.GetComponent<StoreMenuState>().freePackGemValues[0];
			GameManager.TC += MenuSystem.instance.GetComponent<StoreMenuState>().freePackCoinValues[0];
			GameManager.TG += MenuSystem.instance.GetComponent<StoreMenuState>().freePackGemValues[0];
			PlayerExperience.IncreaseXPForSourceAndSync();
			Global.sourceType = "Facebook Login Reward";
			Global.gcSourced = MenuSystem.instance.GetComponent<StoreMenuState>().freePackCoinValues[0].ToString();
			Global.pcSourced = MenuSystem.instance.GetComponent<StoreMenuState>().freePackGemValues[0].ToString();
			Global.gcSourcedDouble = MenuSystem.instance.GetComponent<StoreMenuState>().freePackCoinValues[0];
			Global.pcSourcedDouble = MenuSystem.instance.GetComponent<StoreMenuState>().freePackGemValues[0];
			Global.monetizedGCCollection += MenuSystem.instance.GetComponent<StoreMenuState>().freePackCoinValues[0];
			Global.monetizedPCCollection += MenuSystem.instance.GetComponent<StoreMenuState>().freePackGemValues[0];
			Global.sourceName = "null";
			Global.offerID = "null";
			Global.pitchResult = "null";
			Global.pitchID = "null";
			AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);
			MainMenuState.instance.UpdateTreasury();
			FacebookManager.launchedOnce = true;
			SoundManager.instance.PlaySFX(SoundState.SFX_REWARDED);
			MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("youEarnForLogin") + "\n" + Localization.Get("youEarned") + " " + FacebookManager.instance.storeMenu.freePackCoinValues[0].ToString() + " " + Localization.Get("coins") + ", " + FacebookManager.instance.storeMenu.freePackGemValues[0].ToString() + " " + Localization.Get("singleGem"));
			GetComponent<SettingScript>().DisableFBRewardObjects();
		}
		missionButton.interactable = true;
		missionButton.gameObject.SetActive(false);
		if (Global.shouldActivateQuestForPlayer)
		{
			cityMapAchievementButton.SetActive(false);
		}
		EnableFreshUserRewardPopup();
		EnableDataLossRewardPopUp();
		InitPlugins.instance.CheckGoogleplayLoggIn();
		if (Social.localUser.authenticated && !isGplayEventFired)
		{
			AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.gplay_login);
			isGplayEventFired = true;
		}
		CustSupport.SavePlayerLostData();
		LoadGame();
		// Online and with no daily reward received yet, server time is requested if it is still
		// unknown and no request is running, then the daily reward flow starts; offline with no
		// day recorded, onboarding, offers and the pitch timer start directly.
		if (MenuSystem.CheckInternetConnection() && !DailyRewardSystem.instance.rewardRecieved)
		{
			if (SessionHandler.instance != null && SessionHandler.instance.currentTimeFromServer.Equals(default(DateTime)) && !SessionHandler.isRunning)
			{
				StartCoroutine(SessionHandler.instance.GetServerTime());
			}
			DailyRewardSystem.instance.StartCustom();
		}
		else if (DailyRewardSystem.userCurrentDayInGame <= 0)
		{
			instance.ShowOnBoarding();
			instance.ShowCruiseRoyaleOnBoarding();
			DailyRewardSystem.instance.ShowOfferPopup();
			PitchSystem.instance.StartPitchTimer();
		}
		ShowCruiseRoyaleOnBoarding();
		// Counts starred levels of the current city; for example, city 2 with 20 levels scans
		// indices 40 to 59, where 3 stars count toward both totals, 1 or 2 stars toward num2 only,
		// and 0 toward neither.
		int num = Global.cityID * Global.totalLevelsPerCity[Global.cityID];
		int num2 = 0;
		int num3 = 0;
		for (int i = num; i < num + Global.totalLevelsPerCity[Global.cityID]; i++)
		{
			switch (Global.starsAchievedPerLevel[i])
			{
			case 3:
				num3++;
				num2++;
				break;
			case 2:
			case 1:
				num2++;
				break;
			}
		}
		// City 14 counts as complete at 30 starred levels rather than at its level count;
		// allLevelComplete is only ever set to true here, never cleared.
		if (Global.cityID == 14)
		{
			if (num2 == 30)
			{
				Global.allLevelComplete = true;
			}
		}
		else if (num2 == Global.totalLevelsPerCity[Global.cityID])
		{
			Global.allLevelComplete = true;
		}
		// The all-levels popup check is deferred by a tenth of a second and queued only once per
		// Awake.
		if (!PitchSystem.isOfferTimerEnded && isShowRegenCompletePopUp)
		{
			isShowRegenCompletePopUp = false;
			Invoke("ShowAllLevelsCompletePopUp", 0.1f);
		}
		CheckChallengeCompleted();
		CheckWelcomeBackReward();
		PlayerExperience.CalculatePlayerExperience();
		PlayerExperience.SetHUDValue();
		try
		{
			if (Global.isCustomPermissionPopupShown)
			{
				if (Global.permissions.Contains("WRITE_EXTERNAL_STORAGE"))
				{
					AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.android_write_permission_dismissed);
				}
				Global.isCustomPermissionPopupShown = false;
			}
		}
		catch (Exception)
		{
		}
		// The offer button badge text depends on whether the starter pack timer has ended.
		if (PitchSystem.IsOfferAvailable)
		{
			if (!PitchSystem.IsStarterPackTimerEnded)
			{
				PitchSystem.instance.offerButtonNotificationText.text = "2";
			}
			else
			{
				PitchSystem.instance.offerButtonNotificationText.text = "4";
			}
		}
		// The offer pack trigger is checked only when no completion popup, daily reward, level-up,
		// onboarding or ended offer timer is already in play.
		if (!Global.allLevelComplete && !Global.isShowingDailyReward && !Global.isPlayerLevelUp && !OnBoarding.instance.onBoardingPlaying && !PitchSystem.isOfferTimerEnded)
		{
			PitchSystem.instance.CheckOfferPackTriggerCondition();
		}
		LocalLizeForSaletext();
		// Passing -1 makes the challenge texts follow whichever city currently has the challenge
		// enabled.
		LocalizeChallangeText(-1);
		ReLocalizeCityNames();
		if (Global.cityIDForEnableChallenge != -1)
		{
			StartCoroutine(DisableCityNameOnCityChallenge());
		}
		if (!OnBoarding.instance.onBoardingPlaying && !DailyRewardSystem.instance.dailyRewardPopUp.activeSelf)
		{
			LoadAnnouncementStartTime();
		}
		ShowLocationDiscount(6);
		// For a quest-eligible player whose quest data is not yet loaded, the achievement button
		// appears after two seconds and the loaded flag is set; every other case shows it at once.
		if (Global.shouldActivateQuestForPlayer)
		{
			if (CustomQuestManager.isEligibleForQuest && !loadedQuestData && Global.shouldActivateQuestForPlayer)
			{
				Invoke("ShowCityMapAchievementButton", 2f);
				loadedQuestData = true;
			}
			else
			{
				ShowCityMapAchievementButton();
			}
		}
		else
		{
			ShowCityMapAchievementButton();
		}
		if (SeasonalEventManager.instance != null)
		{
			SeasonalEventManager.instance.Start();
		}
		BundleScript.instance.SeasonalAssetsDownload();
		if (!OnBoarding.instance.onBoardingPlaying)
		{
			ChristmasOffer.instance.GetOfferDay();
		}
		if (!OnBoarding.instance.onBoardingPlaying)
		{
			ChineseNewYearEvent.instance.GetOfferDay();
		}
		if (!OnBoarding.instance.onBoardingPlaying && SeasonalEventManager.isEventEnded && !Global.isShowingDailyReward)
		{
			SeasonalEventManager.instance.ShowOfferEndedFunction();
		}
		// Global.LatestUnlockedCityID must be a valid index into cities.
		cities[Global.LatestUnlockedCityID].cityHighlight.SetActive(true);
		cointogemconverter.OnEnableCustom();
		CheckForConverterTimerEnd();
		// Both remote feature checks run on every entry, after the city objects have been set up
		// above.
		CheckRamenStreetAbTest();
		CheckTacoStreetAbTest();
		if ((bool)PersistentStarterPackSystem.instance)
		{
			PersistentStarterPackSystem.instance.CheckPersistentOfferTrigger();
		}
		if ((bool)DailyQuestUIHandler.Instance)
		{
			DailyQuestUIHandler.Instance.showOnBoardingInCitySelection = true;
		}
	}

	public void CheckRamenStreetAbTest()
	{
		try
		{
			// With the remote flag off, city 15 hides both its locked and unlocked views and shows
			// the coming-soon object; any exception is swallowed, so a failure here never stops
			// OnEnter.
			if (!SwrveManager.GetInstance().RamenEnabled)
			{
				cities[15].itemUnlocked.gameObject.SetActive(false);
				cities[15].itemLocked.gameObject.SetActive(false);
				ramenComingSoonObject.SetActive(true);
			}
		}
		catch (Exception)
		{
		}
	}

	public void CheckTacoStreetAbTest()
	{
		try
		{
			if (!SwrveManager.GetInstance().TacoEnabled)
			{
				cities[16].itemUnlocked.gameObject.SetActive(false);
				cities[16].itemLocked.gameObject.SetActive(false);
			}
			// Unlike the ramen check, the coming-soon object is also switched off when the flag is
			// on.
			tacoComingSoonObject.SetActive(!SwrveManager.GetInstance().TacoEnabled);
		}
		catch (Exception)
		{
		}
	}

	public static bool IsChallengeForCurrentWeekCompleted
	{
		// Stored in PlayerPrefs, so it survives restarts; GetCityIDForEnableChallenge refuses a
		// new challenge while it is true.
		get { return PlayerPrefsX.GetBool("IsChallengeForCurrentWeekCompleted", false); }
		set { PlayerPrefsX.SetBool("IsChallengeForCurrentWeekCompleted", value); }
	}

	private static string LastCityMapVisitTime
	{
		// Holds a DateTime written with ToString and read back with Convert.ToDateTime, both in
		// the current culture; empty until the first visit is recorded.
		get { return PlayerPrefs.GetString("LastCityMapVisitTime", string.Empty); }
		set { PlayerPrefs.SetString("LastCityMapVisitTime", value); }
	}

	private void ChangeCity(CityStateID id)
	{
		// NOWHERE is ignored, so resetting the state does not trigger navigation.
		if (id == CityStateID.NOWHERE)
		{
			return;
		}
		// The enum value is used directly as the city ID.
		Global.cityID = (int)id;
		MenuSystem.instance.changeState(StateID.LevelSelectionState, true);
	}

	private void SetStatScreen(int cityID)
	{
		Global.cityID = cityID;
		// TempCityID is what OnEnter copies back into cityID, so the chosen city survives a trip
		// to another state.
		Global.TempCityID = cityID;
		CalculateStarsAchieved(cityID);
		stats.statScreen.transform.parent.gameObject.SetActive(true);
		stats.statScreen.SetActive(true);
	}

	public void OnClickStatPlayButton()
	{
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		// A locked city shows its localized name and unlock text instead of opening level
		// selection.
		if (!Global.citiesUnlocked[Global.cityID])
		{
			cityNotImplementedName.text = Localization.Get(cityNames[Global.cityID]);
			cityNotImplementedDesc.text = Localization.Get(unlockPopUpText[Global.cityID]);
			cityNotUnlockedPopUp.SetActive(true);
			return;
		}
		stats.statScreen.SetActive(false);
		MenuSystem.instance.changeState(StateID.LevelSelectionState, true);
	}

	public void OnClickHideStatButton()
	{
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		stats.statScreen.SetActive(false);
	}

	public void OnClickCloseHelpPopUp()
	{
		stats.levelRewardPopUp.SetActive(false);
	}

	public void OnClickCloseCityNotUnlockedPopUp()
	{
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		cityNotUnlockedPopUp.SetActive(false);
		cityUnlockInfoObjects.cityLockedPopUp.SetActive(false);
	}

	public void LoadNextScene(int cityID)
	{
		Global.cityID = cityID;
		// Reloads the main menu scene with a flag asking it to open level selection for this city.
		Global.loadLevelSelectionScreen = true;
		Global.previousSceneName = string.Empty;
		UnityEngine.SceneManagement.SceneManager.LoadScene(SceneNames.MainMenu.ToString());
	}

	public void EnableOfferButton()
	{
		offerButton.SetActive(PitchSystem.IsOfferAvailable);
	}

	public void EnableCustomerSupportPopup()
	{
		customerSupportPopup.SetActive(true);
	}

	public void DisableCustomerSupportPopup()
	{
		customerSupportPopup.SetActive(false);
	}

	public void ReLocalizeCityNames()
	{
		// Both the unlocked and locked labels get the same localized name.
		for (int i = 0; i < cities.Length; i++)
		{
			cities[i].nameText.text = Localization.Get(cityNames[i]);
			cities[i].lockedNameText.text = Localization.Get(cityNames[i]);
		}
	}

	// -1 stands for the city that has the challenge enabled.
	public void LocalizeChallangeText(int cityID)
	{
		if (cityID == -1)
		{
			cityID = Global.cityIDForEnableChallenge;
		}
		if (cityID < 0)
		{
			return;
		}
		challengeCoinRewardText.text = Global.challengeCoinRewarded[cityID].ToString();
		challengeGemRewardText.text = Global.challengeGemRewarded[cityID].ToString();
		// Shows the multiplier as a bonus percentage; for example, 1.25 gives (0.25 × 100) = 25,
		// displayed as "25%", and 1.0 displays "0%".
		txt_ChallengeParticipatePercentageValue.text = (int)Math.Round((Global.carnivalChallengeRewardMultipierInPercent - 1f) * 100f) + "%";
	}

	// The server's challenge city is taken while the player has the city and has not completed this
	// week's challenge (SessionHandler clears that on a new week); a newly taken city starts its
	// challenge afresh. CheckChallengeOver then opens it within its days; outside them it is not taken.
	private void GetCityIDForEnableChallenge()
	{
		int cityID = Global.cityIDForEnableChallengeOnServer;
		if (cityID != -1 && Global.citiesUnlocked[cityID] && !IsChallengeForCurrentWeekCompleted)
		{
			if (Global.cityIDForEnableChallenge != cityID)
			{
				Global.isChallangeCompleted[cityID] = false;
				// A newly taken city has its challenge stars wiped; for example, city 4 with 8
				// levels clears indices 32 to 39.
				Array.Clear(Global.starsAchievedPerChallangeLevel, cityID * Global.totalChallengeLevelsPerCity[cityID], Global.totalChallengeLevelsPerCity[cityID]);
				Global.SaveChallangeStarsAchievedPerLevel();
			}
			Global.cityIDForEnableChallenge = cityID;
			Global.isChallengeEnabled[cityID] = true;
			SessionHandler.instance.CheckChallengeOver();
			if (!Global.isChallangeUnlocked[cityID])
			{
				Global.cityIDForEnableChallenge = -1;
			}
		}
	}

	public void settingChallengeUI()
	{
		for (int i = 0; i < cities.Length; i++)
		{
			// The challenge icon needs both flags; the Global arrays are indexed by position in
			// cities, so they must be at least as long.
			cities[i].challangeImage.SetActive(Global.isChallengeEnabled[i] && Global.isChallangeUnlocked[i]);
		}
	}

	private void ChallengeTimerEnd()
	{
		// Clearing the expiry flag first stops the next OnEnter from running this again.
		SessionHandler.isChallengeExpired = false;
		isChallengeTimerEnd = true;
		if (Global.cityIDForEnableChallenge != -1)
		{
			Global.isChallengeEnabled[Global.cityIDForEnableChallenge] = false;
			Global.isChallangeUnlocked[Global.cityIDForEnableChallenge] = false;
			Global.cityIDForEnableChallenge = -1;
			Global.SaveChallengeCityDetails();
		}
		settingChallengeUI();
		// The finish popup is shown only once, guarded by isChallengeOverPopUpShown.
		if (!isChallengeOverPopUpShown)
		{
			isChallengeOverPopUpShown = true;
			ChallangeModeFineshPopup.SetActive(true);
		}
	}

	private void closeChallengeOverPopUp()
	{
		ChallangeModeFineshPopup.SetActive(false);
	}

	private System.Collections.IEnumerator SurfacingCarnivalParticipationPopup()
	{
		// Waits until IsAnyPopUpActive returns true and onboarding is not playing.
		yield return new WaitUntil(() => IsAnyPopUpActive() && !OnBoarding.instance.onBoardingPlaying);
		// The city is read after the wait, so a challenge that ended meanwhile gives -1 and no
		// popup is shown.
		int cityID = Global.cityIDForEnableChallenge;
		if (cityID != -1 && !IscarnivalParticipationPopupSurfaced && !isPlayButtonClicked)
		{
			IscarnivalParticipationPopupSurfaced = true;
			cities[cityID].challangeModepopup.transform.parent.gameObject.SetActive(true);
			cities[cityID].challangeModepopup.SetActive(true);
			cities[cityID].challangeModepopupProducts.SetActive(true);
		}
	}

	// The challenge runs four days from its trigger time; the announcement counts down to its end.
	private void LoadAnnouncementStartTime()
	{
		if (string.IsNullOrEmpty(Global.ChallengeTriggerTime) || Global.cityIDForEnableChallenge == -1)
		{
			canShowAnnouncementTimer = false;
		}
		else
		{
			// The trigger time is parsed with the invariant culture; for example, a trigger at
			// noon on day one ends at noon on day five.
			startDateCarnivalAnnouncement = Convert.ToDateTime(Global.ChallengeTriggerTime, CultureInfo.InvariantCulture);
			endDateCarnivalAnnouncement = startDateCarnivalAnnouncement.AddDays(4);
			// Compared against server time, so changing the device clock does not extend the
			// announcement.
			canShowAnnouncementTimer = SessionHandler.instance.CurrentTimeFromServer < endDateCarnivalAnnouncement;
		}
		carnivalAnouncementTimerButton.SetActive(canShowAnnouncementTimer);
		if (canShowAnnouncementTimer)
		{
			StartCoroutine(CarnivalAnnouncementTimer());
		}
	}

	private System.Collections.IEnumerator CarnivalAnnouncementTimer()
	{
		while (canShowAnnouncementTimer)
		{
			TimeSpan left = endDateCarnivalAnnouncement - SessionHandler.instance.CurrentTimeFromServer;
			if (left <= TimeSpan.Zero)
			{
				canShowAnnouncementTimer = false;
				carnivalAnouncementTimerButton.SetActive(false);
				carnivalAnouncementTimerPopup.SetActive(false);
				yield break;
			}
			// Shows whole days, hours and minutes left; for example, 2 days 5 hours 30 minutes
			// gives "2d:5h:30m".
			string text = left.Days + "d:" + left.Hours + "h:" + left.Minutes + "m";
			carnivalAnouncementTimerText.text = text;
			carnivalAnouncementTimerTextForPopup.text = text;
			// Waits in real time, so a paused or scaled timeScale does not slow the countdown.
			yield return new WaitForSecondsRealtime(1f);
		}
	}

	private void CloseCarnivalAnnouncementPopup()
	{
		carnivalAnouncementTimerPopup.SetActive(false);
	}

	// The discount lasts two days from when it was first shown.
	private System.Collections.IEnumerator LocationDiscountTimer()
	{
		// Parsed in the current culture and compared with local DateTime.Now, unlike the challenge
		// timers, which use server time.
		DateTime end = Convert.ToDateTime(Global.LocationDiscountStartTimeNew).AddDays(2);
		while (true)
		{
			TimeSpan left = end - DateTime.Now;
			if (left <= TimeSpan.Zero)
			{
				Global.IsLocationDiscountTimerExpiredNew = true;
				isLocationDiscountUI = false;
				forSaleDiscountTag.SetActive(false);
				cityUnlockPopUpDiscountTimerObject.SetActive(false);
				yield break;
			}
			// TotalHours folds the days into the hours; for example, 1 day 3 hours 5 minutes 9
			// seconds shows "27h:5m:9s".
			cityUnlockPopUpDiscountTimer.text = ((int)left.TotalHours) + "h:" + left.Minutes + "m:" + left.Seconds + "s";
			yield return new WaitForSecondsRealtime(1f);
		}
	}

	// Returning to the map after a week away earns the city's daily bonus once.
	private void CheckWelcomeBackReward()
	{
		DateTime now = SessionHandler.instance.CurrentTimeFromServer;
		// Skipped on the first visit, when no time is stored; for example, a gap of 7 days or more
		// since the last visit opens the popup.
		if (!string.IsNullOrEmpty(LastCityMapVisitTime) && (now - Convert.ToDateTime(LastCityMapVisitTime)).TotalDays >= 7)
		{
			welcomeBackRewardPopUp.SetActive(true);
		}
		// The visit time is stamped on every call, so the next check measures from this visit.
		LastCityMapVisitTime = now.ToString();
	}

	public void OnClickClaimWelcomeBackReward()
	{
		// The reward is coins only, taken from the current city's default daily bonus.
		int reward = defaultDailyBonusAmount[Global.cityID];
		GameManager.TC += reward;
		Global.totalCoinsEarnedThroughoutTheGame += reward;
		Global.sourceType = "Welcome Back Reward";
		Global.gcSourced = reward.ToString();
		Global.pcSourced = "0";
		Global.gcSourcedDouble = reward;
		Global.pcSourcedDouble = 0;
		AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);
		welcomeBackRewardPopUp.SetActive(false);
		MainMenuState.instance.UpdateTreasury();
	}

	private void ShowAllLevelsCompletePopUp()
	{
		// Shown once per city: the flag is stored under a key with the city ID appended, such as
		// "lastLevelPopUpShowedPerCity3".
		if (Global.allLevelComplete && !Global.lastLevelPopUpShowedPerCity[Global.cityID])
		{
			Global.lastLevelPopUpShowedPerCity[Global.cityID] = true;
			PlayerPrefsX.SetBool("lastLevelPopUpShowedPerCity" + Global.cityID, true);
			allLevelsCompletedPopUp.SetActive(true);
		}
	}

	private void DisableAllLevelComplete()
	{
		allLevelsCompletedPopUp.SetActive(false);
	}

	private void SetFortuneWheel(bool isEnabled)
	{
		fortuneWheel.SetActive(isEnabled);
		fortuneWheelGameObject.SetActive(isEnabled);
	}

	private void SetFriendsUI()
	{
		// The friends picture area follows the current Facebook login state.
		fbFriendUI.picParent.SetActive(Facebook.Unity.FB.IsLoggedIn);
	}
}

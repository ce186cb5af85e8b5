using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Linq;
using System.Globalization;

using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

#if UNITY_IPHONE
using UnityEngine.SocialPlatforms.GameCenter;
#endif

public class GoogleCloudSave : MonoBehaviour {

	public static GoogleCloudSave instance; 

    [HideInInspector]
    public string gameKey = "FoodTruckgame56";		//to write gameData under this key

	public Sprite[] cloudPopUpGreyImages;
	public Sprite[] cloudPopUpBlueImages;
	public Color greenProgressBar;
	public Color greyProgressBar;
	private Texture2D screenshotImage;
	private string GUIStatus = string.Empty;

	[HideInInspector]
	public static List<ISavedGameMetadata> saveGameList = new List<ISavedGameMetadata>();

	public GameData gameData;
    
	private DateTime gameLoadTime;

	private bool isOldDataFound;

	private static int saveDataCounter = 0;

	public static bool SaveCalledNoInternet = false;

    public GameObject syncSuccesPopUp;
	public GameObject resetSyncPopUp;
	public GameObject resetSyncSuccessPopUp;
	public GameObject cloudConfirmationPopUp;
	public Text cloudConfirmationPopUpText;
	public GameObject[] resetSyncRadioButton;
	public GameObject[] resetSyncConfirmButton;
        public int syncOptionChosen = -1;

	public ResetData mobileData;
	public ResetData cloudData;

	private float startTime = 0f;
	private float timeA = 0f;
	public int fps;
	public int lastFPS;

	private float saveDataTimeInterval = 1f;

    private int saveCounter = 0;
	private bool isSaveCalled;

    private static bool isLocalSaveAllGameDataInit;

    private string[] totalLanguages = new string[] { "English", "Chinese", "German", "Spanish", "French", "Indonesian", "Italian", "Japanese", "Korean", "Portuguese", "Russian" };

	void Awake() {
		// If there is an instance already, delete it.

		if (instance != null)
		{
			Destroy(instance.gameObject);
		}
		instance = this;

		//Will Keep the instance alive throughout the game.

		DontDestroyOnLoad(this.gameObject);
	}

	void Start() {
        StartCoroutineForDataSave();
    }

    public void StartCoroutineForDataSave() {
        if (!Playblazer.PBManager.isPBError && MenuSystem.CheckInternetConnection() && coroutine == null) {
            Global.LoadCloudSaveList();
            coroutine = StartCoroutine(SaveDataTimer());
        }  
    }

    public void Update() {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            if (SceneManager.GetActiveScene().name == "Splash") {
                if (cloudConfirmationPopUp.activeSelf == true) {
                    if (!SwrveManager.GetInstance().IsIamEnabled)
                        OnClickCancel();
                }
            }
        }
    }

    public void InitGameState() {
        var config = new PlayGamesClientConfiguration.Builder()
                            .EnableSavedGames()
                            .Build();
        PlayGamesPlatform.InitializeInstance(config);
    }

    public bool IsLocalDataDifferent(PBGameData pBGameData) {
        if (GameManager.TC - pBGameData.coins != 0 || GameManager.TG - pBGameData.gems != 0 || PlayerExperience.PL - pBGameData.playerLevel != 0 || (PlayerExperience.PL - pBGameData.playerLevel == 0 && PlayerExperience.PX - pBGameData.playerExperience != 0)) {
            return true;
        } else {
            return false;
        }
    }

    public HigherData ReturnHigherData(PBGameData pBGameData) {

        HigherData higherDataReturn = HigherData.noHigherData;

        if (PlayerExperience.PL - pBGameData.playerLevel != 0) {
            higherDataReturn = PlayerExperience.PL > pBGameData.playerLevel ? HigherData.localHigher : HigherData.cloudHigher;
        } else if (PlayerExperience.PX - pBGameData.playerExperience != 0) {
            higherDataReturn = PlayerExperience.PX > pBGameData.playerExperience ? HigherData.localHigher : HigherData.cloudHigher;
        }
      
        if (higherDataReturn == HigherData.noHigherData) {
            if (GameManager.TC - pBGameData.coins != 0) {
                higherDataReturn = GameManager.TC > pBGameData.coins ? HigherData.localCurrencyHigher : HigherData.cloudCurrencyHigher;
            } else if (GameManager.TG - pBGameData.gems != 0) {
                higherDataReturn = GameManager.TG > pBGameData.gems ? HigherData.localCurrencyHigher : HigherData.cloudCurrencyHigher;
            }
        }

        return higherDataReturn;
    }

    void SetProperties(PBGameData pBGameData) {
        IapData mergedIapData = new IapData();
        mergedIapData.purchaseDataList = CompleteProject.Purchaser.IapData.purchaseDataList.Concat(pBGameData.iapData.purchaseDataList).Distinct().ToList();

        float sum = 0;
        mergedIapData.purchaseDataList.ForEach(data => {
            sum += data.priceInUsd;
        });
        Global.totalUsdSpentOnIap = sum;

        TopicsAndProperties.PropertiesManager.GetInstance().SetPlayerTotalRevenue(Global.totalUsdSpentOnIap);
        TopicsAndProperties.PropertiesManager.GetInstance().SetPlayerTotalConversions(mergedIapData.purchaseDataList.Count);
        

        if (string.IsNullOrEmpty(Global.FirstLaunchDate)) {
            Global.FirstLaunchDate = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
        }
        DateTime firstLaunchDate = Convert.ToDateTime(Global.FirstLaunchDate, CultureInfo.InvariantCulture);

        if (!string.IsNullOrEmpty(pBGameData.firstLaunchDate)) {
            DateTime currentLocalDate = firstLaunchDate;
            DateTime currentCloudDate = Convert.ToDateTime(pBGameData.firstLaunchDate, CultureInfo.InvariantCulture);

            TimeSpan subsrtact = currentLocalDate - currentCloudDate;
            if (subsrtact.TotalMinutes > 0) {
                firstLaunchDate = currentLocalDate;
            } else {
                firstLaunchDate = currentCloudDate;
            }
        } 
        TopicsAndProperties.PropertiesManager.GetInstance().SetPlayerFirstLaunchDate(firstLaunchDate.ToString());


        DateTime currentTimeFromServer = SessionHandler.instance.CurrentTimeFromServer;
        DateTime firstLaunchTime = Convert.ToDateTime(firstLaunchDate);
        TimeSpan diffTime = currentTimeFromServer - firstLaunchTime;
        int playerMaxAge = diffTime.Days;
        playerMaxAge = playerMaxAge <= 0 ? 1 : playerMaxAge;
        TopicsAndProperties.PropertiesManager.GetInstance().SetPlayerMaxAge(playerMaxAge);

        TopicsAndProperties.PropertiesManager.GetInstance().SetPlayerTotalChallengesBoughtIn(Global.totalChallengesBoughtin + pBGameData.totalChallengesBoughtin);


        int challengeCountForAnalytics = Global.challengeCountForAnalytics;
        int challengeCountForAnaltyicsPB = pBGameData.challengeCountForAnalytics;
        TopicsAndProperties.PropertiesManager.GetInstance().SetPlayerTotalChallengesCleared(challengeCountForAnalytics + challengeCountForAnaltyicsPB);

        TopicsAndProperties.PropertiesManager.GetInstance().SetPlayerTotalSessions(Global.SessionCount + pBGameData.sessionCount);

        int cityIDConvertedVal = 0;
        bool result = int.TryParse(pBGameData.CityIDStr, out cityIDConvertedVal);
        if (result) {
            TopicsAndProperties.PropertiesManager.GetInstance().SetChallengeModeActive(Global.isChallengeEnabled[Global.cityID] || pBGameData.isChallengeEnabled[cityIDConvertedVal]);
        }

        
        TopicsAndProperties.PropertiesManager.GetInstance().SetStatPartyActive(Global.IsPartyBusOnBoardingDone);
        TopicsAndProperties.PropertiesManager.GetInstance().SetTotalAdsViewed(AdManager.TotalAdsViewedCount);



        TopicsAndProperties.PropertiesManager.GetInstance().SetTotalOffersCompleted(Global.totalOffersCompleted + pBGameData.totalOffersCompleted);

        int totalPlayerMenuLevel = Global.latestLevelUnlocked[0] - 1;
        int totalPlayerMenuLevelOnPB = pBGameData.latestLevelUnlockedPerCity[0] - 1;
        TopicsAndProperties.PropertiesManager.GetInstance().SetStatPastaLevel(totalPlayerMenuLevel > totalPlayerMenuLevelOnPB ? totalPlayerMenuLevel : totalPlayerMenuLevelOnPB);


        if (mergedIapData.purchaseDataList.Count > 0) {
            mergedIapData.purchaseDataList = mergedIapData.purchaseDataList.OrderBy(o => o.purchaseTime).ToList();
            DateTime lastPurchasedDate = Convert.ToDateTime(mergedIapData.purchaseDataList[mergedIapData.purchaseDataList.Count - 1].purchaseTime, CultureInfo.InvariantCulture);
            TopicsAndProperties.PropertiesManager.GetInstance().SetLastPurchaseTime(lastPurchasedDate.ToString());
        }

        int totalPartiesStartedFromCloud = Global.noOfPartyBusFunded;
        int totalPartiesStartedFromPB = pBGameData.totalPartiesStarted;
        TopicsAndProperties.PropertiesManager.GetInstance().SetPlayerTotalPartiesStarted(totalPartiesStartedFromCloud + totalPartiesStartedFromPB);


        if (string.IsNullOrEmpty(Global.LastPartyStartTime) || string.IsNullOrEmpty(pBGameData.lastPartyStartTime)) {
            if (string.IsNullOrEmpty(Global.LastPartyStartTime) && !string.IsNullOrEmpty(pBGameData.lastPartyStartTime))
                TopicsAndProperties.PropertiesManager.GetInstance().SetLastPartyStartTime((pBGameData.lastPartyStartTime));

            if(!string.IsNullOrEmpty(Global.LastPartyStartTime) && string.IsNullOrEmpty(pBGameData.lastPartyStartTime))
                TopicsAndProperties.PropertiesManager.GetInstance().SetLastPartyStartTime(Global.LastPartyStartTime);
        } else {

            DateTime TimeOnLocal = Convert.ToDateTime(Global.LastPartyStartTime);
            DateTime TimeOnCloud = Convert.ToDateTime(pBGameData.lastPartyStartTime);

            TimeSpan subsrtact = TimeOnLocal - TimeOnCloud;

            DateTime correctDateFormat = subsrtact.TotalMinutes > 0 ? TimeOnLocal : TimeOnCloud;

            TopicsAndProperties.PropertiesManager.GetInstance().SetLastPartyStartTime(correctDateFormat.ToString());
        }

        

        if (string.IsNullOrEmpty(Global.lastPartyClaimTime) || string.IsNullOrEmpty(pBGameData.lastPartyClaimTime)) {
            if (string.IsNullOrEmpty(Global.lastPartyClaimTime) && !string.IsNullOrEmpty(pBGameData.lastPartyClaimTime))
                TopicsAndProperties.PropertiesManager.GetInstance().SetLastPartyClaimTime((pBGameData.lastPartyClaimTime));

            if (!string.IsNullOrEmpty(Global.lastPartyClaimTime) && string.IsNullOrEmpty(pBGameData.lastPartyClaimTime))
                TopicsAndProperties.PropertiesManager.GetInstance().SetLastPartyClaimTime(Global.lastPartyClaimTime);
        } else {
            DateTime TimeOnLocal = Convert.ToDateTime(Global.lastPartyClaimTime);
            DateTime TimeOnCloud = Convert.ToDateTime(pBGameData.lastPartyClaimTime);

            TimeSpan subsrtact = TimeOnLocal - TimeOnCloud;

            DateTime correctDateFormat = subsrtact.TotalMinutes > 0 ? TimeOnLocal : TimeOnCloud;

            TopicsAndProperties.PropertiesManager.GetInstance().SetLastPartyClaimTime(correctDateFormat.ToString());
        }
    }

    private void SetPropertiesAfterConflictDone() {
        int totalPlayerLocations = 0;
        for (int i = 0; i < Global.citiesUnlocked.Length; i++) {
            if (Global.citiesUnlocked[i]) {
                totalPlayerLocations++;
            }
        }
        TopicsAndProperties.PropertiesManager.GetInstance().SetPlayerTotalLocationsOpened(totalPlayerLocations);

        DateTime firstLaunchDate = Convert.ToDateTime(Global.FirstLaunchDate, CultureInfo.InvariantCulture);
        DateTime currentTimeFromServer = SessionHandler.instance.CurrentTimeFromServer;
        TimeSpan diffTime = currentTimeFromServer - firstLaunchDate;
        int totalAge = diffTime.Days;
        totalAge = totalAge <= 0 ? 1 : totalAge;

        TopicsAndProperties.PropertiesManager.GetInstance().SetPlayerSessionFrequency(Global.SessionCount / (float)totalAge); // sessionfreqency = total sessions/age
    }

    public void OnClickConfirm() {
        if (isCloudXPSame == false) {

            if (Global.oldLanguageSelected == "Arabic") {
                cloudConfirmationPopUpText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("areYouSurePopupText1"), false, false);
                if (cloudConfirmationPopUpText.alignment == TextAnchor.MiddleLeft) {
                    cloudConfirmationPopUpText.alignment = TextAnchor.MiddleRight;
                }
            } else {
                cloudConfirmationPopUpText.text = Localization.Get("areYouSurePopupText1");
            }
            if (isCloudXPGreater == true && syncOptionChosen == 2) {
                ServerDataHandler.instance.soundManagerForSplash.PlayTapSound();
                cloudConfirmationPopUp.SetActive(true);
            } else if (isCloudXPGreater == false && syncOptionChosen == 1) {
                ServerDataHandler.instance.soundManagerForSplash.PlayTapSound();
                cloudConfirmationPopUp.SetActive(true);
            } else {
                OnClickApply();
            }
        } else if (isCloudGemsSame == false) {
            if (Global.oldLanguageSelected == "Arabic") {
                cloudConfirmationPopUpText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("areYouSurePopupGemGreaterText"), false, false);
                if (cloudConfirmationPopUpText.alignment == TextAnchor.MiddleLeft) {
                    cloudConfirmationPopUpText.alignment = TextAnchor.MiddleRight;
                }
            } else {
                cloudConfirmationPopUpText.text = Localization.Get("areYouSurePopupGemGreaterText");
            }
            if (isCloudGemsGreater == true && syncOptionChosen == 2) {
                ServerDataHandler.instance.soundManagerForSplash.PlayTapSound();
                cloudConfirmationPopUp.SetActive(true);
            } else if (isCloudGemsGreater == false && syncOptionChosen == 1) {
                ServerDataHandler.instance.soundManagerForSplash.PlayTapSound();
                cloudConfirmationPopUp.SetActive(true);
            } else {
                OnClickApply();
            }
        } else {
            if (Global.oldLanguageSelected == "Arabic") {
                cloudConfirmationPopUpText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("areYouSurePopupCoinGreaterText"), false, false);
                if (cloudConfirmationPopUpText.alignment == TextAnchor.MiddleLeft) {
                    cloudConfirmationPopUpText.alignment = TextAnchor.MiddleRight;
                }
            } else {
                cloudConfirmationPopUpText.text = Localization.Get("areYouSurePopupCoinGreaterText");
            }
            if (isCloudCoinsGreater == true && syncOptionChosen == 2) {
                ServerDataHandler.instance.soundManagerForSplash.PlayTapSound();
                cloudConfirmationPopUp.SetActive(true);
            } else if (isCloudCoinsGreater == false && syncOptionChosen == 1) {
                ServerDataHandler.instance.soundManagerForSplash.PlayTapSound();
                cloudConfirmationPopUp.SetActive(true);
            } else { 
                OnClickApply();
            }
        }
    }

    public void OnClickCancel() {
        ServerDataHandler.instance.soundManagerForSplash.PlayTapSound();
        cloudConfirmationPopUp.SetActive(false);
    }

    bool isCloudXPGreater = false;
    bool isCloudXPSame = false;
    bool isCloudGemsGreater = false;
    bool isCloudGemsSame = false;
    bool isCloudCoinsGreater = false;
    bool isCloudCoinsSame = false;

    public static bool isSaveDataCalled;
    public static bool isGoogleError = false;

    public bool isGoogleCloudDataWritten = false;

    public void OnClickApply() {
        Global.isDataFetchedFromCloud = true;
        SetProperties(Playblazer.PBManager.instance.pBGameData);
        ServerDataHandler.instance.soundManagerForSplash.PlayTapSound();
        GooglePlayServices.isResetDone = false;
        GoogleCloudSave.instance.resetSyncPopUp.SetActive(false);

        switch (syncOptionChosen) {
            case 1:
                conflictDataOptionChosen = "CloudSave";

                FacebookManager.instance.ResetDataLocalyForMultipleFBAccount(false);
                
                GoogleCloudSave.instance.WriteCloudPBGameDataToLocal(dataFromCloud);
                Playblazer.PBManager.instance.ParseCityData();
                Playblazer.PBManager.instance.ParseAllDataAfterCheckingConflict();
                break;
            case 2:
                conflictDataOptionChosen = "LocalSave";
                Global.IsAllDataPushedToPB = false;
                MissionSystemManager.SetDataForMissionsOnSelectingDeviceData();
                break;
        }

        if (syncOptionChosen == 2) {
            GooglePlayServices.isLoadCalled = true;
            GooglePlayServices.instance.CancelGoogleCloudTimer();
            GooglePlayServices.cloudStatus = "CancelGoogleCloudTimer2";

            Global.LoadStarsAchievedPerLevel();
            Playblazer.PBManager.instance.ParseOfferData();

            if (Playblazer.PBManager.appStateSavedInCloud != null)
            {
                Playblazer.PBManager.appStateSavedInCloud.entries.Clear();
            }
        }

        if (!Global.listOfKeysToBePushedtoCloud.Contains(-1)) {
            Global.listOfKeysToBePushedtoCloud.Add(-1);
        }
        for (int i = 0; i < Global.citiesUnlocked.Length; i++) {
            if (!Global.listOfKeysToBePushedtoCloud.Contains(i)) {
                Global.listOfKeysToBePushedtoCloud.Add(i);
            }      
        }

        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.conflict_resolution_gamesave_selected);

        OnClickApplyCalled = true;

        SetPropertiesAfterConflictDone();

        ServerDataHandler.instance.LoadNextScene();
    }

	public void SetResetSyncPopUpForPB(PBGameData cloudGameData) {

        dataFromCloud = cloudGameData;

		cloudData.parentBg.sprite = cloudPopUpGreyImages[0];
		cloudData.xpImage.sprite = cloudPopUpGreyImages[1];
		cloudData.coinsImage.sprite = cloudPopUpGreyImages[2];
		cloudData.gemsImage.sprite = cloudPopUpGreyImages[3];
		cloudData.xpProgressBar.color = greyProgressBar;
		cloudData.coinsProgressBar.color = greyProgressBar;
		cloudData.gemsProgressBar.color = greyProgressBar;

		mobileData.parentBg.sprite = cloudPopUpGreyImages[0];
		mobileData.xpImage.sprite = cloudPopUpGreyImages[1];
		mobileData.coinsImage.sprite = cloudPopUpGreyImages[2];
		mobileData.gemsImage.sprite = cloudPopUpGreyImages[3];
		mobileData.xpProgressBar.color = greyProgressBar;
		mobileData.coinsProgressBar.color = greyProgressBar;
		mobileData.gemsProgressBar.color = greyProgressBar;

		int totalLevels = UpgradeManager.playerXP.target.Length;

		if (PlayerExperience.PL >= totalLevels) {
			PlayerExperience.Target = UpgradeManager.playerXP.target[totalLevels-1];	
			mobileData.xp.text = PlayerExperience.PL + 
				" (" + PlayerExperience.PX + "/" + UpgradeManager.playerXP.target[totalLevels-1] + ")";
		} else {
			PlayerExperience.Target = UpgradeManager.playerXP.target[PlayerExperience.PL-1];	
			mobileData.xp.text = PlayerExperience.PL + 
				" (" + PlayerExperience.PX + "/" + UpgradeManager.playerXP.target[PlayerExperience.PL-1] + ")";
        }

        mobileData.coins.text = GameManager.TC.ToString();
		mobileData.gems.text = GameManager.TG.ToString();

		cloudData.xp.text = cloudGameData.playerLevel + 
			" (" + cloudGameData.playerExperience + "/" + cloudGameData.playerExperienceTarget + ")";
		cloudData.coins.text = cloudGameData.coins.ToString();
		cloudData.gems.text = cloudGameData.gems.ToString();

		if(PlayerExperience.PL > cloudGameData.playerLevel || (PlayerExperience.PL == cloudGameData.playerLevel && PlayerExperience.PX > cloudGameData.playerExperience)) {
			isCloudXPGreater = false;
		} else {
			if(PlayerExperience.PL == cloudGameData.playerLevel && PlayerExperience.PX == cloudGameData.playerExperience) {
				isCloudXPSame = true;
				if(GameManager.TG > cloudGameData.gems) {
					isCloudGemsGreater = false;
				} else {
					if(GameManager.TG == cloudGameData.gems) {
						isCloudGemsSame = true;
						if(GameManager.TC > cloudGameData.coins) {
							isCloudCoinsGreater = false;
						} else {
							if(GameManager.TC == cloudGameData.coins) {
								isCloudCoinsSame = true;
							} else {
								isCloudCoinsSame = false;
							}
							isCloudCoinsGreater = true;
						}
					} else {
						isCloudGemsSame = false;
					}
					isCloudGemsGreater = true;
				}
			} else {
				isCloudXPSame = false;
			}
			isCloudXPGreater = true;
		}
		if (isCloudXPGreater == true) {
			mobileData.xpProgressBar.fillAmount = 0.5f;
			cloudData.xpProgressBar.fillAmount = 1.0f;
		} else {
			mobileData.xpProgressBar.fillAmount = 1.0f;
			cloudData.xpProgressBar.fillAmount = 0.5f;
		}
		if (isCloudXPSame == true) {
			mobileData.xpProgressBar.fillAmount = 0.5f;
			cloudData.xpProgressBar.fillAmount = 0.5f;
		}
		if (GameManager.TC > cloudGameData.coins) {
			mobileData.coinsProgressBar.fillAmount = 1.0f;
			cloudData.coinsProgressBar.fillAmount = 0.5f;
		} else if (GameManager.TC < cloudGameData.coins) {
			mobileData.coinsProgressBar.fillAmount = 0.5f;
			cloudData.coinsProgressBar.fillAmount = 1.0f;
		} else {
			mobileData.coinsProgressBar.fillAmount = 0.5f;
			cloudData.coinsProgressBar.fillAmount = 0.5f;
		}
		if (GameManager.TG > cloudGameData.gems) {
			mobileData.gemsProgressBar.fillAmount = 1.0f;
			cloudData.gemsProgressBar.fillAmount = 0.5f;
		} else if (GameManager.TG < cloudGameData.gems) {
			mobileData.gemsProgressBar.fillAmount = 0.5f;
			cloudData.gemsProgressBar.fillAmount = 1.0f;
		} else {
			mobileData.gemsProgressBar.fillAmount = 0.5f;
			cloudData.gemsProgressBar.fillAmount = 0.5f;
		}

		if (GameManager.TG == 0) {
			mobileData.gemsProgressBar.fillAmount = 0f;
		}
		if (GameManager.TC == 0) {
			mobileData.coinsProgressBar.fillAmount = 0f;
		}
		if (PlayerExperience.PX == 0 && PlayerExperience.PL == 1) {
			mobileData.xpProgressBar.fillAmount = 0f;
		}
		if (cloudGameData.gems == 0) {
			cloudData.gemsProgressBar.fillAmount = 0f;
		}
		if (cloudGameData.coins == 0) {
			cloudData.coinsProgressBar.fillAmount = 0f;
		}
		if (cloudGameData.playerLevel == 1 && cloudGameData.playerExperience == 0) {
			cloudData.xpProgressBar.fillAmount = 0f;
		}
	}

    public void OnClickSelectSyncOption(int option) {
        if (ServerDataHandler.instance && ServerDataHandler.instance.soundManagerForSplash != null) {
            ServerDataHandler.instance.soundManagerForSplash.PlayTapSound();
        }

        syncOptionChosen = option;

        resetSyncConfirmButton[0].SetActive(false);
        resetSyncConfirmButton[1].SetActive(true); 

        switch (option) {
            case 1:
				cloudData.parentBg.sprite = cloudPopUpBlueImages[0];
				cloudData.xpImage.sprite = cloudPopUpBlueImages[1];
				cloudData.coinsImage.sprite = cloudPopUpBlueImages[2];
				cloudData.gemsImage.sprite = cloudPopUpBlueImages[3];
				cloudData.xpProgressBar.color = greenProgressBar;
				cloudData.coinsProgressBar.color = greenProgressBar;
				cloudData.gemsProgressBar.color = greenProgressBar;
		
				mobileData.parentBg.sprite = cloudPopUpGreyImages[0];
				mobileData.xpImage.sprite = cloudPopUpGreyImages[1];
				mobileData.coinsImage.sprite = cloudPopUpGreyImages[2];
				mobileData.gemsImage.sprite = cloudPopUpGreyImages[3];
				mobileData.xpProgressBar.color = greyProgressBar;
				mobileData.coinsProgressBar.color = greyProgressBar;
				mobileData.gemsProgressBar.color = greyProgressBar;
				resetSyncRadioButton[0].SetActive(true);
				resetSyncRadioButton[1].SetActive(false);
                break;
            case 2:
				cloudData.parentBg.sprite = cloudPopUpGreyImages[0];
				cloudData.xpImage.sprite = cloudPopUpGreyImages[1];
				cloudData.coinsImage.sprite = cloudPopUpGreyImages[2];
				cloudData.gemsImage.sprite = cloudPopUpGreyImages[3];
				cloudData.xpProgressBar.color = greyProgressBar;
				cloudData.coinsProgressBar.color = greyProgressBar;
				cloudData.gemsProgressBar.color = greyProgressBar;
		
				mobileData.parentBg.sprite = cloudPopUpBlueImages[0];
				mobileData.xpImage.sprite = cloudPopUpBlueImages[1];
				mobileData.coinsImage.sprite = cloudPopUpBlueImages[2];
				mobileData.gemsImage.sprite = cloudPopUpBlueImages[3];
				mobileData.xpProgressBar.color = greenProgressBar;
				mobileData.coinsProgressBar.color = greenProgressBar;
				mobileData.gemsProgressBar.color = greenProgressBar;
				resetSyncRadioButton[0].SetActive(false);
				resetSyncRadioButton[1].SetActive(true);
                break;
        }
    }

    public bool OnClickApplyCalled = false;
    PBGameData dataFromCloud;

    public static string conflictDataOptionChosen;//used to check if user making progress after conflict (1./odd/eve) is loading cloud data or method is being called from playblazer of terms accepted.  

    public void SaveCityDataOnCloud(int cityIndex) { 
        if (!SceneManager.GetActiveScene().name.Equals("Splash")) {//to not save game data while in splash screen as game data is getting loaded
            if (!SceneManager.GetActiveScene().name.Equals("AgreementScene")) {//to not save game data while in agreement screen
                
                GameData.instance.InitializeCity(cityIndex); //to define city according to chosen level

                if (cityIndex < 12) { //two different classes are used to avoid parsing errors
                    GameData.instance.city.isUnlocked = Global.citiesUnlocked[cityIndex];
                    GameData.instance.city.allStarLevelsCountPerCity = Global.allStarLevelsCountPerCity[cityIndex];
                    GameData.instance.city.lastLevelPopUpShowedPerCity = Global.lastLevelPopUpShowedPerCity[cityIndex];
                    GameData.instance.city.unlockedLevels = Global.latestLevelUnlocked[cityIndex];
                } else {
                    GameData.instance.saveCityAfterBubbleTeaForPB.isUnlocked = Global.citiesUnlocked[cityIndex];
                    GameData.instance.saveCityAfterBubbleTeaForPB.allStarLevelsCountPerCity = Global.allStarLevelsCountPerCity[cityIndex];
                    GameData.instance.saveCityAfterBubbleTeaForPB.lastLevelPopUpShowedPerCity = Global.lastLevelPopUpShowedPerCity[cityIndex];
                    GameData.instance.saveCityAfterBubbleTeaForPB.unlockedLevels = Global.latestLevelUnlocked[cityIndex];
                }

                switch (cityIndex) {
                    case 0://PastaUpgradeData
                        for (int i = 0; i < UpgradeManager.productUpgradeLevel.Length; i++) {
                            GameData.instance.city.products[i] = new SaveKitchenProducts();
                            GameData.instance.city.products[i].level = UpgradeManager.productUpgradeLevel[i];
                            GameData.instance.city.products[i].name = UpgradeManager.productUpgradePerCity[cityIndex].productUpgrade[i].productName;
                            if (Global.levelNumber >= UpgradeManager.productUpgradePerCity[cityIndex].productUpgrade[i].unlockLevel)
                                GameData.instance.city.products[i].isUnlocked = true;
                            else
                                GameData.instance.city.products[i].isUnlocked = false;
                        }
                        for (int i = 0; i < UpgradeManager.applianceUpgradeLevel.Length; i++) {
                            GameData.instance.city.appliances[i] = new SaveKitchenAppliances();
                            GameData.instance.city.appliances[i].level = UpgradeManager.applianceUpgradeLevel[i];
                            GameData.instance.city.appliances[i].name = UpgradeManager.applianceUpgradePerCity[cityIndex].applianceUpgrade[i].applianceName;
                            if (Global.levelNumber >= UpgradeManager.applianceUpgradePerCity[cityIndex].applianceUpgrade[i].unlockLevel)
                                GameData.instance.city.appliances[i].isUnlocked = true;
                            else
                                GameData.instance.city.appliances[i].isUnlocked = false;
                        }
                        for (int i = 0; i < UpgradeManager.ingredientUpgradeLevel.Length; i++) {
                            GameData.instance.city.ingredients[i] = new SaveKitchenIngredients();
                            GameData.instance.city.ingredients[i].level = UpgradeManager.ingredientUpgradeLevel[i];
                            GameData.instance.city.ingredients[i].name = UpgradeManager.ingredientUpgardePerCity[cityIndex].ingredientUpgrade[i].ingredientName;
                            if (Global.levelNumber >= UpgradeManager.ingredientUpgardePerCity[cityIndex].ingredientUpgrade[i].unlockLevel)
                                GameData.instance.city.ingredients[i].isUnlocked = true;
                            else
                                GameData.instance.city.ingredients[i].isUnlocked = false;
                        }

                        for (int i = 0; i < UpgradeManager.exteriorUpgradePerCity[cityIndex].interiorUpgrade.Length; i++) {
                            GameData.instance.city.interiorUpgrade[i] = JsonUtility.ToJson(UpgradeManager.exteriorUpgradePerCity[cityIndex].interiorUpgrade[i]);
                        }

                        break;
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                    case 10:
                    case 11:
                        if (GameData.instance.city.products == null) {
                            GameData.instance.city.products = new SaveKitchenProducts[UpgradeManager.newCitiesProductUpgradeLevel.GetLength(1)];
                        }
                        if (GameData.instance.city.appliances == null) {
                            GameData.instance.city.appliances = new SaveKitchenAppliances[UpgradeManager.newCitiesApplianceUpgradeLevel.GetLength(1)];
                        }
                        if (GameData.instance.city.ingredients == null) {
                            GameData.instance.city.ingredients = new SaveKitchenIngredients[UpgradeManager.newCitiesIngredientUpgradeLevel.GetLength(1)];
                        }
                        if (GameData.instance.city.interiorUpgrade == null) {
                            GameData.instance.city.interiorUpgrade = new string[UpgradeManager.exteriorUpgradePerCity[cityIndex].interiorUpgrade.Length];
                        } else {
                            for (int i = 0; i < UpgradeManager.newCitiesProductUpgradeLevel.GetLength(1); i++) {
                                GameData.instance.city.products[i] = new SaveKitchenProducts();
                                if (i < UpgradeManager.productUpgradePerCity[cityIndex].productUpgrade.Length) {
                                    GameData.instance.city.products[i].level = UpgradeManager.newCitiesProductUpgradeLevel[cityIndex - 1, i];
                                    GameData.instance.city.products[i].name = UpgradeManager.productUpgradePerCity[cityIndex].productUpgrade[i].productName;
                                    if (Global.levelNumber >= UpgradeManager.productUpgradePerCity[cityIndex].productUpgrade[i].unlockLevel)
                                        GameData.instance.city.products[i].isUnlocked = true;
                                    else
                                        GameData.instance.city.products[i].isUnlocked = false;
                                }
                            }
                            for (int i = 0; i < UpgradeManager.newCitiesApplianceUpgradeLevel.GetLength(1); i++) {
                                GameData.instance.city.appliances[i] = new SaveKitchenAppliances();
                                if (i < UpgradeManager.applianceUpgradePerCity[cityIndex].applianceUpgrade.Length) {
                                    GameData.instance.city.appliances[i].level = UpgradeManager.newCitiesApplianceUpgradeLevel[cityIndex - 1, i];
                                    GameData.instance.city.appliances[i].name = UpgradeManager.applianceUpgradePerCity[cityIndex].applianceUpgrade[i].applianceName;
                                    if (Global.levelNumber >= UpgradeManager.applianceUpgradePerCity[cityIndex].applianceUpgrade[i].unlockLevel)
                                        GameData.instance.city.appliances[i].isUnlocked = true;
                                    else
                                        GameData.instance.city.appliances[i].isUnlocked = false;
                                }
                            }
                            for (int i = 0; i < UpgradeManager.newCitiesIngredientUpgradeLevel.GetLength(1); i++) {
                                GameData.instance.city.ingredients[i] = new SaveKitchenIngredients();
                                if (i < UpgradeManager.ingredientUpgardePerCity[cityIndex].ingredientUpgrade.Length) {
                                    GameData.instance.city.ingredients[i].level = UpgradeManager.newCitiesIngredientUpgradeLevel[cityIndex - 1, i];
                                    GameData.instance.city.ingredients[i].name = UpgradeManager.ingredientUpgardePerCity[cityIndex].ingredientUpgrade[i].ingredientName;
                                    if (Global.levelNumber >= UpgradeManager.ingredientUpgardePerCity[cityIndex].ingredientUpgrade[i].unlockLevel)
                                        GameData.instance.city.ingredients[i].isUnlocked = true;
                                    else
                                        GameData.instance.city.ingredients[i].isUnlocked = false;
                                }
                            }
                            for (int i = 0; i < UpgradeManager.exteriorUpgradePerCity[cityIndex].interiorUpgrade.Length; i++) {
                                GameData.instance.city.interiorUpgrade[i] = JsonUtility.ToJson(UpgradeManager.exteriorUpgradePerCity[cityIndex].interiorUpgrade[i]);
                            }
                        }

                        break;

                    case 12://alpine klein
                        GameData.instance.saveCityAfterBubbleTeaForPB.isAutoCookerEnabled = Global.isAutoCookerEnabledForAlpine;
                        GameData.instance.saveCityAfterBubbleTeaForPB.isAutoCookerPurchased = Global.isAutoCookerPurchasedForAlpine;
                        GameData.instance.saveCityAfterBubbleTeaForPB.isAutoCookerUnlocked = Global.isAutoCookerUnlockedForAlpine;
                        GameData.instance.saveCityAfterBubbleTeaForPB.startDateAutoCookerAvailable = PlayerPrefs.GetString("startDateAutoCookerAvailableForAlpine", string.Empty);
                        GameData.instance.saveCityAfterBubbleTeaForPB.specialItemUnlocked = Global.AlpineBlackForestCakeUnlocked;
                        SaveCityDataAfterBubbleTeaInPB_Redundancy(cityIndex);
                        break;
                    case 13: //tapas y tequila
                        GameData.instance.saveCityAfterBubbleTeaForPB.isAutoCookerEnabled = Global.isAutoCookerEnabledForTapas;
                        GameData.instance.saveCityAfterBubbleTeaForPB.isAutoCookerPurchased = Global.isAutoCookerPurchasedForTapas;
                        GameData.instance.saveCityAfterBubbleTeaForPB.isAutoCookerUnlocked = Global.isAutoCookerUnlockedForTapas;
                        GameData.instance.saveCityAfterBubbleTeaForPB.startDateAutoCookerAvailable = PlayerPrefs.GetString("startDateAutoCookerAvailableForTapas", string.Empty);
                        GameData.instance.saveCityAfterBubbleTeaForPB.specialItemUnlocked = Global.IsTapasTresLechesCakeUnlock;
                        SaveCityDataAfterBubbleTeaInPB_Redundancy(cityIndex);
                        break;
                    case 14: //space street
                        GameData.instance.saveCityAfterBubbleTeaForPB.isAutoCookerEnabled = Global.isAutoCookerEnabledForSpaceStreet;
                        GameData.instance.saveCityAfterBubbleTeaForPB.isAutoCookerPurchased = Global.isAutoCookerPurchasedForSpaceStreet;
                        GameData.instance.saveCityAfterBubbleTeaForPB.isAutoCookerUnlocked = Global.isAutoCookerUnlockedForSpaceStreet;
                        GameData.instance.saveCityAfterBubbleTeaForPB.startDateAutoCookerAvailable = PlayerPrefs.GetString("startDateAutoCookerAvailableForSpaceStreet", string.Empty);
                        GameData.instance.saveCityAfterBubbleTeaForPB.specialItemUnlocked = Global.TessaractChurrosUnlocked;
                        SaveCityDataAfterBubbleTeaInPB_Redundancy(cityIndex);
                        break;
                    case 15: //Ramen Street
                        GameData.instance.saveCityAfterBubbleTeaForPB.isAutoCookerEnabled = Global.isAutoOvenEnabledForRamen;
                        GameData.instance.saveCityAfterBubbleTeaForPB.isAutoCookerPurchased = Global.isAutoOvenPurchasedForRamen;
                        GameData.instance.saveCityAfterBubbleTeaForPB.isAutoCookerUnlocked = Global.isAutoOvenUnlockedForRamenStreet;
                        GameData.instance.saveCityAfterBubbleTeaForPB.startDateAutoCookerAvailable = PlayerPrefs.GetString("startDateAutoCookerAvailableForRamenStreet", string.Empty);
                        GameData.instance.saveCityAfterBubbleTeaForPB.specialItemUnlocked = Global.RamenMochiUnlock;
                        SaveCityDataAfterBubbleTeaInPB_Redundancy(cityIndex);
                        break;
                    case 16: //Taco Street
                        GameData.instance.saveCityAfterBubbleTeaForPB.isAutoCookerEnabled = Global.IsAutoCookerEnabledForTacoStreet;
                        GameData.instance.saveCityAfterBubbleTeaForPB.isAutoCookerPurchased = Global.isAutoCookerPurchasedForTaco;
                        GameData.instance.saveCityAfterBubbleTeaForPB.isAutoCookerUnlocked = Global.isAutoCookerUnlockedForTaco;
                        GameData.instance.saveCityAfterBubbleTeaForPB.startDateAutoCookerAvailable = PlayerPrefs.GetString("startDateAutoCookerAvailableForTacoStreet", string.Empty);
                        GameData.instance.saveCityAfterBubbleTeaForPB.specialItemUnlocked = Global.TacoFlanUnlocked;
                        SaveCityDataAfterBubbleTeaInPB_Redundancy(cityIndex);
                        break;
                }

                for (int j = 0; j < NewMissionManager._newMissionLIst.Count; j++) {
                    if (j == cityIndex) {
                        if (cityIndex >= 12) {
                            if (GameData.instance.saveCityAfterBubbleTeaForPB.cityMissions == null) {
                                GameData.instance.saveCityAfterBubbleTeaForPB.cityMissions = new SaveCityMissions[NewMissionManager._newMissionLIst[j].Length];
                                break;
                            }      
                            for (int i = 0; i < NewMissionManager._newMissionLIst[j].Length; i++) {
                                GameData.instance.saveCityAfterBubbleTeaForPB.cityMissions[i] = new SaveCityMissions();
                                GameData.instance.saveCityAfterBubbleTeaForPB.cityMissions[i].isUnlocked = NewMissionManager._newMissionLIst[j][i].isUnlocked;
                                GameData.instance.saveCityAfterBubbleTeaForPB.cityMissions[i].isClaimed = NewMissionManager._newMissionLIst[j][i].isClaimed;
                                GameData.instance.saveCityAfterBubbleTeaForPB.cityMissions[i].name = NewMissionManager._newMissionLIst[j][i].title;
                                SaveMissions(cityIndex, i);
                            }
                        } else {
                            if (GameData.instance.city.cityMissions == null) {
                                GameData.instance.city.cityMissions = new SaveCityMissions[NewMissionManager._newMissionLIst[j].Length];
                                break;
                            }
                            for (int i = 0; i < NewMissionManager._newMissionLIst[j].Length; i++) {
                                GameData.instance.city.cityMissions[i] = new SaveCityMissions();
                                GameData.instance.city.cityMissions[i].isUnlocked = NewMissionManager._newMissionLIst[j][i].isUnlocked;
                                GameData.instance.city.cityMissions[i].isClaimed = NewMissionManager._newMissionLIst[j][i].isClaimed;
                                GameData.instance.city.cityMissions[i].name = NewMissionManager._newMissionLIst[j][i].title;
                                SaveMissions(cityIndex, i);
                            }
                        }
                    }
                }

                Playblazer.PBManager.instance.PostAppData("cityData", cityIndex.ToString());
            }
        }
    }

    public void SaveCityDataAfterBubbleTeaInPB_Redundancy(int cityIndex) {

        if (GameData.instance.saveCityAfterBubbleTeaForPB.products == null) {
            GameData.instance.saveCityAfterBubbleTeaForPB.products = new SaveKitchenProducts[UpgradeManager.newCitiesProductUpgradeLevel.GetLength(1)];
        }
        if (GameData.instance.saveCityAfterBubbleTeaForPB.appliances == null) {
            GameData.instance.saveCityAfterBubbleTeaForPB.appliances = new SaveKitchenAppliances[UpgradeManager.newCitiesApplianceUpgradeLevel.GetLength(1)];
        }
        if (GameData.instance.saveCityAfterBubbleTeaForPB.ingredients == null) {
            GameData.instance.saveCityAfterBubbleTeaForPB.ingredients = new SaveKitchenIngredients[UpgradeManager.newCitiesIngredientUpgradeLevel.GetLength(1)];
        }
        if (GameData.instance.saveCityAfterBubbleTeaForPB.interiorUpgrade == null) {
            GameData.instance.saveCityAfterBubbleTeaForPB.interiorUpgrade = new string[UpgradeManager.exteriorUpgradePerCity[cityIndex].interiorUpgrade.Length];
        }

        for (int i = 0; i < UpgradeManager.newCitiesProductUpgradeLevel.GetLength(1); i++) {
            GameData.instance.saveCityAfterBubbleTeaForPB.products[i] = new SaveKitchenProducts();
            if (i < UpgradeManager.productUpgradePerCity[cityIndex].productUpgrade.Length) {
                GameData.instance.saveCityAfterBubbleTeaForPB.products[i].level = UpgradeManager.newCitiesProductUpgradeLevel[cityIndex - 1, i];
                GameData.instance.saveCityAfterBubbleTeaForPB.products[i].name = UpgradeManager.productUpgradePerCity[cityIndex].productUpgrade[i].productName;
                if (Global.levelNumber >= UpgradeManager.productUpgradePerCity[cityIndex].productUpgrade[i].unlockLevel)
                    GameData.instance.saveCityAfterBubbleTeaForPB.products[i].isUnlocked = true;
                else
                    GameData.instance.saveCityAfterBubbleTeaForPB.products[i].isUnlocked = false;
            }
        }
        for (int i = 0; i < UpgradeManager.newCitiesApplianceUpgradeLevel.GetLength(1); i++) {
            GameData.instance.saveCityAfterBubbleTeaForPB.appliances[i] = new SaveKitchenAppliances();
            if (i < UpgradeManager.applianceUpgradePerCity[cityIndex].applianceUpgrade.Length) {
                GameData.instance.saveCityAfterBubbleTeaForPB.appliances[i].level = UpgradeManager.newCitiesApplianceUpgradeLevel[cityIndex - 1, i];
                GameData.instance.saveCityAfterBubbleTeaForPB.appliances[i].name = UpgradeManager.applianceUpgradePerCity[cityIndex].applianceUpgrade[i].applianceName;
                if (Global.levelNumber >= UpgradeManager.applianceUpgradePerCity[cityIndex].applianceUpgrade[i].unlockLevel)
                    GameData.instance.saveCityAfterBubbleTeaForPB.appliances[i].isUnlocked = true;
                else
                    GameData.instance.saveCityAfterBubbleTeaForPB.appliances[i].isUnlocked = false;
            }
        }
        for (int i = 0; i < UpgradeManager.newCitiesIngredientUpgradeLevel.GetLength(1); i++) {
            GameData.instance.saveCityAfterBubbleTeaForPB.ingredients[i] = new SaveKitchenIngredients();
            if (i < UpgradeManager.ingredientUpgardePerCity[cityIndex].ingredientUpgrade.Length) {
                GameData.instance.saveCityAfterBubbleTeaForPB.ingredients[i].level = UpgradeManager.newCitiesIngredientUpgradeLevel[cityIndex - 1, i];
                GameData.instance.saveCityAfterBubbleTeaForPB.ingredients[i].name = UpgradeManager.ingredientUpgardePerCity[cityIndex].ingredientUpgrade[i].ingredientName;
                if (Global.levelNumber >= UpgradeManager.ingredientUpgardePerCity[cityIndex].ingredientUpgrade[i].unlockLevel)
                    GameData.instance.saveCityAfterBubbleTeaForPB.ingredients[i].isUnlocked = true;
                else
                    GameData.instance.saveCityAfterBubbleTeaForPB.ingredients[i].isUnlocked = false;
            }
        }
        for (int i = 0; i < UpgradeManager.exteriorUpgradePerCity[cityIndex].interiorUpgrade.Length; i++) {
            GameData.instance.saveCityAfterBubbleTeaForPB.interiorUpgrade[i] = JsonUtility.ToJson(UpgradeManager.exteriorUpgradePerCity[cityIndex].interiorUpgrade[i]);
        }
    }
		
    public void SavePBGameDataToCloud() {
        if (!SceneManager.GetActiveScene().name.Equals("Splash")) {//to not save game data while in splash screen as game data is getting loaded
            if (!SceneManager.GetActiveScene().name.Equals("AgreementScene")) {//to not save game data while in agreement screen
                
                if (!GameData.isAllGameDataInit) { //will be used in normal case only, should not be used while loading data from cloud
                    GameData.instance.DefineSize();
                }

                gameData.pBGameData = this.GetComponent<GameData>().pBGameData;

                gameData.pBGameData.coins = GameManager.TC;
                gameData.pBGameData.gems = GameManager.TG;
                gameData.pBGameData.playerExperience = PlayerExperience.PX;
                gameData.pBGameData.playerExperienceTarget = PlayerExperience.Target;
                gameData.pBGameData.playerLevel = PlayerExperience.PL;

				gameData.pBGameData.isAutoCookerUnlockedForPasta = Global.isAutoCookerUnlockedForPasta;
				gameData.pBGameData.isAutoCookerEnabledForPasta = Global.isAutoCookerEnabledForPasta;
				gameData.pBGameData.isAutoCookerPurchased = Global.isAutoCookerPurchased;


				gameData.pBGameData.isAutoCookerEnabledForMaxicon = Global.isAutoCookerEnabledForMaxicon;
				gameData.pBGameData.isAutoCookerUnlockedForMaxicon = Global.isAutoCookerUnlockedForMaxicon;
				gameData.pBGameData.isAutoCookerPurchasedForMaxicon = Global.isAutoCookerPurchasedForMaxicon;

                gameData.pBGameData.isAutoOvenEnabledForBBQ = Global.isAutoOvenEnabledForBBQ;
                gameData.pBGameData.isAutoOvenPurchasedForBBQ = Global.isAutoOvenPurchasedForBBQ;
                gameData.pBGameData.isAutoOvenUnlockedForBBQ = Global.isAutoOvenUnlockedForBBQ;

				gameData.pBGameData.isAutoCookerEnabledForAsian = Global.isAutoCookerEnabledForAsian;
				gameData.pBGameData.isAutoCookerUnlockedForAsian = Global.isAutoCookerUnlockedForAsian;
				gameData.pBGameData.isAutoCookerPurchasedForAsian = Global.isAutoCookerPurchasedForAsian;


                gameData.pBGameData.isAutoCookerEnabledForBreakfast = Global.isAutoCookerEnabledForBreakfast;
                gameData.pBGameData.isAutoCookerPurchasedForBreakFast = Global.isAutoCookerPurchasedForBreakFast;
                gameData.pBGameData.isAutoCookerUnlockedForBreakFast = Global.isAutoCookerUnlockedForBreakFast;

				gameData.pBGameData.isAutoCookerEnabledForIceCream = Global.isAutoCookerEnabledForIceCream;
				gameData.pBGameData.isAutoCookerPurchasedForIceCream = Global.isAutoCookerPurchasedForIceCream;
				gameData.pBGameData.isAutoCookerUnlockedForIceCream = Global.isAutoCookerUnlockedForIceCream;

                gameData.pBGameData.isAutoCookerEnabledForBubbleTea = Global.isAutoCookerEnabledForBubbleTea;
                gameData.pBGameData.isAutoCookerPurchasedForBubbleTea = Global.isAutoCookerPurchasedForBubbleTea;
                gameData.pBGameData.isAutoCookerUnlockedForBubbleTea = Global.isAutoCookerUnlockedForBubbleTea;

                gameData.pBGameData.IsCityUnlockOnboardingDone = Global.IsCityUnlockOnBoardingDone;

                gameData.pBGameData.canShowPitchingSystem = Global.canShowPitchingSystem;
                gameData.pBGameData.isPitchingSystemVariableSet = Global.isPitchingSystemVariableSet;

                gameData.pBGameData.IsStarterPackShown = PitchSystem.IsStarterPackShown;
                gameData.pBGameData.IsPurchasedHigherThanStarterPack = PitchSystem.IsPurchasedHigherThanStarterPack;
                gameData.pBGameData.PurchasedIAP_ID = PitchSystem.PurchasedIAP_ID;
                gameData.pBGameData.IsPurchasedStarterPack = PitchSystem.IsPurchasedStarterPack;
                gameData.pBGameData.CityIDStr = PitchSystem.CityIDStr;
                gameData.pBGameData.IsStarterPackTimerEnded = PitchSystem.IsStarterPackTimerEnded;
                gameData.pBGameData.IsStarterPackTimerStarted = PitchSystem.IsStarterPackTimerStarted;

                for (int i = 0; i < Global.starsAchievedPerLevel.Length; i++) {
                    gameData.pBGameData.starsInEachLevel[i] = Global.starsAchievedPerLevel[i];
                }

                gameData.pBGameData.isCollectAllCoinsOnBoardingDone = Global.isCollectAllCoinsOnBoardingDone;
                gameData.pBGameData.IsSpecialItem_1_Unlocked = Global.IsSpecialItem_1_Unlocked;
                gameData.pBGameData.IsSpecialItem_2_Unlocked = Global.IsSpecialItem_2_Unlocked;
                gameData.pBGameData.ChocolateTruffleUnlocked = Global.ChocolateTruffleUnlocked;
                gameData.pBGameData.ChurrosUnlocked = Global.ChurrosUnlocked;
                gameData.pBGameData.DonutUnlocked = Global.DonutUnlocked;
                gameData.pBGameData.BBQKeyLimePieUnlock = Global.BBQKeyLimePieUnlock;
                gameData.pBGameData.asianPuddingUnlocked = Global.AsianPuddingUnlocked;
                gameData.pBGameData.BreakfastDanishPastryUnlock = Global.BreakfastDanishPastryUnlock;

                //Achievements
                for (int i = 0; i < CustomAchievementsManager.achIDs.Length; i++) {
                    gameData.pBGameData.saveCityAchievements[i] = new SaveCityAchievements();
                    gameData.pBGameData.saveCityAchievements[i].isUnlocked = CustomAchievementsManager.customAchievements[i].isUnlocked;
                    gameData.pBGameData.saveCityAchievements[i].isClaimed = CustomAchievementsManager.customAchievements[i].isClaimed;
                    gameData.pBGameData.saveCityAchievements[i].name = CustomAchievementsManager.customAchievements[i].title;
                }

				for (int k = 0; k < Global.latestLevelUnlocked.Length; k++) {
					gameData.pBGameData.latestLevelUnlockedPerCity[k] = Global.latestLevelUnlocked[k];
				}

				for (int k = 0; k < Global.citiesUnlocked.Length; k++) {
					gameData.pBGameData.citiesUnlocked[k] = Global.citiesUnlocked[k];
				}

				for (int k = 0; k < Global.starsAchievedPerChallangeLevel.Length; k++) {
					gameData.pBGameData.starsAchievedPerChallangeLevel[k] = Global.starsAchievedPerChallangeLevel[k];
				}

				for (int k = 0; k < Global.isChallengeEnabled.Length; k++) {
					gameData.pBGameData.isChallengeEnabled[k] = Global.isChallengeEnabled[k];
				}

				for (int k = 0; k < Global.isChallangeUnlocked.Length; k++) {
					gameData.pBGameData.isChallangeUnlocked[k] = Global.isChallangeUnlocked[k];
				}

				for (int k = 0; k < Global.isChallangeCompleted.Length; k++) {
					gameData.pBGameData.isChallangeCompleted[k] = Global.isChallangeCompleted[k];
				}

				for (int k = 0; k < Global.isChallangeRewardClaimed.Length; k++) {
					gameData.pBGameData.isChallangeRewardClaimed[k] = Global.isChallangeRewardClaimed[k];
				}

				for (int k = 0; k < Global.latestChallangeLevelUnlocked.Length; k++) {
					gameData.pBGameData.latestChallangeLevelUnlocked[k] = Global.latestChallangeLevelUnlocked[k];
				}

                for (int k = 0; k < Global.isChallangedtimerEnd.Length; k++) {
					gameData.pBGameData.isChallangeTimerEnd[k] = Global.isChallangedtimerEnd[k];
				}

                for (int k = 0; k < Global.challangeTimer.Length; k++) {
					gameData.pBGameData.challangeTimer[k] = Global.challangeTimer[k];
				}

				gameData.pBGameData.challangeElapsedTime = Global.challangeElapsedTime;
				gameData.pBGameData.challangeStartDate = Global.challangeStartDate;
				gameData.pBGameData.challangeStartMonth = Global.challangeStartMonth;
				gameData.pBGameData.challangeStartYear = Global.challangeStartYear;
				gameData.pBGameData.challangeStartTime = Global.challangeStartTime;
               
                gameData.pBGameData.challengeFirstTime = Global.ChallengeFirstTime;
                gameData.pBGameData.roundRobinIndexForChallenge = Global.RoundRobinIndexForChallenge;
				//Cookies
				gameData.pBGameData.CookiesUnlocked = Global.CookiesUnlocked;
				gameData.pBGameData.CupCakeUnlocked = Global.CupCakeUnlocked;
				gameData.pBGameData.cherryTartUnlocked = Global.FishAndChipsCherryTratUnlock;
				gameData.pBGameData.CakePopUnlocked = Global.CakePopUnlock;
				gameData.pBGameData.FortuneCookiesUnlocked = Global.BubbleTeaFortuneCookiesUnlock;

				gameData.pBGameData.isFBLaunchedOnce = FacebookManager.launchedOnce;

				gameData.pBGameData.isTwitterFollowed = StoreMenuState.isTwitterFollowed;
				gameData.pBGameData.twitterFollowedPopShown = StoreMenuState.twitterFollowedPopShown;

				gameData.pBGameData.isFBLikedOnce = StoreMenuState.isFBPageLiked;
				gameData.pBGameData.fbLikePopShown = StoreMenuState.fbLikePopShown;

				gameData.pBGameData.isExteriorUpgradeOnBoardingDone = Global.isExteriorUpgradeOnBoardingDone;

				gameData.pBGameData.startDateAutoCookerAvailableForPasta = PlayerPrefs.GetString("startDateAutoCookerTimer", string.Empty);
				gameData.pBGameData.startDateAutoCookerAvailableForTexMex = PlayerPrefs.GetString("startDateAutoCookerTimerTexMex", string.Empty);
                gameData.pBGameData.startDateAutoOvenAvailableForBBQ = PlayerPrefs.GetString("startDateAutoOvenTimerBBQ", string.Empty);
				gameData.pBGameData.startDateAutoCookerAvailableForAsian = PlayerPrefs.GetString("startDateAutoCookerTimerAsian", string.Empty);
				gameData.pBGameData.startDateAutoCookerAvailableForIceCream = PlayerPrefs.GetString("startDateAutoCookerAvailableForIceCream", string.Empty);
                gameData.pBGameData.startDateAutoCookerAvailableForBubbleTea = PlayerPrefs.GetString("startDateAutoCookerAvailableForBubbleTea", string.Empty);

                if (gameData.pBGameData.dailyBonusTimer != null) {
                    Global.LoadDailyBonus();
                    for (int i = 0; i < Global.dailyBonusTimer.Length; i++) {
                            if (gameData.pBGameData.dailyBonusTimer[i] != null) {
                                gameData.pBGameData.dailyBonusTimer[i] = Global.dailyBonusTimer[i];
                            }
                    }
                }

                gameData.pBGameData.isRewardGivenForDataLoss = Global.isRewardGivenForDataLoss;
                gameData.pBGameData.playerTypePB = InAppPurchaseScript.typeOfPayer;
                gameData.pBGameData.offerBuyCounterDuringChineseEventPB = ChineseNewYearEvent.OfferBuyCounterDuringChineseEvent;

                gameData.pBGameData.noOfPurchasesDonePB = Global.noOfPurchasesDone;
                gameData.pBGameData.sessionCount = Global.SessionCount;
                gameData.pBGameData.challengeCountForAnalytics = Global.challengeCountForAnalytics;
                gameData.pBGameData.totalOffersCompleted = Global.totalOffersCompleted;
                gameData.pBGameData.statPastaLevel = Global.statPastaLevel;
                gameData.pBGameData.totalPartiesStarted = Global.totalPartiesStarted;
                gameData.pBGameData.iapData = CompleteProject.Purchaser.IapData;
                gameData.pBGameData.lastPartyStartTime = Global.LastPartyStartTime;
                gameData.pBGameData.lastPartyClaimTime = Global.lastPartyClaimTime;
                gameData.pBGameData.totalUsdSpentOnIap = Global.totalUsdSpentOnIap;

                Playblazer.PBManager.instance.PostAppData("appData", "-1");
            }
        }
    }

    public static bool isAllDataPushed = false;

    public void WriteCloudCityDataToLocal(SaveCityForPB cityData, int cityIndex) {
        if (cityData != null) {
            
            Global.latestLevelUnlocked[cityIndex] = cityData.unlockedLevels;
            Global.citiesUnlocked[cityIndex] = cityData.isUnlocked;

            Global.allStarLevelsCountPerCity[cityIndex] = cityData.allStarLevelsCountPerCity;
            Global.lastLevelPopUpShowedPerCity[cityIndex] = cityData.lastLevelPopUpShowedPerCity;
            PlayerPrefsX.SetBool("lastLevelPopUpShowedPerCity" + cityIndex, Global.lastLevelPopUpShowedPerCity[cityIndex]);

            switch (cityIndex) {
                case 0:
                    for (int i = 0; i < UpgradeManager.productUpgradeLevel.Length; i++) {
                        UpgradeManager.productUpgradeLevel[i] = cityData.products[i].level;
                    }
                    for (int i = 0; i < UpgradeManager.applianceUpgradeLevel.Length; i++) {
                        UpgradeManager.applianceUpgradeLevel[i] = cityData.appliances[i].level;
                    }

                    if (UpgradeManager.applianceUpgradeLevel[2] > 0) {
                        Global.isUpgradeScreenOnBoardingDone = true;
                    }

                    for (int i = 0; i < UpgradeManager.ingredientUpgradeLevel.Length; i++) {
                        UpgradeManager.ingredientUpgradeLevel[i] = cityData.ingredients[i].level;
                    }

                    for (int i = 0; i < UpgradeManager.exteriorUpgradePerCity[cityIndex].interiorUpgrade.Length; i++) {
                        UpgradeManager.exteriorUpgradePerCity[cityIndex].interiorUpgrade[i] = JsonUtility.FromJson<InteriorUpgrade>(cityData.interiorUpgrade[i]);
                    }

                    break;
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                case 10:
                case 11:
                        for (int i = 0; i < UpgradeManager.newCitiesProductUpgradeLevel.GetLength(1); i++) {
                            if (i < UpgradeManager.productUpgradePerCity[cityIndex].productUpgrade.Length && cityData.products != null && cityData.products[i] != null)
                                UpgradeManager.newCitiesProductUpgradeLevel[cityIndex - 1, i] = cityData.products[i].level;
                        }
                        for (int i = 0; i < UpgradeManager.newCitiesApplianceUpgradeLevel.GetLength(1); i++) {
                            if (i < UpgradeManager.applianceUpgradePerCity[cityIndex].applianceUpgrade.Length && cityData.appliances != null && cityData.appliances[i] != null)
                                UpgradeManager.newCitiesApplianceUpgradeLevel[cityIndex - 1, i] = cityData.appliances[i].level;
                        }
                        for (int i = 0; i < UpgradeManager.newCitiesIngredientUpgradeLevel.GetLength(1); i++) {
                            if (i < UpgradeManager.ingredientUpgardePerCity[cityIndex].ingredientUpgrade.Length && cityData.ingredients != null && cityData.ingredients[i] != null)
                                UpgradeManager.newCitiesIngredientUpgradeLevel[cityIndex - 1, i] = cityData.ingredients[i].level;
                        }
                    for (int i = 0; i < UpgradeManager.exteriorUpgradePerCity[cityIndex].interiorUpgrade.Length; i++) {
                        if (cityData.interiorUpgrade != null && cityData.interiorUpgrade[i] != null) {
                                InteriorUpgrade tempSaveData = UpgradeManager.exteriorUpgradePerCity[cityIndex].interiorUpgrade[i];
                            UpgradeManager.exteriorUpgradePerCity[cityIndex].interiorUpgrade[i] = JsonUtility.FromJson<InteriorUpgrade>(cityData.interiorUpgrade[i]);

                            if (cityIndex == 13) {
                                //Temp fix as now taking cost in gem/coins. removal dependencies in these game

                                for (int j = 0; j < tempSaveData.upgradeCostCoins.Length; j++) {
                                    UpgradeManager.exteriorUpgradePerCity[cityIndex].interiorUpgrade[i].upgradeCostCoins[j] = tempSaveData.upgradeCostCoins[j];
                                }

                                string tempString = JsonUtility.ToJson(UpgradeManager.exteriorUpgradePerCity[cityIndex].interiorUpgrade[i]);
                                UpgradeManager.exteriorUpgradePerCity[cityIndex].interiorUpgrade[i] = JsonUtility.FromJson<InteriorUpgrade>(tempString);
                            }
                        }
                    }

                    break;
            }

            for (int j = 0; j < NewMissionManager._newMissionLIst.Count; j++) {
                if (j == cityIndex) {
                    for (int i = 0; i < NewMissionManager._newMissionLIst[j].Length; i++) {
                        if (cityData.cityMissions != null && cityData.cityMissions[i] != null) {
                            NewMissionManager._newMissionLIst[j][i].isUnlocked = cityData.cityMissions[i].isUnlocked;
                            NewMissionManager._newMissionLIst[j][i].isClaimed = cityData.cityMissions[i].isClaimed;

                            if (NewMissionManager._newMissionLIst[j][i].isUnlocked || NewMissionManager._newMissionLIst[j][i].isClaimed) {
                                NewMissionManager._newMissionLIst[j][i].currentProgress = NewMissionManager._newMissionLIst[j][i].targetProgress;
                            }
                        }
                        SaveMissions(j, i);
                    }
                }
            }

            UpgradeManager.SaveUpgradeLevel();

            Global.isCityDataLoadedFromCloud[cityIndex] = true;
            Global.SaveIsCityDataLoadedFromCloud();
        }
    }

    public void WriteCloudCityAfterBubbleTeaDataToLocal(SaveCityAfterBubbleTeaForPB cityData, int cityIndex) {
        if (cityData != null) {
         
            Global.latestLevelUnlocked[cityIndex] = cityData.unlockedLevels;
            Global.citiesUnlocked[cityIndex] = cityData.isUnlocked;

            Global.allStarLevelsCountPerCity[cityIndex] = cityData.allStarLevelsCountPerCity;
            Global.lastLevelPopUpShowedPerCity[cityIndex] = cityData.lastLevelPopUpShowedPerCity;
            PlayerPrefsX.SetBool("lastLevelPopUpShowedPerCity" + cityIndex, Global.lastLevelPopUpShowedPerCity[cityIndex]);

            switch (cityIndex) {
                case 12:
                case 13:
                case 14:
                case 15:
                case 16:
                    for (int i = 0; i < UpgradeManager.newCitiesProductUpgradeLevel.GetLength(1); i++) {
                        if (i < UpgradeManager.productUpgradePerCity[cityIndex].productUpgrade.Length && cityData.products != null && cityData.products[i] != null)
                            UpgradeManager.newCitiesProductUpgradeLevel[cityIndex-1, i] = cityData.products[i].level;
                    }
                    for (int i = 0; i < UpgradeManager.newCitiesApplianceUpgradeLevel.GetLength(1); i++) {
                        if (i < UpgradeManager.applianceUpgradePerCity[cityIndex].applianceUpgrade.Length && cityData.appliances != null && cityData.appliances[i] != null)
                            UpgradeManager.newCitiesApplianceUpgradeLevel[cityIndex-1, i] = cityData.appliances[i].level;
                    }
                    for (int i = 0; i < UpgradeManager.newCitiesIngredientUpgradeLevel.GetLength(1); i++) {
                        if (i < UpgradeManager.ingredientUpgardePerCity[cityIndex].ingredientUpgrade.Length && cityData.ingredients != null && cityData.ingredients[i] != null)
                            UpgradeManager.newCitiesIngredientUpgradeLevel[cityIndex-1, i] = cityData.ingredients[i].level;
                    }
                    for (int i = 0; i < UpgradeManager.exteriorUpgradePerCity[cityIndex].interiorUpgrade.Length; i++) {
                        if (cityData.interiorUpgrade != null && cityData.interiorUpgrade[i] != null) {
                            InteriorUpgrade tempSaveData = UpgradeManager.exteriorUpgradePerCity[cityIndex].interiorUpgrade[i];
                            UpgradeManager.exteriorUpgradePerCity[cityIndex].interiorUpgrade[i] = JsonUtility.FromJson<InteriorUpgrade>(cityData.interiorUpgrade[i]);

                            if (cityIndex == 13) {
                                //Temp fix as now taking cost in gem/coins. removal dependencies in these game

                                for (int j = 0; j < tempSaveData.upgradeCostCoins.Length; j++) {
                                    UpgradeManager.exteriorUpgradePerCity[cityIndex].interiorUpgrade[i].upgradeCostCoins[j] = tempSaveData.upgradeCostCoins[j];
                                }

                                string tempString = JsonUtility.ToJson(UpgradeManager.exteriorUpgradePerCity[cityIndex].interiorUpgrade[i]);
                                UpgradeManager.exteriorUpgradePerCity[cityIndex].interiorUpgrade[i] = JsonUtility.FromJson<InteriorUpgrade>(tempString);
                            }
                        }
                    }

                    break;
            }

            switch (cityIndex) {
                case 12:
                    Global.isAutoCookerEnabledForAlpine = cityData.isAutoCookerEnabled;
                    Global.isAutoCookerPurchasedForAlpine = cityData.isAutoCookerPurchased;
                    Global.isAutoCookerUnlockedForAlpine = cityData.isAutoCookerUnlocked;
                    if (!cityData.startDateAutoCookerAvailable.Equals(string.Empty)) {
                        PlayerPrefs.SetString("startDateAutoCookerAvailableForAlpine", cityData.startDateAutoCookerAvailable);
                    }
                    Global.AlpineBlackForestCakeUnlocked = cityData.specialItemUnlocked;
                    //checking missions for city
                    PopulateMissionsFromCloudAfterBubbleTea(cityIndex, cityData);
                    break;
                case 13:
                    Global.isAutoCookerEnabledForTapas = cityData.isAutoCookerEnabled;
                    Global.isAutoCookerPurchasedForTapas = cityData.isAutoCookerPurchased;
                    Global.isAutoCookerUnlockedForTapas = cityData.isAutoCookerUnlocked;
                    if (!cityData.startDateAutoCookerAvailable.Equals(string.Empty)) {
                        PlayerPrefs.SetString("startDateAutoCookerAvailableForTapas", cityData.startDateAutoCookerAvailable);
                    }
                    Global.IsTapasTresLechesCakeUnlock = cityData.specialItemUnlocked;
                    PopulateMissionsFromCloudAfterBubbleTea(cityIndex, cityData);
                    break;
                case 14:
                    Global.isAutoCookerEnabledForSpaceStreet = cityData.isAutoCookerEnabled;
                    Global.isAutoCookerPurchasedForSpaceStreet = cityData.isAutoCookerPurchased;
                    Global.isAutoCookerUnlockedForSpaceStreet = cityData.isAutoCookerUnlocked;
                    if (!cityData.startDateAutoCookerAvailable.Equals(string.Empty)) {
                        PlayerPrefs.SetString("startDateAutoCookerAvailableForSpaceStreet", cityData.startDateAutoCookerAvailable);
                    }
                    Global.TessaractChurrosUnlocked = cityData.specialItemUnlocked;
                    PopulateMissionsFromCloudAfterBubbleTea(cityIndex, cityData);
                    break;
                case 15:
                    Global.isAutoOvenEnabledForRamen = cityData.isAutoCookerEnabled;
                    Global.isAutoOvenPurchasedForRamen = cityData.isAutoCookerPurchased;
                    Global.isAutoOvenUnlockedForRamenStreet = cityData.isAutoCookerUnlocked;
                    if (!cityData.startDateAutoCookerAvailable.Equals(string.Empty)) {
                        PlayerPrefs.SetString("startDateAutoCookerAvailableForRamenStreet", cityData.startDateAutoCookerAvailable);
                    }
                    Global.RamenMochiUnlock = cityData.specialItemUnlocked;
                    PopulateMissionsFromCloudAfterBubbleTea(cityIndex, cityData);
                    break;
                case 16:
                    Global.IsAutoCookerEnabledForTacoStreet = cityData.isAutoCookerEnabled;
                    Global.isAutoCookerPurchasedForTaco = cityData.isAutoCookerPurchased;
                    Global.isAutoCookerUnlockedForTaco = cityData.isAutoCookerUnlocked;
                    if (!cityData.startDateAutoCookerAvailable.Equals(string.Empty)) {
                        PlayerPrefs.SetString("startDateAutoCookerAvailableForTacoStreet", cityData.startDateAutoCookerAvailable);
                    }
                    Global.TacoFlanUnlocked = cityData.specialItemUnlocked;
                    PopulateMissionsFromCloudAfterBubbleTea(cityIndex, cityData);
                    break;
            }

            UpgradeManager.SaveUpgradeLevel();

            Global.isCityDataLoadedFromCloud[cityIndex] = true;
            Global.SaveIsCityDataLoadedFromCloud();
        }
    }

    void PopulateMissionsFromCloudAfterBubbleTea(int cityIndex, SaveCityAfterBubbleTeaForPB cityData) {
        for (int i = 0; i < NewMissionManager._newMissionLIst[cityIndex].Length; i++) {
            if (cityData.cityMissions != null && cityData.cityMissions[i] != null) {
                NewMissionManager._newMissionLIst[cityIndex][i].isUnlocked = cityData.cityMissions[i].isUnlocked;
                NewMissionManager._newMissionLIst[cityIndex][i].isClaimed = cityData.cityMissions[i].isClaimed;

                if (NewMissionManager._newMissionLIst[cityIndex][i].isUnlocked || NewMissionManager._newMissionLIst[cityIndex][i].isClaimed) {
                    NewMissionManager._newMissionLIst[cityIndex][i].currentProgress = NewMissionManager._newMissionLIst[cityIndex][i].targetProgress;
                }
            }
            SaveMissions(cityIndex, i);
        }
    }

    public void WriteCloudPBGameDataToLocal(PBGameData allGameData) {
		GooglePlayServices.userClickNoSave = false;

        GameManager.TC = allGameData.coins;
        GameManager.TG = allGameData.gems;
        PlayerExperience.PX = allGameData.playerExperience;
        PlayerExperience.Target = allGameData.playerExperienceTarget;

        if (allGameData.playerLevel > 0) {
            PlayerExperience.PL = allGameData.playerLevel;
        } else {
            PlayerExperience.PL = 1;
        }

        try {
            for (int i = 0; i < CustomAchievementsManager.noOfAchievements; i++) {
                if (allGameData.saveCityAchievements != null && allGameData.saveCityAchievements[i] != null) {
                    CustomAchievementsManager.customAchievements[i].isUnlocked = allGameData.saveCityAchievements[i].isUnlocked;
                    CustomAchievementsManager.customAchievements[i].isClaimed = allGameData.saveCityAchievements[i].isClaimed;

                    if (!Global.isLetsStartCookingOnBoardingDone || !Global.isWelcomingOnBoardingDone) {
                        if (CustomAchievementsManager.customAchievements[i].isUnlocked == true) {
                            Global.isLetsStartCookingOnBoardingDone = true;
                            Global.isWelcomingOnBoardingDone = true;
                        }
                    }
                }
                if (CustomAchievementsManager.customAchievements[i].isUnlocked || CustomAchievementsManager.customAchievements[i].isClaimed) {
                    CustomAchievementsManager.customAchievements[i].currentProgress = CustomAchievementsManager.customAchievements[i].targetProgress;
                }
            }
            SaveAchievements();
        } catch (Exception) {
            Debug.LogError("::::::::::Achievements exception::::");
        }

        if (Global.isDemoLevelEnabled) {
            if (GameManager.TC == 0 && GameManager.TG == 0 && PlayerExperience.PX == 0 && PlayerExperience.PL == 1) { // PL = 1
                if (!Global.IsDemoLevelCompleted) {
                    ServerDataHandler.OpenDemoLevel = true;
                } else {
                    ServerDataHandler.OpenDemoLevel = false;
                }
            } else {
                ServerDataHandler.OpenDemoLevel = false;
            }
            if (!Global.isWelcomingOnBoardingDone) {
                if (!Global.IsDemoLevelCompleted) {
                    ServerDataHandler.OpenDemoLevel = true;
                } else {
                    ServerDataHandler.OpenDemoLevel = false;
                }
            } else {
                ServerDataHandler.OpenDemoLevel = false;
            }

            if (GameManager.TC != 0 || GameManager.TG != 0 || (PlayerExperience.PL == 1 && PlayerExperience.PX > 0) || PlayerExperience.PL > 1) {
                ServerDataHandler.OpenDemoLevel = false;
                Global.IsDemoLevelCompleted = true;
                Global.isPastaOnBoardingDone = true;
                Global.isCoffeeOnBoardingDone = true;
            }
        } else {
            Global.IsDemoLevelCompleted = true;
            ServerDataHandler.OpenDemoLevel = false;
        }

        if (PlayerExperience.PL >= 3 && !PitchSystem.IsStarterPackTimerEnded && !PitchSystem.IsOfferAvailable) {
            Global.OfferTriggerTime = DateTime.Now.ToString();
        }

        if (PlayerExperience.PL >= 7) {
            Global.isCruiseRoyaleOnBoardingDone = true;
        }

        Global.isAutoCookerUnlockedForPasta = allGameData.isAutoCookerUnlockedForPasta;
        Global.isAutoCookerEnabledForPasta = allGameData.isAutoCookerEnabledForPasta;
        Global.isAutoCookerPurchased = allGameData.isAutoCookerPurchased;

        Global.isAutoCookerEnabledForMaxicon = allGameData.isAutoCookerEnabledForMaxicon;
        Global.isAutoCookerUnlockedForMaxicon = allGameData.isAutoCookerUnlockedForMaxicon;
        Global.isAutoCookerPurchasedForMaxicon = allGameData.isAutoCookerPurchasedForMaxicon;

        Global.isAutoOvenEnabledForBBQ = allGameData.isAutoOvenEnabledForBBQ;
        Global.isAutoOvenPurchasedForBBQ = allGameData.isAutoOvenPurchasedForBBQ;
        Global.isAutoOvenUnlockedForBBQ = allGameData.isAutoOvenUnlockedForBBQ;

        Global.isAutoCookerEnabledForAsian = allGameData.isAutoCookerEnabledForAsian;
        Global.isAutoCookerUnlockedForAsian = allGameData.isAutoCookerUnlockedForAsian;
        Global.isAutoCookerPurchasedForAsian = allGameData.isAutoCookerPurchasedForAsian;

        Global.isAutoCookerEnabledForBreakfast = allGameData.isAutoCookerEnabledForBreakfast;
        Global.isAutoCookerPurchasedForBreakFast = allGameData.isAutoCookerPurchasedForBreakFast;
        Global.isAutoCookerUnlockedForBreakFast = allGameData.isAutoCookerUnlockedForBreakFast;

        Global.isAutoCookerEnabledForIceCream = allGameData.isAutoCookerEnabledForIceCream;
        Global.isAutoCookerPurchasedForIceCream = allGameData.isAutoCookerPurchasedForIceCream;
        Global.isAutoCookerUnlockedForIceCream = allGameData.isAutoCookerUnlockedForIceCream;

        Global.isAutoCookerEnabledForBubbleTea = allGameData.isAutoCookerEnabledForBubbleTea;
        Global.isAutoCookerPurchasedForBubbleTea = allGameData.isAutoCookerPurchasedForBubbleTea;
        Global.isAutoCookerUnlockedForBubbleTea = allGameData.isAutoCookerUnlockedForBubbleTea;

        if (allGameData != null) {
			Global.CookiesUnlocked = allGameData.CookiesUnlocked;
			Global.CupCakeUnlocked = allGameData.CupCakeUnlocked;
			Global.FishAndChipsCherryTratUnlock = allGameData.cherryTartUnlocked;
			Global.CakePopUnlock = allGameData.CakePopUnlocked;
			Global.BubbleTeaFortuneCookiesUnlock = allGameData.FortuneCookiesUnlocked;
        }

        Global.canShowPitchingSystem = allGameData.canShowPitchingSystem;
        Global.isPitchingSystemVariableSet = allGameData.isPitchingSystemVariableSet;

        PitchSystem.IsStarterPackShown = allGameData.IsStarterPackShown;
        PitchSystem.IsPurchasedHigherThanStarterPack = allGameData.IsPurchasedHigherThanStarterPack;
        PitchSystem.PurchasedIAP_ID = allGameData.PurchasedIAP_ID;
        PitchSystem.IsPurchasedStarterPack = allGameData.IsPurchasedStarterPack;
        PitchSystem.CityIDStr = allGameData.CityIDStr;
        PitchSystem.IsStarterPackTimerEnded = allGameData.IsStarterPackTimerEnded;
        PitchSystem.IsStarterPackTimerStarted = allGameData.IsStarterPackTimerStarted;

        try {
            for (int i = 0; i < Global.starsAchievedPerLevel.Length; i++) {

                if (allGameData.starsInEachLevel != null) {
                    Global.starsAchievedPerLevel[i] = allGameData.starsInEachLevel[i];
                }
            }
        }
        catch (Exception e) {
            Debug.Log("######### Catched:\t" + e.Message);
        }

        Global.isCollectAllCoinsOnBoardingDone = allGameData.isCollectAllCoinsOnBoardingDone;
        Global.IsSpecialItem_1_Unlocked = allGameData.IsSpecialItem_1_Unlocked;
        Global.IsSpecialItem_2_Unlocked = allGameData.IsSpecialItem_2_Unlocked;
        Global.ChocolateTruffleUnlocked = allGameData.ChocolateTruffleUnlocked;
        Global.ChurrosUnlocked = allGameData.ChurrosUnlocked;
        Global.DonutUnlocked = allGameData.DonutUnlocked;
        Global.AsianPuddingUnlocked = allGameData.asianPuddingUnlocked;
		Global.BBQKeyLimePieUnlock = allGameData.BBQKeyLimePieUnlock;
        Global.BreakfastDanishPastryUnlock = allGameData.BreakfastDanishPastryUnlock;

        Global.IsCityUnlockOnBoardingDone = allGameData.IsCityUnlockOnboardingDone;

        try {
            if (allGameData.latestLevelUnlockedPerCity != null) {
                for (int k = 0; k < Global.latestLevelUnlocked.Length; k++) {
                    Global.latestLevelUnlocked[k] = allGameData.latestLevelUnlockedPerCity[k];
                }
            }
        }
        catch (Exception) {
            
        }
        try {
            if (allGameData.citiesUnlocked != null) {
                for (int k = 0; k < Global.citiesUnlocked.Length; k++) {
                    Global.citiesUnlocked[k] = allGameData.citiesUnlocked[k];
                }
            }
        }
        catch (Exception) {

        }

		for (int j = 0; j < Global.citiesUnlocked.Length; j++) {
			if (Global.citiesUnlocked[j]) { //to calculate daily bonus amount
                int noOfLevelsDone = j * Global.totalLevelsPerCity[j];
				int threeStarCounter = 0;
                int twoStarCounter = 0;
                int oneStarCounter = 0;
                int zeroStarCounter = 0;
                int noOfLevelsCompletedPerCity = 0;// new variable to calculate only completed levels(not levels with 0 stars earned
				for (int i = noOfLevelsDone; i < (noOfLevelsDone + Global.totalLevelsPerCity[j]); i++) {
					switch (Global.starsAchievedPerLevel[i]) {
					case 3:
						threeStarCounter++;
                            noOfLevelsCompletedPerCity++;
						break;
					case 2:
						twoStarCounter++;
                            noOfLevelsCompletedPerCity++;
						break;
					case 1:
						oneStarCounter++;
                            noOfLevelsCompletedPerCity++;
						break;
					case 0:
						zeroStarCounter++;
						break;
					}
				}

                CustSupport.UnlockItemsAccordingToLevelProgressionPerCity(j, noOfLevelsCompletedPerCity);

				Global.dailyBonusAmount[j] = CitySelectionState.defaultDailyBonusAmount[j] +
				((CitySelectionState.dailyBonusAmountBasedOnStarsAchieved[j,1]) * oneStarCounter) +
				((CitySelectionState.dailyBonusAmountBasedOnStarsAchieved[j,2]) * twoStarCounter) +
				((CitySelectionState.dailyBonusAmountBasedOnStarsAchieved[j,3]) * threeStarCounter);

				if (Global.dailyBonusAmount[j] > CitySelectionState.defaultDailyBonusAmount[j]) {
					try {
						if (allGameData.dailyBonusTimer != null) {
							if (allGameData.dailyBonusTimer[j] != null && !string.IsNullOrEmpty(allGameData.dailyBonusTimer[j])) {
								Global.dailyBonusTimer[j] = allGameData.dailyBonusTimer[j];
								Global.SaveDailyBonus (j);
							}
						}
					}
					catch (Exception) {

					}
				}
			}
		}
			
		if (!Global.isRewardGivenForDataLoss) {
			Global.isRewardGivenForDataLoss = allGameData.isRewardGivenForDataLoss;
		}

		Global.SaveCityDetails ();
		Global.SaveCurrentLevelOfCities ();

		try {
			if (allGameData.starsAchievedPerChallangeLevel != null) {
				for (int i = 0; i < Global.starsAchievedPerChallangeLevel.Length; i++) {

						Global.starsAchievedPerChallangeLevel [i] = allGameData.starsAchievedPerChallangeLevel [i];

				}
			}
		}
		catch (Exception) {

		}

		try {
			if (allGameData.isChallangeUnlocked != null) {
				for (int i = 0; i < Global.isChallangeUnlocked.Length; i++) {

						Global.isChallangeUnlocked [i] = allGameData.isChallangeUnlocked [i];

				}
			}
		}
		catch (Exception) {

		}

		try {
			if (allGameData.isChallengeEnabled != null) {
				for (int i = 0; i < Global.isChallengeEnabled.Length; i++) {
					Global.isChallengeEnabled [i] = allGameData.isChallengeEnabled [i];
				}
			}
		}
		catch (Exception) {

		}

		try {
			if (allGameData.isChallangeCompleted != null) {
				for (int i = 0; i < Global.isChallangeCompleted.Length; i++) {
					
						Global.isChallangeCompleted [i] = allGameData.isChallangeCompleted [i];
					
				}
			}
		}
		catch (Exception) {

		}

		try {
			if (allGameData.isChallangeRewardClaimed != null) {
				for (int i = 0; i < Global.isChallangeRewardClaimed.Length; i++) {
					
						Global.isChallangeRewardClaimed [i] = allGameData.isChallangeRewardClaimed [i];
					
				}
			}
		}
		catch (Exception e) {
            Debug.Log("###############isChallangeRewardClaimed Exc:\t" + e.Message);
        }

		try {
			if (allGameData.latestChallangeLevelUnlocked != null) {
				for (int i = 0; i < Global.latestChallangeLevelUnlocked.Length; i++) {
					
						Global.latestChallangeLevelUnlocked [i] = allGameData.latestChallangeLevelUnlocked [i];
				}
			}
		}
		catch (Exception e) {
            Debug.Log("###############latestChallangeLevelUnlocked Exc:\t" + e.Message);
        }

		try {
			if (allGameData.isChallangeTimerEnd != null) {
				for (int i = 0; i < Global.isChallangedtimerEnd.Length; i++) {
					
						Global.isChallangedtimerEnd [i] = allGameData.isChallangeTimerEnd [i];
					
				}
			}
		}
		catch (Exception e) {
            Debug.Log("###############isChallangedtimerEnd Exc:\t" + e.Message);
        }

		if (Global.citiesUnlocked [1]) {
			Global.IsCityUnlockOnBoardingDone = true;
		}

        Global.ChallengeFirstTime = allGameData.challengeFirstTime;

        int cityIndexToEnableChallenge = -1;
        if (allGameData.isChallengeEnabled != null) {
            for (int i = 0; i < Global.isChallengeEnabled.Length; i++) {
                if (Global.isChallengeEnabled[i] || Global.isChallangeUnlocked[i]) {
                    cityIndexToEnableChallenge = i;
                    break;
                }
            }
        }

        if (cityIndexToEnableChallenge > Global.totalCitiesImplementedForChallengeMode) {
            cityIndexToEnableChallenge = -1;
        }

        if (cityIndexToEnableChallenge != -1) {
            Global.cityIDForEnableChallenge = cityIndexToEnableChallenge;
            Global.preCityIDForEnableChallenge = Global.cityIDForEnableChallenge;
        }

        if (Global.cityIDForEnableChallengeOnServer != -1 && !Global.isChallangeCompleted[Global.cityIDForEnableChallengeOnServer] && Global.citiesUnlocked[Global.cityIDForEnableChallengeOnServer]) {
            Global.cityIDForEnableChallenge = Global.cityIDForEnableChallengeOnServer;
            Global.preCityIDForEnableChallenge = Global.cityIDForEnableChallenge;
        }

        Global.RoundRobinIndexForChallenge = allGameData.roundRobinIndexForChallenge;

		FacebookManager.launchedOnce = allGameData.isFBLaunchedOnce;

		StoreMenuState.isTwitterFollowed = allGameData.isTwitterFollowed;
		StoreMenuState.twitterFollowedPopShown = allGameData.twitterFollowedPopShown;

		StoreMenuState.isFBPageLiked = allGameData.isFBLikedOnce;
		StoreMenuState.fbLikePopShown = allGameData.fbLikePopShown;

        Global.isExteriorUpgradeOnBoardingDone = allGameData.isExteriorUpgradeOnBoardingDone;

		if (!allGameData.startDateAutoCookerAvailableForPasta.Equals(string.Empty)) {
            PlayerPrefs.SetString("startDateAutoCookerTimer", allGameData.startDateAutoCookerAvailableForPasta);
		}
		if (!allGameData.startDateAutoCookerAvailableForTexMex.Equals(string.Empty)) {
            PlayerPrefs.SetString("startDateAutoCookerTimerTexMex", allGameData.startDateAutoCookerAvailableForTexMex);
		}

        if (!allGameData.startDateAutoOvenAvailableForBBQ.Equals(string.Empty)) {
            PlayerPrefs.SetString("startDateAutoOvenTimerBBQ", allGameData.startDateAutoOvenAvailableForBBQ);
        }

		if (!allGameData.startDateAutoCookerAvailableForAsian.Equals(string.Empty)) {
            PlayerPrefs.SetString("startDateAutoCookerTimerAsian", allGameData.startDateAutoCookerAvailableForAsian);
		}
		if (!allGameData.startDateAutoCookerAvailableForIceCream.Equals(string.Empty)) {
            PlayerPrefs.SetString("startDateAutoCookerAvailableForIceCream", allGameData.startDateAutoCookerAvailableForIceCream);
		}

        if (!allGameData.startDateAutoCookerAvailableForBubbleTea.Equals(string.Empty)) {
            PlayerPrefs.SetString("startDateAutoCookerAvailableForBubbleTea", allGameData.startDateAutoCookerAvailableForBubbleTea);
        }

        Global.SaveDate ();
		Global.SaveTime ();
		Global.SaveMonth ();
		Global.SaveYear ();

		Global.SaveChallangeTimer ();

		for (int i = 0; i < Global.randomCitiesChallengeArray.Length; i++) {
			Global.randomCitiesChallengeArray [i] = PlayerPrefs.GetInt ("randomCitiesChallengeArray" + i, -1);
		}

		Global.SaveChallengeCityDetails ();

		Global.SaveStarsAchievedPerLevel ();
		Global.SaveCityDetails ();

		Global.SaveChallangeStarsAchievedPerLevel ();

		if (MenuSystem.instance != null) {

			if (!MenuSystem.instance.CurrentStateID.Equals(StateID.PauseMenuState)) {
                DailyQuestManager.isDisableOnboardingAfterDataConflict = true;
                MenuSystem.instance.CurrentState.OnEnter ();
			} else {
				if (MainMenuState.instance != null) {
					MainMenuState.instance.UpdateTreasury ();
				}

				PlayerExperience.CalculatePlayerExperience ();
			}
		}

		InAppPurchaseScript.typeOfPayer = allGameData.playerTypePB;
        ChineseNewYearEvent.OfferBuyCounterDuringChineseEvent = allGameData.offerBuyCounterDuringChineseEventPB;

        Global.SessionCount = allGameData.sessionCount;
        Global.challengeCountForAnalytics = allGameData.challengeCountForAnalytics;

        Global.totalOffersCompleted = allGameData.totalOffersCompleted;
        Global.statPastaLevel = allGameData.statPastaLevel;
        Global.totalPartiesStarted = allGameData.totalPartiesStarted;
        CompleteProject.Purchaser.IapData = allGameData.iapData;
        Global.LastPartyStartTime = allGameData.lastPartyStartTime;
        Global.lastPartyClaimTime = allGameData.lastPartyClaimTime;
        Global.totalUsdSpentOnIap = allGameData.totalUsdSpentOnIap;
    }

    private void PushAllDataToPB() {
        for (int i = 0; i < Global.citiesUnlocked.Length; i++) {
            if (Global.citiesUnlocked[i] && !Global.listOfKeysToBePushedtoCloud.Contains(i)) {
                Global.listOfKeysToBePushedtoCloud.Add(i);
            }
        }

        if (!Global.listOfKeysToBePushedtoCloud.Contains(-1)) {
            Global.listOfKeysToBePushedtoCloud.Add(-1);
        }

        Playblazer.PBManager.instance.SavePartyBusData(false);
        Playblazer.PBManager.instance.SavePropertiesData(false);
        Playblazer.PBManager.instance.SaveSpaceStreetData(false);
        Playblazer.PBManager.instance.SaveRegenPopUpData(false);
    }

    public void SaveMissions(int j, int i) {
        NewMissionManager.SaveMissions(j,i);
	}

    private void SaveAchievements() {
        for (int i = 0; i < CustomAchievementsManager.noOfAchievements; i++) {
            PlayerPrefsX.SetBool("isUnlocked" + i, CustomAchievementsManager.customAchievements[i].isUnlocked);
            PlayerPrefsX.SetBool("isClaimed" + i, CustomAchievementsManager.customAchievements[i].isClaimed);
            PlayerPrefs.SetInt("currentProgress" + i, CustomAchievementsManager.customAchievements[i].currentProgress);
        }
    }

    Coroutine coroutine;

    IEnumerator SaveDataTimer() {
        while (true) {
            yield return new WaitUntil(() => Global.listOfKeysToBePushedtoCloud.Count > 0);

            if (MenuSystem.instance != null && MenuSystem.instance.fbLogoutPopUp != null) {
                yield return new WaitUntil(() => !MenuSystem.instance.fbLogoutPopUp.activeInHierarchy);
            }

            if (MenuSystem.instance != null && MenuSystem.instance.resetSyncPopUp != null) {
                yield return new WaitUntil(() => !MenuSystem.instance.resetSyncPopUp.activeInHierarchy);
            }

            yield return new WaitUntil(() => !FacebookManager.isDataFetchCoroutineFacebookRunning);
 
            yield return new WaitUntil(() => AgreementChecker.isInternetConnectionChecked);

            if (!Global.IsAllDataPushedToPB) {
                PushAllDataToPB();
            }

             for (int i = 0; i < Global.listOfKeysToBePushedtoCloud.Count; i++) {
                if (MenuSystem.CheckInternetConnection() && MenuSystem.isOnlinePlayer) {
                    
                    if (Global.listOfKeysToBePushedtoCloud[i].Equals(-1)) {
                        SavePBGameDataToCloud();
                    } else {
                        SaveCityDataOnCloud(Global.listOfKeysToBePushedtoCloud[i]);
                    }
                }

                if (!MenuSystem.CheckInternetConnection() || !MenuSystem.isOnlinePlayer || Global.skipMaintenance) {
                    if (MenuSystem.instance != null && MenuSystem.instance.dataSyncInProgressPopUp != null && MenuSystem.instance.dataSyncInProgressPopUp.activeSelf == true) {
                        if (!MenuSystem.instance.resetSyncPopUp.activeInHierarchy) {
                            MenuSystem.instance.dataSyncInProgressPopUp.transform.parent.gameObject.SetActive(false);
                        }
                        MenuSystem.instance.dataSyncInProgressPopUp.SetActive(false);
                    }
                }
            }

            isAllDataPushed = true;

            //Addressed flag bug for synchronizing between challenge manager script and google cloud save script
            if (MenuSystem.instance != null && MenuSystem.instance.dataSyncInProgressPopUp != null && MenuSystem.instance.dataSyncInProgressPopUp.activeInHierarchy) {
                if (syncOptionChosen == 2 || MenuSystem.instance.syncOptionChosen == 2) {
                    MenuSystem.instance.dataSyncInProgressPopUp.SetActive(false);
                    if (MenuSystem.instance.resetSyncPopUp == null || !MenuSystem.instance.resetSyncPopUp.activeInHierarchy) {
                        MenuSystem.instance.dataSyncInProgressPopUp.transform.parent.gameObject.SetActive(false);
                    }
                }
            }
            
            Playblazer.PBManager.instance.PostAllKeyDictionaryToCloud();

            yield return new WaitUntil(() => Playblazer.PBManager.saveDataCalled.Equals(false));
            yield return new WaitForSeconds(saveDataTimeInterval);
        }
    }
}

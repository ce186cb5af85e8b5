using System;
using UnityEngine;

public partial class Global 
{
	public Global()
	{		
	}

    public static bool isPBServerTimedOut=false;
	public const bool analyticsEnabled						= true;
	/// <summary>
	/// Compile-time constant; code built against it keeps the value it was compiled with.
	/// </summary>
	public const int totalNumberOfCities					= 24;

    //Specail Offer integration
    public static int TotalOffersRemaining
    {
        get
        {
            // Defaults to 10 while no count has been stored.
            return PlayerPrefs.GetInt("TotalOffersRemaining", 10);
        }
        set
        {
            PlayerPrefs.SetInt("TotalOffersRemaining", value);
        }
    }

    public static string CurrentOfferID
    {
        get
        {
            return PlayerPrefs.GetString("CurrentOfferID", string.Empty);
        }
        set
        {
            PlayerPrefs.SetString("CurrentOfferID", value);
        }
    }
    public static bool isSpecialOfferStarterPackAutoPitch=false;
    public static bool isSpecialOfferPersistentStarterPackAutoPitch = false;
    public static string offerNameForSpecialOffer="";
    public static bool isCapTVEnabled=true;

    public static bool IsPartyBusInfoOnBoardingDone
    {
        get
        {
            return PlayerPrefsX.GetBool("IsPartyBusInfoOnBoardingDone", false);
        }
        set
        {
            PlayerPrefsX.SetBool("IsPartyBusInfoOnBoardingDone", value);
        }
    }

    public static bool IsPartyBusOnBoardingDone
    {
        get
        {
            return PlayerPrefsX.GetBool("IsPartyBusOnBoardingDone", false);
        }
        set
        {
            // The flag is stored before the time logic runs, so it stays set even when the server
            // time lookup below throws.
            PlayerPrefsX.SetBool("IsPartyBusOnBoardingDone", value);
            // The start time is recorded only when the flag becomes true; setting it to false
            // leaves LastPartyStartTime unchanged.
            if (value)
            {
                // The time comes from SessionHandler's server time and not the device clock, and
                // one string is passed to the properties manager and to the local key so both hold
                // the same value.
                string partyStartTime = SessionHandler.instance.CurrentTimeFromServer.ToString();
                TopicsAndProperties.PropertiesManager.GetInstance().SetLastPartyStartTime(partyStartTime);
                LastPartyStartTime = partyStartTime;
            }
        }
    }

    public static string LastPartyStartTime
    {
        get
        {
            return PlayerPrefs.GetString("LastPartyStartTime", string.Empty);
        }
        set
        {
            PlayerPrefs.SetString("LastPartyStartTime", value);
        }
    }

  public static string notificationType;
	public static string nextAction;
	public static string sKUGCValue;
	public static string sKUPCValue;

	public static bool isTPInitialized=false;
    public static int tempPurchasesDone=0;
	public static bool dataLossRewardEnableOnServer = false; //For User Engagement,Same as periodic offer
	public static bool isMaintenanceEnabledOnServer=false; //For Playblazer maintanance
	public static bool skipSaveWhenReset=false;

	public static string achievementName;
	public static string missionName;
	public static string dailyQuestName;
	public static string dailyQuestSubTitle;
	public static string analytics_playerMode;
	public static string analytics_FBID;

	public static int achievementID;
	public static int missionID;
	public static int dailyQuestID;
	public static int challengeCoinCostFromServer;
	public static int challengeGemCostFromServer;
    public static int challengeCoinRewardFromServer;
    public static int challengeGemRewardFromServer;
    public static int challengeCityIDFromServer;

	public static string installSource;
	public static string placementName;
	
	public static bool isGamePlayState;
	public static bool pluginsInitialized;

    public static bool isRewardGivenForDataLoss
    {
        get
        {
            return PlayerPrefsX.GetBool("isRewardGivenForDataLoss", false);
        }
        set
        {
            PlayerPrefsX.SetBool("isRewardGivenForDataLoss", value);
        }
    }

    #region TopicsAndProperties :: More detailed properties and properly mapped counters
    public static bool isTPGameProgressionFiredForPastaLocationCompleted
    {
        get
        {
            return PlayerPrefsX.GetBool("isTPGameProgressionFiredForPastaLocationCompleted", false);
        }
        set
        {
            PlayerPrefsX.SetBool("isTPGameProgressionFiredForPastaLocationCompleted", value);
        }
    }
    public static int levelNoForAnalytics
    {
        get
        {
            // Defaults to 1 rather than 0, so analytics level numbering starts at 1.
            return PlayerPrefs.GetInt("levelNoForAnalytics", 1);
        }
        set
        {
            PlayerPrefs.SetInt("levelNoForAnalytics", value);
        }
    }

    public static int challengeCountForAnalytics
    {
        get
        {
            return PlayerPrefs.GetInt("challengeCountForAnalytics", 0);
        }
        set
        {
            PlayerPrefs.SetInt("challengeCountForAnalytics", value);
        }
    }

    public static int totalOffersCompleted
    {
        get
        {
            return PlayerPrefs.GetInt("totalOffersCompleted", 0);
        }
        set
        {
            PlayerPrefs.SetInt("totalOffersCompleted", value);
        }
    }

    public static int statPastaLevel
    {
        get
        {
            return PlayerPrefs.GetInt("statPastaLevel", 0);
        }
        set
        {
            PlayerPrefs.SetInt("statPastaLevel", value);
        }
    }

    public static int totalPartiesStarted
    {
        get
        {
            return PlayerPrefs.GetInt("totalPartiesStarted", 0);
        }
        set
        {
            PlayerPrefs.SetInt("totalPartiesStarted", value);
        }
    }

    public static float totalUsdSpentOnIap
    {
        get
        {
            return PlayerPrefs.GetFloat("totalUsdSpentOnIap", 0f);
        }
        set
        {
            // The value is stored and then copied to Monetization, so the two stay equal only if
            // writes go through this setter.
            PlayerPrefs.SetFloat("totalUsdSpentOnIap", value);
            Monetization.GetInstance().TotalUsdSpentOnIap = value;
        }
    }
    #endregion TopicsAndProperties :: More detailed properties and properly mapped counters

	public static string challangeStartTime;

	public static string userSelectedLanguage
	{
		get
		{
			// Defaults to "English" when no language has been saved.
			return PlayerPrefs.GetString("userSelectedLanguage", "English");
		}
		set
		{
			PlayerPrefs.SetString("userSelectedLanguage", value);
		}
	}

	/// <summary>
	/// A field that is not persisted; setlanguageOnce below is the stored flag with a
	/// near-identical name.
	/// </summary>
	public static bool setLanguageOnce;
									
	public static bool isTablet;
	public static float loadDelay;
	public static bool tappedInside;
	public static int totalNoOfCustomers;
	public static int noOfCustomersLostInALevel;

	public static int levelNumber;
	public static int challangeLevelNumber;
    public static int seasonalEventLevelNo;
	public static int upgradeItemID;
	public static bool pizzaFirstOrder;
	public static bool pizzaUnlockCheese;

	public static int challangeElapsedTime;

	public static int specificQuestLocationIndex;
	public static bool isGoogleplayLoggedinOnce
	{
		get
		{
			// Defaults to true, so a device with no stored value counts as already logged in.
			return PlayerPrefsX.GetBool("isGoogleplayLoggedinOnce", true);
		}
		set
		{
			PlayerPrefsX.SetBool("isGoogleplayLoggedinOnce", value);
		}
	}

	/// <summary>
	/// Session-only counterpart of the stored isGoogleplayLoggedinOnce, reset on every launch.
	/// </summary>
	public static bool isGoogleplayLoggedinOnceLocal;

	public static bool isGoogleplayLoggedinOnceFreenCoin
	{
		get
		{
			return PlayerPrefsX.GetBool("isGoogleplayLoggedinOnceFreenCoin", false);
		}
		set
		{
			PlayerPrefsX.SetBool("isGoogleplayLoggedinOnceFreenCoin", value);
		}
	}

	public static bool isGoogleplayLoggedinOnceFreenCoinLocal;
	public static bool ChallengeFirstTime
	{
		get
		{
			// Stored under the short key "CFT"; defaults to true until it is cleared.
			return PlayerPrefsX.GetBool("CFT", true);
		}
		set
		{
			PlayerPrefsX.SetBool("CFT", value);
		}
	}

	public static bool Enable_count
	{
		get
		{
			// Stored under the short key "RUP"; defaults to true.
			return PlayerPrefsX.GetBool("RUP", true);
		}
		set
		{
			PlayerPrefsX.SetBool("RUP", value);
		}
	}

	public static bool isPlayerLevelUp
	{
		get
		{
			// Stored under the short key "PLU".
			return PlayerPrefsX.GetBool("PLU", false);
		}
		set
		{
			PlayerPrefsX.SetBool("PLU", value);
		}
	}

	public static bool IsDemoLevelCompleted
	{
		get
		{
			return PlayerPrefsX.GetBool("IsDemoLevelCompleted", false);
		}
		set
		{
			PlayerPrefsX.SetBool("IsDemoLevelCompleted", value);
		}
	}

	public static bool isPastaOnBoardingDone
	{
		get
		{
			return PlayerPrefsX.GetBool("isPastaOnBoardingDone", false);
		}
		set
		{
			PlayerPrefsX.SetBool("isPastaOnBoardingDone", value);
		}
	}

	public static bool isWhitePastaOnBoardingDone
	{
		get
		{
			return PlayerPrefsX.GetBool("isWhitePastaOnBoardingDone", false);
		}
		set
		{
			PlayerPrefsX.SetBool("isWhitePastaOnBoardingDone", value);
		}
	}

	public static bool isCoffeeOnBoardingDone
	{
		get
		{
			return PlayerPrefsX.GetBool("isCoffeeOnBoardingDone", false);
		}
		set
		{
			PlayerPrefsX.SetBool("isCoffeeOnBoardingDone", value);
		}
	}

	public static bool isGarlicBreadOnBoardingDone
	{
		get
		{
			return PlayerPrefsX.GetBool("isGarlicBreadOnBoardingDone", false);
		}
		set
		{
			PlayerPrefsX.SetBool("isGarlicBreadOnBoardingDone", value);
		}
	}

    public static bool isLevelUpOnBoardingDone
    {
        get
        {
            return PlayerPrefsX.GetBool("isLevelUpOnBoardingDone", false);
        }
        set
        {
            PlayerPrefsX.SetBool("isLevelUpOnBoardingDone", value);
        }
    }

    public static bool isBurnedPastaOnBoardingDone
    {
        get
        {
            return PlayerPrefsX.GetBool("isBurnedPastaOnBoardingDone", false);
        }
        set
        {
            PlayerPrefsX.SetBool("isBurnedPastaOnBoardingDone", value);
        }
    }

	static DateTime savedDate;
	public static float totalSecondsForPlayerLevelUp;
    
	public static int itemNextUpgradeLevel;
	public static int inviteCount;
	public static int noOfFriendsInvited;
	public static string sourceType;
	public static string sourceName;

	public static bool isFreshUser
	{
		get
		{
			return PlayerPrefsX.GetBool("isFreshUser", false);
		}
		set
		{
			PlayerPrefsX.SetBool("isFreshUser", value);
		}
	}

	public static bool isFreshUserAwardedWithGems
	{
		get
		{
			return PlayerPrefsX.GetBool("isFreshUserAwardedWithGems", false);
		}
		set
		{
			PlayerPrefsX.SetBool("isFreshUserAwardedWithGems", value);
		}
	}

	public static string transitionType;
	public static string newScreenTab;

	public static string bucketID
	{
		get
		{
			// Defaults to the literal text "null" rather than a null reference, so checks must
			// compare strings.
			return PlayerPrefs.GetString("bucketID", "null");
		}
		set
		{
			PlayerPrefs.SetString("bucketID", value);
		}
	}

	public static int itemCurrentUpgradeLevel;

	public static string questSourceScreen;
	public static string questLoadReason;

	public static bool questFTUE;

	public static bool questNotification;
	public static int questGC;
	public static int questPC;
	public static int questId;

	public static bool allLevelComplete;

	/// <summary>
	/// Always "guest"; not stored.
	/// </summary>
	public static string DefalutUserModeForPB
	{
		get { return "guest"; }
	}

	public static string DefalutUserIDForPB
	{
		// Taken from PBManager on every read; not cached here.
		get { return Playblazer.PBManager.GetDeviceUniqueID(); }
	}

	public static string isAdAvailable;
	public static bool isPeriodicOfferEnabledOnServer = false;
	
    public static int locationNoForAnalytics
	{
		get
		{
			return PlayerPrefs.GetInt("locationNoForAnalytics", 1);
		}
		set
		{
			PlayerPrefs.SetInt("locationNoForAnalytics", value);
		}
	}

	#region CustomMethods

	public static bool 	isLowPayoutQuestBucket
	{
		get
		{
			return PlayerPrefsX.GetBool("isLowPayoutQuestBucket", false);
		}
		set
		{
			PlayerPrefsX.SetBool("isLowPayoutQuestBucket", value);
		}
	}

	public static bool 	shouldActivateQuestForPlayer
	{
		get
		{							
			return PlayerPrefsX.GetBool("shouldActivateQuestForPlayer", false);
		}
		set
		{
			PlayerPrefsX.SetBool("shouldActivateQuestForPlayer", value);
		}
	}

	public static bool 	isPlayerEligibleForQuestSetOnce
	{
		get
		{
			return PlayerPrefsX.GetBool("isPlayerEligibleForQuestSetOnce", false);
		}
		set
		{
			PlayerPrefsX.SetBool("isPlayerEligibleForQuestSetOnce", value);
		}
	}

	public static bool ow_engagement_1
	{
		get
		{
			return PlayerPrefsX.GetBool("ow_engagement_1", false);
		}
		set
		{
			PlayerPrefsX.SetBool("ow_engagement_1", value);
		}
	}

	public static bool ow_engagement_2
	{
		get
		{
			return PlayerPrefsX.GetBool("ow_engagement_2", false);
		}
		set
		{
			PlayerPrefsX.SetBool("ow_engagement_2", value);
		}
	}

	public static bool ow_engagement_3
	{
		get
		{
			return PlayerPrefsX.GetBool("ow_engagement_3", false);
		}
		set
		{
			PlayerPrefsX.SetBool("ow_engagement_3", value);
		}
	}

	public static bool BubbleteaunlockonboardingDone
	{
		get
		{
			return PlayerPrefsX.GetBool("BubbleteaunlockonboardingDone", false);
		}
		set
		{
			PlayerPrefsX.SetBool("BubbleteaunlockonboardingDone", value);
		}
	}

	public static bool IsAllDataPushedToPB
	{
		get
		{
			return PlayerPrefsX.GetBool("IsAllDataPushedToPB", false);
		}
		set
		{
			PlayerPrefsX.SetBool("IsAllDataPushedToPB", value);
		}
	}
	
	public static int 	seasonalEventCurrentLevelNo;
	public static int 	seasonalEventNextLevelNo;	

	public static bool 	isSeasonalEventEnabled
	{
		get
		{
			return PlayerPrefsX.GetBool("isSeasonalEventEnabled", false);
		}
		set
		{
			PlayerPrefsX.SetBool("isSeasonalEventEnabled", value);
		}
	}

	public static bool 	isSeasonalEventUnlocked
	{
		get
		{
			return PlayerPrefsX.GetBool("isSeasonalEventUnlocked", false);
		}
		set
		{
			PlayerPrefsX.SetBool("isSeasonalEventUnlocked", value);
		}
	}

	public static bool 	isSeasonalEventCompleted
	{
		get
		{
			return PlayerPrefsX.GetBool("isSeasonalEventCompleted", false);
		}
		set
		{
			PlayerPrefsX.SetBool("isSeasonalEventCompleted", value);
		}
	}

	public static bool 	isSeasonalRewardRecieved
	{
		get
		{
			return PlayerPrefsX.GetBool("isSeasonalRewardRecieved", false);
		}
		set
		{
			PlayerPrefsX.SetBool("isSeasonalRewardRecieved", value);
		}
	}

	public static bool  isSeasonalEventRewardClaimed
	{
		get
		{
			return PlayerPrefsX.GetBool("isSeasonalEventRewardClaimed", false);
		}
		set
		{
			PlayerPrefsX.SetBool("isSeasonalEventRewardClaimed", value);
		}
	}

	/// <summary>
	/// The getter reads through GetSecureInt and the setter writes Shuffle(value), so the stored
	/// int is never the plain level; 1 is the default when no key exists.
	/// </summary>
	public static int 	LatestSeasonalEventLevelUnlocked
	{
		get
		{
			return GetSecureInt("LatestSeasonalEventLevelUnlocked", 1);
		}
		set
		{
			// Writing with plain PlayerPrefs.SetInt without Shuffle would store a value that
			// GetSecureInt does not read back as written.
			PlayerPrefs.SetInt("LatestSeasonalEventLevelUnlocked", Shuffle(value));	
		}
	}

	public static bool setlanguageOnce
	{
		get
		{
			return PlayerPrefsX.GetBool("setlanguageOnce", false);
		}
		set
		{
			PlayerPrefsX.SetBool("setlanguageOnce", value);
		}
	}

	public static string SystemOldlanguage
	{
		get
		{
			// Passes null as the default.
			return PlayerPrefs.GetString("SystemOldlanguage", null);
		}
		set
		{
			PlayerPrefs.SetString("SystemOldlanguage", value);
		}
	}

	public static string experimentID
	{
		get
		{
			// Defaults to the literal text "null", the same as bucketID.
			return PlayerPrefs.GetString("experimentID", "null");
		}
		set
		{
			PlayerPrefs.SetString("experimentID", value);
		}
	}

    #region Daily Quest
    public static bool showOnBoardingForDailyQuest
    {
        get
        {
            // Key names end in _v3, so values stored under other suffixes are not read.
            return PlayerPrefsX.GetBool("showOnBoardingForDailyQuest_v3", false);
        }
        set
        {
            PlayerPrefsX.SetBool("showOnBoardingForDailyQuest_v3", value);

            // Each daily quest setter also registers its key with DailyQuestManager; a new key
            // added here needs the same call to be tracked there.
            DailyQuestManager.Instance.SetPlayerPrefInDictionary("showOnBoardingForDailyQuest_v3", e_DailyQuest_PlayerPrefType.BoolVal);
        }
    }

    public static bool isDailyQuestGeneralOnBoardingDone
    {
        get
        {
            return PlayerPrefsX.GetBool("isDailyQuestGeneralOnBoardingDone_v3", false);
        }
        set
        {
            PlayerPrefsX.SetBool("isDailyQuestGeneralOnBoardingDone_v3", value);

            DailyQuestManager.Instance.SetPlayerPrefInDictionary("isDailyQuestGeneralOnBoardingDone_v3", e_DailyQuest_PlayerPrefType.BoolVal);
        }
    }

    public static bool isDailyQuestClaimOnBoardingDone
    {
        get
        {
            return PlayerPrefsX.GetBool("isDailyQuestClaimOnBoardingDone_v3", false);
        }
        set
        {
            PlayerPrefsX.SetBool("isDailyQuestClaimOnBoardingDone_v3", value);

            DailyQuestManager.Instance.SetPlayerPrefInDictionary("isDailyQuestClaimOnBoardingDone_v3", e_DailyQuest_PlayerPrefType.BoolVal);
        }
    }

    public static bool isDailyQuestAfterClaimInstructionOnBoardingDone
    {
        get
        {
            return PlayerPrefsX.GetBool("isDailyQuestAfterClaimInstructionOnBoardingDone_v3", false);
        }
        set
        {
            PlayerPrefsX.SetBool("isDailyQuestAfterClaimInstructionOnBoardingDone_v3", value);

            DailyQuestManager.Instance.SetPlayerPrefInDictionary("isDailyQuestAfterClaimInstructionOnBoardingDone_v3", e_DailyQuest_PlayerPrefType.BoolVal);
        }
    }

    public static bool isDailyQuestClaimProgressReward
    {
        get
        {
            return PlayerPrefsX.GetBool("isDailyQuestClaimProgressReward_v3", false);
        }
        set
        {
            PlayerPrefsX.SetBool("isDailyQuestClaimProgressReward_v3", value);

            DailyQuestManager.Instance.SetPlayerPrefInDictionary("isDailyQuestClaimProgressReward_v3", e_DailyQuest_PlayerPrefType.BoolVal);
        }
    }

    public static bool isDailyQuestClaimOnGrandReward
    {
        get
        {
            // Defaults to true, unlike the other daily quest flags.
            return PlayerPrefsX.GetBool("isDailyQuestClaimOnGrandReward_v3", true);
        }
        set
        {
            PlayerPrefsX.SetBool("isDailyQuestClaimOnGrandReward_v3", value);

            DailyQuestManager.Instance.SetPlayerPrefInDictionary("isDailyQuestClaimOnGrandReward_v3", e_DailyQuest_PlayerPrefType.BoolVal);
        }
    }

    public static bool isDailyQuestGrandRewardInstruction
    {
        get
        {
            // The key name differs from the property name; change both together.
            return PlayerPrefsX.GetBool("isDailyQuestClaimOnGrandRewardInstruction_v3", false);
        }
        set
        {
            PlayerPrefsX.SetBool("isDailyQuestClaimOnGrandRewardInstruction_v3", value);

            DailyQuestManager.Instance.SetPlayerPrefInDictionary("isDailyQuestClaimOnGrandRewardInstruction_v3", e_DailyQuest_PlayerPrefType.BoolVal);
        }
    }

    public static string dailyQuestABTestingCategory
    {
        get
        {
            return PlayerPrefs.GetString("dailyQuestABTestingCategory_v3", string.Empty);
        }
        set
        {
            PlayerPrefs.SetString("dailyQuestABTestingCategory_v3", value);
        }
    }
        
    public static bool autoEnableQuestPopup
    {
        get
        {
            // Defaults to true, so the popup is on until it is switched off.
            return PlayerPrefsX.GetBool("autoEnableQuestPopup_v3", true);
        }
        set
        {
            PlayerPrefsX.SetBool("autoEnableQuestPopup_v3", value);
        }
    }

    public static bool isGiftBoxClaimed
    {
        get
        {
            return PlayerPrefsX.GetBool("isGiftBoxClaimed", false);
        }
        set
        {
            PlayerPrefsX.SetBool("isGiftBoxClaimed", value);
        }
    }

    #endregion Daily Quest
    
	#region SaveAndLoadMethods

    public static void SaveQuestData()
    {
        // Save, load and reset all return early unless both gates hold, so a player who is not
        // active or not eligible keeps whatever quest keys are already stored.
        if (!shouldActivateQuestForPlayer)
            return;

        if (!CustomQuestManager.isEligibleForQuest)
            return;
        
        // Running quests, quest types and completed IDs go through Shuffle, while levelUnlocked,
        // locationUnlockedForQuest and specificQuestLocation are stored raw; LoadQuestData reads
        // each key the same way, so a value moved between these groups must change on both sides.
        for (int i = 0;i < CustomQuestManager.currentRunningQuests.Length; i++)
        {
            PlayerPrefs.SetInt("currentRunningQuests" + i, Shuffle(CustomQuestManager.currentRunningQuests[i]));
        }
        for (int i = 0; i < CustomQuestManager.currentRunningQuestType.Length; i++)
        {
            PlayerPrefs.SetInt("currentRunningQuestType" + i, Shuffle(CustomQuestManager.currentRunningQuestType[i]));
        }
        for (int i = 0; i < CustomQuestManager.levelUnlocked.Length; i++)
        {
            PlayerPrefs.SetInt("levelUnlocked" + i, CustomQuestManager.levelUnlocked[i]);
        }
        for (int i = 0; i < CustomQuestManager.locationUnlockedForQuest.Length; i++)
        {
            PlayerPrefsX.SetBool("locationUnlockedForQuest" + i, CustomQuestManager.locationUnlockedForQuest[i]);
        }
        for (int i = 0; i < CustomQuestManager.specificQuestLocation.Length; i++)
        {
            PlayerPrefs.SetInt("specificQuestLocation" + i, CustomQuestManager.specificQuestLocation[i]);
        }        

        for (int i = 0; i < CustomQuestManager.completedClearCommonQuestID.Length; i++)
        {
            PlayerPrefs.SetInt("completedClearCommonQuestID" + i, Shuffle(CustomQuestManager.completedClearCommonQuestID[i]));
        }
        for (int i = 0; i < CustomQuestManager.completedClearSpecificQuestID.Length; i++)
        {
            PlayerPrefs.SetInt("completedClearSpecificQuestID" + i, Shuffle(CustomQuestManager.completedClearSpecificQuestID[i]));
        }
        for (int i = 0; i < CustomQuestManager.completedCollectCommonQuestID.Length; i++)
        {
            PlayerPrefs.SetInt("completedCollectCommonQuestID" + i, Shuffle(CustomQuestManager.completedCollectCommonQuestID[i]));
        }
        for (int i = 0; i < CustomQuestManager.completedCollectSpecificQuestID.Length; i++)
        {
            PlayerPrefs.SetInt("completedCollectSpecificQuestID" + i, Shuffle(CustomQuestManager.completedCollectSpecificQuestID[i]));
        }
        for (int i = 0; i < CustomQuestManager.completedServeCommonQuestID.Length; i++)
        {
            PlayerPrefs.SetInt("completedServeCommonQuestID" + i, Shuffle(CustomQuestManager.completedServeCommonQuestID[i]));
        }
        for (int i = 0; i < CustomQuestManager.completedServeSpecificQuestID.Length; i++)
        {
            PlayerPrefs.SetInt("completedServeSpecificQuestID" + i, Shuffle(CustomQuestManager.completedServeSpecificQuestID[i]));
        }

        // Flushes every key written above in one call, so a crash before this point can lose the
        // whole quest save.
        PlayerPrefs.Save();
    }

    public static void LoadQuestData()
    {
        if (!shouldActivateQuestForPlayer)
            return;

        if (!CustomQuestManager.isEligibleForQuest)
            return;

        // Each slot is stored through Shuffle and read back through Unshuffle, so a slot never
        // saved passes -1 to Unshuffle rather than a raw -1; code that checks for "no quest" has
        // to compare against the unshuffled value.
        for (int i = 0; i < CustomQuestManager.currentRunningQuests.Length; i++)
        {
            CustomQuestManager.currentRunningQuests[i] = Unshuffle(PlayerPrefs.GetInt("currentRunningQuests" + i, -1));
        }
        for (int i = 0; i < CustomQuestManager.currentRunningQuestType.Length; i++)
        {
            CustomQuestManager.currentRunningQuestType[i] = Unshuffle(PlayerPrefs.GetInt("currentRunningQuestType" + i, -1));
        }
        // The array is replaced before loading, so its length comes from totalCitiesImplemented +
        // 1 and not from whatever length was saved; slots past the old saved length load as -1.
        CustomQuestManager.levelUnlocked = new int[totalCitiesImplemented + 1];
        for (int i = 0; i < CustomQuestManager.levelUnlocked.Length; i++)
        {
            CustomQuestManager.levelUnlocked[i] = PlayerPrefs.GetInt("levelUnlocked" + i, -1);
        }

        // Rebuilt at totalCitiesImplemented + 1 like levelUnlocked, so index
        // totalCitiesImplemented is valid and unsaved slots load as false.
        CustomQuestManager.locationUnlockedForQuest = new bool[totalCitiesImplemented + 1];
        for (int i = 0; i < CustomQuestManager.locationUnlockedForQuest.Length; i++)
        {
            CustomQuestManager.locationUnlockedForQuest[i] = PlayerPrefsX.GetBool("locationUnlockedForQuest" + i, false);
        }

        CustomQuestManager.specificQuestLocation = new int[totalCitiesImplemented + 1];
        for (int i = 0; i < CustomQuestManager.specificQuestLocation.Length; i++)
        {
            CustomQuestManager.specificQuestLocation[i] = PlayerPrefs.GetInt("specificQuestLocation" + i, -1);
        }	

        // Both loops take their bound from CustomQuestManager.currentQuest but write into
        // isQuestClaimed and isQuestUnlocked, so those two arrays must be at least as long as
        // currentQuest.
        for (int i = 0; i < CustomQuestManager.currentQuest.Length; i++)
        {
            isQuestClaimed[i] = PlayerPrefsX.GetBool("isQuestClaimed" + i,false);
        }

        for (int i = 0; i < CustomQuestManager.currentQuest.Length; i++)
        {
            isQuestUnlocked[i] = PlayerPrefsX.GetBool("isQuestUnlocked" + i,false);
        }

        // Read here but not written by SaveQuestData, so this key only changes where some other
        // code sets it.
        specificQuestLocationIndex = PlayerPrefs.GetInt("specificQuestLocationIndex", 0);

        for (int i = 0; i < CustomQuestManager.completedClearCommonQuestID.Length; i++)
        {
            CustomQuestManager.completedClearCommonQuestID[i] = Unshuffle(PlayerPrefs.GetInt("completedClearCommonQuestID" + i, -1));
        }
        for (int i = 0; i < CustomQuestManager.completedClearSpecificQuestID.Length; i++)
        {
            CustomQuestManager.completedClearSpecificQuestID[i] = Unshuffle(PlayerPrefs.GetInt("completedClearSpecificQuestID" + i, -1));
        }
        for (int i = 0; i < CustomQuestManager.completedCollectCommonQuestID.Length; i++)
        {
            CustomQuestManager.completedCollectCommonQuestID[i] = Unshuffle(PlayerPrefs.GetInt("completedCollectCommonQuestID" + i, -1));
        }
        for (int i = 0; i < CustomQuestManager.completedCollectSpecificQuestID.Length; i++)
        {
            CustomQuestManager.completedCollectSpecificQuestID[i] = Unshuffle(PlayerPrefs.GetInt("completedCollectSpecificQuestID" + i, -1));
        }
        for (int i = 0; i < CustomQuestManager.completedServeCommonQuestID.Length; i++)
        {
            CustomQuestManager.completedServeCommonQuestID[i] = Unshuffle(PlayerPrefs.GetInt("completedServeCommonQuestID" + i, -1));
        }
        for (int i = 0; i < CustomQuestManager.completedServeSpecificQuestID.Length; i++)
        {
            CustomQuestManager.completedServeSpecificQuestID[i] = Unshuffle(PlayerPrefs.GetInt("completedServeSpecificQuestID" + i, -1));
        }      

        // Set last, after every quest array is filled, so anything waiting on this flag sees the
        // loaded data.
        AchievementsState.waitForInitialization = true;
    }

    public static void ResetQuestData()
    {
        if (!shouldActivateQuestForPlayer)
            return;

        if (!CustomQuestManager.isEligibleForQuest)
            return;

        if (CitySelectionState.instance.questCallout != null)
            CitySelectionState.instance.questCallout.SetActive(true);
               
        // Three quest slots and ten completed IDs per category; LoadQuestData loops over these
        // lengths, so a new size also changes which keys are read back.
        CustomQuestManager.currentQuest = new Quest[3];
        CustomQuestManager.currentRunningQuests = new int[3];
        CustomQuestManager.currentRunningQuestType = new int[3];
        CustomQuestManager.levelUnlocked = new int[totalCitiesImplemented + 1];
        CustomQuestManager.completedClearCommonQuestID = new int[10];
        CustomQuestManager.completedClearSpecificQuestID = new int[10];
        CustomQuestManager.completedCollectSpecificQuestID = new int[10];
        CustomQuestManager.completedCollectCommonQuestID  = new int[10];
        CustomQuestManager.completedServeCommonQuestID = new int[10];
        CustomQuestManager.completedServeSpecificQuestID = new int[10];

        // This loop keeps the existing locationUnlockedForQuest length, while levelUnlocked above
        // is rebuilt at totalCitiesImplemented + 1.
        for (int i = 0; i < CustomQuestManager.locationUnlockedForQuest.Length; i++)
        {
            CustomQuestManager.locationUnlockedForQuest[i] = PlayerPrefsX.SetBool("locationUnlockedForQuest" + i, false);
        }

        #region Quest Basics
        CustomQuestManager.totalNoOfAngryCustServed = 0;
        CustomQuestManager.totalNoOfAngryCustServedInLoc = 0;
        CustomQuestManager.totalDrinksServed = 0;
        CustomQuestManager.totalDrinksServedInLoc = 0;
        CustomQuestManager.uniqueLevels = 0;
        CustomQuestManager.uniqueLevelsInLoc = 0;
        CustomQuestManager.anyLevel = 0;
        CustomQuestManager.anyLevelInLoc = 0;
        #endregion Quest Basics

        #region Quest Advance
        CustomQuestManager.totalCustServed = 0;
        CustomQuestManager.totalCustServedInLoc = 0;
        CustomQuestManager.served2orMoreOrder = 0;
        CustomQuestManager.served2orMoreOrderInLoc = 0;
        CustomQuestManager.servedWithin3Sec = 0;
        CustomQuestManager.servedWithin3SecInLoc = 0;
        CustomQuestManager.uniqueLevelsWith2Stars = 0;
        CustomQuestManager.uniqueLevelsWith2StarsInLoc = 0;
        CustomQuestManager.uniqueLevelsWith3Stars = 0;
        CustomQuestManager.uniqueLevelsWith3StarsInLoc = 0;
        CustomQuestManager.noOfCustGaveTips = 0;
        CustomQuestManager.noOfCustGaveTipsInLoc = 0;
        #endregion Quest Advance

        #region Quest Pro
        CustomQuestManager.uniqueLevelsCompletedWithoutMissingCust = 0;
        CustomQuestManager.uniqueLevelsCompletedWithoutMissingCustInLoc = 0;
        CustomQuestManager.tipsFromAllCustUniqueLevel = 0;
        CustomQuestManager.tipsFromAllCustInLocUniqueLevel = 0;


        #endregion Quest Pro

        #region String Storage For Quest

        CustomQuestManager.strUniqueLevels = string.Empty;
        CustomQuestManager.strTipsFromAllCustUniqueLevel = string.Empty;
        CustomQuestManager.strUniqueLevelsCompletedWithoutMissingCust = string.Empty;
        CustomQuestManager.strUniqueLevelsWith2Stars = string.Empty;
        CustomQuestManager.strUniqueLevelsWith3Stars = string.Empty;
        #endregion String Storage For Quest

        #region GiftStorage
        isGiftBoxClaimed = false;
        #endregion GiftStorage

        // Stored keys are cleared here, but the running quests and completed IDs above are reset
        // in memory only and keep their stored values until SaveQuestData runs.
        for (int i = 0; i < isQuestClaimed.Length; i++)
        {
            isQuestClaimed[i] = false;
            PlayerPrefsX.SetBool("isQuestClaimed" + i, isQuestClaimed[i]);

            isQuestUnlocked[i] = false;
            PlayerPrefsX.SetBool("isQuestUnlocked" + i, isQuestUnlocked[i]);
        }

    }

    /// <summary>
    /// Values are shuffled on save; a reader of these keys must unshuffle them.
    /// </summary>
    public static void SavechalRemTimeForNotiInSec()
	{
		for (int i = 0; i < challangeRemaingTimeForNotifiInSec.Length; i++)
		{
			PlayerPrefs.SetInt("challangeRemaingTimeForNotifiInSec" + i, Shuffle(challangeRemaingTimeForNotifiInSec[i]));
		}
	}

	/// <summary>
	/// Saves one slot; i must be a valid index into challangeRemaingTimeForNotifiInSec.
	/// </summary>
	public static void SavechalRemTimeForNotiInSec(int i)
	{
		PlayerPrefs.SetInt("challangeRemaingTimeForNotifiInSec" + i, Shuffle(challangeRemaingTimeForNotifiInSec[i]));
	}

	public static void LoadchalRemTimeForNotiInSec()	
	{
		// The value read here is not assigned, so this loop leaves
		// challangeRemaingTimeForNotifiInSec unchanged.
		for (int i = 0; i < challangeRemaingTimeForNotifiInSec.Length; i++)
		{
			PlayerPrefs.GetInt("challangeRemaingTimeForNotifiInSec" + i, 0);
		}
	}

	public static void SavenotificationDateForChallenge()
	{
		for (int i = 0; i < notificationDateForChallenge.Length; i++)
		{
			PlayerPrefs.SetString("notificationDateForChallenge" + i, notificationDateForChallenge[i]);
		}
	}

	/// <summary>
	/// Saves one slot; i must be a valid index into notificationDateForChallenge.
	/// </summary>
	public static void SavenotificationDateForChallenge(int i)
	{
		PlayerPrefs.SetString("notificationDateForChallenge" + i, notificationDateForChallenge[i]);
	}

	public static void LoadnotificationDateForChallenge()	
	{
		for (int i = 0; i < notificationDateForChallenge.Length; i++)
		{
			// Slots with no stored date become the empty string.
			notificationDateForChallenge[i] = PlayerPrefs.GetString("notificationDateForChallenge" + i, string.Empty);
		}
	}

	public static int cityIDForEnableChallenge
	{
		get
		{
			// -1 is the default when no city has been stored.
			return PlayerPrefs.GetInt("cityIDForEnableChallenge", -1);
		}
		set
		{
			PlayerPrefs.SetInt("cityIDForEnableChallenge", value);
		}
	}

	public static int upgradeNotificationTime
	{
		get
		{
			return PlayerPrefs.GetInt("upgradeNotificationTime", 0);
		}
		set
		{
			PlayerPrefs.SetInt("upgradeNotificationTime", value);
		}
	}

	#endregion SaveAndLoadMethods

	#endregion CustomMethods
}

/*
 * Holds the game's shared state as static members of Global. Plain static fields last only for the
 * current run. Properties read and write Unity PlayerPrefs, or the PlayerPrefsX bool helper, under
 * a fixed key on every access, so their values survive restarts without any load step. Per-city,
 * challenge and quest arrays are copied to numbered keys such as "latestLevelUnlocked" + index by
 * paired Save and Load methods, and callers must invoke those methods themselves. Some integers
 * pass through Shuffle on write and through Unshuffle or GetSecureInt on read, so each such key
 * must always be written and read through that same pair. Several setters also push the new value
 * to another object (Monetization, the properties manager, DailyQuestManager), which must already
 * exist when the property is assigned.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public partial class Global 
{
	/// <summary>
	/// The instance constructor does nothing. Every member declared in this class is static, so no
	/// code needs a Global object to reach this state.
	/// </summary>
	public Global()
	{		
	}

    /// <summary>
    /// Session-only flag. It is not persisted, so it starts false on every launch until some code
    /// assigns it.
    /// </summary>
    public static bool isPBServerTimedOut=false;
	/// <summary>
	/// A const, so the compiler folds every check of it to a fixed branch. Changing it needs a
	/// rebuild; it cannot be switched at runtime.
	/// </summary>
	public const bool analyticsEnabled						= true;
	/// <summary>
	/// Sets the length of every per-city array below, including slots 17 to 23 that no city uses.
	/// The three unlock tables give an explicit size together with an initializer list, and C#
	/// rejects a list whose element count differs from that size. Changing this value therefore
	/// means editing those lists to match.
	/// </summary>
	public const int totalNumberOfCities					= 24;

    //Specail Offer integration
    public static int TotalOffersRemaining
    {
        get
        {
            // On a fresh install the key is missing, so the getter reports 10. The setter stores
            // whatever it is given with no clamping, so a caller that decrements past zero stores
            // a negative count.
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
            // Empty string when no offer id has been stored yet. Callers test for emptiness, not
            // for null.
            return PlayerPrefs.GetString("CurrentOfferID", string.Empty);
        }
        set
        {
            PlayerPrefs.SetString("CurrentOfferID", value);
        }
    }
    /// <summary>
    /// These offer and CapTV switches are plain statics that are never written to PlayerPrefs. They
    /// fall back to these initializers (false, empty string, true) on each launch.
    /// </summary>
    public static bool isSpecialOfferStarterPackAutoPitch=false;
    public static bool isSpecialOfferPersistentStarterPackAutoPitch = false;
    public static string offerNameForSpecialOffer="";
    public static bool isCapTVEnabled=true;

    public static bool IsPartyBusInfoOnBoardingDone
    {
        get
        {
            // PlayerPrefsX.GetBool and SetBool store the flag under the literal key string. That
            // string is the only link between reader and writer, so the property can be renamed
            // safely, but changing the key string makes previously saved values unreachable.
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
            PlayerPrefsX.SetBool("IsPartyBusOnBoardingDone", value);
            // Only a true assignment records a party start time. Setting false just clears the
            // flag and leaves LastPartyStartTime as it was.
            if (value)
            {
                // SessionHandler.instance is dereferenced without a check. It must exist whenever
                // this flag is set to true, or the setter throws after the flag has already been
                // saved. The text produced by ToString is what both stores below receive, so
                // anything that parses LastPartyStartTime must expect that format.
                string partyStartTime = SessionHandler.instance.CurrentTimeFromServer.ToString();
                // The remote properties manager gets the same string before the local copy is
                // written. If this call throws, LastPartyStartTime keeps its old value.
                TopicsAndProperties.PropertiesManager.GetInstance().SetLastPartyStartTime(partyStartTime);
                // This goes through the LastPartyStartTime property, so it lands in PlayerPrefs
                // immediately rather than in a field.
                LastPartyStartTime = partyStartTime;
            }
        }
    }

    public static string LastPartyStartTime
    {
        get
        {
            // Empty until IsPartyBusOnBoardingDone is set to true or the property is assigned
            // directly.
            return PlayerPrefs.GetString("LastPartyStartTime", string.Empty);
        }
        set
        {
            PlayerPrefs.SetString("LastPartyStartTime", value);
        }
    }

  /// <summary>
  /// These notification and SKU strings are reference-type statics, so they are null, not empty,
  /// until something assigns them. Concatenating them is fine, but calling methods on them first
  /// needs a null check.
  /// </summary>
  public static string notificationType;
	public static string nextAction;
	public static string sKUGCValue;
	public static string sKUPCValue;

	/// <summary>
	/// Run-time flag. It starts false every launch, so any initialization it records has to be
	/// redone each session.
	/// </summary>
	public static bool isTPInitialized=false;
    /// <summary>
    /// An in-memory purchase counter that resets to 0 on restart. The persisted purchase count is
    /// noOfPurchasesDone further down.
    /// </summary>
    public static int tempPurchasesDone=0;
	public static bool dataLossRewardEnableOnServer = false; //For User Engagement,Same as periodic offer
	public static bool isMaintenanceEnabledOnServer=false; //For Playblazer maintanance
	/// <summary>
	/// Session-only switch, false on each launch. Nothing in this class reads it.
	/// </summary>
	public static bool skipSaveWhenReset=false;

	/// <summary>
	/// Analytics labels for the current event. They stay null until assigned, and are lost on
	/// restart.
	/// </summary>
	public static string achievementName;
	public static string missionName;
	public static string dailyQuestName;
	public static string dailyQuestSubTitle;
	public static string analytics_playerMode;
	public static string analytics_FBID;

	/// <summary>
	/// Current ids for the analytics labels above. They default to 0 and are not persisted.
	/// </summary>
	public static int achievementID;
	public static int missionID;
	public static int dailyQuestID;
	/// <summary>
	/// Challenge prices and rewards held only in memory. They read 0 until a value is assigned in
	/// this run, so a 0 may simply mean "not received yet".
	/// </summary>
	public static int challengeCoinCostFromServer;
	public static int challengeGemCostFromServer;
    public static int challengeCoinRewardFromServer;
    public static int challengeGemRewardFromServer;
    public static int challengeCityIDFromServer;

	/// <summary>
	/// Null until assigned this session.
	/// </summary>
	public static string installSource;
	public static string placementName;
	
	/// <summary>
	/// Runtime state flags. Both start false on each launch.
	/// </summary>
	public static bool isGamePlayState;
	public static bool pluginsInitialized;

    public static bool isRewardGivenForDataLoss
    {
        get
        {
            // Persisted, unlike dataLossRewardEnableOnServer above, which goes back to false on
            // every launch. After a restart this flag still reads true even when the other has not
            // been set again.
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
            // A one-shot persisted flag. Once true it stays true across launches until something
            // assigns false.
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
            // Defaults to 1, not 0, so a fresh install reports level 1. ResetFlurryData puts it
            // back to 1.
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
            // Default 0. ResetFlurryData does not touch this counter, so it survives that reset.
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
            // Persisted count with default 0. Increments are a read followed by a write, two
            // separate PlayerPrefs calls.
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
            // Persisted integer with default 0, stored as given.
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
            // Persisted counter, default 0.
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
            // The getter reads only the PlayerPrefs float. The copy held by Monetization is
            // updated only through this setter, never on read.
            return PlayerPrefs.GetFloat("totalUsdSpentOnIap", 0f);
        }
        set
        {
            PlayerPrefs.SetFloat("totalUsdSpentOnIap", value);
            // Monetization.GetInstance() is called on every assignment, so that object must be
            // obtainable whenever this total changes. The local value is written first, so a
            // failure here leaves PlayerPrefs updated while Monetization is not.
            Monetization.GetInstance().TotalUsdSpentOnIap = value;
        }
    }
    #endregion TopicsAndProperties :: More detailed properties and properly mapped counters

	/// <summary>
	/// The start time string kept in memory. SaveTime and LoadTime copy it to and from the
	/// "challangeStartTime" key.
	/// </summary>
	public static string challangeStartTime;

	public static string userSelectedLanguage
	{
		get
		{
			// A fresh install reads "English". oldLanguageSelected uses the same default, so both
			// start out equal.
			return PlayerPrefs.GetString("userSelectedLanguage", "English");
		}
		set
		{
			PlayerPrefs.SetString("userSelectedLanguage", value);
		}
	}

	/// <summary>
	/// Not the same member as the persisted setlanguageOnce property further down: the names differ
	/// only in the case of one letter. This one is a plain field that resets to false every launch.
	/// </summary>
	public static bool setLanguageOnce;
									
	/// <summary>
	/// Run-time values for device type, loading and level play. None is written to PlayerPrefs
	/// here, so they restart at 0 or false.
	/// </summary>
	public static bool isTablet;
	public static float loadDelay;
	public static bool tappedInside;
	public static int totalNoOfCustomers;
	public static int noOfCustomersLostInALevel;

	/// <summary>
	/// Indexes of the level being played in normal, challenge and seasonal modes. They exist only
	/// in memory.
	/// </summary>
	public static int levelNumber;
	public static int challangeLevelNumber;
    public static int seasonalEventLevelNo;
	public static int upgradeItemID;
	public static bool pizzaFirstOrder;
	public static bool pizzaUnlockCheese;

	/// <summary>
	/// Elapsed challenge time for the current run, not persisted.
	/// </summary>
	public static int challangeElapsedTime;

	/// <summary>
	/// LoadQuestData fills this from the "specificQuestLocationIndex" key, defaulting to 0.
	/// </summary>
	public static int specificQuestLocationIndex;
	public static bool isGoogleplayLoggedinOnce
	{
		get
		{
			// The default is true, unlike most flags here, so a fresh install reads as already
			// logged in once until false is stored.
			return PlayerPrefsX.GetBool("isGoogleplayLoggedinOnce", true);
		}
		set
		{
			PlayerPrefsX.SetBool("isGoogleplayLoggedinOnce", value);
		}
	}

	/// <summary>
	/// An in-memory twin of the persisted flag above. It does not read from or write to
	/// PlayerPrefs.
	/// </summary>
	public static bool isGoogleplayLoggedinOnceLocal;

	public static bool isGoogleplayLoggedinOnceFreenCoin
	{
		get
		{
			// Persisted flag with default false.
			return PlayerPrefsX.GetBool("isGoogleplayLoggedinOnceFreenCoin", false);
		}
		set
		{
			PlayerPrefsX.SetBool("isGoogleplayLoggedinOnceFreenCoin", value);
		}
	}

	/// <summary>
	/// Session-only twin of the persisted flag above, starting false on each launch.
	/// </summary>
	public static bool isGoogleplayLoggedinOnceFreenCoinLocal;
	public static bool ChallengeFirstTime
	{
		get
		{
			// Stored under the short key "CFT", not under the property name. It defaults to true,
			// so a new player counts as seeing the challenge for the first time.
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
			// Stored under the short key "RUP" with default true. Only the key string ties this
			// property to its saved value.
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
			// Stored under the short key "PLU" with default false.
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
			// Persisted flag, default false.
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
			// Onboarding flags like this one start false and are expected to flip to true once.
			// Nothing here prevents setting them back to false.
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
            // Persisted flag with default false.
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

	/// <summary>
	/// A private field written only by LoadPlayerLevelUpDay. It holds the parsed or freshly stamped
	/// level-up day.
	/// </summary>
	static DateTime savedDate;
	/// <summary>
	/// Stays 0 until LoadPlayerLevelUpDay runs. After that it holds the seconds counted at the
	/// moment of that call, not a value that keeps updating.
	/// </summary>
	public static float totalSecondsForPlayerLevelUp;
    
	/// <summary>
	/// Upgrade and invite values used during the session, not persisted.
	/// </summary>
	public static int itemNextUpgradeLevel;
	public static int inviteCount;
	public static int noOfFriendsInvited;
	public static string sourceType;
	public static string sourceName;

	public static bool isFreshUser
	{
		get
		{
			// Persisted, default false. Only a true value stored by some caller marks the player
			// as fresh.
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
			// Persisted, so once set the gem award is not repeated after a restart.
			return PlayerPrefsX.GetBool("isFreshUserAwardedWithGems", false);
		}
		set
		{
			PlayerPrefsX.SetBool("isFreshUserAwardedWithGems", value);
		}
	}

	/// <summary>
	/// Screen transition labels that live only in memory.
	/// </summary>
	public static string transitionType;
	public static string newScreenTab;

	public static string bucketID
	{
		get
		{
			// The default is the four-letter text "null", not a null reference. A missing key must
			// be detected by comparing with that text.
			return PlayerPrefs.GetString("bucketID", "null");
		}
		set
		{
			PlayerPrefs.SetString("bucketID", value);
		}
	}

	/// <summary>
	/// In-memory upgrade level with default 0.
	/// </summary>
	public static int itemCurrentUpgradeLevel;

	/// <summary>
	/// Quest analytics values for the current session, not persisted.
	/// </summary>
	public static string questSourceScreen;
	public static string questLoadReason;

	public static bool questFTUE;

	public static bool questNotification;
	public static int questGC;
	public static int questPC;
	public static int questId;

	public static bool allLevelComplete;

	public static string DefalutUserModeForPB
	{
		// A fixed value: every read returns "guest".
		get { return "guest"; }
	}

	public static string DefalutUserIDForPB
	{
		// Calls Playblazer.PBManager.GetDeviceUniqueID on every read, with no caching here, so
		// each access pays for that call.
		get { return Playblazer.PBManager.GetDeviceUniqueID(); }
	}

	/// <summary>
	/// Despite the name this is a string, not a bool. It is null until assigned.
	/// </summary>
	public static string isAdAvailable;
	/// <summary>
	/// Plain field that resets to false on launch.
	/// </summary>
	public static bool isPeriodicOfferEnabledOnServer = false;
	
    public static int locationNoForAnalytics
	{
		get
		{
			// Defaults to 1 like levelNoForAnalytics, and ResetFlurryData puts it back to 1.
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
			// Persisted flag, default false.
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
			// Default false. While false, SaveQuestData, LoadQuestData and ResetQuestData all
			// return without doing anything.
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
			// Persisted, default false.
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
			// The three engagement flags below are independent keys with default false. Nothing
			// here ties their values together.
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
			// Persisted onboarding flag, default false.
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
			// Persisted, default false. It stays true across launches once stored.
			return PlayerPrefsX.GetBool("IsAllDataPushedToPB", false);
		}
		set
		{
			PlayerPrefsX.SetBool("IsAllDataPushedToPB", value);
		}
	}
	
	/// <summary>
	/// Seasonal event level numbers kept in memory only.
	/// </summary>
	public static int 	seasonalEventCurrentLevelNo;
	public static int 	seasonalEventNextLevelNo;	

	public static bool 	isSeasonalEventEnabled
	{
		get
		{
			// Persisted, default false.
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
			// Persisted, default false. It is a separate key from isSeasonalEventRewardClaimed
			// below, and nothing here keeps the two in step.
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

	public static int 	LatestSeasonalEventLevelUnlocked
	{
		get
		{
			// Reads through GetSecureInt, so the stored int is unshuffled on the way out. On a
			// fresh install the default 1 is shuffled and then unshuffled, giving 1.
			return GetSecureInt("LatestSeasonalEventLevelUnlocked", 1);
		}
		set
		{
			// The value is shuffled before it is stored. Writing this key with a plain SetInt
			// anywhere else would make the getter unshuffle a raw number and return a different
			// value.
			PlayerPrefs.SetInt("LatestSeasonalEventLevelUnlocked", Shuffle(value));	
		}
	}

	public static bool setlanguageOnce
	{
		get
		{
			// Persisted, unlike the setLanguageOnce field near the top of the class.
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
			// Unlike most string keys here, the default passed is null rather than empty.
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
			// Like bucketID, the default is the text "null" rather than a null reference.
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
            // The key carries a "_v3" suffix. Values saved under the same name without the suffix
            // are never read.
            return PlayerPrefsX.GetBool("showOnBoardingForDailyQuest_v3", false);
        }
        set
        {
            PlayerPrefsX.SetBool("showOnBoardingForDailyQuest_v3", value);

            // After storing the flag, the key is registered with DailyQuestManager as a bool. That
            // string must equal the key written on the line above. DailyQuestManager.Instance must
            // exist whenever this property is assigned.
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

            // Same write-then-register pattern as above; the registered key must stay identical to
            // the stored one.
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

            // Registers the exact key it writes, typed as BoolVal.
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

            // Registered under the same "_v3" key it stores.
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

            // Write first, then register with DailyQuestManager.
            DailyQuestManager.Instance.SetPlayerPrefInDictionary("isDailyQuestClaimProgressReward_v3", e_DailyQuest_PlayerPrefType.BoolVal);
        }
    }

    public static bool isDailyQuestClaimOnGrandReward
    {
        get
        {
            // The default is true here, unlike the other daily-quest flags, so a fresh install
            // reads as already on.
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
            // The key ends in "ClaimOnGrandRewardInstruction_v3", which does not match the
            // property name. Search by the key string, not the property name, to find other
            // readers.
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
            // Not registered with DailyQuestManager, unlike the bool flags above. An empty string
            // means no category has been stored.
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
            // Defaults to true and, like the category above, is not registered with
            // DailyQuestManager.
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
            // Stored without the "_v3" suffix. ResetQuestData sets it back to false through this
            // setter.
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
        // Quest data is only written for players with quests switched on. Otherwise nothing is
        // saved, not even a flush.
        if (!shouldActivateQuestForPlayer)
            return;

        // A second gate on CustomQuestManager's eligibility. Both flags must be true for any key
        // to be written.
        if (!CustomQuestManager.isEligibleForQuest)
            return;
        
        // Every loop below runs over the current array length, so the number of keys written
        // follows whatever arrays CustomQuestManager holds now. Running quests, quest types and
        // completed ids are shuffled; the unlock arrays are stored as raw values.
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
            // Stored without Shuffle. LoadQuestData reads these keys raw as well, and the two
            // sides must match.
            PlayerPrefs.SetInt("levelUnlocked" + i, CustomQuestManager.levelUnlocked[i]);
        }
        for (int i = 0; i < CustomQuestManager.locationUnlockedForQuest.Length; i++)
        {
            // One bool key per location, indexed from 0.
            PlayerPrefsX.SetBool("locationUnlockedForQuest" + i, CustomQuestManager.locationUnlockedForQuest[i]);
        }
        // Raw ints, read back raw in LoadQuestData.
        for (int i = 0; i < CustomQuestManager.specificQuestLocation.Length; i++)
        {
            PlayerPrefs.SetInt("specificQuestLocation" + i, CustomQuestManager.specificQuestLocation[i]);
        }        

        // The six completed-id arrays are each shuffled per element. Their lengths (10 after
        // ResetQuestData) decide how many numbered keys exist.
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

        // Forces PlayerPrefs to disk now instead of waiting for Unity's write at quit. It is the
        // only explicit flush in this class.
        PlayerPrefs.Save();
    }

    public static void LoadQuestData()
    {
        // Same two gates as SaveQuestData. When either is off, the CustomQuestManager arrays keep
        // whatever they held before.
        if (!shouldActivateQuestForPlayer)
            return;

        if (!CustomQuestManager.isEligibleForQuest)
            return;

        // These two arrays are not reallocated here. They must already exist, and their current
        // lengths bound the reads.
        for (int i = 0; i < CustomQuestManager.currentRunningQuests.Length; i++)
        {
            // Shuffled on save, so each value is passed through Unshuffle here.
            CustomQuestManager.currentRunningQuests[i] = Unshuffle(PlayerPrefs.GetInt("currentRunningQuests" + i, -1));
        }
        for (int i = 0; i < CustomQuestManager.currentRunningQuestType.Length; i++)
        {
            CustomQuestManager.currentRunningQuestType[i] = Unshuffle(PlayerPrefs.GetInt("currentRunningQuestType" + i, -1));
        }
        // A fresh 17-element array (totalCitiesImplemented 16 + 1) replaces the old one. Any code
        // still holding the previous array object keeps reading stale values.
        CustomQuestManager.levelUnlocked = new int[totalCitiesImplemented + 1];
        for (int i = 0; i < CustomQuestManager.levelUnlocked.Length; i++)
        {
            // Raw read with default -1 for any slot that was never saved.
            CustomQuestManager.levelUnlocked[i] = PlayerPrefs.GetInt("levelUnlocked" + i, -1);
        }

        // Also replaced with 17 entries. Slots with no key come back false.
        CustomQuestManager.locationUnlockedForQuest = new bool[totalCitiesImplemented + 1];
        for (int i = 0; i < CustomQuestManager.locationUnlockedForQuest.Length; i++)
        {
            CustomQuestManager.locationUnlockedForQuest[i] = PlayerPrefsX.GetBool("locationUnlockedForQuest" + i, false);
        }

        // Replaced with 17 entries; each slot defaults to -1 when its key is missing.
        CustomQuestManager.specificQuestLocation = new int[totalCitiesImplemented + 1];
        for (int i = 0; i < CustomQuestManager.specificQuestLocation.Length; i++)
        {
            CustomQuestManager.specificQuestLocation[i] = PlayerPrefs.GetInt("specificQuestLocation" + i, -1);
        }	

        // The loop is bounded by currentQuest.Length but writes isQuestClaimed, which has 3 slots.
        // currentQuest must therefore be non-null and no longer than 3 elements, or this throws.
        for (int i = 0; i < CustomQuestManager.currentQuest.Length; i++)
        {
            isQuestClaimed[i] = PlayerPrefsX.GetBool("isQuestClaimed" + i,false);
        }

        for (int i = 0; i < CustomQuestManager.currentQuest.Length; i++)
        {
            // Same bound and precondition as the loop above, applied to isQuestUnlocked.
            isQuestUnlocked[i] = PlayerPrefsX.GetBool("isQuestUnlocked" + i,false);
        }

        // Read here with default 0. SaveQuestData does not write this key.
        specificQuestLocationIndex = PlayerPrefs.GetInt("specificQuestLocationIndex", 0);

        for (int i = 0; i < CustomQuestManager.completedClearCommonQuestID.Length; i++)
        {
            // The completed-id arrays keep their existing lengths, so they must be allocated
            // before this runs.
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

        // Set only after every quest array has been read. An early return at either gate above
        // leaves it untouched.
        AchievementsState.waitForInitialization = true;
    }

    public static void ResetQuestData()
    {
        if (!shouldActivateQuestForPlayer)
            return;

        if (!CustomQuestManager.isEligibleForQuest)
            return;

        // CitySelectionState.instance is dereferenced directly and must exist. Only the callout
        // object is checked for null.
        if (CitySelectionState.instance.questCallout != null)
            CitySelectionState.instance.questCallout.SetActive(true);
               
        // The three running-quest arrays are replaced with fresh 3-slot arrays. Their ints start
        // at 0 and their Quest references at null.
        CustomQuestManager.currentQuest = new Quest[3];
        CustomQuestManager.currentRunningQuests = new int[3];
        CustomQuestManager.currentRunningQuestType = new int[3];
        // 17 entries, the same size LoadQuestData allocates.
        CustomQuestManager.levelUnlocked = new int[totalCitiesImplemented + 1];
        // The six completed-id arrays become 10 zero-filled entries each. The next SaveQuestData
        // therefore writes 10 keys per array.
        CustomQuestManager.completedClearCommonQuestID = new int[10];
        CustomQuestManager.completedClearSpecificQuestID = new int[10];
        CustomQuestManager.completedCollectSpecificQuestID = new int[10];
        CustomQuestManager.completedCollectCommonQuestID  = new int[10];
        CustomQuestManager.completedServeCommonQuestID = new int[10];
        CustomQuestManager.completedServeSpecificQuestID = new int[10];

        // locationUnlockedForQuest is cleared in place, keeping its current length. Each slot's
        // stored key is rewritten to false immediately.
        for (int i = 0; i < CustomQuestManager.locationUnlockedForQuest.Length; i++)
        {
            PlayerPrefsX.SetBool("locationUnlockedForQuest" + i, false);
            CustomQuestManager.locationUnlockedForQuest[i] = false;
        }

        #region Quest Basics
        // The quest counters from here on are zeroed in memory only. This method writes no
        // PlayerPrefs key for them.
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

        // String tallies are emptied, not set to null.
        CustomQuestManager.strUniqueLevels = string.Empty;
        CustomQuestManager.strTipsFromAllCustUniqueLevel = string.Empty;
        CustomQuestManager.strUniqueLevelsCompletedWithoutMissingCust = string.Empty;
        CustomQuestManager.strUniqueLevelsWith2Stars = string.Empty;
        CustomQuestManager.strUniqueLevelsWith3Stars = string.Empty;
        #endregion String Storage For Quest

        #region GiftStorage
        // Goes through the property setter, so the false value is stored to PlayerPrefs
        // immediately.
        isGiftBoxClaimed = false;
        #endregion GiftStorage

        // Bounded by isQuestClaimed.Length (3) and used to index isQuestUnlocked too. This relies
        // on both arrays having the same length, as declared below.
        for (int i = 0; i < isQuestClaimed.Length; i++)
        {
            isQuestClaimed[i] = false;
            PlayerPrefsX.SetBool("isQuestClaimed" + i, isQuestClaimed[i]);

            isQuestUnlocked[i] = false;
            PlayerPrefsX.SetBool("isQuestUnlocked" + i, isQuestUnlocked[i]);
        }

    }

    /// <summary>
    /// Writes every slot, each shuffled. LoadchalRemTimeForNotiInSec reads them back.
    /// </summary>
    public static void SavechalRemTimeForNotiInSec()
	{
		for (int i = 0; i < challangeRemaingTimeForNotifiInSec.Length; i++)
		{
			PlayerPrefs.SetInt("challangeRemaingTimeForNotifiInSec" + i, Shuffle(challangeRemaingTimeForNotifiInSec[i]));
		}
	}

	/// <summary>
	/// Writes one slot only. i must be 0 or 1, since the array has two entries.
	/// </summary>
	public static void SavechalRemTimeForNotiInSec(int i)
	{
		PlayerPrefs.SetInt("challangeRemaingTimeForNotifiInSec" + i, Shuffle(challangeRemaingTimeForNotifiInSec[i]));
	}

	public static void LoadchalRemTimeForNotiInSec()	
	{
		// Each slot is read back through GetSecureInt, matching the Shuffle used on save.
		for (int i = 0; i < challangeRemaingTimeForNotifiInSec.Length; i++)
		{
			challangeRemaingTimeForNotifiInSec[i] = GetSecureInt("challangeRemaingTimeForNotifiInSec" + i, 0);
		}
	}

	/// <summary>
	/// Date strings are stored as-is, one key per slot.
	/// </summary>
	public static void SavenotificationDateForChallenge()
	{
		for (int i = 0; i < notificationDateForChallenge.Length; i++)
		{
			PlayerPrefs.SetString("notificationDateForChallenge" + i, notificationDateForChallenge[i]);
		}
	}

	/// <summary>
	/// Single-slot save; the index must be 0 or 1.
	/// </summary>
	public static void SavenotificationDateForChallenge(int i)
	{
		PlayerPrefs.SetString("notificationDateForChallenge" + i, notificationDateForChallenge[i]);
	}

	public static void LoadnotificationDateForChallenge()	
	{
		for (int i = 0; i < notificationDateForChallenge.Length; i++)
		{
			// Missing slots load as empty strings, never null.
			notificationDateForChallenge[i] = PlayerPrefs.GetString("notificationDateForChallenge" + i, string.Empty);
		}
	}

	public static int cityIDForEnableChallenge
	{
		get
		{
			// -1 when no city has been stored.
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
			// Default 0.
			return PlayerPrefs.GetInt("upgradeNotificationTime", 0);
		}
		set
		{
			PlayerPrefs.SetInt("upgradeNotificationTime", value);
		}
	}

	#endregion SaveAndLoadMethods

	#endregion CustomMethods

	#region Stored progress and settings
	public static bool canShowPitchingSystem
	{
		// From here on, each property maps to one PlayerPrefs or PlayerPrefsX key with the same
		// name as the property, with no shuffling. Reading returns the stored value or the literal
		// default.
		get { return PlayerPrefsX.GetBool("canShowPitchingSystem", false); }
		set { PlayerPrefsX.SetBool("canShowPitchingSystem", value); }
	}
	public static string ChallengeEndTime
	{
		// Time strings are stored exactly as given. The caller decides the format and must parse
		// it the same way.
		get { return PlayerPrefs.GetString("ChallengeEndTime", string.Empty); }
		set { PlayerPrefs.SetString("ChallengeEndTime", value); }
	}
	public static string ChallengeTriggerTime
	{
		get { return PlayerPrefs.GetString("ChallengeTriggerTime", string.Empty); }
		set { PlayerPrefs.SetString("ChallengeTriggerTime", value); }
	}
	public static string FirstLaunchDate
	{
		get { return PlayerPrefs.GetString("FirstLaunchDate", string.Empty); }
		set { PlayerPrefs.SetString("FirstLaunchDate", value); }
	}
	public static bool isBGMusicOn
	{
		// Defaults to true, so music is on for a new install.
		get { return PlayerPrefsX.GetBool("isBGMusicOn", true); }
		set { PlayerPrefsX.SetBool("isBGMusicOn", value); }
	}
	public static bool IsChallengeTimerStarted
	{
		get { return PlayerPrefsX.GetBool("IsChallengeTimerStarted", false); }
		set { PlayerPrefsX.SetBool("IsChallengeTimerStarted", value); }
	}
	public static bool isEveryBakeryAppUpgrdToLv1
	{
		get { return PlayerPrefsX.GetBool("isEveryBakeryAppUpgrdToLv1", false); }
		set { PlayerPrefsX.SetBool("isEveryBakeryAppUpgrdToLv1", value); }
	}
	public static bool IsFirstLaunch
	{
		// Defaults to true. The first launch counts as first until some code stores false.
		get { return PlayerPrefsX.GetBool("IsFirstLaunch", true); }
		set { PlayerPrefsX.SetBool("IsFirstLaunch", value); }
	}
	public static bool isFirstSpinDoneThenResetForAd
	{
		get { return PlayerPrefsX.GetBool("isFirstSpinDoneThenResetForAd", false); }
		set { PlayerPrefsX.SetBool("isFirstSpinDoneThenResetForAd", value); }
	}
	public static bool IsLocationDiscountShownNew
	{
		get { return PlayerPrefsX.GetBool("IsLocationDiscountShownNew", false); }
		set { PlayerPrefsX.SetBool("IsLocationDiscountShownNew", value); }
	}
	public static bool IsPeriodicOfferStartedEventSent
	{
		get { return PlayerPrefsX.GetBool("IsPeriodicOfferStartedEventSent", false); }
		set { PlayerPrefsX.SetBool("IsPeriodicOfferStartedEventSent", value); }
	}
	public static bool IsPeriodicOfferTerminatedEventSent
	{
		get { return PlayerPrefsX.GetBool("IsPeriodicOfferTerminatedEventSent", false); }
		set { PlayerPrefsX.SetBool("IsPeriodicOfferTerminatedEventSent", value); }
	}
	public static bool isPitchingSystemVariableSet
	{
		get { return PlayerPrefsX.GetBool("isPitchingSystemVariableSet", false); }
		set { PlayerPrefsX.SetBool("isPitchingSystemVariableSet", value); }
	}
	public static bool isSfxOn
	{
		// Sound effects are on by default, like the music flag.
		get { return PlayerPrefsX.GetBool("isSfxOn", true); }
		set { PlayerPrefsX.SetBool("isSfxOn", value); }
	}
	public static bool IsSpaceStreetAllLevelsCompleted
	{
		get { return PlayerPrefsX.GetBool("IsSpaceStreetAllLevelsCompleted", false); }
		set { PlayerPrefsX.SetBool("IsSpaceStreetAllLevelsCompleted", value); }
	}
	public static string lastPartyClaimTime
	{
		get { return PlayerPrefs.GetString("lastPartyClaimTime", string.Empty); }
		set { PlayerPrefs.SetString("lastPartyClaimTime", value); }
	}
	public static float LifeTimeSessionTime
	{
		// Floats for session timing with default 0. Accumulating into them is a read-modify-write
		// against PlayerPrefs.
		get { return PlayerPrefs.GetFloat("LifeTimeSessionTime", 0f); }
		set { PlayerPrefs.SetFloat("LifeTimeSessionTime", value); }
	}
	public static float CurrentSessionTime
	{
		get { return PlayerPrefs.GetFloat("CurrentSessionTime", 0f); }
		set { PlayerPrefs.SetFloat("CurrentSessionTime", value); }
	}
	public static string LocationDiscountStartTimeNew
	{
		get { return PlayerPrefs.GetString("LocationDiscountStartTimeNew", string.Empty); }
		set { PlayerPrefs.SetString("LocationDiscountStartTimeNew", value); }
	}
	public static float monetizedGCCollection
	{
		get { return PlayerPrefs.GetFloat("monetizedGCCollection", 0f); }
		set { PlayerPrefs.SetFloat("monetizedGCCollection", value); }
	}
	public static float monetizedPCCollection
	{
		get { return PlayerPrefs.GetFloat("monetizedPCCollection", 0f); }
		set { PlayerPrefs.SetFloat("monetizedPCCollection", value); }
	}
	public static string OfferTriggerTime
	{
		get { return PlayerPrefs.GetString("OfferTriggerTime", string.Empty); }
		set { PlayerPrefs.SetString("OfferTriggerTime", value); }
	}
	public static string oldLanguageSelected
	{
		// Defaults to "English", matching userSelectedLanguage.
		get { return PlayerPrefs.GetString("oldLanguageSelected", "English"); }
		set { PlayerPrefs.SetString("oldLanguageSelected", value); }
	}
	public static int partyBusLevel
	{
		// Persisted level with default 0.
		get { return PlayerPrefs.GetInt("partyBusLevel", 0); }
		set { PlayerPrefs.SetInt("partyBusLevel", value); }
	}
	public static int RoundRobinIndexForChallenge
	{
		// Persisted index with default 0. Nothing here wraps it or checks its range.
		get { return PlayerPrefs.GetInt("RoundRobinIndexForChallenge", 0); }
		set { PlayerPrefs.SetInt("RoundRobinIndexForChallenge", value); }
	}
	public static bool tacoSecondCustomerCame
	{
		get { return PlayerPrefsX.GetBool("tacoSecondCustomerCame", false); }
		set { PlayerPrefsX.SetBool("tacoSecondCustomerCame", value); }
	}
	public static string udidForAmazonaPart1
	{
		// The id is kept in four separate keys. Each reads empty when missing, so a partly written
		// set reads back as a mix of stored and empty parts.
		get { return PlayerPrefs.GetString("udidForAmazonaPart1", string.Empty); }
		set { PlayerPrefs.SetString("udidForAmazonaPart1", value); }
	}
	public static string udidForAmazonaPart2
	{
		get { return PlayerPrefs.GetString("udidForAmazonaPart2", string.Empty); }
		set { PlayerPrefs.SetString("udidForAmazonaPart2", value); }
	}
	public static string udidForAmazonaPart3
	{
		get { return PlayerPrefs.GetString("udidForAmazonaPart3", string.Empty); }
		set { PlayerPrefs.SetString("udidForAmazonaPart3", value); }
	}
	public static string udidForAmazonaPart4
	{
		get { return PlayerPrefs.GetString("udidForAmazonaPart4", string.Empty); }
		set { PlayerPrefs.SetString("udidForAmazonaPart4", value); }
	}
	public static int UniqueIndexForRandomChallenge
	{
		get { return PlayerPrefs.GetInt("UniqueIndexForRandomChallenge", 0); }
		set { PlayerPrefs.SetInt("UniqueIndexForRandomChallenge", value); }
	}
	#endregion Stored progress and settings

	#region Item unlocks and stock
	public static int AlpineBlackForestCakeCount
	{
		// This region mixes stock counts ("...Count") and unlock markers ("...Unlock" or
		// "...Unlocked"). The int ones default to 0 and are stored raw through PlayerPrefs.
		get { return PlayerPrefs.GetInt("AlpineBlackForestCakeCount", 0); }
		set { PlayerPrefs.SetInt("AlpineBlackForestCakeCount", value); }
	}
	public static int AlpineBlackForestCakeUnlocked
	{
		// Unlock markers here are ints rather than bools. Callers compare them with 0 themselves.
		get { return PlayerPrefs.GetInt("AlpineBlackForestCakeUnlocked", 0); }
		set { PlayerPrefs.SetInt("AlpineBlackForestCakeUnlocked", value); }
	}
	public static int AlpineCheeseUnlock
	{
		get { return PlayerPrefs.GetInt("AlpineCheeseUnlock", 0); }
		set { PlayerPrefs.SetInt("AlpineCheeseUnlock", value); }
	}
	public static int AlpineCurrySauceUnlock
	{
		get { return PlayerPrefs.GetInt("AlpineCurrySauceUnlock", 0); }
		set { PlayerPrefs.SetInt("AlpineCurrySauceUnlock", value); }
	}
	public static int AlpineFondueUnlock
	{
		get { return PlayerPrefs.GetInt("AlpineFondueUnlock", 0); }
		set { PlayerPrefs.SetInt("AlpineFondueUnlock", value); }
	}
	public static int AlpineMustardSauceUnlock
	{
		get { return PlayerPrefs.GetInt("AlpineMustardSauceUnlock", 0); }
		set { PlayerPrefs.SetInt("AlpineMustardSauceUnlock", value); }
	}
	public static int AlpineRostiUnlock
	{
		get { return PlayerPrefs.GetInt("AlpineRostiUnlock", 0); }
		set { PlayerPrefs.SetInt("AlpineRostiUnlock", value); }
	}
	public static int AlpineSauerkrautUnlock
	{
		get { return PlayerPrefs.GetInt("AlpineSauerkrautUnlock", 0); }
		set { PlayerPrefs.SetInt("AlpineSauerkrautUnlock", value); }
	}
	public static int AlpineShorleUnlock
	{
		get { return PlayerPrefs.GetInt("AlpineShorleUnlock", 0); }
		set { PlayerPrefs.SetInt("AlpineShorleUnlock", value); }
	}
	public static int AsianPuddingCount
	{
		// Stock count kept apart from its unlock key. Nothing here links the count to the unlock
		// state.
		get { return PlayerPrefs.GetInt("AsianPuddingCount", 0); }
		set { PlayerPrefs.SetInt("AsianPuddingCount", value); }
	}
	public static int AsianPuddingUnlocked
	{
		get { return PlayerPrefs.GetInt("AsianPuddingUnlocked", 0); }
		set { PlayerPrefs.SetInt("AsianPuddingUnlocked", value); }
	}
	public static int AstroBurritoUnlocked
	{
		get { return PlayerPrefs.GetInt("AstroBurritoUnlocked", 0); }
		set { PlayerPrefs.SetInt("AstroBurritoUnlocked", value); }
	}
	public static int BaconUnlocked
	{
		get { return PlayerPrefs.GetInt("BaconUnlocked", 0); }
		set { PlayerPrefs.SetInt("BaconUnlocked", value); }
	}
	public static int BakedBeanUnlocked
	{
		get { return PlayerPrefs.GetInt("BakedBeanUnlocked", 0); }
		set { PlayerPrefs.SetInt("BakedBeanUnlocked", value); }
	}
	public static int BakeryCherryUnlocked
	{
		get { return PlayerPrefs.GetInt("BakeryCherryUnlocked", 0); }
		set { PlayerPrefs.SetInt("BakeryCherryUnlocked", value); }
	}
	public static int BakeryGlazeUnlocked
	{
		get { return PlayerPrefs.GetInt("BakeryGlazeUnlocked", 0); }
		set { PlayerPrefs.SetInt("BakeryGlazeUnlocked", value); }
	}
	public static int BakeryKiwiUnlocked
	{
		get { return PlayerPrefs.GetInt("BakeryKiwiUnlocked", 0); }
		set { PlayerPrefs.SetInt("BakeryKiwiUnlocked", value); }
	}
	public static int BakeryPineappleUnlocked
	{
		get { return PlayerPrefs.GetInt("BakeryPineappleUnlocked", 0); }
		set { PlayerPrefs.SetInt("BakeryPineappleUnlocked", value); }
	}
	public static int BakeryRoundCakeBaseUnlocked
	{
		get { return PlayerPrefs.GetInt("BakeryRoundCakeBaseUnlocked", 0); }
		set { PlayerPrefs.SetInt("BakeryRoundCakeBaseUnlocked", value); }
	}
	public static int BakeryStrawberryUnlocked
	{
		get { return PlayerPrefs.GetInt("BakeryStrawberryUnlocked", 0); }
		set { PlayerPrefs.SetInt("BakeryStrawberryUnlocked", value); }
	}
	public static int BBQBakedBeansUnlock
	{
		get { return PlayerPrefs.GetInt("BBQBakedBeansUnlock", 0); }
		set { PlayerPrefs.SetInt("BBQBakedBeansUnlock", value); }
	}
	public static int BBQBreadUnlock
	{
		get { return PlayerPrefs.GetInt("BBQBreadUnlock", 0); }
		set { PlayerPrefs.SetInt("BBQBreadUnlock", value); }
	}
	public static int BBQCapsUnlock
	{
		get { return PlayerPrefs.GetInt("BBQCapsUnlock", 0); }
		set { PlayerPrefs.SetInt("BBQCapsUnlock", value); }
	}
	public static int BBQCornDogUnlock
	{
		get { return PlayerPrefs.GetInt("BBQCornDogUnlock", 0); }
		set { PlayerPrefs.SetInt("BBQCornDogUnlock", value); }
	}
	public static int BBQGrilledCornUnlock
	{
		get { return PlayerPrefs.GetInt("BBQGrilledCornUnlock", 0); }
		set { PlayerPrefs.SetInt("BBQGrilledCornUnlock", value); }
	}
	public static int BBQGrilledZucchiniUnlock
	{
		get { return PlayerPrefs.GetInt("BBQGrilledZucchiniUnlock", 0); }
		set { PlayerPrefs.SetInt("BBQGrilledZucchiniUnlock", value); }
	}
	public static int BBQKeyLimePieCount
	{
		get { return PlayerPrefs.GetInt("BBQKeyLimePieCount", 0); }
		set { PlayerPrefs.SetInt("BBQKeyLimePieCount", value); }
	}
	public static int BBQKeyLimePieUnlock
	{
		get { return PlayerPrefs.GetInt("BBQKeyLimePieUnlock", 0); }
		set { PlayerPrefs.SetInt("BBQKeyLimePieUnlock", value); }
	}
	public static int BBQLollipopUnlock
	{
		get { return PlayerPrefs.GetInt("BBQLollipopUnlock", 0); }
		set { PlayerPrefs.SetInt("BBQLollipopUnlock", value); }
	}
	public static int BBQMacCheeseUnlock
	{
		get { return PlayerPrefs.GetInt("BBQMacCheeseUnlock", 0); }
		set { PlayerPrefs.SetInt("BBQMacCheeseUnlock", value); }
	}
	public static int BBQMugsUnlock
	{
		get { return PlayerPrefs.GetInt("BBQMugsUnlock", 0); }
		set { PlayerPrefs.SetInt("BBQMugsUnlock", value); }
	}
	public static int BBQRootBeerUnlock
	{
		get { return PlayerPrefs.GetInt("BBQRootBeerUnlock", 0); }
		set { PlayerPrefs.SetInt("BBQRootBeerUnlock", value); }
	}
	public static int BlackberryUnlock
	{
		get { return PlayerPrefs.GetInt("BlackberryUnlock", 0); }
		set { PlayerPrefs.SetInt("BlackberryUnlock", value); }
	}
	public static int BreakfastDanishPastryCount
	{
		get { return PlayerPrefs.GetInt("BreakfastDanishPastryCount", 0); }
		set { PlayerPrefs.SetInt("BreakfastDanishPastryCount", value); }
	}
	public static int BreakfastDanishPastryUnlock
	{
		get { return PlayerPrefs.GetInt("BreakfastDanishPastryUnlock", 0); }
		set { PlayerPrefs.SetInt("BreakfastDanishPastryUnlock", value); }
	}
	public static int BubbleTeaBalloonUnlock
	{
		get { return PlayerPrefs.GetInt("BubbleTeaBalloonUnlock", 0); }
		set { PlayerPrefs.SetInt("BubbleTeaBalloonUnlock", value); }
	}
	public static int BubbleTeaBlackberryAndBlueberryUnlock
	{
		get { return PlayerPrefs.GetInt("BubbleTeaBlackberryAndBlueberryUnlock", 0); }
		set { PlayerPrefs.SetInt("BubbleTeaBlackberryAndBlueberryUnlock", value); }
	}
	public static int BubbleTeaCoconutAndVanillaUnlock
	{
		get { return PlayerPrefs.GetInt("BubbleTeaCoconutAndVanillaUnlock", 0); }
		set { PlayerPrefs.SetInt("BubbleTeaCoconutAndVanillaUnlock", value); }
	}
	public static int BubbleTeaCupsUnlock
	{
		get { return PlayerPrefs.GetInt("BubbleTeaCupsUnlock", 0); }
		set { PlayerPrefs.SetInt("BubbleTeaCupsUnlock", value); }
	}
	public static int BubbleTeaFortuneCookiesCount
	{
		get { return PlayerPrefs.GetInt("BubbleTeaFortuneCookiesCount", 0); }
		set { PlayerPrefs.SetInt("BubbleTeaFortuneCookiesCount", value); }
	}
	public static int BubbleTeaFortuneCookiesUnlock
	{
		get { return PlayerPrefs.GetInt("BubbleTeaFortuneCookiesUnlock", 0); }
		set { PlayerPrefs.SetInt("BubbleTeaFortuneCookiesUnlock", value); }
	}
	public static int BubbleTeaFruitGarnishUnlock
	{
		get { return PlayerPrefs.GetInt("BubbleTeaFruitGarnishUnlock", 0); }
		set { PlayerPrefs.SetInt("BubbleTeaFruitGarnishUnlock", value); }
	}
	public static int BubbleTeaLollipopUnlock
	{
		get { return PlayerPrefs.GetInt("BubbleTeaLollipopUnlock", 0); }
		set { PlayerPrefs.SetInt("BubbleTeaLollipopUnlock", value); }
	}
	public static int BubbleTeaMangoAndPassionFruitUnlock
	{
		get { return PlayerPrefs.GetInt("BubbleTeaMangoAndPassionFruitUnlock", 0); }
		set { PlayerPrefs.SetInt("BubbleTeaMangoAndPassionFruitUnlock", value); }
	}
	public static int BubbleTeaPopcornUnlock
	{
		get { return PlayerPrefs.GetInt("BubbleTeaPopcornUnlock", 0); }
		set { PlayerPrefs.SetInt("BubbleTeaPopcornUnlock", value); }
	}
	public static int BubbleTeaPretzelUnlock
	{
		get { return PlayerPrefs.GetInt("BubbleTeaPretzelUnlock", 0); }
		set { PlayerPrefs.SetInt("BubbleTeaPretzelUnlock", value); }
	}
	public static int BubbleTeaStrawberryAndRaspberryUnlock
	{
		get { return PlayerPrefs.GetInt("BubbleTeaStrawberryAndRaspberryUnlock", 0); }
		set { PlayerPrefs.SetInt("BubbleTeaStrawberryAndRaspberryUnlock", value); }
	}
	public static int CakePopCount
	{
		get { return PlayerPrefs.GetInt("CakePopCount", 0); }
		set { PlayerPrefs.SetInt("CakePopCount", value); }
	}
	public static int CakePopUnlock
	{
		get { return PlayerPrefs.GetInt("CakePopUnlock", 0); }
		set { PlayerPrefs.SetInt("CakePopUnlock", value); }
	}
	public static int CaramalIcecreamUnlock
	{
		get { return PlayerPrefs.GetInt("CaramalIcecreamUnlock", 0); }
		set { PlayerPrefs.SetInt("CaramalIcecreamUnlock", value); }
	}
	public static int ChickenSteakUnlocked
	{
		get { return PlayerPrefs.GetInt("ChickenSteakUnlocked", 0); }
		set { PlayerPrefs.SetInt("ChickenSteakUnlocked", value); }
	}
	public static int ChimichangaUnlocked
	{
		get { return PlayerPrefs.GetInt("ChimichangaUnlocked", 0); }
		set { PlayerPrefs.SetInt("ChimichangaUnlocked", value); }
	}
	public static int ChocolateCandyUnlock
	{
		get { return PlayerPrefs.GetInt("ChocolateCandyUnlock", 0); }
		set { PlayerPrefs.SetInt("ChocolateCandyUnlock", value); }
	}
	public static int ChocolateMilkShakeUnlock
	{
		get { return PlayerPrefs.GetInt("ChocolateMilkShakeUnlock", 0); }
		set { PlayerPrefs.SetInt("ChocolateMilkShakeUnlock", value); }
	}
	public static int ChocolateTruffleCount
	{
		get { return PlayerPrefs.GetInt("ChocolateTruffleCount", 0); }
		set { PlayerPrefs.SetInt("ChocolateTruffleCount", value); }
	}
	public static int ChocolateTruffleUnlocked
	{
		get { return PlayerPrefs.GetInt("ChocolateTruffleUnlocked", 0); }
		set { PlayerPrefs.SetInt("ChocolateTruffleUnlocked", value); }
	}
	public static int ChurrosCount
	{
		get { return PlayerPrefs.GetInt("ChurrosCount", 0); }
		set { PlayerPrefs.SetInt("ChurrosCount", value); }
	}
	public static int ChurrosUnlocked
	{
		get { return PlayerPrefs.GetInt("ChurrosUnlocked", 0); }
		set { PlayerPrefs.SetInt("ChurrosUnlocked", value); }
	}
	public static int CookiesCount
	{
		get { return PlayerPrefs.GetInt("CookiesCount", 0); }
		set { PlayerPrefs.SetInt("CookiesCount", value); }
	}
	public static int CookiesUnlocked
	{
		get { return PlayerPrefs.GetInt("CookiesUnlocked", 0); }
		set { PlayerPrefs.SetInt("CookiesUnlocked", value); }
	}
	public static int CornUnlocked
	{
		get { return PlayerPrefs.GetInt("CornUnlocked", 0); }
		set { PlayerPrefs.SetInt("CornUnlocked", value); }
	}
	public static int CrystalizedFlowerUnlock
	{
		get { return PlayerPrefs.GetInt("CrystalizedFlowerUnlock", 0); }
		set { PlayerPrefs.SetInt("CrystalizedFlowerUnlock", value); }
	}
	public static int CupCakeCount
	{
		get { return PlayerPrefs.GetInt("CupCakeCount", 0); }
		set { PlayerPrefs.SetInt("CupCakeCount", value); }
	}
	public static int CupCakeUnlocked
	{
		get { return PlayerPrefs.GetInt("CupCakeUnlocked", 0); }
		set { PlayerPrefs.SetInt("CupCakeUnlocked", value); }
	}
	public static int DonutUnlocked
	{
		get { return PlayerPrefs.GetInt("DonutUnlocked", 0); }
		set { PlayerPrefs.SetInt("DonutUnlocked", value); }
	}
	public static int DumplingUnlocked
	{
		get { return PlayerPrefs.GetInt("DumplingUnlocked", 0); }
		set { PlayerPrefs.SetInt("DumplingUnlocked", value); }
	}
	public static int FishAndChipsCherryTratCount
	{
		get { return PlayerPrefs.GetInt("FishAndChipsCherryTratCount", 0); }
		set { PlayerPrefs.SetInt("FishAndChipsCherryTratCount", value); }
	}
	public static int FishAndChipsCherryTratUnlock
	{
		get { return PlayerPrefs.GetInt("FishAndChipsCherryTratUnlock", 0); }
		set { PlayerPrefs.SetInt("FishAndChipsCherryTratUnlock", value); }
	}
	public static int FishAndChipsCrumpetUnlock
	{
		get { return PlayerPrefs.GetInt("FishAndChipsCrumpetUnlock", 0); }
		set { PlayerPrefs.SetInt("FishAndChipsCrumpetUnlock", value); }
	}
	public static int FishAndChipsFoodWarmerUnlock
	{
		get { return PlayerPrefs.GetInt("FishAndChipsFoodWarmerUnlock", 0); }
		set { PlayerPrefs.SetInt("FishAndChipsFoodWarmerUnlock", value); }
	}
	public static int FishAndChipsHandCutChipsUnlock
	{
		get { return PlayerPrefs.GetInt("FishAndChipsHandCutChipsUnlock", 0); }
		set { PlayerPrefs.SetInt("FishAndChipsHandCutChipsUnlock", value); }
	}
	public static int FishAndChipsMushyBeansUnlock
	{
		get { return PlayerPrefs.GetInt("FishAndChipsMushyBeansUnlock", 0); }
		set { PlayerPrefs.SetInt("FishAndChipsMushyBeansUnlock", value); }
	}
	public static int FishAndChipsMustardUnlock
	{
		get { return PlayerPrefs.GetInt("FishAndChipsMustardUnlock", 0); }
		set { PlayerPrefs.SetInt("FishAndChipsMustardUnlock", value); }
	}
	public static int FishUnlocked
	{
		get { return PlayerPrefs.GetInt("FishUnlocked", 0); }
		set { PlayerPrefs.SetInt("FishUnlocked", value); }
	}
	public static int ForestBerrySmoothieUnlock
	{
		get { return PlayerPrefs.GetInt("ForestBerrySmoothieUnlock", 0); }
		set { PlayerPrefs.SetInt("ForestBerrySmoothieUnlock", value); }
	}
	public static int fridgeUnlockedForIceCream
	{
		get { return PlayerPrefs.GetInt("fridgeUnlockedForIceCream", 0); }
		set { PlayerPrefs.SetInt("fridgeUnlockedForIceCream", value); }
	}
	public static int GrilledSpaceCrabUnlocked
	{
		get { return PlayerPrefs.GetInt("GrilledSpaceCrabUnlocked", 0); }
		set { PlayerPrefs.SetInt("GrilledSpaceCrabUnlocked", value); }
	}
	public static int IceCreanUnlock
	{
		get { return PlayerPrefs.GetInt("IceCreanUnlock", 0); }
		set { PlayerPrefs.SetInt("IceCreanUnlock", value); }
	}
	public static int Ingredient2Unlocked
	{
		get { return PlayerPrefs.GetInt("Ingredient2Unlocked", 0); }
		set { PlayerPrefs.SetInt("Ingredient2Unlocked", value); }
	}
	public static int Ingredient3Unlocked
	{
		get { return PlayerPrefs.GetInt("Ingredient3Unlocked", 0); }
		set { PlayerPrefs.SetInt("Ingredient3Unlocked", value); }
	}
	public static bool isAppetizerUnlocked
	{
		// This region also holds bool flags, stored through PlayerPrefsX. They must be read
		// through the same bool property, not as ints.
		get { return PlayerPrefsX.GetBool("isAppetizerUnlocked", false); }
		set { PlayerPrefsX.SetBool("isAppetizerUnlocked", value); }
	}
	public static bool isBakeryWaffleUnlocked
	{
		get { return PlayerPrefsX.GetBool("isBakeryWaffleUnlocked", false); }
		set { PlayerPrefsX.SetBool("isBakeryWaffleUnlocked", value); }
	}
	public static bool isBasilUnlocked
	{
		get { return PlayerPrefsX.GetBool("isBasilUnlocked", false); }
		set { PlayerPrefsX.SetBool("isBasilUnlocked", value); }
	}
	public static bool isChickenWingsUnlockedPizzaStreet
	{
		get { return PlayerPrefsX.GetBool("isChickenWingsUnlockedPizzaStreet", false); }
		set { PlayerPrefsX.SetBool("isChickenWingsUnlockedPizzaStreet", value); }
	}
	public static bool isFoodWarmerUnlocked
	{
		get { return PlayerPrefsX.GetBool("isFoodWarmerUnlocked", false); }
		set { PlayerPrefsX.SetBool("isFoodWarmerUnlocked", value); }
	}
	public static int IsSpecialItem_1_Unlocked
	{
		// Int marker with default 0 despite the "Is" prefix.
		get { return PlayerPrefs.GetInt("IsSpecialItem_1_Unlocked", 0); }
		set { PlayerPrefs.SetInt("IsSpecialItem_1_Unlocked", value); }
	}
	public static int IsSpecialItem_2_Unlocked
	{
		get { return PlayerPrefs.GetInt("IsSpecialItem_2_Unlocked", 0); }
		set { PlayerPrefs.SetInt("IsSpecialItem_2_Unlocked", value); }
	}
	public static int IsTapasBechamelSauceUnlock
	{
		get { return PlayerPrefs.GetInt("IsTapasBechamelSauceUnlock", 0); }
		set { PlayerPrefs.SetInt("IsTapasBechamelSauceUnlock", value); }
	}
	public static int IsTapasChilliAioliUnlock
	{
		get { return PlayerPrefs.GetInt("IsTapasChilliAioliUnlock", 0); }
		set { PlayerPrefs.SetInt("IsTapasChilliAioliUnlock", value); }
	}
	public static int IsTapasChorizoUnlock
	{
		get { return PlayerPrefs.GetInt("IsTapasChorizoUnlock", 0); }
		set { PlayerPrefs.SetInt("IsTapasChorizoUnlock", value); }
	}
	public static int IsTapasCroquetteUnlock
	{
		get { return PlayerPrefs.GetInt("IsTapasCroquetteUnlock", 0); }
		set { PlayerPrefs.SetInt("IsTapasCroquetteUnlock", value); }
	}
	public static bool isTapasFoodWormerUnlocked
	{
		// A bool flag among the int Tapas markers.
		get { return PlayerPrefsX.GetBool("isTapasFoodWormerUnlocked", false); }
		set { PlayerPrefsX.SetBool("isTapasFoodWormerUnlocked", value); }
	}
	public static int IsTapasLemonSliceUnlock
	{
		get { return PlayerPrefs.GetInt("IsTapasLemonSliceUnlock", 0); }
		set { PlayerPrefs.SetInt("IsTapasLemonSliceUnlock", value); }
	}
	public static int IsTapasPadronPepperUnlock
	{
		get { return PlayerPrefs.GetInt("IsTapasPadronPepperUnlock", 0); }
		set { PlayerPrefs.SetInt("IsTapasPadronPepperUnlock", value); }
	}
	public static int IsTapasPineappleFrescaUnlock
	{
		get { return PlayerPrefs.GetInt("IsTapasPineappleFrescaUnlock", 0); }
		set { PlayerPrefs.SetInt("IsTapasPineappleFrescaUnlock", value); }
	}
	public static int IsTapasTamarindFrescaUnlock
	{
		get { return PlayerPrefs.GetInt("IsTapasTamarindFrescaUnlock", 0); }
		set { PlayerPrefs.SetInt("IsTapasTamarindFrescaUnlock", value); }
	}
	public static int IsTapasTresLechesCakeUnlock
	{
		get { return PlayerPrefs.GetInt("IsTapasTresLechesCakeUnlock", 0); }
		set { PlayerPrefs.SetInt("IsTapasTresLechesCakeUnlock", value); }
	}
	public static int IsTapasWatermelonFrescaUnlock
	{
		get { return PlayerPrefs.GetInt("IsTapasWatermelonFrescaUnlock", 0); }
		set { PlayerPrefs.SetInt("IsTapasWatermelonFrescaUnlock", value); }
	}
	public static int MatchaIcecreamUnlock
	{
		get { return PlayerPrefs.GetInt("MatchaIcecreamUnlock", 0); }
		set { PlayerPrefs.SetInt("MatchaIcecreamUnlock", value); }
	}
	public static int PancakeUnlocked
	{
		get { return PlayerPrefs.GetInt("PancakeUnlocked", 0); }
		set { PlayerPrefs.SetInt("PancakeUnlocked", value); }
	}
	public static int PizzaBaseSquareUnlocked
	{
		get { return PlayerPrefs.GetInt("PizzaBaseSquareUnlocked", 0); }
		set { PlayerPrefs.SetInt("PizzaBaseSquareUnlocked", value); }
	}
	public static int PizzaBaseTriangleUnlocked
	{
		get { return PlayerPrefs.GetInt("PizzaBaseTriangleUnlocked", 0); }
		set { PlayerPrefs.SetInt("PizzaBaseTriangleUnlocked", value); }
	}
	public static int PizzaJalapenoUnlocked
	{
		get { return PlayerPrefs.GetInt("PizzaJalapenoUnlocked", 0); }
		set { PlayerPrefs.SetInt("PizzaJalapenoUnlocked", value); }
	}
	public static int PizzaOliveUnlocked
	{
		get { return PlayerPrefs.GetInt("PizzaOliveUnlocked", 0); }
		set { PlayerPrefs.SetInt("PizzaOliveUnlocked", value); }
	}
	public static int PizzaPepperoniUnlocked
	{
		get { return PlayerPrefs.GetInt("PizzaPepperoniUnlocked", 0); }
		set { PlayerPrefs.SetInt("PizzaPepperoniUnlocked", value); }
	}
	public static int RamenBoiledEggUnlock
	{
		get { return PlayerPrefs.GetInt("RamenBoiledEggUnlock", 0); }
		set { PlayerPrefs.SetInt("RamenBoiledEggUnlock", value); }
	}
	public static int RamenChocolatesticksUnlock
	{
		get { return PlayerPrefs.GetInt("RamenChocolatesticksUnlock", 0); }
		set { PlayerPrefs.SetInt("RamenChocolatesticksUnlock", value); }
	}
	public static int RamenGyozaUnlock
	{
		get { return PlayerPrefs.GetInt("RamenGyozaUnlock", 0); }
		set { PlayerPrefs.SetInt("RamenGyozaUnlock", value); }
	}
	public static int RamenJapaneseFanUnlock
	{
		get { return PlayerPrefs.GetInt("RamenJapaneseFanUnlock", 0); }
		set { PlayerPrefs.SetInt("RamenJapaneseFanUnlock", value); }
	}
	public static int RamenKatsuUnlock
	{
		get { return PlayerPrefs.GetInt("RamenKatsuUnlock", 0); }
		set { PlayerPrefs.SetInt("RamenKatsuUnlock", value); }
	}
	public static int RamenKitsuneMaskUnlock
	{
		get { return PlayerPrefs.GetInt("RamenKitsuneMaskUnlock", 0); }
		set { PlayerPrefs.SetInt("RamenKitsuneMaskUnlock", value); }
	}
	public static int RamenKombuchaTeaUnlock
	{
		get { return PlayerPrefs.GetInt("RamenKombuchaTeaUnlock", 0); }
		set { PlayerPrefs.SetInt("RamenKombuchaTeaUnlock", value); }
	}
	public static int RamenMochiCount
	{
		get { return PlayerPrefs.GetInt("RamenMochiCount", 0); }
		set { PlayerPrefs.SetInt("RamenMochiCount", value); }
	}
	public static int RamenMochiUnlock
	{
		get { return PlayerPrefs.GetInt("RamenMochiUnlock", 0); }
		set { PlayerPrefs.SetInt("RamenMochiUnlock", value); }
	}
	public static int RamenNoriUnlock
	{
		get { return PlayerPrefs.GetInt("RamenNoriUnlock", 0); }
		set { PlayerPrefs.SetInt("RamenNoriUnlock", value); }
	}
	public static int RamenSoySauceUnlock
	{
		get { return PlayerPrefs.GetInt("RamenSoySauceUnlock", 0); }
		set { PlayerPrefs.SetInt("RamenSoySauceUnlock", value); }
	}
	public static int RamenTakoyakiUnlock
	{
		get { return PlayerPrefs.GetInt("RamenTakoyakiUnlock", 0); }
		set { PlayerPrefs.SetInt("RamenTakoyakiUnlock", value); }
	}
	public static int RiceUnlocked
	{
		get { return PlayerPrefs.GetInt("RiceUnlocked", 0); }
		set { PlayerPrefs.SetInt("RiceUnlocked", value); }
	}
	public static int RoseSmoothieUnlock
	{
		get { return PlayerPrefs.GetInt("RoseSmoothieUnlock", 0); }
		set { PlayerPrefs.SetInt("RoseSmoothieUnlock", value); }
	}
	public static int SandwichAvocadoUnlocked
	{
		get { return PlayerPrefs.GetInt("SandwichAvocadoUnlocked", 0); }
		set { PlayerPrefs.SetInt("SandwichAvocadoUnlocked", value); }
	}
	public static int SandwichHamUnlocked
	{
		get { return PlayerPrefs.GetInt("SandwichHamUnlocked", 0); }
		set { PlayerPrefs.SetInt("SandwichHamUnlocked", value); }
	}
	public static int SandwichLettuceUnlocked
	{
		get { return PlayerPrefs.GetInt("SandwichLettuceUnlocked", 0); }
		set { PlayerPrefs.SetInt("SandwichLettuceUnlocked", value); }
	}
	public static int SandwichOnionUnlocked
	{
		get { return PlayerPrefs.GetInt("SandwichOnionUnlocked", 0); }
		set { PlayerPrefs.SetInt("SandwichOnionUnlocked", value); }
	}
	public static int SandwichTomatoUnlocked
	{
		get { return PlayerPrefs.GetInt("SandwichTomatoUnlocked", 0); }
		set { PlayerPrefs.SetInt("SandwichTomatoUnlocked", value); }
	}
	public static int SausageUnlocked
	{
		get { return PlayerPrefs.GetInt("SausageUnlocked", 0); }
		set { PlayerPrefs.SetInt("SausageUnlocked", value); }
	}
	public static int SessionCount
	{
		// Persisted session counter with default 0. Incrementing it costs one read and one write.
		get { return PlayerPrefs.GetInt("SessionCount", 0); }
		set { PlayerPrefs.SetInt("SessionCount", value); }
	}
	public static int SI_2_Count
	{
		// Persisted count, default 0.
		get { return PlayerPrefs.GetInt("SI_2_Count", 0); }
		set { PlayerPrefs.SetInt("SI_2_Count", value); }
	}
	public static int SideBeverage2Unlocked
	{
		get { return PlayerPrefs.GetInt("SideBeverage2Unlocked", 0); }
		set { PlayerPrefs.SetInt("SideBeverage2Unlocked", value); }
	}
	public static int SoupUnlocked
	{
		get { return PlayerPrefs.GetInt("SoupUnlocked", 0); }
		set { PlayerPrefs.SetInt("SoupUnlocked", value); }
	}
	public static int SoyGravy
	{
		// The key is the bare name, with no Unlock suffix.
		get { return PlayerPrefs.GetInt("SoyGravy", 0); }
		set { PlayerPrefs.SetInt("SoyGravy", value); }
	}
	public static int SpaceKababUnlocked
	{
		get { return PlayerPrefs.GetInt("SpaceKababUnlocked", 0); }
		set { PlayerPrefs.SetInt("SpaceKababUnlocked", value); }
	}
	public static int SpearmintSmoothieUnlock
	{
		get { return PlayerPrefs.GetInt("SpearmintSmoothieUnlock", 0); }
		set { PlayerPrefs.SetInt("SpearmintSmoothieUnlock", value); }
	}
	public static int SteakUnlocked
	{
		get { return PlayerPrefs.GetInt("SteakUnlocked", 0); }
		set { PlayerPrefs.SetInt("SteakUnlocked", value); }
	}
	public static int StrawberryUnlock
	{
		get { return PlayerPrefs.GetInt("StrawberryUnlock", 0); }
		set { PlayerPrefs.SetInt("StrawberryUnlock", value); }
	}
	public static int TacoBowlMakerUnlocked
	{
		get { return PlayerPrefs.GetInt("TacoBowlMakerUnlocked", 0); }
		set { PlayerPrefs.SetInt("TacoBowlMakerUnlocked", value); }
	}
	public static int TacoCheeseUnlocked
	{
		get { return PlayerPrefs.GetInt("TacoCheeseUnlocked", 0); }
		set { PlayerPrefs.SetInt("TacoCheeseUnlocked", value); }
	}
	public static int TacoChipsMakerUnlocked
	{
		get { return PlayerPrefs.GetInt("TacoChipsMakerUnlocked", 0); }
		set { PlayerPrefs.SetInt("TacoChipsMakerUnlocked", value); }
	}
	public static int TacoEmpanadaOvenUnlocked
	{
		get { return PlayerPrefs.GetInt("TacoEmpanadaOvenUnlocked", 0); }
		set { PlayerPrefs.SetInt("TacoEmpanadaOvenUnlocked", value); }
	}
	public static int TacoEmpanadaUnlocked
	{
		get { return PlayerPrefs.GetInt("TacoEmpanadaUnlocked", 0); }
		set { PlayerPrefs.SetInt("TacoEmpanadaUnlocked", value); }
	}
	public static int TacoFlanCount
	{
		get { return PlayerPrefs.GetInt("TacoFlanCount", 0); }
		set { PlayerPrefs.SetInt("TacoFlanCount", value); }
	}
	public static int TacoFlanUnlocked
	{
		get { return PlayerPrefs.GetInt("TacoFlanUnlocked", 0); }
		set { PlayerPrefs.SetInt("TacoFlanUnlocked", value); }
	}
	public static int TacoGuacamoleUnlocked
	{
		get { return PlayerPrefs.GetInt("TacoGuacamoleUnlocked", 0); }
		set { PlayerPrefs.SetInt("TacoGuacamoleUnlocked", value); }
	}
	public static int TacoHardShellTacoMakerUnlocked
	{
		get { return PlayerPrefs.GetInt("TacoHardShellTacoMakerUnlocked", 0); }
		set { PlayerPrefs.SetInt("TacoHardShellTacoMakerUnlocked", value); }
	}
	public static int TacoMexicanaRiceMakerUnlocked
	{
		get { return PlayerPrefs.GetInt("TacoMexicanaRiceMakerUnlocked", 0); }
		set { PlayerPrefs.SetInt("TacoMexicanaRiceMakerUnlocked", value); }
	}
	public static int TacoMexicanRiceUnlocked
	{
		get { return PlayerPrefs.GetInt("TacoMexicanRiceUnlocked", 0); }
		set { PlayerPrefs.SetInt("TacoMexicanRiceUnlocked", value); }
	}
	public static int TacoPlainTortillaUnlocked
	{
		get { return PlayerPrefs.GetInt("TacoPlainTortillaUnlocked", 0); }
		set { PlayerPrefs.SetInt("TacoPlainTortillaUnlocked", value); }
	}
	public static int TacoRefriedBeansUnlocked
	{
		get { return PlayerPrefs.GetInt("TacoRefriedBeansUnlocked", 0); }
		set { PlayerPrefs.SetInt("TacoRefriedBeansUnlocked", value); }
	}
	public static int TacoSalsaUnlocked
	{
		get { return PlayerPrefs.GetInt("TacoSalsaUnlocked", 0); }
		set { PlayerPrefs.SetInt("TacoSalsaUnlocked", value); }
	}
	public static int TacoTableTopPlatesUnlocked
	{
		get { return PlayerPrefs.GetInt("TacoTableTopPlatesUnlocked", 0); }
		set { PlayerPrefs.SetInt("TacoTableTopPlatesUnlocked", value); }
	}
	public static int TapasTresLechesCakeCount
	{
		get { return PlayerPrefs.GetInt("TapasTresLechesCakeCount", 0); }
		set { PlayerPrefs.SetInt("TapasTresLechesCakeCount", value); }
	}
	public static int TessaractChurrosCount
	{
		get { return PlayerPrefs.GetInt("TessaractChurrosCount", 0); }
		set { PlayerPrefs.SetInt("TessaractChurrosCount", value); }
	}
	public static int TessaractChurrosUnlocked
	{
		get { return PlayerPrefs.GetInt("TessaractChurrosUnlocked", 0); }
		set { PlayerPrefs.SetInt("TessaractChurrosUnlocked", value); }
	}
	public static int ToffeePopcornUnlock
	{
		get { return PlayerPrefs.GetInt("ToffeePopcornUnlock", 0); }
		set { PlayerPrefs.SetInt("ToffeePopcornUnlock", value); }
	}
	public static int totalNumberOfItemsUnlocked
	{
		// A key of its own. Nothing here recomputes it from the individual unlock markers, so
		// callers must keep it in step.
		get { return PlayerPrefs.GetInt("totalNumberOfItemsUnlocked", 0); }
		set { PlayerPrefs.SetInt("totalNumberOfItemsUnlocked", value); }
	}
	public static int VanilaMilkShakeUnlock
	{
		get { return PlayerPrefs.GetInt("VanilaMilkShakeUnlock", 0); }
		set { PlayerPrefs.SetInt("VanilaMilkShakeUnlock", value); }
	}
	public static int WaferCigarUnlock
	{
		get { return PlayerPrefs.GetInt("WaferCigarUnlock", 0); }
		set { PlayerPrefs.SetInt("WaferCigarUnlock", value); }
	}
	public static int WaffleBlueBerrySyrupUnlock
	{
		get { return PlayerPrefs.GetInt("WaffleBlueBerrySyrupUnlock", 0); }
		set { PlayerPrefs.SetInt("WaffleBlueBerrySyrupUnlock", value); }
	}
	public static int WaffleDomePlateUnlocked
	{
		get { return PlayerPrefs.GetInt("WaffleDomePlateUnlocked", 0); }
		set { PlayerPrefs.SetInt("WaffleDomePlateUnlocked", value); }
	}
	public static int WaffleMapleSyrupUnlock
	{
		get { return PlayerPrefs.GetInt("WaffleMapleSyrupUnlock", 0); }
		set { PlayerPrefs.SetInt("WaffleMapleSyrupUnlock", value); }
	}
	public static int WaffleStrawberrySyrupUnlock
	{
		get { return PlayerPrefs.GetInt("WaffleStrawberrySyrupUnlock", 0); }
		set { PlayerPrefs.SetInt("WaffleStrawberrySyrupUnlock", value); }
	}
	public static int WhiteRiceWithChopStickUnlocked
	{
		get { return PlayerPrefs.GetInt("WhiteRiceWithChopStickUnlocked", 0); }
		set { PlayerPrefs.SetInt("WhiteRiceWithChopStickUnlocked", value); }
	}
	public static int WhiteSaucePastaUnlocked
	{
		get { return PlayerPrefs.GetInt("WhiteSaucePastaUnlocked", 0); }
		set { PlayerPrefs.SetInt("WhiteSaucePastaUnlocked", value); }
	}
	#endregion Item unlocks and stock

	#region Auto cookers
	public static bool isAutoCookerEnabledForAlpine
	{
		// Auto-cooker flags come in three independent families: enabled, purchased and unlocked.
		// Nothing here requires that an enabled cooker is also purchased or unlocked.
		get { return PlayerPrefsX.GetBool("isAutoCookerEnabledForAlpine", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerEnabledForAlpine", value); }
	}
	public static bool isAutoCookerEnabledForAsian
	{
		get { return PlayerPrefsX.GetBool("isAutoCookerEnabledForAsian", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerEnabledForAsian", value); }
	}
	public static bool isAutoCookerEnabledForBreakfast
	{
		get { return PlayerPrefsX.GetBool("isAutoCookerEnabledForBreakfast", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerEnabledForBreakfast", value); }
	}
	public static bool isAutoCookerEnabledForBubbleTea
	{
		get { return PlayerPrefsX.GetBool("isAutoCookerEnabledForBubbleTea", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerEnabledForBubbleTea", value); }
	}
	public static bool isAutoCookerEnabledForIceCream
	{
		get { return PlayerPrefsX.GetBool("isAutoCookerEnabledForIceCream", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerEnabledForIceCream", value); }
	}
	public static bool isAutoCookerEnabledForMaxicon
	{
		get { return PlayerPrefsX.GetBool("isAutoCookerEnabledForMaxicon", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerEnabledForMaxicon", value); }
	}
	public static bool isAutoCookerEnabledForPasta
	{
		get { return PlayerPrefsX.GetBool("isAutoCookerEnabledForPasta", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerEnabledForPasta", value); }
	}
	public static bool isAutoCookerEnabledForSpaceStreet
	{
		get { return PlayerPrefsX.GetBool("isAutoCookerEnabledForSpaceStreet", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerEnabledForSpaceStreet", value); }
	}
	public static bool IsAutoCookerEnabledForTacoStreet
	{
		// Capital "Is" in both name and key, while the matching purchase and unlock keys use
		// "ForTaco". The key string is what matters.
		get { return PlayerPrefsX.GetBool("IsAutoCookerEnabledForTacoStreet", false); }
		set { PlayerPrefsX.SetBool("IsAutoCookerEnabledForTacoStreet", value); }
	}
	public static bool isAutoCookerEnabledForTapas
	{
		get { return PlayerPrefsX.GetBool("isAutoCookerEnabledForTapas", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerEnabledForTapas", value); }
	}
	public static bool isAutoCookerPurchased
	{
		// A general purchase flag, kept apart from the per-street purchase flags that follow.
		get { return PlayerPrefsX.GetBool("isAutoCookerPurchased", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerPurchased", value); }
	}
	public static bool isAutoCookerPurchasedForAlpine
	{
		get { return PlayerPrefsX.GetBool("isAutoCookerPurchasedForAlpine", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerPurchasedForAlpine", value); }
	}
	public static bool isAutoCookerPurchasedForAsian
	{
		get { return PlayerPrefsX.GetBool("isAutoCookerPurchasedForAsian", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerPurchasedForAsian", value); }
	}
	public static bool isAutoCookerPurchasedForBreakFast
	{
		// The key spells "BreakFast", while the enabled flag uses "Breakfast". Keys are
		// case-sensitive strings, so the spelling must match exactly.
		get { return PlayerPrefsX.GetBool("isAutoCookerPurchasedForBreakFast", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerPurchasedForBreakFast", value); }
	}
	public static bool isAutoCookerPurchasedForBubbleTea
	{
		get { return PlayerPrefsX.GetBool("isAutoCookerPurchasedForBubbleTea", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerPurchasedForBubbleTea", value); }
	}
	public static bool isAutoCookerPurchasedForIceCream
	{
		get { return PlayerPrefsX.GetBool("isAutoCookerPurchasedForIceCream", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerPurchasedForIceCream", value); }
	}
	public static bool isAutoCookerPurchasedForMaxicon
	{
		get { return PlayerPrefsX.GetBool("isAutoCookerPurchasedForMaxicon", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerPurchasedForMaxicon", value); }
	}
	public static bool isAutoCookerPurchasedForSpaceStreet
	{
		get { return PlayerPrefsX.GetBool("isAutoCookerPurchasedForSpaceStreet", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerPurchasedForSpaceStreet", value); }
	}
	public static bool isAutoCookerPurchasedForTaco
	{
		get { return PlayerPrefsX.GetBool("isAutoCookerPurchasedForTaco", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerPurchasedForTaco", value); }
	}
	public static bool isAutoCookerPurchasedForTapas
	{
		get { return PlayerPrefsX.GetBool("isAutoCookerPurchasedForTapas", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerPurchasedForTapas", value); }
	}
	public static bool isAutoCookerPurchasedTimerEndBreakFast
	{
		// Timer-end flags exist only for these two streets in this class.
		get { return PlayerPrefsX.GetBool("isAutoCookerPurchasedTimerEndBreakFast", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerPurchasedTimerEndBreakFast", value); }
	}
	public static bool isAutoCookerPurchasedTimerEndIceCream
	{
		get { return PlayerPrefsX.GetBool("isAutoCookerPurchasedTimerEndIceCream", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerPurchasedTimerEndIceCream", value); }
	}
	public static bool isAutoCookerUnlockedForAlpine
	{
		get { return PlayerPrefsX.GetBool("isAutoCookerUnlockedForAlpine", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerUnlockedForAlpine", value); }
	}
	public static bool isAutoCookerUnlockedForAsian
	{
		get { return PlayerPrefsX.GetBool("isAutoCookerUnlockedForAsian", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerUnlockedForAsian", value); }
	}
	public static bool isAutoCookerUnlockedForBreakFast
	{
		get { return PlayerPrefsX.GetBool("isAutoCookerUnlockedForBreakFast", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerUnlockedForBreakFast", value); }
	}
	public static bool isAutoCookerUnlockedForBubbleTea
	{
		get { return PlayerPrefsX.GetBool("isAutoCookerUnlockedForBubbleTea", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerUnlockedForBubbleTea", value); }
	}
	public static bool isAutoCookerUnlockedForIceCream
	{
		get { return PlayerPrefsX.GetBool("isAutoCookerUnlockedForIceCream", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerUnlockedForIceCream", value); }
	}
	public static bool isAutoCookerUnlockedForMaxicon
	{
		get { return PlayerPrefsX.GetBool("isAutoCookerUnlockedForMaxicon", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerUnlockedForMaxicon", value); }
	}
	public static bool isAutoCookerUnlockedForPasta
	{
		get { return PlayerPrefsX.GetBool("isAutoCookerUnlockedForPasta", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerUnlockedForPasta", value); }
	}
	public static bool isAutoCookerUnlockedForSpaceStreet
	{
		get { return PlayerPrefsX.GetBool("isAutoCookerUnlockedForSpaceStreet", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerUnlockedForSpaceStreet", value); }
	}
	public static bool isAutoCookerUnlockedForTaco
	{
		get { return PlayerPrefsX.GetBool("isAutoCookerUnlockedForTaco", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerUnlockedForTaco", value); }
	}
	public static bool isAutoCookerUnlockedForTapas
	{
		get { return PlayerPrefsX.GetBool("isAutoCookerUnlockedForTapas", false); }
		set { PlayerPrefsX.SetBool("isAutoCookerUnlockedForTapas", value); }
	}
	public static bool isAutoOvenEnabledForBBQ
	{
		// Ovens for these streets use their own enabled, purchased and unlocked keys, separate
		// from the auto-cooker keys.
		get { return PlayerPrefsX.GetBool("isAutoOvenEnabledForBBQ", false); }
		set { PlayerPrefsX.SetBool("isAutoOvenEnabledForBBQ", value); }
	}
	public static bool isAutoOvenEnabledForRamen
	{
		get { return PlayerPrefsX.GetBool("isAutoOvenEnabledForRamen", false); }
		set { PlayerPrefsX.SetBool("isAutoOvenEnabledForRamen", value); }
	}
	public static bool isAutoOvenPurchasedForBBQ
	{
		get { return PlayerPrefsX.GetBool("isAutoOvenPurchasedForBBQ", false); }
		set { PlayerPrefsX.SetBool("isAutoOvenPurchasedForBBQ", value); }
	}
	public static bool isAutoOvenPurchasedForRamen
	{
		get { return PlayerPrefsX.GetBool("isAutoOvenPurchasedForRamen", false); }
		set { PlayerPrefsX.SetBool("isAutoOvenPurchasedForRamen", value); }
	}
	public static bool isAutoOvenUnlockedForBBQ
	{
		get { return PlayerPrefsX.GetBool("isAutoOvenUnlockedForBBQ", false); }
		set { PlayerPrefsX.SetBool("isAutoOvenUnlockedForBBQ", value); }
	}
	public static bool isAutoOvenUnlockedForRamenStreet
	{
		get { return PlayerPrefsX.GetBool("isAutoOvenUnlockedForRamenStreet", false); }
		set { PlayerPrefsX.SetBool("isAutoOvenUnlockedForRamenStreet", value); }
	}
	#endregion Auto cookers

	#region Onboarding
	public static bool isAchievementOnBoardingDone
	{
		// Onboarding flags default to false and are read again on every access, so a step stays
		// done across launches once stored.
		get { return PlayerPrefsX.GetBool("isAchievementOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isAchievementOnBoardingDone", value); }
	}
	public static bool IsAgreementPopUpShown
	{
		get { return PlayerPrefsX.GetBool("IsAgreementPopUpShown", false); }
		set { PlayerPrefsX.SetBool("IsAgreementPopUpShown", value); }
	}
	public static bool isBakerFirstOrderOnBoardingDone
	{
		get { return PlayerPrefsX.GetBool("isBakerFirstOrderOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isBakerFirstOrderOnBoardingDone", value); }
	}
	public static bool isBakerGlazeButterCakeOnBoardingDone
	{
		get { return PlayerPrefsX.GetBool("isBakerGlazeButterCakeOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isBakerGlazeButterCakeOnBoardingDone", value); }
	}
	public static bool isBasilUnlockedOnBoardingDone
	{
		get { return PlayerPrefsX.GetBool("isBasilUnlockedOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isBasilUnlockedOnBoardingDone", value); }
	}
	public static bool isBruschettaOnBoardingDone
	{
		get { return PlayerPrefsX.GetBool("isBruschettaOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isBruschettaOnBoardingDone", value); }
	}
	public static bool isCheeseCakeOnBoardingDone
	{
		get { return PlayerPrefsX.GetBool("isCheeseCakeOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isCheeseCakeOnBoardingDone", value); }
	}
	public static bool isCheeseUnlockedOnBoardingDone
	{
		get { return PlayerPrefsX.GetBool("isCheeseUnlockedOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isCheeseUnlockedOnBoardingDone", value); }
	}
	public static bool IsCityUnlockOnBoardingDone
	{
		get { return PlayerPrefsX.GetBool("IsCityUnlockOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("IsCityUnlockOnBoardingDone", value); }
	}
	public static bool isCollectAllCoinsOnBoardingDone
	{
		get { return PlayerPrefsX.GetBool("isCollectAllCoinsOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isCollectAllCoinsOnBoardingDone", value); }
	}
	public static bool isCornDogOnBoardingDone
	{
		get { return PlayerPrefsX.GetBool("isCornDogOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isCornDogOnBoardingDone", value); }
	}
	public static bool isCruiseRoyaleOnBoardingDone
	{
		get { return PlayerPrefsX.GetBool("isCruiseRoyaleOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isCruiseRoyaleOnBoardingDone", value); }
	}
	public static bool isExteriorUpgradeOnBoardingDone
	{
		get { return PlayerPrefsX.GetBool("isExteriorUpgradeOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isExteriorUpgradeOnBoardingDone", value); }
	}
	public static bool IsFTUE021_SecondLevelStart
	{
		// Flags for individual first-time-user steps. Each is one independent key.
		get { return PlayerPrefsX.GetBool("IsFTUE021_SecondLevelStart", false); }
		set { PlayerPrefsX.SetBool("IsFTUE021_SecondLevelStart", value); }
	}
	public static bool IsFTUE028_WhiteSaucePastaFTUEDone
	{
		get { return PlayerPrefsX.GetBool("IsFTUE028_WhiteSaucePastaFTUEDone", false); }
		set { PlayerPrefsX.SetBool("IsFTUE028_WhiteSaucePastaFTUEDone", value); }
	}
	public static bool IsFTUE029_L2_FTUETapOnPizzaBase_Done
	{
		get { return PlayerPrefsX.GetBool("IsFTUE029_L2_FTUETapOnPizzaBase_Done", false); }
		set { PlayerPrefsX.SetBool("IsFTUE029_L2_FTUETapOnPizzaBase_Done", value); }
	}
	public static bool IsFTUE055_L2_FTUEPizzaServeToCustomer3_Done
	{
		get { return PlayerPrefsX.GetBool("IsFTUE055_L2_FTUEPizzaServeToCustomer3_Done", false); }
		set { PlayerPrefsX.SetBool("IsFTUE055_L2_FTUEPizzaServeToCustomer3_Done", value); }
	}
	public static bool IsGlazeUnlockingOnBoardingDone
	{
		get { return PlayerPrefsX.GetBool("IsGlazeUnlockingOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("IsGlazeUnlockingOnBoardingDone", value); }
	}
	public static bool isGrilledCornOnBoardingDone
	{
		get { return PlayerPrefsX.GetBool("isGrilledCornOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isGrilledCornOnBoardingDone", value); }
	}
	public static bool IsIceCreamStreetFridgeOnboardingDone
	{
		get { return PlayerPrefsX.GetBool("IsIceCreamStreetFridgeOnboardingDone", false); }
		set { PlayerPrefsX.SetBool("IsIceCreamStreetFridgeOnboardingDone", value); }
	}
	public static bool isLetsStartCookingOnBoardingDone
	{
		get { return PlayerPrefsX.GetBool("isLetsStartCookingOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isLetsStartCookingOnBoardingDone", value); }
	}
	public static bool IsLevel1_IceCreamStreetOnboardinDone
	{
		get { return PlayerPrefsX.GetBool("IsLevel1_IceCreamStreetOnboardinDone", false); }
		set { PlayerPrefsX.SetBool("IsLevel1_IceCreamStreetOnboardinDone", value); }
	}
	public static bool isLevel_15_OnboardingInWaffleStreetDone
	{
		// Waffle street level onboarding flags. Each level number has its own key.
		get { return PlayerPrefsX.GetBool("isLevel_15_OnboardingInWaffleStreetDone", false); }
		set { PlayerPrefsX.SetBool("isLevel_15_OnboardingInWaffleStreetDone", value); }
	}
	public static bool Islevel_18_BubbleteaOnboardingDone
	{
		get { return PlayerPrefsX.GetBool("Islevel_18_BubbleteaOnboardingDone", false); }
		set { PlayerPrefsX.SetBool("Islevel_18_BubbleteaOnboardingDone", value); }
	}
	public static bool Islevel_1_BubbleteaOnboardingDone
	{
		get { return PlayerPrefsX.GetBool("Islevel_1_BubbleteaOnboardingDone", false); }
		set { PlayerPrefsX.SetBool("Islevel_1_BubbleteaOnboardingDone", value); }
	}
	public static bool Islevel_1_FishAndOnboardingDone
	{
		get { return PlayerPrefsX.GetBool("Islevel_1_FishAndOnboardingDone", false); }
		set { PlayerPrefsX.SetBool("Islevel_1_FishAndOnboardingDone", value); }
	}
	public static bool isLevel_1_OnboardingInWaffleStreetDone
	{
		get { return PlayerPrefsX.GetBool("isLevel_1_OnboardingInWaffleStreetDone", false); }
		set { PlayerPrefsX.SetBool("isLevel_1_OnboardingInWaffleStreetDone", value); }
	}
	public static bool isLevel_25_OnboardingInWaffleStreetDone
	{
		get { return PlayerPrefsX.GetBool("isLevel_25_OnboardingInWaffleStreetDone", false); }
		set { PlayerPrefsX.SetBool("isLevel_25_OnboardingInWaffleStreetDone", value); }
	}
	public static bool isLevel_5_OnboardingInWaffleStreetDone
	{
		get { return PlayerPrefsX.GetBool("isLevel_5_OnboardingInWaffleStreetDone", false); }
		set { PlayerPrefsX.SetBool("isLevel_5_OnboardingInWaffleStreetDone", value); }
	}
	public static bool isMacNCheeseOnBoardingDone
	{
		get { return PlayerPrefsX.GetBool("isMacNCheeseOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isMacNCheeseOnBoardingDone", value); }
	}
	public static bool isMashPotatoOnBoardingDone
	{
		get { return PlayerPrefsX.GetBool("isMashPotatoOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isMashPotatoOnBoardingDone", value); }
	}
	public static bool IsMeringueForGarnishingOnBoardingDone
	{
		get { return PlayerPrefsX.GetBool("IsMeringueForGarnishingOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("IsMeringueForGarnishingOnBoardingDone", value); }
	}
	public static bool isMissionOnBoardingDone
	{
		get { return PlayerPrefsX.GetBool("isMissionOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isMissionOnBoardingDone", value); }
	}
	public static bool isOlivesUnlockedOnBoardingDone
	{
		get { return PlayerPrefsX.GetBool("isOlivesUnlockedOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isOlivesUnlockedOnBoardingDone", value); }
	}
	public static bool isPeachTeaOnBoardingDone
	{
		get { return PlayerPrefsX.GetBool("isPeachTeaOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isPeachTeaOnBoardingDone", value); }
	}
	public static bool isPizzaBakeWithOliveOnBoardingDone
	{
		get { return PlayerPrefsX.GetBool("isPizzaBakeWithOliveOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isPizzaBakeWithOliveOnBoardingDone", value); }
	}
	public static bool isPizzaFirstOrderOnBoardingDone
	{
		get { return PlayerPrefsX.GetBool("isPizzaFirstOrderOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isPizzaFirstOrderOnBoardingDone", value); }
	}
	public static bool isRamenStreetLevel11OnBoardingDone
	{
		// Ramen street level flags, one key per level mentioned.
		get { return PlayerPrefsX.GetBool("isRamenStreetLevel11OnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isRamenStreetLevel11OnBoardingDone", value); }
	}
	public static bool isRamenStreetLevel1OnBoardingDone
	{
		get { return PlayerPrefsX.GetBool("isRamenStreetLevel1OnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isRamenStreetLevel1OnBoardingDone", value); }
	}
	public static bool isRamenStreetLevel27OnBoardingDone
	{
		get { return PlayerPrefsX.GetBool("isRamenStreetLevel27OnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isRamenStreetLevel27OnBoardingDone", value); }
	}
	public static bool isRamenStreetLevel3OnBoardingDone
	{
		get { return PlayerPrefsX.GetBool("isRamenStreetLevel3OnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isRamenStreetLevel3OnBoardingDone", value); }
	}
	public static bool IsSpaceStreetGamePlayBoardingDone
	{
		get { return PlayerPrefsX.GetBool("IsSpaceStreetGamePlayBoardingDone", false); }
		set { PlayerPrefsX.SetBool("IsSpaceStreetGamePlayBoardingDone", value); }
	}
	public static bool IsSpaceStreetLevelResultBoardingDone
	{
		get { return PlayerPrefsX.GetBool("IsSpaceStreetLevelResultBoardingDone", false); }
		set { PlayerPrefsX.SetBool("IsSpaceStreetLevelResultBoardingDone", value); }
	}
	public static bool IsSpaceStreetTripOnBoardingDone
	{
		get { return PlayerPrefsX.GetBool("IsSpaceStreetTripOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("IsSpaceStreetTripOnBoardingDone", value); }
	}
	public static bool isStatEarningInfoOnBoardingDone
	{
		get { return PlayerPrefsX.GetBool("isStatEarningInfoOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isStatEarningInfoOnBoardingDone", value); }
	}
	public static bool isStatUpgradeInfoOnBoardingDone
	{
		get { return PlayerPrefsX.GetBool("isStatUpgradeInfoOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isStatUpgradeInfoOnBoardingDone", value); }
	}
	public static bool isTacoStreetLevel14MexicanRiceOnBoardingDone
	{
		get { return PlayerPrefsX.GetBool("isTacoStreetLevel14MexicanRiceOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isTacoStreetLevel14MexicanRiceOnBoardingDone", value); }
	}
	public static bool isTacoStreetLevel1ChipsOnBoardingDone
	{
		get { return PlayerPrefsX.GetBool("isTacoStreetLevel1ChipsOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isTacoStreetLevel1ChipsOnBoardingDone", value); }
	}
	public static bool isTacoStreetLevel1TacoOnBoardingDone
	{
		get { return PlayerPrefsX.GetBool("isTacoStreetLevel1TacoOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isTacoStreetLevel1TacoOnBoardingDone", value); }
	}
	public static bool isUpgradeScreenOnBoardingDone
	{
		get { return PlayerPrefsX.GetBool("isUpgradeScreenOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isUpgradeScreenOnBoardingDone", value); }
	}
	public static bool isWelcomingOnBoardingDone
	{
		get { return PlayerPrefsX.GetBool("isWelcomingOnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("isWelcomingOnBoardingDone", value); }
	}
	public static bool Slot_FtueSlotMachineUnlockPopUpShown
	{
		get { return PlayerPrefsX.GetBool("Slot_FtueSlotMachineUnlockPopUpShown", false); }
		set { PlayerPrefsX.SetBool("Slot_FtueSlotMachineUnlockPopUpShown", value); }
	}
	public static bool tacoLevel18OnBoardingDone
	{
		get { return PlayerPrefsX.GetBool("tacoLevel18OnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("tacoLevel18OnBoardingDone", value); }
	}
	public static bool tacoLevel7OnBoardingDone
	{
		get { return PlayerPrefsX.GetBool("tacoLevel7OnBoardingDone", false); }
		set { PlayerPrefsX.SetBool("tacoLevel7OnBoardingDone", value); }
	}
	public static bool TeachBratwurstDone
	{
		get { return PlayerPrefsX.GetBool("TeachBratwurstDone", false); }
		set { PlayerPrefsX.SetBool("TeachBratwurstDone", value); }
	}
	public static bool TeachRostiDone
	{
		get { return PlayerPrefsX.GetBool("TeachRostiDone", false); }
		set { PlayerPrefsX.SetBool("TeachRostiDone", value); }
	}
	#endregion Onboarding

	#region Progress counters
	public static int noOfAnyLevelClearedWithoutLosingCustomer
	{
		// Progress counters default to 0 and store the value as given. An increment is a GetInt
		// followed by a SetInt, and nothing here guards against overflow or negative values.
		get { return PlayerPrefs.GetInt("noOfAnyLevelClearedWithoutLosingCustomer", 0); }
		set { PlayerPrefs.SetInt("noOfAnyLevelClearedWithoutLosingCustomer", value); }
	}
	public static int NoOfBBQPorkChopServed
	{
		get { return PlayerPrefs.GetInt("NoOfBBQPorkChopServed", 0); }
		set { PlayerPrefs.SetInt("NoOfBBQPorkChopServed", value); }
	}
	public static int NoOfBowlTacoserved
	{
		get { return PlayerPrefs.GetInt("NoOfBowlTacoserved", 0); }
		set { PlayerPrefs.SetInt("NoOfBowlTacoserved", value); }
	}
	public static int NoOfBreakfastIngredientsServed
	{
		get { return PlayerPrefs.GetInt("NoOfBreakfastIngredientsServed", 0); }
		set { PlayerPrefs.SetInt("NoOfBreakfastIngredientsServed", value); }
	}
	public static int NoOfBreakfastPanCakeServed
	{
		get { return PlayerPrefs.GetInt("NoOfBreakfastPanCakeServed", 0); }
		set { PlayerPrefs.SetInt("NoOfBreakfastPanCakeServed", value); }
	}
	public static int noOfCakeServedWithCherry
	{
		get { return PlayerPrefs.GetInt("noOfCakeServedWithCherry", 0); }
		set { PlayerPrefs.SetInt("noOfCakeServedWithCherry", value); }
	}
	public static int NoOfCherryTartServed
	{
		get { return PlayerPrefs.GetInt("NoOfCherryTartServed", 0); }
		set { PlayerPrefs.SetInt("NoOfCherryTartServed", value); }
	}
	public static int NoOfCodServed
	{
		get { return PlayerPrefs.GetInt("NoOfCodServed", 0); }
		set { PlayerPrefs.SetInt("NoOfCodServed", value); }
	}
	public static int noOfCookiesServed
	{
		get { return PlayerPrefs.GetInt("noOfCookiesServed", 0); }
		set { PlayerPrefs.SetInt("noOfCookiesServed", value); }
	}
	public static int NoOfCornPancakeServed
	{
		get { return PlayerPrefs.GetInt("NoOfCornPancakeServed", 0); }
		set { PlayerPrefs.SetInt("NoOfCornPancakeServed", value); }
	}
	public static int NoOfCrumpetServed
	{
		get { return PlayerPrefs.GetInt("NoOfCrumpetServed", 0); }
		set { PlayerPrefs.SetInt("NoOfCrumpetServed", value); }
	}
	public static int NoOfCucumberFrescaServed
	{
		get { return PlayerPrefs.GetInt("NoOfCucumberFrescaServed", 0); }
		set { PlayerPrefs.SetInt("NoOfCucumberFrescaServed", value); }
	}
	public static int noOfCustomerServedWearingGlasses
	{
		get { return PlayerPrefs.GetInt("noOfCustomerServedWearingGlasses", 0); }
		set { PlayerPrefs.SetInt("noOfCustomerServedWearingGlasses", value); }
	}
	public static int NoOfCustomersServedInBreakfast
	{
		get { return PlayerPrefs.GetInt("NoOfCustomersServedInBreakfast", 0); }
		set { PlayerPrefs.SetInt("NoOfCustomersServedInBreakfast", value); }
	}
	public static int noOfDaysPlayerPlayed
	{
		// Persisted day counter; only callers decide when it advances.
		get { return PlayerPrefs.GetInt("noOfDaysPlayerPlayed", 0); }
		set { PlayerPrefs.SetInt("noOfDaysPlayerPlayed", value); }
	}
	public static int noOfInvitesUsed
	{
		get { return PlayerPrefs.GetInt("noOfInvitesUsed", 0); }
		set { PlayerPrefs.SetInt("noOfInvitesUsed", value); }
	}
	public static int noOfLevelClearedWithoutBurningDishInARow
	{
		get { return PlayerPrefs.GetInt("noOfLevelClearedWithoutBurningDishInARow", 0); }
		set { PlayerPrefs.SetInt("noOfLevelClearedWithoutBurningDishInARow", value); }
	}
	public static int noOfLevelsClearedWithoutLosingCustomerConsecutively
	{
		get { return PlayerPrefs.GetInt("noOfLevelsClearedWithoutLosingCustomerConsecutively", 0); }
		set { PlayerPrefs.SetInt("noOfLevelsClearedWithoutLosingCustomerConsecutively", value); }
	}
	public static int noOfLevelsClearedWithoutLosingCustomerConsecutivelyBBQ
	{
		get { return PlayerPrefs.GetInt("noOfLevelsClearedWithoutLosingCustomerConsecutivelyBBQ", 0); }
		set { PlayerPrefs.SetInt("noOfLevelsClearedWithoutLosingCustomerConsecutivelyBBQ", value); }
	}
	public static int noOfLevelsClearedWithoutLosingCustomerConsecutivelyRamenStreet
	{
		get { return PlayerPrefs.GetInt("noOfLevelsClearedWithoutLosingCustomerConsecutivelyRamenStreet", 0); }
		set { PlayerPrefs.SetInt("noOfLevelsClearedWithoutLosingCustomerConsecutivelyRamenStreet", value); }
	}
	public static int noOfLevelsClearedWithoutLosingCustomerConsecutivelyTacoStreet
	{
		get { return PlayerPrefs.GetInt("noOfLevelsClearedWithoutLosingCustomerConsecutivelyTacoStreet", 0); }
		set { PlayerPrefs.SetInt("noOfLevelsClearedWithoutLosingCustomerConsecutivelyTacoStreet", value); }
	}
	public static int noOfLevelsClearedWithoutLosingCustomerTapas
	{
		get { return PlayerPrefs.GetInt("noOfLevelsClearedWithoutLosingCustomerTapas", 0); }
		set { PlayerPrefs.SetInt("noOfLevelsClearedWithoutLosingCustomerTapas", value); }
	}
	public static int NoOfMainDishesServedInSandwichStreet
	{
		get { return PlayerPrefs.GetInt("NoOfMainDishesServedInSandwichStreet", 0); }
		set { PlayerPrefs.SetInt("NoOfMainDishesServedInSandwichStreet", value); }
	}
	public static int noOfPartyBusFunded
	{
		get { return PlayerPrefs.GetInt("noOfPartyBusFunded", 0); }
		set { PlayerPrefs.SetInt("noOfPartyBusFunded", value); }
	}
	public static int noOfPartyBusRewared
	{
		get { return PlayerPrefs.GetInt("noOfPartyBusRewared", 0); }
		set { PlayerPrefs.SetInt("noOfPartyBusRewared", value); }
	}
	public static int noOfPurchasesDone
	{
		// The persisted purchase count, unlike the session-only tempPurchasesDone.
		get { return PlayerPrefs.GetInt("noOfPurchasesDone", 0); }
		set { PlayerPrefs.SetInt("noOfPurchasesDone", value); }
	}
	public static int NoOfRamenServed
	{
		get { return PlayerPrefs.GetInt("NoOfRamenServed", 0); }
		set { PlayerPrefs.SetInt("NoOfRamenServed", value); }
	}
	public static int NoOfSandwichWithCheesServedInSandwichStreet
	{
		get { return PlayerPrefs.GetInt("NoOfSandwichWithCheesServedInSandwichStreet", 0); }
		set { PlayerPrefs.SetInt("NoOfSandwichWithCheesServedInSandwichStreet", value); }
	}
	public static int RepetALevelRightAfterPlayingIt
	{
		get { return PlayerPrefs.GetInt("RepetALevelRightAfterPlayingIt", 0); }
		set { PlayerPrefs.SetInt("RepetALevelRightAfterPlayingIt", value); }
	}
	public static int totalChallengesBoughtin
	{
		get { return PlayerPrefs.GetInt("totalChallengesBoughtin", 0); }
		set { PlayerPrefs.SetInt("totalChallengesBoughtin", value); }
	}
	public static int totalCoinsCollectedByCompletingTask
	{
		get { return PlayerPrefs.GetInt("totalCoinsCollectedByCompletingTask", 0); }
		set { PlayerPrefs.SetInt("totalCoinsCollectedByCompletingTask", value); }
	}
	public static int totalCoinsCollectedFromDailyReward
	{
		get { return PlayerPrefs.GetInt("totalCoinsCollectedFromDailyReward", 0); }
		set { PlayerPrefs.SetInt("totalCoinsCollectedFromDailyReward", value); }
	}
	public static int totalCoinsEarnedThroughoutTheGame
	{
		get { return PlayerPrefs.GetInt("totalCoinsEarnedThroughoutTheGame", 0); }
		set { PlayerPrefs.SetInt("totalCoinsEarnedThroughoutTheGame", value); }
	}
	public static int totalCoinsSpent
	{
		get { return PlayerPrefs.GetInt("totalCoinsSpent", 0); }
		set { PlayerPrefs.SetInt("totalCoinsSpent", value); }
	}
	public static int totalGemsCollectedFromDailReward
	{
		get { return PlayerPrefs.GetInt("totalGemsCollectedFromDailReward", 0); }
		set { PlayerPrefs.SetInt("totalGemsCollectedFromDailReward", value); }
	}
	public static int totalGemsEarnedThroughoutTheGame
	{
		get { return PlayerPrefs.GetInt("totalGemsEarnedThroughoutTheGame", 0); }
		set { PlayerPrefs.SetInt("totalGemsEarnedThroughoutTheGame", value); }
	}
	public static int totalGemsSpent
	{
		get { return PlayerPrefs.GetInt("totalGemsSpent", 0); }
		set { PlayerPrefs.SetInt("totalGemsSpent", value); }
	}
	public static int totalNoCustomersLost
	{
		// Lifetime count of lost customers. The per-level count is the noOfCustomersLostInALevel
		// field.
		get { return PlayerPrefs.GetInt("totalNoCustomersLost", 0); }
		set { PlayerPrefs.SetInt("totalNoCustomersLost", value); }
	}
	public static int totalNoOfCakeBaked
	{
		get { return PlayerPrefs.GetInt("totalNoOfCakeBaked", 0); }
		set { PlayerPrefs.SetInt("totalNoOfCakeBaked", value); }
	}
	public static int totalNoOfChickenWingsServed
	{
		get { return PlayerPrefs.GetInt("totalNoOfChickenWingsServed", 0); }
		set { PlayerPrefs.SetInt("totalNoOfChickenWingsServed", value); }
	}
	public static int totalNoOfChocolateTruffleServed
	{
		get { return PlayerPrefs.GetInt("totalNoOfChocolateTruffleServed", 0); }
		set { PlayerPrefs.SetInt("totalNoOfChocolateTruffleServed", value); }
	}
	public static int totalNoOfCoffeeServed
	{
		get { return PlayerPrefs.GetInt("totalNoOfCoffeeServed", 0); }
		set { PlayerPrefs.SetInt("totalNoOfCoffeeServed", value); }
	}
	public static int TotalNoOfCoinsCollectedFromRTtoLT
	{
		get { return PlayerPrefs.GetInt("TotalNoOfCoinsCollectedFromRTtoLT", 0); }
		set { PlayerPrefs.SetInt("TotalNoOfCoinsCollectedFromRTtoLT", value); }
	}
	public static int totalNoOfCustomersServed
	{
		get { return PlayerPrefs.GetInt("totalNoOfCustomersServed", 0); }
		set { PlayerPrefs.SetInt("totalNoOfCustomersServed", value); }
	}
	public static int totalNoOfDishesBurned
	{
		get { return PlayerPrefs.GetInt("totalNoOfDishesBurned", 0); }
		set { PlayerPrefs.SetInt("totalNoOfDishesBurned", value); }
	}
	public static int totalNoOfDrinksServed
	{
		get { return PlayerPrefs.GetInt("totalNoOfDrinksServed", 0); }
		set { PlayerPrefs.SetInt("totalNoOfDrinksServed", value); }
	}
	public static int totalNoOfDrinksServedInSandwichStreet
	{
		get { return PlayerPrefs.GetInt("totalNoOfDrinksServedInSandwichStreet", 0); }
		set { PlayerPrefs.SetInt("totalNoOfDrinksServedInSandwichStreet", value); }
	}
	public static int TotalNoOfPeachIcedTeaServed
	{
		get { return PlayerPrefs.GetInt("TotalNoOfPeachIcedTeaServed", 0); }
		set { PlayerPrefs.SetInt("TotalNoOfPeachIcedTeaServed", value); }
	}
	public static int totalNoOfRedPastaServed
	{
		get { return PlayerPrefs.GetInt("totalNoOfRedPastaServed", 0); }
		set { PlayerPrefs.SetInt("totalNoOfRedPastaServed", value); }
	}
	public static int totalNoOfTimesLevelFailed
	{
		// Persisted, default 0.
		get { return PlayerPrefs.GetInt("totalNoOfTimesLevelFailed", 0); }
		set { PlayerPrefs.SetInt("totalNoOfTimesLevelFailed", value); }
	}
	public static int totalNoOfWaffleServed
	{
		get { return PlayerPrefs.GetInt("totalNoOfWaffleServed", 0); }
		set { PlayerPrefs.SetInt("totalNoOfWaffleServed", value); }
	}
	public static int totalNumberOfRedPastaSauceBurnt
	{
		get { return PlayerPrefs.GetInt("totalNumberOfRedPastaSauceBurnt", 0); }
		set { PlayerPrefs.SetInt("totalNumberOfRedPastaSauceBurnt", value); }
	}
	public static int totalTipsEarned
	{
		get { return PlayerPrefs.GetInt("totalTipsEarned", 0); }
		set { PlayerPrefs.SetInt("totalTipsEarned", value); }
	}
	#endregion Progress counters

	#region Server and remote settings
	/// <summary>
	/// The fields in this region are never written to PlayerPrefs. Each launch starts from these
	/// initializers until some code assigns new values.
	/// </summary>
	public static float carnivalChallengeRewardMultipierInPercent;
	/// <summary>
	/// -1 until a city id is assigned.
	/// </summary>
	public static int cityIDForEnableChallengeOnServer = -1;
	/// <summary>
	/// A string "-1" rather than an int.
	/// </summary>
	public static string currentOfferTriggerDate = "-1";
	public static string currentOfferType = string.Empty;
	public static string currentPartyBusConfigVersionOnServer = "-1";
	/// <summary>
	/// Starts as "A" on every launch.
	/// </summary>
	public static string dailyQuestVariant = "A";
	public static int gemValueForDataLossReward;
	/// <summary>
	/// 10 gems unless overwritten in this session.
	/// </summary>
	public static int gemValueForFreshUserReward = 10;
	public static bool isAdEnabledFromServer;
	public static bool isBoosterDataAvailableInPB;
	public static bool isBoosterEnabledForUser;
	public static bool isBoosterEnabledFromServer;
	public static bool isCasinoEnabled;
	public static bool isChineseOfferEnabledOnServer;
	public static bool isChristmasOfferEnabledOnServer;
	public static bool isCyberMondayEnabledOnServer;
	// No server reply the game reads names this switch, so it stays on.
	public static bool isDailyQuestEnabledFromServer = true;
	public static bool isDailyQuestEnabledFromSwrve;
	public static bool isDemoLevelEnabled;
	public static bool isDiscountAvailableForCity;
	public static bool isFbInviteDoneFirstTime;
	public static bool isFreshUserRewardSwitchOn;
	public static bool IsLocationDiscountTimerExpiredNew;
	public static bool isOfferEnableFromServer;
	public static bool isOfferWallEnabledFromServer;
	/// <summary>
	/// False by default.
	/// </summary>
	public static bool isPartyBusDisabled;
	public static bool isRateEnabledFromServer;
	public static bool isStarterPackSwitchOn;
	// The server's starter-pack switch (android_starterpack), read under these names by the offers.
	public static bool isStarterPackEnabledOnServer { get { return isStarterPackSwitchOn; } }
	public static bool isPersistentStarterPackEnabled { get { return isStarterPackSwitchOn; } }
	public static bool isThanksGivingEnabledOnServer;
	public static bool IsThanksGivingOfferCooldownPeriodOn;
	public static bool isUpdateAvailableForAndroid;
	public static string offerWeekOnServer;
	public static string persistentStarterPackData;
	public static int persistentStarterPackGapDay;
	public static int rewardAmountForCapTV;
	/// <summary>
	/// 7 unless reassigned.
	/// </summary>
	public static int unlockCasinoExperienceLevel = 7;
	#endregion Server and remote settings

	#region Analytics of the current session
	/// <summary>
	/// Analytics values for the event being built now. Each sourced or sunk amount is held both as
	/// a string and as a double, and nothing here keeps the two pairs in step.
	/// </summary>
	public static string currencySunkNameForSwrve;
	public static string gcSourced;
	/// <summary>
	/// A double kept beside the gcSourced string.
	/// </summary>
	public static double gcSourcedDouble;
	public static string gcSunk;
	public static double gcSunkDouble;
	public static string IAPPrice;
	public static string invokedFromState;
	public static string launchSource;
	public static string offerID;
	public static string partyBusStatus;
	public static string pcSourced;
	public static double pcSourcedDouble;
	public static string pcSunk;
	public static double pcSunkDouble;
	public static string pitchID;
	public static string pitchResult;
	public static string previousSceneName;
	public static string sinkType;
	public static string skuOfProduct;
	public static string upgradeName;
	public static double xpSourced;
	#endregion Analytics of the current session

	#region Scene loading requests
	/// <summary>
	/// Requests that a scene loader reads. All start false on launch.
	/// </summary>
	public static bool loadCitySelectionState;
	public static bool loadCitySelectionStateFromIngame;
	public static bool loadExteriorUpgradeScreen;
	public static bool loadInteriorUpgradeScreen;
	public static bool loadLevelResetScreen;
	public static bool loadLevelSelectionScreen;
	/// <summary>
	/// Float timing value with default 0.
	/// </summary>
	public static float loadTime;
	#endregion Scene loading requests

	#region Session state
	/// <summary>
	/// Saved and loaded by SaveDate and LoadDate, SaveMonth and LoadMonth, and SaveYear and
	/// LoadYear.
	/// </summary>
	public static int challangeStartDate;
	public static int challangeStartMonth;
	public static int challangeStartYear;
	public static int cityID;
	public static int customersComingOrederInAsianStreat;
	public static int discardDishesIntoDustbinInALevel;
	public static int earnedXP;
	public static int FBFriendsCount;
	public static string FirebaseMessage;
	/// <summary>
	/// Like bucketID, the default is the text "null".
	/// </summary>
	public static string guID = "null";
	/// <summary>
	/// In-level achievement trackers. They are plain fields, so they reset on launch and must be
	/// cleared by callers between levels.
	/// </summary>
	public static bool is4CoinsPickedInASec;
	public static bool isBreakfastEggPanEmptyFor6Sec;
	public static bool isCollectMoneyOf4PeopleFromLeftToRight;
	public static bool isCollectMoneyOf4PeopleFromLeftToRightSpaceStreet;
	public static bool isCollectTipFromEveryCustomer;
	public static bool isCollectTipFromEveryCustomerInAsian;
	public static bool isCollectTipFromEveryCustomerInBBQ;
	public static bool isCollectTipFromEveryCustomerInMexican;
	public static bool isCollectTipFromEveryCustomerInRamenStreet;
	public static bool isCollectTipFromEveryCustomerInSpaceStreet;
	public static bool isCollectTipFromEveryCustomerInTacoStreet;
	public static bool isCollectTipFromEveryCustomerInTapas;
	public static bool isCustomerLost;
	public static bool isCustomerWentSad;
	public static bool isCustomPermissionPopupShown;
	public static bool isDataFetchedFromCloud;
	public static bool isdifferentCakeOnTableTop;
	public static bool isdifferentPizzaOnTableTop;
	public static bool isDishBurned;
	public static bool isDishDumpInDustbinWhileEarningZero;
	public static bool isDontLeaveAnyDishOrIngredienBehindAtEndOfLevel;
	public static bool isDontLeaveAnyDishOrIngredienBehindAtEndOfLevelInCity4;
	public static bool isDontLeaveAnyDishOrIngredienBehindAtEndOfLevelInSpaceStreet;
	public static bool isEarnedFromStoreFreeSection;
	public static bool isEarningDifferenceFromTargetIs200;
	public static bool isFillTheTabletopWithDifferentAsianDishes;
	public static bool isFillTheTabletopWithDifferentDishes;
	public static bool isFillTheTabletopWithDifferentDishesInBreakfastCity;
	public static bool isGrillEmptyFor5Sec;
	public static bool isLevelCompleteUsingOneTableTop;
	public static bool isMainDishMadeInKitchen;
	public static bool isMake3PortionsOfBobaPearlsWithoutReleasingYourFinger;
	public static bool isPastasInAllPlates;
	public static bool isSandwichMadewithAllIngredients;
	public static bool isShowingDailyReward;
	public static bool isTapped;
	/// <summary>
	/// A session field, separate from the LatestUnlockedCityID property, which is computed from
	/// citiesUnlocked.
	/// </summary>
	public static int latestCityUnlocked;
	public static bool leaveBurntMealMoreThanAMinute;
	public static string levelGamedata;
	public static int levelPlayedSincePlayerLevelUp;
	public static bool m_bIsRefreshFromSettings;
	/// <summary>
	/// Timed-serve counters for the current level, all 0 on launch.
	/// </summary>
	public static int NoOf3SmoothiesIn15SecInIceCream;
	public static int noOfAstroBurritoServedIn6Seconds;
	public static int noOfBBQCornDogsServe3In6Seconds;
	public static int noOfBBQMac_N_CheeseServe3In6Seconds;
	public static int noOfBBQPork_N_ZucchiniServedIn10Seconds;
	public static int noOfBBQRootBeersServe3In6Seconds;
	public static int noOfBreakfast2EggsServeIn3Seconds;
	public static int noOfBreakfast2JuiceServeIn2Seconds;
	public static int noOfBreakfast2PancakeServeIn7Seconds;
	public static int noOfBreakfast4SausageServeIn6Seconds;
	public static int noOfBreakfastCoinsCollectFrom5CustomerIn5Seconds;
	public static int noOfBreakfastCustomerServeIn1Seconds;
	public static int noOfCakeServedIn5Seconds;
	public static int noOfCheeseCakeOrderedInALevel;
	public static int noOfCheeseCakeServedInALevel;
	public static int noOfChickenWingsServedIn8Seconds;
	public static int noOfChimichangaServedIn6Seconds;
	public static int noOfChocolateTruffleOrderedInALevel;
	public static int noOfChocolateTruffleServedInALevel;
	public static int noOfCoffeeServedIn3Seconds;
	public static int noOfCoffeeServedIn5Seconds;
	public static int noOfCustomerServerdInRamenStreetIn8Secs;
	public static int noOfCustomersGaveTipInALevel;
	public static int NoOfCustomersServedIn7SecondsAlpine;
	public static int NoOfCustomersServedIn7SecondsTaco;
	public static int noOfCustomerWhoPayedTipInALevel;
	public static int noOfGarlicBreadOrderedInALevel;
	public static int noOfGreenTeaServedIn8Seconds;
	public static int noOfHappyCustomer;
	public static int noOfHotCholteServedIn5sec;
	public static int NoOfIceCreamIn10Seconds;
	public static int noOfKidServedInALevel;
	public static int noOfKidServedInSandwichStreetALevel;
	public static int noOfLemonIcedTeaServedIn7Seconds;
	public static int noOfLevelCompletedInADay;
	public static int noOfNeutronZingServedIn7Seconds;
	public static int noOfPastaOrderedInALevel;
	public static int noOfPastaServedInALevel;
	public static int noOfPizzaServedIn10Seconds;
	public static int noOfPizzaServedIn5Seconds;
	public static int noOfPuddingServedIn2Seconds;
	public static int noOfQuesadillaServedIn10Seconds;
	public static int noOfQuesadillaServedIn4Seconds;
	public static int noOframenGyozaServe3In6Seconds;
	public static int noOfRedVelvetHotChocolateServe3In3Seconds;
	public static int noOfServe3BubbleTeasIn5Seconds;
	public static int noOfSmoothiesServedIn7Seconds;
	public static int noOfStartSteakServedIn10Seconds;
	public static int noOfStartSteakServedIn4Seconds;
	public static int noOfTofuServedIn7Seconds;
	public static int noOfWaffleMade3In7Seconds;
	public static int noOfWaffleStreetWaffleServe3In3Seconds;
	public static int noOfWomenServedInALevelBreakFast;
	/// <summary>
	/// Memory-only counterpart of cityIDForEnableChallenge, default 0.
	/// </summary>
	public static int preCityIDForEnableChallenge;
	public static int sausageKeepOnTableTimeInSec;
	/// <summary>
	/// Server time strings, null until assigned.
	/// </summary>
	public static string ServerTime;
	public static string serverTimeForFreeSpin;
	public static string serverTimeForQuest;
	public static bool shouldClearData;
	public static bool skipMaintenance;
	public static int tapCount;
	public static int TempCityID;
	public static int TotalNoOfCakesServedIn8Sec;
	public static int TotalNoOfSandWichServedIn3Sec;
	public static int totalTipPayableInALevel;
	public static int totalTipRecievedInALevel;
	public static int totalXPEarned;
	public static int upgradeCostForMission;
	public static string userFBGender;
	public static int waffleKeepOnTableTimeInSec;
	#endregion Session state

	#region Cities and levels
	/// <summary>
	/// Highest city index that exists (cities 0 to 16); cities 17 to 23 are placeholders.
	/// </summary>
	public const int totalCitiesImplemented = 16;
	/// <summary>
	/// Highest city index that can host a challenge (CitySelectionState.citiesEligibleForChallengeArray holds 0 to 10).
	/// </summary>
	public const int totalCitiesImplementedForChallengeMode = 10;
	/// <summary>
	/// 40 levels per city times 24 cities gives the 960 entries of starsAchievedPerLevel.
	/// </summary>
	public const int levelsPerCity = 40;
	/// <summary>
	/// 20 challenge levels times 24 cities gives the 480 entries of starsAchievedPerChallangeLevel.
	/// </summary>
	public const int challengeLevelsPerCity = 20;
	/// <summary>
	/// Sizes starsAchievedPerSeasonalEvent.
	/// </summary>
	public const int seasonalEventLevels = 40;

	public static int LatestUnlockedCityID
	{
		get
		{
			// Scans from city 16 down to 1 and returns the highest unlocked index. Slots 17 to 23
			// are never looked at. Example: if citiesUnlocked is true for 0, 1, 2 and 3 only, the
			// loop tests 16 through 4, then returns 3.
			for (int i = totalCitiesImplemented; i > 0; i--)
			{
				if (citiesUnlocked[i])
					return i;
			}
			// City 0 is never tested. It is also the answer when no higher city is unlocked,
			// whether or not citiesUnlocked[0] is true.
			return 0;
		}
	}

	public static int LatestPlayedCityID
	{
		// Delegates to CitySelectionState and holds no value of its own.
		get { return CitySelectionState.LastPlayedCityID; }
	}

	/// <summary>
	/// The array initializers here depend only on constants and FilledArray, so the textual order
	/// of static field initialization does not change their values.
	/// </summary>
	public static int[] totalLevelsPerCity = FilledArray(totalNumberOfCities, levelsPerCity);
	public static int[] totalChallengeLevelsPerCity = FilledArray(totalNumberOfCities, challengeLevelsPerCity);
	/// <summary>
	/// Player level at which each city opens, as announced by PlayerExperience's level-up screens;
	/// the placeholder cities 17 to 23 never open.
	/// </summary>
	public static int[] unlockCityExperienceLevel = new int[totalNumberOfCities]
	{
		1, 4, 10, 13, 18, 21, 4, 28, 26, 29, 30, 31, 32, 34, 10, 36, 38,
		int.MaxValue, int.MaxValue, int.MaxValue, int.MaxValue, int.MaxValue, int.MaxValue, int.MaxValue
	};
	/// <summary>
	/// Full price of each locked city, in coins and in gems, that the city discount halves.
	/// </summary>
	public static int[] unlockCityCoinsRequired = new int[totalNumberOfCities]
	{
		0, 2000, 5000, 6500, 9000, 10500, 2000, 14000, 13000, 14500, 15000, 15500, 16000, 17000, 5000, 18000, 19000,
		0, 0, 0, 0, 0, 0, 0
	};
	/// <summary>
	/// In this table every gem price equals the coin price divided by 100. For example, 6500 coins
	/// pairs with 65 gems. The unused slots cost 0.
	/// </summary>
	public static int[] unlockCityGemsRequired = new int[totalNumberOfCities]
	{
		0, 20, 50, 65, 90, 105, 20, 140, 130, 145, 150, 155, 160, 170, 50, 180, 190,
		0, 0, 0, 0, 0, 0, 0
	};

	/// <summary>
	/// All entries start false. LoadCityDetails makes city 0 default to true when no key exists.
	/// </summary>
	public static bool[] citiesUnlocked = new bool[totalNumberOfCities];
	/// <summary>
	/// Filled by LoadCityDetails. SaveCityDetails does not write this flag.
	/// </summary>
	public static bool[] citiesDownloaded = new bool[totalNumberOfCities];
	/// <summary>
	/// Every city starts at level 1, matching the default used by LoadCurrentLevelOfCities.
	/// </summary>
	public static int[] latestLevelUnlocked = FilledArray(totalNumberOfCities, 1);
	/// <summary>
	/// 960 entries, one per level across all 24 cities.
	/// </summary>
	public static int[] starsAchievedPerLevel = new int[totalNumberOfCities * levelsPerCity];
	public static int[] allStarLevelsCountPerCity = new int[totalNumberOfCities];
	/// <summary>
	/// These two dictionaries start empty, and nothing in this class saves or loads them.
	/// </summary>
	public static Dictionary<int, List<string>> levelAllStars = new Dictionary<int, List<string>>();
	public static Dictionary<int, int[]> levelAttemptCountPerCity = new Dictionary<int, int[]>();
	/// <summary>
	/// Loaded by LoadCityDetails but not written by SaveCityDetails.
	/// </summary>
	public static bool[] lastLevelPopUpShowedPerCity = new bool[totalNumberOfCities];
	public static bool[] lastLevelPopUpShowedPerCityWithAll3StarComplete = new bool[totalNumberOfCities];
	/// <summary>
	/// Saved and loaded by SaveIsCityDataLoadedFromCloud and LoadIsCityDataLoadedFromCloud.
	/// </summary>
	public static bool[] isCityDataLoadedFromCloud = new bool[totalNumberOfCities];
	public static int[] levelBonusIndex = new int[totalNumberOfCities];
	/// <summary>
	/// Entries are null until LoadDailyBonus runs. SaveDailyBonus writes empty for null.
	/// </summary>
	public static string[] dailyBonusTimer = new string[totalNumberOfCities];
	public static int[] dailyBonusAmount = new int[totalNumberOfCities];
	/// <summary>
	/// 40 entries, saved by SaveEventStarsAchievedPerLevel. No load method for them exists here.
	/// </summary>
	public static int[] starsAchievedPerSeasonalEvent = new int[seasonalEventLevels];
	#endregion Cities and levels

	#region Challenge
	/// <summary>
	/// Per-city challenge flags saved and loaded by SaveChallengeCityDetails and
	/// LoadChallengeCityDetails.
	/// </summary>
	public static bool[] isChallangeUnlocked = new bool[totalNumberOfCities];
	public static bool[] isChallengeEnabled = new bool[totalNumberOfCities];
	public static bool[] isChallangeCompleted = new bool[totalNumberOfCities];
	public static bool[] isChallangeRewardClaimed = new bool[totalNumberOfCities];
	public static bool[] isChallangedtimerEnd = new bool[totalNumberOfCities];
	/// <summary>
	/// Null entries until LoadChallangeTimer runs. SaveChallangeTimer stores null entries as empty
	/// strings.
	/// </summary>
	public static string[] challangeTimer = new string[totalNumberOfCities];
	/// <summary>
	/// Each city's challenge starts at level 1.
	/// </summary>
	public static int[] latestChallangeLevelUnlocked = FilledArray(totalNumberOfCities, 1);
	/// <summary>
	/// 480 entries, 20 per city.
	/// </summary>
	public static int[] starsAchievedPerChallangeLevel = new int[totalNumberOfCities * challengeLevelsPerCity];
	/// <summary>
	/// Per-city challenge costs and rewards held in memory only.
	/// </summary>
	public static int[] challengeCoinCost = new int[totalNumberOfCities];
	public static int[] challengeGemCost = new int[totalNumberOfCities];
	public static int[] challengeCoinRewarded = new int[totalNumberOfCities];
	public static int[] challengeGemRewarded = new int[totalNumberOfCities];
	/// <summary>
	/// 11 entries (totalCitiesImplementedForChallengeMode + 1), all -1 until assigned or loaded.
	/// </summary>
	public static int[] randomCitiesChallengeArray = FilledArray(totalCitiesImplementedForChallengeMode + 1, -1);
	/// <summary>
	/// These three arrays are only loaded in this class, by LoadLFiredUnlock, LoadLFiredEnable and
	/// LoadLFiredCompleted.
	/// </summary>
	public static bool[] lFiredUnlock = new bool[totalNumberOfCities];
	public static bool[] lFiredEnable = new bool[totalNumberOfCities];
	public static bool[] lFiredCompleted = new bool[totalNumberOfCities];
	/// <summary>
	/// Loaded by LoadChallTotCoins and LoadChallTotGems with default 0.
	/// </summary>
	public static int[] challTotCoins = new int[totalNumberOfCities];
	public static int[] challTotGems = new int[totalNumberOfCities];
	/// <summary>
	/// Two notification slots. Every index-taking save method for these arrays accepts only 0 or 1.
	/// </summary>
	public static int[] challangeRemaingTimeForNotifiInSec = new int[2];
	public static string[] notificationDateForChallenge = new string[2];
	#endregion Challenge

	#region Session containers
	/// <summary>
	/// Three quest slots. LoadQuestData and ResetQuestData index both arrays with the same bounds.
	/// </summary>
	public static bool[] isQuestClaimed = new bool[3];
	public static bool[] isQuestUnlocked = new bool[3];
	/// <summary>
	/// 22-entry session containers, never persisted here.
	/// </summary>
	public static bool[] seg_container = new bool[22];
	public static bool[] seg_temp_container = new bool[22];
	public static bool[] ftue_temp_container = new bool[4];
	/// <summary>
	/// Persisted by SaveCloudSaveList as comma-separated ints.
	/// </summary>
	public static List<int> listOfKeysToBePushedtoCloud = new List<int>();
	public static List<string> permissions = new List<string>();
	#endregion Session containers

	#region Secure ints
	public static int Shuffle(int x)
	{
		// Thin wrapper around CustSupport.Shuffle. GetSecureInt relies on Unshuffle reversing
		// exactly this call.
		return CustSupport.Shuffle(x);
	}

	/// <summary>
	/// Undoes CustSupport.Shuffle: removes the mask, then repeats its bit swaps in reverse order.
	/// </summary>
	public static int Unshuffle(int x)
	{
		// XOR with a fixed mask reverses itself, so applying it again strips the mask that was
		// applied.
		x = x ^ 0x55555555;
		// Each pair of lines is a delta swap. t marks the bits, selected by the mask, that differ
		// from their partner k places higher; XORing x with both t and t << k exchanges each such
		// pair and leaves every other bit alone.
		int t = (x ^ (x >> 1)) & 0x22222222;
		x = x ^ t ^ (t << 1);
		// The same swap with a 2-bit distance.
		t = (x ^ (x >> 2)) & 0x0C0C0C0C;
		x = x ^ t ^ (t << 2);
		// The same swap with a 4-bit distance.
		t = (x ^ (x >> 4)) & 0x00F000F0;
		x = x ^ t ^ (t << 4);
		// The same swap with an 8-bit distance, the last step.
		t = (x ^ (x >> 8)) & 0x0000FF00;
		x = x ^ t ^ (t << 8);
		return x;
	}

	public static int GetSecureInt(string key, int defaultValue)
	{
		// The default is shuffled before being handed to PlayerPrefs, so it survives the
		// unshuffle. For example, GetSecureInt("LatestSeasonalEventLevelUnlocked", 1) on a fresh
		// install gets Shuffle(1) back and returns 1. A stored key returns the unshuffled saved
		// value.
		return Unshuffle(PlayerPrefs.GetInt(key, Shuffle(defaultValue)));
	}
	#endregion Secure ints

	/// <summary>
	/// Builds a new array of the given length with every slot set to value. A length of 0 gives an
	/// empty array.
	/// </summary>
	static int[] FilledArray(int length, int value)
	{
		int[] array = new int[length];
		for (int i = 0; i < length; i++)
		{
			array[i] = value;
		}
		return array;
	}

	#region City and challenge save and load
	public static void SaveStarsAchievedPerLevel()
	{
		// Writes one key per element: 960 raw ints, with no shuffle and no flush.
		for (int i = 0; i < starsAchievedPerLevel.Length; i++)
		{
			PlayerPrefs.SetInt("starsAchievedPerLevel" + i, starsAchievedPerLevel[i]);
		}
	}

	public static void LoadStarsAchievedPerLevel()
	{
		for (int i = 0; i < starsAchievedPerLevel.Length; i++)
		{
			// Missing levels load as 0 stars.
			starsAchievedPerLevel[i] = PlayerPrefs.GetInt("starsAchievedPerLevel" + i, 0);
		}
	}

	public static void SaveChallangeStarsAchievedPerLevel()
	{
		for (int i = 0; i < starsAchievedPerChallangeLevel.Length; i++)
		{
			// 480 raw keys, one per challenge level.
			PlayerPrefs.SetInt("starsAchievedPerChallangeLevel" + i, starsAchievedPerChallangeLevel[i]);
		}
	}

	public static void LoadChallangeStarsAchievedPerLevel()
	{
		for (int i = 0; i < starsAchievedPerChallangeLevel.Length; i++)
		{
			// Missing challenge levels load as 0 stars.
			starsAchievedPerChallangeLevel[i] = PlayerPrefs.GetInt("starsAchievedPerChallangeLevel" + i, 0);
		}
	}

	public static void SaveEventStarsAchievedPerLevel()
	{
		for (int i = 0; i < starsAchievedPerSeasonalEvent.Length; i++)
		{
			// One key per seasonal level. This class has no matching load method.
			PlayerPrefs.SetInt("starsAchievedPerSeasonalEvent" + i, starsAchievedPerSeasonalEvent[i]);
		}
	}

	/// <summary>
	/// Unlocks go under "CUL" + city and levels under "latestLevelUnlocked" + city (shuffled), the
	/// keys CustSupport writes directly.
	/// </summary>
	public static void SaveCityDetails()
	{
		// Covers all 24 slots, including 17 to 23.
		for (int i = 0; i < totalNumberOfCities; i++)
		{
			PlayerPrefsX.SetBool("CUL" + i, citiesUnlocked[i]);
			PlayerPrefs.SetInt("allStarLevelsCountPerCity" + i, allStarLevelsCountPerCity[i]);
		}
		// Latest levels are written last, shuffled, through SaveCurrentLevelOfCities.
		SaveCurrentLevelOfCities();
	}

	public static void LoadCityDetails()
	{
		for (int i = 0; i < totalNumberOfCities; i++)
		{
			// The default expression i == 0 makes city 0 unlocked on a fresh install and every
			// other city locked.
			citiesUnlocked[i] = PlayerPrefsX.GetBool("CUL" + i, i == 0);
			// Read here although SaveCityDetails never writes this key.
			citiesDownloaded[i] = PlayerPrefsX.GetBool("citiesDownloaded" + i, false);
			allStarLevelsCountPerCity[i] = PlayerPrefs.GetInt("allStarLevelsCountPerCity" + i, 0);
			// These two pop-up flags are loaded here but not written by SaveCityDetails.
			lastLevelPopUpShowedPerCity[i] = PlayerPrefsX.GetBool("lastLevelPopUpShowedPerCity" + i, false);
			lastLevelPopUpShowedPerCityWithAll3StarComplete[i] = PlayerPrefsX.GetBool("lastLevelPopUpShowedPerCityWithAll3StarComplete" + i, false);
		}
		// Loads the latest unlocked levels through the secure read.
		LoadCurrentLevelOfCities();
	}

	public static void SaveCurrentLevelOfCities()
	{
		for (int i = 0; i < latestLevelUnlocked.Length; i++)
		{
			// Each level is shuffled before it is stored, so the key must only be read through
			// GetSecureInt or Unshuffle.
			PlayerPrefs.SetInt("latestLevelUnlocked" + i, Shuffle(latestLevelUnlocked[i]));
		}
	}

	public static void LoadCurrentLevelOfCities()
	{
		for (int i = 0; i < latestLevelUnlocked.Length; i++)
		{
			// Default 1 for a city with no saved level.
			latestLevelUnlocked[i] = GetSecureInt("latestLevelUnlocked" + i, 1);
		}
	}

	public static void SaveChallengeCityDetails()
	{
		for (int i = 0; i < totalNumberOfCities; i++)
		{
			// Four raw bool keys per city; the challenge level is shuffled.
			PlayerPrefsX.SetBool("isChallangeUnlocked" + i, isChallangeUnlocked[i]);
			PlayerPrefsX.SetBool("isChallengeEnabled" + i, isChallengeEnabled[i]);
			PlayerPrefsX.SetBool("isChallangeCompleted" + i, isChallangeCompleted[i]);
			PlayerPrefsX.SetBool("isChallangeRewardClaimed" + i, isChallangeRewardClaimed[i]);
			PlayerPrefs.SetInt("latestChallangeLevelUnlocked" + i, Shuffle(latestChallangeLevelUnlocked[i]));
		}
		for (int i = 0; i < randomCitiesChallengeArray.Length; i++)
		{
			// Random challenge cities are stored raw, including -1 entries.
			PlayerPrefs.SetInt("randomCitiesChallengeArray" + i, randomCitiesChallengeArray[i]);
		}
	}

	public static void LoadChallengeCityDetails()
	{
		for (int i = 0; i < totalNumberOfCities; i++)
		{
			isChallangeUnlocked[i] = PlayerPrefsX.GetBool("isChallangeUnlocked" + i, false);
			isChallengeEnabled[i] = PlayerPrefsX.GetBool("isChallengeEnabled" + i, false);
			isChallangeCompleted[i] = PlayerPrefsX.GetBool("isChallangeCompleted" + i, false);
			isChallangeRewardClaimed[i] = PlayerPrefsX.GetBool("isChallangeRewardClaimed" + i, false);
			// Shuffled on save, so it is read through GetSecureInt with default 1.
			latestChallangeLevelUnlocked[i] = GetSecureInt("latestChallangeLevelUnlocked" + i, 1);
		}
		for (int i = 0; i < randomCitiesChallengeArray.Length; i++)
		{
			// Missing entries come back as -1, the same value FilledArray puts in a fresh array.
			randomCitiesChallengeArray[i] = PlayerPrefs.GetInt("randomCitiesChallengeArray" + i, -1);
		}
	}

	public static void SaveChallangeTimer()
	{
		for (int i = 0; i < totalNumberOfCities; i++)
		{
			// A null timer is stored as an empty string, which LoadChallangeTimer reads back as
			// empty.
			PlayerPrefs.SetString("challangeTimer" + i, challangeTimer[i] ?? string.Empty);
			// The timer-end flag is saved here too, but LoadChallangeTimer does not read it.
			// Restoring it needs LoadChallangedtimerEnd as well.
			PlayerPrefsX.SetBool("isChallangedtimerEnd" + i, isChallangedtimerEnd[i]);
		}
	}

	public static void LoadChallangeTimer()
	{
		for (int i = 0; i < totalNumberOfCities; i++)
		{
			// Reads only the timer strings; missing keys give empty.
			challangeTimer[i] = PlayerPrefs.GetString("challangeTimer" + i, string.Empty);
		}
	}

	public static void LoadChallangedtimerEnd()
	{
		for (int i = 0; i < totalNumberOfCities; i++)
		{
			// The companion read for the flags SaveChallangeTimer stores.
			isChallangedtimerEnd[i] = PlayerPrefsX.GetBool("isChallangedtimerEnd" + i, false);
		}
	}

	public static void SaveDate()
	{
		// A plain int key. LoadDate defaults it to 0.
		PlayerPrefs.SetInt("challangeStartDate", challangeStartDate);
	}

	public static void LoadDate()
	{
		// 0 when never saved, so a 0 day means no start recorded.
		challangeStartDate = PlayerPrefs.GetInt("challangeStartDate", 0);
	}

	public static void SaveMonth()
	{
		PlayerPrefs.SetInt("challangeStartMonth", challangeStartMonth);
	}

	public static void LoadMonth()
	{
		// Default 0 when missing.
		challangeStartMonth = PlayerPrefs.GetInt("challangeStartMonth", 0);
	}

	public static void SaveYear()
	{
		PlayerPrefs.SetInt("challangeStartYear", challangeStartYear);
	}

	public static void LoadYear()
	{
		// Default 0 when missing.
		challangeStartYear = PlayerPrefs.GetInt("challangeStartYear", 0);
	}

	public static void SaveTime()
	{
		// A null start time is stored as empty text.
		PlayerPrefs.SetString("challangeStartTime", challangeStartTime ?? string.Empty);
	}

	public static void LoadTime()
	{
		challangeStartTime = PlayerPrefs.GetString("challangeStartTime", string.Empty);
	}

	public static void LoadLFiredUnlock()
	{
		for (int i = 0; i < lFiredUnlock.Length; i++)
		{
			// Missing flags load as false.
			lFiredUnlock[i] = PlayerPrefsX.GetBool("lFiredUnlock" + i, false);
		}
	}

	public static void LoadLFiredEnable()
	{
		for (int i = 0; i < lFiredEnable.Length; i++)
		{
			lFiredEnable[i] = PlayerPrefsX.GetBool("lFiredEnable" + i, false);
		}
	}

	public static void LoadLFiredCompleted()
	{
		for (int i = 0; i < lFiredCompleted.Length; i++)
		{
			lFiredCompleted[i] = PlayerPrefsX.GetBool("lFiredCompleted" + i, false);
		}
	}

	public static void LoadChallTotCoins()
	{
		for (int i = 0; i < challTotCoins.Length; i++)
		{
			// Missing totals load as 0.
			challTotCoins[i] = PlayerPrefs.GetInt("challTotCoins" + i, 0);
		}
	}

	public static void LoadChallTotGems()
	{
		for (int i = 0; i < challTotGems.Length; i++)
		{
			challTotGems[i] = PlayerPrefs.GetInt("challTotGems" + i, 0);
		}
	}

	public static void LoadLevelBonusIndex()
	{
		for (int i = 0; i < levelBonusIndex.Length; i++)
		{
			// Default index 0 per city.
			levelBonusIndex[i] = PlayerPrefs.GetInt("levelBonusIndex" + i, 0);
		}
	}

	public static void SaveDailyBonus(int i)
	{
		// Saves a single city; i must be in 0 to 23. A null timer is stored as empty.
		PlayerPrefs.SetString("dailyBonusTimer" + i, dailyBonusTimer[i] ?? string.Empty);
		PlayerPrefs.SetInt("dailyBonusAmount" + i, dailyBonusAmount[i]);
	}

	public static void LoadDailyBonus()
	{
		for (int i = 0; i < totalNumberOfCities; i++)
		{
			dailyBonusTimer[i] = PlayerPrefs.GetString("dailyBonusTimer" + i, string.Empty);
			// A missing amount falls back to CitySelectionState.defaultDailyBonusAmount[i]. That
			// array must be set up with at least 24 entries before this runs.
			dailyBonusAmount[i] = PlayerPrefs.GetInt("dailyBonusAmount" + i, CitySelectionState.defaultDailyBonusAmount[i]);
		}
	}

	public static void SaveIsCityDataLoadedFromCloud()
	{
		for (int i = 0; i < isCityDataLoadedFromCloud.Length; i++)
		{
			// One bool key per city slot.
			PlayerPrefsX.SetBool("isCityDataLoadedFromCloud" + i, isCityDataLoadedFromCloud[i]);
		}
	}

	public static void LoadIsCityDataLoadedFromCloud()
	{
		for (int i = 0; i < isCityDataLoadedFromCloud.Length; i++)
		{
			isCityDataLoadedFromCloud[i] = PlayerPrefsX.GetBool("isCityDataLoadedFromCloud" + i, false);
		}
	}

	public static void SaveCloudSaveList()
	{
		// Joins the ints with commas, for example [3, 7, 12] becomes "3,7,12". An empty list
		// stores an empty string.
		PlayerPrefs.SetString("listOfKeysToBePushedtoCloud", string.Join(",", listOfKeysToBePushedtoCloud));
	}

	public static void LoadCloudSaveList()
	{
		// Clears the list first, so loading replaces the contents instead of appending duplicates.
		listOfKeysToBePushedtoCloud.Clear();
		string stored = PlayerPrefs.GetString("listOfKeysToBePushedtoCloud", string.Empty);
		// Empty pieces are dropped: "3,,7" gives [3, 7], and an empty stored string adds nothing.
		foreach (string key in stored.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
		{
			// int.Parse throws FormatException on a non-numeric piece. The list then keeps the
			// ints parsed before it.
			listOfKeysToBePushedtoCloud.Add(int.Parse(key));
		}
	}

	/// <summary>
	/// The day of the last player level-up is stamped on first use; totalSecondsForPlayerLevelUp
	/// is the time elapsed since it.
	/// </summary>
	public static void LoadPlayerLevelUpDay()
	{
		// Empty when no level-up day has been stored yet.
		string stored = PlayerPrefs.GetString("PlayerLevelUpDay", string.Empty);
		// Parses with the invariant culture, the same culture used when stamping below, so the
		// stored text reads back on any device locale.
		if (!DateTime.TryParse(stored, CultureInfo.InvariantCulture, DateTimeStyles.None, out savedDate))
		{
			// On a missing or unreadable value, the current local time is stamped and saved. The
			// elapsed time below then comes out close to 0.
			savedDate = DateTime.Now;
			PlayerPrefs.SetString("PlayerLevelUpDay", savedDate.ToString(CultureInfo.InvariantCulture));
		}
		// Seconds since the stored day, frozen at this call. Example: a value saved two hours
		// earlier gives about 7200. Invariant DateTime text keeps whole seconds, so any fraction
		// from the stamp is lost.
		totalSecondsForPlayerLevelUp = (float)(DateTime.Now - savedDate).TotalSeconds;
	}

	public static void ResetFlurryData()
	{
		// Puts the two analytics position counters back to their defaults of 1 and zeroes both
		// monetized collection totals. Other analytics counters such as challengeCountForAnalytics
		// are left as they are.
		levelNoForAnalytics = 1;
		locationNoForAnalytics = 1;
		monetizedGCCollection = 0f;
		monetizedPCCollection = 0f;
	}
	#endregion City and challenge save and load
}

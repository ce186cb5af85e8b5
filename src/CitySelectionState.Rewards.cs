/*
 * Runs the reward and quest pop-ups of the city selection screen and holds static per-city lookup
 * tables. The data-loss and fresh-user gem pop-ups each have an Enable method that shows the
 * pop-up only when its Global flags allow it and hides the city map canvas. Each has a claim
 * handler that credits gems, fills the Global analytics fields and sends a currency_sourced event,
 * then sets a once-only flag. The claim handler closes the pop-up through a delayed Disable method
 * that brings the map back. The daily quest UI opens from a coroutine that waits until its pop-up
 * check passes; a refresh restarts that coroutine and OnDisable stops it.
 */
using System.Collections;
using System.Collections.Generic;
using Facebook.Unity;
using System;
using System.Linq;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using UnityEngine;
using Playblazer;
using Firebase.Messaging;

public partial class CitySelectionState : MenuState
{ 
   
    #region Public //--------------------------------------------//
    /// <summary>
    /// Static fields like this one are shared by every CitySelectionState instance and keep their
    /// values when the screen object is destroyed and rebuilt.
    /// </summary>
    public static SpaceStreetData spaceStreetData = new SpaceStreetData();
    public static SaveRegenPopUpDatas regenPopUpData = new SaveRegenPopUpDatas();

    public static int levelCompleted = 0;

    /// <summary>
    /// Has 24 rows of 4 columns, read as [row, column]. Column 0 is 0 in every row, so index 0
    /// yields no bonus; for example row 1, column 3 gives 85.
    /// </summary>
    public static int[,] dailyBonusAmountBasedOnStarsAchieved =
        {
        { 0,     20,    30,    40  },
        { 0,     60,     70,     85  },
        { 0,     55,     65,     80  },
        { 0,     75,     85,     100  },
        { 0,     80,     90,     110 },
        { 0,     90,     100,    115 },
        { 0,     55,    65,     75  },
        { 0,     85,    95,    110 },
        { 0,    95,     105,   120 },
        { 0,    85,     95,    105 },
        { 0,    85,     100,    115 },
        { 0,    95,    105,   120 },
        { 0,    95,    105,   120 },
        { 0,    95,    105,   120 },
        { 0,    95,    105,   120 },
        { 0,    95,    105,   120 },
        { 0,    95,    105,   120 },
        { 0,    95,    105,   120 },
        { 0,    95,    105,   120 },
        { 0,    95,    105,   120 },
        { 0,    95,    105,   120 },
        { 0,    95,    105,   120 },
        { 0,    95,    105,   120 },
        { 0,    95,    105,   120 }
    };

    /// <summary>
    /// Has 24 entries, one per row of the table above, so the same index works in both.
    /// </summary>
    public static int[] defaultDailyBonusAmount =
        {
       50,
       50,
       60,
       80,
       20,
       40,
       48,
       38,
       42,
       70,
       55,
       42,
       42,
       42,
       42,
       42,
       42,
       42,
       42,
       42,
       42,
       42,
       42,
       42
    };

    /// <summary>
    /// Has 24 entries, indexed like the bonus tables. Several indices share the same name, so a
    /// name cannot be turned back into a single index.
    /// </summary>
    public static string[] cityNamesForAnalytics =
    {
       "Pasta Street",
       "Pizza Street",
       "TexMex Street",
       "Baker's Street",
       "Sandwich Street",
       "Oriental Street",
       "BBQ Street",
       "Breakfast Street",
       "Waffle Street",
       "Icecream Street",
       "Bubbletea Street",
       "Fish And Chips Street",
       "Bratwurst Street",
       "Tapas Street",
       "Space Street",
       "Ramen Street",
       "Taco Street",
       "Space Street",
       "Space Street",
       "Space Street",
       "Space Street",
       "Space Street",
       "Space Street",
       "Space Street"
    };

    public static bool isChallengeOverPopUpShown = false;

    #endregion
    #region Private //--------------------------------------------//

    #endregion
    #region Monobehaviour Callback //--------------------------------------------//

    /// <summary>
    /// Shows the pop-up only if the reward was not yet given, a previous login mode is recorded and
    /// the server switch is on. It enables both the pop-up and its parent and hides the map canvas
    /// and its parent, because a child stays hidden while its parent is inactive.
    /// </summary>
    public void EnableDataLossRewardPopUp()
    {
        // PreviousPBLoginMode is compared with the literal text "null", not with a null reference.
        if (!Global.isRewardGivenForDataLoss && Playblazer.PBManager.PreviousPBLoginMode != "null" && Global.dataLossRewardEnableOnServer)
        {
            dataLossRewardGemsText.text = Global.gemValueForDataLossReward.ToString();
            dataLossRewardPopUp.transform.parent.gameObject.SetActive(true);
            dataLossRewardPopUp.SetActive(true);
            CityMapScreenCanvas.transform.parent.gameObject.SetActive(false);
            CityMapScreenCanvas.SetActive(false);
        }
    }
    /// <summary>
    /// Undoes EnableDataLossRewardPopUp in the same parent-and-child order, so the map canvas shows
    /// again.
    /// </summary>
    public void DisableDataLossRewardPopup()
    {
        dataLossRewardPopUp.transform.parent.gameObject.SetActive(false);
        dataLossRewardPopUp.SetActive(false);
        CityMapScreenCanvas.transform.parent.gameObject.SetActive(true);
        CityMapScreenCanvas.SetActive(true);
    }
    /// <summary>
    /// Adds gemValueForDataLossReward to GameManager.TG, syncs XP, refreshes the treasury display
    /// and then reports the gain as sourced currency with no coins, no offer and no pitch.
    /// </summary>
    public void OnClickClaimForDataLossRewardPopup()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        GameManager.TG += Global.gemValueForDataLossReward;
        PlayerExperience.IncreaseXPForSourceAndSync();
        MainMenuState.instance.UpdateTreasury();
        Global.sourceType = "Data Loss Reward";
        Global.gcSourced = "0";
        Global.pcSourced = Global.gemValueForDataLossReward.ToString();
        Global.gcSourcedDouble = 0;
        Global.pcSourcedDouble = Global.gemValueForDataLossReward;
        Global.monetizedGCCollection = Global.monetizedGCCollection;
        Global.monetizedPCCollection = (Global.monetizedPCCollection + Global.gemValueForDataLossReward);
        Global.sourceName = "null";
        Global.offerID = "null";
        Global.pitchResult = "null";
        Global.pitchID = "null";
        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);

        Global.isRewardGivenForDataLoss = true;
        // The cloud save and key post run only when the key is newly queued. If it is already in
        // the list, the flag is set locally and nothing is pushed here.
        if(!Global.listOfKeysToBePushedtoCloud.Contains((int)GCKeys.isRewardGivenForDataLoss))
        {
            Global.listOfKeysToBePushedtoCloud.Add((int)GCKeys.isRewardGivenForDataLoss);
            GoogleCloudSave.instance.SavePBGameDataToCloud();
            PBManager.instance.PostAllKeyDictionaryToCloud();
        }
        // Invoke finds the method by its name string, so renaming DisableDataLossRewardPopup
        // breaks the close without any compile error.
        Invoke("DisableDataLossRewardPopup", 0.2f);
    }
    /// <summary>
    /// Follows the same crediting and analytics steps as the data-loss claim, using
    /// gemValueForFreshUserReward, but it queues no cloud key and makes no save call.
    /// </summary>
    public void OnClickClaimForFreshUserRewardPopup()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        GameManager.TG += Global.gemValueForFreshUserReward;
        PlayerExperience.IncreaseXPForSourceAndSync();
        MainMenuState.instance.UpdateTreasury();
        Global.sourceType = "Fresh User Reward";
        Global.gcSourced = "0";
        Global.pcSourced = Global.gemValueForFreshUserReward.ToString();
        Global.gcSourcedDouble = 0;
        Global.pcSourcedDouble = Global.gemValueForFreshUserReward;
        Global.monetizedGCCollection = Global.monetizedGCCollection;
        Global.monetizedPCCollection = (Global.monetizedPCCollection + Global.gemValueForFreshUserReward);
        Global.sourceName = "null";
        Global.offerID = "null";
        Global.pitchResult = "null";
        Global.pitchID = "null";
        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);
       
        // Setting this flag makes the check in EnableFreshUserRewardPopup fail from now on, so the
        // pop-up is not shown again.
        Global.isFreshUserAwardedWithGems = true;
        Invoke("DisableFreshUserRewardPopup", 0.2f);
    }
    public void DisableFreshUserRewardPopup()
    {
        freshUserGemRewardPopup.transform.parent.gameObject.SetActive(false);
        freshUserGemRewardPopup.SetActive(false);
        
        CityMapScreenCanvas.transform.parent.gameObject.SetActive(true);
        CityMapScreenCanvas.SetActive(true);
    }
    /// <summary>
    /// All four conditions must hold: the user is fresh, has not been awarded, the switch is on,
    /// and welcome onboarding is not done.
    /// </summary>
    public void EnableFreshUserRewardPopup()
    {
        if (Global.isFreshUser && !Global.isFreshUserAwardedWithGems && Global.isFreshUserRewardSwitchOn && !Global.isWelcomingOnBoardingDone)
        {
            freshUserGemRewardPopup.transform.parent.gameObject.SetActive(true);
            freshUserGemRewardPopup.SetActive(true);
           
            CityMapScreenCanvas.transform.parent.gameObject.SetActive(false);
            CityMapScreenCanvas.SetActive(false);
        }
    } 
    private static bool isEnteringFirstTime = true;
    public void SetIsPlayButtonClicked(bool isClicked)
    {
        isPlayButtonClicked = isClicked;
    }
    /// <summary>
    /// Does nothing unless Swrve's RedirectToLastPlayedCity is set. Both branches open the stat
    /// screen for LastPlayedCityID; they differ only in the isPlayButtonClicked value passed along.
    /// </summary>
    public void LastPlayedCityNavigationButton()
    {
        if (SwrveManager.GetInstance().RedirectToLastPlayedCity)
        {
            // The check against -1 comes first so isChallengeEnabled is never indexed with -1.
            // With cityIDForEnableChallenge = -1, the else branch runs and sets
            // isPlayButtonClicked to true.
            if (Global.cityIDForEnableChallenge != -1 && Global.isChallengeEnabled[Global.cityIDForEnableChallenge] && LastPlayedCityID == Global.cityIDForEnableChallenge && MenuSystem.CheckInternetConnection())
            {
                isPlayButtonClicked = false;
                SetStatScreen(LastPlayedCityID);
            }
            else
            {
                isPlayButtonClicked = true;
                SetStatScreen(LastPlayedCityID);
            }
            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.shortcut_play_button_tapped);
        }
    }
    /// <summary>
    /// Stops a pending quest-UI wait and detaches the refresh handler, so a hidden screen does not
    /// start the quest UI.
    /// </summary>
    void OnDisable()
    {
        if (showQusetCoroutine != null)
        {
            StopCoroutine(showQusetCoroutine);
        }
        DailyQuestManager.showQuestUIOnRefresh -= ShowQuestUIOnRefresh;
    }
    private static bool loadedQuestData = false;
    #region ShowQuestUI
    /// <summary>
    /// Stopping any earlier coroutine first keeps at most one wait running. A new wait starts only
    /// while an instance exists and general quest onboarding is done.
    /// </summary>
    public void ShowQuestUIOnRefresh()
    {
        if (showQusetCoroutine != null)
        {
            StopCoroutine(showQusetCoroutine);
        }
        if (instance && Global.isDailyQuestGeneralOnBoardingDone)
        {
            showQusetCoroutine = StartCoroutine(ShowQuestUIAfterClosingPopUp());
        }
    }

    /// <summary>
    /// Returns true only when IsAnyPopUpActive() is true and none of the listed pop-ups, the
    /// onboarding, the text pop-up or a player level-up is active. Evaluation stops at the first
    /// failing term.
    /// </summary>
    public bool isAnyPopUpNotActiveForDailyQuest()
    {
        return IsAnyPopUpActive() && !stats.statScreen.activeSelf && !customerSupportPopup.activeSelf && !thanksGivingEvent.eventOverPopUp.activeSelf && !challengeRewardPopup.activeSelf && !ChallangeModeFineshPopup.activeSelf && !OnBoarding.instance.onBoardingPlaying && !PitchSystem.instance.offerPopup.activeSelf
            && !PitchSystem.instance.starterPack.activeSelf && !MainMenuState.instance.textPopUp.activeInHierarchy && !cities[Global.cityID].challangeModepopup.activeSelf && !stats.levelRewardPopUp.activeSelf && !cityNotUnlockedPopUp.activeSelf && !cityUnlockInfoObjects.cityLockedPopUp.activeSelf && !downloadCityPopup.activeSelf && !cruiseRoyaleInfoPopUp.activeSelf && !thanksGivingEvent.thanksGivingOfferPopUp.activeSelf && !thanksGivingEvent.cyberMondayOfferPopUp.activeSelf && !Global.isPlayerLevelUp;
    }

    /// <summary>
    /// WaitUntil re-checks the condition once per frame. After it passes, the refresh flag is
    /// cleared and the quest UI opens only if its handler exists and is not already showing.
    /// </summary>
    private IEnumerator ShowQuestUIAfterClosingPopUp()
    {
        yield return new WaitUntil(() => isAnyPopUpNotActiveForDailyQuest() == true);
        DailyQuestManager.isShowDailyQuestUIOnRefresh = false;
        if (DailyQuestUIHandler.Instance && !DailyQuestUIHandler.Instance.isUIActive)
        {
            DailyQuestUIHandler.Instance.OnClickShowUIButton();
        }
    }
    #endregion ShowQuestUI
    #region PartyBusRewardPopUp
    /// <summary>
    /// The waits pass one after another. Each checks only its own condition, so an earlier
    /// condition may be false again by the time a later one passes.
    /// </summary>
    private IEnumerator AutoSurfingPartyBusRewardPopUp()
    {
        yield return new WaitUntil(() => !isAnyPopup);
        yield return new WaitUntil(() => !OnBoarding.instance.onBoardingPlaying);
        yield return new WaitUntil(() => !DailyQuestUIHandler.isDailyQuestAnimationPlaying);
        yield return new WaitUntil(() => !DailyQuestUIHandler.Instance.isUIActive);
        // Counts real time, so a Time.timeScale of 0 does not stall this step.
        yield return new WaitForSecondsRealtime(0.1f);
        yield return new WaitUntil(() => IscarnivalParticipationPopupSurfaced == true);
        // Because this flag is set just above, the reward depends only on the quest switch and on
        // iDailyQuestPartyBusReward being 0.
        Global.IsPartyBusOnBoardingDone = true;
        if (Global.isDailyQuestEnabledFromSwrve && DailyQuestManager.Instance.iDailyQuestPartyBusReward == 0 && Global.IsPartyBusOnBoardingDone)
        {
            DailyQuestUIHandler.Instance.ShowAutoRewardForPartyBus();
        }
    }
    #endregion
    public static double timeFromChallengeUnlockedForAnalytic = 0f;
    private static bool isListFilled = false;
    private static List<int> randomCarnivalCities = new List<int>();
    #endregion
}

/*
 * Sets up and starts a level as one state of a menu state machine. OnEnter prepares the HUD, the
 * ticket display and per-city onboarding flags. Start reads level data, fills the labels, resets
 * per-level counters and copies the city's kitchen sprites by name from Game.spriteDict. Start
 * then runs a timed intro: DisplayLevelGoals shows the goal panel, PlayDisableLevelGoalAnimation
 * counts two unscaled seconds, and a second DisplayLevelGoals pass hides the panel, activates the
 * customer handler and game manager and starts the level. Update sends Escape to OnBack, which
 * closes one open layer per press or else pauses, and ComputeSize fits the camera to the screen's
 * aspect ratio.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Globalization;
using TopicsAndProperties;





/// <summary>
/// This class loads the required level and keeps a check on the target registered. It also starts the level.
/// </summary>
public class InGameState : MenuState
{

    /// <summary>
    /// Used only in Start, and only for a demo level: the coin image is hidden, and the target
    /// object's RectTransform gets a new size and anchored position. Nothing changes unless both
    /// references are assigned.
    /// </summary>
    public GameObject coinImgFromLevelGoal;
    public GameObject targetObjFromLevelGoal;
    /// <summary>
    /// Static flag set true whenever this state is entered. Nothing in this class sets it back to
    /// false, so other readers must not expect OnExit to clear it.
    /// </summary>
    public static bool isPlayerPlaying;
    public Sprite SeasonalKitchenSprite;
    /// <summary>
    /// Key that Start looks up in BundleScript.spriteDictForEvent to replace KitchenImage's sprite.
    /// The lookup happens only in city 6, and only when the seasonal event is the mode the player
    /// clicked into.
    /// </summary>
    public string SeasonalKitchenSpriteName;
    public GameObject InGameFrame;
    public UnityEngine.SpriteRenderer KitchenImage;

    /// <summary>
    /// Root of the gameplay objects. OnEnter activates it, and OnExit leaves its active state
    /// unchanged.
    /// </summary>
    public GameObject gamePlay = null;
    /// <summary>
    /// Refill offer popup. While it is open, a Back press closes it through
    /// DisableRefillPopupNotPurchased before the pause step is reached.
    /// </summary>
    public GameObject refillPopup = null;
    public GameObject refillButton;
    public Text refillButtonGemCostText;
    public Transform refillPopupPos;


    public GameObject gameManager = null;
    public GameObject customerHandler = null;
    /// <summary>
    /// Refill plus button for the city's special item. EnableRefillPlusButton switches it on when
    /// the stock is at or below zero, and this class only ever activates it, never hides it.
    /// </summary>
    public GameObject refillSpecialItem2 = null;
    /// <summary>
    /// In-game HUD. OnEnter shows it together with its parent unless the boost popup is open, in
    /// which case the menu HUD stays up instead. OnExit hides both it and its parent.
    /// </summary>
    public GameObject inGameHUD = null;
    /// <summary>
    /// Hidden on entry while mission or achievement onboarding is unfinished, and also for demo
    /// levels. The Button on its first child becomes interactable only once DisplayLevelGoals
    /// starts the level.
    /// </summary>
    public GameObject missionButton = null;
    /// <summary>
    /// Goal panel shown and hidden by DisplayLevelGoals. Its Animator gets the disable trigger when
    /// the countdown ends, and is rebound when play begins so that the next showing starts from its
    /// default state.
    /// </summary>
    public GameObject levelGoalDisplay = null;
    /// <summary>
    /// Overlay that Start turns on and DisplayLevelGoals turns off when play begins. While it is
    /// active in the hierarchy, OnBack skips the pause step, so the player cannot pause during the
    /// goal intro.
    /// </summary>
    public GameObject bgOverlay;


    /// <summary>
    /// Level label chosen in Start: tutorial text for a demo level, otherwise the challenge,
    /// seasonal event or normal level number, each with Arabic handling.
    /// </summary>
    public Text levelNoText = null;
    /// <summary>
    /// Shows the first level target. For a demo level it is emptied and its first child is shown
    /// instead.
    /// </summary>
    public Text levelGoalText = null;
    /// <summary>
    /// Both filled once in Start from LevelData: the customer count as a plain number, and the
    /// timer as mm:ss.
    /// </summary>
    public Text totalCustomerRemainingLabel = null;
    public Text remainingTimeLabel = null;
    /// <summary>
    /// Hidden for demo levels. Its Button becomes interactable when the level starts.
    /// </summary>
    public GameObject pauseBtn = null;
    /// <summary>
    /// For challenge and seasonal event levels, every StarHUD child is hidden and TicketHUD's first
    /// child is shown. Outside challenge mode the ticket child is hidden unless the seasonal block
    /// shows it again.
    /// </summary>
    public GameObject StarHUD, TicketHUD;
    public Animator tomatoAnimator=null;
    public Animator cheeseAnimator=null;
    public Animator oliveAnimator=null;
    public static bool isFromGamePlay;
    /// <summary>
    /// Greyed and lit ticket images. Their sprites are replaced with the seasonal event versions
    /// when the seasonal event is the clicked mode.
    /// </summary>
    public GameObject goldTicketDisable;
    public GameObject goldTicketEnable;

    /// <summary>
    /// Seasonal ticket sprites and the names used to fetch the bundled versions from
    /// BundleScript.spriteDictForEvent. The name lookups are assigned last, so the fetched sprites
    /// are the ones that stay.
    /// </summary>
    public Sprite SeasonalEventTicketGrey;
    public string SeasonalEventTicketGreyName;
    public Sprite SeasonalEventTicket;
    public string SeasonalEventTicketName;
    public Transform mainGamePlayObject;

    /// <summary>
    /// this variable provides the coroutine running to disable the goal display sprite
    /// </summary>
    
    private Coroutine displayGoal;
    /// <summary>
    /// Screen size captured by ComputeSize each time this state is entered. The aspect-ratio text
    /// is built from these two values.
    /// </summary>
    private float targetWidth;
    private float targetHeight;

    /// <summary>
    /// the InGameState class is maintained as a singleton class
    /// </summary>
    private static InGameState _instance;
    /// <summary>
    /// Lazy singleton accessor. It returns the instance stored by Awake, or searches the scene the
    /// first time it is read before any Awake has run. If the scene has no InGameState it returns
    /// null, and callers must handle that.
    /// </summary>
    public static InGameState instance
    {
        get
        {
            if (_instance == null)
            {
                // FindObjectOfType skips inactive objects, so an InGameState on a disabled
                // GameObject is not found by this search.
                _instance = GameObject.FindObjectOfType<InGameState>();
            }
            return _instance;

        }
    }

    /// <summary>
    /// Animator that receives the IsCelebrate trigger 0.2 seconds of game time after the
    /// level-start sound plays.
    /// </summary>
    public Animator levelGoalPizzaGirl;


    /// <summary>
    /// This function initalizes the things to be done in the Awake phase of this script
    /// </summary>
    void Awake()
    {
        // The first instance to wake takes the singleton slot. Later instances leave the slot
        // unchanged but still run the rest of Awake and disable themselves.
        if (_instance == null)
        {
            _instance = this;
        }
        // Starts disabled so that Update does not poll Escape until OnEnter or Start turns the
        // component back on.
        enabled = false;
        // Identifies this component to the menu system as the in-game state.
        stateID = StateID.InGameState;

        // Both gameplay drivers stay inactive until the second DisplayLevelGoals pass switches
        // them on. This keeps customers and kitchen logic from running while the goal intro is on
        // screen.
        if (customerHandler != null)
        {
            customerHandler.SetActive(false);
        }

        if (gameManager != null)
        {
            gameManager.SetActive(false);
        }
    }

    /// <summary>
    /// This function is called on entering this state
    /// </summary>
    public override void OnEnter()
    {
        // Remembers the current city as the last one played, so the city screen can return to it
        // later.
        CitySelectionState.LastPlayedCityID = Global.cityID;
        isPlayerPlaying = true;

        // Clears the map screen's level-click flag now that the level has opened.
        MenuSystem.isLevelClicked = false;

        // Stops the platform activity indicator that Unity's Handheld API shows while loading.
        Handheld.StopActivityIndicator();

        // Shows the special-item refill plus right away if the city's stock is already empty on
        // entry.
        EnableRefillPlusButton();
        // Runs before the HUD is switched on. It reads the current screen size, sets the camera
        // size, and moves tutorial hands only on onboarding objects that are already active at
        // this moment.
        ComputeSize();
        // Set isGrillEmptyFor5Sec to false at the start of each level
        Global.isGrillEmptyFor5Sec = false;

        // Challenge-mode test: the challenge is enabled and unlocked for this city, and the level
        // was not opened through CitySelectionState's play button. Start and the attempt counter
        // in DisplayLevelGoals repeat the same three checks, so any change must be made in all
        // three places.
        if (Global.isChallengeEnabled[Global.cityID] && Global.isChallangeUnlocked[Global.cityID] && !CitySelectionState.isPlayButtonClicked)
        {
            // Entering a challenge level removes the player from the challenge slackers push
            // topic.
            TopicsManager.GetInstance().UnsubscribeToTopic(new string[] { "challenge_mode_slackers" });

            if (!string.IsNullOrEmpty(Global.ChallengeTriggerTime))
            {
                // Parsed with the invariant culture, so the stored text reads the same on any
                // device locale. A parsed year of 1 is DateTime's default value, and the check
                // below treats it as no trigger time.
                DateTime triggerTime = Convert.ToDateTime(Global.ChallengeTriggerTime, CultureInfo.InvariantCulture);
                // Last-day topics are updated only when all of these hold: a challenge city is
                // recorded, the trigger time is real, there is an internet connection, and a
                // server time exists to compare against.
                if (Global.cityIDForEnableChallenge != -1 && triggerTime.Year != 1 && MenuSystem.CheckInternetConnection() && !string.IsNullOrEmpty(Global.ServerTime))
                {
                    DateTime currentTime = Convert.ToDateTime(Global.ServerTime, CultureInfo.InvariantCulture);
                    // Elapsed time uses the server time, not the device clock. Example: 3.6 days
                    // elapsed gives TotalDays 3.6, which casts to 3, so the topics switch. 4.1
                    // days casts to 4 and nothing changes. Server times earlier than the trigger
                    // are excluded by the non-negative check.
                    TimeSpan timediff = currentTime - triggerTime;
                    // The challenge runs four days; this is its last one.
                    if (timediff.TotalDays >= 0 && (int)timediff.TotalDays == 3)
                    {
                        // Moves the player from the last-day slackers topic to the last-day
                        // engagers topic.
                        TopicsManager.GetInstance().SubscribeToTopic("challenge_mode_last_day_engagers");
                        TopicsManager.GetInstance().UnsubscribeToTopic(new string[] { "challenge_mode_last_day_slackers" });
                    }
                }
            }
            // Challenge levels replace the star HUD with the ticket: every star child is hidden
            // and the first ticket child is shown.
            for (int i = 0; i < StarHUD.transform.childCount; i++)
            {
                StarHUD.transform.GetChild(i).gameObject.SetActive(false);
            }

            TicketHUD.transform.GetChild(0).gameObject.SetActive(true);

        }
        else{
            // Outside challenge mode the ticket is hidden. The seasonal event block below can show
            // it again, so that block must stay after this one.
            if (TicketHUD.transform.GetChild(0).gameObject.activeSelf)
            {
                TicketHUD.transform.GetChild(0).gameObject.SetActive(false);
            }
        }

        // Seasonal event levels get the same star-to-ticket swap as challenge levels. Both ticket
        // images are also switched to the event sprites, fetched by name from the bundle
        // dictionary.
        if (SeasonalEventManager.IsSeasonalEventClicked == 1)
        {
            for (int i = 0; i < StarHUD.transform.childCount; i++)
            {
                StarHUD.transform.GetChild(i).gameObject.SetActive(false);
            }

            TicketHUD.transform.GetChild(0).gameObject.SetActive(true);

            goldTicketDisable.GetComponent<Image>().sprite = SeasonalEventTicketGrey;
            goldTicketDisable.GetComponent<Image>().sprite = BundleScript.spriteDictForEvent[SeasonalEventTicketGreyName];
            goldTicketEnable.GetComponent<Image>().sprite = SeasonalEventTicket;
            goldTicketEnable.GetComponent<Image>().sprite = BundleScript.spriteDictForEvent[SeasonalEventTicketName];
        }

        // The mission button stays hidden until both mission and achievement onboarding have
        // finished. The demo check at the end of this method can hide it too.
        if (!Global.isMissionOnBoardingDone || !Global.isAchievementOnBoardingDone)
        {
           missionButton.SetActive(false);
        }


        // Turned back on so that Update starts watching for Escape again.
        enabled = true;

        // Global flag that marks gameplay as running. OnExit clears it.
        Global.isGamePlayState = true;

        gamePlay.SetActive(true);

        // While the boost popup is open, the menu HUD and its parent are shown. Otherwise the
        // in-game HUD and its parent are shown and the menu HUD is hidden.
        if (BoostUIHandler.instance.BoostPopUp.activeSelf)
        {
            if (CitySelectionState.instance != null)
            {
                CitySelectionState.instance.menuHUD.transform.parent.gameObject.SetActive(true);
                CitySelectionState.instance.menuHUD.SetActive(true);
            }
        }
        else
        {
            // The parent is activated first, so that activating the HUD itself makes it visible in
            // the hierarchy.
            inGameHUD.transform.parent.gameObject.SetActive(true);
            inGameHUD.SetActive(true);

           
            CitySelectionState.instance.menuHUD.transform.parent.gameObject.SetActive(false);
            CitySelectionState.instance.menuHUD.SetActive(false);

        }

        // Collectable coins already spawned under a hidden parent become visible again. A parent
        // that is empty or missing is left alone.
        if (GenerateCollectableCoins.instance.parentObj != null && GenerateCollectableCoins.instance.parentObj.childCount > 0 &&
            !GenerateCollectableCoins.instance.parentObj.gameObject.activeSelf)
        {
            GenerateCollectableCoins.instance.parentObj.gameObject.SetActive(true);
        }

        // Sound effects are unmuted only when the player has SFX switched on. Otherwise they stay
        // as they are.
        if (Global.isSfxOn)
        {
            SoundManager.instance.MuteAllSFXFromList(false);
        }

        // Marks onboarding as playing when neither the pasta tutorial nor the coffee tutorial is
        // done. The per-city checks below only ever set this flag to true, so they can add to it
        // but not clear it.
        if (!Global.isPastaOnBoardingDone && !Global.isCoffeeOnBoardingDone)
        {
            OnBoarding.instance.onBoardingPlaying = true;
        }

        // Per-city first-time tutorial checks. Several cases first mark tutorials as done when the
        // player's latest unlocked level in that city is already past them. Replaying an early
        // level then does not repeat a tutorial the player has already moved beyond.
        switch (Global.cityID)
        {
            case 0:
                // The garlic bread tutorial is flagged on the exact level where the second product
                // upgrade unlocks, while its done flag is false.
                if(!Global.isGarlicBreadOnBoardingDone && Global.levelNumber == UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[1].unlockLevel)
                    OnBoarding.instance.onBoardingPlaying = true;
                break;
            case 3: //bakery
                // Bakery flags are backfilled from progress. Example: latestLevelUnlocked[3] = 6
                // passes the >1 and >4 checks but not >7. First order, glaze butter cake and glaze
                // unlocking are marked done, while meringue garnishing stays pending.
                if (Global.latestLevelUnlocked[3] > 1)
                {
                    Global.isBakerFirstOrderOnBoardingDone = true;
                }

                if (Global.latestLevelUnlocked[3] > 4)
                {
                    Global.isBakerGlazeButterCakeOnBoardingDone = true;
                    Global.isBakerFirstOrderOnBoardingDone = true;
                    Global.IsGlazeUnlockingOnBoardingDone = true;
                }

                if (Global.latestLevelUnlocked[3] > 7)
                {
                    Global.IsMeringueForGarnishingOnBoardingDone = true;
                    Global.isBakerGlazeButterCakeOnBoardingDone = true;
                    Global.isBakerFirstOrderOnBoardingDone = true;
                    Global.IsGlazeUnlockingOnBoardingDone = true;
                }

                // Each remaining bakery tutorial is tied to one level number. Level 4 is checked
                // twice, but both checks set the same flag.
                if (!Global.isBakerFirstOrderOnBoardingDone && Global.levelNumber == 1)
                    OnBoarding.instance.onBoardingPlaying = true;
                if (!Global.isBakerGlazeButterCakeOnBoardingDone && Global.levelNumber == 4)
                    OnBoarding.instance.onBoardingPlaying = true;
                if (!Global.IsGlazeUnlockingOnBoardingDone && Global.levelNumber == 4)
                    OnBoarding.instance.onBoardingPlaying = true;
                if (!Global.IsMeringueForGarnishingOnBoardingDone && Global.levelNumber == 7)
                    OnBoarding.instance.onBoardingPlaying = true;
                break;

            case 6: //BBQ

                // BBQ tutorials form an else-if chain: mash potato on level 1, then mac and cheese
                // and corn dog on the unlock levels of the seventh and tenth ingredient upgrades.
                // Only the first matching branch runs.
                if (!Global.isMashPotatoOnBoardingDone && Global.levelNumber == 1)
                {
                    OnBoarding.instance.onBoardingPlaying = true;
                }
                else if (!Global.isMacNCheeseOnBoardingDone && Global.levelNumber == UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[6].unlockLevel)
                {
                    OnBoarding.instance.onBoardingPlaying = true;
                }
                else if (!Global.isCornDogOnBoardingDone && Global.levelNumber == UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[9].unlockLevel)
                {
                    OnBoarding.instance.onBoardingPlaying = true;

                }
                break;

            case 8: //waffle

                // Waffle tutorials are pinned to levels 1, 5, 15 and 25, each gated by its own
                // done flag. Only the first match in the chain is flagged.
                if (!Global.isLevel_1_OnboardingInWaffleStreetDone && Global.levelNumber == 1)
                {
                    OnBoarding.instance.onBoardingPlaying = true;
                }
                else if (!Global.isLevel_5_OnboardingInWaffleStreetDone && Global.levelNumber == 5)
                {
                    OnBoarding.instance.onBoardingPlaying = true;

                }
                else if (!Global.isLevel_15_OnboardingInWaffleStreetDone && Global.levelNumber == 15)
                {
                    OnBoarding.instance.onBoardingPlaying = true;

                }
                else if (!Global.isLevel_25_OnboardingInWaffleStreetDone && Global.levelNumber == 25)
                {
                    OnBoarding.instance.onBoardingPlaying = true;

                }
                break;

            case 9: //icecream

                // Any player who has unlocked past level 1 in this city skips the level 1 tutorial
                // from here on.
                if (Global.latestLevelUnlocked[9] > 1)
                {
                    Global.IsLevel1_IceCreamStreetOnboardinDone = true;
                }


                if (!Global.IsLevel1_IceCreamStreetOnboardinDone && Global.levelNumber == 1)
                {
                    OnBoarding.instance.onBoardingPlaying = true;
                }

                break;

            case 10: //BubbleTea

                // Progress past level 1 and past level 18 backfills the two bubble tea tutorial
                // flags. The level 18 branch below also sets OnBoarding's disableTimer.
                if (Global.latestLevelUnlocked[10] > 1)
                {
                    Global.Islevel_1_BubbleteaOnboardingDone = true;
                }

                if (Global.latestLevelUnlocked[10] > 18)
                {
                    Global.Islevel_18_BubbleteaOnboardingDone = true;
                }


                if (!Global.Islevel_1_BubbleteaOnboardingDone && Global.levelNumber == 1)
                {
                    OnBoarding.instance.onBoardingPlaying = true;
                }
                else if (!Global.Islevel_18_BubbleteaOnboardingDone && Global.levelNumber == 18)
                {
                    OnBoarding.instance.onBoardingPlaying = true;
                    OnBoarding.instance.disableTimer = true;

                }
                break;

            case 11: //FishAndChips

                // Unlike the earlier cities, playing any level above 1 also marks the first
                // tutorial done, not only having unlocked past it.
                if (Global.latestLevelUnlocked[11] > 1 || Global.levelNumber>1)
                {
                    Global.Islevel_1_FishAndOnboardingDone = true;
                }


                if (!Global.Islevel_1_FishAndOnboardingDone && Global.levelNumber == 1)
                {
                    OnBoarding.instance.onBoardingPlaying = true;
                }
                break;

            case 12: //Alpine

                // The bratwurst tutorial (level 1) and the rosti tutorial (level 12) are each
                // skipped once either the latest unlocked level or the level being played is
                // beyond them.
                if (Global.latestLevelUnlocked[12] > 1 || Global.levelNumber > 1)
                {

                    Global.TeachBratwurstDone = true;

                }
                

                if (!Global.TeachBratwurstDone && Global.levelNumber == 1)
                {
                    OnBoarding.instance.onBoardingPlaying = true;
                }

                if (Global.latestLevelUnlocked[12] > 12 || Global.levelNumber > 12)
                {

                    Global.TeachRostiDone = true;
                }

                if (!Global.TeachRostiDone && Global.levelNumber == 12)
                {
                    OnBoarding.instance.onBoardingPlaying = true;
                }
                break;

            case 14: //SpaceStreet
                // Level 1 runs the space street tutorial. Opening any later level while it is
                // still undone marks both the gameplay and the level-result tutorials as done.
                if (!Global.IsSpaceStreetGamePlayBoardingDone && Global.levelNumber == 1)
                {
                    OnBoarding.instance.onBoardingPlaying = true;
                }
                if (!Global.IsSpaceStreetGamePlayBoardingDone && Global.levelNumber > 1)
                {
                    Global.IsSpaceStreetGamePlayBoardingDone = true;
                    Global.IsSpaceStreetLevelResultBoardingDone = true;
                }
                break;
            case 15: //RamenStreet
                break;
            case 16: //TacoStreet
                break;
        }

        // Refreshes the achievement and quest UI on the AchievementsState component that shares
        // this GameObject.
        GetComponent<AchievementsState>().UpdateUI();
        GetComponent<AchievementsState>().SetQuestUI();

        // Copies the running XP total into earnedXP at level entry.
        Global.earnedXP = Global.totalXPEarned;
        // Demo levels hide both the pause and mission buttons. This runs after the earlier code
        // that may have left the mission button visible.
        if (ServerDataHandler.OpenDemoLevel)
        {
            pauseBtn.SetActive(false);
            missionButton.SetActive(false);
        }
    }

    /// <summary>
    /// This function is called on exiting this state
    /// </summary>
    public override void OnExit()
    {
        // Undoes the entry steps that affect input and the HUD: Update stops polling, the global
        // gameplay flag clears, and the in-game HUD and its parent are hidden.
        enabled = false;
        Global.isGamePlayState = false;
        inGameHUD.transform.parent.gameObject.SetActive(false);
        inGameHUD.SetActive(false);

    }

    /// <summary>
    /// This function is called on click Back button
    /// </summary>
    public override void OnBack()
    {
        // Back is handled as a priority list. Each open layer is closed and the method returns, so
        // one press closes one thing, and only when none applies does it fall through to pausing.
        // During the level-result hand tutorial the result screen is exited first, and the checks
        // below still run.
        if (OnBoarding.instance.onBoardingPlaying && OnBoarding.instance.currentBoardingID == InGameBoardingIDs.LevelResultHandOnBoarding)
        {
            GetComponent<LevelResultState>().ExitInGame();
        }

        // A skippable tutorial takes the press as a tap through Global.isTapped, and nothing else
        // happens.
        if (OnBoarding.instance.onBoardingPlaying && OnBoarding.instance.onBoardingIsSkippable)
        {
            Global.isTapped = true;
            return;
        }

        // Back is ignored while the menu system has it disabled. DisplayLevelGoals clears this
        // flag once the level starts.
        if (MenuSystem.isBackDisabled)
            return;

        // An open logout confirmation is cancelled through FacebookManager.
        if (MenuSystem.instance.fbLogoutPopUp.activeSelf)
        {
            FacebookManager.instance.OnClickCancelFBLogout();
            return;
        }

        // An open notification popup is closed before any store or offer popup is looked at.
        if (MainMenuState.instance.notificationPopUp.activeSelf)
        {
            MainMenuState.instance.DisableNotificationPopUp();
            return;
        }

        // Closing the text popup also clears its text. Time resumes only if the boost popup is not
        // also open, and effects are unmuted when SFX is on.
        if (MainMenuState.instance.textPopUp.activeInHierarchy)
        {
            MainMenuState.instance.textPopUp.SetActive(false);
            MainMenuState.instance.popupText.text = string.Empty;

            if(!BoostUIHandler.instance.BoostPopUp.activeSelf)
                Time.timeScale = 1;

            if (Global.isSfxOn)
                SoundManager.instance.MuteAllSFXFromList(false);
            return;
        }

        // An open mini store is closed with a tap sound. The time scale returns to 1 unless the
        // boost popup is open.
        if (MiniStoreScript.instance != null)
        {
            if (MainMenuState.instance.notificationPopUp.activeSelf)
            {
                MainMenuState.instance.DisableNotificationPopUp();
                return;
            }
            if (MiniStoreScript.instance.transform.GetChild(0).gameObject.activeSelf)
            {
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                MiniStoreScript.instance.DisableMiniStore(true);

                if (!BoostUIHandler.instance.BoostPopUp.activeSelf)
                    Time.timeScale = 1;
                return;
            }
        }

        // The offer popup is closed through ChineseNewYearEvent with the argument true.
        if (ChineseNewYearEvent.instance.chineseOfferPopUp.activeSelf)
        {
            ChineseNewYearEvent.instance.DisableChineseOfferPopUp(true);
            return;
        }

        // Closing the boost popup plays the tap sound. It is checked after the stores, so a store
        // opened over it closes first.
        if (BoostUIHandler.instance != null && BoostUIHandler.instance.BoostPopUp.activeSelf)
        {
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
            BoostUIHandler.instance.DisableBoostPopUp();
            return;
        }

        if (MiniStoreScript.instance != null)
        {
            if (MainMenuState.instance.notificationPopUp.activeSelf)
            {
                MainMenuState.instance.DisableNotificationPopUp();
                return;
            }
            if (MiniStoreScript.instance.transform.GetChild(0).gameObject.activeSelf)
            {
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                MiniStoreScript.instance.DisableMiniStore();
                Time.timeScale = 1; 
                return;
            }
        }

        // An open refill popup is closed as not purchased, which also restores the refill plus and
        // the city's dustbin collider.
        if (refillPopup.activeSelf)
        {
            DisableRefillPopupNotPurchased();
            return;
        }

        // Nothing happens while the overlay is up. This covers the goal intro, from Start until
        // the level begins.
        if (bgOverlay.activeInHierarchy)
        {
        }
        else if(!OnBoarding.instance.onBoardingPlaying || (OnBoarding.instance.onBoardingPlaying && !OnBoarding.instance.onBoardingIsSkippable))
        {
            // Pauses only when the game manager reports the current moment as interruptable and
            // the level is not a demo.
            if (GameManager.instance.isInterruptable && !ServerDataHandler.OpenDemoLevel)
            {
                OnClickPauseButton();
            }
        }
    }

    // Use this for initialization
    void Start()
    {
        // Turns Update on when the component first starts, separately from OnEnter.
        enabled = true;

        // The overlay blocks OnBack's pause step until DisplayLevelGoals turns it off at level
        // start.
        bgOverlay.SetActive(true);
        // Tells the mission system that level-related missions apply to this in-game session.
        MissionSystemManager.instance.missionRelatedToLevelsInPerInGameSession = true;

        // The level file must be read before LevelData's target, customer count and timer are used
        // below.
        LevelData.ReadFromFile();

        // Demo levels show the goal text's first child and leave the text empty instead of showing
        // a number.
        if(ServerDataHandler.OpenDemoLevel)
        {
            if(levelGoalText.transform.childCount>0)
            {
                levelGoalText.transform.GetChild(0).gameObject.SetActive(true);
                levelGoalText.text = string.Empty;
            }
        }
        else
        {
             // Shows only the first entry of the level targets.
             levelGoalText.text = LevelData.levelTarget[0].ToString();
            
        }
        

            

        // Label setup is wrapped so that any exception here is caught and ignored. The counter
        // resets and intro coroutines below still run.
        try
        {
            // The label source is picked in this order: demo, challenge, seasonal event, normal
            // level. Each branch passes Arabic text through ArabicFixer and turns a MiddleLeft
            // alignment into MiddleRight. Other alignments are kept.
            if (ServerDataHandler.OpenDemoLevel)
            {
                if (coinImgFromLevelGoal != null && targetObjFromLevelGoal != null)
                {
                    coinImgFromLevelGoal.SetActive(false);
                    targetObjFromLevelGoal.GetComponent<RectTransform>().sizeDelta = new Vector2(168f, 36.9f);
                    targetObjFromLevelGoal.GetComponent<RectTransform>().anchoredPosition = new Vector2(-0.8f, -55.5f);
                }

                if (Global.oldLanguageSelected == "Arabic")
                {
                    levelNoText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("tutorial"), false, false);

                    if (levelNoText.alignment == TextAnchor.MiddleLeft)
                        levelNoText.alignment = TextAnchor.MiddleRight;
                }
                else
                {
                    levelNoText.text = Localization.Get("tutorial");
                }
            }
            else if(Global.isChallangeUnlocked[Global.cityID] && Global.isChallengeEnabled[Global.cityID] && !CitySelectionState.isPlayButtonClicked)
            {
                if (Global.oldLanguageSelected == "Arabic")
                {
                    levelNoText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("level") + " " + Global.challangeLevelNumber, false, false);

                    if (levelNoText.alignment == TextAnchor.MiddleLeft)
                        levelNoText.alignment = TextAnchor.MiddleRight;
                }
                else
                {   
                    levelNoText.text = Localization.Get("level") + " " + Global.challangeLevelNumber;
                }
            }
            else if(SeasonalEventManager.EventParticipated && SeasonalEventManager.isSeasonalEventRunning && SeasonalEventManager.IsSeasonalEventClicked == 1)
            {
                // Seasonal labels need the event joined, running and chosen as the mode. A running
                // event alone falls through to the normal level number.
                if (Global.oldLanguageSelected == "Arabic")
                {
                    levelNoText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("level") + " " + Global.seasonalEventLevelNo, false, false);

                    if (levelNoText.alignment == TextAnchor.MiddleLeft)
                        levelNoText.alignment = TextAnchor.MiddleRight;
                }
                else
                {
                    levelNoText.text = Localization.Get("level") + " " + Global.seasonalEventLevelNo;
                }
            }
            else
            {
                if (Global.oldLanguageSelected == "Arabic")
                {
                    levelNoText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("level") + " " + Global.levelNumber, false, false);

                    if (levelNoText.alignment == TextAnchor.MiddleLeft)
                        levelNoText.alignment = TextAnchor.MiddleRight;
                }
                else
                {
                    levelNoText.text = Localization.Get("level") + " " + Global.levelNumber;
                }
            }
            // Starting customer count, from the level file.
            totalCustomerRemainingLabel.text = LevelData.maxCustomer.ToString();
            float timer = LevelData.levelTimer;           
            // Formats whole seconds as mm:ss. Example: 125.7 truncates to 125, giving 2 minutes 5
            // seconds, shown as 02:05. 3725 gives 62:05, because minutes are not capped. A
            // negative timer leaves the label as it was.
            if (timer >= 0.0f)
            {
                int minutes = (int)(timer) / 60;
                int seconds = (int)(timer) % 60;
                remainingTimeLabel.text = string.Format("{0:00}:{1:00}", minutes, seconds);
            }
        }
        catch (Exception)
        {
           
        }
        
       // Space street starts its background music here. BBQ and ramen start their sounds only
       // after the goal animation ends.
       if(Global.cityID==14)
        {
            SoundManager.instance.PlayBGSound(SoundState.BG_MUSIC_GAMEPLAY);
        }

        

		
	    // Per-level challenge counters are zeroed before play, so counts from the previous level
	    // do not carry into this one.
	    Global.noOfPastaServedInALevel = 0;
        Global.noOfCustomerWhoPayedTipInALevel = 0;
        Global.isCustomerLost = false;
        Global.noOfCoffeeServedIn3Seconds = 0;
        Global.noOfCoffeeServedIn5Seconds = 0;
        Global.noOfCustomersLostInALevel = 0;
        Global.noOfGreenTeaServedIn8Seconds = 0;
        Global.discardDishesIntoDustbinInALevel = 0;
        Global.isDishBurned = false;
        Global.noOfTofuServedIn7Seconds = 0;
        Global.noOfPuddingServedIn2Seconds = 0;
        Global.isDishBurned = false;
        Global.noOfWaffleMade3In7Seconds = 0;
        Global.noOfRedVelvetHotChocolateServe3In3Seconds = 0;
        Global.noOfWaffleStreetWaffleServe3In3Seconds = 0;
        Global.NoOf3SmoothiesIn15SecInIceCream = 0;
        Global.NoOfIceCreamIn10Seconds = 0;

        // When Back is disabled, SceneDisplay runs the cloud transition after 0.5 seconds and the
        // goal panel waits 3 seconds. Otherwise the cloud object and its parent are hidden at once
        // and the panel waits only 0.5 seconds.
        if (MenuSystem.isBackDisabled)
        {
            // StartCoroutine runs AssignSprites up to its only yield before returning, so all
            // kitchen sprites are set before the goal coroutine starts.
            StartCoroutine(AssignSprites());
            // Invoke finds SceneDisplay by its string name. Renaming that method would silently
            // stop the transition, with no compile error.
            Invoke("SceneDisplay", 0.5f);

            // The handle is kept in displayGoal, so the goal coroutines can be referred to and
            // stopped later.
            displayGoal = StartCoroutine(DisplayLevelGoals(true, 3.0f));
        }
        else
        {
            StartCoroutine(AssignSprites());
            MenuSystem.instance.cloudObject.transform.parent.gameObject.SetActive(false);
            MenuSystem.instance.cloudObject.SetActive(false);

            displayGoal = StartCoroutine(DisplayLevelGoals(true, 0.5f));
        }
        // City 6 swaps the kitchen backdrop for the seasonal event sprite when the event is the
        // chosen mode.
        if(Global.cityID==6)
        {
            if ( SeasonalEventManager.IsSeasonalEventClicked == 1)
            {
                KitchenImage.sprite = BundleScript.spriteDictForEvent[SeasonalKitchenSpriteName];
            }
        }
    }
    /// <summary>
    /// Target of the delayed Invoke in Start. It starts the menu system's cloud transition with
    /// argument 1.
    /// </summary>
    private void SceneDisplay()
    {
        MenuSystem.instance.CloudStateTransition(1);
    }
    // Update is called once per frame
    void Update()
    {
        // Unity reports the Android back key as Escape. The press is ignored while SwrveManager
        // reports in-app messages as enabled.
        if (Input.GetKeyDown(KeyCode.Escape) && !SwrveManager.GetInstance().IsIamEnabled)
        {
            OnBack();
        }
    }

    /// <summary>
    /// Two-phase intro. With true, it waits, shows the goal panel, sends analytics, plays the start
    /// sound and hands off to PlayDisableLevelGoalAnimation. With false, it waits, hides the panel
    /// and starts gameplay. Normal-path timeline: panel at 0.5 s, celebration about 0.2 s later,
    /// disable trigger after two unscaled seconds, then play 0.3 s after that.
    /// </summary>
    private IEnumerator DisplayLevelGoals(bool isDisplay, float waitTime)
    {
        // WaitForSeconds counts scaled time, so a time scale of zero holds the intro at this
        // point.
        yield return new WaitForSeconds(waitTime);

        levelGoalDisplay.SetActive(isDisplay);
        if (!isDisplay)
        {
            bool canRunTutorial = true;

            if (canRunTutorial)
            {
                // The handler and manager are activated here and not earlier, which keeps them
                // idle through the intro. Back is re-enabled, and the customer handler starts the
                // level before the city setup below runs.
                customerHandler.SetActive(true);
                gameManager.SetActive(true);
                MenuSystem.isBackDisabled = false;

                CustomerHandler.instance.StartLevel();
                #region Rushpizza
                // City setup after the level starts. Within a case, each tutorial that fires sets
                // canRunTutorial to false, so later checks in that case are skipped. At most one
                // of those gated tutorials is shown per level start, and the rest wait for later
                // starts.
                switch (Global.cityID) //citywise tutorials
                {
                    case 0:

                        // The white sauce pasta tutorial does not clear canRunTutorial, so one
                        // more rush pizza tutorial can still be shown after it in the same start.
                        if (Global.WhiteSaucePastaUnlocked == 1 && !Global.isWhitePastaOnBoardingDone && canRunTutorial)
                        {
                            OnBoarding.instance.disableTimer = true;
                            OnBoarding.instance.onBoardingPlaying = true;
                            OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.youCanServeWhiteSaucePasta);
                            // The dustbin's BoxCollider is disabled while this tutorial is
                            // displayed.
                            KitchenManager.instance.dustbin.GetComponent<BoxCollider>().enabled = false;
                        }

                        // Example: basil and cheese are both unlocked and neither tutorial is
                        // done. Basil is shown and clears canRunTutorial, so the cheese tutorial
                        // waits for the next level start.
                        if (Global.isBasilUnlocked && !Global.isBasilUnlockedOnBoardingDone && canRunTutorial)
                        {
                            OnBoarding.instance.onBoardingPlaying = true;
                            OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.basilIntro);
                            canRunTutorial = false;
                        }

                        if (Global.Ingredient2Unlocked == 1 && !Global.isCheeseUnlockedOnBoardingDone && canRunTutorial)
                        {
                            OnBoarding.instance.onBoardingPlaying = true;
                            OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.canAddCheese);
                            canRunTutorial = false;

                        }
                        if (Global.Ingredient3Unlocked == 1 && !Global.isOlivesUnlockedOnBoardingDone && canRunTutorial)
                        {
                            OnBoarding.instance.onBoardingPlaying = true;
                            OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.canAddOlives);
                            canRunTutorial = false;

                        }

                        if (Global.IsSpecialItem_2_Unlocked == 1 && !Global.isCheeseCakeOnBoardingDone && canRunTutorial)
                        {
                            OnBoarding.instance.onBoardingPlaying = true;

                            // Which cheesecake message appears depends on whether the bruschetta
                            // tutorial has already run. The bruschetta check below mirrors this
                            // choice.
                            if (Global.isBruschettaOnBoardingDone)
                            {
                                OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.onceCheeseCakeMsg);
                            }
                            else
                                OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.youCanServeCheeseCake);
                            canRunTutorial = false;

                        }

                        if (Global.SideBeverage2Unlocked == 1 && !Global.isPeachTeaOnBoardingDone && canRunTutorial)
                        {
                            OnBoarding.instance.onBoardingPlaying = true;
                            OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.peachTeaUnlocked);
                            canRunTutorial = false;

                        }


                        if ((Global.IsSpecialItem_1_Unlocked == 1 && !Global.isBruschettaOnBoardingDone) && canRunTutorial)
                        {
                            OnBoarding.instance.onBoardingPlaying = true;

                            if (Global.isCheeseCakeOnBoardingDone)
                            {
                                OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.onceBruschettaMsg);
                            }
                            else
                                OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.youCanServeBruschetta);

                            canRunTutorial = false;
                        }

                        // Main beverage preparation starts only once the coffee tutorial is
                        // finished.
                        if (Global.isCoffeeOnBoardingDone)
                        {
                            KitchenManager.instance.StartPreparingMainBeverage();
                        }

                        // The pasta auto cooker is started through StartBoth when it is enabled
                        // for this city.
                        if (Global.isAutoCookerEnabledForPasta)
                        {
                            AutoCookerManager.instance.StartBoth();
                        }


                        break;
                    case 1:

                        // The pizza city always starts its main beverage. Its first-order tutorial
                        // is flagged only on level 1 while undone.
                        PizzaKitchenManager.instance.StartPreparingMainBeverage();

                        if (Global.levelNumber == 1 && !Global.isPizzaFirstOrderOnBoardingDone)
                            OnBoarding.instance.onBoardingPlaying = true;
                        break;
                    case 2:
                        // Cities 2, 4, 5, 7, 13 and 14 start their main beverage, and where the
                        // city has an auto cooker enabled, that too.
                        MaxiconKitchenManager.instance.StartPreparingMainBeverage();

                        if (Global.isAutoCookerEnabledForMaxicon)
                        {
                            AutoCookerManager.instance.StartBoth();
                        }
                        break;

                    case 3: //bakery
                        BakeryKitchenManager.instance.StartPreparingMainBeverage();

                        // The meringue tutorial fires on any level at or above the fifth
                        // ingredient upgrade's unlock level, for as long as its done flag is
                        // false.
                        if (!Global.IsMeringueForGarnishingOnBoardingDone && (Global.levelNumber >= UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[4].unlockLevel && canRunTutorial))
                        {
                            OnBoarding.instance.onBoardingPlaying = true;
                            OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.WeCanAddMeringue);
                            canRunTutorial = false;
                        }
                        break;
                    case 4:
                        SandwichKitchenManager.instance.StartPreparingMainBeverage();
                        break;

                    case 5: //Asian
                        AsianKitchenManager.instance.StartPreparingMainBeverage();

                        if (Global.isAutoCookerEnabledForAsian)
                        {
                            AutoCookerManager.instance.StartBoth();
                        }
                        break;

                    case 6: //BBQ
                        BBQKitchenManager.instance.StartPreparingMainBeverage();

                        // The grilled corn tutorial is displayed from the fourth ingredient
                        // upgrade's unlock level onward while its flag is false. Unlike most
                        // tutorials it does not set onBoardingPlaying here.
                        if (!Global.isGrilledCornOnBoardingDone && (Global.levelNumber >=UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[3].unlockLevel  && canRunTutorial))
                        {

                            OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.grilledCornIntro);
                            canRunTutorial = false;
                        }
                        if (Global.isAutoOvenEnabledForBBQ)
                        {
                          // The mac and cheese auto oven runs as a coroutine started on this
                          // component, not on the BBQ manager.
                          StartCoroutine(BBQKitchenManager.instance.MacNCheeseManager.PrepareMacNCheeseAuto());
                        }
                        break;   
                   
                    case 7:
                        BreakfastKitchenManager.instance.StartPreparingMainBeverage();

                        if (Global.isAutoCookerEnabledForBreakfast)
                        {
                            AutoCookerManager.instance.StartBoth();
                        }
                        break;
                    case 8: //waffle
                        WaffleKitchenManager.instance.StartPreparingMainBeverage();

                        // The dome plate tutorial needs three things: the player has not unlocked
                        // beyond level 5 in this city, the current level has reached the fifth
                        // appliance upgrade's unlock level, and the tutorial is not done.
                        if (Global.latestLevelUnlocked[8] <= 5 && !Global.isLevel_5_OnboardingInWaffleStreetDone && (Global.levelNumber >=UpgradeManager.applianceUpgradePerCity[Global.cityID].applianceUpgrade[4].unlockLevel  && canRunTutorial))
                        {
                            OnBoarding.instance.onBoardingPlaying = true;
                            OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.DomePlate);
                            canRunTutorial = false;
                        }
                        break;

                    case 9: //Icecream

                        // The fridge tutorial is tied to level 3 exactly, and only while its done
                        // flag is false.
                        if (!Global.IsIceCreamStreetFridgeOnboardingDone && Global.levelNumber == 3)
                        {
                            OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.ShowFridgeOnboarding);
                        }

                        if (Global.isAutoCookerEnabledForIceCream)
                        {
                            // The static start flag is set before StartNow runs the candy floss
                            // maker.
                            IcecreamKitchenManager.startCandyFlossMaker = true;
                            CandyFlossMaker.instance.StartNow();
                        }
                        break;

                    case 10: //BubbleTea

                        if (!Global.Islevel_1_BubbleteaOnboardingDone && Global.levelNumber == 1)
                        {
                            OnBoarding.instance.onBoardingPlaying = true;
                        }

                        if (!Global.Islevel_18_BubbleteaOnboardingDone && Global.levelNumber == 18)
                        {
                            OnBoarding.instance.onBoardingPlaying = true;
                            OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.TapOnPretzelOven);

                        }

                        if (Global.isAutoCookerEnabledForBubbleTea)
                        {
                            // The boba steamer target is set to 1 before the automatic steamer
                            // starts.
                            BubbleTeaKitchenManager.targetBobaSteamer = 1;
                            BubbleTeaKitchenManager.instance.StartAutomaticallyBobaSteamer();
                        }

                        break;


                    case 11: //Fish

                        if (!Global.Islevel_1_FishAndOnboardingDone && Global.levelNumber == 1)
                        {
                            OnBoarding.instance.onBoardingPlaying = true;
                        }

                        FishAndChipsKitchenManager.instance.StartPreparingMainBeverage();

                        break;

                    case 12:
                        if (Global.isAutoCookerEnabledForAlpine)
                        {
                            // Sets one sausage maker target, starts the roller animation, then
                            // starts sausage slots 0, 1 and 2.
                            AlpineKitchenManager.targetSausageMaker = 1;
                            AutoCookerManager.instance.StartAnimForRoller();
                            AutoCookerManager.instance.StartAlpineSausage(0);
                            AutoCookerManager.instance.StartAlpineSausage(1);
                            AutoCookerManager.instance.StartAlpineSausage(2);

                        }
                        break;

                    case 13://Tapas

                        TapasKitchenManager.instance.StartPreparingMainBeverage();

                        if (Global.isAutoCookerEnabledForTapas)
                        {
                            StartCoroutine(TapasKitchenManager.instance.croquetteFyerManager.PrepareCroquetteAuto());
                        }

                        break;
                    case 14:

                        SpaceStreetKitchenManager.instance.StartPreparingMainBeverage();

                        if (Global.isAutoCookerEnabledForSpaceStreet)
                        {
                            AutoCookerManager.instance.StartBoth();
                        }
                        break;

                    case 15:

                        RamenStreetKitchenManager.instance.StartPreparingMainBeverage();
                        Debug.Log("Play Sound");
                        SoundManager.instance.PlaySFX(SoundState.SFX_BROTHPOT_HEATING);

                        // The boiled egg tutorial marks itself done as soon as it is displayed, so
                        // it shows once.
                        if (!Global.isRamenStreetLevel3OnBoardingDone && (Global.levelNumber >= UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[3].unlockLevel  && canRunTutorial))
                        {
                            OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.boildEggIntro);
                            canRunTutorial = false;
                            Global.isRamenStreetLevel3OnBoardingDone = true;
                        }
                        // The level 11 and level 27 checks only mark onboarding as playing. They
                        // display nothing here and do not clear canRunTutorial.
                        if (!Global.isRamenStreetLevel11OnBoardingDone && (Global.levelNumber >= UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[6].unlockLevel  && canRunTutorial))
                        {
                            OnBoarding.instance.onBoardingPlaying = true;
                        }
                        if (!Global.isRamenStreetLevel27OnBoardingDone && (Global.levelNumber >= UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[9].unlockLevel  && canRunTutorial))
                        {
                            OnBoarding.instance.onBoardingPlaying = true;
                        }

                        // The level 1 ramen check compares with levelNumber >= 1. It therefore
                        // applies on any level while its flag is unset and canRunTutorial is still
                        // true.
                        if (!Global.isRamenStreetLevel1OnBoardingDone && Global.levelNumber >= 1 && canRunTutorial)
                        {
                            OnBoarding.instance.onBoardingPlaying = true;
                        }

                        if (Global.isAutoOvenEnabledForRamen)
                        {
                            // Starts gyoza auto cooking as a coroutine on this component, then
                            // turns on and plays its fry particle system.
                            StartCoroutine(RamenStreetKitchenManager.instance.gyozaManager.PrepareGyozaAuto());
                            RamenStreetKitchenManager.instance.GyozaAutoCookerFryParticle.GetComponent<ParticleSystem>().gameObject.SetActive(true);
                            RamenStreetKitchenManager.instance.GyozaAutoCookerFryParticle.GetComponent<ParticleSystem>().Play();
                        }

                        break;

                    case 16: //Taco Street
                        if(!Global.isTacoStreetLevel1TacoOnBoardingDone && Global.levelNumber >= 0)
                        {
                            OnBoarding.instance.onBoardingPlaying = true;
                            canRunTutorial =false;
                        }
                        // This check is reached only once the level 1 taco tutorial is done,
                        // because that check clears canRunTutorial. Tacos then tries level 7, the
                        // fifth ingredient upgrade's level and the sixth, in that order, and at
                        // most one fires.
                        if(!Global.tacoLevel7OnBoardingDone && Global.levelNumber >= 7 && canRunTutorial)
                        {
                            OnBoarding.instance.onBoardingPlaying = true;
                            canRunTutorial = false;
                        }
                        if(!Global.isTacoStreetLevel14MexicanRiceOnBoardingDone && Global.levelNumber >= UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[4].unlockLevel && canRunTutorial)
                        {
                            OnBoarding.instance.onBoardingPlaying = true;
                            canRunTutorial = false;
                        }
                        if(!Global.tacoLevel18OnBoardingDone && Global.levelNumber >= UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[5].unlockLevel && canRunTutorial)
                        {
                            OnBoarding.instance.onBoardingPlaying = true;
                            canRunTutorial = false;
                        }
                        if(Global.IsAutoCookerEnabledForTacoStreet)
                        {
                            // Children 1 and 2 of the auto cooker each start cooking through their
                            // TacoCooking component.
                            TacoKitchenManager.instance.autoCooker.transform.GetChild(1).GetComponent<TacoCooking>().StartCooking();
                            TacoKitchenManager.instance.autoCooker.transform.GetChild(2).GetComponent<TacoCooking>().StartCooking();
                        }
                        break;
                    case 17: //DessertShop

                        break;
                    case 18: //SmoothieShop

                        break;
                    case 19: //PizzaShop

                        break;
                    case 20: //BreakfastExpress

                        break;
                    case 21: //BurgerJoint


                        break;
                    case 22: //FamilyRestaurant

                        break;
                    case 23:  //FoodTruck

                        break;
                }
                #endregion
            }

            // Level-start bookkeeping. The overlay is removed so Back can pause, tap counters from
            // the intro are reset, and the count of levels played since the last player level-up
            // grows by one.
            bgOverlay.SetActive(false);
            Global.tapCount = 0;
            Global.tappedInside = false;
            Global.levelPlayedSincePlayerLevelUp++;

            StopCoroutine(displayGoal);
            // Rebind resets the goal panel's Animator, so the next intro starts from its default
            // state.
            levelGoalDisplay.GetComponent<Animator>().Rebind();
           	
			// The pause button and the Button on the mission button's first child are made
			// interactable now that play has begun.
			pauseBtn.GetComponent<Button>().interactable = true;
            missionButton.transform.GetChild(0).GetComponent<Button>().interactable = true;
            // Attempt counts are indexed from zero within each city. Example: normal level 185 in
            // city 3 with 60 levels per city gives slot 185 - 180 = 5. Challenge levels use the
            // per-city challenge count the same way, and seasonal levels use their number
            // directly. Cities with no attempt entry are skipped.
            if (Global.levelAttemptCountPerCity.ContainsKey(Global.cityID))
            {
                if ((Global.isChallangeUnlocked[Global.cityID] && Global.isChallengeEnabled[Global.cityID] && !CitySelectionState.isPlayButtonClicked))
                {
                    Global.levelAttemptCountPerCity[Global.cityID][GameManager.challangeLevelNumber - (Global.cityID * Global.totalChallengeLevelsPerCity[Global.cityID])]++;
                }
                else if(SeasonalEventManager.isSeasonalEventRunning && SeasonalEventManager.IsSeasonalEventClicked == 1)
                {
                    Global.levelAttemptCountPerCity[Global.cityID][GameManager.seasonalEventLevelNumber]++;
                }
                else
                {
                    Global.levelAttemptCountPerCity[Global.cityID][GameManager.levelNumber - (Global.cityID * Global.totalLevelsPerCity[Global.cityID])]++;
                }
            }

            // City and challenge progress are saved right after the attempt is counted, so the
            // attempt is kept even if the level is abandoned.
            Global.SaveCityDetails();
            Global.SaveChallengeCityDetails();

            //start daily bonus timer
            if (string.IsNullOrEmpty(Global.dailyBonusTimer[Global.cityID]))
            {
                // The city's daily bonus timer starts only when its stored value is empty, so
                // later level starts do not restart it. The text is local time, formatted with the
                // current culture.
                Global.dailyBonusTimer[Global.cityID] = DateTime.Now.ToString();
                Global.SaveDailyBonus(Global.cityID);
            }
        }
        else 
		{
            // Sends the second-level-start analytics event once, guarded by its own flag.
            if (Global.levelNumber == 2 && !Global.IsFTUE021_SecondLevelStart)
            {
                Global.IsFTUE021_SecondLevelStart = true;
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.ftue_l1_second_level_start);
            }

            // The level-start event is sent on every intro, including replays.
            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.swrve_Level_Start);

            SoundManager.instance.PlaySFX(SoundState.SFX_GAME_START);
            // After 0.2 seconds of scaled time the goal character celebrates, and the two-second
            // countdown to hiding the panel begins.
            yield return new WaitForSeconds(0.2f);
            levelGoalPizzaGirl.SetTrigger("IsCelebrate");

            StartCoroutine(PlayDisableLevelGoalAnimation(2.0f));

        }
    }

    /// <summary>
    /// Unscaled seconds accumulated by PlayDisableLevelGoalAnimation. It is shared across the chain
    /// of copies and reset to zero when the countdown fires.
    /// </summary>
    private float counter;
    /// <summary>
    /// Countdown built as a chain. Each copy waits for the end of one frame, adds the unscaled
    /// frame time to counter, and starts a new copy until the delay is reached. At 60 frames per
    /// second, a 2.0 delay takes about 120 copies. Because it uses unscaled time, it keeps counting
    /// while the time scale is zero.
    /// </summary>
    private IEnumerator PlayDisableLevelGoalAnimation(float delay)
    {
        yield return new WaitForEndOfFrame();

        counter += Time.unscaledDeltaTime;
        if (counter < delay)
        {
            StartCoroutine(PlayDisableLevelGoalAnimation(delay));
        }
        else
        {
            // The panel's disable animation plays, and 0.3 seconds later the false pass of
            // DisplayLevelGoals starts play. displayGoal is updated to point at that pass.
            levelGoalDisplay.GetComponent<Animator>().SetTrigger("disable");

            displayGoal = StartCoroutine(DisplayLevelGoals(false, 0.3f));
            counter = 0;

            // As the goal panel leaves, BBQ switches to its background loop and ramen plays the
            // broth pot sound.
            if (Global.cityID == 6)
            {
                SoundManager.instance.PlayBGSound(SoundState.SFX_BBQ_BG);
            }
            else if (Global.cityID == 15)
            {
                SoundManager.instance.PlaySFX(SoundState.SFX_BROTHPOT_HEATING);
            }
        }

    }

    /// <summary>
    /// BBQ and ramen stop the background loop started after the intro before the pause menu opens.
    /// Every city then plays the tap sound and switches to PauseMenuState.
    /// </summary>
    public void OnClickPauseButton()
    {
        if(Global.cityID == 6 || Global.cityID==15)
        {
            SoundManager.instance.StopBBQBG();
        }
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        MenuSystem.instance.changeState(StateID.PauseMenuState, true);
    }

    /// <summary>
    /// Counts taps on the goal panel and records whether the latest tap was inside it. Both values
    /// are reset when the level starts.
    /// </summary>
    public void OnClickStartLevel(bool tapInside)
    {
        Global.tapCount++;
        Global.tappedInside = tapInside;
    }

    /// <summary>
    /// During onboarding, only a tutorial whose ID name contains achievement or mission lets the
    /// button through. Any other tutorial plays the disabled tap sound and returns without changing
    /// state.
    /// </summary>
    public void OnClickMissionButton()
    {
        if(OnBoarding.instance.onBoardingPlaying)
        {
            if (!OnBoarding.instance.currentBoardingID.ToString().Contains("achievement") && !OnBoarding.instance.currentBoardingID.ToString().Contains("mission"))
            {
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
                return;
            }        
        }

        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        MenuSystem.instance.changeState(StateID.AchievementState, true);
        // When quests are active for the player, the quest screen is told it was opened from the
        // game, not from an FTUE or a notification.
        if (Global.shouldActivateQuestForPlayer)
        {
            Global.questSourceScreen = "InGame";
            Global.questFTUE = false;
            Global.questNotification = false;
        }

    }

    /// <summary>
    /// Shows the refill plus when the current city's special item stock is at or below zero.
    /// Several cities also require the item to be unlocked. Example: city 0 with SI_2_Count 0 shows
    /// it, and with 2 it does nothing. The method never hides the button.
    /// </summary>
    public void EnableRefillPlusButton()
    {
        switch(Global.cityID)
        {
            case 0:  // RushPizza
                if (Global.SI_2_Count <= 0 && !refillSpecialItem2.activeSelf)
                {
                    refillSpecialItem2.SetActive(true);
                }
                break;
            case 1: // pizza
                if (Global.ChocolateTruffleCount <= 0 && !refillSpecialItem2.activeSelf)
                {
                    refillSpecialItem2.SetActive(true);
                }
                break;
            case 2:
                if (Global.ChurrosCount <= 0 && !refillSpecialItem2.activeSelf)
                {
                    refillSpecialItem2.SetActive(true);
                }
                break;
            case 4:  // SandWich
                if (Global.CookiesCount <= 0 && !refillSpecialItem2.activeSelf)
                {
                    refillSpecialItem2.SetActive(true);
                }
                break;
            case 5:
                if (Global.AsianPuddingCount <= 0 && !refillSpecialItem2.activeSelf)
                {
                    refillSpecialItem2.SetActive(true);
                }
                break;
            case 6:
                if (Global.BBQKeyLimePieCount <= 0 && !refillSpecialItem2.activeSelf)
                {
                    refillSpecialItem2.SetActive(true);
                }
                break;
            case 7:
                // Breakfast, waffle and the later cities check the unlock flag first, so a locked
                // item with zero stock does not show the plus.
                if (Global.BreakfastDanishPastryUnlock == 1 && Global.BreakfastDanishPastryCount <= 0 && !refillSpecialItem2.activeSelf)
                {
                    refillSpecialItem2.SetActive(true);
                }
                break;
            case 8:
                if (Global.CupCakeUnlocked == 1 && Global.CupCakeCount <= 0 && !refillSpecialItem2.activeSelf)
                {
                    refillSpecialItem2.SetActive(true);
                }
                break;
            case 9:
                if (Global.CakePopUnlock != 0 && Global.CakePopCount <= 0 && !refillSpecialItem2.activeSelf)
                {
                    refillSpecialItem2.SetActive(true);
                }
                break;
            case 10:
                if (Global.BubbleTeaFortuneCookiesUnlock != 0 && Global.BubbleTeaFortuneCookiesCount <= 0 && !refillSpecialItem2.activeSelf)
                {
                    refillSpecialItem2.SetActive(true);
                }
                break;

            case 11:
                if (Global.FishAndChipsCherryTratUnlock != 0 && Global.FishAndChipsCherryTratCount <= 0 && !refillSpecialItem2.activeSelf)
                {
                    refillSpecialItem2.SetActive(true);
                }
                break;
            case 12:
                if (Global.AlpineBlackForestCakeUnlocked != 0 && Global.AlpineBlackForestCakeCount <= 0 && !refillSpecialItem2.activeSelf)
                {
                    refillSpecialItem2.SetActive(true);
                }
                break;
            case 13:
                if (Global.IsTapasTresLechesCakeUnlock != 0 && Global.TapasTresLechesCakeCount <= 0 && !refillSpecialItem2.activeSelf)
                {
                    refillSpecialItem2.SetActive(true);

                }
                break;
            case 14 :        
                if(Global.TessaractChurrosUnlocked != 0 && Global.TessaractChurrosCount <= 0 && !refillSpecialItem2.activeSelf)
                {
                    refillSpecialItem2.SetActive(true);
                }
                break;
            case 15:
                if (Global.RamenMochiCount <= 0 && !refillSpecialItem2.activeSelf)
                {
                    refillSpecialItem2.SetActive(true);
                }
                break;

            case 16:
                if (Global.TacoFlanCount <= 0 && !refillSpecialItem2.activeSelf)
                {
                    refillSpecialItem2.SetActive(true);
                }
                break;
            case 17:

                break;
            case 18:

                break;
            case 19:

                break;
            case 20:

                break;
            case 21:

                break;
            case 22:

                break;
            case 23:

                break;
        }
    
    }

    /// <summary>
    /// Closing the refill popup without a purchase re-checks the plus button, so it reappears while
    /// stock is still empty. The current city's dustbin collider is then re-enabled through its
    /// kitchen manager, each call guarded against a missing manager.
    /// </summary>
    public void DisableRefillPopupNotPurchased()
    {
        refillPopup.SetActive(false);
        EnableRefillPlusButton();

        switch (Global.cityID)
        {
            case 0:  // RushPizza

                break;
            case 1: // pizza

                break;
            case 2:
                if (MaxiconKitchenManager.instance != null)
                {
                    MaxiconKitchenManager.instance.EnableDustBinCollider();
                }
                break;
            case 3: //bakery
                if (BakeryKitchenManager.instance != null)
                    BakeryKitchenManager.instance.EnableDustBinCollider();
                break;
            case 4:  // SandWich
                if (SandwichKitchenManager.instance != null)
                {
                    SandwichKitchenManager.instance.EnableDustBinCollider();
                }
                break;
            case 5:
                if (AsianKitchenManager.instance != null)
                {
                    AsianKitchenManager.instance.EnableDustBinCollider();
                }
                break;
            case 6:
                if (BBQKitchenManager.instance != null)
                {
                    BBQKitchenManager.instance.EnableDustBinCollider();
                }
                break;
            case 7:
                if (BreakfastKitchenManager.instance != null)
                {
                    BreakfastKitchenManager.instance.EnableDustBinCollider();
                }
                break;
            case 8:
                if (WaffleKitchenManager.instance != null)
                {
                    WaffleKitchenManager.instance.EnableDustBinCollider();
                }
                break;
            case 9:
                if (IcecreamKitchenManager.instance != null)
                {
                    IcecreamKitchenManager.instance.EnableDustBinCollider();
                }
                break;
            case 10:
                if (BubbleTeaKitchenManager.instance != null)
                {
                    BubbleTeaKitchenManager.instance.EnableDustBinCollider();
                }
                break;

            case 11:
                if (FishAndChipsKitchenManager.instance != null)
                {
                    FishAndChipsKitchenManager.instance.EnableDustBinCollider();
                }
                break;
            case 12:
                if (AlpineKitchenManager.instance != null)
                {
                    AlpineKitchenManager.instance.EnableDustBinCollider();
                }
                break;
            case 13:
                if (TapasKitchenManager.instance != null)
                {
                    TapasKitchenManager.instance.EnableDustBinCollider();
                }
                break;
            case 14:
                if (SpaceStreetKitchenManager.instance != null)
                {
                    SpaceStreetKitchenManager.instance.EnableDustBinCollider();
                }
                break;
            case 15:
                if (RamenStreetKitchenManager.instance != null)
                {
                    RamenStreetKitchenManager.instance.EnableDustBinCollider();
                }
                break;

            case 16:
                if (TacoKitchenManager.instance != null)
                {
                    TacoKitchenManager.instance.EnableDustBinCollider();
                }
                break;
            case 17:

                break;
            case 18:

                break;
            case 19:

                break;
            case 20:

                break;
            case 21:

                break;
            case 22:

                break;
            case 23:

                break;
        }
    }

    /// <summary>
    /// Turns the screen's width/height ratio into text cut to four characters and compares it with
    /// a set of reference ratios. It then sets the main camera's orthographic size and, for some
    /// cities, the tapping hand position on whichever listed onboarding object is active. A screen
    /// that matches nothing keeps its camera size, except in city 14, which falls back to 5.6.
    /// </summary>
    public void ComputeSize()
    {

        targetHeight = Screen.height;
        targetWidth = Screen.width;

        // Most references are floats turned into text. aspect20by9, aspectTab and aspectSonyXperia
        // are written directly as text and are compared as written.
        var aspect15 = 1.5f.ToString();
        var aspect16 = 1.6f.ToString();
        var aspect17px9 = 1.7777778f.ToString();
        var aspect4by3 = 1.3333334f.ToString();
        var aspect18by10 = 1.7066667f.ToString();
        var aspect5by3 = 1.6666666f.ToString();
        var aspect20by9 = "1.59";
        var aspectTab = "1.50";//3.0f/2.0f
        var aspectSE = 1.6f.ToString();
        var aspectSonyXperia = "1.42";
        var aspectOppoA1 = 1.7777778f.ToString();
        var aspectPixle4XL = 2.0555556f.ToString();

        var standardAspectNo = 1.7777778f;
        var aspectRatio = targetWidth / targetHeight / standardAspectNo;
        
        // Each reference is cut to its first four characters, the same way aspectNow is below.
        // Example: 1.7777778f becomes 1.77. 1.5f prints as 1.5, only three characters, and is left
        // whole.
        if (aspect15.Length > 3)
        {
            aspect15 = aspect15.Substring(0, 4);
        }
        if (aspect16.Length > 3)
        {
            aspect16 = aspect16.Substring(0, 4);
        }
        if (aspect17px9.Length > 3)
        {
            aspect17px9 = aspect17px9.Substring(0, 4);
        }
        if (aspect4by3.Length > 3)
        {
            aspect4by3 = aspect4by3.Substring(0, 4);
        }
        if (aspect18by10.Length > 3)
        {
            aspect18by10 = aspect18by10.Substring(0, 4);
        }
        if (aspect5by3.Length > 3)
        {
            aspect5by3 = aspect5by3.Substring(0, 4);
        }
        if (aspectSE.Length > 3)
        {
            aspectSE = aspectSE.Substring(0, 4);
        }
        if (aspectSonyXperia.Length > 3)
        {
            aspectSonyXperia = aspectSonyXperia.Substring(0, 4);
        }
        if (aspectOppoA1.Length > 3)
        {
            aspectOppoA1 = aspectOppoA1.Substring(0, 4);
        }

        if (aspectPixle4XL.Length > 3)
        {
            aspectPixle4XL = aspectPixle4XL.Substring(0, 4);
        }
        aspect16 = "1.60";
       
        // Example: 1920 by 1080 gives 1.777..., cut to 1.77, which matches aspect17px9. 2048 by
        // 1536 gives 1.33, matching aspect4by3. 1024 by 600 gives 1.70, matching aspect18by10.
        string aspectNow = (targetWidth / targetHeight).ToString();
        if(aspectNow.Length>3)
        {
            aspectNow = aspectNow.Substring(0,4);
        }
        // aspectOppoA1 is built from the same float as aspect17px9, so these hand adjustments
        // apply to the same screens as the 1.77 branch below. The indices select specific objects
        // in inGameOnBoardingObjs, and Transform.Find locates the hand child by its name.
        if (Global.cityID == 0 && aspectNow.Equals(aspectOppoA1))
        {
            if (OnBoarding.instance.inGameOnBoardingObjs[70].activeSelf)
            {
                OnBoarding.instance.inGameOnBoardingObjs[70].transform.Find("Tapping_Hand_Right").GetComponent<RectTransform>().anchoredPosition = new Vector2(335, -70);
            }

            if (OnBoarding.instance.inGameOnBoardingObjs[78].activeSelf)
            {
                OnBoarding.instance.inGameOnBoardingObjs[78].transform.Find("Tapping_Hand_Right").GetComponent<RectTransform>().anchoredPosition = new Vector2(335, -70);
            }
        }
        // City 1 moves the hand on only the first active object among 92, 103 and 112. On other
        // ratios, object 112 gets a slightly different offset when the ratio text matches aspectSE
        // or aspect5by3.
        if (Global.cityID == 1)
        {
            if (aspectNow.Equals(aspectOppoA1))
            {
                if (OnBoarding.instance.inGameOnBoardingObjs[92].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[92].transform.Find("Tapping_Hand_Right").GetComponent<RectTransform>().anchoredPosition = new Vector2(-185, -133);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[103].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[103].transform.Find("Tapping_Hand_Right").GetComponent<RectTransform>().anchoredPosition = new Vector2(-185, -133);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[112].activeSelf)
                {
                   OnBoarding.instance.inGameOnBoardingObjs[112].transform.Find("Tapping_Hand_Right").GetComponent<RectTransform>().anchoredPosition = new Vector2(-185, -133);
                }
            }
            else
            {
                if (OnBoarding.instance.inGameOnBoardingObjs[92].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[92].transform.Find("Tapping_Hand_Right").GetComponent<RectTransform>().anchoredPosition = new Vector2(-202, -137);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[103].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[103].transform.Find("Tapping_Hand_Right").GetComponent<RectTransform>().anchoredPosition = new Vector2(-202, -137);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[112].activeSelf)
                {
                    if (aspectNow.Equals(aspectSE) || aspectNow.Equals(aspect5by3))
                    {
                        OnBoarding.instance.inGameOnBoardingObjs[112].transform.Find("Tapping_Hand_Right").GetComponent<RectTransform>().anchoredPosition = new Vector2(-196, -140);
                    }
                    else
                        OnBoarding.instance.inGameOnBoardingObjs[112].transform.Find("Tapping_Hand_Right").GetComponent<RectTransform>().anchoredPosition = new Vector2(-202, -137);

                }
            }
        }
        // City 14 has its own camera table, where the first matching ratio wins and anything
        // unmatched gets 5.6. The shared branches below skip the camera for this city but still
        // run their hand placement.
        if (Global.cityID == 14)
        {
            if (aspectNow.Equals(aspect15))
            {
                Camera.main.orthographicSize = 6.5f;
            }
            else if (aspectNow.Equals(aspect16))
            {
                Camera.main.orthographicSize = 6.3f;
            }
            else if (aspectNow.Equals(aspect17px9))
            {
                Camera.main.orthographicSize = 6f;
            }
            else if (aspectNow.Equals(aspect4by3))
            {
                Camera.main.orthographicSize = 7.5f;
            }
            else if (aspectNow.Equals(aspect18by10))
            {
                Camera.main.orthographicSize = 5.8f;
            }
            else if (aspectNow.Equals(aspect5by3))
            {
                Camera.main.orthographicSize = 6f;
            }
            else if (aspectNow.Equals(aspectSE))
            {
                Camera.main.orthographicSize = 6.2f;
            }
            else if (aspectNow.Equals(aspectSonyXperia))
            {
                Camera.main.orthographicSize = 6.9f;
            }
            else if (aspectNow.Equals(aspectOppoA1))
            {
                Camera.main.orthographicSize = 5.6f;
            }
            else if (aspectNow.Equals(aspectPixle4XL))
            {
                Camera.main.orthographicSize = 5.5f;
            }
            else
                Camera.main.orthographicSize = 5.6f;
        }

        // Shared ratio branches, where the first match wins. Each sets the camera for every city
        // except 14, with city 12 (and in the aspectSE branch also city 16) getting a larger size.
        // It then places city 0's first active tutorial hand among the objects that branch lists.
        if (aspectNow.Equals(aspect15) || aspectNow.Equals(aspectTab))
        {
            if (Global.cityID != 14)
            {
                if (Global.cityID == 12)
                {
                    Camera.main.orthographicSize = 6.3f;
                }
                else
                    Camera.main.orthographicSize = 5.9f;
            }

            if (Global.cityID == 0)
            {
                if (OnBoarding.instance.inGameOnBoardingObjs[70].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[70].transform.Find("Tapping_Hand_Right").GetComponent<RectTransform>().anchoredPosition = new Vector2(350, -70);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[78].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[78].transform.Find("Tapping_Hand_Right").GetComponent<RectTransform>().anchoredPosition = new Vector2(350, -70);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[32].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[32].transform.Find("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(57, 45);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[33].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[33].transform.Find("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(57, 45);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[34].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[34].transform.Find("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(57, 45);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[35].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[35].transform.Find("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(57, 45);
                }
            }
            
        }
        else if (aspectNow.Equals(aspect16) || aspectNow.Equals(aspect20by9) || aspectNow.Equals("1.60"))
        {
            if (Global.cityID != 14)
            {
                if (Global.cityID == 12)
                {
                    Camera.main.orthographicSize = 6f;
                }
                else
                    Camera.main.orthographicSize = 5.6f;
            }
            if (Global.cityID == 0)
            {
                if (OnBoarding.instance.inGameOnBoardingObjs[70].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[70].transform.Find("Tapping_Hand_Right").GetComponent<RectTransform>().anchoredPosition = new Vector2(350, -70);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[78].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[78].transform.Find("Tapping_Hand_Right").GetComponent<RectTransform>().anchoredPosition = new Vector2(350, -70);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[32].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[32].transform.Find("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(62, 34);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[33].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[33].transform.Find("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(62, 34);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[34].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[34].transform.Find("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(62, 34);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[35].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[35].transform.Find("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(62, 34);
                }
            }
               
           
        }
        else if (aspectNow.Equals(aspect17px9) )
        {
            if (Global.cityID != 14)
            {
             
                    // 1.77 screens use 5.3 for every city except 14.
                    Camera.main.orthographicSize = 5.3f;
            }

            if (Global.cityID == 0)
            {
                if (OnBoarding.instance.inGameOnBoardingObjs[70].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[70].transform.Find("Tapping_Hand_Right").GetComponent<RectTransform>().anchoredPosition = new Vector2(335, -70);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[78].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[78].transform.Find("Tapping_Hand_Right").GetComponent<RectTransform>().anchoredPosition = new Vector2(335, -70);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[32].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[32].transform.Find("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(74, 20);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[33].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[33].transform.Find("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(74, 20);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[34].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[34].transform.Find("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(74, 20);
                }
            }
        }
        else if (aspectNow.Equals(aspect4by3))
        {
            if (Global.cityID != 14)
            {
               
                    // 4:3 screens use 6.65, the largest size among the shared branches.
                    Camera.main.orthographicSize = 6.65f;
            }

            if (Global.cityID == 0)
            {
                if (OnBoarding.instance.inGameOnBoardingObjs[70].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[70].transform.Find("Tapping_Hand_Right").GetComponent<RectTransform>().anchoredPosition = new Vector2(360, -70);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[32].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[32].transform.Find("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(56, 81);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[33].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[33].transform.Find("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(56, 81);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[34].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[34].transform.Find("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(56, 81);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[35].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[35].transform.Find("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(56, 81);
                }
            }      
        }
        else if (aspectNow.Equals(aspect18by10))
        {
            if (Global.cityID != 14)
            {

                // 1.70 screens use 5.2, the smallest size among the shared branches.
                Camera.main.orthographicSize = 5.2f;
            }
            if (Global.cityID == 0)
            {
                if (OnBoarding.instance.inGameOnBoardingObjs[70].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[70].transform.Find("Tapping_Hand_Right").GetComponent<RectTransform>().anchoredPosition = new Vector2(350, -70);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[78].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[78].transform.Find("Tapping_Hand_Right").GetComponent<RectTransform>().anchoredPosition = new Vector2(350, -70);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[32].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[32].transform.Find("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(55, 14);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[33].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[33].transform.Find("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(55, 14);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[34].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[34].transform.Find("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(55, 14);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[35].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[35].transform.Find("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(55, 14);
                }
            }
        }
        else if (aspectNow.Equals(aspect5by3))
        {
            if (Global.cityID != 14)
            {
                // Example: 800 by 480 gives 1.66, matching aspect5by3, so the camera size becomes
                // 5.3.
                Camera.main.orthographicSize = 5.3f;
            }
            if (Global.cityID == 0)
            {
                if (OnBoarding.instance.inGameOnBoardingObjs[70].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[70].transform.Find("Tapping_Hand_Right").GetComponent<RectTransform>().anchoredPosition = new Vector2(350, -70);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[78].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[78].transform.Find("Tapping_Hand_Right").GetComponent<RectTransform>().anchoredPosition = new Vector2(350, -70);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[32].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[32].transform.Find("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(56, 23.2f);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[33].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[33].transform.Find("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(56, 23.2f);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[34].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[34].transform.Find("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(56, 23.2f);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[35].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[35].transform.Find("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(56, 23.2f);
                }
            }
        }
        else if (aspectNow.Equals(aspectSE))
        {
            // Example: 1280 by 800 gives 1.6, which matches aspectSE. The camera size becomes 5.6,
            // or 6 for cities 12 and 16.
            if (Global.cityID != 14)
            {
                if (Global.cityID == 12 || Global.cityID==16)
                {
                    Camera.main.orthographicSize = 6f;
                }
                else
                    Camera.main.orthographicSize = 5.6f;
            }
            if (Global.cityID == 0)
            {
                if (OnBoarding.instance.inGameOnBoardingObjs[70].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[70].transform.Find("Tapping_Hand_Right").GetComponent<RectTransform>().anchoredPosition = new Vector2(360, -70);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[78].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[78].transform.Find("Tapping_Hand_Right").GetComponent<RectTransform>().anchoredPosition = new Vector2(360, -70);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[32].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[32].transform.Find("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(56, 23.2f);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[33].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[33].transform.Find("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(56, 23.2f);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[34].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[34].transform.Find("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(56, 23.2f);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[35].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[35].transform.Find("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(56, 23.2f);
                }
            }
           
        }
        else if (aspectNow.Equals(aspectSonyXperia))
        {
            if (Global.cityID != 14)
            {
                // 1.42 screens use 6.5. In city 0, the right-hand and left-hand objects all get
                // the same anchored position here.
                Camera.main.orthographicSize = 6.5f;
            }

            if (Global.cityID == 0)
            {
                if (OnBoarding.instance.inGameOnBoardingObjs[70].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[70].transform.Find("Tapping_Hand_Right").GetComponent<RectTransform>().anchoredPosition = new Vector2(56, 81);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[78].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[78].transform.Find("Tapping_Hand_Right").GetComponent<RectTransform>().anchoredPosition = new Vector2(56, 81);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[32].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[32].transform.Find("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(56, 81);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[33].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[33].transform.Find("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(56, 81);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[34].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[34].transform.Find("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(56, 81);
                }
                else if (OnBoarding.instance.inGameOnBoardingObjs[35].activeSelf)
                {
                    OnBoarding.instance.inGameOnBoardingObjs[35].transform.Find("Tapping_Hand_Left").GetComponent<RectTransform>().anchoredPosition = new Vector2(56, 81);
                }
            }
        }
    }
    /// <summary>
    /// Copies sprites into the current city's kitchen managers by looking up each stored sprite
    /// name in Game.spriteDict for that city, and starts Game.ChangeSprite for the city. Everything
    /// before the final yield runs inside the StartCoroutine call. Only the bakery burnt-cake pair
    /// is checked with ContainsKey first. Every other name is read directly, so each must exist for
    /// its city.
    /// </summary>
    private IEnumerator AssignSprites()
    {
        if (Global.cityID == 2)
        {
            StartCoroutine(Game.instance.ChangeSprite(Global.cityID));

            // Single shadow sprites for the glass and the churros.
            MaxiconKitchenManager.instance.shadowGlassSprites = Game.spriteDict[Global.cityID][MaxiconKitchenManager.instance.shadowGlassSpritesName];
            MaxiconKitchenManager.instance.churrosShadowSprites = Game.spriteDict[Global.cityID][MaxiconKitchenManager.instance.churrosShadowSpritesName]; ;

            for (int i = 0; i < MaxiconKitchenManager.instance.foodWarmerSpritesNames.Length; i++)
            {
                MaxiconKitchenManager.instance.foodWarmerSprites[i] = Game.spriteDict[Global.cityID][MaxiconKitchenManager.instance.foodWarmerSpritesNames[i]];
            
            }

            // The three frying-pan combination arrays share the quesadilla array's count as the
            // outer bound. The chimichanga and chicken steak arrays therefore need at least that
            // many entries.
            for (int k = 0; k < MaxiconKitchenManager.instance.fryingPanQuesadillaCombination.Length; ++k)
            {
                for (int i = 0; i < MaxiconKitchenManager.instance.fryingPanQuesadillaCombination[k].sprite.Length; i++)
                {
                    MaxiconKitchenManager.instance.fryingPanQuesadillaCombination[k].sprite[i] = Game.spriteDict[Global.cityID][MaxiconKitchenManager.instance.fryingPanQuesadillaCombination[k].spriteName[i]];
                }

                for (int i = 0; i < MaxiconKitchenManager.instance.fryingPanChickenChimichangaCombination[k].sprite.Length; i++)
                {
                    MaxiconKitchenManager.instance.fryingPanChickenChimichangaCombination[k].sprite[i] = Game.spriteDict[Global.cityID][MaxiconKitchenManager.instance.fryingPanChickenChimichangaCombination[k].spriteName[i]];
                }

                for (int i = 0; i < MaxiconKitchenManager.instance.fryingPanChickenSteakCombination[k].sprite.Length; i++)
                {
                    MaxiconKitchenManager.instance.fryingPanChickenSteakCombination[k].sprite[i] = Game.spriteDict[Global.cityID][MaxiconKitchenManager.instance.fryingPanChickenSteakCombination[k].spriteName[i]];
                }
            }

            // Frying pan sprites use a fixed count of 12, so both the sprite array and the name
            // array need at least 12 entries.
            for (int i = 0; i < 12; i++)
            {
                MaxiconKitchenManager.instance.fryingPanSprites[i] = Game.spriteDict[Global.cityID][MaxiconKitchenManager.instance.fryingPanSpritesNames[i]];
            }

            // Churros delivery uses a fixed three entries.
            for (int i = 0; i < 3; i++)
            {
                MaxiconKitchenManager.instance.churrosDeliverySprite[i] = Game.spriteDict[Global.cityID][MaxiconKitchenManager.instance.churrosDeliverySpriteNames[i]];
            }

            // The inclusive bound fills indices 0 to 3, four entries in each array, including the
            // shared PotatoWedgesManager fryer and appetizer arrays and BeverageManager's cola
            // sets.
            for (int i = 0; i <= 3; i ++)
            {
                MaxiconKitchenManager.instance.cornDelivarySprite[i] = Game.spriteDict[Global.cityID][MaxiconKitchenManager.instance.cornDelivarySpriteNames[i]];
                MaxiconKitchenManager.instance.smoothieDeliverySprite[i] = Game.spriteDict[Global.cityID][MaxiconKitchenManager.instance.smoothieDeliverySpriteNames[i]];
                MaxiconKitchenManager.instance.plateSprites[i] = Game.spriteDict[Global.cityID][MaxiconKitchenManager.instance.plateSpritesNames[i]];
                MaxiconKitchenManager.instance.quesadillaSprites[i] = Game.spriteDict[Global.cityID][MaxiconKitchenManager.instance.quesadillaSpritesNames[i]];
                MaxiconKitchenManager.instance.chickensteakSprites[i] = Game.spriteDict[Global.cityID][MaxiconKitchenManager.instance.chickensteakSpritesNames[i]];
                MaxiconKitchenManager.instance.chimichangaSprites[i] = Game.spriteDict[Global.cityID][MaxiconKitchenManager.instance.chimichangaSpritesNames[i]];
                MaxiconKitchenManager.instance.sourcreamSprites[i] = Game.spriteDict[Global.cityID][MaxiconKitchenManager.instance.sourcreamSpritesNames[i]];
                MaxiconKitchenManager.instance.saladSprites[i] = Game.spriteDict[Global.cityID][MaxiconKitchenManager.instance.saladSpritesNames[i]];
                MaxiconKitchenManager.instance.riceSprites[i] = Game.spriteDict[Global.cityID][MaxiconKitchenManager.instance.riceSpritesNames[i]];
                MaxiconKitchenManager.instance.foodWarmerSprites[i] = Game.spriteDict[Global.cityID][MaxiconKitchenManager.instance.foodWarmerSpritesNames[i]];

                string fryerSpriteName = PotatoWedgesManager.instance.fryerSprite[i].fryerFryingSpriteName;
                string fryerIdleSpriteName = PotatoWedgesManager.instance.fryerSprite[i].fryerIdleSpriteName;
                PotatoWedgesManager.instance.fryerSprite[i].fryerFrying = Game.spriteDict[Global.cityID][fryerSpriteName];
                PotatoWedgesManager.instance.fryerSprite[i].fryerIdle = Game.spriteDict[Global.cityID][fryerIdleSpriteName];

                fryerSpriteName = PotatoWedgesManager.instance.appetizerUpgrade[i].spriteName;
                // Every frame of an appetizer upgrade gets the same sprite, looked up from that
                // upgrade's single sprite name.
                for (int j = 0; j < PotatoWedgesManager.instance.appetizerUpgrade[i].sprite.Length; j++)
                {
                    PotatoWedgesManager.instance.appetizerUpgrade[i].sprite[j] = Game.spriteDict[Global.cityID][fryerSpriteName];
                }

                for (int j = 0; j < BeverageManager.instance.colaSprites[i].spriteName.Length; j++)
                {
                    BeverageManager.instance.colaSprites[i].sprites[j] = Game.spriteDict[Global.cityID][BeverageManager.instance.colaSprites[i].spriteName[j]];

                }
            }
            // Each special item 2 upgrade has its sprite array filled with its one named sprite.
            for (int j = 0; j < SpecialItem2.instance.specialItem2UpgradeSprites.specialItem2Upgrade.Length; j++)
            {
                string spriteName = SpecialItem2.instance.specialItem2UpgradeSprites.specialItem2Upgrade[j].spriteName;
                for (int i = 0; i < SpecialItem2.instance.specialItem2UpgradeSprites.specialItem2Upgrade[j].sprites.Length; i++)
                {
                    SpecialItem2.instance.specialItem2UpgradeSprites.specialItem2Upgrade[j].sprites[i] = Game.spriteDict[Global.cityID][spriteName];
                }
            }

            // The displayed special item follows the current level of the third product upgrade.
            // Example: upgradeLevel 1 picks churrosDeliverySpriteNames[1] for every special item
            // renderer.
            string itemSpriteName = MaxiconKitchenManager.instance.churrosDeliverySpriteNames[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel];
            for (int i = 0; i < SpecialItem2.instance.specialItem2SpriteRenderer.Length; i++)
            {
                SpecialItem2.instance.specialItem2SpriteRenderer[i].sprite = Game.spriteDict[Global.cityID][itemSpriteName];
            }
        }
        // Bakery. The name fields here are static on BakeryKitchenManager, while the sprite slots
        // belong to its instance.
        if (Global.cityID == 3)
        {
            StartCoroutine(Game.instance.ChangeSprite(Global.cityID));
            BakeryKitchenManager.instance.donutShadowSprite = Game.spriteDict[Global.cityID][BakeryKitchenManager.donutShadowSpriteName];
            BakeryKitchenManager.instance.cupShadowSprite = Game.spriteDict[Global.cityID][BakeryKitchenManager.cupShadowSpriteName];

            // The burnt cake sprites are copied only when the square name is present. The round
            // name must then exist as well.
            if (Game.spriteDict[Global.cityID].ContainsKey(BakeryKitchenManager.squareCakeBurntSpriteName))
            {
                BakeryKitchenManager.instance.squareCakeBurntSprite = Game.spriteDict[Global.cityID][BakeryKitchenManager.squareCakeBurntSpriteName];
                BakeryKitchenManager.instance.roundCakeBurntSprite = Game.spriteDict[Global.cityID][BakeryKitchenManager.roundCakeBurntSpriteName];
            }
         

            for (int i = 0; i < BakeryKitchenManager.donutDeliverySpriteName.Length; i++)
            {
                BakeryKitchenManager.instance.donutDeliverySprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.donutDeliverySpriteName[i]];
            }


            // One loop bound, the hot chocolate delivery array's length, drives all the cake,
            // topping, fryer and cola arrays. Each of them needs at least that many entries.
            for (int i = 0; i < BakeryKitchenManager.instance.hotChocolateDeliverySprite.Length; i++)
            {
                BakeryKitchenManager.instance.hotChocolateDeliverySprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.hotChocolateDeliverySpriteName[i]];
                BakeryKitchenManager.instance.waffleDeliverySprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.waffleDeliverySpriteName[i]];
                BakeryKitchenManager.instance.squareCakeBaseSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.squareCakeBaseSpriteName[i]];
                BakeryKitchenManager.instance.mSquareCakeBaseSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.mSquareCakeBaseSpriteName[i]];
                BakeryKitchenManager.instance.roundCakeBaseSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.roundCakeBaseSpriteName[i]];
                BakeryKitchenManager.instance.mRoundCakeBaseSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.mRoundCakeBaseSpriteName[i]];
                BakeryKitchenManager.instance.squareCakeBaseCookedSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.squareCakeBaseCookedSpriteName[i]];
                BakeryKitchenManager.instance.mSquareCakeBaseCookedSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.mSquareCakeBaseCookedSpriteName[i]];
                BakeryKitchenManager.instance.roundCakeBaseCookedSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.roundCakeBaseCookedSpriteName[i]];
                BakeryKitchenManager.instance.mRoundCakeBaseCookedSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.mRoundCakeBaseCookedSpriteName[i]];
                BakeryKitchenManager.instance.butterCreamSquareSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.butterCreamSquareSpriteName[i]];
                BakeryKitchenManager.instance.mButterCreamSquareSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.mButterCreamSquareSpriteName[i]];
                BakeryKitchenManager.instance.glazeSquareSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.glazeSquareSpriteName[i]];
                BakeryKitchenManager.instance.glazeSquareCookedSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.glazeSquareCookedSpriteName[i]];
                BakeryKitchenManager.instance.mGlazeSquareSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.mGlazeSquareSpriteName[i]];
                BakeryKitchenManager.instance.mGlazeSquareCookedSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.mGlazeSquareCookedSpriteName[i]];
                BakeryKitchenManager.instance.strawberrySquareSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.strawberrySquareSpriteName[i]];
                BakeryKitchenManager.instance.pineappleSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.pineappleSpriteName[i]];
                BakeryKitchenManager.instance.roundPineappleSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.roundPineappleSpriteName[i]];
                BakeryKitchenManager.instance.cherrySprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.cherrySpriteName[i]];
                BakeryKitchenManager.instance.kiwiSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.kiwiSpriteName[i]];
                BakeryKitchenManager.instance.roundKiwiSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.roundKiwiSpriteName[i]];
                BakeryKitchenManager.instance.butterCreamRoundSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.butterCreamRoundSpriteName[i]];
                BakeryKitchenManager.instance.mButterCreamRoundSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.mButterCreamRoundSpriteName[i]];
                BakeryKitchenManager.instance.glazeRoundSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.glazeRoundSpriteName[i]];
                BakeryKitchenManager.instance.glazeRoundCookedSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.glazeRoundCookedSpriteName[i]];
                BakeryKitchenManager.instance.mGlazeRoundSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.mGlazeRoundSpriteName[i]];
                BakeryKitchenManager.instance.mGlazeRoundCookedSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.mGlazeRoundCookedSpriteName[i]];
                BakeryKitchenManager.instance.strawberryRoundSprite[i] = Game.spriteDict[Global.cityID][BakeryKitchenManager.strawberryRoundSpriteName[i]];

                string fryerSpriteName = PotatoWedgesManager.instance.fryerSprite[i].fryerFryingSpriteName;
                string fryerIdleSpriteName = PotatoWedgesManager.instance.fryerSprite[i].fryerIdleSpriteName;
                PotatoWedgesManager.instance.fryerSprite[i].fryerFrying = Game.spriteDict[Global.cityID][fryerSpriteName];
                PotatoWedgesManager.instance.fryerSprite[i].fryerIdle = Game.spriteDict[Global.cityID][fryerIdleSpriteName];

                fryerSpriteName = PotatoWedgesManager.instance.appetizerUpgrade[i].spriteName;
                for (int j = 0; j < PotatoWedgesManager.instance.appetizerUpgrade[i].sprite.Length; j++)
                {
                    PotatoWedgesManager.instance.appetizerUpgrade[i].sprite[j] = Game.spriteDict[Global.cityID][fryerSpriteName];
                }

                for (int j = 0; j < BeverageManager.instance.colaSprites[i].spriteName.Length; j++)
                {
                    BeverageManager.instance.colaSprites[i].sprites[j] = Game.spriteDict[Global.cityID][BeverageManager.instance.colaSprites[i].spriteName[j]];

                }
            }

            for (int j = 0; j < SpecialItem2.instance.specialItem2UpgradeSprites.specialItem2Upgrade.Length; j++)
            {
                string spriteName = SpecialItem2.instance.specialItem2UpgradeSprites.specialItem2Upgrade[j].spriteName;
                for (int i = 0; i < SpecialItem2.instance.specialItem2UpgradeSprites.specialItem2Upgrade[j].sprites.Length; i++)
                {
                    SpecialItem2.instance.specialItem2UpgradeSprites.specialItem2Upgrade[j].sprites[i] = Game.spriteDict[Global.cityID][spriteName];
                }
            }
            // The special item display follows the third product upgrade's level through the donut
            // delivery names.
            string itemSpriteName = BakeryKitchenManager.donutDeliverySpriteName[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel];
            for (int i = 0; i < SpecialItem2.instance.specialItem2SpriteRenderer.Length; i++)
            {
                SpecialItem2.instance.specialItem2SpriteRenderer[i].sprite = Game.spriteDict[Global.cityID][itemSpriteName];
            }

            // Base plate sprites for square and round cakes and for their m-prefixed versions.
            BakeryKitchenManager.instance.squareCakeBasePlate = Game.spriteDict[Global.cityID][BakeryKitchenManager.squareCakeBasePlateSpriteName];
            BakeryKitchenManager.instance.mSquareCakeBasePlate = Game.spriteDict[Global.cityID][BakeryKitchenManager.mSquareCakeBasePlateSpriteName];
            BakeryKitchenManager.instance.roundCakeBasePlate = Game.spriteDict[Global.cityID][BakeryKitchenManager.roundCakeBasePlateSpriteName];
            BakeryKitchenManager.instance.mRoundCakeBasePlate = Game.spriteDict[Global.cityID][BakeryKitchenManager.mRoundCakeBasePlateSpriteName];

        }
        else if (Global.cityID == 4)
        {
            // Sandwich city, which follows the same pattern with its own static name fields.
            StartCoroutine(Game.instance.ChangeSprite(Global.cityID));
            SandwichKitchenManager.instance.basePlateSprite = Game.spriteDict[Global.cityID][SandwichKitchenManager.basePlateSpriteName];

            for (int i = 0; i < SandwichKitchenManager.cookiesDeliverySpriteName.Length; i++)
            {
                SandwichKitchenManager.instance.cookiesDeliverySprite[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.cookiesDeliverySpriteName[i]];
            }
            // The loop is bounded by the count of cola delivery names, and that count also indexes
            // every bread, filling, grill, soup, fryer and cola array.
            for (int i = 0; i < SandwichKitchenManager.colaDeliverySpriteName.Length; i++)
            {
                SandwichKitchenManager.instance.grillSprites[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.grillSpritesName[i]];
                SandwichKitchenManager.instance.soupDeliverySprite[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.soupDeliverySpriteName[i]];
                SandwichKitchenManager.instance.colaDeliverySprite[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.colaDeliverySpriteName[i]];
                SandwichKitchenManager.instance.breadSprites[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.breadSpritesName[i]];
                SandwichKitchenManager.instance.breadSpritesCooked[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.breadSpritesCookedName[i]];
                SandwichKitchenManager.instance.breadSpritesBurnt[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.breadSpritesBurntName[i]];
                SandwichKitchenManager.instance.downBreadSprites[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.downBreadSpritesName[i]];
                SandwichKitchenManager.instance.downBreadSpritesCooked[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.downBreadSpritesCookedName[i]];
                SandwichKitchenManager.instance.downBreadSpritesBurnt[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.downBreadSpritesBurntName[i]];
                SandwichKitchenManager.instance.cheeseSprites[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.cheeseSpritesName[i]];
                SandwichKitchenManager.instance.cheeseSpritesCooked[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.cheeseSpritesCookedName[i]];
                SandwichKitchenManager.instance.cheeseSpritesBurnt[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.cheeseSpritesBurntName[i]];
                SandwichKitchenManager.instance.avocadoSprites[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.avocadoSpritesName[i]];
                SandwichKitchenManager.instance.avocadoSpritesCooked[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.avocadoSpritesCookedName[i]];
                SandwichKitchenManager.instance.avocadoSpritesBurnt[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.avocadoSpritesBurntName[i]];
                SandwichKitchenManager.instance.tomatoSprites[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.tomatoSpritesName[i]];
                SandwichKitchenManager.instance.tomatoSpritesCooked[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.tomatoSpritesCookedName[i]];
                SandwichKitchenManager.instance.tomatoSpritesBurnt[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.tomatoSpritesBurntName[i]];
                SandwichKitchenManager.instance.lettuceSprites[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.lettuceSpritesName[i]];
                SandwichKitchenManager.instance.lettuceSpritesCooked[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.lettuceSpritesCookedName[i]];
                SandwichKitchenManager.instance.lettuceSpritesBurnt[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.lettuceSpritesBurntName[i]];
                SandwichKitchenManager.instance.hamSprites[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.hamSpritesName[i]];
                SandwichKitchenManager.instance.hamSpritesCooked[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.hamSpritesCookedName[i]];
                SandwichKitchenManager.instance.hamSpritesBurnt[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.hamSpritesBurntName[i]];
                SandwichKitchenManager.instance.onionSprites[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.onionSpritesName[i]];
                SandwichKitchenManager.instance.onionSpritesCooked[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.onionSpritesCookedName[i]];
                SandwichKitchenManager.instance.onionSpritesBurnt[i] = Game.spriteDict[Global.cityID][SandwichKitchenManager.onionSpritesBurntName[i]];

                string fryerSpriteName = PotatoWedgesManager.instance.fryerSprite[i].fryerFryingSpriteName;
                string fryerIdleSpriteName = PotatoWedgesManager.instance.fryerSprite[i].fryerIdleSpriteName;
                PotatoWedgesManager.instance.fryerSprite[i].fryerFrying = Game.spriteDict[Global.cityID][fryerSpriteName];
                PotatoWedgesManager.instance.fryerSprite[i].fryerIdle = Game.spriteDict[Global.cityID][fryerIdleSpriteName];

                fryerSpriteName = PotatoWedgesManager.instance.appetizerUpgrade[i].spriteName;
                for (int j = 0; j < PotatoWedgesManager.instance.appetizerUpgrade[i].sprite.Length; j++)
                {
                    PotatoWedgesManager.instance.appetizerUpgrade[i].sprite[j] = Game.spriteDict[Global.cityID][fryerSpriteName];
                }

                for (int j = 0; j < BeverageManager.instance.colaSprites[i].spriteName.Length; j++)
                {
                    BeverageManager.instance.colaSprites[i].sprites[j] = Game.spriteDict[Global.cityID][BeverageManager.instance.colaSprites[i].spriteName[j]];

                }

                SandwichKitchenManager.instance.colaCupShadow = Game.spriteDict[Global.cityID][SandwichKitchenManager.colaCupShadowname];
            }

            for (int j = 0; j < SpecialItem2.instance.specialItem2UpgradeSprites.specialItem2Upgrade.Length; j++)
            {
                string spriteName = SpecialItem2.instance.specialItem2UpgradeSprites.specialItem2Upgrade[j].spriteName;
                for (int i = 0; i < SpecialItem2.instance.specialItem2UpgradeSprites.specialItem2Upgrade[j].sprites.Length; i++)
                {
                    SpecialItem2.instance.specialItem2UpgradeSprites.specialItem2Upgrade[j].sprites[i] = Game.spriteDict[Global.cityID][spriteName];
                }
            }

            // The cookie sprite for the third product upgrade's level goes on every special item
            // renderer.
            string itemSpriteName = SandwichKitchenManager.cookiesDeliverySpriteName[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel];
            for (int i = 0; i < SpecialItem2.instance.specialItem2SpriteRenderer.Length; i++)
            {
                SpecialItem2.instance.specialItem2SpriteRenderer[i].sprite = Game.spriteDict[Global.cityID][itemSpriteName];
            }
        }
        else if (Global.cityID == 5)
        {
            // Asian city.
            StartCoroutine(Game.instance.ChangeSprite(Global.cityID));
            AsianKitchenManager.instance.shadow = Game.spriteDict[Global.cityID][AsianKitchenManager.shadowName];

            for (int i = 0; i < AsianKitchenManager.fryingPanSpritesName.Length; i++)
            {
                AsianKitchenManager.instance.fryingPanSprites[i] = Game.spriteDict[Global.cityID][AsianKitchenManager.fryingPanSpritesName[i]];
            }

            // Tofu combination name counts drive the fish and steak combinations at the same
            // indices.
            for (int k = 0; k < AsianKitchenManager.instance.fryingPanTofuCombination.Length; k++)
            {
                for (int i = 0; i < AsianKitchenManager.instance.fryingPanTofuCombination[k].spriteName.Length; i++)
                {
                    AsianKitchenManager.instance.fryingPanTofuCombination[k].sprite[i] = Game.spriteDict[Global.cityID][AsianKitchenManager.instance.fryingPanTofuCombination[k].spriteName[i]];
                    AsianKitchenManager.instance.fryingPanFishCombination[k].sprite[i] = Game.spriteDict[Global.cityID][AsianKitchenManager.instance.fryingPanFishCombination[k].spriteName[i]];
                    AsianKitchenManager.instance.fryingPanSteakCombination[k].sprite[i] = Game.spriteDict[Global.cityID][AsianKitchenManager.instance.fryingPanSteakCombination[k].spriteName[i]];
                }
            }

            // The dumpling delivery array's length bounds the tea, plate, dish and topping arrays
            // filled alongside it.
            for (int i = 0; i < AsianKitchenManager.instance.dumplingDelivarySprite.Length; i++)
            {
                AsianKitchenManager.instance.dumplingDelivarySprite[i] = Game.spriteDict[Global.cityID][AsianKitchenManager.dumplingDelivarySpriteName[i]];
                AsianKitchenManager.instance.greenTeaDeliverySprite[i] = Game.spriteDict[Global.cityID][AsianKitchenManager.greenTeaDeliverySpriteName[i]];
                AsianKitchenManager.instance.plateSprites[i] = Game.spriteDict[Global.cityID][AsianKitchenManager.plateSpritesName[i]];
                AsianKitchenManager.instance.tofuSprites[i] = Game.spriteDict[Global.cityID][AsianKitchenManager.tofuSpritesName[i]];
                AsianKitchenManager.instance.fishSprites[i] = Game.spriteDict[Global.cityID][AsianKitchenManager.fishSpritesName[i]];
                AsianKitchenManager.instance.steakSprites[i] = Game.spriteDict[Global.cityID][AsianKitchenManager.steakSpritesName[i]];
                AsianKitchenManager.instance.teaPotSprites[i] = Game.spriteDict[Global.cityID][AsianKitchenManager.teaPotSpritesName[i]];
                AsianKitchenManager.instance.bokchoySprites[i] = Game.spriteDict[Global.cityID][AsianKitchenManager.bokchoySpritesName[i]];
                AsianKitchenManager.instance.soygravySprites[i] = Game.spriteDict[Global.cityID][AsianKitchenManager.soygravySpritesName[i]];
                AsianKitchenManager.instance.noodlesSprites[i] = Game.spriteDict[Global.cityID][AsianKitchenManager.noodlesSpritesName[i]];
            }

            for (int i = 0; i < AsianKitchenManager.instance.puddingDeliverySprite.Length; i++)
            {
                AsianKitchenManager.instance.puddingDeliverySprite[i] = Game.spriteDict[Global.cityID][AsianKitchenManager.puddingDeliverySpriteName[i]];
            }
            // The cola array length here also indexes the fryer and appetizer arrays.
            for (int i = 0; i < BeverageManager.instance.colaSprites.Length; i ++)
            {

                for (int j = 0; j < BeverageManager.instance.colaSprites[i].spriteName.Length; j++)
                {
                    BeverageManager.instance.colaSprites[i].sprites[j] = Game.spriteDict[Global.cityID][BeverageManager.instance.colaSprites[i].spriteName[j]];
                }

                string fryerSpriteName = PotatoWedgesManager.instance.fryerSprite[i].fryerFryingSpriteName;
                string fryerIdleSpriteName = PotatoWedgesManager.instance.fryerSprite[i].fryerIdleSpriteName;
                PotatoWedgesManager.instance.fryerSprite[i].fryerFrying = Game.spriteDict[Global.cityID][fryerSpriteName];
                PotatoWedgesManager.instance.fryerSprite[i].fryerIdle = Game.spriteDict[Global.cityID][fryerIdleSpriteName];

                fryerSpriteName = PotatoWedgesManager.instance.appetizerUpgrade[i].spriteName;
                for (int j = 0; j < PotatoWedgesManager.instance.appetizerUpgrade[i].sprite.Length; j++)
                {
                    PotatoWedgesManager.instance.appetizerUpgrade[i].sprite[j] = Game.spriteDict[Global.cityID][fryerSpriteName];
                }
            }

            // Pudding names are indexed by the third product upgrade's level.
            string itemSpriteName = AsianKitchenManager.puddingSpriteName[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel];
            for (int i = 0; i < SpecialItem2.instance.specialItem2SpriteRenderer.Length; i++)
            {
                SpecialItem2.instance.specialItem2SpriteRenderer[i].sprite = Game.spriteDict[Global.cityID][itemSpriteName];
            }

            // Called after all the arrays above are filled.
            AsianKitchenManager.instance.ChangeItemSpriteAccordingToUpgradeLevel();
        }
        else if (Global.cityID == 7)
        {
            // Breakfast sets its single shadow and egg storage sprites before starting
            // ChangeSprite. The other cities start ChangeSprite first.
            BreakfastKitchenManager.instance.shadowGlassSprites = Game.spriteDict[Global.cityID][BreakfastKitchenManager.instance.shadowGlassSpritesName]; ;
            BreakfastKitchenManager.instance.storageEggSprites = Game.spriteDict[Global.cityID][BreakfastKitchenManager.instance.storageEggSpritesName];

            StartCoroutine(Game.instance.ChangeSprite(Global.cityID));

            for (int i = 0; i < BreakfastKitchenManager.instance.fryingPanSpritesName.Length; i++)
            {
                BreakfastKitchenManager.instance.fryingPanSprites[i] = Game.spriteDict[Global.cityID][BreakfastKitchenManager.instance.fryingPanSpritesName[i]];
            }

            for (int k = 0; k < BreakfastKitchenManager.instance.fryingPanBaconCombination.Length; k++)
            {
                for (int i = 0; i < BreakfastKitchenManager.instance.fryingPanBaconCombination[k].spriteName.Length; i++)
                {
                    BreakfastKitchenManager.instance.fryingPanBaconCombination[k].sprite[i] = Game.spriteDict[Global.cityID][BreakfastKitchenManager.instance.fryingPanBaconCombination[k].spriteName[i]];
                    BreakfastKitchenManager.instance.fryingPanEggCombination[k].sprite[i] = Game.spriteDict[Global.cityID][BreakfastKitchenManager.instance.fryingPanEggCombination[k].spriteName[i]];
                    BreakfastKitchenManager.instance.fryingPanSausageCombination[k].sprite[i] = Game.spriteDict[Global.cityID][BreakfastKitchenManager.instance.fryingPanSausageCombination[k].spriteName[i]];
                }
            }

            // The count of pancake delivery names bounds the food warmer, juice, pastry, plate and
            // dish arrays.
            for (int i = 0; i < BreakfastKitchenManager.instance.pancakeDelivarySpriteNames.Length; i++)
            {
                BreakfastKitchenManager.instance.foodWarmerSprites[i] = Game.spriteDict[Global.cityID][BreakfastKitchenManager.instance.foodWarmerSpritesName[i]];
                BreakfastKitchenManager.instance.pancakeDelivarySprite[i] = Game.spriteDict[Global.cityID][BreakfastKitchenManager.instance.pancakeDelivarySpriteNames[i]];
                BreakfastKitchenManager.instance.orangeJuiceDeliverySprite[i] = Game.spriteDict[Global.cityID][BreakfastKitchenManager.instance.orangeJuiceDeliverySpriteNames[i]];
                BreakfastKitchenManager.instance.danishPastryDeliverySprite[i] = Game.spriteDict[Global.cityID][BreakfastKitchenManager.instance.danishPastryDeliverySpriteNames[i]];
                BreakfastKitchenManager.instance.plateSprites[i] = Game.spriteDict[Global.cityID][BreakfastKitchenManager.instance.plateSpritesNames[i]];
                BreakfastKitchenManager.instance.breakfastEggSprites[i] = Game.spriteDict[Global.cityID][BreakfastKitchenManager.instance.breakfastEggSpritesNames[i]];
                BreakfastKitchenManager.instance.friedTomatoeskSprites[i] = Game.spriteDict[Global.cityID][BreakfastKitchenManager.instance.friedTomatoesSpritesNames[i]];
                BreakfastKitchenManager.instance.toastSprites[i] = Game.spriteDict[Global.cityID][BreakfastKitchenManager.instance.toastSpritesNames[i]];
                BreakfastKitchenManager.instance.sausageSprites[i] = Game.spriteDict[Global.cityID][BreakfastKitchenManager.instance.sauasageSpritesNames[i]];
                BreakfastKitchenManager.instance.baconSprites[i] = Game.spriteDict[Global.cityID][BreakfastKitchenManager.instance.baconSpritesNames[i]];
                BreakfastKitchenManager.instance.bakedBeansSprites[i] = Game.spriteDict[Global.cityID][BreakfastKitchenManager.instance.bakedBeansSpritesNames[i]];
            }

            for (int i = 0; i < BeverageManager.instance.colaSprites.Length; i++)
            {
                for (int j = 0; j < BeverageManager.instance.colaSprites[i].spriteName.Length; j++)
                {
                    BeverageManager.instance.colaSprites[i].sprites[j] = Game.spriteDict[Global.cityID][BeverageManager.instance.colaSprites[i].spriteName[j]];
                }
                string fryerSpriteName = PotatoWedgesManager.instance.fryerSprite[i].fryerFryingSpriteName;
                string fryerIdleSpriteName = PotatoWedgesManager.instance.fryerSprite[i].fryerIdleSpriteName;
                PotatoWedgesManager.instance.fryerSprite[i].fryerFrying = Game.spriteDict[Global.cityID][fryerSpriteName];
                PotatoWedgesManager.instance.fryerSprite[i].fryerIdle = Game.spriteDict[Global.cityID][fryerIdleSpriteName];

                fryerSpriteName = PotatoWedgesManager.instance.appetizerUpgrade[i].spriteName;
                for (int j = 0; j < PotatoWedgesManager.instance.appetizerUpgrade[i].sprite.Length; j++)
                {
                    PotatoWedgesManager.instance.appetizerUpgrade[i].sprite[j] = Game.spriteDict[Global.cityID][fryerSpriteName];
                }
            }

            // Breakfast picks the danish pastry by the first product upgrade's level, not the
            // third.
            string itemSpriteName = BreakfastKitchenManager.instance.danishPastryDeliverySpriteNames[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel];
            for (int i = 0; i < SpecialItem2.instance.specialItem2SpriteRenderer.Length; i++)
            {
                SpecialItem2.instance.specialItem2SpriteRenderer[i].sprite = Game.spriteDict[Global.cityID][itemSpriteName];
            }

            BreakfastKitchenManager.instance.ChangeItemSpriteAccordingToUpgradeLevel();
        }
        else if (Global.cityID == 8)
        {
            // Waffle city.
            StartCoroutine(Game.instance.ChangeSprite(Global.cityID));

            // The red velvet delivery array's length bounds every waffle array and WaffleMaker's
            // sprite arrays.
            for (int i = 0; i < WaffleKitchenManager.instance.redVelvetChocolateDeliverySprite.Length; ++i)
            {
                WaffleKitchenManager.instance.redVelvetChocolateDeliverySprite[i] = Game.spriteDict[Global.cityID][WaffleKitchenManager.redVelvetChocolateDeliverySpriteName[i]];
                WaffleKitchenManager.instance.cupCakeDeliverySprite[i] = Game.spriteDict[Global.cityID][WaffleKitchenManager.cupCakeDeliverySpriteName[i]];
                WaffleKitchenManager.instance.vanilaDeliverySprite[i] = Game.spriteDict[Global.cityID][WaffleKitchenManager.vanilaDeliverySpriteName[i]];
                WaffleKitchenManager.instance.chocolateDeliverySprite[i] = Game.spriteDict[Global.cityID][WaffleKitchenManager.chocolateDeliverySpriteName[i]];

                WaffleKitchenManager.instance.plateSprites[i] = Game.spriteDict[Global.cityID][WaffleKitchenManager.plateSpritesName[i]];
                WaffleKitchenManager.instance.strawberrySprite[i] = Game.spriteDict[Global.cityID][WaffleKitchenManager.strawberrySpriteName[i]];
                WaffleKitchenManager.instance.strawberryOverPlateSprite[i] = Game.spriteDict[Global.cityID][WaffleKitchenManager.strawberryOverPlateSpriteName[i]];
                WaffleKitchenManager.instance.bananaSprite[i] = Game.spriteDict[Global.cityID][WaffleKitchenManager.bananaSpriteName[i]];
                WaffleKitchenManager.instance.bananaOverPlateSprite[i] = Game.spriteDict[Global.cityID][WaffleKitchenManager.bananaOverPlateSpriteName[i]];
                WaffleKitchenManager.instance.blackberrySprite[i] = Game.spriteDict[Global.cityID][WaffleKitchenManager.blackberrySpriteName[i]];
                WaffleKitchenManager.instance.blackberryOverPlateSprite[i] = Game.spriteDict[Global.cityID][WaffleKitchenManager.blackberryOverPlateSpriteName[i]];
                WaffleKitchenManager.instance.icecreamSprite[i] = Game.spriteDict[Global.cityID][WaffleKitchenManager.icecreamSpriteName[i]];

                WaffleKitchenManager.instance.strawberrySyrupSpriteOnWaffle[i] = Game.spriteDict[Global.cityID][WaffleKitchenManager.strawberrySyrupSpriteOnWaffleName[i]];
                WaffleKitchenManager.instance.strawberrySyrupSpriteOnIcecream[i] = Game.spriteDict[Global.cityID][WaffleKitchenManager.strawberrySyrupSpriteOnIcecreamName[i]];
                WaffleKitchenManager.instance.strawberrySyrupPickerSprite[i] = Game.spriteDict[Global.cityID][WaffleKitchenManager.strawberrySyrupPickerSpriteName[i]];

                WaffleKitchenManager.instance.blueberrySyrupSpriteOnWaffle[i] = Game.spriteDict[Global.cityID][WaffleKitchenManager.blueberrySyrupSpriteOnWaffleName[i]];
                WaffleKitchenManager.instance.blueberrySyrupSpriteOnIcecream[i] = Game.spriteDict[Global.cityID][WaffleKitchenManager.blueberrySyrupSpriteOnIcecreamName[i]];
                WaffleKitchenManager.instance.blueberrySyrupPickerSprite[i] = Game.spriteDict[Global.cityID][WaffleKitchenManager.blueberrySyrupPickerSpriteName[i]];

                WaffleKitchenManager.instance.chocolateSyrupSpriteOnWaffle[i] = Game.spriteDict[Global.cityID][WaffleKitchenManager.chocolateSyrupSpriteOnWaffleName[i]];
                WaffleKitchenManager.instance.chocolateSyrupSpriteOniceceam[i] = Game.spriteDict[Global.cityID][WaffleKitchenManager.chocolateSyrupSpriteOniceceamName[i]];
                WaffleKitchenManager.instance.chocolateSyrupPickerSprite[i] = Game.spriteDict[Global.cityID][WaffleKitchenManager.chocolateSyrupPickerSpriteName[i]];

                WaffleKitchenManager.instance.mappleSyrupSpriteOnWaffle[i] = Game.spriteDict[Global.cityID][WaffleKitchenManager.mappleSyrupSpriteOnWaffleName[i]];
                WaffleKitchenManager.instance.mappleSyrupSpriteOnIcecream[i] = Game.spriteDict[Global.cityID][WaffleKitchenManager.mappleSyrupSpriteOnIcecreamName[i]];
                WaffleKitchenManager.instance.mappleSyrupPickerSprite[i] = Game.spriteDict[Global.cityID][WaffleKitchenManager.mappleSyrupPickerSpriteName[i]];

                WaffleKitchenManager.instance.storageTopSprite[i] = Game.spriteDict[Global.cityID][WaffleKitchenManager.storageTopSpriteName[i]];
                WaffleKitchenManager.instance.storageBaseSprite[i] = Game.spriteDict[Global.cityID][WaffleKitchenManager.storageBaseSpriteName[i]];

                WaffleMaker.instance.waffleOpenSprite[i] = Game.spriteDict[Global.cityID][WaffleMaker.waffleOpenSpriteName[i]];
                WaffleMaker.instance.waffleCloseSprite[i] = Game.spriteDict[Global.cityID][WaffleMaker.waffleCloseSpriteName[i]];
                WaffleMaker.instance.waffleBaseSprite[i] = Game.spriteDict[Global.cityID][WaffleMaker.waffleBaseSpriteName[i]];
                WaffleMaker.instance.wafflesOverSlabSprite[i] = Game.spriteDict[Global.cityID][WaffleMaker.wafflesOverSlabSpriteName[i]];
                WaffleMaker.instance.wafflesOverM_PlateSprite[i] = Game.spriteDict[Global.cityID][WaffleMaker.cwafflesOverM_PlateSpriteName[i]];

            }

            // Single shadow sprites for the cupcake and the glass.
            WaffleKitchenManager.instance.wafflecupcakeShadow = Game.spriteDict[Global.cityID][WaffleKitchenManager.cupcakeShadow];
            WaffleKitchenManager.instance.wafflegalassShade = Game.spriteDict[Global.cityID][WaffleKitchenManager.galassShade];

            for (int i = 0; i < BeverageManager.instance.colaSprites.Length; i ++)
            {
                for (int j = 0; j < BeverageManager.instance.colaSprites[i].spriteName.Length; j++)
                {
                    BeverageManager.instance.colaSprites[i].sprites[j] = Game.spriteDict[Global.cityID][BeverageManager.instance.colaSprites[i].spriteName[j]];
                }
            }

            // The cupcake sprite follows the fourth product upgrade's level.
            string itemSpriteName = WaffleKitchenManager.cupCakeDeliverySpriteName[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[3].upgradeLevel];
            for (int i = 0; i < SpecialItem2.instance.specialItem2SpriteRenderer.Length; i++)
            {
                SpecialItem2.instance.specialItem2SpriteRenderer[i].sprite = Game.spriteDict[Global.cityID][itemSpriteName];
            }
        }
        else if (Global.cityID == 9)
        {
            // Ice cream city.
            StartCoroutine(Game.instance.ChangeSprite(Global.cityID));

            IcecreamKitchenManager.instance.flossOnConeSprite = Game.spriteDict[Global.cityID][IcecreamKitchenManager.flossOnConeSpriteName];
            IcecreamKitchenManager.instance.candyFlossmakerAutocooker = Game.spriteDict[Global.cityID][IcecreamKitchenManager.candyFlossmakerAutocookerName];

            // The cake pop delivery array's length bounds the maker, flavour, topping and smoothie
            // arrays.
            for (int i = 0; i < IcecreamKitchenManager.instance.cakepopDeliverySprite.Length; ++i)
            {

                IcecreamKitchenManager.instance.candyFlossMakerSprite[i] = Game.spriteDict[Global.cityID][IcecreamKitchenManager.candyFlossMakerSpriteName[i]];
                IcecreamKitchenManager.instance.candyFlossConeSprite[i] = Game.spriteDict[Global.cityID][IcecreamKitchenManager.candyFlossConeSpriteName[i]];
                IcecreamKitchenManager.instance.IcecreamMakerTwoUnlockUpgradeSprite[i] = Game.spriteDict[Global.cityID][IcecreamKitchenManager.IcecreamMakerTwoUnlockUpgradeSpriteName[i]];
                IcecreamKitchenManager.instance.IcecreamMakerThreeUnlockUpgradeSprite[i] = Game.spriteDict[Global.cityID][IcecreamKitchenManager.IcecreamMakerThreeUnlockUpgradeSpriteName[i]];
                IcecreamKitchenManager.instance.IcecreamMakerFourUnlockUpgradeSprite[i] = Game.spriteDict[Global.cityID][IcecreamKitchenManager.IcecreamMakerFourUnlockUpgradeSpriteName[i]];
                IcecreamKitchenManager.instance.overflowIcecreamSprites[i] = Game.spriteDict[Global.cityID][IcecreamKitchenManager.overflowIcecreamSpriteName[i]];


                IcecreamKitchenManager.instance.lavenderIcecreamSprite[i] = Game.spriteDict[Global.cityID][IcecreamKitchenManager.lavenderIcecreamSpriteName[i]];
                IcecreamKitchenManager.instance.raspberryIcecreamSprite[i] = Game.spriteDict[Global.cityID][IcecreamKitchenManager.raspberryIcecreamSpriteName[i]];
                IcecreamKitchenManager.instance.matchaIcecreamSprite[i] = Game.spriteDict[Global.cityID][IcecreamKitchenManager.matchaIcecreamSpriteName[i]];
                IcecreamKitchenManager.instance.caramelIcecreamSprite[i] = Game.spriteDict[Global.cityID][IcecreamKitchenManager.caramelIcecreamSpriteName[i]];

                IcecreamKitchenManager.instance.sourPatchSprite[i] = Game.spriteDict[Global.cityID][IcecreamKitchenManager.sourPatchSpriteName[i]];
                IcecreamKitchenManager.instance.toffeePopcornSprite[i] = Game.spriteDict[Global.cityID][IcecreamKitchenManager.toffeePopcornSpriteName[i]];
                IcecreamKitchenManager.instance.waferCigarSprite[i] = Game.spriteDict[Global.cityID][IcecreamKitchenManager.waferCigarSpriteName[i]];
                IcecreamKitchenManager.instance.crystalizedFlowerSprite[i] = Game.spriteDict[Global.cityID][IcecreamKitchenManager.crystalizedFlowerSpriteName[i]];
                IcecreamKitchenManager.instance.chocotaleCandySprite[i] = Game.spriteDict[Global.cityID][IcecreamKitchenManager.chocotaleCandySpriteName[i]];

                IcecreamKitchenManager.instance.spearmintSmoothieSprite[i] = Game.spriteDict[Global.cityID][IcecreamKitchenManager.spearmintSmoothieSpriteName[i]];
                IcecreamKitchenManager.instance.forestBerrySmoothieSprite[i] = Game.spriteDict[Global.cityID][IcecreamKitchenManager.forestBerrySmoothieSpriteName[i]];
                IcecreamKitchenManager.instance.roseSmoothieSprite[i] = Game.spriteDict[Global.cityID][IcecreamKitchenManager.roseSmoothieSpriteName[i]];

                IcecreamKitchenManager.instance.cakepopDeliverySprite[i] = Game.spriteDict[Global.cityID][IcecreamKitchenManager.cakepopDeliverySpriteName[i]];

            }

            // Smoothie dispenser sprites are filled over their own length.
            for (int i = 0; i < IcecreamKitchenManager.instance.smoothiDispneser.Length; ++i)
            {
                IcecreamKitchenManager.instance.smoothiDispneser[i] = Game.spriteDict[Global.cityID][IcecreamKitchenManager.smoothiDispneserName[i]];
            }

            for (int i = 0; i < BeverageManager.instance.colaSprites.Length; i++)
            {
                for (int j = 0; j < BeverageManager.instance.colaSprites[i].spriteName.Length; j++)
                {
                    BeverageManager.instance.colaSprites[i].sprites[j] = Game.spriteDict[Global.cityID][BeverageManager.instance.colaSprites[i].spriteName[j]];
                }
            }

            // The cake pop sprite follows the fourth product upgrade's level.
            string itemSpriteName = IcecreamKitchenManager.cakepopDeliverySpriteName[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[3].upgradeLevel];
            for (int i = 0; i < SpecialItem2.instance.specialItem2SpriteRenderer.Length; i++)
            {
                SpecialItem2.instance.specialItem2SpriteRenderer[i].sprite = Game.spriteDict[Global.cityID][itemSpriteName];
            }
        }
        else if (Global.cityID == 10)
        {
            // The pretzel oven object is switched on before the sprite loop when that item is
            // unlocked.
            if (Global.BubbleTeaPretzelUnlock != 0)
            {
                BubbleTeaKitchenManager.instance.pretzelOvenMaker.SetActive(true);
            }

            StartCoroutine(Game.instance.ChangeSprite(Global.cityID));

            // The juice-sprite array's length bounds the juice, tea, topping, delivery, glass,
            // JuiceMaker and BobaSteamer arrays.
            for (int i = 0; i < BubbleTeaKitchenManager.instance.blueberry_BlackberryJuiceSprite.Length; ++i)
            {
                BubbleTeaKitchenManager.instance.blueberry_BlackberryJuiceSprite[i] = Game.spriteDict[Global.cityID][BubbleTeaKitchenManager.instance.blueberry_BlackberryJuiceSpriteName[i]];
                BubbleTeaKitchenManager.instance.coconut_VanilaSpriteJuiceSprite[i] = Game.spriteDict[Global.cityID][BubbleTeaKitchenManager.instance.coconut_VanilaSpriteJuiceSpriteName[i]];
                BubbleTeaKitchenManager.instance.strawberry_RaspberrySpriteJuiceSprite[i] = Game.spriteDict[Global.cityID][BubbleTeaKitchenManager.instance.strawberry_RaspberrySpriteJuiceSpriteName[i]];
                BubbleTeaKitchenManager.instance.taro_LavenderSpriteJuiceSprite[i] = Game.spriteDict[Global.cityID][BubbleTeaKitchenManager.instance.taro_LavenderSpriteJuiceSpriteName[i]];
                BubbleTeaKitchenManager.instance.lime_MatchaSpriteJuiceSprite[i] = Game.spriteDict[Global.cityID][BubbleTeaKitchenManager.instance.lime_MatchaSpriteJuiceSpriteName[i]];
                BubbleTeaKitchenManager.instance.mango_PassionFruitSpriteJuiceSprite[i] = Game.spriteDict[Global.cityID][BubbleTeaKitchenManager.instance.mango_PassionFruitSpriteJuiceSpriteName[i]];

                BubbleTeaKitchenManager.instance.blueberry_BlackberryTeaSprite[i] = Game.spriteDict[Global.cityID][BubbleTeaKitchenManager.instance.blueberry_BlackberryTeaSpriteName[i]];
                BubbleTeaKitchenManager.instance.coconut_VanilaSpriteTeaSprite[i] = Game.spriteDict[Global.cityID][BubbleTeaKitchenManager.instance.coconut_VanilaSpriteTeaSpriteName[i]];
                BubbleTeaKitchenManager.instance.strawberry_RaspberrySpriteTeaSprite[i] = Game.spriteDict[Global.cityID][BubbleTeaKitchenManager.instance.strawberry_RaspberrySpriteTeaSpriteName[i]];
                BubbleTeaKitchenManager.instance.taro_LavenderSpriteTeaSprite[i] = Game.spriteDict[Global.cityID][BubbleTeaKitchenManager.instance.taro_LavenderSpriteTeaSpriteName[i]];
                BubbleTeaKitchenManager.instance.lime_MatchaSpriteTeaSprite[i] = Game.spriteDict[Global.cityID][BubbleTeaKitchenManager.instance.lime_MatchaSpriteTeaSpriteName[i]];
                BubbleTeaKitchenManager.instance.mango_PassionFruitSpriteTeaSprite[i] = Game.spriteDict[Global.cityID][BubbleTeaKitchenManager.instance.mango_PassionFruitSpriteTeaSpriteName[i]];

                BubbleTeaKitchenManager.instance.bobaWithTeaSprite[i] = Game.spriteDict[Global.cityID][BubbleTeaKitchenManager.instance.bobaWithTeaSpriteName[i]];
                BubbleTeaKitchenManager.instance.whippedCreamWithTeaSprite[i] = Game.spriteDict[Global.cityID][BubbleTeaKitchenManager.instance.whippedCreamWithTeaSpriteName[i]];
                BubbleTeaKitchenManager.instance.fruitgarnishWithTeaSprite[i] = Game.spriteDict[Global.cityID][BubbleTeaKitchenManager.instance.fruitgarnishWithTeaSpriteName[i]];

                BubbleTeaKitchenManager.instance.cupsDeliverSprite[i] = Game.spriteDict[Global.cityID][BubbleTeaKitchenManager.instance.cupsDeliverSpriteName[i]];
                BubbleTeaKitchenManager.instance.balloonDeliverSprite[i] = Game.spriteDict[Global.cityID][BubbleTeaKitchenManager.instance.balloonDeliverSpriteName[i]];
                BubbleTeaKitchenManager.instance.lolipopDeliverySprite[i] = Game.spriteDict[Global.cityID][BubbleTeaKitchenManager.instance.lolipopDeliverySpriteName[i]];
                BubbleTeaKitchenManager.instance.popcornDeliverySprite[i] = Game.spriteDict[Global.cityID][BubbleTeaKitchenManager.instance.popcornDeliverySpriteName[i]];
                BubbleTeaKitchenManager.instance.glassEmptySprite[i] = Game.spriteDict[Global.cityID][BubbleTeaKitchenManager.instance.glassEmptySpriteName[i]];
                BubbleTeaKitchenManager.instance.glassfilledSprite[i] = Game.spriteDict[Global.cityID][BubbleTeaKitchenManager.instance.glassfilledSpriteName[i]];

                JuiceMaker.instance.juicemakerbaseSprite[i] = Game.spriteDict[Global.cityID][JuiceMaker.instance.juicemakerbaseSpriteName[i]];
                JuiceMaker.instance.juicemakerEmptySprite[i] = Game.spriteDict[Global.cityID][JuiceMaker.instance.juicemakerEmptySpriteName[i]];
                JuiceMaker.instance.juicemakerFillSprite[i] = Game.spriteDict[Global.cityID][JuiceMaker.instance.juicemakerFillSpriteName[i]];


                // The pretzel sprite is copied only when a PretzelOvenMaker instance exists, so
                // the loop also runs without the oven.
                if (PretzelOvenMaker.instance != null)
                    PretzelOvenMaker.instance.pretzelSprite[i] = Game.spriteDict[Global.cityID][PretzelOvenMaker.instance.pretzelSpriteName[i]];
                BobaSteamer.instance.bobaSteamerSprite[i] = Game.spriteDict[Global.cityID][BobaSteamer.instance.bobaSteamerSpriteName[i]];
                BobaSteamer.instance.bobaSteamerSwitchOFFSprite[i] = Game.spriteDict[Global.cityID][BobaSteamer.instance.bobaSteamerSwitchOFFSpriteName[i]];

            }
            BobaSteamer.instance.autoCookerbobaSteamerSprite = Game.spriteDict[Global.cityID][BobaSteamer.instance.autoCookerbobaSteamerSpriteName];
            BobaSteamer.instance.bobaPicker = Game.spriteDict[Global.cityID][BobaSteamer.instance.bobaPickerName];
            for (int i = 0; i < BubbleTeaKitchenManager.instance.fortuneCakeDeliverySprite.Length; ++i)
            {
                BubbleTeaKitchenManager.instance.fortuneCakeDeliverySprite[i] = Game.spriteDict[Global.cityID][BubbleTeaKitchenManager.instance.fortuneCakeDeliverySpriteName[i]];
            }

            // The fortune cake sprite follows the sixth product upgrade's level.
            string itemSpriteName = BubbleTeaKitchenManager.instance.fortuneCakeDeliverySpriteName[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[5].upgradeLevel];
            for (int i = 0; i < SpecialItem2.instance.specialItem2SpriteRenderer.Length; i++)
            {
                SpecialItem2.instance.specialItem2SpriteRenderer[i].sprite = Game.spriteDict[Global.cityID][itemSpriteName];
            }
        }
        else if (Global.cityID == 11)
        {
            // Fish and chips city.
            StartCoroutine(Game.instance.ChangeSprite(Global.cityID));

            // The frying pan array's length bounds the delivery, cod, plate and sauce arrays, plus
            // the crumpet and chips fryer arrays.
            for (int i = 0; i < FishAndChipsKitchenManager.instance.fryingPanSprites.Length; i++)
            {
                FishAndChipsKitchenManager.instance.fryingPanSprites[i] = Game.spriteDict[Global.cityID][FishAndChipsKitchenManager.fryingPanSpritesName[i]];
                FishAndChipsKitchenManager.instance.ketchupDeliverySprite[i] = Game.spriteDict[Global.cityID][FishAndChipsKitchenManager.ketchupDeliverySpriteName[i]];
                FishAndChipsKitchenManager.instance.codCookedSprites[i] = Game.spriteDict[Global.cityID][FishAndChipsKitchenManager.codCookedSpritesName[i]];
                FishAndChipsKitchenManager.instance.plateSprites[i] = Game.spriteDict[Global.cityID][FishAndChipsKitchenManager.plateSpritesName[i]];
                FishAndChipsKitchenManager.instance.mustaredDeliverySprites[i] = Game.spriteDict[Global.cityID][FishAndChipsKitchenManager.mustaredDeliverySpritesName[i]];
                FishAndChipsKitchenManager.instance.mushyBeansDeliverySprites[i] = Game.spriteDict[Global.cityID][FishAndChipsKitchenManager.mushyBeansDeliverySpritesName[i]];
                FishAndChipsKitchenManager.instance.ciderDeliverySprites[i] = Game.spriteDict[Global.cityID][FishAndChipsKitchenManager.ciderDeliverySpritesName[i]];
                FishAndChipsKitchenManager.instance.ketchupSprite[i] = Game.spriteDict[Global.cityID][FishAndChipsKitchenManager.ketchupSpriteName[i]];
                FishAndChipsKitchenManager.instance.mustaredSprites[i] = Game.spriteDict[Global.cityID][FishAndChipsKitchenManager.mustaredSpritesName[i]];

                CrumpetPanmaker.instance.crumpetPanSprite[i] = Game.spriteDict[Global.cityID][CrumpetPanmaker.crumpetPanSpriteName[i]];
                CrumpetPanmaker.instance.crumpetSprite[i] = Game.spriteDict[Global.cityID][CrumpetPanmaker.crumpetSpriteName[i]];
                HandCutChipsFryer.instance.handCutChipsSprite[i] = Game.spriteDict[Global.cityID][HandCutChipsFryer.handCutChipsSpriteName[i]];
                HandCutChipsFryer.instance.deepFryerOffSprite[i] = Game.spriteDict[Global.cityID][HandCutChipsFryer.deepFryerOffSpriteName[i]];
                HandCutChipsFryer.instance.deepFryerOnSprite[i] = Game.spriteDict[Global.cityID][HandCutChipsFryer.deepFryerOnSpriteName[i]];
            }

            for (int i = 0; i < BeverageManager.instance.colaSprites.Length; i++)
            {
                for (int j = 0; j < BeverageManager.instance.colaSprites[i].spriteName.Length; j++)
                {
                    BeverageManager.instance.colaSprites[i].sprites[j] = Game.spriteDict[Global.cityID][BeverageManager.instance.colaSprites[i].spriteName[j]];
                }
            }

            // The cherry tart name for the third product upgrade's level is used both for the
            // special item renderers and for every cherry tart delivery slot below.
            string itemSpriteName = FishAndChipsKitchenManager.cherryTratDeliverySpriteName[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel];
            for (int i = 0; i < SpecialItem2.instance.specialItem2SpriteRenderer.Length; i++)
            {
                SpecialItem2.instance.specialItem2SpriteRenderer[i].sprite = Game.spriteDict[Global.cityID][itemSpriteName];
            }

            for (int i = 0; i < FishAndChipsKitchenManager.instance.cherryTratDeliverySprite.Length; ++i)
            {
                FishAndChipsKitchenManager.instance.cherryTratDeliverySprite[i] = Game.spriteDict[Global.cityID][itemSpriteName];
            }

            FishAndChipsKitchenManager.instance.crumpetShadow = Game.spriteDict[Global.cityID][FishAndChipsKitchenManager.crumpetShadowName];
            FishAndChipsKitchenManager.instance.ciderShadow = Game.spriteDict[Global.cityID][FishAndChipsKitchenManager.ciderShadowName];
            FishAndChipsKitchenManager.instance.CodOnPlateShadow = Game.spriteDict[Global.cityID][FishAndChipsKitchenManager.codOnPlateShadowName];

            FishAndChipsKitchenManager.instance.ciderShadowCallout = Game.spriteDict[Global.cityID][FishAndChipsKitchenManager.ciderShadowNameCallout];
            FishAndChipsKitchenManager.instance.cherryTartShadow = Game.spriteDict[Global.cityID][FishAndChipsKitchenManager.cherryTartShadowName];

            // Each beer batter entry has two sprite arrays, plain and with cod, each filled from
            // its own name array.
            for (int k = 0; k < FishAndChipsKitchenManager.instance.beerbatter.Length; k++)
            {
                for (int i = 0; i < FishAndChipsKitchenManager.instance.beerbatter[k].beerbatterSprite.Length; i++)
                {
                    FishAndChipsKitchenManager.instance.beerbatter[k].beerbatterSprite[i] = Game.spriteDict[Global.cityID][FishAndChipsKitchenManager.instance.beerbatter[k].beerbatterSpriteName[i]];
                }

                for (int i = 0; i < FishAndChipsKitchenManager.instance.beerbatter[k].beerbatterSpriteWithCod.Length; i++)
                {
                    FishAndChipsKitchenManager.instance.beerbatter[k].beerbatterSpriteWithCod[i] = Game.spriteDict[Global.cityID][FishAndChipsKitchenManager.instance.beerbatter[k].beerbatterSpriteWithCodName[i]];
                }
            }

            for (int k = 0; k < FishAndChipsKitchenManager.instance.fryingPanCodCombination.Length; ++k)
            {
                for (int i = 0; i < FishAndChipsKitchenManager.instance.fryingPanCodCombination[k].sprite.Length; i++)
                {
                    FishAndChipsKitchenManager.instance.fryingPanCodCombination[k].sprite[i] = Game.spriteDict[Global.cityID][FishAndChipsKitchenManager.instance.fryingPanCodCombination[k].spriteName[i]];
                }
            }
        }
        else if (Global.cityID == 12)
        {
            // Alpine city.
            StartCoroutine(Game.instance.ChangeSprite(Global.cityID));

            AlpineKitchenManager.instance.potatoSkinsPlateSprite = Game.spriteDict[Global.cityID][AlpineKitchenManager.potatoSkinsPlateSpriteName];
            AlpineKitchenManager.instance.fonduePlateSprite = Game.spriteDict[Global.cityID][AlpineKitchenManager.fonduePlateSpriteName];

            // The plate sprite array's length bounds all the Alpine arrays in this loop.
            for (int i = 0; i < AlpineKitchenManager.instance.plateSprites.Length; ++i)
            {
                AlpineKitchenManager.instance.plateSprites[i] = Game.spriteDict[Global.cityID][AlpineKitchenManager.plateSpritesName[i]];
                AlpineKitchenManager.instance.potatoDeliverySprites[i] = Game.spriteDict[Global.cityID][AlpineKitchenManager.potatoDeliverySpritesName[i]];
                AlpineKitchenManager.instance.fryingPanSprites[i] = Game.spriteDict[Global.cityID][AlpineKitchenManager.fryingPanSpritesName[i]];
                AlpineKitchenManager.instance.pretzelBunTopDeliverySprite[i] = Game.spriteDict[Global.cityID][AlpineKitchenManager.pretzelBunTopDeliverySpriteName[i]];
                AlpineKitchenManager.instance.pretzelBunBottomDeliverySprite[i] = Game.spriteDict[Global.cityID][AlpineKitchenManager.pretzelBunBottomDeliverySpriteName[i]];
                AlpineKitchenManager.instance.rostiDeliverySprite[i] = Game.spriteDict[Global.cityID][AlpineKitchenManager.rostiDeliverySpriteName[i]];
                AlpineKitchenManager.instance.ketchupDeliverySprite[i] = Game.spriteDict[Global.cityID][AlpineKitchenManager.ketchupDeliverySpriteName[i]];
                AlpineKitchenManager.instance.mustardSauceDeliverySprite[i] = Game.spriteDict[Global.cityID][AlpineKitchenManager.mustardSauceDeliverySpriteName[i]];
                AlpineKitchenManager.instance.currySauceDeliverySprite[i] = Game.spriteDict[Global.cityID][AlpineKitchenManager.currySauceDeliverySpriteName[i]];
                AlpineKitchenManager.instance.ketchupOnTraySprite[i] = Game.spriteDict[Global.cityID][AlpineKitchenManager.ketchupOnTraySpriteName[i]];
                AlpineKitchenManager.instance.mustardSauceOnTraySprite[i] = Game.spriteDict[Global.cityID][AlpineKitchenManager.mustardSauceOnTraySpriteName[i]];
                AlpineKitchenManager.instance.currySauceOnTraySprite[i] = Game.spriteDict[Global.cityID][AlpineKitchenManager.currySauceOnTraySpriteName[i]];
                AlpineKitchenManager.instance.sauerkrautDeliverySprite[i] = Game.spriteDict[Global.cityID][AlpineKitchenManager.sauerkrautDeliverySpriteName[i]];
                AlpineKitchenManager.instance.sauerkrautSpoonDeliverySprite[i] = Game.spriteDict[Global.cityID][AlpineKitchenManager.sauerkrautSpoonDeliverySpriteName[i]];
                AlpineKitchenManager.instance.susageDeliverySprite[i] = Game.spriteDict[Global.cityID][AlpineKitchenManager.susageDeliverySpriteName[i]];
                AlpineKitchenManager.instance.chocolateFondueDeliverySprite[i] = Game.spriteDict[Global.cityID][AlpineKitchenManager.chocolateFondueDeliverySpriteName[i]];
                AlpineKitchenManager.instance.rostiPanSprites[i] = Game.spriteDict[Global.cityID][AlpineKitchenManager.rostiPanSpritesName[i]];
                AlpineKitchenManager.instance.sausageRawSprite[i] = Game.spriteDict[Global.cityID][AlpineKitchenManager.sausageRawSpriteName[i]];
                AlpineKitchenManager.instance.sausagePanSprite[i] = Game.spriteDict[Global.cityID][AlpineKitchenManager.sausagePanSpriteName[i]];
                AlpineKitchenManager.instance.sausageMakerSprite[i] = Game.spriteDict[Global.cityID][AlpineKitchenManager.sausageMakerSpriteName[i]];
                AlpineKitchenManager.instance.tableTopSprite[i] = Game.spriteDict[Global.cityID][AlpineKitchenManager.tableTopSpriteName[i]];
                AlpineKitchenManager.instance.plateStackSprite[i] = Game.spriteDict[Global.cityID][AlpineKitchenManager.plateStackSpriteName[i]];
                AlpineKitchenManager.instance.rostiPanSprite[i] = Game.spriteDict[Global.cityID][AlpineKitchenManager.rostiPanSpriteName[i]];
                AlpineKitchenManager.instance.sausageSprite[i] = Game.spriteDict[Global.cityID][AlpineKitchenManager.sausageSpriteName[i]];
                AlpineKitchenManager.instance.pretzelBunTopSprite[i] = Game.spriteDict[Global.cityID][AlpineKitchenManager.pretzelBunTopSpriteName[i]];
                AlpineKitchenManager.instance.pretzelBunBottomSprite[i] = Game.spriteDict[Global.cityID][AlpineKitchenManager.pretzelBunBottomSpriteName[i]];
                AlpineKitchenManager.instance.potatoSkinsSprite[i] = Game.spriteDict[Global.cityID][AlpineKitchenManager.potatoSkinsSpriteName[i]];
                AlpineKitchenManager.instance.ketchupSprite[i] = Game.spriteDict[Global.cityID][AlpineKitchenManager.ketchupSpriteName[i]];
                AlpineKitchenManager.instance.schorleSprite[i] = Game.spriteDict[Global.cityID][AlpineKitchenManager.schorleSpriteName[i]];
                AlpineKitchenManager.instance.mustardSprite[i] = Game.spriteDict[Global.cityID][AlpineKitchenManager.mustardSpriteName[i]];
                AlpineKitchenManager.instance.sauerkrautSprite[i] = Game.spriteDict[Global.cityID][AlpineKitchenManager.sauerkrautSpriteName[i]];
                AlpineKitchenManager.instance.rostiSprite[i] = Game.spriteDict[Global.cityID][AlpineKitchenManager.rostiSpriteName[i]];
                AlpineKitchenManager.instance.cheeseSprite[i] = Game.spriteDict[Global.cityID][AlpineKitchenManager.cheeseSpriteName[i]];
                AlpineKitchenManager.instance.cheeseDeliverySprite[i] = Game.spriteDict[Global.cityID][AlpineKitchenManager.cheeseDeliverySpriteName[i]];
                AlpineKitchenManager.instance.currySauceSprite[i] = Game.spriteDict[Global.cityID][AlpineKitchenManager.currySauceSpriteName[i]];
                AlpineKitchenManager.instance.fondueSprite[i] = Game.spriteDict[Global.cityID][AlpineKitchenManager.fondueSpriteName[i]];

                for (int j = 0; j < SpecialItem2.instance.specialItem2SpriteRenderer.Length; j++)
                {
                    // Each renderer's sprite name is the black forest cake base name for the third
                    // product upgrade's level, with the renderer's index appended. Renderer 2 uses
                    // the base name followed by 2.
                    string itemSpriteName = AlpineKitchenManager.blackForestCakeSpriteName[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel];
                    itemSpriteName+=j;
                    SpecialItem2.instance.specialItem2SpriteRenderer[j].sprite = Game.spriteDict[Global.cityID][itemSpriteName];
                }
            }

            // Black forest delivery uses a fixed three entries.
            for (int i = 0; i < 3; ++i)
            {
                AlpineKitchenManager.instance.blackForestDeliverySprite[i] = Game.spriteDict[Global.cityID][AlpineKitchenManager.blackForestDeliverySpriteName[i]];
            }

            // The sausage and rosti frying-pan combinations each walk their own sprite arrays.
            for (int k = 0; k < AlpineKitchenManager.instance.fryingPanSausageCombination.Length; ++k)
            {
                for (int i = 0; i < AlpineKitchenManager.instance.fryingPanSausageCombination[k].sprite.Length; i++)
                {
                    AlpineKitchenManager.instance.fryingPanSausageCombination[k].sprite[i] = Game.spriteDict[Global.cityID][AlpineKitchenManager.instance.fryingPanSausageCombination[k].spriteName[i]];
                }
            }

            for (int k = 0; k < AlpineKitchenManager.instance.fryingPanRostiCombination.Length; ++k)
            {
                for (int i = 0; i < AlpineKitchenManager.instance.fryingPanRostiCombination[k].sprite.Length; i++)
                {
                    AlpineKitchenManager.instance.fryingPanRostiCombination[k].sprite[i] = Game.spriteDict[Global.cityID][AlpineKitchenManager.instance.fryingPanRostiCombination[k].spriteName[i]];
                }
            }
        }
        else if (Global.cityID == 13)
        {
            // Tapas city.
            StartCoroutine(Game.instance.ChangeSprite(Global.cityID));

            // The plate array's length bounds the left plates, the warmers and every tapas dish
            // array.
            for (int i = 0; i < TapasKitchenManager.instance.plateSprites.Length; i++)
            {
                TapasKitchenManager.instance.plateSprites[i] = Game.spriteDict[Global.cityID][TapasKitchenManager.plateSpritesNames[i]];
                TapasKitchenManager.instance.plateSpritesLeft[i] = Game.spriteDict[Global.cityID][TapasKitchenManager.plateSpritesLeftNames[i]];
                TapasKitchenManager.instance.foodWarmerSprites[i] = Game.spriteDict[Global.cityID][TapasKitchenManager.foodWarmerSpritesNames[i]];
                TapasKitchenManager.instance.calamariSprites[i] = Game.spriteDict[Global.cityID][TapasKitchenManager.calamariSpritesNames[i]];
                TapasKitchenManager.instance.padronPepperSprites[i] = Game.spriteDict[Global.cityID][TapasKitchenManager.padronPepperSpritesNames[i]];
                TapasKitchenManager.instance.patatasBravasSprites[i] = Game.spriteDict[Global.cityID][TapasKitchenManager.patatasBravasSpritesNames[i]];
                TapasKitchenManager.instance.chorizoSprites[i] = Game.spriteDict[Global.cityID][TapasKitchenManager.chorizoSpritesNames[i]];
                TapasKitchenManager.instance.lemonSliceSprites[i] = Game.spriteDict[Global.cityID][TapasKitchenManager.lemonSliceSpritesNames[i]];
                TapasKitchenManager.instance.chilliAioliSprites[i] = Game.spriteDict[Global.cityID][TapasKitchenManager.chilliAioliSpritesNames[i]];
                TapasKitchenManager.instance.croquetteSprites[i] = Game.spriteDict[Global.cityID][TapasKitchenManager.croquetteSpritesNames[i]];
                TapasKitchenManager.instance.bechamelSauceSprites[i] = Game.spriteDict[Global.cityID][TapasKitchenManager.bechamelSauceSpritesNames[i]];
                TapasKitchenManager.instance.marinatedOliveSprites[i] = Game.spriteDict[Global.cityID][TapasKitchenManager.marinatedOliveSpritesNames[i]];
            }

            for (int i = 0; i < TapasKitchenManager.fryingPanSpritesNames.Length; ++i)
            {
                TapasKitchenManager.instance.fryingPanSprites[i] = Game.spriteDict[Global.cityID][TapasKitchenManager.fryingPanSpritesNames[i]];
            }

            for (int i = 0; i < SpecialItem2.instance.specialItem2SpriteRenderer.Length; ++i)
            {
                // Tres leches renderers use the same index-suffix naming as Alpine, based on the
                // fifth product upgrade's level.
                string itemSpriteName = TapasKitchenManager.tresLechesCakeSpriteName[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[4].upgradeLevel];
                itemSpriteName+=i;
                SpecialItem2.instance.specialItem2SpriteRenderer[i].sprite = Game.spriteDict[Global.cityID][itemSpriteName];
            }

            for (int i = 0; i < 3; ++i)
            {
                TapasKitchenManager.instance.tresLechesCakeDeliverySprite[i] = Game.spriteDict[Global.cityID][TapasKitchenManager.tresLechesCakeDeliverySpriteNames[i]];
            }
            // This loop is bounded by the appetizer upgrade count, but it also indexes the cola
            // and fryer arrays, which need at least that many entries.
            for (int i = 0; i < PotatoWedgesManager.instance.appetizerUpgrade.Length; i++)
            {
                for (int j = 0; j < BeverageManager.instance.colaSprites[i].spriteName.Length; j++)
                {
                    BeverageManager.instance.colaSprites[i].sprites[j] = Game.spriteDict[Global.cityID][BeverageManager.instance.colaSprites[i].spriteName[j]];
                }

                string fryerSpriteName = PotatoWedgesManager.instance.fryerSprite[i].fryerFryingSpriteName;
                string fryerIdleSpriteName = PotatoWedgesManager.instance.fryerSprite[i].fryerIdleSpriteName;
                PotatoWedgesManager.instance.fryerSprite[i].fryerFrying = Game.spriteDict[Global.cityID][fryerSpriteName];
                PotatoWedgesManager.instance.fryerSprite[i].fryerIdle = Game.spriteDict[Global.cityID][fryerIdleSpriteName];

                fryerSpriteName = PotatoWedgesManager.instance.appetizerUpgrade[i].spriteName;
                for (int j = 0; j < PotatoWedgesManager.instance.appetizerUpgrade[i].sprite.Length; j++)
                {
                    PotatoWedgesManager.instance.appetizerUpgrade[i].sprite[j] = Game.spriteDict[Global.cityID][fryerSpriteName];
                }
            }

            // All cola entries are filled again over the full cola length, covering any entries
            // beyond the appetizer count.
            for (int i = 0; i < BeverageManager.instance.colaSprites.Length; i++)
            {
                for (int j = 0; j < BeverageManager.instance.colaSprites[i].spriteName.Length; j++)
                {
                    BeverageManager.instance.colaSprites[i].sprites[j] = Game.spriteDict[Global.cityID][BeverageManager.instance.colaSprites[i].spriteName[j]];
                }
            }

            // The four fresca dispensers each fill from their own name arrays. The watermelon
            // names come from WatermelonDispenserSpriteName.
            for (int i = 0; i < TapasKitchenManager.instance.cucumberFreskaDispenserSprite.Length; ++i)
            {
                TapasKitchenManager.instance.cucumberFreskaDispenserSprite[i] = Game.spriteDict[Global.cityID][TapasKitchenManager.cucumberFreskaDispenserSpriteName[i]];
            }
            for (int i = 0; i < TapasKitchenManager.instance.pineappleFreskaDispenserSprite.Length; ++i)
            {
                TapasKitchenManager.instance.pineappleFreskaDispenserSprite[i] = Game.spriteDict[Global.cityID][TapasKitchenManager.pineappleFreskaDispenserSpriteName[i]];
            }
            for (int i = 0; i < TapasKitchenManager.instance.tamarindFreskaDispenserSprite.Length; ++i)
            {
                TapasKitchenManager.instance.tamarindFreskaDispenserSprite[i] = Game.spriteDict[Global.cityID][TapasKitchenManager.tamarindFreskaDispenserSpriteName[i]];
            }
            for (int i = 0; i < TapasKitchenManager.instance.WatermelonFreskaDispenserSprite.Length; ++i)
            {
                TapasKitchenManager.instance.WatermelonFreskaDispenserSprite[i] = Game.spriteDict[Global.cityID][TapasKitchenManager.WatermelonDispenserSpriteName[i]];
            }

            // Each fresca manager has its own cola-style sprite sets, filled the same way as
            // BeverageManager's.
            for (int i = 0; i < TapasKitchenManager.instance.cucumberFrescaManager.colaSprites.Length; ++i)
            {
                for (int j = 0; j < TapasKitchenManager.instance.cucumberFrescaManager.colaSprites[i].spriteName.Length; j++)
                {
                    TapasKitchenManager.instance.cucumberFrescaManager.colaSprites[i].sprites[j] = Game.spriteDict[Global.cityID][TapasKitchenManager.instance.cucumberFrescaManager.colaSprites[i].spriteName[j]];
                }
            }
            for (int i = 0; i < TapasKitchenManager.instance.pineappleFrescaManager.colaSprites.Length; ++i)
            {
                for (int j = 0; j < TapasKitchenManager.instance.pineappleFrescaManager.colaSprites[i].spriteName.Length; j++)
                {
                    TapasKitchenManager.instance.pineappleFrescaManager.colaSprites[i].sprites[j] = Game.spriteDict[Global.cityID][TapasKitchenManager.instance.pineappleFrescaManager.colaSprites[i].spriteName[j]];
                }
            }
            for (int i = 0; i < TapasKitchenManager.instance.tamarindFrescaManager.colaSprites.Length; ++i)
            {
                for (int j = 0; j < TapasKitchenManager.instance.tamarindFrescaManager.colaSprites[i].spriteName.Length; j++)
                {
                    TapasKitchenManager.instance.tamarindFrescaManager.colaSprites[i].sprites[j] = Game.spriteDict[Global.cityID][TapasKitchenManager.instance.tamarindFrescaManager.colaSprites[i].spriteName[j]];
                }
            }

            for (int i = 0; i < TapasKitchenManager.instance.watermelonFrescaManager.colaSprites.Length; ++i)
            {
                for (int j = 0; j < TapasKitchenManager.instance.watermelonFrescaManager.colaSprites[i].spriteName.Length; j++)
                {
                    TapasKitchenManager.instance.watermelonFrescaManager.colaSprites[i].sprites[j] = Game.spriteDict[Global.cityID][TapasKitchenManager.instance.watermelonFrescaManager.colaSprites[i].spriteName[j]];
                }
            }


            // Four frying-pan combination sets, each walking its own sprite arrays.
            for (int k = 0; k < TapasKitchenManager.instance.fryingPanCalamariCombination.Length; ++k)
            {
                for (int i = 0; i < TapasKitchenManager.instance.fryingPanCalamariCombination[k].sprite.Length; i++)
                {
                    TapasKitchenManager.instance.fryingPanCalamariCombination[k].sprite[i] = Game.spriteDict[Global.cityID][TapasKitchenManager.instance.fryingPanCalamariCombination[k].spriteName[i]];
                }
            }

            for (int k = 0; k < TapasKitchenManager.instance.fryingPanPadronPepperCombination.Length; ++k)
            {
                for (int i = 0; i < TapasKitchenManager.instance.fryingPanPadronPepperCombination[k].sprite.Length; i++)
                {
                    TapasKitchenManager.instance.fryingPanPadronPepperCombination[k].sprite[i] = Game.spriteDict[Global.cityID][TapasKitchenManager.instance.fryingPanPadronPepperCombination[k].spriteName[i]];
                }
            }

            for (int k = 0; k < TapasKitchenManager.instance.fryingPanPatatasBravasCombination.Length; ++k)
            {
                for (int i = 0; i < TapasKitchenManager.instance.fryingPanPatatasBravasCombination[k].sprite.Length; i++)
                {
                    TapasKitchenManager.instance.fryingPanPatatasBravasCombination[k].sprite[i] = Game.spriteDict[Global.cityID][TapasKitchenManager.instance.fryingPanPatatasBravasCombination[k].spriteName[i]];
                }
            }

            for (int k = 0; k < TapasKitchenManager.instance.fryingPanChickenChorizoCombination.Length; ++k)
            {
                for (int i = 0; i < TapasKitchenManager.instance.fryingPanChickenChorizoCombination[k].sprite.Length; i++)
                {
                    TapasKitchenManager.instance.fryingPanChickenChorizoCombination[k].sprite[i] = Game.spriteDict[Global.cityID][TapasKitchenManager.instance.fryingPanChickenChorizoCombination[k].spriteName[i]];
                }
            }

        }
        else if (Global.cityID == 14)
        {
            // Space street follows the city 2 layout, with its own names and arrays.
            StartCoroutine(Game.instance.ChangeSprite(Global.cityID));

            SpaceStreetKitchenManager.instance.shadowGlassSprites = Game.spriteDict[Global.cityID][SpaceStreetKitchenManager.instance.shadowGlassSpritesName]; ;
            SpaceStreetKitchenManager.instance.churrosShadowSprites = Game.spriteDict[Global.cityID][SpaceStreetKitchenManager.instance.churrosShadowSpritesName]; ;

            for (int i = 0; i < SpaceStreetKitchenManager.instance.foodWarmerSpritesNames.Length; i++)
            {
                SpaceStreetKitchenManager.instance.foodWarmerSprites[i] = Game.spriteDict[Global.cityID][SpaceStreetKitchenManager.instance.foodWarmerSpritesNames[i]];
            }

            for (int k = 0; k < SpaceStreetKitchenManager.instance.fryingPanStarSteakCombination.Length; ++k)
            {
                for (int i = 0; i < SpaceStreetKitchenManager.instance.fryingPanStarSteakCombination[k].sprite.Length; i++)
                {
                    SpaceStreetKitchenManager.instance.fryingPanStarSteakCombination[k].sprite[i] = Game.spriteDict[Global.cityID][SpaceStreetKitchenManager.instance.fryingPanStarSteakCombination[k].spriteName[i]];
                }

                for (int i = 0; i < SpaceStreetKitchenManager.instance.fryingPanAstroBurritoCombination[k].sprite.Length; i++)
                {
                    SpaceStreetKitchenManager.instance.fryingPanAstroBurritoCombination[k].sprite[i] = Game.spriteDict[Global.cityID][SpaceStreetKitchenManager.instance.fryingPanAstroBurritoCombination[k].spriteName[i]];
                }

                for (int i = 0; i < SpaceStreetKitchenManager.instance.fryingPanGrilledSpaceCrabCombination[k].sprite.Length; i++)
                {
                    SpaceStreetKitchenManager.instance.fryingPanGrilledSpaceCrabCombination[k].sprite[i] = Game.spriteDict[Global.cityID][SpaceStreetKitchenManager.instance.fryingPanGrilledSpaceCrabCombination[k].spriteName[i]];
                }
            }

            // A fixed count of 12 frying pan sprites, as in city 2.
            for (int i = 0; i < 12; i++)
            {
                SpaceStreetKitchenManager.instance.fryingPanSprites[i] = Game.spriteDict[Global.cityID][SpaceStreetKitchenManager.instance.fryingPanSpritesNames[i]];
            }

            for (int i = 0; i < 3; i++)
            {
                SpaceStreetKitchenManager.instance.tessaractChurrosDeliverySprite[i] = Game.spriteDict[Global.cityID][SpaceStreetKitchenManager.instance.tessaractChurrosDeliverySpriteNames[i]];
            }

            // The inclusive bound fills indices 0 to 3, four entries in each array, including the
            // shared fryer, appetizer and cola arrays.
            for (int i = 0; i <= 3; i++)
            {
                SpaceStreetKitchenManager.instance.spaceKababDelivarySprite[i] = Game.spriteDict[Global.cityID][SpaceStreetKitchenManager.instance.spaceKababDelivarySpriteNames[i]];
                SpaceStreetKitchenManager.instance.neutronZingDeliverySprite[i] = Game.spriteDict[Global.cityID][SpaceStreetKitchenManager.instance.neutronZingDeliverySpriteNames[i]];
                SpaceStreetKitchenManager.instance.spacePlateSprites[i] = Game.spriteDict[Global.cityID][SpaceStreetKitchenManager.instance.spacePlateSpritesNames[i]];
                SpaceStreetKitchenManager.instance.starSteakSprites[i] = Game.spriteDict[Global.cityID][SpaceStreetKitchenManager.instance.starSteakSpritesNames[i]];
                SpaceStreetKitchenManager.instance.GrilledSpaceCrabSprites[i] = Game.spriteDict[Global.cityID][SpaceStreetKitchenManager.instance.GrilledSpaceCrabSpritesNames[i]];
                SpaceStreetKitchenManager.instance.astroBurritoSprites[i] = Game.spriteDict[Global.cityID][SpaceStreetKitchenManager.instance.astroBurritoSpritesNames[i]];
                SpaceStreetKitchenManager.instance.ranceSauceSprites[i] = Game.spriteDict[Global.cityID][SpaceStreetKitchenManager.instance.ranceSauceSpritesNames[i]];
                SpaceStreetKitchenManager.instance.spaceSaladSprites[i] = Game.spriteDict[Global.cityID][SpaceStreetKitchenManager.instance.spaceSaladSpritesNames[i]];
                SpaceStreetKitchenManager.instance.whiteRiceWithChopStickSprites[i] = Game.spriteDict[Global.cityID][SpaceStreetKitchenManager.instance.whiteRiceWithChopStickSpritesNames[i]];
                SpaceStreetKitchenManager.instance.foodWarmerSprites[i] = Game.spriteDict[Global.cityID][SpaceStreetKitchenManager.instance.foodWarmerSpritesNames[i]];
                SpaceStreetKitchenManager.instance.plate_M[i] = Game.spriteDict[Global.cityID][SpaceStreetKitchenManager.instance.plate_M_SpriteName[i]];
                SpaceStreetKitchenManager.instance.plate_L[i] = Game.spriteDict[Global.cityID][SpaceStreetKitchenManager.instance.plate_L_SpriteName[i]];
                SpaceStreetKitchenManager.instance.plate_R[i] = Game.spriteDict[Global.cityID][SpaceStreetKitchenManager.instance.plate_R_SpriteName[i]];

                string fryerSpriteName = PotatoWedgesManager.instance.fryerSprite[i].fryerFryingSpriteName;
                string fryerIdleSpriteName = PotatoWedgesManager.instance.fryerSprite[i].fryerIdleSpriteName;
                PotatoWedgesManager.instance.fryerSprite[i].fryerFrying = Game.spriteDict[Global.cityID][fryerSpriteName];
                PotatoWedgesManager.instance.fryerSprite[i].fryerIdle = Game.spriteDict[Global.cityID][fryerIdleSpriteName];

                fryerSpriteName = PotatoWedgesManager.instance.appetizerUpgrade[i].spriteName;
                for (int j = 0; j < PotatoWedgesManager.instance.appetizerUpgrade[i].sprite.Length; j++)
                {
                    PotatoWedgesManager.instance.appetizerUpgrade[i].sprite[j] = Game.spriteDict[Global.cityID][fryerSpriteName];
                }

                for (int j = 0; j < BeverageManager.instance.colaSprites[i].spriteName.Length; j++)
                {
                    BeverageManager.instance.colaSprites[i].sprites[j] = Game.spriteDict[Global.cityID][BeverageManager.instance.colaSprites[i].spriteName[j]];
                }
            }

            for (int i = 0; i < SpecialItem2.instance.specialItem2UpgradeSprites.specialItem2Upgrade.Length; i++)
            {
                string spriteName = SpecialItem2.instance.specialItem2UpgradeSprites.specialItem2Upgrade[i].spriteName;
                for (int j = 0; j < SpecialItem2.instance.specialItem2UpgradeSprites.specialItem2Upgrade[i].sprites.Length; j++)
                {
                    SpecialItem2.instance.specialItem2UpgradeSprites.specialItem2Upgrade[i].sprites[j] = Game.spriteDict[Global.cityID][spriteName];
                }
            }

            // The tessaract churros name for the third product upgrade's level goes on every
            // special item renderer.
            string itemSpriteName = SpaceStreetKitchenManager.instance.tessaractChurrosDeliverySpriteNames[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel];
            for (int i = 0; i < SpecialItem2.instance.specialItem2SpriteRenderer.Length; i++)
            {
                SpecialItem2.instance.specialItem2SpriteRenderer[i].sprite = Game.spriteDict[Global.cityID][itemSpriteName];
            }
           
        }
        else if (Global.cityID == 15)
        {
            // Ramen street.
            StartCoroutine(Game.instance.ChangeSprite(Global.cityID));
            // Four entries per ramen array, indices 0 to 3.
            for (int i = 0; i <= 3; i++)
            {                
                RamenStreetKitchenManager.instance.kombuchaTeaDeliverySprite[i] = Game.spriteDict[Global.cityID][RamenStreetKitchenManager.instance.kombuchaTeaDeliverySpriteName[i]];
                RamenStreetKitchenManager.instance.chocolateSticksDeliverySprite[i] = Game.spriteDict[Global.cityID][RamenStreetKitchenManager.instance.chocolateSticksDeliverySpriteName[i]];
                RamenStreetKitchenManager.instance.kawaiiPlushiesDeliverySprite[i] = Game.spriteDict[Global.cityID][RamenStreetKitchenManager.instance.kawaiiPlushiesDeliverySpriteName[i]];
                RamenStreetKitchenManager.instance.japaneseFanDeliverySprite[i] = Game.spriteDict[Global.cityID][RamenStreetKitchenManager.instance.japaneseFanDeliverySpriteName[i]];
                RamenStreetKitchenManager.instance.kitsuneMaskDeliverySprite[i] = Game.spriteDict[Global.cityID][RamenStreetKitchenManager.instance.kitsuneMaskDeliverySpriteName[i]];
                RamenStreetKitchenManager.instance.ramenPotSprites[i] = Game.spriteDict[Global.cityID][RamenStreetKitchenManager.instance.ramenPotSpritesName[i]];
                RamenStreetKitchenManager.instance.ramenPotLeftSprites[i] = Game.spriteDict[Global.cityID][RamenStreetKitchenManager.instance.ramenPotLeftSpritesName[i]];
             
                RamenStreetKitchenManager.instance.brothPotStackSprites[i] = Game.spriteDict[Global.cityID][RamenStreetKitchenManager.instance.brothPotStackSpritesName[i]];
                RamenStreetKitchenManager.instance.plateSprites[i] = Game.spriteDict[Global.cityID][RamenStreetKitchenManager.instance.plateSpritesName[i]];
                RamenStreetKitchenManager.instance.noodlesSpritesRaw[i] = Game.spriteDict[Global.cityID][RamenStreetKitchenManager.instance.noodlesSpritesRawName[i]];
                RamenStreetKitchenManager.instance.noodlesSpritesCooked[i] = Game.spriteDict[Global.cityID][RamenStreetKitchenManager.instance.noodlesSpritesCookedName[i]];
                RamenStreetKitchenManager.instance.noodlesSpritesBurnt[i] = Game.spriteDict[Global.cityID][RamenStreetKitchenManager.instance.noodlesSpritesBurntName[i]];
                RamenStreetKitchenManager.instance.onigiriSprites[i] = Game.spriteDict[Global.cityID][RamenStreetKitchenManager.instance.onigiriSpritesName[i]];
                RamenStreetKitchenManager.instance.eggRollsSprites[i] = Game.spriteDict[Global.cityID][RamenStreetKitchenManager.instance.eggRollsSpritesName[i]];    
                RamenStreetKitchenManager.instance.boiledEggSprites[i] = Game.spriteDict[Global.cityID][RamenStreetKitchenManager.instance.boiledEggSpritesName[i]];                       
                RamenStreetKitchenManager.instance.noriSprites[i] = Game.spriteDict[Global.cityID][RamenStreetKitchenManager.instance.noriSpritesName[i]];
                RamenStreetKitchenManager.instance.noriSpritesFortakoyaki[i] = Game.spriteDict[Global.cityID][RamenStreetKitchenManager.instance.noriSpritesFortakoyakiName[i]];
                RamenStreetKitchenManager.instance.gyozaSprites[i] = Game.spriteDict[Global.cityID][RamenStreetKitchenManager.instance.gyozaSpritesName[i]];                               
                RamenStreetKitchenManager.instance.katsuSprites[i] = Game.spriteDict[Global.cityID][RamenStreetKitchenManager.instance.katsuSpritesName[i]];
                RamenStreetKitchenManager.instance.katsuSpritesOnRamen[i] = Game.spriteDict[Global.cityID][RamenStreetKitchenManager.instance.katsuSpritesOnRamenName[i]];
                RamenStreetKitchenManager.instance.katsuSpritesOnTray[i] = Game.spriteDict[Global.cityID][RamenStreetKitchenManager.instance.katsuSpritesOnTrayName[i]];                
                RamenStreetKitchenManager.instance.soySauceSprites[i] = Game.spriteDict[Global.cityID][RamenStreetKitchenManager.instance.soySauceSpritesName[i]];
                RamenStreetKitchenManager.instance.takoyakiSprites[i] = Game.spriteDict[Global.cityID][RamenStreetKitchenManager.instance.takoyakiSpritesName[i]];
                RamenStreetKitchenManager.instance.ramenBowlSoupSprites[i] = Game.spriteDict[Global.cityID][RamenStreetKitchenManager.instance.ramenBowlSoupSpritesName[i]];
                RamenStreetKitchenManager.instance.TraySprite[i] = Game.spriteDict[Global.cityID][RamenStreetKitchenManager.instance.TraySpriteName[i]];
                RamenStreetKitchenManager.instance.TraySpriteRight[i] = Game.spriteDict[Global.cityID][RamenStreetKitchenManager.instance.TraySpriteRightName[i]];
                RamenStreetKitchenManager.instance.brothPotStackSprites[i] = Game.spriteDict[Global.cityID][RamenStreetKitchenManager.instance.brothPotStackSpritesName[i]];
                RamenStreetKitchenManager.instance.noriSpritesForRamen[i] = Game.spriteDict[Global.cityID][RamenStreetKitchenManager.instance.noriSpritesNameForRamen[i]];
                RamenStreetKitchenManager.instance.boiledEggSpritesOnRamen[i] = Game.spriteDict[Global.cityID][RamenStreetKitchenManager.instance.boiledEggSpritesOnRamenName[i]];
            }
            
            // Three upgrade entries. The inner loop is bounded by the renderer count, so each
            // entry's sprite array needs at least that many slots.
            for (int j = 0; j < 3; j++)
            {
                string spriteName = SpecialItem2.instance.specialItem2UpgradeSprites.specialItem2Upgrade[j].spriteName;
                Debug.Log("Keysssssssssss" + spriteName);
                for (int i = 0; i < SpecialItem2.instance.specialItem2SpriteRenderer.Length; i++)
                {
                    SpecialItem2.instance.specialItem2UpgradeSprites.specialItem2Upgrade[j].sprites[i] = Game.spriteDict[Global.cityID][spriteName];
                }
            }

            // The mochi sprite follows the first product upgrade's level.
            string itemSpriteName = RamenStreetKitchenManager.instance.mochiDeliverySpriteName[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel];
            for (int i = 0; i < SpecialItem2.instance.specialItem2SpriteRenderer.Length; i++)
            {
                SpecialItem2.instance.specialItem2SpriteRenderer[i].sprite = Game.spriteDict[Global.cityID][itemSpriteName];
            }
            // The takoyaki plate and the other listed arrays are set for three entries.
            for (int i = 0; i < 3; i++)
            {
                RamenStreetKitchenManager.instance.TakoyakiPlateSprite[i] = Game.spriteDict[Global.cityID][RamenStreetKitchenManager.instance.TakoyakiPlateSpriteName[i]];
                RamenStreetKitchenManager.instance.noriSpritesFortakoyaki[i] = Game.spriteDict[Global.cityID][RamenStreetKitchenManager.instance.noriSpritesFortakoyakiName[i]];
                RamenStreetKitchenManager.instance.gyozaSprites[i] = Game.spriteDict[Global.cityID][RamenStreetKitchenManager.instance.gyozaSpritesName[i]];
                RamenStreetKitchenManager.instance.kombuchaTeaDeliverySprite[i] = Game.spriteDict[Global.cityID][RamenStreetKitchenManager.instance.kombuchaTeaDeliverySpriteName[i]];
            }

            for (int i = 0; i < RamenStreetKitchenManager.instance.kombuchaTeaDispenserSprite.Length; ++i)
            {
                RamenStreetKitchenManager.instance.kombuchaTeaDispenserSprite[i] = Game.spriteDict[Global.cityID][RamenStreetKitchenManager.instance.kombuchaTeaDispenserSpriteName[i]];
            }

            for (int i = 0; i < RamenStreetKitchenManager.instance.NoodleBowlSprite.Length; ++i)
            {
                
            }

            for (int i = 0; i < BeverageManager.instance.colaSprites.Length; i++)
            {
                for (int j = 0; j < BeverageManager.instance.colaSprites[i].spriteName.Length; j++)
                {
                    BeverageManager.instance.colaSprites[i].sprites[j] = Game.spriteDict[Global.cityID][BeverageManager.instance.colaSprites[i].spriteName[j]];
                }
            }

            // Gyoza and takoyaki appetizer upgrades, four each. Every frame of an upgrade gets its
            // one named sprite.
            for (int i = 0; i < 4; i++)
            {
                string spriteName = RamenStreetKitchenManager.instance.gyozaManager.appetizerUpgrade[i].spriteName;
                for (int j = 0; j < RamenStreetKitchenManager.instance.gyozaManager.appetizerUpgrade[i].sprite.Length; j++)
                {
                    RamenStreetKitchenManager.instance.gyozaManager.appetizerUpgrade[i].sprite[j] = Game.spriteDict[Global.cityID][spriteName];
                }
                spriteName = RamenStreetKitchenManager.instance.takoyakiManager.appetizerUpgrade[i].spriteName;
                for (int j = 0; j < RamenStreetKitchenManager.instance.takoyakiManager.appetizerUpgrade[i].sprite.Length; j++)
                {
                    RamenStreetKitchenManager.instance.takoyakiManager.appetizerUpgrade[i].sprite[j] = Game.spriteDict[Global.cityID][spriteName];
                }
            }

            // Single shadow sprite for the kombucha tea.
            RamenStreetKitchenManager.instance.kombuchaTeaShadowSprite = Game.spriteDict[Global.cityID][RamenStreetKitchenManager.instance.kombuchaTeaShadowSpriteName];

        }
        else if (Global.cityID == 16)
        {
            // Taco street keeps each sprite and its name in one detail object, so every lookup
            // reads spriteName and writes sprite on the same entry.
            StartCoroutine(Game.instance.ChangeSprite(Global.cityID));

            TacoKitchenManager.instance.ingredient_TacoBurnedInBowlTaco_SpriteDetails.sprite = Game.spriteDict[Global.cityID][TacoKitchenManager.instance.ingredient_TacoBurnedInBowlTaco_SpriteDetails.spriteName];
            TacoKitchenManager.instance.bowlTacoBurnedPickerImg.sprite = Game.spriteDict[Global.cityID][TacoKitchenManager.instance.bowlTacoBurnedPickerImg.spriteName];
            TacoKitchenManager.instance.ingredient_TacoBurnedInHardShellTaco_SpriteDetails.sprite = Game.spriteDict[Global.cityID][TacoKitchenManager.instance.ingredient_TacoBurnedInHardShellTaco_SpriteDetails.spriteName];


            // Four entries for each ingredient, appliance and customer detail.
            for (int i = 0; i < 4; ++i)
            {
                TacoKitchenManager.instance.tabletop_PlateChunk_SpriteDetails[i].sprite = Game.spriteDict[Global.cityID][TacoKitchenManager.instance.tabletop_PlateChunk_SpriteDetails[i].spriteName];
                TacoKitchenManager.instance.tabletop_Plate_SpriteDetails[i].sprite = Game.spriteDict[Global.cityID][TacoKitchenManager.instance.tabletop_Plate_SpriteDetails[i].spriteName];
                TacoKitchenManager.instance.chips_Plate_SpriteDetails[i].sprite = Game.spriteDict[Global.cityID][TacoKitchenManager.instance.chips_Plate_SpriteDetails[i].spriteName];
                TacoKitchenManager.instance.ingredient_PlainTortilla_SpriteDetails[i].sprite = Game.spriteDict[Global.cityID][TacoKitchenManager.instance.ingredient_PlainTortilla_SpriteDetails[i].spriteName];
                TacoKitchenManager.instance.ingredient_Guacamole_SpriteDetails[i].sprite = Game.spriteDict[Global.cityID][TacoKitchenManager.instance.ingredient_Guacamole_SpriteDetails[i].spriteName];
                TacoKitchenManager.instance.ingredient_Cheese_SpriteDetails[i].sprite = Game.spriteDict[Global.cityID][TacoKitchenManager.instance.ingredient_Cheese_SpriteDetails[i].spriteName];
                TacoKitchenManager.instance.ingredient_Salsa_SpriteDetails[i].sprite = Game.spriteDict[Global.cityID][TacoKitchenManager.instance.ingredient_Salsa_SpriteDetails[i].spriteName];
                TacoKitchenManager.instance.ingredient_RefriedBeans_SpriteDetails[i].sprite = Game.spriteDict[Global.cityID][TacoKitchenManager.instance.ingredient_RefriedBeans_SpriteDetails[i].spriteName];
                TacoKitchenManager.instance.ingredient_Plate_SpriteDetails[i].sprite = Game.spriteDict[Global.cityID][TacoKitchenManager.instance.ingredient_Plate_SpriteDetails[i].spriteName];
                TacoKitchenManager.instance.ingredient_HardShellTaco_SpriteDetails[i].sprite = Game.spriteDict[Global.cityID][TacoKitchenManager.instance.ingredient_HardShellTaco_SpriteDetails[i].spriteName];
                TacoKitchenManager.instance.ingredient_BowlTaco_SpriteDetails[i].sprite = Game.spriteDict[Global.cityID][TacoKitchenManager.instance.ingredient_BowlTaco_SpriteDetails[i].spriteName];
                TacoKitchenManager.instance.ingredient_Empadana_SpriteDetails[i].sprite = Game.spriteDict[Global.cityID][TacoKitchenManager.instance.ingredient_Empadana_SpriteDetails[i].spriteName];
                TacoKitchenManager.instance.ingredient_Chips_SpriteDetails[i].sprite = Game.spriteDict[Global.cityID][TacoKitchenManager.instance.ingredient_Chips_SpriteDetails[i].spriteName];
                TacoKitchenManager.instance.ingredient_MexicanRice_SpriteDetails[i].sprite = Game.spriteDict[Global.cityID][TacoKitchenManager.instance.ingredient_MexicanRice_SpriteDetails[i].spriteName];
                TacoKitchenManager.instance.hardShellTaco_UnCook_SpriteDetails[i].sprite = Game.spriteDict[Global.cityID][TacoKitchenManager.instance.hardShellTaco_UnCook_SpriteDetails[i].spriteName];
                TacoKitchenManager.instance.bowlTaco_UnCook_SpriteDetails[i].sprite = Game.spriteDict[Global.cityID][TacoKitchenManager.instance.bowlTaco_UnCook_SpriteDetails[i].spriteName];
                TacoKitchenManager.instance.hardShellTaco_Cook_SpriteDetails[i].sprite = Game.spriteDict[Global.cityID][TacoKitchenManager.instance.hardShellTaco_Cook_SpriteDetails[i].spriteName];
                TacoKitchenManager.instance.bowlTaco_Cook_SpriteDetails[i].sprite = Game.spriteDict[Global.cityID][TacoKitchenManager.instance.bowlTaco_Cook_SpriteDetails[i].spriteName];
                TacoKitchenManager.instance.appliance_HardShellTacoMaker_SpriteDetails[i].sprite = Game.spriteDict[Global.cityID][TacoKitchenManager.instance.appliance_HardShellTacoMaker_SpriteDetails[i].spriteName];
                TacoKitchenManager.instance.appliance_HardShellTacoMaker_FrontLayer_SpriteDetails[i].sprite = Game.spriteDict[Global.cityID][TacoKitchenManager.instance.appliance_HardShellTacoMaker_FrontLayer_SpriteDetails[i].spriteName];
                TacoKitchenManager.instance.appliance_BowlTacoMaker_Open_SpriteDetails[i].sprite = Game.spriteDict[Global.cityID][TacoKitchenManager.instance.appliance_BowlTacoMaker_Open_SpriteDetails[i].spriteName];
                TacoKitchenManager.instance.appliance_BowlTacoMaker_Close_SpriteDetails[i].sprite = Game.spriteDict[Global.cityID][TacoKitchenManager.instance.appliance_BowlTacoMaker_Close_SpriteDetails[i].spriteName];
                TacoKitchenManager.instance.appliance_MexicanRiceMaker_Open_SpriteDetails[i].sprite = Game.spriteDict[Global.cityID][TacoKitchenManager.instance.appliance_MexicanRiceMaker_Open_SpriteDetails[i].spriteName];
                TacoKitchenManager.instance.appliance_MexicanRiceMaker_Close_SpriteDetails[i].sprite = Game.spriteDict[Global.cityID][TacoKitchenManager.instance.appliance_MexicanRiceMaker_Close_SpriteDetails[i].spriteName];
                TacoKitchenManager.instance.appliance_ChipsMaker_SpriteDetails[i].sprite = Game.spriteDict[Global.cityID][TacoKitchenManager.instance.appliance_ChipsMaker_SpriteDetails[i].spriteName];
                TacoKitchenManager.instance.appliance_EmpanadaOven_Open_SpriteDetails[i].sprite = Game.spriteDict[Global.cityID][TacoKitchenManager.instance.appliance_EmpanadaOven_Open_SpriteDetails[i].spriteName];
                TacoKitchenManager.instance.appliance_EmpanadaOven_Close_SpriteDetails[i].sprite = Game.spriteDict[Global.cityID][TacoKitchenManager.instance.appliance_EmpanadaOven_Close_SpriteDetails[i].spriteName];
                TacoKitchenManager.instance.appliance_Empanada_Plate_SpriteDetails[i].sprite = Game.spriteDict[Global.cityID][TacoKitchenManager.instance.appliance_Empanada_Plate_SpriteDetails[i].spriteName];
                TacoKitchenManager.instance.customer_Guacamole_SpriteDetails[i].sprite = Game.spriteDict[Global.cityID][TacoKitchenManager.instance.customer_Guacamole_SpriteDetails[i].spriteName];
                TacoKitchenManager.instance.customer_Cheese_SpriteDetails[i].sprite = Game.spriteDict[Global.cityID][TacoKitchenManager.instance.customer_Cheese_SpriteDetails[i].spriteName];
                TacoKitchenManager.instance.customer_Salsa_SpriteDetails[i].sprite = Game.spriteDict[Global.cityID][TacoKitchenManager.instance.customer_Salsa_SpriteDetails[i].spriteName];
                TacoKitchenManager.instance.customer_RefriedBeans_SpriteDetails[i].sprite = Game.spriteDict[Global.cityID][TacoKitchenManager.instance.customer_RefriedBeans_SpriteDetails[i].spriteName];
                TacoKitchenManager.instance.customer_Plate_SpriteDetails[i].sprite = Game.spriteDict[Global.cityID][TacoKitchenManager.instance.customer_Plate_SpriteDetails[i].spriteName];
                TacoKitchenManager.instance.customer_MexicanRice_SpriteDetails[i].sprite = Game.spriteDict[Global.cityID][TacoKitchenManager.instance.customer_MexicanRice_SpriteDetails[i].spriteName];
                // The cheese picker takes its sprite from the customer cheese detail's name, not
                // from its own.
                TacoKitchenManager.instance.cheesePicker[i].sprite = Game.spriteDict[Global.cityID][TacoKitchenManager.instance.customer_Cheese_SpriteDetails[i].spriteName];
                TacoKitchenManager.instance.tortillaPicker[i].sprite = Game.spriteDict[Global.cityID][TacoKitchenManager.instance.tortillaPicker[i].spriteName];
                TacoKitchenManager.instance.ingredient_TacoRawInHardShellTaco_SpriteDetails[i].sprite = Game.spriteDict[Global.cityID][TacoKitchenManager.instance.ingredient_TacoRawInHardShellTaco_SpriteDetails[i].spriteName];
                TacoKitchenManager.instance.ingredient_TacoCookedInHardShellTaco_SpriteDetails[i].sprite = Game.spriteDict[Global.cityID][TacoKitchenManager.instance.ingredient_TacoCookedInHardShellTaco_SpriteDetails[i].spriteName];
                TacoKitchenManager.instance.ingredient_TacoRawInHardShellTaco_SpriteDetails[i].sprite = Game.spriteDict[Global.cityID][TacoKitchenManager.instance.ingredient_TacoRawInHardShellTaco_SpriteDetails[i].spriteName];
                TacoKitchenManager.instance.ingredient_TacoCookedInBowlTaco_SpriteDetails[i].sprite = Game.spriteDict[Global.cityID][TacoKitchenManager.instance.ingredient_TacoCookedInBowlTaco_SpriteDetails[i].spriteName];
                TacoKitchenManager.instance.ingredient_TacoRawInBowlTaco_SpriteDetails[i].sprite = Game.spriteDict[Global.cityID][TacoKitchenManager.instance.ingredient_TacoRawInBowlTaco_SpriteDetails[i].spriteName];
            }
            // Flan sprites use three entries.
            for (int i = 0; i < 3; ++i)
            {
                TacoKitchenManager.instance.product_FlanCaramel_SpriteDetails[i].sprite = Game.spriteDict[Global.cityID][TacoKitchenManager.instance.product_FlanCaramel_SpriteDetails[i].spriteName];
                TacoKitchenManager.instance.customer_FlanCake_SpriteDetails[i].sprite = Game.spriteDict[Global.cityID][TacoKitchenManager.instance.customer_FlanCake_SpriteDetails[i].spriteName];

            }



            // Each of the three flan upgrades gets one sprite per renderer, named by the upgrade's
            // base name plus flanCakeUpgradeSpriteSequence at that renderer's index.
            for (int j = 0; j < 3; j++)
            {
                string spriteName = SpecialItem2.instance.specialItem2UpgradeSprites.specialItem2Upgrade[j].spriteName;
                Debug.Log("Keysssssssssss" + spriteName);
                for (int i = 0; i < SpecialItem2.instance.specialItem2SpriteRenderer.Length; i++)
                {
                    SpecialItem2.instance.specialItem2UpgradeSprites.specialItem2Upgrade[j].sprites[i] = Game.spriteDict[Global.cityID][spriteName+TacoKitchenManager.instance.flanCakeUpgradeSpriteSequence[i]];
                }
            }

            for (int i = 0; i < SpecialItem2.instance.specialItem2SpriteRenderer.Length; i++)
            {
                // The renderers show the upgrade entry chosen by the first product upgrade's
                // level. Example: upgradeLevel 1 uses entry 1's base name, with each renderer's
                // sequence suffix appended.
                SpecialItem2.instance.specialItem2SpriteRenderer[i].sprite = Game.spriteDict[Global.cityID][(SpecialItem2.instance.specialItem2UpgradeSprites.specialItem2Upgrade[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel].spriteName) + TacoKitchenManager.instance.flanCakeUpgradeSpriteSequence[i]];
            }
        }
        else if (Global.cityID == 17)
        {

        }
        else if (Global.cityID == 18)
        {

        }
        else if (Global.cityID == 19)
        {

        }
        else if (Global.cityID == 20)
        {

        }
        else if (Global.cityID == 21)
        {

        }
        else if (Global.cityID == 22)
        {

        }
        else if (Global.cityID == 23)
        {

        }
        // The only yield in this coroutine. Every assignment above has already run synchronously
        // before it, and the coroutine ends after this end-of-frame wait.
        yield return new WaitForEndOfFrame();
    }
}

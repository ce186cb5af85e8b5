/*
 * Runs the city map screen's flows: the party bus banner shown after the coin-to-gem converter
 * timer ends, the guided tours for bubble tea, space street, cruise royale and the welcome step,
 * the location discount tag, the challenge refresh that also starts loading downloaded city
 * bundles, the start-up sequence in LoadGame, and the back-button handling in OnBack. Most methods
 * read and write static flags on Global, and they coordinate through
 * OnBoarding.instance.onBoardingPlaying, MenuSystem.isBackDisabled and the screenScroll component.
 * The tours are coroutines that block the back button while they run and then call their toggle
 * method with false to move on or clean up. OnBack walks a fixed priority list of popups, closes
 * the first one it finds open and sets back to true.
 */
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.Networking;

public partial class CitySelectionState : MenuState
{
    /// <summary>
    /// Shows the banner only when the converter timer has started (start time is not default), the
    /// server time has reached the end time, and SeenBanner is false. Every other case hides the
    /// banner, so a later call made after SeenBanner is set takes the else branch and hides it
    /// again.
    /// </summary>
    public void CheckForConverterTimerEnd()
    {
        if (CoinToGemConverter.ConverterTimerStaredTime != default(DateTime))
        {
            if ((CoinToGemConverter.ConverterTimerEndTime <= SessionHandler.instance.currentTimeFromServer) && !CoinToGemConverter.SeenBanner)
            {
                // The mute state follows the SFX setting and is set before PlayOneShot below, so
                // the banner sound obeys the current setting.
                if (Global.isSfxOn)
                {
                    partyBusBanner.GetComponent<AudioSource>().mute = false;
                }
                else
                {
                    partyBusBanner.GetComponent<AudioSource>().mute = true;
                }
                // The truck sprite is picked by Global.partyBusLevel, which must be a valid index
                // into cityMapTruckSprite.
                partyBusRewardCameRefTruckImg.sprite = cityMapTruckSprite[Global.partyBusLevel];
                partyBusBanner.SetActive(true);
                // The flag is set in the same call that shows the banner, so the banner appears
                // once for each timer cycle.
                CoinToGemConverter.SeenBanner = true;
                partyBusBanner.GetComponent<AudioSource>().PlayOneShot(partyBusBanner.GetComponent<AudioSource>().clip);
            }
            else
            {
                partyBusBanner.SetActive(false);
            }
        }
        else
        {
            partyBusBanner.SetActive(false);
        }
    }

    /// <summary>
    /// With false, hides the first bubble tea onboarding object if it is showing. With true, sets
    /// the flag, shows that object and starts ScreenTour, which calls this method with false when
    /// it finishes. Only element 0 of bubbleTeaOnboardingCityMap is touched.
    /// </summary>
    public void BubbleTeaonboarding(bool enable)
    {
        if (!enable)
        {
            if (bubbleTeaOnboardingCityMap[0].activeSelf)
            {
                bubbleTeaOnboardingCityMap[0].SetActive(false);
            }
        }
        else
        {
            isbubbleTeaOnboardingEnabled = true;

            if (!bubbleTeaOnboardingCityMap[0].activeSelf)
            {
                bubbleTeaOnboardingCityMap[0].SetActive(true);
            }
            // Each call with true starts another ScreenTour coroutine.
            StartCoroutine(ScreenTour());
        }
    }
    /// <summary>
    /// With true, starts ScreenTour2. With false, it moves from the screen-movement step to the
    /// tap-on-unlock step only when that movement step is the one playing and city 14 is still
    /// locked. It also turns scrolling back on, which ScreenTour2 had turned off.
    /// </summary>
    public void SpaceStreetOnBoarding(bool enable)
    {
        if (enable)
        {
            StartCoroutine(ScreenTour2());
        }
        else
        {

            if (OnBoarding.instance.onBoardingPlaying && OnBoarding.instance.currentBoardingID == InGameBoardingIDs.cityMapScreenMovement && !Global.citiesUnlocked[14])
            {
                OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.cityMapScreenMovement);
                screenScroll.enabled = true;
                OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.tapOnSpaceStreetUnlockBtn);
            }
        }

    }
    /// <summary>
    /// Shows the movement step and turns off scrolling, then blocks the back button for tourTime2 *
    /// 0.75 seconds (for example, tourTime2 = 4 gives 3 seconds). It then marks the tour done and
    /// calls SpaceStreetOnBoarding(false) to hand over to the next step.
    /// </summary>
    IEnumerator ScreenTour2()
    {
        OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.cityMapScreenMovement);
        OnBoarding.instance.onBoardingPlaying = true;
        screenScroll.enabled = false;
        // Waits only while the done flag is true; when the flag is false it goes straight on. The
        // flag is set to true later in this same coroutine.
        yield return new WaitUntil(() => !Global.IsSpaceStreetTripOnBoardingDone);
        MenuSystem.isBackDisabled = true;
        yield return new WaitForSeconds(tourTime2 * 0.75f);
        MenuSystem.isBackDisabled = false;
        Global.IsSpaceStreetTripOnBoardingDone = true;
        isSpaceStreetOnBoardingEnabled = false;
        SpaceStreetOnBoarding(false);
    }


    /// <summary>
    /// Waits tourTime * 0.75 and then tourTime / 2, which is 1.25 * tourTime in total with back
    /// blocked (for example, tourTime = 2 gives 1.5 + 1 = 2.5 seconds). Unlike ScreenTour2, it ends
    /// with scrolling turned off, then marks the tour done and hides the overlay through
    /// BubbleTeaonboarding(false).
    /// </summary>
    IEnumerator ScreenTour()
    {
        yield return new WaitUntil(() => !Global.BubbleteaunlockonboardingDone);
        MenuSystem.isBackDisabled = true;
        yield return new WaitForSeconds(tourTime * 0.75f);
        yield return new WaitForSeconds(tourTime / 2);
        screenScroll.enabled = false;
        MenuSystem.isBackDisabled = false;
        Global.BubbleteaunlockonboardingDone = true;
        isbubbleTeaOnboardingEnabled = false;
        BubbleTeaonboarding(false);
    }
    void ShowCityMapAchievementButton()
    {
    }

    #region "*** Discount Feature ***"
    /// <summary>
    /// Acts only when all four conditions hold: the city is locked, the player level meets that
    /// city's unlock level, a discount is available, and the discount timer has not expired.
    /// Otherwise nothing changes.
    /// </summary>
    void ShowLocationDiscount(int locationIndex)
    {
        if (!Global.citiesUnlocked[locationIndex] && PlayerExperience.PL >= Global.unlockCityExperienceLevel[locationIndex] && Global.isDiscountAvailableForCity && !Global.IsLocationDiscountTimerExpiredNew)
        {
            if (!Global.IsLocationDiscountShownNew)
            {
                Global.IsLocationDiscountShownNew = true;
            }
            // The discounted prices use integer division, so odd amounts round down: 1500 coins
            // show as 750, and 25 gems show as 12.
            cityUnlockPopUpDiscountCoinAmount.text = (Global.unlockCityCoinsRequired[locationIndex] / 2).ToString();
            cityUnlockPopUpDiscountGemAmount.text = (Global.unlockCityGemsRequired[locationIndex] / 2).ToString();
            // The start time is recorded only once, when the stored string is still empty, so
            // later calls keep the first value. It uses the device clock formatted by the current
            // culture, not server time.
            if (string.IsNullOrEmpty(Global.LocationDiscountStartTimeNew))
            {
                Global.LocationDiscountStartTimeNew = System.DateTime.Now.ToString();
            }
            // isLocationDiscountUI stops repeat calls from starting LocationDiscountTimer again or
            // re-showing the tag and timer objects.
            if (!isLocationDiscountUI)
            {
                isLocationDiscountUI = true;
                forSaleDiscountTag.SetActive(true);
                cityUnlockPopUpDiscountTimerObject.SetActive(true);
                StartCoroutine(LocationDiscountTimer());
            }
        }
    }
    #endregion

    #region "*** City Challenge ***"
    /// <summary>
    /// Refreshes challenge state, recomputes player experience before pushing it to the HUD, then
    /// starts loading any downloaded city bundle that is not yet in Game.myBundle. Only indices 2
    /// to 5 and 7 to 13 are checked. Finally it localizes the sale and challenge texts and, when a
    /// challenge city is set, starts the coroutine that hides the carnival timer button.
    /// </summary>
    public void CheckChallengeTrigger()
    {
        SessionHandler.instance.CheckChallengeOver();
        PlayerExperience.CalculatePlayerExperience();
        PlayerExperience.SetHUDValue();
        // A null entry in Game.myBundle means that bundle is not loaded, so a loaded bundle is not
        // requested twice through these checks.
        if (Global.citiesDownloaded[2] && Game.myBundle[2] == null)
        {
            Game.instance.StartLoadingBundle(2);
        }
        if (Global.citiesDownloaded[3] && Game.myBundle[3] == null)
        {
            Game.instance.StartLoadingBundle(3);
        }
        if (Global.citiesDownloaded[4] && Game.myBundle[4] == null)
        {
            Game.instance.StartLoadingBundle(4);
        }
        if (Global.citiesDownloaded[5] && Game.myBundle[5] == null)
        {
            Game.instance.StartLoadingBundle(5);
        }
        if (Global.citiesDownloaded[7] && Game.myBundle[7] == null)
        {
            Game.instance.StartLoadingBundle(7);
        }
        if (Global.citiesDownloaded[8] && Game.myBundle[8] == null)
        {
            Game.instance.StartLoadingBundle(8);
        }
        if (Global.citiesDownloaded[9] && Game.myBundle[9] == null)
        {
            Game.instance.StartLoadingBundle(9);
        }
        if (Global.citiesDownloaded[10] && Game.myBundle[10] == null)
        {
            Game.instance.StartLoadingBundle(10);
        }
        if (Global.citiesDownloaded[11] && Game.myBundle[11] == null)
        {
            Game.instance.StartLoadingBundle(11);
        }
        if (Global.citiesDownloaded[12] && Game.myBundle[12] == null)
        {
            Game.instance.StartLoadingBundle(12);
        }
        if (Global.citiesDownloaded[13] && Game.myBundle[13] == null)
        {
            Game.instance.StartLoadingBundle(13);
        }
        LocalLizeForSaletext();
        LocalizeChallangeText(-1);
        // -1 in Global.cityIDForEnableChallenge means no challenge city is set.
        if (Global.cityIDForEnableChallenge != -1)
        {
            StartCoroutine(DisableCityNameOnCityChallenge());

        }
    }

    /// <summary>
    /// temp is worked out once, before the wait, from whether the challenge city's challenge is
    /// unlocked, and the lambda only compares that captured value. So the wait ends only if the
    /// challenge was already unlocked when the coroutine started. Otherwise the coroutine stays
    /// suspended and the button is not hidden.
    /// </summary>
    IEnumerator DisableCityNameOnCityChallenge()
    {
        bool temp = false;
        if (Global.cityIDForEnableChallenge != -1)
        {
            if (Global.isChallangeUnlocked[Global.cityIDForEnableChallenge])
                temp = true;
        }
        yield return new WaitUntil(()
            =>
        {
            bool a = true;
            return temp == a;

        }
        );
        // The challenge id is read again after the wait, so the button is hidden and
        // ChallengeFirstTime cleared only if a challenge city is still set.
        if (Global.cityIDForEnableChallenge != -1)
        {
            carnivalAnouncementTimerButton.SetActive(false);
            Global.ChallengeFirstTime = false;
        }
    }
    #endregion

    /// <summary>
    /// Builds the city map on entry. It shows the HUD and city selection, sets up the fortune wheel
    /// from the casino flag, and loads saved challenge values and date and time parts into Global.
    /// Only after those loads does it run the challenge trigger, challenge UI set-up and city
    /// checks, so those steps run with the saved values already in Global.
    /// </summary>
    public void LoadGame()
    {
        menuHUD.transform.parent.gameObject.SetActive(true);
        menuHUD.SetActive(true);
        SetFortuneWheel(Global.isCasinoEnabled);
        Global.LoadLFiredUnlock();
        Global.LoadLFiredEnable();
        Global.LoadLFiredCompleted();
        Global.LoadChallTotCoins();
        Global.LoadChallTotGems();
        citySelectionObj.transform.parent.gameObject.SetActive(true);
        citySelectionObj.SetActive(true);
        SetFriendsUI();
        Global.LoadDate();
        Global.LoadTime();
        Global.LoadMonth();
        Global.LoadYear();
        Global.LoadChallangeTimer();
        CheckChallengeTrigger();
        GetCityIDForEnableChallenge();
        settingChallengeUI();
        CheckCities();
        CheckRamenStreetAbTest();
        CheckTacoStreetAbTest();
    }

    /// <summary>
    /// Runs the same three city refreshes that end LoadGame, but only after at least 0.01 seconds
    /// of scaled time, so they happen in a later frame.
    /// </summary>
    IEnumerator SetCityUI()
    {
        yield return new WaitForSeconds(0.01f);
        CheckCities();
        CheckRamenStreetAbTest();
        CheckTacoStreetAbTest();
    }

    /// <summary>
    /// Sets the download popup header to the localized name of the city at Global.cityID. For
    /// Arabic, the text goes through ArabicFixer and a left-middle alignment is flipped to
    /// right-middle. Other alignments are left as they are, and the alignment is not flipped back
    /// for other languages.
    /// </summary>
    public void OnDownloadCityLoadCityName()
    {
        if (Global.oldLanguageSelected == "Arabic")
        {
            downloadPopupHeader.text = ArabicSupport.ArabicFixer.Fix(Localization.Get(cityKeys[Global.cityID]), false, false);
            if (downloadPopupHeader.alignment == TextAnchor.MiddleLeft)
            {
                downloadPopupHeader.alignment = TextAnchor.MiddleRight;
            }
        }
        else
        {
            downloadPopupHeader.text = Localization.Get(cityKeys[Global.cityID]);
        }
    }
    /// <summary>
    /// When the party bus is disabled, the button opens the daily quest UI instead, if the handler
    /// exists and its UI is not already active. Taps are ignored while back is blocked only after
    /// the cruise onboarding is done, so the onboarding's own tap still gets through. With no
    /// connection it shows the error popup; otherwise it switches to SlotMachineState and ends the
    /// onboarding step if it was playing.
    /// </summary>
    public void OnClickCruiseRoyale()
    {
        if (Global.isPartyBusDisabled)
        {
            if (DailyQuestUIHandler.Instance && !DailyQuestUIHandler.Instance.isUIActive)
                DailyQuestUIHandler.Instance.OnClickShowUIButton();
            return;
        }
        if (MenuSystem.isBackDisabled && Global.isCruiseRoyaleOnBoardingDone)
            return;

        if (!MenuSystem.HasConnection())
        {
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
            cointogemconverter.errorPopUp.SetActive(true);
            // Sorting order 75 draws the error popup above canvases with a lower order on the map.
            cointogemconverter.errorPopUp.GetComponent<Canvas>().sortingOrder = 75;
        }
        else
        {
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
            MenuSystem.instance.changeState(StateID.SlotMachineState, false);
            if (!Global.isCruiseRoyaleOnBoardingDone)
            {
                OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.takeATripOnCruiseRoyaleMsg);
                OnBoarding.instance.onBoardingPlaying = false;
            }
        }
    }

    /// <summary>
    /// Swaps the city map canvas for the info popup by toggling both objects and their parents. The
    /// text is built as localized "reqExpLvl", the unlock level and localized "toUnlock" joined by
    /// spaces; for example, level 10 gives "&lt;reqExpLvl&gt; 10 &lt;toUnlock&gt;". Arabic gets the
    /// same ArabicFixer and right-alignment handling as the download header.
    /// </summary>
    public void OnClickCruiseRoyaleInfo()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
        cruiseRoyaleInfoPopUp.transform.parent.gameObject.SetActive(true);
        cruiseRoyaleInfoPopUp.SetActive(true);
        CityMapScreenCanvas.transform.parent.gameObject.SetActive(false);
        CityMapScreenCanvas.SetActive(false);

        if (Global.oldLanguageSelected == "Arabic")
        {
            cruiseRoyaleUnlockInfo.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("reqExpLvl") + " " + Global.unlockCasinoExperienceLevel + " " + Localization.Get("toUnlock"), false, false);
            if (cruiseRoyaleUnlockInfo.alignment == TextAnchor.MiddleLeft)
            {
                cruiseRoyaleUnlockInfo.alignment = TextAnchor.MiddleRight;
            }
        }
        else
        {
            cruiseRoyaleUnlockInfo.text = Localization.Get("reqExpLvl") + " " + Global.unlockCasinoExperienceLevel + " " + Localization.Get("toUnlock");
        }
    }

    /// <summary>
    /// Reverses OnClickCruiseRoyaleInfo exactly: hides the popup and its parent and re-shows the
    /// map canvas and its parent.
    /// </summary>
    public void OnClickCloseCruiseRoyale()
    {
        cruiseRoyaleInfoPopUp.transform.parent.gameObject.SetActive(false);
        cruiseRoyaleInfoPopUp.SetActive(false);
        CityMapScreenCanvas.transform.parent.gameObject.SetActive(true);
        CityMapScreenCanvas.SetActive(true);
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
    }

    /// <summary>
    /// When the casino is enabled and not every level is complete, the first eligible visit (level
    /// reached, no daily reward or level-up showing, internet present) unlocks the ship visuals. It
    /// also locks grid scrolling, moves the grid to local x 485 while keeping y and z, and starts
    /// the cruise onboarding step. Once onboarding is done, any path with the level reached only
    /// switches the visuals to unlocked; in other cases the buttons are left as they are.
    /// </summary>
    public void ShowCruiseRoyaleOnBoarding()
    {
        if (Global.isCasinoEnabled && !Global.allLevelComplete)
        {
            if (!Global.isCruiseRoyaleOnBoardingDone && PlayerExperience.PL >= Global.unlockCasinoExperienceLevel && !Global.isShowingDailyReward && !Global.isPlayerLevelUp && MenuSystem.CheckInternetConnection())
            {
                cruiseRoyalePlayButton.SetActive(true);
                cruiseRoyaleLockButton.SetActive(false);
                cruiseRoyaleShipImage.gameObject.SetActive(true);
                cruiseRoyaleShipImage.sprite = coloredCasinoShip;
                gridPos.transform.parent.gameObject.GetComponent<ScrollRect>().enabled = false;

                gridPos.transform.localPosition = new Vector3(485, gridPos.transform.localPosition.y, gridPos.transform.localPosition.z);
                OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.takeATripOnCruiseRoyaleMsg);
                OnBoarding.instance.onBoardingPlaying = true;
            }
            else if (PlayerExperience.PL >= Global.unlockCasinoExperienceLevel && Global.isCruiseRoyaleOnBoardingDone)
            {
                cruiseRoyaleShipImage.gameObject.SetActive(true);
                cruiseRoyaleShipImage.sprite = coloredCasinoShip;
                cruiseRoyalePlayButton.SetActive(true);
                cruiseRoyaleLockButton.SetActive(false);
            }
        }
        else
        {
            if (PlayerExperience.PL >= Global.unlockCasinoExperienceLevel && Global.isCruiseRoyaleOnBoardingDone)
            {
                cruiseRoyaleShipImage.gameObject.SetActive(true);
                cruiseRoyaleShipImage.sprite = coloredCasinoShip;
                cruiseRoyalePlayButton.SetActive(true);
                cruiseRoyaleLockButton.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Runs only before the welcome step is done and while no daily reward is showing. It fills the
    /// tutorial city card with stars earned out of three per level (for example, 12 levels gives
    /// "n/36") and unlocked levels out of the total. The onboarding text object is shown only for
    /// English, checked against either the new or the old language setting.
    /// </summary>
    public void ShowOnBoarding()
    {
        if (!Global.isWelcomingOnBoardingDone && !Global.isShowingDailyReward)
        {
            tutorialCity.nameText.text = cities[Global.cityID].name;
            tutorialCity.allStarsAchievedText.text = CalculateStarsAchieved(Global.cityID) + "/" + (Global.totalLevelsPerCity[Global.cityID] * 3);
            tutorialCity.totalLevelsText.text = levelUnlockCount[Global.cityID] + "/" + Global.totalLevelsPerCity[Global.cityID].ToString();

            if (SettingScript.languageSelected.Equals(Languages.ENGLISH) || Global.oldLanguageSelected.Equals("English"))
            {
                foodonboarding.SetActive(true);
                foodonboardingText.SetActive(true);
            }
            else
            {
                foodonboardingText.SetActive(false);
                foodonboarding.SetActive(true);
            }
            // With the demo level enabled, the welcome step is marked done without being shown.
            if (!Global.isDemoLevelEnabled)
            {
                OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.welcomeToFoodTruckStory);
                OnBoarding.instance.onBoardingPlaying = true;
                StartCoroutine(WelcomeStep());
            }
            else
                Global.isWelcomingOnBoardingDone = true;
        }
    }

    /// <summary>
    /// isTapped is cleared before waiting so an earlier tap cannot skip the step. It is cleared
    /// again afterwards so the next wait on it is not met at once. The tap comes from
    /// WelcomingOnBoarding or from OnBack while onboarding is playing.
    /// </summary>
    IEnumerator WelcomeStep()
    {
        Global.isTapped = false;
        yield return new WaitUntil(() => Global.isTapped);
        Global.isTapped = false;
        OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.welcomeToFoodTruckStory);
        foodonboarding.SetActive(false);
        foodonboardingText.SetActive(false);
        Global.isWelcomingOnBoardingDone = true;
    }

    /// <summary>
    /// Tap handler for the welcome overlay; it stops having any effect once the welcome step is
    /// done.
    /// </summary>
    public void WelcomingOnBoarding()
    {
        if (!Global.isWelcomingOnBoardingDone)
        {
            Global.isTapped = true;
        }
    }

    /// <summary>
    /// Closes at most one thing per press: the first open popup in this order wins, and back is set
    /// to true to mark the press as handled. While a daily quest animation plays, the press is
    /// swallowed. Several branches below have no return, but nothing follows the chain, so they end
    /// the same way. If nothing matches, back is left unchanged.
    /// </summary>
    public override void OnBack()
    {
        if (DailyQuestUIHandler.isDailyQuestAnimationPlaying)
        {
            back = true;
            return;
        }
        if (DailyQuestUIHandler.Instance.go_partyBusRewardpopUp.activeInHierarchy)
        {
            back = true;
            DailyQuestUIHandler.Instance.CloseAutoRewardForPartyBus();
            return;
        }
        if (MenuSystem.instance.connectionLostPopUp.activeInHierarchy)
        {
            back = true;
            MenuSystem.instance.closeConnectionLostPopUp();
            return;
        }
        else if (cointogemconverter.errorPopUp.activeInHierarchy)
        {
            back = true;
            CoinToGemConverter.instance.slotMachineState.CloseErrorPopUp();
            return;
        }
        else if (MainMenuState.instance && MainMenuState.instance.multipleDeviceOnlinePopUp.activeInHierarchy)
        {
            back = true;
            MainMenuState.instance.OnClickRefresh();
            return;
        }
        else if (MiniStoreScript.instance != null)
        {
            if (MainMenuState.instance.notificationPopUp.activeSelf)
            {
                MainMenuState.instance.DisableNotificationPopUp();
                back = true;
                return;
            }
            else if (MiniStoreScript.instance.transform.GetChild(0).gameObject.activeSelf)
            {
                back = true;
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                MiniStoreScript.instance.DisableMiniStore(false);
                return;
            }
        }

        // A new if-chain starts here, so it is also reached after the mini store branch above when
        // that branch closed nothing.
        if (MenuSystem.instance.fbLogoutPopUp.activeSelf)
        {
            back = true;
            FacebookManager.instance.OnClickCancelFBLogout();
            return;
        }
        else if (AdManager.instance != null && AdManager.instance.cappedTVObjects.NextAdAvailablePopup != null && AdManager.instance.cappedTVObjects.NextAdAvailablePopup.activeSelf)
        {
            AdManager.instance.DisableCapTVAdPopup();
            back = true;
            return;
        }
        else if (PersistentStarterPackSystem.instance.starterPack.activeSelf)
        {
            PersistentStarterPackSystem.instance.CloseOfferPopup();
            back = true;
            return;
        }
        else if (MenuSystem.instance.starterPack.activeSelf)
        {
            if (MainMenuState.instance.notificationPopUp.activeSelf)
            {
                MainMenuState.instance.DisableNotificationPopUp();
                back = true;
                return;
            }
            MenuSystem.instance.DisableStarterPack();
            back = true;
            return;
        }

        else if (ChristmasOffer.instance.christmasOfferPopUp.activeSelf)
        {
            if (MainMenuState.instance.notificationPopUp.activeSelf)
            {
                MainMenuState.instance.DisableNotificationPopUp();
                back = true;
                return;
            }
            if (SeasonalEventManager.instance.EventEndPopUp != null && SeasonalEventManager.instance.EventEndPopUp.activeSelf)
            {
                back = true;
                SeasonalEventManager.instance.EventEndPopUp.SetActive(false);
                return;
            }
            ChristmasOffer.instance.DisableChristmasOfferPopUp();
            back = true;
            return;
        }
        else if (ChineseNewYearEvent.instance.chineseOfferPopUp.activeSelf)
        {
            if (MainMenuState.instance.notificationPopUp.activeSelf)
            {
                MainMenuState.instance.DisableNotificationPopUp();
                back = true;
                return;
            }
            if (SeasonalEventManager.instance.EventEndPopUp != null && SeasonalEventManager.instance.EventEndPopUp.activeSelf)
            {
                back = true;
                SeasonalEventManager.instance.EventEndPopUp.SetActive(false);
                return;
            }
            ChineseNewYearEvent.instance.DisableChineseOfferPopUp(false);
            back = true;
            return;
        }

        else if (ChineseNewYearEvent.instance.chineseOfferEventEndPopup.activeSelf)
        {
            ChineseNewYearEvent.instance.DisableEventOverPopUp();
            back = true;
            return;
        }
        else if (ChristmasOffer.instance.christmasOfferEventEndPopup.activeSelf)
        {
            ChristmasOffer.instance.DisableEventOverPopUp();
            back = true;
            return;
        }
        else if (thanksGivingEvent.eventOverPopUp.activeSelf)
        {
            thanksGivingEvent.thanksGivingBG.SetActive(false);
            thanksGivingEvent.eventOverPopUp.SetActive(false);
            back = true;
            return;
        }
        else if (challengeRewardPopup.activeSelf)
        {
            back = true;
            ClickOnChallengeRewardPopUp();
            return;
        }
        else if (freshUserGemRewardPopup.activeSelf)
        {
            back = true;
            OnClickClaimForFreshUserRewardPopup();
            return;
        }
        else if (dataLossRewardPopUp.activeSelf)
        {
            back = true;
            OnClickClaimForDataLossRewardPopup();
            return;
        }
        else if (customerSupportPopup.activeSelf)
        {
            back = true;
            DisableCustomerSupportPopup();
            return;
        }
        else if (carnivalAnouncementTimerPopup.activeSelf)
        {
            back = true;
            CloseCarnivalAnnouncementPopup();
            return;
        }
        else if (SeasonalEventManager.instance.seasonalEventAnnouncementPopUp1 != null && SeasonalEventManager.instance.seasonalEventAnnouncementPopUp1.activeSelf)
        {
            back = true;
            SeasonalEventManager.instance.seasonalEventAnnouncementPopUp1.transform.parent.gameObject.SetActive(false);
            SeasonalEventManager.instance.seasonalEventAnnouncementPopUp1.SetActive(false);
            SeasonalEventManager.instance.CityMapCanvas.transform.parent.gameObject.SetActive(true);
            SeasonalEventManager.instance.CityMapCanvas.SetActive(true);
            return;
        }
        else if (SeasonalEventManager.instance.HalloweenParticipatePopup != null && SeasonalEventManager.instance.HalloweenParticipatePopup.activeSelf)
        {
            back = true;
            SeasonalEventManager.instance.HalloweenParticipatePopup.transform.parent.gameObject.SetActive(false);
            SeasonalEventManager.instance.HalloweenParticipatePopup.SetActive(false);
            SeasonalEventManager.instance.CityMapCanvas.transform.parent.gameObject.SetActive(true);
            SeasonalEventManager.instance.CityMapCanvas.SetActive(true);
            return;
        }
        else if (SeasonalEventManager.instance.EventEndPopUp != null && SeasonalEventManager.instance.EventEndPopUp.activeSelf)
        {
            back = true;
            SeasonalEventManager.instance.EventEndPopUp.transform.parent.gameObject.SetActive(false);
            SeasonalEventManager.instance.EventEndPopUp.SetActive(false);
            SeasonalEventManager.instance.CityMapCanvas.transform.parent.gameObject.SetActive(true);
            SeasonalEventManager.instance.CityMapCanvas.SetActive(true);
            return;
        }
        else if (MainMenuState.instance.notificationPopUp.activeSelf)
        {
            // The loading screen is hidden together with the notification.
            if (loadingScreen.activeSelf)
            {
                loadingScreen.SetActive(false);
            }
            MainMenuState.instance.DisableNotificationPopUp();
            back = true;
            return;
        }
        else if (ChallangeModeFineshPopup.activeSelf)
        {
            back = true;
            closeChallengeOverPopUp();
            return;
        }
        else if (MenuSystem.isBackDisabled)
        {
            return;
        }
        else if (OnBoarding.instance.onBoardingPlaying)
        {
            Global.isTapped = true;
            back = true;
        }
        else if (welcomeBackRewardPopUp.activeSelf)
        {
            OnClickClaimWelcomeBackReward();
            back = true;
            return;
        }
        else if (DailyRewardSystem.instance.dailyRewardPopUp.activeSelf)
        {
            DailyRewardSystem.instance.ClaimAmount();
            back = true;
        }
        else if (PitchSystem.instance.offerPopup.activeSelf)
        {
            back = true;
            PitchSystem.instance.offerPopup.transform.parent.gameObject.SetActive(false);
            PitchSystem.instance.offerPopup.SetActive(false);
            PitchSystem.instance.CityMapCanvas.transform.parent.gameObject.SetActive(true);
            PitchSystem.instance.CityMapCanvas.SetActive(true);
        }
        else if (PitchSystem.instance.starterPack.activeSelf)
        {
            back = true;
            PitchSystem.instance.starterPack.transform.parent.gameObject.SetActive(false);
            PitchSystem.instance.starterPack.SetActive(false);
            PitchSystem.instance.CityMapCanvas.transform.parent.gameObject.SetActive(true);
            PitchSystem.instance.CityMapCanvas.SetActive(true);
        }
        else if (Global.isPlayerLevelUp || MainMenuState.instance.playerLevelUpScreen.activeSelf || MainMenuState.instance.newCityUnlockLevelUpScreen.activeSelf)
        {
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
            MainMenuState.instance.DisableLevelUpScreen();
            back = true;
        }
        else if (allLevelsCompletedPopUp.activeSelf)
        {
            DisableAllLevelComplete();
            back = true;
            return;
        }
        else if (MainMenuState.instance.textPopUp.activeInHierarchy)
        {
            MainMenuState.instance.DisableTextPopUp();
            back = true;
        }
        else if (cities[Global.cityID].challangeModepopup.activeSelf)
        {
            cities[Global.cityID].challangeModepopup.transform.parent.gameObject.SetActive(false);
            cities[Global.cityID].challangeModepopup.SetActive(false);
            CityMapScreenCanvas.transform.parent.gameObject.SetActive(true);
            CityMapScreenCanvas.SetActive(true);
            cities[Global.cityID].challangeModepopupProducts.SetActive(false);
            back = true;
            return;
        }
        else if (stats.levelRewardPopUp.activeSelf)
        {
            OnClickCloseHelpPopUp();
            back = true;
            return;
        }
        else if (stats.statScreen.activeSelf)
        {
            OnClickHideStatButton();
            back = true;
            return;
        }
        else if (cityNotUnlockedPopUp.activeSelf)
        {
            OnClickCloseCityNotUnlockedPopUp();
            back = true;
            return;
        }
        else if (cityUnlockInfoObjects.cityLockedPopUp.activeSelf)
        {
            OnClickCloseCityNotUnlockedPopUp();
            back = true;
            return;
        }
        else if (downloadCityPopup.activeSelf)
        {
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
            Game.instance.StopLoadingBundle(Global.cityID);
            downloadCityPopup.transform.parent.gameObject.SetActive(false);
            downloadCityPopup.SetActive(false);
            CityMapScreenCanvas.transform.parent.gameObject.SetActive(true);
            CityMapScreenCanvas.SetActive(true);
            back = true;
            if (downloadAssetBundleCoroutine != null)
            {
                StopCoroutine(downloadAssetBundleCoroutine);
            }
            return;
        }
        else if (cruiseRoyaleInfoPopUp.activeSelf)
        {
            OnClickCloseCruiseRoyale();
            back = true;
        }
        else if (thanksGivingEvent.thanksGivingOfferPopUp.activeSelf)
        {
            thanksGivingEvent.DisableThanksGivingPopUp();
            back = true;
        }
        else if (thanksGivingEvent.cyberMondayOfferPopUp.activeSelf)
        {
            thanksGivingEvent.DisableCyberMondayPopUp();
            back = true;
        }
        else if (DailyQuestUIHandler.Instance.go_UnClaimedQuestUI.activeInHierarchy)
        {
            back = true;
            DailyQuestUIHandler.Instance.CloseUnlockedQuestUI();
            return;
        }
        else if (DailyQuestUIHandler.Instance.isUIActive)
        {
            back = true;
            DailyQuestUIHandler.Instance.OnBack();
            return;
        }
        else if (MenuSystem.instance.GetComponent<SettingScript>().enabled)
        {
            if (MenuSystem.instance.GetComponent<SettingScript>().languageSelectPopup.activeSelf)
            {
                MenuSystem.instance.GetComponent<SettingScript>().OnCloseLanguageSelectionPopUp();
                back = true;
            }
            else
            {
                GetComponent<SettingScript>().OnSettingsBack();
                back = true;
            }
        }
    }

    /// <summary>
    /// Removes the quest-refresh handler from the static event so it is not called while this state
    /// is inactive; removing a handler that is not subscribed does nothing. The city selection is
    /// hidden only when CanHideCityselection is true. An open all-levels-complete popup is closed
    /// and the map canvas re-enabled, so the map is showing on the next entry.
    /// </summary>
    public override void OnExit()
    {
        DailyQuestManager.showQuestUIOnRefresh -= new DailyQuestManager.ShowQuestUI(ShowQuestUIOnRefresh);
        enabled = false;
        mainMenuScreen.SetActive(false);
        if (CanHideCityselection)
        {
            citySelectionObj.transform.parent.gameObject.SetActive(false);
            citySelectionObj.SetActive(false);
        }
        if (allLevelsCompletedPopUp.activeSelf)
        {
            allLevelsCompletedPopUp.transform.parent.gameObject.SetActive(false);
            allLevelsCompletedPopUp.SetActive(false);
            CityMapScreenCanvas.transform.parent.gameObject.SetActive(true);
            CityMapScreenCanvas.SetActive(true);
        }
    }

    /// <summary>
    /// Backed by PlayerPrefsX under a fixed key and defaulting to false. Every get reads the stored
    /// value and every set writes it, so the value persists between sessions.
    /// </summary>
    public static bool IscarnivalParticipationPopupSurfaced
    {
        get
        {
            return PlayerPrefsX.GetBool("IscarnivalParticipationPopupSurfaced", false);
        }
        set
        {
            PlayerPrefsX.SetBool("IscarnivalParticipationPopupSurfaced", value);
        }
    }

}

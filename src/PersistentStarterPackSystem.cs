/*
 * Runs a time-limited starter pack offer for non-paying players and handles its purchases. The
 * offer's start time, cycle count, end time and next allowed date are stored in PlayerPrefs keys,
 * so a window survives app restarts. StartPackTimer (scheduled by CheckPersistentOfferTrigger) or
 * EnableOfferPopup records a server-time start. It then picks a day and cycle through
 * SetPersistentPackCycle, which fills the popup via SetStarterPackData, and launches the
 * StartStarterPackTimer coroutine. That coroutine builds the offer cards, follows connectivity,
 * re-picks the cycle when the remaining day count changes, and after three days calls DisableOffer
 * and sets the next offer date. Purchases go from BuyConsumable through SetDataBeforePurchase and
 * PurchaseAfterSound to the Unity IAP store controller, and PurchaseSuccess handles rewards and
 * analytics afterwards.
 */
using System.IO;
using System.Linq;
using ArabicSupport;
using CompleteProject;
using com.adjust.sdk.purchase;
using System;
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// MonoBehaviour used as a scene singleton: Awake claims the static slot only if it is empty, and
/// the instance getter falls back to searching the scene.
/// </summary>
public class PersistentStarterPackSystem : MonoBehaviour
{
    public int IAPIndex = -1;

    /// <summary>
    /// Lazily finds the first PersistentStarterPackSystem in the loaded scenes while _instance is
    /// null, so callers that run before this object's Awake still get a reference.
    /// </summary>
    public static PersistentStarterPackSystem instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<PersistentStarterPackSystem>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Chosen by SetPersistentPackCycle. It decides which of the twelve lists in
    /// ServerIAPHandler.Instance.psp the popup, the purchase lookup and the offer cards read.
    /// </summary>
    public PersistentPackCycle persistentStarterPackCycle;

    /// <summary>
    /// "-1" means the daily popup has never been shown. Otherwise it holds the server time, as a
    /// string, of the last daily showing, which StartPackTimer parses back to compare against the
    /// current time.
    /// </summary>
    public static string StarterPackDailySurfacingShownDate
    {
        get { return PlayerPrefs.GetString("StarterPackDailySurfacingShownDate", "-1"); }
        set { PlayerPrefs.SetString("StarterPackDailySurfacingShownDate", value); }
    }

    /// <summary>
    /// Raised by one each time a fresh start time is needed. Any value above 1 makes
    /// SetPersistentPackCycle pick the Cycle2 lists, so every cycle after the first reuses the
    /// Cycle2 data.
    /// </summary>
    public static int PersistentStarterPackCycleNumber
    {
        get { return PlayerPrefs.GetInt("PersistentStarterPackCycleNumber", 0); }
        set { PlayerPrefs.SetInt("PersistentStarterPackCycleNumber", value); }
    }

    /// <summary>
    /// Set once the automatic first-time popup has actually been shown. While it stays false,
    /// StartPackTimer keeps retrying on later calls.
    /// </summary>
    public static bool IsPersistentStarterPackShownOnce
    {
        get { return PlayerPrefsX.GetBool("IsPersistentStarterPackShownOnce", false); }
        set { PlayerPrefsX.SetBool("IsPersistentStarterPackShownOnce", value); }
    }

    /// <summary>
    /// Set after the post-sixth-level popup is shown, so that path fires at most once per install.
    /// </summary>
    public static bool IsStarterPackShownAfterSixthLevel
    {
        get { return PlayerPrefsX.GetBool("IsStarterPackShownAfterSixthLevel", false); }
        set { PlayerPrefsX.SetBool("IsStarterPackShownAfterSixthLevel", value); }
    }


    /// <summary>
    /// Set to true by StartPackTimer once the payer, connectivity, variant and purchase gates pass,
    /// even while a new window is still waiting for its next date. Set to false for payers,
    /// purchasers and by DisableOffer.
    /// </summary>
    public static bool IsPersistentOfferAvailable
    {
        get { return PlayerPrefsX.GetBool("IsPersistentOfferAvailable", false); }
        set
        {
            PlayerPrefsX.SetBool("IsPersistentOfferAvailable", value);
        }
    }

    /// <summary>
    /// True from the moment the timer coroutine starts until DisableOffer. While it is true,
    /// StartPackTimer and EnableOfferPopup leave an existing start time alone.
    /// </summary>
    public static bool IsPersistentStarterPackTimerStarted
    {
        get { return PlayerPrefsX.GetBool("IsPersistentStarterPackTimerStarted", false); }
        set { PlayerPrefsX.SetBool("IsPersistentStarterPackTimerStarted", value); }
    }

    /// <summary>
    /// Set by DisableOffer and cleared when the coroutine starts. While it is true,
    /// EnableOfferPopup opens nothing.
    /// </summary>
    public static bool IsPersistentStarterPackTimerEnded
    {
        get { return PlayerPrefsX.GetBool("IsPersistentStarterPackTimerEnded", false); }
        set { PlayerPrefsX.SetBool("IsPersistentStarterPackTimerEnded", value); }
    }


    /// <summary>
    /// Server time string marking the start of the current three-day window. "-1" means no window
    /// is active. The value is parsed back with Convert.ToDateTime, so it must stay in a format
    /// that call can read.
    /// </summary>
    public static string PersistentStarterPackStartTime
    {
        get { return PlayerPrefs.GetString("PersistentStarterPackStartTime", "-1"); }
        set { PlayerPrefs.SetString("PersistentStarterPackStartTime", value); }
    }

    /// <summary>
    /// "-1" while a window is running or none has ended. When the coroutine reaches zero it stores
    /// the end moment here, which makes StartPackTimer check NextPersistentStarterOfferDate before
    /// opening a new window.
    /// </summary>
    public static string PersistentStarterPackEndTime
    {
        get { return PlayerPrefs.GetString("PersistentStarterPackEndTime", "-1"); }
        set { PlayerPrefs.SetString("PersistentStarterPackEndTime", value); }
    }

    public static string PersistentStarterPackPurchasedSku
    {
        get { return PlayerPrefs.GetString("PersistentStarterPackPurchasedSku", string.Empty); }
        set { PlayerPrefs.SetString("PersistentStarterPackPurchasedSku", value); }
    }

    /// <summary>
    /// Once true, StartPackTimer stops early and marks the offer unavailable. Payers are forced to
    /// true here.
    /// </summary>
    public static bool IsPurchasedPersistentStarterPack
    {
        get { return PlayerPrefsX.GetBool("IsPurchasedPersistentStarterPack",false); }
        set { PlayerPrefsX.SetBool("IsPurchasedPersistentStarterPack", value); }
    }

    /// <summary>
    /// End time plus Global.persistentStarterPackGapDay days. StartPackTimer opens no new window
    /// before this server time.
    /// </summary>
    public static string NextPersistentStarterOfferDate
    {
        get { return PlayerPrefs.GetString("NextPersistentStarterOfferDate", "-1"); }
        set { PlayerPrefs.SetString("NextPersistentStarterOfferDate", value); }
    }

    /// <summary>
    /// In-memory only, so it resets on each launch. It keeps the coroutine loop alive and stops
    /// StartPackTimer and EnableOfferPopup from starting a second timer.
    /// </summary>
    public bool isTimerRunning;
    public bool isTimerStarted;
    public static bool canShowStarterPack;
    /// <summary>
    /// Cleared when a timer starts and set by DisableOffer.
    /// </summary>
    public static bool isOfferTimerEnded;
    /// <summary>
    /// Root of the popup. Its parent is shown and hidden together with it.
    /// </summary>
    public GameObject starterPack;
    public Button btnCoinPack;
    public Button btnGemPack;
    public Button btnComboPack;
    public Text starterCoinPackValue;
    public Text starterGemPackValue;
    public Text starterComboCoinPackValue;
    public Text starterComboGemPackValue;
    public Text starterCoinPackPrice;
    public Text starterGemPackPrice;
    public Text starterComboPackPrice;
    /// <summary>
    /// Popup countdown, filled from the localized "starterpack_timer" string with days folded into
    /// the hour count.
    /// </summary>
    public Text starterPackTimerText;
    public IAPMenuUIElements iAPMenuUIElements;
    /// <summary>
    /// Static request flag. StartPackTimer clears it only after the post-sixth-level popup is
    /// actually shown.
    /// </summary>
    public static bool checkAfterSixthLevel;
    /// <summary>
    /// Static request flag. StartPackTimer clears it the first time it runs while a menu state
    /// allows popups, whether or not the popup is then shown.
    /// </summary>
    public static bool shouldShowDailySurfacingPopup;

    /// <summary>
    /// The floating entry button. Every show and hide in this class acts on its grandparent object,
    /// not the button itself.
    /// </summary>
    public Button persistentStarterPackOfferButton;
    public Text persistentStarterPackOfferButtonLabel;
    public Text starterPackTimerTextFloatyButton;

    public ScrollRect specialOfferScrollRect;
    /// <summary>
    /// Offer cards built by InstantiatePersistentOfferObjects. Card i in this list sits under grid
    /// child i+1. DestroyAllPersistentOfferStacks sets the list to null, so readers must handle
    /// null.
    /// </summary>
    public List<OfferStack> offerStackElements;
    /// <summary>
    /// Per-card copies of the cycle data converted to OfferStackElement, in the same order as
    /// offerStackElements.
    /// </summary>
    public List<OfferStackElement> offerStackElementData;
    public RectTransform gridSpecialOfferPack;
    public ServerDataConfigHandler serverDataConfigHandler;

    /// <summary>
    /// Refilled in Awake with all ten SKU constants in a fixed order.
    /// </summary>
    public List<string> persistentStarterPackSkusList = new List<string>();
    /// <summary>
    /// When true, UpdatePriceToLocal does not write the price-updated JSON back to disk.
    /// </summary>
    public static bool fileExistAtPersistentPath;
    /// <summary>
    /// The popup's three SKUs in the order coin, gem, combo, rebuilt by SetStarterPackData.
    /// SetLocalizedPrices reads indexes 0 to 2, so a non-empty list needs at least three entries.
    /// </summary>
    public List<string> starterPackSkus;

    public const string SKU_starter_v3_coin_pack3 = "starter_v3_coin_pack3";
    public const string SKU_starter_v3_coin_pack2 = "starter_v3_coin_pack2";
    public const string SKU_starter_v3_coin_pack1 = "starter_v3_coin_pack1";
    public const string SKU_starter_v3_gem_pack5 = "starter_v3_gem_pack5";
    public const string SKU_starter_v3_gem_pack3 = "starter_v3_gem_pack3";
    public const string SKU_starter_v3_gem_pack2 = "starter_v3_gem_pack2";
    public const string SKU_starter_v3_combo_pack_20 = "starter_v3_combo_pack_20";
    public const string SKU_starter_v3_combo_pack_10 = "starter_v3_combo_pack_10";
    public const string SKU_starter_v3_combo_pack_5 = "starter_v3_combo_pack_5";
    public const string SKU_starter_v3_combo_pack_100 = "starter_v3_combo_pack_100";


    private static PersistentStarterPackSystem _instance;
    private ConfigurationBuilder builder;
    /// <summary>
    /// Handle to the running timer coroutine, kept so a new start can stop the old loop first and
    /// two loops never tick at once.
    /// </summary>
    private Coroutine offerTimerCoroutine;
    /// <summary>
    /// Holds the SKU when the store was not initialized at tap time. It is cleared whenever a
    /// purchase is started directly.
    /// </summary>
    public static string skuToBuy = string.Empty;
    /// <summary>
    /// One-shot flag. BuyConsumable reads it for sound and source tracking and then resets it to
    /// false, so the caller must set it before each call.
    /// </summary>
    public bool callingFromOfferStack = false;

    /// <summary>
    /// Decides the sourceType that PurchaseSuccess reports: "starter_popup_iap_purchase" when true,
    /// "IAP Purchase" otherwise.
    /// </summary>
    public static bool calledFromPopup = false;
    /// <summary>
    /// Marks a popup opened automatically. EnableOfferPopup then skips the floaty-tap analytics,
    /// and it resets this flag at its end.
    /// </summary>
    public static bool fromAutoPopup;

    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }

        // Recreated rather than appended, so repeated Awake calls still leave exactly ten entries.
        persistentStarterPackSkusList = new List<string>();
        persistentStarterPackSkusList.Add(SKU_starter_v3_gem_pack3);
        persistentStarterPackSkusList.Add(SKU_starter_v3_coin_pack2);
        persistentStarterPackSkusList.Add(SKU_starter_v3_coin_pack1);
        persistentStarterPackSkusList.Add(SKU_starter_v3_gem_pack5);
        persistentStarterPackSkusList.Add(SKU_starter_v3_coin_pack3);
        persistentStarterPackSkusList.Add(SKU_starter_v3_combo_pack_20);
        persistentStarterPackSkusList.Add(SKU_starter_v3_combo_pack_10);
        persistentStarterPackSkusList.Add(SKU_starter_v3_combo_pack_5);
        persistentStarterPackSkusList.Add(SKU_starter_v3_combo_pack_100);
        persistentStarterPackSkusList.Add(SKU_starter_v3_gem_pack2);

    }

    /// <summary>
    /// Purchase entry point for the popup buttons and offer cards. It records SKU details, sends
    /// tap analytics, then hands off to PurchaseAfterSound.
    /// </summary>
    public void BuyConsumable(string sku)
    {
        // The tap sound plays only for popup buttons. calledFromPopup must take the flag's value
        // before the flag is reset on the next line.
        if (!callingFromOfferStack)
        {
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        }
        calledFromPopup = !callingFromOfferStack;
        callingFromOfferStack = false;
        // Must run before the coroutine so InAppPurchaseScript's static SKU, reward and price
        // fields already describe this SKU when the store reports back.
        SetDataBeforePurchase(sku);
        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_gp_transaction_initated);
        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.store_iap_cta_tapped);
        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_dia_iap_tapped);
        // Maps the current menu state to Global.pitchID. Any other state leaves the previous
        // pitchID unchanged.
        if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
        {
            Global.pitchID = "City Selection";
        }
        else if (MenuSystem.instance.CurrentStateID == StateID.LevelSelectionState)
        {
            Global.pitchID = "Level Selection";
        }
        else if (MenuSystem.instance.CurrentStateID == StateID.LevelResultState)
        {
            Global.pitchID = "Level Result";
        }
        else if (MenuSystem.instance.CurrentStateID == StateID.UpgradeMenuState)
        {
            Global.pitchID = "Interior Upgrade";
        }  
        else if (MenuSystem.instance.CurrentStateID == StateID.ExteriorUpgradeState)
        {
            Global.pitchID = "Exterior Upgrade";
        }

        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.psp_iap_sku_buy_tapped);
        // The purchase waits until the tap sound has finished, see PurchaseAfterSound.
        StartCoroutine(PurchaseAfterSound(sku));
    }

    /// <summary>
    /// Schedules StartPackTimer one second later through Invoke by method name, so renaming
    /// StartPackTimer would silently break this call.
    /// </summary>
    public void CheckPersistentOfferTrigger()
    {
        Invoke("StartPackTimer", 1f);
    }

    /// <summary>
    /// Turning the label off and on again makes components on it that react to being enabled run
    /// once more.
    /// </summary>
    public void LocalizeBestDealOfferLabel()
    {
        if (persistentStarterPackOfferButtonLabel != null)
        {
            persistentStarterPackOfferButtonLabel.gameObject.SetActive(false);
            persistentStarterPackOfferButtonLabel.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Decides whether an offer window should be running, starts or resumes its timer, and shows
    /// the popup for the first-time, daily or post-sixth-level cases. The gates run in order:
    /// payer, connectivity plus server time, Swrve variant, already purchased.
    /// </summary>
    public void StartPackTimer()
    { 
        // Payers are treated as purchasers, so every later call also stops at the purchase check.
        if (InAppPurchaseScript.typeOfPayer == TypeOfPayer.Payer)
        {
            IsPersistentOfferAvailable = false;
            IsPurchasedPersistentStarterPack = true;
            return;
        }
        
        // Every date here comes from server time, so nothing proceeds until that time is fetched
        // and the device is online.
        if (!MenuSystem.CheckInternetConnection() || !SessionHandler.isServerTimeFetched)
        {
            return;
        }

        if (SwrveManager.GetInstance().starterPackType != StarterPackType.var_new_starter_pack)
        {
            return;
        }

        if (IsPurchasedPersistentStarterPack)
        {
            IsPersistentOfferAvailable = false;
            return;
        }

        // After a completed window (EndTime set) with no timer running, a new window waits for the
        // next offer date. Example: a window ends at day 10 with a gap of 2, so the next date is
        // day 12. At day 11 the difference is positive and this stays false, so nothing starts.
        bool isAfterStartStartDate = true;
        if (PersistentStarterPackEndTime != "-1" && !isTimerRunning)
        {
            DateTime currentTime = SessionHandler.instance.currentTimeFromServer;
            if (Convert.ToDateTime(NextPersistentStarterOfferDate) - currentTime > TimeSpan.Zero)
            {
                isAfterStartStartDate = false;
            }
        }

        IsPersistentOfferAvailable = true;
        // Fresh window: record the start time and count a new cycle. If the started flag is still
        // set, the start time stays "-1" and only the cycle count rises, so the block below does
        // not start a timer.
        if (PersistentStarterPackStartTime == "-1" && isAfterStartStartDate && !isTimerRunning)
        {
            if (!IsPersistentStarterPackTimerStarted)
            {
                PersistentStarterPackStartTime  = SessionHandler.instance.currentTimeFromServer.ToString();
            }
            PersistentStarterPackCycleNumber += 1;
        }
        
        // Covers both a new window and one resumed after a restart, using the stored start time.
        // The end time is cleared so a running window is not treated as ended, and any old
        // coroutine is stopped before the new one starts.
        if (PersistentStarterPackStartTime != "-1" && isAfterStartStartDate && !isTimerRunning)
        {
            SetPersistentPackCycle();
            isTimerRunning = true;
            isOfferTimerEnded = false;
            PersistentStarterPackEndTime = "-1";
            
            if (offerTimerCoroutine != null)
            {
                StopCoroutine(offerTimerCoroutine);
            }
            offerTimerCoroutine = StartCoroutine(StartStarterPackTimer());
        }

        //Show promotion first time
        if (!IsPersistentStarterPackShownOnce && !OnBoarding.instance.onBoardingPlaying && isTimerRunning)
        {
            // The first-time popup opens only on city selection with no blocking popup and the
            // daily quest UI closed, or on level selection with that UI closed. The shown flag is
            // set only when the popup opens, so other states retry on a later call.
            if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState &&  CitySelectionState.instance != null && CitySelectionState.instance.isAnyPopUpNotActiveForDailyQuest() == true && !DailyQuestUIHandler.Instance.isUIActive)
            {
                fromAutoPopup = true;
                EnableOfferPopup();
                IsPersistentStarterPackShownOnce = true;
            }

            if (MenuSystem.instance.CurrentStateID == StateID.LevelSelectionState && DailyQuestUIHandler.Instance != null && !DailyQuestUIHandler.Instance.isUIActive)
            {
                fromAutoPopup = true;
                EnableOfferPopup();
                IsPersistentStarterPackShownOnce = true;
            }
        }

        //Daily surfacing of the promotion
        if (shouldShowDailySurfacingPopup && isTimerRunning)
        {
            // In city selection both the popup check and the daily quest UI must allow it. In any
            // other state only the daily quest UI is checked.
            bool isInUIMenuState = false;

            if (!OnBoarding.instance.onBoardingPlaying)
            {
                if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
                {
                    if (CitySelectionState.instance != null && CitySelectionState.instance.isAnyPopUpNotActiveForDailyQuest() == true && !DailyQuestUIHandler.Instance.isUIActive)
                    {
                        isInUIMenuState = true;
                    }
                }
                else
                {
                    if (DailyQuestUIHandler.Instance != null && !DailyQuestUIHandler.Instance.isUIActive)
                    {
                        isInUIMenuState = true;
                    }
                }
            }

            if (isInUIMenuState)
            {
                // "-1" means the daily popup was never shown, so it opens at once and stores the
                // time.
                if (StarterPackDailySurfacingShownDate == "-1")
                {
                    StarterPackDailySurfacingShownDate = SessionHandler.instance.currentTimeFromServer.ToString();
                    fromAutoPopup = true;
                    EnableOfferPopup();
                }
                else
                {
                    DateTime previousDate = Convert.ToDateTime(StarterPackDailySurfacingShownDate);
                    DateTime currentTime = SessionHandler.instance.currentTimeFromServer;
                    // TotalDays is fractional, so any server time later than the stored one
                    // passes. For example, 0.5 days gives 0.5 > 0 and the popup shows again.
                    double span = (currentTime - previousDate).TotalDays;
                    if (span > 0)
                    {
                        StarterPackDailySurfacingShownDate = SessionHandler.instance.currentTimeFromServer.ToString();
                        fromAutoPopup = true;
                        EnableOfferPopup();
                    }
                }

                // The daily request is used up as soon as a menu state allowed the check, even if
                // the popup did not open.
                shouldShowDailySurfacingPopup = false;
            }
        }
        else if (checkAfterSixthLevel && isTimerRunning && !IsStarterPackShownAfterSixthLevel)
        {
            // Reached only when the daily branch did not apply. It uses the same menu-state test,
            // and both flags change only when the popup actually opens, so a blocked attempt
            // retries later.
            bool allowStarterPackOffer = false;
            if (!OnBoarding.instance.onBoardingPlaying)
            {
                if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
                {
                    if (CitySelectionState.instance != null && CitySelectionState.instance.isAnyPopUpNotActiveForDailyQuest() == true && !DailyQuestUIHandler.Instance.isUIActive)
                    {
                        allowStarterPackOffer = true;
                    }
                }
                else
                {
                    if (DailyQuestUIHandler.Instance != null && !DailyQuestUIHandler.Instance.isUIActive)
                    {
                        allowStarterPackOffer = true;
                    }
                }
            }

            if (allowStarterPackOffer)
            {
                fromAutoPopup = true;
                EnableOfferPopup();
                checkAfterSixthLevel = false;
                IsStarterPackShownAfterSixthLevel = true;
            }
        }

    }

    /// <summary>
    /// Opens the popup. If no timer is running yet, it first starts one using the same start logic
    /// as StartPackTimer, but without the next-offer-date check. It is gated by
    /// Global.isPersistentStarterPackEnabled, the Swrve variant and the bubble tea onboarding.
    /// </summary>
    public void EnableOfferPopup()
    {
        if (!Global.isPersistentStarterPackEnabled)
        {
            return;
        }

        //Swrve condition
        if (SwrveManager.GetInstance().starterPackType != StarterPackType.var_new_starter_pack)
        {
            return;
        }

        if (CitySelectionState.instance.isbubbleTeaOnboardingEnabled)
        {
            return;
        }

        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        // Only a manual open sets pitchID and sends the floaty-tap event. Automatic opens skip
        // both.
        if (!fromAutoPopup)
        {
            //Analytics
            if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
            {
                Global.pitchID = "City Selection";
            }
            else if (MenuSystem.instance.CurrentStateID == StateID.LevelSelectionState)
            {
                Global.pitchID = "Level Selection";
            }
            else if (MenuSystem.instance.CurrentStateID == StateID.LevelResultState)
            {
                Global.pitchID = "Level Result";
            }
            else if (MenuSystem.instance.CurrentStateID == StateID.UpgradeMenuState)
            {
                Global.pitchID = "Interior Upgrade";
            }
            else if (MenuSystem.instance.CurrentStateID == StateID.ExteriorUpgradeState)
            {
                Global.pitchID = "Exterior Upgrade";
            }

            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.psp_floaty_tapped);
        }

        // After DisableOffer nothing opens until a new timer coroutine clears the ended flag.
        if (!IsPersistentStarterPackTimerEnded)
        {
            if (!isTimerRunning)
            {
                // A missing start time gets the current server time, unless the started flag is
                // still set, and counts a new cycle. SetPersistentPackCycle below then parses the
                // stored start time.
                if (PersistentStarterPackStartTime == "-1")
                {
                    if (!IsPersistentStarterPackTimerStarted)
                    {
                        PersistentStarterPackStartTime = SessionHandler.instance.currentTimeFromServer.ToString();
                    }
                    PersistentStarterPackCycleNumber += 1;
                }
                SetPersistentPackCycle();
                isTimerRunning = true;
                isOfferTimerEnded = false;
                PersistentStarterPackEndTime = "-1";
                if (offerTimerCoroutine != null)
                {
                    StopCoroutine(offerTimerCoroutine);
                }
                offerTimerCoroutine = StartCoroutine(StartStarterPackTimer());
            }

            // The parent container is enabled first, because the popup cannot be visible under an
            // inactive parent.
            starterPack.transform.parent.gameObject.SetActive(true);

            starterPack.SetActive(true);

            //Analytics
            if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
            {
                Global.pitchID = "City Selection";
            }
            else if (MenuSystem.instance.CurrentStateID == StateID.LevelSelectionState)
            {
                Global.pitchID = "Level Selection";
            }
            else if (MenuSystem.instance.CurrentStateID == StateID.LevelResultState)
            {
                Global.pitchID = "Level Result";
            }
            else if (MenuSystem.instance.CurrentStateID == StateID.UpgradeMenuState)
            {
                Global.pitchID = "Interior Upgrade";
            }
            else if (MenuSystem.instance.CurrentStateID == StateID.ExteriorUpgradeState)
            {
                Global.pitchID = "Exterior Upgrade";
            }


            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.psp_popup_shown);
        }

        // Reset so the next call counts as manual unless a caller sets it again.
        fromAutoPopup = false;
    }

    /// <summary>
    /// Hides the popup and its container. In the MainMenu scene it also reruns the city challenge
    /// trigger and challenge UI setup that the popup may have held back.
    /// </summary>
    public void CloseOfferPopup()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        string currentSceneName = SceneManager.GetActiveScene().name;
        starterPack.transform.parent.gameObject.SetActive(false);
        starterPack.SetActive(false);

        if (currentSceneName.Equals("MainMenu"))
        {
            CitySelectionState.instance.CheckChallengeTrigger();
            CitySelectionState.instance.settingChallengeUI();
        }
    }


    /// <summary>
    /// Handles a completed purchase of an offer card. index is the card's position in
    /// offerStackElements and sets where the coin animation starts. element supplies reward amounts
    /// and multipliers as strings that are parsed with int.Parse.
    /// </summary>
    public void PurchaseSuccess(int index, string receipt, OfferStackElement element)
    {
        // packRequested is parsed from the tapped SKU before tapItemSKU is overwritten by the
        // element's SKU below.
        InAppPurchaseScript.instance.packRequested = SwrveUtility.ToEnum<PackRequested>(InAppPurchaseScript.tapItemSKU, true);
        if (element.skuName != null)
        {
            InAppPurchaseScript.tapItemSKU = element.skuName;
        }

        PlayerPrefsX.SetBool("Added", true);
        int coins = 0;
        int gems = 0;

        if (InAppPurchaseScript.tapItemSKU != null)
        {
            InAppPurchaseScript.instance.isInApp = true;

            // Sourced amounts are base reward times multiplier. Example: coinRewarded "500" with
            // offerCoinMultipier "2" gives 1000 coins, and gemRewarded "0" gives 0 gems whatever
            // the gem multiplier.
            coins = int.Parse(element.offerCoinMultipier);
            gems = int.Parse(element.offerGemMultipier);
            int tempCoinReceivedWithBonus = int.Parse(element.coinRewarded) *coins;
            int tempGemReceivedWithBonus =  int.Parse(element.gemRewarded) * gems;
            
            Global.gcSourced=tempCoinReceivedWithBonus.ToString();
            Global.pcSourced=tempGemReceivedWithBonus.ToString();
                
            Global.gcSourcedDouble = tempCoinReceivedWithBonus;
            Global.pcSourcedDouble = tempGemReceivedWithBonus;
            
            Global.noOfPurchasesDone++;
                
            // These flags tell CoinLerpAnim which currency animations to play, based on the base
            // rewards, not the multiplied values.
            bool isCoinsPackPurchased = false, isGemsPackPurchased = false;
                
            if (int.Parse(element.coinRewarded) > 0)
            {
                isCoinsPackPurchased = true;
            }

            if (int.Parse(element.gemRewarded) > 0)
            {
                isGemsPackPurchased = true;
            }

            InAppPurchaseScript.instance.purchasedElement = element;
            
            // offerStackElements must be non-null here and hold an entry at index.
            InAppPurchaseScript.instance.CoinLerpAnim(offerStackElements[index].gameObject.transform.position,isCoinsPackPurchased,isGemsPackPurchased);
            
            Global.pitchResult = "null";
        }

        // Offer and pitch identifiers are reset so the next event does not reuse this purchase's
        // values.
        Global.offerID = "null";
        Global.pitchResult = "null";

        //Analytics for Prod
        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_gp_transaction_succesful);

        // Builds a multiplier summary. Example: coins 2 and gems 0 give "2x Coins ".
        string coinsGems = string.Empty;
        if (coins > 0)
        {
            coinsGems += string.Empty + coins + "x Coins ";
        }
        if (gems > 0)
        {
            coinsGems += string.Empty + gems + "x Gems";
        }

        // The calledFromPopup value set in BuyConsumable decides how the currency source is
        // labelled.
        if (calledFromPopup)
        {
            Global.sourceType = "starter_popup_iap_purchase";
        }
        else
        {
            Global.sourceType = "IAP Purchase";
        }
        Global.sourceName = "SKU_" + element.skuName;
        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);

        //Adjust Double Verification

        if (!string.IsNullOrEmpty(Global.IAPPrice) && !Global.IAPPrice.Equals("null"))
        {
            // Verification runs only when a real price string is present. Any exception is logged
            // and the rest of the success handling still runs.
            try
            {
                // extracts price value from IAPPrice string
                double doubleValue = InAppPurchaseScript.instance.CurrencyToDouble(Global.IAPPrice);

                Dictionary<string, string> eventParameters = new Dictionary<string, string>();
                eventParameters.Add("Sku", InAppPurchaseScript.purchasedSKU);
                eventParameters.Add("OrderID", InAppPurchaseScript.transaction_id);

                // Verify purchase:
                AdjustPurchase.VerifyPurchaseAndroid(InAppPurchaseScript.purchasedSKU, InAppPurchaseScript.purchaseToken, InAppPurchaseScript.payLoad, InAppPurchaseScript.instance.VerificationInfoDelegate, "AdjustPurchase");
                
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_gp_double_verification_initiated);
            }
            catch (Exception e)
            {
                Debug.LogError("Verify:: Double Verify Start2::" + e.Message);
            }
        }

        // The loading screen and operation flag are cleared here so the next purchase can show its
        // own loading screen in PurchaseAfterSound.
        InAppPurchaseScript.instance.thanksGivingEvent.loadingScreen.SetActive(false);
        InAppPurchaseScript.instance.isOperationTimerStart = false;


        SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);
        MainMenuState.instance.UpdateTreasury();
        

        // Cleared last, after every use above, so the next tap starts from an empty SKU.
        InAppPurchaseScript.tapItemSKU  = string.Empty;
    }

    /// <summary>
    /// Destroys every offer card and sets the list to null. Unity's Destroy takes effect at the end
    /// of the frame. Callers that need the list again must recreate it, as
    /// InstantiatePersistentOfferObjects does.
    /// </summary>
    public void DestroyAllPersistentOfferStacks()
    {
        if (offerStackElements == null)
        {
            return;
        }
        for (int j = 0; j < offerStackElements.Count; j++)
        {
            Destroy(offerStackElements[j].gameObject);
        }

        offerStackElements = null;
    }

    /// <summary>
    /// Ends the current window. The end time and next offer date are not set here; the coroutine
    /// writes them before calling. Clearing the start time and the started flag lets a later
    /// StartPackTimer begin a fresh window.
    /// </summary>
    public void DisableOffer()
    {
        // When called from inside the coroutine, isTimerRunning = false below also ends the loop
        // at its next check.
        if (offerTimerCoroutine != null)
        {
            StopCoroutine(offerTimerCoroutine);
        }
        isOfferTimerEnded = true;
        isTimerRunning = false;
        PersistentStarterPackStartTime = "-1";
        IsPersistentStarterPackTimerStarted = false;

        // The popup is closed only if it is open, to avoid CloseOfferPopup's sound and challenge
        // refresh otherwise.
        if (starterPack.activeSelf)
        {
            CloseOfferPopup();
        }
        DestroyAllPersistentOfferStacks();
        IsPersistentOfferAvailable = false;
        IsPersistentStarterPackTimerEnded = true;

        if (persistentStarterPackOfferButton != null)
        {
            persistentStarterPackOfferButton.transform.parent.parent.gameObject.SetActive(false);
        }

        // These store-tab labels are hidden along with the offer. The two offerPack label arrays
        // need at least two entries each.
        iAPMenuUIElements.coinTabOfferEnds.SetActive(false);
        iAPMenuUIElements.gemTabOfferEnds.SetActive(false);

        iAPMenuUIElements.starterPackExtraCoinLabel.SetActive(false);
        iAPMenuUIElements.starterPackExtraGemLabel.SetActive(false);

        iAPMenuUIElements.offerPackExtraCoinLabel[0].SetActive(false);
        iAPMenuUIElements.offerPackExtraCoinLabel[1].SetActive(false);
        iAPMenuUIElements.offerPackExtraGemLabel[0].SetActive(false);
        iAPMenuUIElements.offerPackExtraGemLabel[1].SetActive(false);
    }

    /// <summary>
    /// Returns the ServerIAPHandler.Instance.psp list for the current persistentStarterPackCycle,
    /// or null when the value matches none of the twelve cases.
    /// </summary>
    public List<PersistentStarterPack.PersistentPackCycleData> GetCycleDataBySku(string sku)
    {
        PersistentStarterPack player = ServerIAPHandler.Instance.psp;
        switch (persistentStarterPackCycle)
        {
            case PersistentPackCycle.EscalateCycle1Day1:
                {
                    return player.Escalate_Cycle1_Day1;
                }
            case PersistentPackCycle.EscalateCycle1Day2:
                {
                    return player.Escalate_Cycle1_Day2;
                }
            case PersistentPackCycle.EscalateCycle1Day3:
                {
                    return player.Escalate_Cycle1_Day3;
                }
            case PersistentPackCycle.LargeCycle1Day1:
                {
                    return player.Large_Cycle1_Day1;
                }
            case PersistentPackCycle.LargeCycle1Day2:
                {
                    return player.Large_Cycle1_Day2;
                }
            case PersistentPackCycle.LargeCycle1Day3:
                {
                    return player.Large_Cycle1_Day3;
                }
            case PersistentPackCycle.EscalateCycle2Day1:
                {
                    return player.Escalate_Cycle2_Day1;
                }
            case PersistentPackCycle.EscalateCycle2Day2:
                {
                    return player.Escalate_Cycle2_Day2;
                }
            case PersistentPackCycle.EscalateCycle2Day3:
                {
                    return player.Escalate_Cycle2_Day3;
                }
            case PersistentPackCycle.LargeCycle2Day1:
                {
                    return player.Large_Cycle2_Day1;
                }
            case PersistentPackCycle.LargeCycle2Day2:
                {
                    return player.Large_Cycle2_Day2;
                }
            case PersistentPackCycle.LargeCycle2Day3:
                {
                    return player.Large_Cycle2_Day3;
                }
            
        }
        
        return null;
    }


    /// <summary>
    /// Picks the day from whole days elapsed since the stored start, truncated. For example, 0.96
    /// days gives Day1, 1.5 gives Day2, and 2 or more gives Day3. The Swrve SKU set chooses
    /// Escalate or Large, and a cycle number above 1 chooses Cycle2. PersistentStarterPackStartTime
    /// must hold a date, because Convert.ToDateTime("-1") throws.
    /// </summary>
    private void SetPersistentPackCycle()
    {
        DateTime currentTime = SessionHandler.instance.currentTimeFromServer;
        DateTime previousDate = Convert.ToDateTime(PersistentStarterPackStartTime);
        int daysGap = (int)(currentTime - previousDate).TotalDays;

        if (daysGap < 1)
        {
            if (SwrveManager.GetInstance().starterPackSkuSet == StarterPackSkuSet.var_escalate)
            {
                if (PersistentStarterPackCycleNumber > 1)
                {
                    persistentStarterPackCycle = PersistentPackCycle.EscalateCycle2Day1;
                }
                else
                {
                    persistentStarterPackCycle = PersistentPackCycle.EscalateCycle1Day1;
                }
            }
            else
            {
                if (PersistentStarterPackCycleNumber > 1)
                {
                    persistentStarterPackCycle = PersistentPackCycle.LargeCycle2Day1;
                }
                else
                {
                    persistentStarterPackCycle = PersistentPackCycle.LargeCycle1Day1;
                }
            }
        }
        else if (daysGap < 2)
        {
            if (SwrveManager.GetInstance().starterPackSkuSet == StarterPackSkuSet.var_escalate)
            {
                if (PersistentStarterPackCycleNumber > 1)
                {
                    persistentStarterPackCycle = PersistentPackCycle.EscalateCycle2Day2;
                }
                else
                {
                    persistentStarterPackCycle = PersistentPackCycle.EscalateCycle1Day2;
                }
            }
            else
            {
                if (PersistentStarterPackCycleNumber > 1)
                {
                    persistentStarterPackCycle = PersistentPackCycle.LargeCycle2Day2;
                }
                else
                {
                    persistentStarterPackCycle = PersistentPackCycle.LargeCycle1Day2;
                }
            }
        }
        else
        {
            if (SwrveManager.GetInstance().starterPackSkuSet == StarterPackSkuSet.var_escalate)
            {
                if (PersistentStarterPackCycleNumber > 1)
                {
                    persistentStarterPackCycle = PersistentPackCycle.EscalateCycle2Day3;
                }
                else
                {
                    persistentStarterPackCycle = PersistentPackCycle.EscalateCycle1Day3;
                }
            }
            else
            {
                if (PersistentStarterPackCycleNumber > 1)
                {
                    persistentStarterPackCycle = PersistentPackCycle.LargeCycle2Day3;
                }
                else
                {
                    persistentStarterPackCycle = PersistentPackCycle.LargeCycle1Day3;
                }
            }
        }

        // The popup is refreshed each time the cycle is chosen, so buttons and prices match the
        // new lists.
        SetStarterPackData();
    }


    /// <summary>
    /// The store counts as ready only when both the controller and the extension provider from
    /// CompleteProject.Purchaser are set.
    /// </summary>
    bool IsInitialized()
    {
        return CompleteProject.Purchaser.m_StoreController != null && CompleteProject.Purchaser.m_StoreExtensionProvider != null;
    }

    /// <summary>
    /// Starts an asynchronous store purchase for the product id. If the store is not ready or the
    /// product is missing or unavailable, it only logs and no purchase or failure callback starts.
    /// </summary>
    void BuyProductID(string productId)
    {
        if (IsInitialized())
        {
            Product product = CompleteProject.Purchaser.m_StoreController.products.WithID(productId);

            if (product != null && product.availableToPurchase)
            {
                Debug.LogError(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                CompleteProject.Purchaser.m_StoreController.InitiatePurchase(product);
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_dia_transaction_initated);
            }
            else
            {
                Debug.LogError(
                    "BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        else
        {
            Debug.LogError("BuyProductID FAIL. Not initialized.");
        }
    }

    /// <summary>
    /// Replaces the popup's three price labels with the store's localized price strings when they
    /// are non-empty, then updates the cached JSON price data. Nothing happens until the store is
    /// initialized.
    /// </summary>
    public void SetLocalizedPrices()
    {
        if (IsInitialized())
        {
            ProductCollection products = CompleteProject.Purchaser.m_StoreController.products;

            if (products == null)
            {
                return;
            }
            if (starterPackSkus != null && starterPackSkus.Count > 0)
            {
                if (!string.IsNullOrEmpty(products.WithStoreSpecificID(starterPackSkus[0]).metadata.localizedPriceString))
                {
                    starterCoinPackPrice.text = products.WithStoreSpecificID(starterPackSkus[0]).metadata.localizedPriceString;
                }
                if (!string.IsNullOrEmpty(products.WithStoreSpecificID(starterPackSkus[1]).metadata.localizedPriceString))
                {
                    starterGemPackPrice.text = products.WithStoreSpecificID(starterPackSkus[1]).metadata.localizedPriceString;
                }
                if (!string.IsNullOrEmpty(products.WithStoreSpecificID(starterPackSkus[2]).metadata.localizedPriceString))
                {
                    starterComboPackPrice.text = products.WithStoreSpecificID(starterPackSkus[2]).metadata.localizedPriceString;
                }
            }

            UpdatePriceToLocal();
        }
    }

    /// <summary>
    /// Parses Global.persistentStarterPackData and, for each entry in the twelve cycle arrays,
    /// replaces "price" with the store's localized price for its skuName. It reads through
    /// CompleteProject.Purchaser.storeController. The keys match PersistentStarterPack's field
    /// names, so WriteFilesToLocal can read the result back with JsonUtility.
    /// </summary>
    private void UpdatePriceToLocal()
    {
        JSONNode jsonArray = JSONNode.Parse(Global.persistentStarterPackData);
        bool hasFile = false;
        // Indexes 0 to 5 map to the Escalate keys and 6 to 11 to the Large keys, both in order
        // Cycle1 Day1 to Cycle2 Day3.
        for (int i = 0; i < 12; i++)
        {
            string tempSku = string.Empty;
            if (i == 0)
            {
                tempSku = "Escalate_Cycle1_Day1";
            }
            else if (i == 1)
            {
                tempSku = "Escalate_Cycle1_Day2";
            }
            else if (i == 2)
            {
                tempSku = "Escalate_Cycle1_Day3";
            }
            else if (i == 3)
            {
                tempSku = "Escalate_Cycle2_Day1";
            }
            else if (i == 4)
            {
                tempSku = "Escalate_Cycle2_Day2";
            }
            else if (i == 5)
            {
                tempSku = "Escalate_Cycle2_Day3";
            }
            else if (i == 6)
            {
                tempSku  = "Large_Cycle1_Day1";
            }
            else if (i == 7)
            {
                tempSku  = "Large_Cycle1_Day2";
            }
            else if (i == 8)
            {
                tempSku  = "Large_Cycle1_Day3";
            }
            else if (i == 9)
            {
                tempSku  = "Large_Cycle2_Day1";
            }
            else if (i == 10)
            {
                tempSku  = "Large_Cycle2_Day2";
            }
            else if (i == 11)
            {
                tempSku  = "Large_Cycle2_Day3";
            }

            for (int j = 0; j < jsonArray[tempSku].AsArray.Count; j++)
            {
                if (!string.IsNullOrEmpty(CompleteProject.Purchaser.storeController.products.WithStoreSpecificID(jsonArray[tempSku][j]["skuName"].Value).metadata.localizedPriceString))
                {
                    hasFile = true;
                    jsonArray[tempSku][j]["price"].Value = CompleteProject.Purchaser.storeController.products.WithStoreSpecificID(jsonArray[tempSku][j]["skuName"].Value).metadata.localizedPriceString;
                }
            }
        }

        // hasFile is true once at least one price was replaced. The write is skipped when
        // fileExistAtPersistentPath is already set.
        if (hasFile && !fileExistAtPersistentPath)
        {
            WriteFilesToLocal(jsonArray.ToString());
        }
    }

    /// <summary>
    /// Fills the popup from the current cycle list, using its first three entries as coin, gem and
    /// combo packs. A non-empty list needs at least three entries. An empty list leaves the labels
    /// and buttons as they were, but starterPackSkus is already emptied.
    /// </summary>
    private void SetStarterPackData()
    {
        PersistentStarterPack player = ServerIAPHandler.Instance.psp;
        starterPackSkus = new List<string>();

        List<PersistentStarterPack.PersistentPackCycleData> cycleData = new List<PersistentStarterPack.PersistentPackCycleData>();
        switch (persistentStarterPackCycle)
        {
            case PersistentPackCycle.EscalateCycle1Day1:
            {
                cycleData = player.Escalate_Cycle1_Day1;
                    break;
            }
            case PersistentPackCycle.EscalateCycle1Day2:
            {
                cycleData = player.Escalate_Cycle1_Day2;
                    break;
            }
            case PersistentPackCycle.EscalateCycle1Day3:
            {
                cycleData = player.Escalate_Cycle1_Day3;
                    break;
            }
            case PersistentPackCycle.LargeCycle1Day1:
            {
                cycleData = player.Large_Cycle1_Day1;
                break;
            }
            case PersistentPackCycle.LargeCycle1Day2:
            {
                cycleData = player.Large_Cycle1_Day2;
                break;
            }
            case PersistentPackCycle.LargeCycle1Day3:
            {
                cycleData = player.Large_Cycle1_Day3;
                break;
            }
            case PersistentPackCycle.EscalateCycle2Day1:
            {
                cycleData = player.Escalate_Cycle2_Day1;
                    break;
            }
            case PersistentPackCycle.EscalateCycle2Day2:
            {
                cycleData = player.Escalate_Cycle2_Day2;
                break;
            }
            case PersistentPackCycle.EscalateCycle2Day3:
            {
                cycleData = player.Escalate_Cycle2_Day3;
                break;
            }
            case PersistentPackCycle.LargeCycle2Day1:
            {
                cycleData = player.Large_Cycle2_Day1;
                break;
            }
            case PersistentPackCycle.LargeCycle2Day2:
            {
                cycleData = player.Large_Cycle2_Day2;
                break;
            }
            case PersistentPackCycle.LargeCycle2Day3:
            {
                cycleData = player.Large_Cycle2_Day3;
                break;
            }
        }

        if (cycleData.Count > 0)
        {
            starterPackSkus.Add(cycleData[0].skuName);
            starterPackSkus.Add(cycleData[1].skuName);
            starterPackSkus.Add(cycleData[2].skuName);

            starterCoinPackPrice.text = cycleData[0].price;
            starterGemPackPrice.text = cycleData[1].price;
            starterComboPackPrice.text = cycleData[2].price;

            // long.Parse normalizes the display number, for example "0500" becomes "500", and
            // throws on non-numeric text. The combo values are shown as given.
            starterCoinPackValue.text = string.Empty + long.Parse(cycleData[0].coinDisplay);
            starterGemPackValue.text = string.Empty + long.Parse(cycleData[1].gemDisplay);
            starterComboCoinPackValue.text = cycleData[2].coinDisplay;
            starterComboGemPackValue.text = cycleData[2].gemDisplay;

            // Runtime listeners are removed before adding, so repeated refreshes never stack
            // several purchase handlers on one button. Listeners set in the Inspector are not
            // removed by RemoveAllListeners.
            btnCoinPack.onClick.RemoveAllListeners();
            btnCoinPack.onClick.AddListener(delegate
          {

              BuyConsumable(cycleData[0].skuName);
          });


            btnGemPack.onClick.RemoveAllListeners();
            btnGemPack.onClick.AddListener(delegate
          {

              BuyConsumable(cycleData[1].skuName);
          });

            btnComboPack.onClick.RemoveAllListeners();
            btnComboPack.onClick.AddListener(delegate
          {
              BuyConsumable(cycleData[2].skuName);
          });
        }
    }

    /// <summary>
    /// Finds the tapped SKU in the current cycle list and copies its rewards, offer id and USD
    /// price into InAppPurchaseScript's static fields. If no entry matches, those fields keep their
    /// previous values.
    /// </summary>
    private void SetDataBeforePurchase(string sku)
    {
        PersistentStarterPack player = ServerIAPHandler.Instance.psp;

        List<PersistentStarterPack.PersistentPackCycleData> cycleData = new List<PersistentStarterPack.PersistentPackCycleData>();
        switch (persistentStarterPackCycle)
        {
            case PersistentPackCycle.EscalateCycle1Day1:
                {
                    cycleData = player.Escalate_Cycle1_Day1;
                    break;
                }
            case PersistentPackCycle.EscalateCycle1Day2:
                {
                    cycleData = player.Escalate_Cycle1_Day2;
                    break;
                }
            case PersistentPackCycle.EscalateCycle1Day3:
                {
                    cycleData = player.Escalate_Cycle1_Day3;
                    break;
                }
            case PersistentPackCycle.LargeCycle1Day1:
                {
                    cycleData = player.Large_Cycle1_Day1;
                    break;
                }
            case PersistentPackCycle.LargeCycle1Day2:
                {
                    cycleData = player.Large_Cycle1_Day2;
                    break;
                }
            case PersistentPackCycle.LargeCycle1Day3:
                {
                    cycleData = player.Large_Cycle1_Day3;
                    break;
                }
            case PersistentPackCycle.EscalateCycle2Day1:
                {
                    cycleData = player.Escalate_Cycle2_Day1;
                    break;
                }
            case PersistentPackCycle.EscalateCycle2Day2:
                {
                    cycleData = player.Escalate_Cycle2_Day2;
                    break;
                }
            case PersistentPackCycle.EscalateCycle2Day3:
                {
                    cycleData = player.Escalate_Cycle2_Day3;
                    break;
                }
            case PersistentPackCycle.LargeCycle2Day1:
                {
                    cycleData = player.Large_Cycle2_Day1;
                    break;
                }
            case PersistentPackCycle.LargeCycle2Day2:
                {
                    cycleData = player.Large_Cycle2_Day2;
                    break;
                }
            case PersistentPackCycle.LargeCycle2Day3:
                {
                    cycleData = player.Large_Cycle2_Day3;
                    break;
                }
        }


        for (int i = 0; i < cycleData.Count; i++)
        {
            if (cycleData[i].skuName.Equals(sku))
            {
                InAppPurchaseScript.tapItemSKU = InAppPurchaseScript.productSKU = sku;
                InAppPurchaseScript.coinsForSwrve = long.Parse(cycleData[i].coinDisplay);
                InAppPurchaseScript.gemsForSwrve = long.Parse(cycleData[i].gemDisplay);
                InAppPurchaseScript.instance.SetSwrveData();
                InAppPurchaseScript.offerName = cycleData[i].popUpId;
                InAppPurchaseScript.usdPrice = cycleData[i].usdPrice;

                
                // Example: 1000 coins and 50 gems give "combo", 1000 coins and 0 gems give
                // "coins". When both are 0, skuContent keeps its earlier value.
                if (InAppPurchaseScript.coinsForSwrve != 0 && InAppPurchaseScript.gemsForSwrve != 0)
                {
                    InAppPurchaseScript.skuContent = "combo";
                    
                }
                else if (InAppPurchaseScript.coinsForSwrve != 0)
                {
                    InAppPurchaseScript.skuContent = "coins";
                    
                }
                else if (InAppPurchaseScript.gemsForSwrve != 0)
                {
                    InAppPurchaseScript.skuContent = "gems";
                }

                Global.sKUGCValue =InAppPurchaseScript.coinsForSwrve.ToString();
                Global.sKUPCValue = InAppPurchaseScript.gemsForSwrve.ToString();
            }
        }
    }
    
    /// <summary>
    /// Writes the JSON to PersistentStarterPackData.txt in the persistent data path, then updates
    /// the global string and re-parses psp. If the write throws, neither is updated. If parsing
    /// throws, the global string is already changed but psp is not. Exceptions are only logged.
    /// </summary>
    private void WriteFilesToLocal(string val)
    {
        try
        {
            string path = Application.persistentDataPath + "/PersistentStarterPackData.txt";
            File.WriteAllText(path, val);

            Global.persistentStarterPackData = val;
            ServerIAPHandler.Instance.psp = JsonUtility.FromJson<PersistentStarterPack>(val);
        }
        catch (Exception e)
        {
            Debug.LogError("Exception in replacing price data  : " + e.Message);
        }
    }

    /// <summary>
    /// Rebuilds the offer cards from the current cycle list. The old cards are destroyed first, one
    /// card is made per entry, and the prefab is chosen by the entry's type: "bonus", "gemAndCoin",
    /// "gem" or "coin".
    /// </summary>
    private void InstantiatePersistentOfferObjects()
    {
        DestroyAllPersistentOfferStacks();
        offerStackElements = new List<OfferStack>();

        PersistentStarterPack player = ServerIAPHandler.Instance.psp;

        List<PersistentStarterPack.PersistentPackCycleData> cycleData = new List<PersistentStarterPack.PersistentPackCycleData>();
        switch (persistentStarterPackCycle)
        {
            case PersistentPackCycle.EscalateCycle1Day1:
                {
                    cycleData = player.Escalate_Cycle1_Day1;
                    break;
                }
            case PersistentPackCycle.EscalateCycle1Day2:
                {
                    cycleData = player.Escalate_Cycle1_Day2;
                    break;
                }
            case PersistentPackCycle.EscalateCycle1Day3:
                {
                    cycleData = player.Escalate_Cycle1_Day3;
                    break;
                }
            case PersistentPackCycle.LargeCycle1Day1:
                {
                    cycleData = player.Large_Cycle1_Day1;
                    break;
                }
            case PersistentPackCycle.LargeCycle1Day2:
                {
                    cycleData = player.Large_Cycle1_Day2;
                    break;
                }
            case PersistentPackCycle.LargeCycle1Day3:
                {
                    cycleData = player.Large_Cycle1_Day3;
                    break;
                }
            case PersistentPackCycle.EscalateCycle2Day1:
                {
                    cycleData = player.Escalate_Cycle2_Day1;
                    break;
                }
            case PersistentPackCycle.EscalateCycle2Day2:
                {
                    cycleData = player.Escalate_Cycle2_Day2;
                    break;
                }
            case PersistentPackCycle.EscalateCycle2Day3:
                {
                    cycleData = player.Escalate_Cycle2_Day3;
                    break;
                }
            case PersistentPackCycle.LargeCycle2Day1:
                {
                    cycleData = player.Large_Cycle2_Day1;
                    break;
                }
            case PersistentPackCycle.LargeCycle2Day2:
                {
                    cycleData = player.Large_Cycle2_Day2;
                    break;
                }
            case PersistentPackCycle.LargeCycle2Day3:
                {
                    cycleData = player.Large_Cycle2_Day3;
                    break;
                }
        }

        if (cycleData.Count > 0)
        {
            offerStackElementData = new List<OfferStackElement>();
            // The loop is 1-based so card i goes under grid child i. Grid child 0 never receives a
            // card.
            for (int i = 1; i <= cycleData.Count; i++)
            {
                GameObject specialOfferStack = null;
                
                if (cycleData[i - 1].type == "bonus")
                {
                    specialOfferStack = Instantiate(serverDataConfigHandler.specialOfferBonusObject, Vector3.zero, Quaternion.identity);
                }

                if (cycleData[i - 1].type == "gemAndCoin")
                {
                    specialOfferStack = Instantiate(serverDataConfigHandler.specialOfferComboObject, Vector3.zero, Quaternion.identity);
                }

                if (cycleData[i - 1].type == "gem")
                {
                    specialOfferStack = Instantiate(serverDataConfigHandler.specialOfferGemObject, Vector3.zero, Quaternion.identity);
                }

                if (cycleData[i - 1].type == "coin")
                {
                    specialOfferStack = Instantiate(serverDataConfigHandler.specialOfferCoinObject, Vector3.zero, Quaternion.identity);
                }

                    
                // Without a matching grid child, the card stays at the scene root, since it was
                // instantiated without a parent.
                if (gridSpecialOfferPack != null && gridSpecialOfferPack.childCount > i && gridSpecialOfferPack.GetChild(i) != null)
                {
                    gridSpecialOfferPack.GetChild(i).gameObject.SetActive(true);
                    if (gridSpecialOfferPack.GetChild(i).GetComponent<Image>())
                    {
                        gridSpecialOfferPack.GetChild(i).GetComponent<Image>().enabled = false;
                    }
                    specialOfferStack.transform.SetParent(gridSpecialOfferPack.GetChild(i));
                }
                // Fixed offset inside the slot. It is set after parenting so it applies relative
                // to the slot.
                specialOfferStack.transform.GetComponent<RectTransform>().anchoredPosition = new Vector3(79, 140.45f, 1f);
                specialOfferStack.transform.localScale = Vector3.one;
                offerStackElements.Add(specialOfferStack.GetComponent<OfferStack>());
                SetPersistentStarterStackValues(specialOfferStack.GetComponent<OfferStack>(), i, cycleData[i - 1]);
            }

            SetGrid();
        }
    }

    /// <summary>
    /// Resets the grid scroll, makes sure each slot that holds a card is active with its
    /// placeholder Image hidden, then turns scrolling on only when at least four grid children are
    /// active. Example: child 0 plus three card slots active gives 4, so scrolling is on. Two cards
    /// plus child 0 gives 3, so it is off.
    /// </summary>
    private void SetGrid()
    {
        if (InAppPurchaseScript.instance == null)
        {
            return;
        }
        if (iAPMenuUIElements == null)
        {
            return;
        }
        if (!gameObject.activeSelf)
        {
            return;
        }
        if (gridSpecialOfferPack == null)
        {
            return;
        }
        if (gridSpecialOfferPack.GetComponent<RectTransform>() == null)
        {
            return;
        }
        gridSpecialOfferPack.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;

            int childsEnabled = 0;

        for (int index = 1; index <= offerStackElements.Count; index++)
        {
            if (gridSpecialOfferPack != null && gridSpecialOfferPack.childCount > index && gridSpecialOfferPack.GetChild(index) != null)
            {
                gridSpecialOfferPack.GetChild(index).gameObject.SetActive(true);
                if (gridSpecialOfferPack.GetChild(index).GetComponent<Image>())
                {
                    gridSpecialOfferPack.GetChild(index).GetComponent<Image>().enabled = false;
                }
            }
        }

        int childs = gridSpecialOfferPack.transform.childCount;
        for (int i = 0; i < childs; i++)
        {

            if (gridSpecialOfferPack.transform.GetChild(i).gameObject.activeSelf)
            {
                childsEnabled += 1;
            }
        }

        if (childsEnabled < 4)
        {
            specialOfferScrollRect.enabled = false;
        }
        else
        {
            specialOfferScrollRect.enabled = true;
        }

    }

/// <summary>
/// Fills one card from one cycle entry. The JSON round trip copies fields with matching names into
/// a new OfferStackElement, which is recorded for later purchases.
/// </summary>
private void SetPersistentStarterStackValues(OfferStack stack, int index, PersistentStarterPack.PersistentPackCycleData cycleData)
    {
        OfferStackElement tempOfferElement = JsonUtility.FromJson<OfferStackElement>(JsonUtility.ToJson(cycleData));
        Debug.LogWarning(JsonUtility.ToJson(tempOfferElement));
        

        offerStackElementData.Add(tempOfferElement);

        // Multiplier "1" shows no badge, "2" shows the first, and any other value shows the
        // second. Each badge array needs two entries when non-empty.
        if (stack.coinMultiplierObjects.Length > 0)
        {
            if (cycleData.offerCoinMultipier == "1")
            {
                stack.coinMultiplierObjects[0].SetActive(false);
                stack.coinMultiplierObjects[1].SetActive(false);
            }
            else if (cycleData.offerCoinMultipier == "2")
            {
                stack.coinMultiplierObjects[0].SetActive(true);
                stack.coinMultiplierObjects[1].SetActive(false);
            }
            else
            {
                stack.coinMultiplierObjects[0].SetActive(false);
                stack.coinMultiplierObjects[1].SetActive(true);
            }
        }

        if (stack.gemMultiplierObjects.Length > 0)
        {
            if (cycleData.offerGemMultipier == "1")
            {
                stack.gemMultiplierObjects[0].SetActive(false);
                stack.gemMultiplierObjects[1].SetActive(false);
            }
            else if (cycleData.offerGemMultipier == "2")
            {
                stack.gemMultiplierObjects[0].SetActive(true);
                stack.gemMultiplierObjects[1].SetActive(false);
            }
            else
            {
                stack.gemMultiplierObjects[0].SetActive(false);
                stack.gemMultiplierObjects[1].SetActive(true);
            }
        }

        // showTimer and showCount go through bool.Parse, so they must read "true" or "false" in
        // any letter case, or this throws.
        stack.timerText.transform.parent.parent.gameObject.SetActive(bool.Parse(cycleData.showTimer));
        if (stack.limit)
        {
            stack.limit.SetActive(bool.Parse(cycleData.showCount));
            stack.offerLimit.transform.parent.GetChild(0).GetComponent<Text>().text = "/" + cycleData.maxCount;
        }

        // The bonus total is display plus extra. Example: coinDisplay "500" and offerCoinRewarded
        // "250" show "750".
        if (stack.coinBonusAmountText)
        {
            stack.coinBonusAmountText.text = (int.Parse(cycleData.coinDisplay) + int.Parse(cycleData.offerCoinRewarded)).ToString();
        }

        if (stack.gemBonusAmountText)
        {
            stack.gemBonusAmountText.text = (int.Parse(cycleData.gemDisplay) + int.Parse(cycleData.offerGemRewarded)).ToString();
        }

        if (stack.coinAmountText)
        {
            stack.coinAmountText.text = cycleData.coinRewarded;
        }

        if (stack.gemAmountText)
        {
            stack.gemAmountText.text = cycleData.gemRewarded;
        }

        // The server price is shown first. Whenever the store controller and its products exist,
        // the store's localized string then replaces it.
        stack.buyPrice.text = cycleData.price;
        if (CompleteProject.Purchaser.m_StoreController != null && CompleteProject.Purchaser.m_StoreController.products != null)
        {
            stack.buyPrice.text = CompleteProject.Purchaser.m_StoreController.products.WithStoreSpecificID(cycleData.skuName).metadata.localizedPriceString;
        }
        stack.sku = cycleData.skuName;
    }

    
    
    
    /// <summary>
    /// Runs each second from the timer loop. Online, the floaty button shows only in an allowed
    /// menu state while the timer runs, and hidden cards are reactivated. Offline, the popup is
    /// closed and the button and cards are hidden. The first card's active state stands in for all
    /// cards.
    /// </summary>
    private void CheckOnlinOffline()
    {
        if (MenuSystem.CheckInternetConnection())
        {
            bool isInUIMenuState = false;
            if (!OnBoarding.instance.onBoardingPlaying)
            {
                if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
                {
                    if (CitySelectionState.instance != null && CitySelectionState.instance.isAnyPopUpNotActiveForDailyQuest() == true && !DailyQuestUIHandler.Instance.isUIActive)
                    {

                        isInUIMenuState = true;
                    }
                }
                else
                {
                    if (DailyQuestUIHandler.Instance != null && !DailyQuestUIHandler.Instance.isUIActive)
                    {

                        isInUIMenuState = true;
                    }

                    // In these states the button is allowed whatever the daily quest UI shows.
                    if (MenuSystem.instance.CurrentStateID == StateID.UpgradeMenuState
                        || MenuSystem.instance.CurrentStateID == StateID.ExteriorUpgradeState
                        || MenuSystem.instance.CurrentStateID == StateID.LevelResultState
                    )
                    {
                        isInUIMenuState = true;
                    }
                }
            }

            if (persistentStarterPackOfferButton != null)
            {
                persistentStarterPackOfferButton.transform.parent.parent.gameObject.SetActive(isInUIMenuState && isTimerRunning);
            }

            if (offerStackElements != null && offerStackElements.Count > 0 && !offerStackElements[0].gameObject.activeSelf)
            {
                offerStackElements.ForEach(obj =>
                {
                    obj.gameObject.SetActive(true);
                });
            }
        }
        else
        {
            //Closing popup when user offline
            if (starterPack.activeSelf)
            {
                CloseOfferPopup();
            }

            if (persistentStarterPackOfferButton != null)
            {
                persistentStarterPackOfferButton.transform.parent.parent.gameObject.SetActive(false);
            }
            if (offerStackElements != null && offerStackElements.Count > 0 && offerStackElements[0].gameObject.activeSelf)
            {
                offerStackElements.ForEach(obj =>
                {
                    obj.gameObject.SetActive(false);
                });
            }
        }
    }
    /// <summary>
    /// Timer coroutine for one window. It marks the window started, builds the cards, shows the
    /// floaty button in allowed states, then ticks once per real-time second while isTimerRunning,
    /// so Time.timeScale does not slow it.
    /// </summary>
    public IEnumerator StartStarterPackTimer()
    {
        IsPersistentStarterPackTimerStarted = true;
        IsPersistentStarterPackTimerEnded = false;

        InstantiatePersistentOfferObjects();

        bool isInUIMenuState = false;
        if (!OnBoarding.instance.onBoardingPlaying)
        {
            if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
            {
                if (CitySelectionState.instance != null && CitySelectionState.instance.isAnyPopUpNotActiveForDailyQuest() == true && !DailyQuestUIHandler.Instance.isUIActive)
                {
                    isInUIMenuState = true;
                }
            }
            else
            {
                if (DailyQuestUIHandler.Instance != null && !DailyQuestUIHandler.Instance.isUIActive)
                {
                    isInUIMenuState = true;
                }

                if (MenuSystem.instance.CurrentStateID == StateID.UpgradeMenuState 
                    || MenuSystem.instance.CurrentStateID == StateID.ExteriorUpgradeState
                    || MenuSystem.instance.CurrentStateID == StateID.LevelResultState
                    )
                {
                    isInUIMenuState = true;
                }
            }
        }

        if (isInUIMenuState && persistentStarterPackOfferButton != null)
        {
            persistentStarterPackOfferButton.transform.parent.parent.gameObject.SetActive(true);
        }

        // A default TimeSpan marks the first tick. After that, a change in the remaining Days
        // re-picks the cycle and rebuilds the cards. Example: 2d 0h 0m 1s becomes 1d 23h 59m 59s a
        // second later, Days goes from 2 to 1, and the Day2 data is loaded.
        TimeSpan lastSecondDate = new TimeSpan();
        while (isTimerRunning)
        {
            if (!string.IsNullOrEmpty(PersistentStarterPackStartTime) && PersistentStarterPackStartTime != "-1")
            {
                DateTime startTime = Convert.ToDateTime(PersistentStarterPackStartTime);

                CheckOnlinOffline();
                if (MenuSystem.CheckInternetConnection())
                {
                    // Already checked condition for not null and -1 above using "if" above
                    TimeSpan deltaTime = SessionHandler.instance.currentTimeFromServer - startTime;
                    // Each window lasts three days from the stored start time.
                    TimeSpan totalTime = TimeSpan.FromDays(3);

                    TimeSpan timeLeft = totalTime - deltaTime;

                    if (lastSecondDate!=default(TimeSpan) && timeLeft.Days != lastSecondDate.Days )
                    {
                        SetPersistentPackCycle();
                        InstantiatePersistentOfferObjects();
                    }

                    lastSecondDate = timeLeft;

                    int days = timeLeft.Days;
                    int hours = timeLeft.Hours;
                    int minutes = timeLeft.Minutes;
                    int seconds = timeLeft.Seconds;
                    for (int i = 0; i < offerStackElements.Count; i++)
                    {
                        offerStackElements[i].timerText.text = $"{days}d:{hours}h:{minutes}m";

                        if (starterPackTimerTextFloatyButton != null)
                        {
                            starterPackTimerTextFloatyButton.text = $"{days}d:{hours}h:{minutes}m";
                        }
                    }

                    // The popup shows total hours. Example: 1 day and 5 hours becomes 29. At 0
                    // days the hours stay as they are.
                    if (days == 1)
                    {
                        hours = hours + 24;
                    }
                    else if (days == 2)
                    {
                        hours = hours + 48;
                    }
                    else if (days == 3)
                    {
                        hours = hours + 72;
                    }
                    else if (days == 4)
                    {
                        hours = hours + 96;
                    }


                    string timerString = Localization.Get("starterpack_timer");
                    
                    // The Arabic text is passed through ArabicFixer.Fix first, and its
                    // placeholders are matched as "[]HH", "[]MM" and "[]SS" instead of the
                    // bracketed forms.
                    if (Global.oldLanguageSelected == "Arabic")
                    {
                        timerString = ArabicFixer.Fix(Localization.Get("starterpack_timer"));
                        timerString = timerString.Replace("[]HH", hours.ToString());
                        timerString = timerString.Replace("[]MM", minutes.ToString());
                        timerString = timerString.Replace("[]SS", seconds.ToString());
                    }
                    else
                    {
                        timerString = timerString.Replace("[HH]", hours.ToString());
                        timerString = timerString.Replace("[MM]", minutes.ToString());
                        timerString = timerString.Replace("[SS]", seconds.ToString());
                    }

                    starterPackTimerText.text = timerString;

                    // Every component of a negative TimeSpan is zero or negative, so a window that
                    // expired while the app was closed ends on its first tick. Example: -5h gives
                    // 0 days, -5 hours, 0 minutes and 0 seconds.
                    if (days <= 0 && hours <= 0 && minutes <= 0 && seconds <= 0)
                    {
                        DateTime currentTime = SessionHandler.instance.currentTimeFromServer;
                            
                        // The end moment is stored, and the next window is allowed
                        // Global.persistentStarterPackGapDay days later. With a gap of 2, that is
                        // two days after this moment.
                        PersistentStarterPackEndTime = currentTime.ToString();
                            
                        NextPersistentStarterOfferDate = currentTime.AddDays(Global.persistentStarterPackGapDay).ToString();
                        DisableOffer();
                    }
                }
            }
            
            // The wait also runs when offline or when no start time is stored, so the loop keeps
            // polling until DisableOffer clears isTimerRunning.
            yield return new WaitForSecondsRealtime(1f);
        }
        
    }

    /// <summary>
    /// Waits until the current sound effect stops, then shows the no-internet popup if offline.
    /// Otherwise it starts the operation timer and loading screen unless one is already active. If
    /// the store is initialized it buys at once; if not, it stores the SKU in skuToBuy and requests
    /// initialization without retrying the purchase here.
    /// </summary>
    private IEnumerator PurchaseAfterSound(string sku)
    {
        yield return new WaitUntil(() => !SoundManager.instance.sfxSource.isPlaying);
        if (!MenuSystem.CheckInternetConnection())
        {
            MainMenuState.instance.ShowNoInternetPopup();
        }
        else
        {
            if (!InAppPurchaseScript.instance.isOperationTimerStart)
            {
                InAppPurchaseScript.instance.isOperationTimerStart = true;
                InAppPurchaseScript.instance.operationStartTime = SessionHandler.instance.currentTimeFromServer;
                InAppPurchaseScript.instance.thanksGivingEvent.loadingScreen.SetActive(true);
            }

            if (CompleteProject.Purchaser.IsInitialized())
            {
                skuToBuy = string.Empty;
                BuyProductID(sku);
            }
            else
            {
                skuToBuy = sku;
                CompleteProject.Purchaser.instance.InitializePurchasing();
            }
        }
        
    }
    

}

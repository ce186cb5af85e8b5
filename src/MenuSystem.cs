/*
 * Runs the menu and gameplay screen flow as a state machine over the MenuState list, along with
 * app-wide duties: audience topics and analytics at startup, focus and pause handling, network
 * checks and cloud-save conflict resolution. Awake sorts the player by days since first launch,
 * Start picks the first state from one-shot Global load flags, and changeState calls OnExit on the
 * old state and OnEnter on the new one. CheckInternetSpeed writes isOnlinePlayer and
 * AgreementChecker.isInternetConnectionChecked, and the focus and data-fetch coroutines wait on
 * both. SetCloudSyncPopUpUIInCitySelection fills the comparison flags that OnClickConfirm and
 * OnClickApply later read.
 */
using Facebook.Unity;
using Playblazer;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using TopicsAndProperties;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuSystem : MonoBehaviour
{
    public GameObject fbLogoutPopUp;

    /// <summary>
    /// The connection-lost pop-up has a countdown label. calculateTimerForRetry shows the gray
    /// retry object while it counts and swaps in the green one when the count reaches zero.
    /// </summary>
    public GameObject connectionLostPopUp;
    public Text connectionLostRetryText;
    public GameObject obj_RetryGray;
    public GameObject obj_RetryGreen;

    /// <summary>
    /// Shared reference returned by instance. Awake sets it only while it is empty, and OnDestroy
    /// clears it.
    /// </summary>
    private static MenuSystem _instance;
    /// <summary>
    /// Awake passes each non-null scaler in this array once to ChangeCanvasScale.
    /// </summary>
    public CanvasScaler[] canvasScalerArray;

    public GameObject miniStoreOuterBG;

    /// <summary>
    /// States that changeState can reach. Start makes states[0] the current state before any
    /// transition, so states[0] is the first to receive OnExit.
    /// </summary>
    public List<MenuState> states;

    /// <summary>
    /// Start sets currentStateID to NullStateID while currentState already points at states[0]. The
    /// two only agree after the first changeState that finds a match.
    /// </summary>
    private StateID currentStateID;
    private MenuState currentState;

    public static float gameTimer;

    public Animator cloudAnimator;

    public GameObject tipsObj;
    public GameObject loadingObj;

    public static bool isLevelClicked;
    public GameObject cloudObject;
    public GameObject closedCloudObject;
    public Image loadingTruckImage;
    /// <summary>
    /// Every CloudStateTransition call sets this to true. Start reads it when entering gameplay to
    /// decide whether to keep the truck loading image and closed clouds on screen.
    /// </summary>
    public static bool isBackDisabled;
    public Sprite truckImages;
    private bool isTablet;
    /// <summary>
    /// Defaults to true. CheckInternetSpeed sets it to false only when the device reports a network
    /// route but the test request fails. HasConnection and the focus and fetch coroutines branch on
    /// it.
    /// </summary>
    public static bool isOnlinePlayer = true;
    /// <summary>
    /// This flag and the two private static flags below outlive scene loads. The session count, the
    /// launch event and the quest bucket in Start therefore happen once per app process rather than
    /// once per scene load.
    /// </summary>
    public static bool firstRun = true;

    private static bool isAppLaunchCalled;
    private static bool isRandomNoSetForQuest;
    public Sprite SeasonaltruckImages;

    public GameObject loadingScreen;

    public Text cloudConfirmationPopUpText;
    public Sprite[] cloudPopUpGreyImages;
    public Sprite[] cloudPopUpBlueImages;
    public Color greenProgressBar;
    public Color greyProgressBar;
    public GameObject resetSyncPopUp;
    public GameObject cloudConfirmationPopUp;
    /// <summary>
    /// Holds -1 until the player picks a side in the reset-sync pop-up. A value of 1 takes the
    /// cloud copy and 2 keeps the device copy; OnClickSelectSyncOption highlights the choice and
    /// OnClickApply acts on it.
    /// </summary>
    public int syncOptionChosen = -1;
    public GameObject[] resetSyncRadioButton;
    public GameObject[] resetSyncConfirmButton;
    /// <summary>
    /// Results from SetCloudSyncPopUpUIInCitySelection, read by OnClickConfirm. Each Greater flag
    /// is true when the cloud save is ahead of or level with the device for that resource.
    /// </summary>
    private bool isCloudXPGreater, isCloudXPSame, isCloudGemsGreater, isCloudGemsSame, isCloudCoinsGreater, isCloudCoinsSame;
    public ResetData mobileData;
    public ResetData cloudData;
    public GameObject dataSyncInProgressPopUp;

    public GameObject starterPack;
    public Text starterPackTimer;
    public Text starterPackTimerText;
    public GameObject nextRewardTextPosition;
    public GameObject nextRewardCoinTextPosition;
    public GameObject nextRewardGemTextPosition;
    public GameObject nextRewardGemPosition;
    public GameObject nextRewardCoinPosition;
    public GameObject missionButton, missionButtonInChallengeMode;
    public Transform t;

    /// <summary>
    /// Handles to the coroutines started when the app regains focus. OnApplicationFocus stops the
    /// old one before starting a new one, so at most one of each runs.
    /// </summary>
    private Coroutine SpeedCheckCoroutine;
    private Coroutine coroutine;
    /// <summary>
    /// OnClickApply sets this to true, and ResetCloudDataSyncButton clears it when the pop-up is
    /// filled again.
    /// </summary>
    public bool OnClickApplyCalled;
    private bool tempFbLaunchReward;

    /// <summary>
    /// Local x positions for the starter-pack timer labels. EnableStarterPack uses the Arabic pair
    /// when Arabic is selected and keeps the labels' existing y and z.
    /// </summary>
    public static float starterPackTimerPos = 54.3f;
    public static float starterPackTimerTextPos = -42.7f;
    public static float starterPackTimerPosArabic = -42.7f;
    public static float starterPackTimerTextPosArabic = 43f;

    /// <summary>
    /// Local x positions for the next-reward labels and icons. changeState applies either this set
    /// or the Arabic set, with fixed y values, on every call.
    /// </summary>
    public static float nextRewardTextPos = -11.4f;
    public static float nextRewardCoinTextPos = 51f;
    public static float nextRewardGemTextPos = 81.7f;
    public static float nextRewardGemPos = 69f;
    public static float nextRewardCoinPos = 32.2f;

    public static float nextRewardTextPosArabic = 47f;
    public static float nextRewardCoinTextPosArabic = 6f;
    public static float nextRewardGemTextPosArabic = -21f;
    public static float nextRewardGemPosArabic = -13f;
    public static float nextRewardCoinPosArabic = 26f;

    // Singleton Implementation with only one instance allowed (You can have multiple monobehaviors in your game but with only one singleton type).
    public static MenuSystem instance
    {
        // Falls back to a scene search whenever no instance is stored, for example before Awake
        // runs or after OnDestroy has cleared it. Returns null if the scene has no MenuSystem.
        get
        { // first time instance is called
          //if instance is null then find the first object of type andle
            if (_instance == null)
            {
                _instance = FindObjectOfType<MenuSystem>();
            }
            return _instance;
        }
    }

    public StateID CurrentStateID
    {
        get { return currentStateID; }
    }

    public MenuState CurrentState
    {
        get { return currentState; }
    }

    /// <summary>
    /// Raised once per frame from Update, so other objects can run per-frame code through this
    /// object. The event is static, so handlers stay attached across scene loads until they are
    /// removed.
    /// </summary>
    public static event UpdateHandler OnUpdate;
    public delegate void UpdateHandler();

    void OnDestroy()
    {
        // Destroying any MenuSystem clears the shared reference, so the next instance call
        // searches the scene again.
        if (_instance != null)
        {
            _instance = null;
        }
    }

    void Awake()
    {
        // The flag is static and would otherwise keep a true value set by a fetch coroutine that
        // belonged to an object from an earlier scene.
        isDataFetchCoroutineRunning = false;
        // Only the first MenuSystem to wake becomes the shared instance. A later one is not
        // destroyed and keeps running alongside it.
        if (_instance == null) //if _instance is null then assign the object to current object otherwise destroy it
        {
            _instance = this;
        }

        for (int i = 0; i < canvasScalerArray.Length; i++)
        {
            if (canvasScalerArray[i] != null)
            {
                ChangeCanvasScale(canvasScalerArray[i]);
            }
        }
        Global.LoadPlayerLevelUpDay();
        // On first launch, the launch moment is stored both in memory and as an invariant-culture
        // string, so Start can parse it back with Convert.ToDateTime using the same culture.
        if(Global.IsFirstLaunch)
        {
            DailyRewardSystem.firstLaunchDate = System.DateTime.Now;
            Global.FirstLaunchDate = System.DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
            TopicsManager.GetInstance().SubscribeToTopic("ftue_non_starter_players");
        }
        // All age topics are dropped before one is added, so each launch leaves the device
        // subscribed to a single age topic that matches its current day count.
        TopicsManager.GetInstance().UnsubscribeToTopic(new string[] { "age_d0", "age_d1", "age_d3",
                                    "age_d7", "age_d14", "age_d21", "age_d30",
                                    "age_d45", "age_d60", "age_d75", "age_d90" });
        // Age is the whole number of days since first launch, made non-negative by Abs. The
        // thresholds mix >= and >. For example, 100 days fires the d90 event and subscribes
        // age_d90, exactly 90 days falls through to age_d75 with no event, and 180 days or more
        // still subscribes age_d90 but fires the d180 or d360 event.
        var diff = (System.DateTime.Now - DailyRewardSystem.firstLaunchDate);
        int age = Mathf.Abs(diff.Days);
        if (age >= 360)
        {
           fireEventBasedOnRetentionRate(AnalyticsManager.AnalyticsEventName.Seg_retention_d360_passed);
            TopicsManager.GetInstance().SubscribeToTopic("age_d90");
        }
        else if (age >= 180)
        {
            fireEventBasedOnRetentionRate(AnalyticsManager.AnalyticsEventName.Seg_retention_d180_passed);
            TopicsManager.GetInstance().SubscribeToTopic("age_d90");
        }
        else if (age > 90)
        {
            fireEventBasedOnRetentionRate(AnalyticsManager.AnalyticsEventName.Seg_retention_d90_passed);
            TopicsManager.GetInstance().SubscribeToTopic("age_d90");
        }
        else if (age > 75)
        {
            TopicsManager.GetInstance().SubscribeToTopic("age_d75");
        }
        else if (age > 60)
        {
            fireEventBasedOnRetentionRate(AnalyticsManager.AnalyticsEventName.Seg_retention_d60_passed);
            TopicsManager.GetInstance().SubscribeToTopic("age_d60");
        }
        else if (age > 45)
        {
            TopicsManager.GetInstance().SubscribeToTopic("age_d45");
        }
        else if (age > 30)
        {
            fireEventBasedOnRetentionRate(AnalyticsManager.AnalyticsEventName.Seg_retention_d30_passed);
            TopicsManager.GetInstance().SubscribeToTopic("age_d30");
        }
        else if (age > 21)
        {
            TopicsManager.GetInstance().SubscribeToTopic("age_d21");
        }
        else if (age >= 14)
        {
            fireEventBasedOnRetentionRate(AnalyticsManager.AnalyticsEventName.Seg_retention_d14_passed);
            TopicsManager.GetInstance().SubscribeToTopic("age_d14");
        }
        else if (age >= 7)
        {
            fireEventBasedOnRetentionRate(AnalyticsManager.AnalyticsEventName.Seg_retention_d7_passed);
            TopicsManager.GetInstance().SubscribeToTopic("age_d7");
        }
        else if (age >= 3)
        {
            fireEventBasedOnRetentionRate(AnalyticsManager.AnalyticsEventName.Seg_retention_d3_passed);
            TopicsManager.GetInstance().SubscribeToTopic("age_d3");
        }
        else if (age >= 1)
        {
            fireEventBasedOnRetentionRate(AnalyticsManager.AnalyticsEventName.Seg_retention_d1_passed);
            TopicsManager.GetInstance().SubscribeToTopic("age_d1");
        }
        else
        {
            TopicsManager.GetInstance().SubscribeToTopic("age_d0");
        }

        // Sessions per day of age, where Max(age, 1) avoids division by zero on day 0. Example: 12
        // sessions at age 4 gives 3, which is above 2.5, so high frequency. Example: 5 sessions on
        // day 0 gives 5, which is not above 5, so also high frequency.
        TopicsManager.GetInstance().UnsubscribeToTopic(new string[] { "session_low_frequency_players", "session_medium_frequency_players", "session_high_frequency_players", "session_extreme_frequency_players" });
        var sessionRate = (float)ServerDataHandler.gameSession / (float)Mathf.Max(age, 1);
        if (sessionRate > 5)
        {
            TopicsManager.GetInstance().SubscribeToTopic("session_extreme_frequency_players");
        }
        else if (sessionRate > 2.5f)
        {
            TopicsManager.GetInstance().SubscribeToTopic("session_high_frequency_players");
        }
        else if ((sessionRate > 1f))
        {
            TopicsManager.GetInstance().SubscribeToTopic("session_medium_frequency_players");
        }
        else
        {
            TopicsManager.GetInstance().SubscribeToTopic("session_low_frequency_players");
        }
    }

    /// <summary>
    /// Sends each retention event at most once per device. The PlayerPrefs key built from the event
    /// name is written before sending, and once the key exists every later call returns early,
    /// including on later launches.
    /// </summary>
    private void fireEventBasedOnRetentionRate(AnalyticsManager.AnalyticsEventName eventName)
    {
        if (PlayerPrefs.HasKey("RetentionEvent_" + eventName))
            return;

        PlayerPrefs.SetString("RetentionEvent_" + eventName, "fired");
        AnalyticsManager.instance.SendAnalyticsEvent(eventName);
    }

    /// <summary>
    /// Converts the pixel size to inches using the reported dpi and returns the diagonal. Example:
    /// 1080 by 2340 pixels at 400 dpi gives 2.7 by 5.85 inches and a diagonal of about 6.44, which
    /// is under the 6.5 cut-off Start uses for tablets. If dpi is reported as 0, the float
    /// divisions give infinity, so the result exceeds any cut-off.
    /// </summary>
    public static float DeviceDiagonalSizeInInches()
    {
        float screenWidth = Screen.width / Screen.dpi;
        float screenHeight = Screen.height / Screen.dpi;
        float diagonalInches = Mathf.Sqrt(Mathf.Pow(screenWidth, 2) + Mathf.Pow(screenHeight, 2));

        return diagonalInches;
    }

    /// <summary>
    /// Change canvas scale factor to match width or height depending on resolution
    /// </summary>
    /// <param name="c">CanvasScaler object to change match factor</param>
    public static void ChangeCanvasScale(CanvasScaler c)
    {
        // Compares aspect ratios as text. Each reference ratio is formatted with the current
        // culture and cut to four characters when it is longer than three, so 2.0 stays "2" and
        // 2.16666675 becomes "2.16". The actual width-to-height ratio is formatted the same way,
        // so the decimal separators agree, and a substring test decides the match. Example: 2160
        // by 1080 gives "2", which matches, so matchWidthOrHeight becomes 0.35. Ratios that do not
        // match leave the scaler unchanged.
        float fHeight = Screen.height;
        float fWidth = Screen.width;
        string sizestr79 = ((2.0f).ToString());
        string sizestr819 = ((2.16666675f).ToString());
        if (sizestr79.Length > 3)
        {
            sizestr79 = sizestr79.Substring(0, 4);
        }
        if (sizestr819.Length > 3)
        {
            sizestr819 = sizestr819.Substring(0, 4);
        }
        string sizeratio = (0 + (fWidth / fHeight)).ToString();
        if (sizeratio.Contains(sizestr79) || sizeratio.Contains(sizestr819))
        {
            c.matchWidthOrHeight = 0.35f;
        }
    }

    void Start()
    {
        Global.canShowPitchingSystem = true;

        // Runs once per process. It counts the session, saves properties, then adds
        // CurrentSessionTime to the lifetime total before zeroing it. OnApplicationQuit sets
        // CurrentSessionTime to the elapsed real time of the session.
        if (firstRun)
        {
            firstRun = false;

            Global.SessionCount++;
            PBManager.instance.SavePropertiesData(true);
            Global.LifeTimeSessionTime += Global.CurrentSessionTime;
            Global.CurrentSessionTime = 0;
            if (!string.IsNullOrEmpty(Global.FirstLaunchDate))
            {
                PropertiesManager.GetInstance().SetPlayerTotalSessions(Global.SessionCount);
                // Days since first launch by server time, with a minimum of 1 so the frequency
                // division never divides by zero. Example: 10 sessions over 4 days gives a session
                // frequency of 2.5. A first-launch date later than the server clock also counts as
                // day 1.
                DateTime firstLaunchDateTime = Convert.ToDateTime(Global.FirstLaunchDate, CultureInfo.InvariantCulture);
                int firstLaunchDay = (SessionHandler.instance.CurrentTimeFromServer - firstLaunchDateTime).Days;
                firstLaunchDay = (firstLaunchDay <= 0) ? 1 : firstLaunchDay;
                PropertiesManager.GetInstance().SetPlayerMaxAge(firstLaunchDay);
                PropertiesManager.GetInstance().SetPlayerSessionFrequency((float)Global.SessionCount / firstLaunchDay);
            }
            if (AnalyticsManager.instance)
            {
                AnalyticsManager.instance.SendSwrveUserProperties(SwrveUserProperties.total_sessions, Global.SessionCount.ToString());
                AnalyticsManager.instance.SetAllSwrveUserProperties();
            }
        }

        if (missionButtonInChallengeMode != null)
        {
            missionButtonInChallengeMode.SetActive(false);
        }
        if (missionButton != null)
        {
            missionButton.SetActive(false);
        }

        // First launch only: tags the device as a tablet, a phone or unknown. An Android handheld
        // with a diagonal over 6.5 inches counts as a tablet, and other handhelds count as phones.
        // seg_container entries 12, 13 and 14 each guard one of these events so it is sent at most
        // once.
        if (Global.IsFirstLaunch)
        {
            Global.IsFirstLaunch = false;
            Global.isFreshUser = true;
            Global.ftue_temp_container[0] = false;
            switch (SystemInfo.deviceType)
            {
                case DeviceType.Handheld:
                    {
                        if (Application.platform == RuntimePlatform.Android && DeviceDiagonalSizeInInches() > 6.5f)
                        {
                            Global.isTablet = true;
                            if (Global.seg_container[12] == false)
                            {
                                Global.seg_container[12] = true;
                                Global.seg_temp_container[12] = true;
                                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_deviceType_tablet);
                                TiltingPoint.TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_deviceType_tablet.ToString(), null, true);
                            }
                        }
                        else
                        {
                            Global.isTablet = false;
                            if (Global.seg_container[13] == false)
                            {
                                Global.seg_container[13] = true;
                                Global.seg_temp_container[13] = true;
                                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_deviceType_phone);
                                TiltingPoint.TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_deviceType_phone.ToString(), null, true);
                            }
                        }
                        break;
                    }

                // Console and desktop fall through to the unknown case and send its event.
                case DeviceType.Console:
                case DeviceType.Desktop:

                case DeviceType.Unknown:
                    {
                        if (Global.seg_container[14] == false)
                        {
                            Global.seg_container[14] = true;
                            Global.seg_temp_container[14] = true;
                            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_deviceType_unknown);
                            TiltingPoint.TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_deviceType_unknown.ToString(), null, true);
                        }
                        break;
                    }
            }
            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.ftue_l1_app_start);
        }

        // timeScale persists across scene loads, so it is forced back to 1 here so that a scale
        // left over from an earlier pause does not carry into this scene.
        Input.multiTouchEnabled = false;
        Time.timeScale = 1.0f;

        // The machine starts with states[0] as its current object but a null ID, so the first
        // changeState below calls OnExit on states[0].
        currentStateID = StateID.NullStateID;
        currentState = states[0];

        // The first matching flag wins: gameplay first, then each one-shot load flag, which is
        // cleared before use so it applies to this load only. Each non-gameplay load shows closed
        // clouds and opens them half a second later through OpenCloud. The level-reset flag opens
        // the clouds without changing state, leaving states[0] current with the null ID. With no
        // flag set, the main menu is entered.
        if (Global.isGamePlayState)
        {
            // After a cloud transition the closed clouds stay up over the loading truck. The
            // seasonal truck sprite is used only when the player took part in the seasonal event
            // and cityID is 1.
            if (isBackDisabled)
            {
                if (SeasonalEventManager.EventParticipated && Global.cityID == 1)
                {
                    loadingTruckImage.sprite = SeasonaltruckImages;
                }
                else
                {
                    loadingTruckImage.sprite = truckImages;
                }
                cloudObject.transform.parent.gameObject.SetActive(true);
                cloudObject.SetActive(true);
                closedCloudObject.SetActive(true);
            }
            // Demo level: sets coins, gems and experience to a fresh level-1 start, clears the
            // pasta and coffee onboarding flags, and selects city 0, level 0 with onboarding
            // marked as playing.
            if (ServerDataHandler.OpenDemoLevel)
            {
                GameManager.TC = 0;
                GameManager.TG = 0;
                PlayerExperience.PX = 0;
                PlayerExperience.PL = 1;
                cloudObject.SetActive(true);
                cloudObject.transform.parent.gameObject.SetActive(true);
                closedCloudObject.SetActive(true);
                CitySelectionState.isPlayButtonClicked = true;
                Global.isPastaOnBoardingDone = false;
                Global.isCoffeeOnBoardingDone = false;
                Global.cityID = 0;
                GetComponent<LevelSelection>().SelectLevel(0);
                OnBoarding.instance.onBoardingPlaying = true;
            }

            changeState(StateID.InGameState, false);

            // Turns loadDelay into the real time that has passed since the timestamp it held, read
            // against realtimeSinceStartup.
            Global.loadDelay = Time.realtimeSinceStartup - Global.loadDelay;
        }
        else if (Global.loadInteriorUpgradeScreen)
        {
            Global.loadInteriorUpgradeScreen = false;
            cloudObject.transform.parent.gameObject.SetActive(true);
            cloudObject.SetActive(true);
            closedCloudObject.SetActive(true);
            changeState(StateID.UpgradeMenuState, false);
            Invoke("OpenCloud", 0.5f);
        }
        else if (Global.loadExteriorUpgradeScreen)
        {
            Global.loadExteriorUpgradeScreen = false;
            cloudObject.transform.parent.gameObject.SetActive(true);
            cloudObject.SetActive(true);
            closedCloudObject.SetActive(true);
            changeState(StateID.ExteriorUpgradeState, false);
            Invoke("OpenCloud", 0.5f);
        }
        else if (Global.loadLevelSelectionScreen)
        {
            Global.loadLevelSelectionScreen = false;
            cloudObject.transform.parent.gameObject.SetActive(true);
            cloudObject.SetActive(true);
            closedCloudObject.SetActive(true);
            changeState(StateID.LevelSelectionState, false);
            Invoke("OpenCloud", 0.5f);
        }
        else if (Global.loadCitySelectionState)
        {
            Global.loadCitySelectionState = false;
            cloudObject.transform.parent.gameObject.SetActive(true);
            cloudObject.SetActive(true);
            closedCloudObject.SetActive(true);
            changeState(StateID.CitySelectionState, false);
            Invoke("OpenCloud", 0.5f);
        }
        else if (Global.loadCitySelectionStateFromIngame)
        {
            Global.loadCitySelectionStateFromIngame = false;
            cloudObject.transform.parent.gameObject.SetActive(true);
            cloudObject.SetActive(true);
            closedCloudObject.SetActive(true);
            changeState(StateID.CitySelectionState, false);
            Invoke("OpenCloud", 0.5f);
        }
        else if (Global.loadLevelResetScreen)
        {
            Global.loadLevelResetScreen = false;
            cloudObject.transform.parent.gameObject.SetActive(true);
            cloudObject.SetActive(true);
            closedCloudObject.SetActive(true);
            Invoke("OpenCloud", 0.5f);
        }
        else
        {
            changeState(StateID.MainMenuState, false);
        }

        SoundCheck();
        PlayerExperience.CalculatePlayerExperience();
        PlayerExperience.SetHUDValue();

        // Once per process, works out the launch source. A negative notification ID means a normal
        // launch. The ID is then shifted down by 30 for each language index before it is stored.
        // Example: ID 35 with language index 1 becomes 5, giving source Notification and type "5".
        // Example: ID -1 stays a Launcher start and is stored as "-31" with language index 1.
        if (!isAppLaunchCalled)
        {
            isAppLaunchCalled = true;
            string notificationType = "null";
            bool isLaunched = true;
            int notiID = AndroidNative.instance.GetNotificationID();

            if (notiID < 0)
            {
                isLaunched = true;
            }
            else
            {
                isLaunched = false;
            }
            notiID -= (int)SettingScript.languageSelected * 30;
            notificationType = notiID.ToString();
            if (notificationType != "-1" && notificationType != "null" && isLaunched == false)
            {
                Global.launchSource = "Notification";
            }
            else
            {
                Global.launchSource = "Launcher";
            }
            Global.notificationType = notificationType;
            // TPDeviceInfo.Gaid fills guID only while guID still holds the text "null".
            if (Global.guID.Equals("null"))
            {
                Global.guID = TiltingPoint.TPDeviceInfo.Gaid;
            }
            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.app_launch);
        }

        // Assigns the quest experiment bucket once per process. Low-payout players get variant_g,
        // other activated players get variant_d, and players for whom the quest system is off get
        // control_group.
        if (!isRandomNoSetForQuest)
        {
            if (Global.shouldActivateQuestForPlayer)
            {
                if (Global.isLowPayoutQuestBucket)
                {
                    Global.experimentID = "quest_system_exp_1";
                    Global.bucketID = "variant_g";
                }
                else
                {
                    Global.experimentID = "quest_system_exp_1";
                    Global.bucketID = "variant_d";
                }
            }
            else
            {
                Global.experimentID = "quest_system_exp_1";
                Global.bucketID = "control_group";
            }
            isRandomNoSetForQuest = true;
        }
    }

    /// <summary>
    /// Target of the delayed Invoke calls in Start. Index 2 plays the plain open animation.
    /// </summary>
    void OpenCloud()
    {
        CloudStateTransition(2);
    }

    /// <summary>
    /// Applies the saved music and effects toggles to the audio sources and to the settings on/off
    /// icons. The global listener is unpaused only when at least one of the two is on. With both
    /// off, it keeps whatever pause state it already had.
    /// </summary>
    public void SoundCheck()
    {
        bool muted = false;
        if (Global.isBGMusicOn)
        {
            AudioListener.pause = false;
            SoundManager.instance.bgMusicSource.mute = muted;
            instance.GetComponent<SettingScript>().bgMusicOn.SetActive(true);
            instance.GetComponent<SettingScript>().bgMusicOff.SetActive(false);
        }
        else
        {
            SoundManager.instance.bgMusicSource.mute = true;
            instance.GetComponent<SettingScript>().bgMusicOn.SetActive(false);
            instance.GetComponent<SettingScript>().bgMusicOff.SetActive(true);
        }
        if (Global.isSfxOn)
        {
            AudioListener.pause = false;
            SoundManager.instance.sfxSource.mute = muted;
            instance.GetComponent<SettingScript>().sfxOn.SetActive(true);
            instance.GetComponent<SettingScript>().sfxOff.SetActive(false);
        }
        else
        {
            SoundManager.instance.sfxSource.mute = true;
            instance.GetComponent<SettingScript>().sfxOn.SetActive(false);
            instance.GetComponent<SettingScript>().sfxOff.SetActive(true);
        }
    }

    /// <summary>
    /// The expression reduces to being reachable via the local network or via carrier data. It
    /// reflects only the route the device reports, not whether a server answers; CheckInternetSpeed
    /// tests that.
    /// </summary>
    public static bool CheckInternetConnection()
    {
        return !(Application.internetReachability == NetworkReachability.NotReachable ||
                !(Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork ||
                    Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork));
    }

    /// <summary>
    /// Players marked online are judged by reachability alone. Players marked offline get a test
    /// request with a one-second timeout, and the method returns true only if that request
    /// completes without an HTTP or network error.
    /// </summary>
    public static bool HasConnection()
    {
        if (!isOnlinePlayer)
        {
            var www = new UnityEngine.Networking.UnityWebRequest("https://gameservices.example/services/index.php")
            {
                timeout = 1
            };
            www.SendWebRequest();
            while (!www.isDone && !www.isHttpError && !www.isNetworkError)
            {
            }
            if (www != null)
            {
                if (www.isHttpError || www.isNetworkError)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        else
            return CheckInternetConnection();

        return false;
    }

    /// <summary>
    /// Clears the checked flag first, so the focus and fetch coroutines wait until this
    /// five-second-timeout request ends. isOnlinePlayer becomes false only when a route is reported
    /// but the request fails. With no route it is set to true, and CheckInternetConnection then
    /// reports offline on its own.
    /// </summary>
    public static IEnumerator CheckInternetSpeed()
    {
        AgreementChecker.isInternetConnectionChecked = false;
        var www = new UnityEngine.Networking.UnityWebRequest("https://gameservices.example/services/index.php")
        {
            timeout = 5
        };
        yield return www.SendWebRequest();
        AgreementChecker.isInternetConnectionChecked = true;
        if (www != null && CheckInternetConnection())
        {
            if (www.isHttpError || www.isNetworkError)
            {
                isOnlinePlayer = false;
            }
            else
            {
                isOnlinePlayer = true;
            }
        }
        else
        {
            isOnlinePlayer = true;
        }
    }

    /// <summary>
    /// The first state added also becomes current. A later state whose ID is already present is
    /// rejected with an error log, which keeps IDs unique so changeState finds a single match.
    /// </summary>
    public void AddState(MenuState s)
    {
        if (states.Count == 0)
        {
            states.Add(s);
            currentState = s;
            currentStateID = s.ID;
            return;
        }

        foreach (MenuState state in states)
        {
            if (state.ID == s.ID)
            {
                Debug.LogError("FSM ERROR: Impossible to add state " + s.ID + " because state has already been added");
                return;
            }
        }
        states.Add(s);
    }

    /// <summary>
    /// NullStateID is ignored. The return right after Remove leaves the loop before the list is
    /// enumerated again, which would throw once the list has been modified.
    /// </summary>
    public void DeleteState(StateID id)
    {
        if (id == StateID.NullStateID)
        {
            return;
        }

        // Search the List and delete the state if it's inside it
        foreach (MenuState state in states)
        {
            if (state.ID == id)
            {
                states.Remove(state);
                return;
            }
        }
    }

    /// <summary>
    /// Records a screen name for the target in invokedFromState; IDs not listed keep the previous
    /// value. The transition happens only if a state with that ID is in the list. Otherwise the
    /// current state stays, and only the ad status and reward label positions below are refreshed.
    /// </summary>
    public void changeState(StateID id, bool fromback = false)
    {
        switch (id)
        {
            case StateID.AchievementState:
                Global.invokedFromState = "AchievementScreen";
                break;
            case StateID.CareerState:
                Global.invokedFromState = "CareerScreen";
                break;
            case StateID.CitySelectionState:
                Global.invokedFromState = "CitySelectionScreen";
                break;
            case StateID.ExteriorUpgradeState:
                Global.invokedFromState = "ExteriorUpgradeScreen";
                break;
            case StateID.InGameState:
                Global.invokedFromState = "GamePlayScreen";
                break;
            case StateID.LevelResultState:
                Global.invokedFromState = "GameOverScreen";
                break;
            case StateID.LevelSelectionState:
                Global.invokedFromState = "LevelSelectionScreen";
                break;
            case StateID.PauseMenuState:
                Global.invokedFromState = "PauseMenuScreen";
                break;
            case StateID.SlotMachineState:
                Global.invokedFromState = "SlotMachineScreen";
                break;
            case StateID.UpgradeMenuState:
                Global.invokedFromState = "KitchenUpgradeScreen";
                break;
        }

        // Consistency check
        foreach (MenuState state in states)
        {
            if (state.ID == id)
            {
                // Do the Exit action from the current state
                if (currentState != null)
                {
                    // On leaving any state, an open starter pack is closed. When the target is the
                    // store, an open Chinese offer pop-up is closed as well.
                    currentState.OnExit();
                    {
                        if (starterPack.activeSelf == true)
                        {
                            DisableStarterPack();
                        }
                        if (state.ID == StateID.StoreMenuState && ChineseNewYearEvent.instance.chineseOfferPopUp.activeSelf == true)
                        {
                            ChineseNewYearEvent.instance.DisableChineseOfferPopUp(false);
                        }
                    }
                    // Unless a reset asked to skip saving, the global key -1 and the current city
                    // are queued for a cloud push, each at most once.
                    if (!Global.skipSaveWhenReset)
                    {
                        if (!Global.listOfKeysToBePushedtoCloud.Contains(-1))
                        {
                            Global.listOfKeysToBePushedtoCloud.Add(-1);
                        }
                        if (!Global.listOfKeysToBePushedtoCloud.Contains(Global.cityID))
                        {
                            Global.listOfKeysToBePushedtoCloud.Add(Global.cityID);
                        }
                    }
                }

                if (fromback)
                {
                    state.backID = currentState.ID;
                }

                // Change the FSM to the new state
                currentState = state;
                currentStateID = state.ID;

                // Do the Enter action of the new State
                currentState.OnEnter();

                break;
            }
        }
        // Refreshed on every call, including calls where no state matched.
        AdManager.instance.cappTVAdState = AdManager.instance.CheckAdStatus(AdPlacement.Capped_TV);

        // Re-places the next-reward labels and icons for the selected language on every
        // transition. Only x differs between the two layouts; y stays at -17.2 for the texts and
        // -16.5 for the icons.
        if (Global.oldLanguageSelected == "Arabic")
        { 
            instance.nextRewardTextPosition.transform.localPosition = new Vector3(nextRewardTextPosArabic, -17.2f, 0f);
            instance.nextRewardCoinTextPosition.transform.localPosition = new Vector3(nextRewardCoinTextPosArabic, -17.2f, 0f);
            instance.nextRewardGemTextPosition.transform.localPosition = new Vector3(nextRewardGemTextPosArabic, -17.2f, 0f);
            instance.nextRewardGemPosition.transform.localPosition = new Vector3(nextRewardGemPosArabic, -16.5f, 0f);
            instance.nextRewardCoinPosition.transform.localPosition = new Vector3(nextRewardCoinPosArabic, -16.5f, 0f);
        }
        else
        {
            instance.nextRewardTextPosition.transform.localPosition = new Vector3(nextRewardTextPos, -17.2f, 0f);
            instance.nextRewardCoinTextPosition.transform.localPosition = new Vector3(nextRewardCoinTextPos, -17.2f, 0f);
            instance.nextRewardGemTextPosition.transform.localPosition = new Vector3(nextRewardGemTextPos, -17.2f, 0f);
            instance.nextRewardGemPosition.transform.localPosition = new Vector3(nextRewardGemPos, -16.5f, 0f);
            instance.nextRewardCoinPosition.transform.localPosition = new Vector3(nextRewardCoinPos, -16.5f, 0f);
        }
    }

    /// <summary>
    /// Back input goes to the current state's OnBack, and is ignored while SwrveManager's
    /// colliderObjectForIAM is set.
    /// </summary>
    public void onBackClicked()
    {
        if (!SwrveManager.GetInstance().colliderObjectForIAM)
        {
            currentState.OnBack();
        }
    }

    // methods
    void Update()
    {
        // Broadcasts the per-frame event; the null check skips the call when nothing is
        // subscribed.
        if (OnUpdate != null)
        {
            OnUpdate();
        }

        // doUpdate is a one-shot request. It is cleared before the progress-bar coroutine starts,
        // so each request runs the coroutine once.
        if (PlayerExperience.doUpdate)
        {
            PlayerExperience.doUpdate = false;
            StartCoroutine(PlayerExperience.PlayerXPProgressBar());
        }
        // While a level-up is pending on the pause screen, the level-up canvas is looked up by
        // name every frame and given sorting order 76.
        if (Global.isPlayerLevelUp && instance.CurrentStateID == StateID.PauseMenuState)
        {
            levelUpPopUp = GameObject.Find("Canvas_LevelUp");
            if (levelUpPopUp)
            {
                levelUpPopUp.GetComponent<Canvas>().sortingOrder = 76;
            }
        }
    }

    GameObject levelUpPopUp;

    /// <summary>
    /// Forces a garbage collection first. Index 0 resets the animator with Rebind and closes the
    /// clouds. Index 1 hides the static closed clouds and plays the zoom-open animation. Index 2
    /// does the same with the plain open animation. Every call, including one with an index that
    /// matches no case, sets isBackDisabled.
    /// </summary>
    public void CloudStateTransition(int stateIndex)
    {
        GC.Collect();
        switch (stateIndex)
        {
            case 0:
                {
                    cloudAnimator.Rebind();
                    cloudObject.transform.parent.gameObject.SetActive(true);
                    cloudObject.SetActive(true);
                    cloudAnimator.SetTrigger("CloudClose");
                    SoundManager.instance.PlaySFX(SoundState.SFX_CLOUD_WOOSH);
                    break;
                }
            case 1:
                {
                    closedCloudObject.SetActive(false);
                    cloudAnimator.SetTrigger("CloudZoomOpen");
                    SoundManager.instance.PlaySFX(SoundState.SFX_CLOUD_WOOSH);
                    break;
                }
            case 2:
                {
                    closedCloudObject.SetActive(false);
                    cloudAnimator.SetTrigger("CloudOpen");
                    SoundManager.instance.PlaySFX(SoundState.SFX_CLOUD_WOOSH);
                    break;
                }
        }
        isBackDisabled = true;
    }

    public void StartStateTransition()
    {
        StartCoroutine(StateTransitionInProgress());
    }

    /// <summary>
    /// Stops sounds, waits one second, then loads the scene that fits the current state. From level
    /// selection during gameplay, it waits for the music volume to reach 0 when music is on, hides
    /// the level-select UI, and loads "City" plus cityID + 1, so city 0 opens City1. From level
    /// selection outside gameplay, it raises only the city-selection load flag and reloads
    /// MainMenu, where Start reads that flag. The result and pause states go straight to MainMenu.
    /// </summary>
    IEnumerator StateTransitionInProgress()
    {
        SoundManager.instance.RemoveAllSFXFromList();
        SoundManager.instance.StopBGSound();
        yield return new WaitForSeconds(1f);
        if (CurrentStateID == StateID.CitySelectionState)
        {
            CitySelectionState.instance.LoadNextScene(Global.cityID);
        }
        else if (CurrentStateID == StateID.LevelSelectionState)
        {
            if (Global.isGamePlayState)
            {
                if (Global.isBGMusicOn)
                {
                    yield return new WaitUntil(() => SoundManager.instance.bgMusicSource.volume <= 0f);
                }
                GetComponent<LevelSelection>().menuHUD.transform.parent.gameObject.SetActive(false);
                GetComponent<LevelSelection>().menuHUD.SetActive(false);
                GetComponent<LevelSelection>().levelSelectScreen.transform.parent.gameObject.SetActive(false);
                GetComponent<LevelSelection>().levelSelectScreen.SetActive(false);
                GetComponent<LevelSelection>().levelSelectChallangeScreen.transform.parent.gameObject.SetActive(false);
                GetComponent<LevelSelection>().levelSelectChallangeScreen.SetActive(false);
                Global.previousSceneName = string.Empty;
                SceneManager.LoadScene("City" + (Global.cityID + 1));
            }
            else
            {
                Global.loadCitySelectionState = true;
                Global.loadLevelSelectionScreen = false;
                Global.loadExteriorUpgradeScreen = false;
                Global.loadInteriorUpgradeScreen = false;

                Global.previousSceneName = string.Empty;
                SceneManager.LoadScene("MainMenu");
            }
        }
        else if (CurrentStateID == StateID.LevelResultState || CurrentStateID == StateID.PauseMenuState)
        {
            SceneManager.LoadScene("MainMenu");
        }
    }

    // PAUSE GAME IF USER PUSH THE HOME BUTTON
    protected internal void OnApplicationFocus(bool isFocused)
    {
        // Losing focus during play pauses the game only when there is no background overlay, the
        // level is interruptable and is not the demo level, and neither the boost pop-up nor the
        // mini store is open. Audio is paused whenever focus is lost.
        if (!isFocused)
        {
            if (CurrentStateID == StateID.InGameState && !instance.GetComponent<InGameState>().bgOverlay.activeSelf)
            {
                if (GameManager.instance.isInterruptable && !ServerDataHandler.OpenDemoLevel)
                {
                    if (BoostUIHandler.instance != null
                        && !BoostUIHandler.instance.BoostPopUp.activeSelf
                        && !miniStoreOuterBG.activeSelf)
                    {
                        instance.GetComponent<InGameState>().OnClickPauseButton();
                    }
                }
            }

            AudioListener.pause = true;
        }
        else
        {
            // check speed
            if (SpeedCheckCoroutine != null)
            {
                StopCoroutine(SpeedCheckCoroutine);
            }
            SpeedCheckCoroutine = StartCoroutine(CheckInternetSpeed());

            // Regaining focus restarts both the speed check and its follow-up. Stopping the
            // previous coroutines first keeps one of each running, and the follow-up waits for the
            // new check to set its flag.
            if (coroutine != null)
            {
                StopCoroutine(coroutine);
            }
            coroutine = StartCoroutine(ApplicationFocusAfterInternetCheck());
        }
    }


    /// <summary>
    /// Waits one real second, unaffected by timeScale, then waits for the speed check to finish.
    /// Music then resumes by state: main music outside the slot machine and pause screens, sea
    /// ambience or party sound in the slot machine depending on the cooldown, and gameplay music on
    /// the pause screen only when cityID is 14.
    /// </summary>
    IEnumerator ApplicationFocusAfterInternetCheck()
    {
        yield return new WaitForSecondsRealtime(1f);
        yield return new WaitUntil(() => ( AgreementChecker.isInternetConnectionChecked == true ));
        if (CurrentStateID != StateID.SlotMachineState && CurrentStateID != StateID.PauseMenuState)
        {
            SoundManager.instance.PlayBGSound(SoundState.BG_MUSIC_MAIN);
        }
        else if (CurrentStateID == StateID.SlotMachineState)
        {
            if (CoinToGemConverter.IsCoolDownPeriodOn)
            {
                SoundManager.instance.PlayBGSound(SoundState.PARTY_BUS_SEA_AMBIENCE);
            }
            else
            {
                SoundManager.instance.PlayBGSound(SoundState.BG_PARTY_SOUND);
            }
        }
        else if (CurrentStateID == StateID.PauseMenuState)
        {
            if (Global.cityID == 14)
            {
                SoundManager.instance.PlayBGSound(SoundState.BG_MUSIC_GAMEPLAY);
            }
        }

        // Online path: requests server time if no request is running, restarts the seasonal event,
        // and re-shows offer buttons. On the city screen, it also checks the pitch offer and the
        // challenge triggers.
        if (CheckInternetConnection() && isOnlinePlayer)
        {
            if (!SessionHandler.isRunning)
            {
                StartCoroutine(SessionHandler.instance.GetServerTime());
            }
            if (SeasonalEventManager.instance != null)
            {
                SeasonalEventManager.instance.Start();
            }

            if (SwrveManager.GetInstance().starterPackType == StarterPackType.var_old_starter_pack)
            {
                if (SessionHandler.instance.IsOfferAvailable())
                {
                    if (CurrentStateID.Equals(StateID.CitySelectionState))
                    {
                        GetComponent<CitySelectionState>().EnableOfferButton();
                    }
                    if (CurrentStateID.Equals(StateID.LevelSelectionState))
                    {
                        GetComponent<LevelSelection>().EnableOfferButton();
                    }
                }
            }
            if (CurrentStateID == StateID.CitySelectionState && PitchSystem.IsOfferAvailable == false)
            {
                PitchSystem.instance.CheckOfferPackTriggerCondition();
            }
            // A cityIDForEnableChallenge of -1 means no city is pending. Otherwise the trigger
            // runs only if that city's challenge is not yet enabled.
            if (Global.cityIDForEnableChallenge != -1 && CurrentStateID == StateID.CitySelectionState)
            {
                if (Global.cityIDForEnableChallenge != -1 && !Global.isChallengeEnabled[Global.cityIDForEnableChallenge])
                {
                    CitySelectionState.instance.CheckChallengeTrigger();
                    CitySelectionState.instance.settingChallengeUI();
                }
            }
            AdManager.instance.cappTVAdState = AdManager.instance.CheckAdStatus(AdPlacement.Capped_TV);
        }
        else
        {
            // Offline path: cached offer stack entries are destroyed and the list is emptied
            // before the offer button is re-enabled, and the capped ad button is hidden. An open
            // IAP loading screen is replaced by the server-issue pop-up, with its operation timer
            // stopped.
            if (SwrveManager.GetInstance().starterPackType == StarterPackType.var_old_starter_pack)
            {
                if (SessionHandler.instance.IsOfferAvailable())
                {
                    for (int i = 0; i < InAppPurchaseScript.instance.iAPMenuUIElements.offerStackList.Count; i++)
                    {
                        Destroy(InAppPurchaseScript.instance.iAPMenuUIElements.offerStackList[i].gameObject);
                    }
                    InAppPurchaseScript.instance.iAPMenuUIElements.offerStackList.Clear();
                    if (CurrentStateID.Equals(StateID.CitySelectionState))
                    {
                        GetComponent<CitySelectionState>().EnableOfferButton();
                    }
                    if (CurrentStateID.Equals(StateID.LevelSelectionState))
                    {
                        GetComponent<LevelSelection>().EnableOfferButton();
                    }
                }
            }
            if (AdManager.instance.cappedTVObjects.adEnabledButtton != null)
            {
                AdManager.instance.cappedTVObjects.adEnabledButtton.transform.parent.gameObject.SetActive(false);
            }
            if (InAppPurchaseScript.instance.thanksGivingEvent.loadingScreen.activeSelf)
            {
                InAppPurchaseScript.instance.isOperationTimerStart = false;
                InAppPurchaseScript.instance.thanksGivingEvent.loadingScreen.SetActive(false);
                MainMenuState.instance.ShowIAPServerIssuePopUp();
            }
        }

        // Initialises the Facebook SDK if needed. When it is already initialised, it reports app
        // activation and checks the liked pop-up instead.
        if (InitPlugins.instance.initFB)
        {
            if (!FB.IsInitialized)
            {
                FB.Init(FacebookManager.instance.OnInitComplete, FacebookManager.instance.OnHideUnity, null);
            }
            else
            {
                FB.ActivateApp();
                FacebookManager.instance.CheckFacebookLikedPopup();
            }
        }
        instance.GetComponent<StoreMenuState>().CheckTwitterFollowed();
        // Audio stays paused while downloadCounter is above zero.
        if (Game.downloadCounter <= 0)
        {
            AudioListener.pause = false;
        }
        AdManager.instance.cappTVAdState = AdManager.instance.CheckAdStatus(AdPlacement.Capped_TV);
        // Rechecks ad availability for the placement the current screen uses. On the exterior
        // upgrade screen this happens only when an item is selected (not -1) and its upgrade has
        // started.
        if (CurrentStateID == StateID.StoreMenuState)
        {
            AdManager.instance.CheckAdStatus(AdPlacement.Free_Coins);
        }
        else if (CurrentStateID == StateID.SlotMachineState)
        {
            AdManager.instance.CheckAdStatus(AdPlacement.Free_Spin);
        }
        else if (CurrentStateID == StateID.LevelResultState)
        {
            if (AdManager.instance.isAdShownOnResultScreen)
                AdManager.instance.CheckAdStatus(AdPlacement.Level_Earning_Booster);
        }
        else if (CurrentStateID == StateID.ExteriorUpgradeState)
        {
            if (AdManager.itemSelectedForExterior != -1)
            {
                InteriorUpgrade interior = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[AdManager.itemSelectedForExterior];
                if (interior.isUpgradeStarted)
                {
                    AdManager.instance.CheckAdStatus(AdPlacement.Exterior_Upgrade_Speedup);
                }
            }
        }
    }

    /// <summary>
    /// Cancels any running fetch and clears the running flag. With isRunCoroutine false it only
    /// cancels; otherwise it starts a fresh fetch, whose handle replaces the old one so only one
    /// fetch runs.
    /// </summary>
    public void StartFetchingData(bool fromFBLogout, int id, bool isRunCoroutine = true)
    {
        if (coroutineToFetechData != null)
        {
            StopCoroutine(coroutineToFetechData);
        }
        isDataFetchCoroutineRunning = false;
        if (isRunCoroutine == true)
        {
            coroutineToFetechData = StartCoroutine(FetchCloudDataInternetStateSwitch(fromFBLogout, id));
        }
    }

    /// <summary>
    /// True from the start of a fetch until the next StartFetchingData or Awake resets it.
    /// </summary>
    public static bool isDataFetchCoroutineRunning = false;
    /// <summary>
    /// Stored just before app data is requested, so OnClickApply can choose between the logout path
    /// and the normal path.
    /// </summary>
    public static bool fetchDataCalledFromFBLogout = false;
    private Coroutine coroutineToFetechData;

    /// <summary>
    /// Waits in order: for a finished speed check, then for a connection judged online, then until
    /// cloud data is not marked as fetched. The logout path requests data for the logged-in
    /// Facebook user after one second with the loading screen up. The normal path also waits for
    /// the city or level selection screen with settings closed. Because those waits can be long, it
    /// checks the flag again, then fetches as the Facebook user or as a guest keyed by device ID.
    /// </summary>
    private IEnumerator FetchCloudDataInternetStateSwitch(bool fromFBLogout, int id)
    {
        isDataFetchCoroutineRunning = true;
        yield return new WaitUntil(() => (AgreementChecker.isInternetConnectionChecked == true));
        yield return new WaitUntil(() => (CheckInternetConnection() && isOnlinePlayer));
        yield return new WaitUntil(() => (Global.isDataFetchedFromCloud == false));
        if (!Global.isDataFetchedFromCloud)
        {
            if (fromFBLogout)
            {
                StopCoroutine("FetchCloudDataInternetStateSwitch");
                if (!Global.isDataFetchedFromCloud)
                {
                    if (FB.IsLoggedIn && FacebookManager.userId != "null")
                    {
                        FacebookManager.userId = AccessToken.CurrentAccessToken.UserId;
                        PBManager.User = new PBUser("fb", FacebookManager.userId);
                    }
                    loadingScreen.SetActive(true);
                    yield return new WaitForSeconds(1);
                    fetchDataCalledFromFBLogout = fromFBLogout;
                    PBManager.instance.GetAppData();
                }
                else
                {
                    PBManager.instance.SaveDataToPBForcefully(AccessToken.CurrentAccessToken.UserId, "fb", 1);
                    FacebookManager.instance.ResetCoroutine();
                    FacebookManager.isDataFetchCoroutineFacebookRunning = true;
                    FacebookManager.instance.coroutine = StartCoroutine(FacebookManager.instance.LogoutAfterDelay());
                }
            }
            else
            {
                yield return new WaitUntil(() => (CurrentStateID == StateID.CitySelectionState || CurrentStateID == StateID.LevelSelectionState));
                yield return new WaitUntil(() => (GetComponent<SettingScript>().settingScreen.activeInHierarchy == false));
                if (!Global.isDataFetchedFromCloud)
                {
                    if (FB.IsLoggedIn)
                    {
                        FacebookManager.userId = AccessToken.CurrentAccessToken.UserId;
                        PBManager.User = new PBUser("fb", FacebookManager.userId);
                    }
                    else
                    {
                        PBManager.User = new PBUser("guest", PBManager.GetDeviceUniqueID());
                    }
                    loadingScreen.SetActive(true);
                    yield return new WaitForSeconds(0.5f);
                    fetchDataCalledFromFBLogout = fromFBLogout;
                    PBManager.instance.GetAppData();
                }
            }
        }
    }

    /// <summary>
    /// Stores the session's elapsed real time, which Start adds to the lifetime total on the next
    /// process's first run. Quitting during play or pause sends an abandoned-level event. It also
    /// sends a challenge attempt when the city's challenge is unlocked and enabled and play did not
    /// start from the city play button, or when a clicked seasonal event is running; otherwise it
    /// sends a regular level attempt.
    /// </summary>
    void OnApplicationQuit()
    {
        Global.CurrentSessionTime = Time.realtimeSinceStartup;
        if (instance.CurrentStateID == StateID.InGameState || instance.CurrentStateID == StateID.PauseMenuState)
        {
            if (Global.isChallangeUnlocked[Global.cityID] && Global.isChallengeEnabled[Global.cityID] && !CitySelectionState.isPlayButtonClicked)
            {
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.challenge_level_attempt);
            }
            else if (SeasonalEventManager.isSeasonalEventRunning && SeasonalEventManager.IsSeasonalEventClicked == 1)
            {
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.challenge_level_attempt);
            }
            else
            {
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.level_attempt);
            }

            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.swrve_Level_Abandoned);
        }
    }

    void OnApplicationPause(bool paused)
    {
        // Forwards the pause state to IronSource.Agent and silences audio. On resume, main music
        // restarts unless downloads are pending or the slot machine is open; in the slot machine,
        // ApplicationFocusAfterInternetCheck picks the music instead.
        IronSource.Agent.onApplicationPause(paused);
        if (paused)
        {
            AudioListener.pause = true;
            SoundManager.instance.StopBGSound();
        }
        else
        {

            if (Game.downloadCounter <= 0 && instance.CurrentStateID != StateID.SlotMachineState)
            {
                AudioListener.pause = false;
                SoundManager.instance.PlayBGSound(SoundState.BG_MUSIC_MAIN);
            }
        }
    }

    #region Reset Data Sync Options

    /// <summary>
    /// Takes the first resource that differs, checking XP, then gems, then coins, and asks for
    /// confirmation only when the chosen side is behind on it. Option 2 keeps the device copy, so
    /// it is warned when the cloud is ahead; option 1 takes the cloud copy, so it is warned when
    /// the cloud is behind. Example: cloud XP ahead with option 2 shows the pop-up, while cloud XP
    /// ahead with option 1 applies at once. When all three match, isCloudCoinsGreater is true, so
    /// option 2 still asks.
    /// </summary>
    public void OnClickConfirm()
    {
        if (isCloudXPSame == false)
        {
            // Arabic text is reshaped for display, and a left-aligned label is switched to right
            // alignment.
            if (Global.oldLanguageSelected == "Arabic")
            {
                cloudConfirmationPopUpText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("areYouSurePopupText1"),false,false);
                if(cloudConfirmationPopUpText.alignment == TextAnchor.MiddleLeft)
                {
                    cloudConfirmationPopUpText.alignment = TextAnchor.MiddleRight;
                }
            }
            else
            {
                cloudConfirmationPopUpText.text = Localization.Get("areYouSurePopupText1");
            }

            if (isCloudXPGreater == true && syncOptionChosen == 2)
            {
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                cloudConfirmationPopUp.SetActive(true);
            }
            else if (isCloudXPGreater == false && syncOptionChosen == 1)
            {
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                cloudConfirmationPopUp.SetActive(true);
            }
            else
            {

                OnClickApply();
            }
        }
        else if (isCloudGemsSame == false)
        {
            if (Global.oldLanguageSelected == "Arabic")
            {
                cloudConfirmationPopUpText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("areYouSurePopupGemGreaterText"), false, false);
                if (cloudConfirmationPopUpText.alignment == TextAnchor.MiddleLeft)
                {
                    cloudConfirmationPopUpText.alignment = TextAnchor.MiddleRight;
                }
            }
            else
            {
                cloudConfirmationPopUpText.text = Localization.Get("areYouSurePopupGemGreaterText");
            }

            if (isCloudGemsGreater == true && syncOptionChosen == 2)
            {
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                cloudConfirmationPopUp.SetActive(true);
            }
            else if (isCloudGemsGreater == false && syncOptionChosen == 1)
            {
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                cloudConfirmationPopUp.SetActive(true);
            }
            else
            {
                OnClickApply();
            }
        }
        else
        {
            if (Global.oldLanguageSelected == "Arabic")
            {
                cloudConfirmationPopUpText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("areYouSurePopupCoinGreaterText"), false, false);
                if (cloudConfirmationPopUpText.alignment == TextAnchor.MiddleLeft)
                {
                    cloudConfirmationPopUpText.alignment = TextAnchor.MiddleRight;
                }
            }
            else
            {
                cloudConfirmationPopUpText.text = Localization.Get("areYouSurePopupCoinGreaterText");
            }

            if (isCloudCoinsGreater == true && syncOptionChosen == 2)
            {
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                cloudConfirmationPopUp.SetActive(true);
            }
            else if (isCloudCoinsGreater == false && syncOptionChosen == 1)
            {
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                cloudConfirmationPopUp.SetActive(true);
            }
            else
            {
                OnClickApply();
            }
        }
    }

    /// <summary>
    /// Closes the confirmation pop-up and the loading screen. Option 2 in OnClickApply also calls
    /// this to clear those screens.
    /// </summary>
    public void OnClickCancel()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        loadingScreen.SetActive(false);
        cloudConfirmationPopUp.SetActive(false);
    }

    /// <summary>
    /// Marks cloud data as fetched, so a later fetch coroutine waits at its third gate instead of
    /// requesting again. Closes the pop-up, which belongs to GoogleCloudSave in the Splash scene
    /// and to this object elsewhere.
    /// </summary>
    public void OnClickApply()
    {
        Global.isDataFetchedFromCloud = true;
        GooglePlayServices.isResetDone = false;

        if (SceneManager.GetActiveScene().name.Equals("Splash"))
        {
            GoogleCloudSave.instance.resetSyncPopUp.SetActive(false);
        }
        else
        {
            resetSyncPopUp.transform.parent.gameObject.SetActive(false);
            resetSyncPopUp.SetActive(false);
        }

        OnClickApplyCalled = true;
        switch (syncOptionChosen)
        {
            // Option 1 takes the cloud copy: local data is reset, and the stored cloud data is
            // written locally and parsed. The scene then reloads to MainMenu normally, or to
            // Splash after the logout data reset.
            case 1:
                {
                    if (!fetchDataCalledFromFBLogout)
                        PBManager.instance.shallReloadScene = true;
                    else
                    {
                        PBManager.instance.shallReloadScene = false;
                    }
                    SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
                    FacebookManager.instance.ResetDataLocalyForMultipleFBAccount(false);
                    GoogleCloudSave.instance.WriteCloudPBGameDataToLocal(dataFromCloud);

                    PBManager.instance.ParseCityData();
                    PBManager.instance.ParseAllDataAfterCheckingConflict();


                    if (!fetchDataCalledFromFBLogout)
                    {
                        Global.previousSceneName = SceneNames.Splash.ToString();
                        Global.loadTime = Time.realtimeSinceStartup;
                        DailyQuestManager.isDisableOnboardingAfterDataConflict = false;
                        SceneManager.LoadScene("MainMenu");
                    }
                    else
                    {
                        FacebookManager.instance.FBLogoutDataReset();
                        Global.previousSceneName = string.Empty;
                        SceneManager.LoadScene("Splash");
                    }

                    break;
                }

            // Option 2 keeps the device copy and pushes it to the server. On logout it saves under
            // the Facebook account and then logs out after a delay. Otherwise it saves under the
            // Facebook user when logged in, or else under the guest device ID. Each path passes
            // its own trailing number to SaveDataToPBForcefully.
            case 2:
                {
                    DailyQuestServerHandler.isWriteToPB = true;
                    PBManager.instance.shallReloadScene = false;
                    OnClickCancel();
                    if (fetchDataCalledFromFBLogout)
                    {
                        PBManager.instance.SaveDataToPBForcefully(AccessToken.CurrentAccessToken.UserId, "fb", 2);
                        FacebookManager.instance.ResetCoroutine();
                        FacebookManager.isDataFetchCoroutineFacebookRunning = true;
                        FacebookManager.instance.coroutine = StartCoroutine(FacebookManager.instance.LogoutAfterDelay());
                    }
                    else
                    {
                        string userType = "guest";
                        string uid = PBManager.GetDeviceUniqueID();
                        if (FB.IsLoggedIn && FacebookManager.userId != "null")
                        {
                            FacebookManager.userId = AccessToken.CurrentAccessToken.UserId;
                            userType = "fb";
                            uid = FacebookManager.userId;
                        }
                        PBManager.instance.SaveDataToPBForcefully(uid, userType, 4);
                    }
                    break;
                }
        }

        // Whatever the option, the global key and every city index from 0 to citiesUnlocked.Length
        // - 1 are queued for a cloud push, each at most once.
        if (!Global.listOfKeysToBePushedtoCloud.Contains(-1))
        {
            Global.listOfKeysToBePushedtoCloud.Add(-1);
        }
        for (int i = 0; i < Global.citiesUnlocked.Length; i++)
        {
            if (!Global.listOfKeysToBePushedtoCloud.Contains(i))
            {
                Global.listOfKeysToBePushedtoCloud.Add(i);
            }
        }
    }

    /// <summary>
    /// Records the option and swaps the inactive confirm button for the active one. The sprite
    /// arrays share one layout: 0 is the background, 1 XP, 2 coins, 3 gems. The chosen side gets
    /// blue sprites, green bars and its radio dot, and the other side turns grey. Options other
    /// than 1 and 2 change only the confirm button and syncOptionChosen.
    /// </summary>
    public void OnClickSelectSyncOption(int option)
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        syncOptionChosen = option;
        resetSyncConfirmButton[0].SetActive(false);
        resetSyncConfirmButton[1].SetActive(true);
        switch (option)
        {
            case 1:
                {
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
                }
            case 2:
                {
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
    }

    /// <summary>
    /// Returns the pop-up to its unselected look, with no radio dot and the inactive confirm
    /// button, and clears OnClickApplyCalled.
    /// </summary>
    private void ResetCloudDataSyncButton()
    {
        instance.OnClickApplyCalled = false;
        resetSyncRadioButton[0].SetActive(false);
        resetSyncRadioButton[1].SetActive(false);

        resetSyncConfirmButton[0].SetActive(true);
        resetSyncConfirmButton[1].SetActive(false);
    }

    /// <summary>
    /// The cloud save shown in the pop-up, kept so OnClickApply can write it locally when option 1
    /// is applied.
    /// </summary>
    PBGameData dataFromCloud;

    /// <summary>
    /// Fills the conflict pop-up. Both sides start grey and unselected. The device side shows
    /// level, experience, target, coins and gems from the current game, and the cloud side shows
    /// the same values from cloudGameData.
    /// </summary>
    public void SetCloudSyncPopUpUIInCitySelection(PBGameData cloudGameData)
    {
        ResetCloudDataSyncButton();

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

        // The XP target is the entry for the player's level, capped at the last entry for levels
        // beyond the table. Example: with 30 targets, level 3 uses target[2] and level 35 uses
        // target[29]. PlayerExperience.Target is updated as a side effect.
        int nTarget = UpgradeManager.playerXP.target.Length;
        if (PlayerExperience.PL >= nTarget)
        {
            PlayerExperience.Target = (int)UpgradeManager.playerXP.target[nTarget - 1];

            mobileData.xp.text = PlayerExperience.PL + " " + "(" + PlayerExperience.PX + "/" + UpgradeManager.playerXP.target[nTarget - 1] + ")";
        }
        else
        {
            PlayerExperience.Target = (int)UpgradeManager.playerXP.target[PlayerExperience.PL - 1];
            mobileData.xp.text = PlayerExperience.PL + " " + "(" + PlayerExperience.PX + "/" + UpgradeManager.playerXP.target[PlayerExperience.PL - 1] + ")";
        }

        mobileData.coins.text = GameManager.TC.ToString();
        mobileData.gems.text = GameManager.TG.ToString();

        cloudData.xp.text = cloudGameData.playerLevel + " " + "(" + cloudGameData.playerExperience + "/" + cloudGameData.playerExperienceTarget + ")";
        cloudData.coins.text = cloudGameData.coins.ToString();
        cloudData.gems.text = cloudGameData.gems.ToString();

        // Decides which save is ahead. XP is compared first (level, then experience within the
        // level). Gems are compared only when XP is equal, and coins only when gems are also
        // equal. Example: local level 5 with 200 XP against cloud level 5 with 350 XP makes
        // isCloudXPGreater true, and gems and coins are never checked. The flags of a resource
        // that is not compared keep whatever a previous call left in them; OnClickConfirm does
        // not read them, since it stops at the first resource that is not the same.
        if (PlayerExperience.PL > cloudGameData.playerLevel || (PlayerExperience.PL == cloudGameData.playerLevel && PlayerExperience.PX > cloudGameData.playerExperience))
        {
            isCloudXPSame = false;
            isCloudXPGreater = false;
        }
        else
        {
            if (PlayerExperience.PL == cloudGameData.playerLevel && PlayerExperience.PX == cloudGameData.playerExperience)
            {
                isCloudXPSame = true;
                if (GameManager.TG > cloudGameData.gems)
                {
                    isCloudGemsSame = false;
                    isCloudGemsGreater = false;
                }
                else
                {
                    if (GameManager.TG == cloudGameData.gems)
                    {
                        isCloudGemsSame = true;
                        if (GameManager.TC > cloudGameData.coins)
                        {
                            isCloudCoinsGreater = false;
                        }
                        else
                        {
                            if (GameManager.TC == cloudGameData.coins)
                            {
                                isCloudCoinsSame = true;
                            }
                            else
                            {
                                isCloudCoinsSame = false;
                            }
                            isCloudCoinsGreater = true;
                        }
                    }
                    else
                    {
                        isCloudGemsSame = false;
                    }
                    isCloudGemsGreater = true;
                }
            }
            else
            {
                isCloudXPSame = false;
            }
            isCloudXPGreater = true;
        }

        // Bar lengths show which side leads: the leader gets 1 and the other 0.5, and both get 0.5
        // when equal. XP uses the flags above, while coins and gems compare the values directly,
        // even when their flags were not computed.
        if (isCloudXPSame)
        {
            mobileData.xpProgressBar.fillAmount = 0.5f;
            cloudData.xpProgressBar.fillAmount = 0.5f;
        }
        else if (isCloudXPGreater)
        {
            mobileData.xpProgressBar.fillAmount = 0.5f;
            cloudData.xpProgressBar.fillAmount = 1f;
        }
        else
        {
            mobileData.xpProgressBar.fillAmount = 1f;
            cloudData.xpProgressBar.fillAmount = 0.5f;
        }

        if (GameManager.TC > cloudGameData.coins)
        {
            mobileData.coinsProgressBar.fillAmount = 1f;
            cloudData.coinsProgressBar.fillAmount = 0.5f;
        }
        else if (GameManager.TC < cloudGameData.coins)
        {
            mobileData.coinsProgressBar.fillAmount = 0.5f;
            cloudData.coinsProgressBar.fillAmount = 1f;
        }
        else
        {
            mobileData.coinsProgressBar.fillAmount = 0.5f;
            cloudData.coinsProgressBar.fillAmount = 0.5f;
        }

        if (GameManager.TG > cloudGameData.gems)
        {
            mobileData.gemsProgressBar.fillAmount = 1f;
            cloudData.gemsProgressBar.fillAmount = 0.5f;
        }
        else if (GameManager.TG < cloudGameData.gems)
        {
            mobileData.gemsProgressBar.fillAmount = 0.5f;
            cloudData.gemsProgressBar.fillAmount = 1f;
        }
        else
        {
            mobileData.gemsProgressBar.fillAmount = 0.5f;
            cloudData.gemsProgressBar.fillAmount = 0.5f;
        }

        // Empty values override the bars to 0 on either side: zero gems, zero coins, or level 1
        // with 0 experience.
        if (GameManager.TG == 0)
        {
            mobileData.gemsProgressBar.fillAmount = 0f;
        }
        if (GameManager.TC == 0)
        {
            mobileData.coinsProgressBar.fillAmount = 0f;
        }
        if (PlayerExperience.PX == 0 && PlayerExperience.PL == 1)
        {
            mobileData.xpProgressBar.fillAmount = 0f;
        }
        if (cloudGameData.gems == 0)
        {
            cloudData.gemsProgressBar.fillAmount = 0f;
        }
        if (cloudGameData.coins == 0)
        {
            cloudData.coinsProgressBar.fillAmount = 0f;
        }
        if (cloudGameData.playerLevel == 1 && cloudGameData.playerExperience == 0)
        {
            cloudData.xpProgressBar.fillAmount = 0f;
        }
    }
    #endregion

    /// <summary>
    /// Works only on the city screen, or on level selection while onboarding is not playing. The
    /// timer is started by method name so that DisableStarterPack can stop it with the same string,
    /// since a string-based StopCoroutine only stops coroutines started by name.
    /// </summary>
    public void EnableStarterPack()
    {
        if (CurrentStateID.Equals(StateID.CitySelectionState) || (CurrentStateID.Equals(StateID.LevelSelectionState) && !OnBoarding.instance.onBoardingPlaying))
        {
            if (Global.oldLanguageSelected == "Arabic")
            {
                starterPackTimer.transform.localPosition = new Vector3(starterPackTimerPosArabic, starterPackTimer.transform.localPosition.y, starterPackTimer.transform.localPosition.z);
                starterPackTimerText.transform.localPosition = new Vector3(starterPackTimerTextPosArabic, starterPackTimerText.transform.localPosition.y, starterPackTimerText.transform.localPosition.z);
            }
            else
            {
                starterPackTimer.transform.localPosition = new Vector3(starterPackTimerPos, starterPackTimer.transform.localPosition.y, starterPackTimer.transform.localPosition.z);
                starterPackTimerText.transform.localPosition = new Vector3(starterPackTimerTextPos, starterPackTimerText.transform.localPosition.y, starterPackTimerText.transform.localPosition.z);
            }
            StartCoroutine("RunStarterPackTimer");
        }
    }

    /// <summary>
    /// If the all-levels-completed pop-up is up, the city map canvas and its parent are shown again
    /// before the pack is hidden.
    /// </summary>
    public void DisableStarterPack()
    {
        StopCoroutine("RunStarterPackTimer");
        if (CitySelectionState.instance.allLevelsCompletedPopUp.activeSelf)
        {
            CitySelectionState.instance.CityMapScreenCanvas.SetActive(true);
            CitySelectionState.instance.CityMapScreenCanvas.transform.parent.gameObject.SetActive(true);
        }
        starterPack.SetActive(false);
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
    }

    /// <summary>
    /// Recomputes the label every second from server time, with the offer ending three days after
    /// the configured start. Example: 2 days, 5 hours and 17 minutes remaining shows "2d:5h:17m",
    /// and seconds are left out of the label.
    /// </summary>
    IEnumerator RunStarterPackTimer()
    {
        while (true)
        {
            DateTime startDate = Convert.ToDateTime(ServerDataConfigHandler.StarterPackStartTime1);
            DateTime endDate = startDate.AddDays(3f);

            TimeSpan timeDiff = endDate - SessionHandler.instance.currentTimeFromServer;
            int days = timeDiff.Days;
            int hours = timeDiff.Hours;
            int mins = timeDiff.Minutes;
            int sec = timeDiff.Seconds;
            string timeRemaining = days + "d:" + hours + "h:" + mins + "m";
            starterPackTimer.text = timeRemaining;
            yield return new WaitForSeconds(1);
        }
    }

    /// <summary>
    /// Re-enables the offer button on whichever selection screen is current. Other states do
    /// nothing.
    /// </summary>
    public void CheckOfferButton()
    {
        if(CurrentStateID.Equals(StateID.CitySelectionState))
        {
            GetComponent<CitySelectionState>().EnableOfferButton();
        }
        if (CurrentStateID.Equals(StateID.LevelSelectionState))
        {
            GetComponent<LevelSelection>().EnableOfferButton();
        }
    }

    /// <summary>
    /// Hides loading, shows the pop-up and restarts the retry countdown from iTimerToRetry. A
    /// running countdown is stopped first so two never tick at once, and the label shows "00:10"
    /// straight away.
    /// </summary>
    public void showConnectionLostPopUP()
    {
        // Disable loading
        if(loadingScreen.activeInHierarchy)
        {
            loadingScreen.SetActive(false);
        }
        
        // Enable Popup if not visible
        if(connectionLostPopUp)
        {
            connectionLostPopUp.SetActive(true);
        }

        // Start timer for enabling retry button
        if (resetTimerCoroutine != null)
        {
            StopCoroutine(resetTimerCoroutine);
        }
        iTimerToEnableRetry = iTimerToRetry;
        connectionLostRetryText.text = "00:" + iTimerToEnableRetry.ToString("00");
        resetTimerCoroutine = StartCoroutine(calculateTimerForRetry());
    }

    /// <summary>
    /// Stops the countdown and hides the pop-up. The tap sound plays only when a SoundManager
    /// exists.
    /// </summary>
    public void closeConnectionLostPopUp()
    {
        // Disable Popup
        if (resetTimerCoroutine != null)
        {
            StopCoroutine(resetTimerCoroutine);
        }

        if (connectionLostPopUp)
        {
            connectionLostPopUp.SetActive(false);
        }
        if (SoundManager.instance)
        {
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        }
    }

    /// <summary>
    /// Clears the server timed-out flag, stops the countdown, closes the pop-up, and then calls
    /// FacebookManager's logout confirmation when a FacebookManager exists.
    /// </summary>
    public void retryConnectionLostPopUp()
    {
        Global.isPBServerTimedOut = false;
        if (SoundManager.instance)
        {
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        }

        if (resetTimerCoroutine != null)
        {
            StopCoroutine(resetTimerCoroutine);
        }
        // Disable Popup
        if (connectionLostPopUp)
        {
            connectionLostPopUp.SetActive(false);
        }

        if (FacebookManager.instance != null)
            FacebookManager.instance.OnClickConfirmFBLogout();
    }

    /// <summary>
    /// Countdown length in seconds before retry is offered. iTimerToEnableRetry holds the remaining
    /// count.
    /// </summary>
    int iTimerToRetry = 10;
    int iTimerToEnableRetry;
    Coroutine resetTimerCoroutine;

    /// <summary>
    /// Keeps the gray retry object shown while counting down one step per second. Starting at 10,
    /// the label shows 00:10 through 00:01, and after ten seconds the green retry object replaces
    /// the gray one. A start value of 0 or less swaps them immediately.
    /// </summary>
    IEnumerator calculateTimerForRetry()
    {
        obj_RetryGray.SetActive(true);
        obj_RetryGreen.SetActive(false);
        while (iTimerToEnableRetry > 0)
        {
            connectionLostRetryText.text = "00:" + iTimerToEnableRetry.ToString("00");
            yield return new WaitForSeconds(1);
            iTimerToEnableRetry--;
        }
        obj_RetryGray.SetActive(false);
        obj_RetryGreen.SetActive(true);
    }
}

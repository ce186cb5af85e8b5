/*
 * Runs a party bus loop saved in PlayerPrefs with three states: idle, a cooldown trip counting
 * down to ConverterTimerEndTime, and a reward ready to claim, marked by IsCoolDownPeriodOn and
 * CanClaimConvertedReward. ConvertCoinsToGems moves idle to cooldown and starts RunConverterTimer,
 * which checks SessionHandler's server time once a second and flips the two flags when time runs
 * out. ClaimCovertedGems adds gemsOffered to GameManager.TG, returns to idle and may raise
 * Global.partyBusLevel, which picks the cost, payout, cooldown, wheels and sprites. OnEnableCustom
 * reads the flags to lay out the city map icon or the bus screen, and the claim path calls it
 * again to redraw.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using TopicsAndProperties;

public class CoinToGemConverter : MonoBehaviour 
{
	public static PartyBusData partybusData = new PartyBusData();
	public static PartyBusInfoData partyBusInfoData = new PartyBusInfoData();

	/// <summary>
	/// When partyBusCapEnabled is true and GameManager.TG is at least capLimit after onboarding,
	/// OpenConverterPage hides the participate controls and shows a cap message with capLimit and
	/// capLimit - 1 filled in, for example 40 and 39.
	/// </summary>
	public static bool partyBusCapEnabled = false;
	public static int capLimit = 40;

    [Space(20)]
    [Header("  PARTY BUS INFO ")]

    [Header("           INFO POPUP REFERENCE")]
    public GameObject infoPopUp;
    /// <summary>
    /// In the info popup, blue marks every level up to and including the current one and grey marks
    /// the rest; see RestInfoPopUpElements and SetInfoPopUpElements.
    /// </summary>
    public Sprite greySpriteForBG;
    public Sprite blueSpriteForBG;
    /// <summary>
    /// The popup loops index busInfoBGImage and busLevelTextRef from 0 to 4, so each needs five
    /// entries, and each image's parent needs a child named Party_Bus that has an Animator.
    /// </summary>
    public Image[] busInfoBGImage;
    public GameObject infoButton;
    public Text[] busLevelTextRef;

    [Space(20)]
    [Header("           WHEEL REFERENCE")]   
	public PartyBusWheel[] partyBusWheel;
    public GameObject cityMapTruckObject;
    public GameObject cityMapTimerImage;
    public Text cityMapTimerText;
    public GameObject cityMapDDPlayButton;

    public GameObject cityMapCoinGemsAnimation;
    public GameObject cityMapTimerObj;

    [Space(20)]
    [Header("            DEFAULT REFERENCES")]

    public int coinsRequired;
	public int gemsRequired;
	public int coinsOffered;
	public int gemsOffered;
	/// <summary>
	/// CalculatePartyBusConfigData overwrites this default, along with coinsRequired and
	/// gemsOffered, whenever the server config has entries; otherwise the inspector values stay in
	/// use.
	/// </summary>
	public float cooldownDurationInHrs = 4;
	public SlotMachineState slotMachineState;
	public NotificationManager notificationManager;
	public Animator doubleDeckerTruckAnimator;
	public RuntimeAnimatorController doubleDeckerTruckEntryAnimator;
	public RuntimeAnimatorController doubleDeckerTruckExitAnimator;
	public Image doubleDeckerTruckImg;
    [Space(20)]
    [Header("  DOUBLE DECKER ")]
    [Header("           CITY MAP REFERENCE")]
    public Sprite[] cityMapTruckSprite = new Sprite[6];
    /// <summary>
    /// Both truck sprite arrays are indexed by Global.partyBusLevel, which stays between 0 and 4,
    /// so each needs at least five sprites.
    /// </summary>
    public Sprite[] doubleDeckerTruckSprite = new Sprite[6];
	public GameObject doubleDeckerTruckObject;
    public GameObject doubDeckerNPCCharacter;
    public Text npcCalloutTextReference;
    public Text coinValue;
    public Text gemValue;
    public Text timerText;
    public GameObject timerImg;
    /// <summary>
    /// Each RunConverterTimer tick sets this to ConverterTimerEndTime minus the server time; the
    /// city map timer text and the NPC callout read it.
    /// </summary>
    private TimeSpan remaingTime;
    /// <summary>
    /// When this is true, OpenConvertingPage keeps the truck visible so that the exit animation
    /// started by ConvertCoinsToGems can play. OnEnableCustom sets it to false when the screen
    /// opens in the middle of a cooldown, so the trip object shows instead. Claiming sets it back
    /// to true.
    /// </summary>
    public bool cameFromConverterPage = true;
    /// <summary>
    /// The claim paths clear this so that the redraw after them skips one party_bus_screen_shown
    /// event; the slot machine layout in OnEnableCustom sets it back to true every time it runs.
    /// </summary>
    private bool shouldFireAnalyticsEvent = true;

    /// <summary>
    /// The date is stored as a string in the current culture. When the key is missing, the getter
    /// parses the current local time, so the date reads as today.
    /// </summary>
    public static DateTime PartyStartedDate
	{
		get { return DateTime.Parse(PlayerPrefs.GetString("PartyStartedDateTime", DateTime.Now.ToString())); }
		set { PlayerPrefs.SetString("PartyStartedDateTime", value.ToString()); }
	}


	/// <summary>
	/// Together with CanClaimConvertedReward this is the saved state: cooldown on with claim off is
	/// a running trip, cooldown off with claim on is a reward waiting, and both off is idle.
	/// </summary>
	public static bool IsCoolDownPeriodOn
	{
		get { return PlayerPrefsX.GetBool("IsCoolDownPeriodOn", false); }
		set { PlayerPrefsX.SetBool("IsCoolDownPeriodOn", value); }
	}

	public static bool SeenAnimationOnClaim
	{
		get { return PlayerPrefsX.GetBool("SeenAnimationOnClaim", false); }
		set { PlayerPrefsX.SetBool("SeenAnimationOnClaim", value); }
	}

    public static bool SeenBanner
    {
        get { return PlayerPrefsX.GetBool("SeenBanner", false); }
        set { PlayerPrefsX.SetBool("SeenBanner", value); }
    }

	/// <summary>
	/// Starts as true and is cleared by the first trip ConvertCoinsToGems starts; while it is true,
	/// a trip deducts no coins and the price label shows the localized "free" text.
	/// </summary>
	public static bool IsGoingFirstTime
	{
		get { return PlayerPrefsX.GetBool("IsGoingFirstTime", true); }
		set { PlayerPrefsX.SetBool("IsGoingFirstTime", value); }
	}

	public static bool CanClaimConvertedReward
	{
		get { return PlayerPrefsX.GetBool("CanClaimConvertedReward", false); }
		set { PlayerPrefsX.SetBool("CanClaimConvertedReward",value); }
	}

	/// <summary>
	/// An empty or missing key gives default(DateTime). OnEnableCustom reads that value, together
	/// with a default ConverterTimerEndTime, as meaning no trip has ever started. The value goes
	/// through ToString and Convert.ToDateTime, both in the current culture.
	/// </summary>
	public static DateTime ConverterTimerStaredTime
	{
		get
		{
			string tempStr = PlayerPrefs.GetString("ConverterTimerStaredTime", string.Empty);
            
			if(!string.IsNullOrEmpty(tempStr))
			{
				return Convert.ToDateTime(tempStr);
			}

			return default(DateTime);
		}
		set { PlayerPrefs.SetString("ConverterTimerStaredTime", value.ToString()); }
	}

	/// <summary>
	/// Set to the server time at funding plus cooldownDurationInHrs, and RunConverterTimer counts
	/// down to it; for example, funding at 10:00 with 4 hours gives 14:00.
	/// </summary>
	public static DateTime ConverterTimerEndTime
	{
		get
		{
			string tempStr = PlayerPrefs.GetString("ConverterTimerEndTime", string.Empty) ;
					
			if(!string.IsNullOrEmpty(tempStr))
			{
				return Convert.ToDateTime(tempStr);
			}

			return default(DateTime);
		}
		set { PlayerPrefs.SetString("ConverterTimerEndTime", value.ToString()); }
	}

	/// <summary>
	/// Counts claims made on the same day of the month as PartyStartedDate. Once it goes past 4,
	/// ClaimCovertedGems subscribes to the high frequency topic.
	/// </summary>
	public static int PartiesDay
	{
		get { return PlayerPrefs.GetInt("PartiesDay", 0); }
		set { PlayerPrefs.SetInt("PartiesDay", value); }
	}

	//For Counter
	public int counter = 0;

	/// <summary>
	/// This field and the npcCallout strings further down are localization keys passed to
	/// Localization.Get, not the text shown on screen.
	/// </summary>
	public string defaultNPCText;
	public Transform coinPos;
	public Transform gemPos;
	public GameObject errorPopUp;

    private static CoinToGemConverter _instance;

    /// <summary>
    /// A lazy lookup. It returns the component that Awake registered, or searches the scene for one
    /// when none is registered yet, and it is null if the scene has no such component.
    /// </summary>
    public static CoinToGemConverter instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<CoinToGemConverter>();
            }
            return _instance;
        }
    }

	/// <summary>
	/// Only the first component to wake becomes _instance; later copies still run but instance
	/// never returns them.
	/// </summary>
	void Awake () 
	{
        if (_instance == null)
        {
            _instance = this;
        }
    }


    /// <summary>
    /// Copies coinCost, payoutGem and coolDownTimeInHours for the current level from the server
    /// config; any level of 5 or more falls back to entry 4. For example, level 2 reads
    /// partyBusConfig[2]. A null or empty config changes nothing and leaves the previous values.
    /// The array needs an entry for every level in use.
    /// </summary>
    public void CalculatePartyBusConfigData()
    {
        if(SessionHandler.instance.serverDataConfigHandler.partyBusConfig!=null && SessionHandler.instance.serverDataConfigHandler.partyBusConfig.Length > 0)
        {
            if(Global.partyBusLevel < 5)
            {
                coinsRequired = SessionHandler.instance.serverDataConfigHandler.partyBusConfig[Global.partyBusLevel].coinCost;
                gemsOffered = SessionHandler.instance.serverDataConfigHandler.partyBusConfig[Global.partyBusLevel].payoutGem;
                cooldownDurationInHrs = SessionHandler.instance.serverDataConfigHandler.partyBusConfig[Global.partyBusLevel].coolDownTimeInHours;
             }
            else
            {
                coinsRequired = SessionHandler.instance.serverDataConfigHandler.partyBusConfig[4].coinCost;
                gemsOffered = SessionHandler.instance.serverDataConfigHandler.partyBusConfig[4].payoutGem;
                cooldownDurationInHrs = SessionHandler.instance.serverDataConfigHandler.partyBusConfig[4].coolDownTimeInHours;
            }
        }
    }

    /// <summary>
    /// Raises the level by one step when the lifetime claim count has reached targetSession for the
    /// current level, then shows only that level's wheels. For example, level 1 with targetSession
    /// 6 and noOfPartyBusRewared 6 becomes level 2. Each call moves at most one step. Unlike
    /// CalculatePartyBusConfigData, this reads partyBusConfig without a null check, so the config
    /// must already be loaded.
    /// </summary>
    public void CalculatePartyBusLevel()
    {
        if (Global.partyBusLevel < 5 && Global.noOfPartyBusRewared >= SessionHandler.instance.serverDataConfigHandler.partyBusConfig[Global.partyBusLevel].targetSession)
        {
            Global.partyBusLevel++;
            // Caps the level at 4 so that every array indexed by it stays within its five entries.
            if(Global.partyBusLevel > 4)
            {
                Global.partyBusLevel = 4;
            }

            // Hides the wheels of all five levels first, so only the current level's pair is left
            // active.
            for (int i = 0; i < 5; i++)
            {
                partyBusWheel[i].frontWheel.SetActive(false);
                partyBusWheel[i].backWheel.SetActive(false);
            }

            partyBusWheel[Global.partyBusLevel].frontWheel.SetActive(true);
            partyBusWheel[Global.partyBusLevel].backWheel.SetActive(true);
        }
    }

	/// <summary>
	/// Lays out whichever screen is active, based on the saved flags. The city map gets a truck, a
	/// timer or a reward icon. The slot machine screen gets its price, payout, onboarding steps and
	/// one of three pages. It also makes sure the timer coroutine runs during a cooldown and
	/// updates the status stats for analytics.
	/// </summary>
	public void OnEnableCustom()
	{
		if(SessionHandler.instance != null)
		{
			// A default server time means none has been received, so a fetch starts unless
			// SessionHandler reports one already running.
			if(SessionHandler.instance.currentTimeFromServer.Equals(default(DateTime)) && !SessionHandler.isRunning)
			{
				StartCoroutine(SessionHandler.instance.GetServerTime());
			}
		}

        // Refreshes the cost, payout and cooldown for the current level before any of them is
        // displayed.
        CalculatePartyBusConfigData();

        // Finishing the info onboarding step means the main party bus onboarding counts as done as
        // well.
        if(Global.IsPartyBusInfoOnBoardingDone)
            Global.IsPartyBusOnBoardingDone = true;

        if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
        {
			cityMapTruckObject.transform.GetChild(0).gameObject.GetComponent<Image>().sprite = cityMapTruckSprite[Global.partyBusLevel];
            // If the feature is disabled, or the game is offline with PlayerExperience.PL at 7 or
            // more, the map shows a plain truck and play button and returns before any timer logic
            // runs.
            if(Global.isPartyBusDisabled || (!MenuSystem.HasConnection() && PlayerExperience.PL >= 7))
            {
                cityMapTruckObject.SetActive (true);
                cityMapDDPlayButton.SetActive(true);
                cityMapCoinGemsAnimation.SetActive(false);
                return;

            }
            // A trip is running: the truck is swapped for the countdown. If the timer had to be
            // started, its first tick has already run by the time remaingTime is shown, as long as
            // server time and a connection are available.
            if (IsCoolDownPeriodOn && !CanClaimConvertedReward)
            {
                if (!isTimerRunning)
                {
                    StartCoroutine(RunConverterTimer());
                }
                cityMapTruckObject.SetActive (false);
                cityMapDDPlayButton.SetActive(false);
                cityMapTimerImage.SetActive(true);
                cityMapCoinGemsAnimation.SetActive(false);
                cityMapTimerObj.SetActive(true);
                cityMapTimerText.text = remaingTime.ToString();
                cameFromConverterPage = false;
            }
            else if (!IsCoolDownPeriodOn && CanClaimConvertedReward)
            {
                cityMapTimerObj.SetActive(false);
                cityMapCoinGemsAnimation.SetActive(true);
                cityMapTruckObject.SetActive (true);
                if(Global.isCruiseRoyaleOnBoardingDone)
                {
                    cityMapDDPlayButton.SetActive(true);
                }
               
                cityMapTimerImage.SetActive (false);
            }
            else
            {
               cityMapTimerObj.SetActive(false);
                cityMapTruckObject.SetActive(true);
                if(Global.isCruiseRoyaleOnBoardingDone)
                {
                cityMapDDPlayButton.SetActive(true);   
                }
                cityMapTimerImage.SetActive (false);
                cityMapCoinGemsAnimation.SetActive(false);
            }
        }
        else if(MenuSystem.instance.CurrentStateID == StateID.SlotMachineState)
        {
            for (int i = 0; i < 5; i++)
            {
                partyBusWheel[i].frontWheel.SetActive(false);
                partyBusWheel[i].backWheel.SetActive(false);
            }
            partyBusWheel[Global.partyBusLevel].frontWheel.SetActive(true);
            partyBusWheel[Global.partyBusLevel].backWheel.SetActive(true);
            timerImg.SetActive(true);
            doubleDeckerTruckImg.sprite = doubleDeckerTruckSprite[Global.partyBusLevel];
            if (IsGoingFirstTime)
            {
                // Both timestamps at their default mean no trip has ever started, so the price
                // shows as free.
                if(ConverterTimerStaredTime.Equals(default(DateTime))  && ConverterTimerEndTime.Equals(default(DateTime)))
                {
                    // The first-time onboarding disables the info button, hides the NPC's second
                    // child, shows the trip prompt and hides the back button, so the player is
                    // steered to the participate button.
                    if (!Global.IsPartyBusOnBoardingDone)
                    {
                        infoButton.GetComponent<Button>().enabled = false;
                        doubDeckerNPCCharacter.transform.GetChild(1).gameObject.SetActive(false);
                        OnBoarding.instance.onBoardingPlaying = true;
                        OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.takeATripOnCruiseRoyaleMsg2);
                        slotMachineState.backButton.SetActive(false);
                        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.party_bus_ftue_started);
                    }
                    
                    // Arabic text goes through ArabicFixer, and a MiddleLeft label is flipped to
                    // MiddleRight; any other alignment is left alone.
                    if (Global.oldLanguageSelected == "Arabic")
                    {
                        coinValue.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("free"), false, false);
                        if (coinValue.alignment == TextAnchor.MiddleLeft)
                        {
                            coinValue.alignment = TextAnchor.MiddleRight;
                        }
                    }
                    else
                    {
                        coinValue.text = Localization.Get("free");

                    }
                }
                else
                {
                    infoButton.GetComponent<Button>().enabled = true;
                    coinValue.text = coinsRequired.ToString();

                }
            }
            else
            {
                infoButton.GetComponent<Button>().enabled = true;
                coinValue.text = coinsRequired.ToString();
            }
            // A second onboarding step, shown after the main onboarding but before the info step,
            // points the player to the info button; OpenInfoPopUpPartyBus completes it.
            if(!Global.IsPartyBusInfoOnBoardingDone && Global.IsPartyBusOnBoardingDone)
            {
                OnBoarding.instance.onBoardingPlaying = true;
                OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.tapOnInfoButtonPartyBus);
                slotMachineState.backButton.SetActive(false);

            }
            gemValue.text = gemsOffered.ToString();
            // Displays the cooldown as a number with "hrs" appended, for example 4 becomes "4hrs".
            timerText.text = cooldownDurationInHrs.ToString();
            timerText.text = timerText.text + "hrs";

            // The idle state opens the converter page. In every other state the participate button
            // is hidden, and the checks below choose between the trip page and the claim page.
            if (!CanClaimConvertedReward && !IsCoolDownPeriodOn)
            {
                OpenConverterPage();
            }
            else
            {
                participateButton.SetActive(false);
            }

            if (IsCoolDownPeriodOn)
            {
                cameFromConverterPage = false;
                OpenConvertingPage();
                // The isTimerRunning guard keeps a second coroutine from starting when the screen
                // is reopened during a trip.
                if (!isTimerRunning)
                {
                    StartCoroutine(RunConverterTimer());
                }
            }
            else if (CanClaimConvertedReward)
            {
                OpenConvertedPage();
            }
            Global.sourceName = "City Map Screen";
            // The three status strings line up with the three saved states and are kept in Global
            // for analytics.
            if (!IsCoolDownPeriodOn && !CanClaimConvertedReward)
            {
                Global.partyBusStatus = "Bus Idle";
                PropertiesManager.GetInstance().SetStatPartyActive(false);
            }
            else if (IsCoolDownPeriodOn && !CanClaimConvertedReward)
            {
                Global.partyBusStatus = "Bus Busy";
                PropertiesManager.GetInstance().SetStatPartyActive(true);
                PropertiesManager.GetInstance().SetPlayerTotalPartiesStarted(Global.noOfPartyBusFunded);
            }
            else if (!IsCoolDownPeriodOn && CanClaimConvertedReward)
            {
                Global.partyBusStatus = "Bus Party Done Reward Ready";
                PropertiesManager.GetInstance().SetStatPartyActive(false);
            }

            if(shouldFireAnalyticsEvent)
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.party_bus_screen_shown);
            shouldFireAnalyticsEvent = true;
		}
	}

	//This is the button feature for the coversion to activate
	public void ConvertCoinsToGems()
	{
        // Starts a trip from the idle page. It returns early when the feature is disabled, and
        // when offline it shows the error popup. The first trip is free. Later trips need
        // coinsRequired <= GameManager.TC and subtract that amount. Without enough, a
        // not-enough-coins popup shows and the trip flags stay as they are.
        if (Global.isPartyBusDisabled)
        {
            return;
        }

        if (!MenuSystem.HasConnection())
        {
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
            errorPopUp.SetActive(true);
            errorPopUp.GetComponent<Canvas>().sortingOrder = 75;
			return;
		}
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        SoundManager.instance.PlaySFX(SoundState.SFX_BUS_START);
        // On the first trip both timestamps are written, which switches off the free price label,
        // and the player is subscribed to the ftue topics.
        if (IsGoingFirstTime)
		{
            OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.takeATripOnCruiseRoyaleMsg2);
            doubDeckerNPCCharacter.transform.GetChild(1).gameObject.SetActive(true);
			// The end time is based on the server time, not the device clock; RunConverterTimer
			// measures against the same server time.
			ConverterTimerEndTime = SessionHandler.instance.currentTimeFromServer.AddHours(cooldownDurationInHrs);
			ConverterTimerStaredTime = SessionHandler.instance.currentTimeFromServer;
			TopicsManager.GetInstance().SubscribeToTopic("ftue_party_bus_completed");
			TopicsManager.GetInstance().SubscribeToTopic("party_bus_avoiders");
			IsCoolDownPeriodOn = true;
			if(IsGoingFirstTime)
			{
				IsGoingFirstTime = false;
				AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.party_bus_ftue_done);

                Global.noOfPartyBusFunded++;
                Global.LastPartyStartTime = SessionHandler.instance.CurrentTimeFromServer.ToString();
                PropertiesManager.GetInstance().SetLastPartyStartTime(Global.LastPartyStartTime);
                PropertiesManager.GetInstance().SetStatPartyActive(true);
                PropertiesManager.GetInstance().SetPlayerTotalPartiesStarted(Global.noOfPartyBusFunded);
                Playblazer.PBManager.instance.SavePropertiesData(true);

                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.party_bus_funded);

			}
			else
			{
					
				GameManager.TC -= coinsRequired;
                 
				PlayerExperience.IncreaseXPForSourceAndSync ();
				Global.sinkType = "Party Bus Funded";
				Global.gcSunk = coinsRequired.ToString();
				Global.pcSunk = "0";
				Global.gcSunkDouble = coinsRequired;
				Global.pcSunkDouble = 0;
				Global.upgradeName = string.Empty+ Global.noOfPartyBusFunded;
                Global.currencySunkNameForSwrve = "party_bus.party_started.level_" + (Global.partyBusLevel + 1).ToString("00");
                Global.noOfPartyBusFunded++;

                Global.LastPartyStartTime = SessionHandler.instance.CurrentTimeFromServer.ToString();
                PropertiesManager.GetInstance().SetLastPartyStartTime(Global.LastPartyStartTime);
                PropertiesManager.GetInstance().SetStatPartyActive(true);
                PropertiesManager.GetInstance().SetPlayerTotalPartiesStarted(Global.noOfPartyBusFunded);
                Playblazer.PBManager.instance.SavePropertiesData(true);

                Global.itemCurrentUpgradeLevel = Global.partyBusLevel + 1;
				AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sunk);
				AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.party_bus_funded);

				GenerateCollectableCoins.instance.GenerateCoins(2,coinPos.position, participateButton.transform.position);
			}
			slotMachineState.UpdateHUD();
			// Sets the NPC callout from the last remaingTime value. The timer then rewrites it on
			// every tick after it starts.
			if(!isTimerRunning && IsCoolDownPeriodOn)
			{
                string npcText = Localization.Get(npcCalloutTextAtTrip);
                npcText = Localization.Get(npcCalloutTextAtTrip);
                // Fills the [HH:MM:SS] placeholder in the trip text, and also appends the
                // remaining time after it.
                npcText = npcText.Replace("[HH:MM:SS]", remaingTime.ToString());
                npcCalloutTextReference.text = npcText;
                if (Global.oldLanguageSelected == "Arabic")
                {
                    npcCalloutTextReference.text = ArabicSupport.ArabicFixer.Fix(npcCalloutTextReference.text, false, false) + remaingTime.ToString();
                }
                else
                {
                    npcCalloutTextReference.text = npcCalloutTextReference.text + remaingTime.ToString();
                }
				// The exit animation plays on the truck that OpenConvertingPage keeps visible
				// while cameFromConverterPage is true.
				StartTruckOutGoingAnimation();
				StartCoroutine(RunConverterTimer());
			}
			OpenConvertingPage();
		}
		else if(coinsRequired <= GameManager.TC)
		{
            // A paid trip is allowed when coinsRequired <= GameManager.TC, and the player moves
            // from the avoiders topic to the engagers topic.
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
            ConverterTimerEndTime = SessionHandler.instance.currentTimeFromServer.AddHours(cooldownDurationInHrs);
			ConverterTimerStaredTime = SessionHandler.instance.currentTimeFromServer;
			TopicsManager.GetInstance().UnsubscribeToTopic("party_bus_avoiders");
			TopicsManager.GetInstance().SubscribeToTopic("party_bus_engagers");
			IsCoolDownPeriodOn = true;
			if(IsGoingFirstTime)
            {
                IsGoingFirstTime = false;
				AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.party_bus_ftue_done);

                Global.noOfPartyBusFunded++;
                Global.LastPartyStartTime = SessionHandler.instance.CurrentTimeFromServer.ToString();
                Playblazer.PBManager.instance.SavePropertiesData(true);
                PropertiesManager.GetInstance().SetLastPartyStartTime(Global.LastPartyStartTime);
                PropertiesManager.GetInstance().SetStatPartyActive(true);
                PropertiesManager.GetInstance().SetPlayerTotalPartiesStarted(Global.noOfPartyBusFunded);
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.party_bus_funded);

            }
			else
			{
					
				// For example, with GameManager.TC at 500 and coinsRequired at 300, this leaves
				// 200.
				GameManager.TC -= coinsRequired;
                Global.noOfPartyBusFunded++;
				PlayerExperience.IncreaseXPForSourceAndSync ();
                Global.LastPartyStartTime = SessionHandler.instance.CurrentTimeFromServer.ToString();
                Playblazer.PBManager.instance.SavePropertiesData(true);
                PropertiesManager.GetInstance().SetLastPartyStartTime(Global.LastPartyStartTime);
                PropertiesManager.GetInstance().SetStatPartyActive(true);
                PropertiesManager.GetInstance().SetPlayerTotalPartiesStarted(Global.noOfPartyBusFunded);
                Global.sinkType = "Party Bus Funded";
				Global.gcSunk = coinsRequired.ToString();
				Global.pcSunk = "0";
				Global.gcSunkDouble = coinsRequired;
				Global.pcSunkDouble = 0;
				Global.upgradeName = string.Empty+Global.noOfPartyBusFunded;
                Global.itemCurrentUpgradeLevel = Global.partyBusLevel +1;
                Global.currencySunkNameForSwrve = "party_bus.party_started.level_" + (Global.partyBusLevel+1).ToString("00");
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sunk);
				AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.party_bus_funded);

				GenerateCollectableCoins.instance.GenerateCoins(2,coinPos.position, participateButton.transform.position);
			}
			slotMachineState.UpdateHUD();
			if(!isTimerRunning && IsCoolDownPeriodOn)
			{
                string npcText = Localization.Get(npcCalloutTextAtTrip);
                npcText = npcText.Replace("[HH:MM:SS]", remaingTime.ToString());
                npcCalloutTextReference.text = npcText;
                if(Global.oldLanguageSelected == "Arabic")
                {
                    npcCalloutTextReference.text = ArabicSupport.ArabicFixer.Fix(npcCalloutTextReference.text, false, false) + remaingTime.ToString();
                }
                else
                {
                    npcCalloutTextReference.text = npcCalloutTextReference.text + remaingTime.ToString();
                }
				StartTruckOutGoingAnimation();
				StartCoroutine(RunConverterTimer());
			}
			OpenConvertingPage();
		}
		else 
		{
			
            // Not enough to pay: only a popup and the disabled-tap sound; the timestamps and flags
            // are not changed.
            string npcText;
            if (Global.oldLanguageSelected == "Arabic")
            {
                npcText = ArabicSupport.ArabicFixer.Fix(Localization.Get("notEnoughCoins"),false,false);
            }
            else
            {
                npcText = Localization.Get("notEnoughCoins");
            }
            MainMenuState.instance.xForLooping = 0;
            MainMenuState.instance.DisplayTextPopUp(true, npcText, true);
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
        }
        // Every path that gets this far saves, including the not-enough-coins path. Resetting
        // SeenAnimationOnClaim makes the next reward play the truck entry animation.
        Playblazer.PBManager.instance.SavePartyBusData(true);
        SeenAnimationOnClaim = false;
        SeenBanner = false;
	}

	public void SetNotificationForConversion()
	{

	}
    /// <summary>
    /// Keeps a second timer coroutine from starting; it is set on every tick and cleared only when
    /// the countdown finishes.
    /// </summary>
    public bool isTimerRunning = false;
	/// <summary>
	/// Ticks once a second for as long as the coroutine runs. Each tick recomputes the remaining
	/// time and updates the countdown text, the NPC callout and the city map text. When time runs
	/// out it turns the cooldown into a claimable reward, opens the claim page, saves and exits.
	/// </summary>
	public IEnumerator RunConverterTimer()
	{
		while (true)
		{
            isTimerRunning = true;
			// A tick is skipped while the server time is unknown, the connection is down or no
			// cooldown is running; the loop keeps waiting and does not end.
			if(!SessionHandler.instance.currentTimeFromServer.Equals(default(DateTime)) && MenuSystem.CheckInternetConnection() && IsCoolDownPeriodOn)
			{
				remaingTime = (ConverterTimerEndTime - SessionHandler.instance.currentTimeFromServer);
				int days = remaingTime.Days;
				int hours = remaingTime.Hours;
				int minutes = remaingTime.Minutes;
				int seconds = remaingTime.Seconds;

				// The text has no zero padding and leaves out days; for example, 3 h 5 min 9 s
				// left shows as 3H:5M:9S.
				string prob = hours + "H" + ":" + minutes + "M" + ":" + seconds + "S";
				cooldownTimer.text = prob;
                string npcCallOutTimerText = Localization.Get(npcCalloutTextAtTrip);
                npcCallOutTimerText = npcCallOutTimerText.Replace("[HH:MM:SS]", prob);
                npcCalloutTextReference.text = npcCallOutTimerText;
                if (Global.oldLanguageSelected == "Arabic")
                {
                    npcCalloutTextReference.text = ArabicSupport.ArabicFixer.Fix(npcCalloutTextReference.text, false, false);
                }
                else
                {
                    npcCalloutTextReference.text = npcCalloutTextReference.text;
                }
                cityMapTimerText.text = remaingTime.ToString();
                // Every component at zero or below means less than one second is left or the end
                // time has passed; for example, -00:00:02 has all four components negative and
                // ends the countdown.
                if (days <= 0 && hours <= 0 && minutes <= 0 && seconds <= 0)
				{
					prob = 0+ "H" + ":" + 0 + "M" + ":" + 0 + "S";
                    CitySelectionState.instance.CheckForConverterTimerEnd();
					cooldownTimer.text = prob;
                    cityMapTimerText.text = remaingTime.ToString();

                    doubDeckerNPCCharacter.SetActive(false);
					isTimerRunning = false;
					// Flips the state from trip running to reward ready before the claim page
					// opens, so OpenConvertedPage and the save both see the new state.
					IsCoolDownPeriodOn = false;
					CanClaimConvertedReward = true;

                    OpenConvertedPage();
                    Playblazer.PBManager.instance.SavePartyBusData(true);
                    PropertiesManager.GetInstance().SetStatPartyActive(false);
                    // Breaking out of the loop ends the coroutine, and isTimerRunning was already
                    // cleared above.
                    break;
				}
			}
			yield return new WaitForSeconds(1f); 
		}

	}
    /// <summary>
    /// The minutes from trip start to claim, never negative; it is static so other code can read it
    /// after a claim.
    /// </summary>
    public static double timeInMinForAnalytic = 0;
	/// <summary>
	/// Pays out a finished trip when a reward is waiting. It clears the claim flag first, adds
	/// gemsOffered, updates the claim counters and topic subscriptions, records analytics, may
	/// raise the bus level and saves. After one second it redraws the screen through
	/// OnEnableCustom.
	/// </summary>
	public void ClaimCovertedGems()
	{
		if(CanClaimConvertedReward)
		{
#region CooldownLogic
			// Clearing the flag first makes a repeated tap do nothing, because the guard above
			// fails.
			CanClaimConvertedReward = false;
#endregion
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
			GenerateCollectableCoins.instance.GenerateGolds(2,participateButton.transform.position, gemPos.position);

			cityMapTimerObj.SetActive(false);
			GameManager.TG += gemsOffered;
			PlayerExperience.IncreaseXPForSourceAndSync ();
			slotMachineState.UpdateHUD();
			cameFromConverterPage = true;
            shouldFireAnalyticsEvent = false;
            // Invoke finds the method by its name string, so renaming OnEnableCustom would
            // silently stop this redraw.
            Invoke("OnEnableCustom", 1);
			counter=0;

            Global.noOfPartyBusRewared++;
            Global.lastPartyClaimTime = SessionHandler.instance.CurrentTimeFromServer.ToString();
            Playblazer.PBManager.instance.SavePropertiesData(true);
            PropertiesManager.GetInstance().SetLastPartyClaimTime(Global.lastPartyClaimTime);
            // Only the day of the month is compared. For example, a start on the 14th with a claim
            // on the 14th adds one, a claim on the 15th resets the count to 0, and the same day
            // number in a different month counts as the same day.
            if (PartyStartedDate.Day == DateTime.Today.Day)
            {
                PartiesDay++;
            }
            else
            {
                PartiesDay = 0;
            }

            if (PartiesDay > 4)
            {
                TopicsManager.GetInstance().SubscribeToTopic("party_bus_high_frequency_engagers");
            }

            // Removes both volume topics, then adds back at most one based on the lifetime claims:
            // 7 to 12 gives medium, 13 or more gives high, 6 or fewer gives neither.
            TopicsManager.GetInstance().UnsubscribeToTopic("party_bus_medium_volume_engagers", "party_bus_high_volume_engagers");
            if (Global.noOfPartyBusRewared > 12)
            {
                TopicsManager.GetInstance().SubscribeToTopic("party_bus_high_volume_engagers");


            }
            else if(Global.noOfPartyBusRewared > 6)
            {			
				TopicsManager.GetInstance().SubscribeToTopic("party_bus_medium_volume_engagers");
			}

			// The Global currency fields must be filled before the events below are sent.
			Global.sourceType = "Party Bus Claim";
			Global.pcSourced = gemsOffered.ToString();
			Global.gcSourced = "0";
			Global.pcSourcedDouble = gemsOffered;
			Global.gcSourcedDouble = 0;
			Global.monetizedPCCollection += gemsOffered;
			Global.monetizedGCCollection = Global.monetizedGCCollection;
			Global.sourceName = string.Empty + Global.noOfPartyBusRewared;
			Global.offerID = "null";
			Global.pitchResult = "null";
			Global.pitchID = string.Empty+Global.partyBusLevel;
			AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);
			AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.party_bus_reward_claimed);

			Global.sourceName = "Party Bus Level " + Global.partyBusLevel;
			//Now calculate the party bus level
            CalculatePartyBusLevel();
            // The save runs after CalculatePartyBusLevel, so the saved data includes any new
            // level.
            Playblazer.PBManager.instance.SavePartyBusData(true);

            // Measures from the trip's start time, and a negative difference is recorded as 0
            // minutes.
            TimeSpan timeSpan = (SessionHandler.instance.currentTimeFromServer - ConverterTimerStaredTime);
            if(timeSpan.TotalMinutes <= 0)
            {
                timeInMinForAnalytic = 0;
            }
            else
            {
                timeInMinForAnalytic = timeSpan.TotalMinutes;
            }

			Global.gcSourcedDouble = 0;
			Global.pcSourcedDouble = gemsOffered ;
            SeenBanner = true;
		}
	}

	//2nd State where trip is going on and on clicking on truck he gets this
	private void OpenConvertingPage()
	{
		// The trip page. If the screen was reopened in the middle of a trip, the truck and NPC are
		// replaced by the trip object. After a fresh purchase the truck is left up so its exit
		// animation can play.
		participateButton.SetActive(false);
		if(!cameFromConverterPage)
		{
			doubleDeckerTruckObject.SetActive(false);
			doubDeckerNPCCharacter.SetActive(false);
			doubleDeckerTripObject.SetActive(true);

        }

        cooldownTimer.transform.parent.gameObject.SetActive(true);
        infoButton.GetComponent<Button>().enabled = true;
    }
    /// <summary>
    /// Shown during a trip in place of the truck and the NPC, and hidden again on the claim and
    /// idle pages.
    /// </summary>
    public GameObject doubleDeckerTripObject;

	//3rd State where we have claim is to be called
	private void OpenConvertedPage()
	{
        // The claim page. The first view after a trip plays the truck entry animation. Later views
        // show the NPC, the claim text and the claim button straight away, with the animator
        // turned off so the truck stays still.
        infoButton.GetComponent<Button>().enabled = true;
        timerText.text = string.Empty;
        timerImg.SetActive(false);
        cooldownTimer.transform.parent.gameObject.SetActive(false);
        if (!SeenAnimationOnClaim)
        {
            StartTruckIncomingAnimation();
            SoundManager.instance.PlaySFX(SoundState.SFX_BUS_START);
        }
        else
            {
            doubDeckerNPCCharacter.SetActive(true);
            doubleDeckerTripObject.SetActive(false);
            doubDeckerNPCCharacter.SetActive(true);
            if (Global.oldLanguageSelected == "Arabic")
            {
                npcCalloutTextReference.text = ArabicSupport.ArabicFixer.Fix(Localization.Get(npcCalloutTextAtClaim), false, false);
                if (npcCalloutTextReference.alignment == TextAnchor.MiddleLeft)
                {
                    npcCalloutTextReference.alignment = TextAnchor.MiddleRight;
                }
            }
            else
            {
                npcCalloutTextReference.text = Localization.Get(npcCalloutTextAtClaim);
            }
            claimButton.SetActive(true);
            doubleDeckerTruckAnimator.enabled = false;
        }
        cityMapCoinGemsAnimation.SetActive(true);
        cityMapTruckObject.SetActive (true);
        if(Global.isCruiseRoyaleOnBoardingDone)
        {
            cityMapDDPlayButton.SetActive(true);
        }
     
        cityMapTimerImage.SetActive (false);
        cityMapTimerObj.SetActive(false);

    }

	void OpenConverterPage()
	{
		// The idle page shows the truck, the NPC and the participate button and hides the trip
		// object and the claim button. It then shows either the cap message or the default NPC
		// text.
		doubleDeckerTruckObject.SetActive(true);
		doubDeckerNPCCharacter.SetActive(true);

		doubleDeckerTripObject.SetActive(false);
			
		participateButton.SetActive(true);

		claimButton.SetActive(false);
        if (partyBusCapEnabled && GameManager.TG >= capLimit && Global.IsPartyBusOnBoardingDone)
        {
            participateButtonParent.SetActive(false);
            if (Global.oldLanguageSelected == "Arabic")
            {
                npcCalloutTextReference.text = ArabicSupport.ArabicFixer.Fix(Localization.Get(intractionOff), false, false);
                npcCalloutTextReference.text = npcCalloutTextReference.text.Replace("][X-1", (capLimit - 1).ToString());
                npcCalloutTextReference.text = npcCalloutTextReference.text.Replace("][X", capLimit.ToString());
                if (npcCalloutTextReference.alignment == TextAnchor.MiddleLeft)
                {
                    npcCalloutTextReference.alignment = TextAnchor.MiddleRight;
                }
            }
            else
            {

                npcCalloutTextReference.text = Localization.Get(intractionOff);
                // For example, with capLimit at 40, [X] becomes 40 and [X-1] becomes 39.
                npcCalloutTextReference.text = npcCalloutTextReference.text.Replace("[X]", capLimit.ToString());
                npcCalloutTextReference.text = npcCalloutTextReference.text.Replace("[X-1]", (capLimit - 1).ToString());
            }
        }
        else
        {
            participateButtonParent.SetActive(true);
            if (Global.oldLanguageSelected == "Arabic")
            {
                npcCalloutTextReference.text = ArabicSupport.ArabicFixer.Fix(Localization.Get(defaultNPCText), false, false);
                if (npcCalloutTextReference.alignment == TextAnchor.MiddleLeft)
                {
                    npcCalloutTextReference.alignment = TextAnchor.MiddleRight;
                }
            }
            else
            {
                npcCalloutTextReference.text = Localization.Get(defaultNPCText);
            }
        }

        // The map countdown is hidden because no trip is running on this page.
        cityMapTimerObj.SetActive(false);
    }

    [Space(20)]
    [Header("       CONVERTER PAGE REFERENCES")]
    public GameObject participateButton;
    public string npcCalloutTextAtButtonPress;

    public void OnExitCustom()
	{

	}

	/// <summary>
	/// The entry and exit animations share one Animator and differ only in the controller assigned
	/// to it; enabling the animator again undoes the disable done on the claim page.
	/// </summary>
	public void StartTruckIncomingAnimation ()
	{
		doubleDeckerTruckObject.SetActive(true);
		doubleDeckerTruckAnimator.enabled = true;
		doubleDeckerTruckAnimator.runtimeAnimatorController = doubleDeckerTruckEntryAnimator;
	}

	public void StartTruckOutGoingAnimation ()
	{
		doubleDeckerTruckObject.SetActive(true);
		doubleDeckerTruckAnimator.enabled = true;
		doubleDeckerTruckAnimator.runtimeAnimatorController = doubleDeckerTruckExitAnimator;
	}

    [Space(20)]
    [Header("       CONVERTING PAGE REFERENCES")]
    public Text cooldownTimer;
    /// <summary>
    /// The localized text for this key needs an [HH:MM:SS] placeholder for the countdown to appear
    /// inside the callout.
    /// </summary>
    public string npcCalloutTextAtTrip;

    [Space(20)]
    [Header("        CONVERTED PAGE REFERENCES")]
    public GameObject claimButton;
    public string npcCalloutTextAtClaim;

    [Space(20)]
    [Header("        Intraction Off REFERENCES")]
    public GameObject participateButtonParent;
    /// <summary>
    /// The key for the cap message; its text uses [X] for capLimit and [X-1] for capLimit - 1.
    /// </summary>
    public string intractionOff;

	public void OpenInfoPopUpPartyBus()
    {
        // The popup opens only after the info onboarding, or while that onboarding step is on
        // screen. Tapping during the step completes both onboarding flags, restores the back
        // button and saves.
        if (Global.IsPartyBusInfoOnBoardingDone || (OnBoarding.instance.onBoardingPlaying && OnBoarding.instance.currentBoardingID == InGameBoardingIDs.tapOnInfoButtonPartyBus))
        {
            if (OnBoarding.instance.onBoardingPlaying && OnBoarding.instance.currentBoardingID == InGameBoardingIDs.tapOnInfoButtonPartyBus)
            {
                OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.tapOnInfoButtonPartyBus);
                OnBoarding.instance.onBoardingPlaying = false;
                Global.IsPartyBusInfoOnBoardingDone = true;
                Global.IsPartyBusOnBoardingDone = true;
                slotMachineState.backButton.SetActive(true);
                Playblazer.PBManager.instance.SavePartyBusData(true);

            }
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
            infoPopUp.SetActive(true);

            // With the cap on, the bottom text states the cap, with capLimit put in place of the
            // placeholder.
            if(partyBusCapEnabled)
            {
                if (Global.oldLanguageSelected == "Arabic")
                {
                    infoPopupBottonText.text = Localization.Get("pbcap2").Replace("]X[", capLimit.ToString());
                }
                else
                {
                    infoPopupBottonText.text = Localization.Get("pbcap2").Replace("[X]", capLimit.ToString());
                }
            }
            else
            {
                infoPopupBottonText.text = Localization.Get("partyBusNewText3");
            }
            // The reset must come first: it greys every level and stops each animator, and the set
            // step then paints only the unlocked levels.
            RestInfoPopUpElements();
            SetInfoPopUpElements();
        }
    }

    public Text infoPopupBottonText;
    /// <summary>
    /// Makes all five slots grey, turns off each Party_Bus animator and labels each slot "level N"
    /// from 1 to 5.
    /// </summary>
    public void RestInfoPopUpElements()
    {
        Debug.Log("Reset Called");
        for(int i=0;i<5;i++)
        {
            busInfoBGImage[i].sprite = greySpriteForBG;
            GameObject anim = busInfoBGImage[i].transform.parent.Find("Party_Bus").gameObject;
            anim.GetComponent<Animator>().enabled = false;
            busLevelTextRef[i].text = Localization.Get("level") + " " + (i+1).ToString();
        }
    }

    /// <summary>
    /// Paints slots 0 to Global.partyBusLevel blue and animates only the current one; for example,
    /// level 2 turns slots 0, 1 and 2 blue and animates slot 2.
    /// </summary>
    public void SetInfoPopUpElements()
    {
        for (int i = 0; i <= Global.partyBusLevel; i++)
        {
            busInfoBGImage[i].sprite = blueSpriteForBG;
            if (i == Global.partyBusLevel)
            {
                GameObject anim = busInfoBGImage[i].transform.parent.Find("Party_Bus").gameObject;
                anim.GetComponent<Animator>().enabled = true;
            }
        }
    }

    /// <summary>
    /// Resets the slots when the popup closes, so none stays blue or animated while hidden.
    /// </summary>
    public void CloseInfoPopUp()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        infoPopUp.SetActive(false);
        RestInfoPopUpElements();
    }

	/// <summary>
	/// Ends a trip from either the cooldown or the reward state without paying gemsOffered or
	/// changing GameManager.TC. It updates the claim counters, the day count and the level, then
	/// saves. A timer already running stops updating, because its body only runs while
	/// IsCoolDownPeriodOn is true.
	/// </summary>
	public void ClaimPartyBusGemsOnQuestOnVariant()
    {
        if (CanClaimConvertedReward || IsCoolDownPeriodOn)
        {
            CalculatePartyBusConfigData();
            CanClaimConvertedReward = false;
            Debug.LogError("Update State - Party bus");
            IsCoolDownPeriodOn = false;
            cameFromConverterPage = true;
            shouldFireAnalyticsEvent = false;
            counter = 0;
            Global.noOfPartyBusRewared++;
            Global.lastPartyClaimTime = SessionHandler.instance.CurrentTimeFromServer.ToString();
            if (PartyStartedDate.Day == DateTime.Today.Day)
            {
                PartiesDay++;
            }
            else
            {
                PartiesDay = 0;
            }
            CalculatePartyBusLevel();
            Playblazer.PBManager.instance.SavePartyBusData(true);
        }
    }

}

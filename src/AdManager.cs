/*
 * Runs rewarded-video ads through IronSource and an offer wall through Tapjoy for five placements,
 * and grants coins, gems, a slot-machine roll or a shorter exterior upgrade when an ad completes.
 * A button calls a ShowAdFor... method, which sets a pending-click flag and, usually after a short
 * coroutine delay, stores the placement in the static adPlacement and asks IronSource to show a
 * video. The SDK callbacks then switch on adPlacement to decide what to track and reward, so
 * adPlacement must be set before every show. CheckAdStatus sets each placement's buttons and
 * returns a small state code that callers store or ignore. The free-spin and capped-TV cooldowns
 * keep their start times in PlayerPrefs and are counted down by once-a-second coroutines against
 * server time, while ad and offer-wall counters in PlayerPrefs move the player between
 * push-notification topics.
 */
using TiltingPoint;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;
using TopicsAndProperties;
using TapjoyUnity;

/// <summary>
/// Scene component reached through the static instance property. Most of its state is static or
/// stored in PlayerPrefs, so cooldowns, counters and the current placement carry over between
/// scenes and app restarts, while click flags and UI references belong to each instance.
/// </summary>
public class AdManager : MonoBehaviour {
	/// <summary>
	/// Receives the "+N%" bonus label that CheckAdStatus writes when it offers the level earning
	/// booster on the result screen.
	/// </summary>
	public Text levelResultStateBonusTextRef;
	public Transform capTVPos1, capTVPos2;
	/// <summary>
	/// coinParticle is hidden while the booster is on offer and shown when its reward arrives.
	/// timerParticleForExterior is moved onto the upgraded item's timer when a speed-up is
	/// rewarded. virtualAd is the overlay that showRewardedVideo shows for five seconds.
	/// </summary>
	public GameObject coinParticle, timerParticleForExterior, virtualAd;
	/// <summary>
	/// TapJoy Handlers
	/// </summary>
	public TJPlacement samplePlacement;
	/// <summary>
	/// Tapjoy placement name used to create samplePlacement, and also copied into
	/// Global.placementName when the offer wall is opened.
	/// </summary>
	public string placementName = "TapPlacement";
	/// <summary>
	/// Passed to IronSource.Agent.init in Start. Because isIronSourceInitialized is static, only
	/// the first instance to run Start uses its value.
	/// </summary>
	public string appKey = "YOUR_IRONSOURCE_APP_KEY";
	/// <summary>
	/// Index of the selected exterior upgrade item, or -1 when none is selected. CheckAdStatus
	/// repositions buttons only when it is not -1. The speed-up reward code uses it directly as an
	/// index into the city's upgrade lists.
	/// </summary>
	public static int itemSelectedForExterior = -1;
	/// <summary>
	/// Placement of the most recent show request. Because the IronSource callbacks carry no
	/// placement of their own here, each handler switches on this value. The Default value matches
	/// no case, so a callback that arrives before any request only runs the shared code after the
	/// switch.
	/// </summary>
	public static AdPlacement adPlacement = AdPlacement.Default;
	// Cruse royal
	public static int maxLimitForCruseRoyalFreeSpin = 1;
	/// <summary>
	/// Slot machine that is rolled and turned when a free-spin ad is rewarded.
	/// </summary>
	public SlotMachine slotMachineManagerScript;
	public static DateTime startTimeForResetFreeSpinAd = new DateTime();
	public static DateTime startTimeForCappedTVAd = new DateTime();
	/// <summary>
	/// Length of the free-spin cooldown in minutes. The default 240 gives four hours, and
	/// CheckRewardAndTiming replaces it with the Free_Spin placement's reward amount whenever that
	/// placement info is available.
	/// </summary>
	public static int coolDownTimerForFreeSpinInMin = 240;
	/// <summary>
	/// Length of the capped-TV cooldown in minutes. CheckRewardAndTiming overwrites it with the
	/// Capped_TV placement's reward amount, so that value is read as minutes here. For example, a
	/// reward amount of 180 gives a three-hour cooldown.
	/// </summary>
	public static int coolDownTimerForCappedTVInMin = 240;
	/// <summary>
	/// CheckAdStatus returns 0 for the level earning booster only while this is true. When it is
	/// false and a video is available, the booster case falls through and returns 3.
	/// </summary>
	public bool isAdShownOnResultScreen = false;
	public static int coolDownTimerForFreeSpinInMinForCheat = 2;
	public static int rewardGemAmountForCappedTV = 1;
	/// <summary>
	/// Coins shown in the store and granted by the Free_Coins reward. CheckRewardAndTiming
	/// refreshes it from placement info, and each reward overwrites it with the amount carried by
	/// the rewarded placement.
	/// </summary>
	public static int rewardCoinAmountForFreeCoin = 20;
	/// <summary>
	/// Percentage of the level's base earnings that the booster adds. It is used by
	/// GetRewardAmountForLevelEarningBooster and refreshed from the Level_Earning_Booster
	/// placement's reward amount.
	/// </summary>
	public static int rewardPercentForLevelEarningBooster = 30;
	public static int reducePercentForExteriorUpgradeSpeedup = 50;
	/// <summary>
	/// Coin bonus computed by GetRewardAmountForLevelEarningBooster. Both reward paths add this
	/// stored value as it stands, so it must be computed for the current level before the booster
	/// ad is rewarded. Until then it holds 0 or the previous level's figure.
	/// </summary>
	public static int rewardAmountForLevelEarningBooster;
	/// <summary>
	/// State code from the last CheckAdStatus(Capped_TV) call made by the reward and timer code. It
	/// is -1 until the first such call.
	/// </summary>
	public int cappTVAdState = -1;
	private bool isRewardClaimed = false;
	///
	public FreeSpinObjects freeSpinObjects = null;
	public CappedTVObjects cappedTVObjects = null;
	public FreeCoinObjects freeCoinObjects = null;
	public ExteriorUpgradeSpeedupObjects exteriorUpgradeSpeedupObjects = null;
	public LevelEarningBoosterObjects levelEarningBoosterObjects = null;
	/// <summary>
	/// Stored as the string "True" or "False" because PlayerPrefs has no bool type, and read back
	/// with bool.Parse. It becomes true when any rewarded video opens. Start uses it to pick the
	/// ad_avoiders topic subscription.
	/// </summary>
	public static bool AdViewer
	{
		get
		{
			return bool.Parse(PlayerPrefs.GetString("AdViewer", false.ToString()));
		}
		set
		{
			PlayerPrefs.SetString("AdViewer", value.ToString());
		}
	}

	/// <summary>
	/// Stored with DateTime.ToString and parsed back. With no stored value, it defaults to today's
	/// date, so the daily counter comparison in the reward handler counts as the same day.
	/// </summary>
	public static DateTime LastAdViewDate
	{
		get
		{
			return DateTime.Parse(PlayerPrefs.GetString("LastAdViewedDate", DateTime.Today.ToString()));
		}
		set
		{
			PlayerPrefs.SetString("LastAdViewedDate", value.ToString());
		}
	}


	/// <summary>
	/// Per-day ad counter. The reward handler increments it on the same day and resets it to 0 on
	/// another day. The values 3 and 5 move the player into the medium and high frequency topics.
	/// </summary>
	public static int AdCount
	{
		get
		{
			return PlayerPrefs.GetInt("AdsViewCount", 0);
		}
		set
		{
			PlayerPrefs.SetInt("AdsViewCount", value);
		}
	}

	/// <summary>
	/// Lifetime count of rewarded ads. It is incremented once per reward and pushed to the player
	/// properties and analytics.
	/// </summary>
	public static int TotalAdsViewedCount
	{
		get
		{
			return PlayerPrefs.GetInt("TotalAdsViewedCount", 0);
		}
		set
		{
			PlayerPrefs.SetInt("TotalAdsViewedCount", value);
		}
	}

	/// <summary>
	/// Same string-encoded bool scheme as AdViewer. Start reads it to subscribe to or leave the
	/// offerwall_avoiders topic.
	/// </summary>
	public static bool OfferWallViewer
	{
		get
		{
			return bool.Parse(PlayerPrefs.GetString("OfferWallViewer", false.ToString()));
		}
		set
		{
			PlayerPrefs.SetString("OfferWallViewer", value.ToString());
		}
	}

	/// <summary>
	/// Defaults to today, so HandleEarnedCurrency treats an empty value as the same day and
	/// increments OfferWallCount.
	/// </summary>
	public static DateTime LastOfferWallViewDate
	{
		get
		{
			return DateTime.Parse(PlayerPrefs.GetString("LastOfferWallViewDate", DateTime.Today.ToString()));
		}
		set
		{
			PlayerPrefs.SetString("LastOfferWallViewDate", value.ToString());
		}
	}

	/// <summary>
	/// Per-day offer wall completion counter. The values 2 and 4 move the player into the medium
	/// and high frequency offer wall topics.
	/// </summary>
	public static int OfferWallCount
	{
		get
		{
			return PlayerPrefs.GetInt("OfferWallCount", 0);
		}
		set
		{
			PlayerPrefs.SetInt("OfferWallCount", value);
		}
	}

	/// <summary>
	/// Start of the free-spin cooldown, kept as a DateTime string. The default is the string of new
	/// DateTime(), and RunTimerForFreeSpin compares against that same string to mean "no start time
	/// yet". Writing that string back is how the cooldown is cleared.
	/// </summary>
	public static string startTimeForResetFreeSpinAdStr
	{
		get
		{
			string key = "startTimeForResetFreeSpinAdStr";
			DateTime defaultValue = new DateTime();
			return PlayerPrefs.GetString(key, defaultValue.ToString());
		}
		set
		{
			PlayerPrefs.SetString("startTimeForResetFreeSpinAdStr", value);
		}
	}

	/// <summary>
	/// Start of the capped-TV cooldown, using the same new DateTime() string as its "not set"
	/// marker. The open, close and reward handlers write the server time here, and
	/// RunTimerForCappedTV clears it when the cooldown ends.
	/// </summary>
	public static string startTimeForCappedTVAdStr
	{
		get
		{
			string key = "startTimeForCappedTVAdStr";
			DateTime defaultValue = new DateTime();
			return PlayerPrefs.GetString(key, defaultValue.ToString());
		}
		set
		{
			PlayerPrefs.SetString("startTimeForCappedTVAdStr", value);
		}
	}

	/// <summary>
	/// Persisted through PlayerPrefsX, so a free-spin cooldown survives a restart and Start resumes
	/// its timer. RunTimerForFreeSpin loops while this is true, and clearing it ends that loop on
	/// its next pass.
	/// </summary>
	public static bool isTimerStartedForCruseRoyalFreeSpin
	{
		get
		{
			return PlayerPrefsX.GetBool("isTimerStartedForCruseRoyalFreeSpin", false);
		}
		set
		{
			PlayerPrefsX.SetBool("isTimerStartedForCruseRoyalFreeSpin", value);
		}
	}

	/// <summary>
	/// Persisted flag for a running capped-TV cooldown. Start resumes RunTimerForCappedTV when it
	/// is set, and the timer loop exits once it becomes false.
	/// </summary>
	public static bool isTimerStartedForCappedTV
	{
		get
		{
			return PlayerPrefsX.GetBool("isTimerStartedForCappedTV", false);
		}
		set
		{
			PlayerPrefsX.SetBool("isTimerStartedForCappedTV", value);
		}
	}

	private static AdManager _instance;

	/// <summary>
	/// Returns the instance recorded by Awake. If Awake has not run yet, it searches the scene once
	/// with FindObjectOfType and caches the result.
	/// </summary>
	public static AdManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<AdManager>();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Keeps the first instance that wakes. Later instances do not replace it, but they are not
	/// destroyed either and still subscribe to the SDK events in OnEnable.
	/// </summary>
	private void Awake()
	{
		if (_instance == null)
		{
			_instance = this;
		}
	}

	/// <summary>
	/// Static so IronSource.Agent.init runs once per app session, even when this component is
	/// recreated with a new scene. OnEnable and OnApplicationFocus also use it to decide whether
	/// placement settings can be refreshed.
	/// </summary>
	public static bool isIronSourceInitialized = false;
	/// <summary>
	/// The isAdFor...Clicked flags swallow repeated taps while a show is pending. They are cleared
	/// when the ad opens or closes, and per placement on reward. A show that fails or is not started
	/// clears its flag.
	/// </summary>
	private bool isAdForLevelEarningClicked = false;
	private bool isAdForFreeCoinClicked = false;
	private bool isAdForExteriorUpgradeClicked = false;
	private bool isAdForFreeSpinClicked = false;
	private bool isAdForCappedTVClicked = false;
	/// <summary>
	/// Set when the booster reward is granted. Once it is true, CheckAdStatus no longer offers the
	/// booster from this instance.
	/// </summary>
	private bool isLevelEarningBoosterReceived = false;

	/// <summary>
	/// Runs before Start in Unity's lifecycle. On the first enable, isIronSourceInitialized is
	/// still false, so the settings refresh waits for a later enable or a focus event. Every
	/// handler added here is removed in OnDisable, so re-enabling does not stack duplicate
	/// callbacks.
	/// </summary>
	private void OnEnable()
	{
		IronSourceEvents.onRewardedVideoAdOpenedEvent += RewardedVideoAdOpenedEvent;
		IronSourceEvents.onRewardedVideoAdRewardedEvent += RewardedVideoAdRewardedEvent;
		IronSourceEvents.onRewardedVideoAdClosedEvent += RewardedVideoAdClosedEvent;
		IronSourceEvents.onRewardedVideoAdClickedEvent += RewardedVideoAdClickedEvent;
		IronSourceEvents.onRewardedVideoAdEndedEvent += RewardedVideoAdEndedEvent;
		IronSourceEvents.onRewardedVideoAdStartedEvent += RewardedVideoAdStartedEvent;
		IronSourceEvents.onRewardedVideoAdShowFailedEvent += RewardedVideoAdFailedEvent;

		// Add Tapjoy Event Here
		Tapjoy.OnConnectSuccess += HandleConnectSuccess;
		Tapjoy.OnConnectFailure += HandleConnectFailure;
		TJPlacement.OnContentReady += HandlePlacementContentReady;
		TJPlacement.OnContentShow += HandlePlacementContentShow;
		TJPlacement.OnContentDismiss += HandlePlacementContentDismiss;
		TJPlacement.OnRequestSuccess += HandlePlacementRequestSuccess;
		TJPlacement.OnRequestFailure += HandlePlacementRequestFailure;
		TJPlacement.OnRewardRequest += HandleOnRewardRequest;
		TJPlacement.OnPurchaseRequest += HandleOnPurchaseRequest;
		Tapjoy.OnGetCurrencyBalanceResponse += HandleGetCurrencyBalanceResponse;
		Tapjoy.OnGetCurrencyBalanceResponseFailure += HandleGetCurrencyBalanceResponseFailure;
		Tapjoy.OnEarnedCurrency += HandleEarnedCurrency;

		// After a scene change, IronSource is already initialized, so the placement reward values
		// are reloaded at once.
		if (isIronSourceInitialized)
		{
			StartCoroutine(CheckRewardAndTiming());
		}
	}

	/// <summary>
	/// Mirrors OnEnable exactly. A disabled manager gets no ad callbacks, so a reward that
	/// completes while it is disabled is not granted by this instance.
	/// </summary>
	private void OnDisable()
	{
		IronSourceEvents.onRewardedVideoAdOpenedEvent -= RewardedVideoAdOpenedEvent;
		IronSourceEvents.onRewardedVideoAdRewardedEvent -= RewardedVideoAdRewardedEvent;
		IronSourceEvents.onRewardedVideoAdClosedEvent -= RewardedVideoAdClosedEvent;
		IronSourceEvents.onRewardedVideoAdClickedEvent -= RewardedVideoAdClickedEvent;
		IronSourceEvents.onRewardedVideoAdEndedEvent -= RewardedVideoAdEndedEvent;
		IronSourceEvents.onRewardedVideoAdStartedEvent -= RewardedVideoAdStartedEvent;
		IronSourceEvents.onRewardedVideoAdShowFailedEvent -= RewardedVideoAdFailedEvent;

		// Remove Tapjoy Event Here
		Tapjoy.OnConnectSuccess -= HandleConnectSuccess;
		Tapjoy.OnConnectFailure -= HandleConnectFailure;
		TJPlacement.OnContentReady -= HandlePlacementContentReady;
		TJPlacement.OnContentShow -= HandlePlacementContentShow;
		TJPlacement.OnContentDismiss -= HandlePlacementContentDismiss;
		TJPlacement.OnRequestSuccess -= HandlePlacementRequestSuccess;
		TJPlacement.OnRequestFailure -= HandlePlacementRequestFailure;
		TJPlacement.OnRewardRequest -= HandleOnRewardRequest;
		TJPlacement.OnPurchaseRequest -= HandleOnPurchaseRequest;
		Tapjoy.OnGetCurrencyBalanceResponse -= HandleGetCurrencyBalanceResponse;
		Tapjoy.OnGetCurrencyBalanceResponseFailure -= HandleGetCurrencyBalanceResponseFailure;
		Tapjoy.OnEarnedCurrency -= HandleEarnedCurrency;
	}

	/// <summary>
	/// Connects Tapjoy, initializes IronSource once per session, resumes any persisted cooldown
	/// timers, and sets the avoider topics from the stored viewer flags.
	/// </summary>
	private void Start()
	{
		TapjoyConnect();
		if (!isIronSourceInitialized)
		{
			IronSource.Agent.init(appKey);
			isIronSourceInitialized = true;
			IronSource.Agent.setAdaptersDebug(true);
		}
		// The free-spin countdown measures elapsed time as server time plus tick. The tick clock
		// is therefore started alongside it unless that clock is already running.
		if (isTimerStartedForCruseRoyalFreeSpin && !isTimerRunningForFreeSpin)
		{
			if (!isTimerRunningForSpin)
			{
				StartCoroutine(SetCurrentServerTime());
			}
			StartCoroutine(RunTimerForFreeSpin());
		}
		// The running flag stops Start from launching a second capped-TV loop when the coroutine
		// is already counting down.
		if (isTimerStartedForCappedTV && !isTimerRunningForCappedTV)
		{
			StartCoroutine(RunTimerForCappedTV());
		}
		if (!AdViewer)
		{
			TopicsManager.GetInstance().SubscribeToTopic("ad_avoiders");
		}
		else
		{
			TopicsManager.GetInstance().UnsubscribeToTopic("ad_avoiders");
		}
		if (!OfferWallViewer)
		{
			TopicsManager.GetInstance().SubscribeToTopic("offerwall_avoiders");
		}
		else
		{
			TopicsManager.GetInstance().UnsubscribeToTopic("offerwall_avoiders");
		}
	}

	/// <summary>
	/// Reads settings that arrive as IronSource placement reward amounts: the capped-TV cooldown,
	/// free coin amount, booster percent, speed-up percent and free-spin cooldown. A 0.2 second
	/// pause separates each read. A placement that returns null leaves its current value unchanged.
	/// </summary>
	IEnumerator CheckRewardAndTiming()
	{
		float delay = 0.2f;
		yield return new WaitUntil(() => MenuSystem.CheckInternetConnection() && MenuSystem.isOnlinePlayer);
		yield return new WaitUntil(() => isIronSourceInitialized == true);
		// The connection is checked again because it can drop while the coroutine waits for
		// initialization. If it has dropped, nothing is read.
		if (MenuSystem.CheckInternetConnection() && MenuSystem.isOnlinePlayer)
		{
			yield return new WaitUntil(() => IronSource.Agent != null);
			yield return new WaitForSeconds(delay);
			// The Capped_TV placement's reward amount is read as cooldown minutes, not as a
			// currency amount.
			IronSourcePlacement placement = IronSource.Agent.getPlacementInfo(AdPlacement.Capped_TV.ToString());
			if (placement != null)
			{
				coolDownTimerForCappedTVInMin = placement.getRewardAmount();
			}
			yield return new WaitForSeconds(delay);
			placement = IronSource.Agent.getPlacementInfo(AdPlacement.Free_Coins.ToString());
			if (placement != null)
			{
				rewardCoinAmountForFreeCoin = placement.getRewardAmount();
			}
			// The store label is updated directly, because it may already be on screen with the
			// old amount.
			if (StoreMenuState.instance != null && StoreMenuState.instance.iAPMenuUIElements.freeCoinRewardText != null)
			{
				StoreMenuState.instance.iAPMenuUIElements.freeCoinRewardText.text = rewardCoinAmountForFreeCoin.ToString();
			}
			yield return new WaitForSeconds(delay);
			placement = IronSource.Agent.getPlacementInfo(AdPlacement.Level_Earning_Booster.ToString());
			if (placement != null)
			{
				rewardPercentForLevelEarningBooster = placement.getRewardAmount();
			}
			yield return new WaitForSeconds(delay);
			placement = IronSource.Agent.getPlacementInfo(AdPlacement.Exterior_Upgrade_Speedup.ToString());
			if (placement != null)
			{
				reducePercentForExteriorUpgradeSpeedup = placement.getRewardAmount();
			}
			yield return new WaitForSeconds(delay);
			placement = IronSource.Agent.getPlacementInfo(AdPlacement.Free_Spin.ToString());
			if (placement != null)
			{
				coolDownTimerForFreeSpinInMin = placement.getRewardAmount();
				// Both the free-spin cooldown and its cheat counterpart take the same placement
				// value.
				coolDownTimerForFreeSpinInMinForCheat = placement.getRewardAmount();
			}
		}
		yield return null;
	}

	/// <summary>
	/// Entry point for the booster button. The click flag makes repeat taps do nothing until a
	/// callback or a failed attempt clears it.
	/// </summary>
	public void ShowAdForLevelEarningBooster()
	{
		if (!isAdForLevelEarningClicked)
		{
			isAdForLevelEarningClicked = true;
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
			StartCoroutine(StartShowingAdForLevelEarningBooster());
		}
	}

	/// <summary>
	/// The 0.2 second wait runs before availability is checked. On success, the click flag stays
	/// set and the coroutine leaves through yield break, so only the SDK callbacks clear it.
	/// </summary>
	private IEnumerator StartShowingAdForLevelEarningBooster()
	{
		yield return new WaitForSeconds(0.2f);
		// When no video is available or the placement is capped, nothing is shown and the click
		// flag is cleared.
		if (MenuSystem.CheckInternetConnection() && IronSource.Agent.isRewardedVideoAvailable())
		{
			if (!IronSource.Agent.isRewardedVideoPlacementCapped(AdPlacement.Level_Earning_Booster.ToString()))
			{
				// adPlacement is set before the show call, because the callbacks fired by
				// showRewardedVideo switch on it.
				adPlacement = AdPlacement.Level_Earning_Booster;
				IronSource.Agent.showRewardedVideo(adPlacement.ToString());
				Global.sourceName = "IronSource";
				Global.pitchID = "Level Earning Booster";
				AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.swrve_ads_tapped);
				yield break;
			}
		}
		isAdForLevelEarningClicked = false;
	}

	/// <summary>
	/// When the in-game view is active, the video is shown at once without the coroutine delay.
	/// Otherwise StartShowingAdForFreeCoin handles it. In both paths, the analytics tap event and
	/// adPlacement assignment at the end run whether or not a video is shown.
	/// </summary>
	public void ShowAdForFreeCoin()
	{
		if (!isAdForFreeCoinClicked)
		{
			isAdForFreeCoinClicked = true;
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
			if (InGameState.instance != null && InGameState.instance.gamePlay.activeSelf)
			{
				// The flag is cleared first and set again only when a show actually starts. This
				// way an unavailable or capped placement leaves the button usable.
				isAdForFreeCoinClicked = false;
				if (MenuSystem.CheckInternetConnection() && IronSource.Agent.isRewardedVideoAvailable())
				{
					if (!IronSource.Agent.isRewardedVideoPlacementCapped(AdPlacement.Free_Coins.ToString()))
					{
						isAdForFreeCoinClicked = true;
						adPlacement = AdPlacement.Free_Coins;
						Global.sourceName = "IronSource";
						Global.placementName = AdPlacement.Free_Coins.ToString();
						IronSource.Agent.showRewardedVideo(adPlacement.ToString());
					}
				}
			}
			else
			{
				StartCoroutine(StartShowingAdForFreeCoin());
			}
			// adPlacement is set to Free_Coins here even when no video starts, so later callbacks
			// read Free_Coins until another request changes it.
			adPlacement = AdPlacement.Free_Coins;
			Global.sourceName = "IronSource";
			Global.pitchID = "Free Coins";
			AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.swrve_ads_tapped);
		}
	}

	/// <summary>
	/// Same delayed check-and-show pattern as the booster. The flag is cleared only when no video
	/// could be shown.
	/// </summary>
	private IEnumerator StartShowingAdForFreeCoin()
	{
		yield return new WaitForSeconds(0.2f);
		if (MenuSystem.CheckInternetConnection() && IronSource.Agent.isRewardedVideoAvailable())
		{
			if (!IronSource.Agent.isRewardedVideoPlacementCapped(AdPlacement.Free_Coins.ToString()))
			{
				adPlacement = AdPlacement.Free_Coins;
				Global.sourceName = "IronSource";
				Global.placementName = AdPlacement.Free_Coins.ToString();
				IronSource.Agent.showRewardedVideo(adPlacement.ToString());
				yield break;
			}
		}
		isAdForFreeCoinClicked = false;
	}

	/// <summary>
	/// The sourced XP and currency values are zeroed before the tap event is sent, so the event
	/// does not carry amounts left from an earlier reward.
	/// </summary>
	public void ShowAdForExteriorUpgradeSpeedUp()
	{
		if (!isAdForExteriorUpgradeClicked)
		{
			isAdForExteriorUpgradeClicked = true;
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
			double val = 0;
			Global.xpSourced = val;
			Global.gcSourcedDouble = val;
			Global.pcSourcedDouble = val;
			Global.sourceName = "IronSource";
			Global.pitchID = "Exterior Upgrade Speedup";
			AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.swrve_ads_tapped);
			StartCoroutine(StartShowingAdForExteriorUpgradeSpeedUp());
		}
	}

	private IEnumerator StartShowingAdForExteriorUpgradeSpeedUp()
	{
		yield return new WaitForSeconds(0.2f);
		if (MenuSystem.CheckInternetConnection() && IronSource.Agent.isRewardedVideoAvailable())
		{
			if (!IronSource.Agent.isRewardedVideoPlacementCapped(AdPlacement.Exterior_Upgrade_Speedup.ToString()))
			{
				adPlacement = AdPlacement.Exterior_Upgrade_Speedup;
				Global.sourceName = "IronSource";
				Global.placementName = AdPlacement.Exterior_Upgrade_Speedup.ToString();
				IronSource.Agent.showRewardedVideo(adPlacement.ToString());
				yield break;
			}
		}
		isAdForExteriorUpgradeClicked = false;
	}

	/// <summary>
	/// Hides the slot machine's text pop-up before the delayed show, if that state and pop-up exist
	/// on the MenuSystem object.
	/// </summary>
	public void ShowAdForFreeSpin()
	{
		if (!isAdForFreeSpinClicked)
		{
			if (MenuSystem.instance.GetComponent<SlotMachineState>() != null && MenuSystem.instance.GetComponent<SlotMachineState>().textPopUp != null)
			{
				MenuSystem.instance.GetComponent<SlotMachineState>().textPopUp.SetActive(false);
			}
			isAdForFreeSpinClicked = true;
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
			Global.sourceName = "IronSource";
			Global.pitchID = "Free Spin";
			AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.swrve_ads_tapped);
			StartCoroutine(StartShowingAdShowAdForFreeSpin());
		}
	}

	/// <summary>
	/// Taps are ignored while MenuSystem.isBackDisabled is true, so no click flag is set then.
	/// </summary>
	public void ShowAdForCappedTV()
	{
		if (MenuSystem.isBackDisabled == true)
		{
			return;
		}
		if (!isAdForCappedTVClicked)
		{
			isAdForCappedTVClicked = true;
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
			Global.sourceName = "IronSource";
			Global.pitchID = "Capped TV";
			AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.swrve_ads_tapped);
			StartCoroutine(StartShowingAdShowAdForCappedTV());
		}
	}

	/// <summary>
	/// Uses a 0.5 second delay and refuses while a free-spin cooldown is running. The placement cap
	/// is not checked here.
	/// </summary>
	private IEnumerator StartShowingAdShowAdForFreeSpin()
	{
		yield return new WaitForSeconds(0.5f);
		if (MenuSystem.CheckInternetConnection() && IronSource.Agent.isRewardedVideoAvailable() && !isTimerStartedForCruseRoyalFreeSpin)
		{
			adPlacement = AdPlacement.Free_Spin;
			Global.sourceName = "IronSource";
			Global.placementName = AdPlacement.Free_Spin.ToString();
			IronSource.Agent.showRewardedVideo(adPlacement.ToString());
		}
		else
		{
			isAdForFreeSpinClicked = false;
		}
	}

	/// <summary>
	/// Refuses while the capped-TV cooldown flag is set, so a video cannot start during a running
	/// cooldown.
	/// </summary>
	private IEnumerator StartShowingAdShowAdForCappedTV()
	{
		yield return new WaitForSeconds(0.5f);
		if (MenuSystem.CheckInternetConnection() && IronSource.Agent.isRewardedVideoAvailable() && !isTimerStartedForCappedTV)
		{
			adPlacement = AdPlacement.Capped_TV;
			Global.sourceName = "IronSource";
			Global.placementName = AdPlacement.Capped_TV.ToString();
			IronSource.Agent.showRewardedVideo(adPlacement.ToString());
		}
		else
		{
			isAdForCappedTVClicked = false;
		}
	}

	/// <summary>
	/// Sets the buttons of one placement to match connectivity, video availability, placement
	/// capping and cooldowns, and returns a code. Within a placement, the capped check comes first
	/// and returns 2. An available, uncapped placement gives 0. No video, or no connection, gives 1
	/// where that branch can be reached. Anything else gives 3. When ads are disabled from the
	/// server, only the capped-TV parent is hidden and every type returns 3.
	/// </summary>
	public int CheckAdStatus(AdPlacement adType)
	{
		if (Global.isAdEnabledFromServer)
		{
			switch (adType)
			{

				case AdPlacement.Level_Earning_Booster:
					if (IronSource.Agent.isRewardedVideoPlacementCapped(AdPlacement.Level_Earning_Booster.ToString()))
					{
						if (levelEarningBoosterObjects.adEnabledButtton != null)
							levelEarningBoosterObjects.adEnabledButtton.SetActive(false);
						if (levelEarningBoosterObjects.adEnabledButttonTextBg != null)
							levelEarningBoosterObjects.adEnabledButttonTextBg.SetActive(false);
						if (levelEarningBoosterObjects.watchAndEarnText != null)
							levelEarningBoosterObjects.watchAndEarnText.gameObject.SetActive(false);
						// Arabic text goes through ArabicFixer, and left-aligned labels are
						// switched to right alignment. Labels already aligned some other way are
						// left as they are.
						if (Global.oldLanguageSelected == "Arabic")
						{
							levelEarningBoosterObjects.moreAdsLaterText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("moreAdsLater"));
							if (levelEarningBoosterObjects.moreAdsLaterText.alignment == TextAnchor.MiddleLeft)
								levelEarningBoosterObjects.moreAdsLaterText.alignment = TextAnchor.MiddleRight;
						}
						else
						{
							levelEarningBoosterObjects.moreAdsLaterText.text = Localization.Get("moreAdsLater");
						}
						// The A/B test pass runs after this method has set the buttons, so it can
						// hide them again for the test variants.
						SetLevelEarningBoosterAccordingToAbTest();
						return 2;
					}
					// Code 0 also requires that the booster has not been received yet and that
					// isAdShownOnResultScreen is true. If either fails, this block is skipped.
					if ((MenuSystem.CheckInternetConnection() && !isLevelEarningBoosterReceived && IronSource.Agent.isRewardedVideoAvailable()))
					{
						if (!IronSource.Agent.isRewardedVideoPlacementCapped(AdPlacement.Level_Earning_Booster.ToString()))
						{
							if (isAdShownOnResultScreen == true)
							{
								if (coinParticle != null)
									coinParticle.SetActive(false);
								if (levelEarningBoosterObjects.adEnabledButtton != null)
									levelEarningBoosterObjects.adEnabledButtton.SetActive(true);
								if (levelEarningBoosterObjects.adEnabledButttonTextBg != null)
									levelEarningBoosterObjects.adEnabledButttonTextBg.SetActive(true);
								if (levelEarningBoosterObjects.watchAndEarnText != null)
									levelEarningBoosterObjects.watchAndEarnText.gameObject.SetActive(true);
								// The label shows the placement's live reward amount. For example,
								// a reward amount of 30 gives "+30%".
								int reward = IronSource.Agent.getPlacementInfo(AdPlacement.Level_Earning_Booster.ToString()).getRewardAmount();
								levelResultStateBonusTextRef.text = "+" + reward + "%";
								SetLevelEarningBoosterAccordingToAbTest();
								return 0;
							}
						}
					}
					// Returns 1 when online with no video and not capped, or when offline. An
					// online, available, uncapped booster that failed the checks above falls
					// through and returns 3.
					if ((MenuSystem.CheckInternetConnection() && !IronSource.Agent.isRewardedVideoAvailable() && !IronSource.Agent.isRewardedVideoPlacementCapped(AdPlacement.Level_Earning_Booster.ToString())) || !MenuSystem.CheckInternetConnection())
					{
						if (levelEarningBoosterObjects.adEnabledButtton != null)
							levelEarningBoosterObjects.adEnabledButtton.SetActive(false);
						if (levelEarningBoosterObjects.adEnabledButttonTextBg != null)
							levelEarningBoosterObjects.adEnabledButttonTextBg.SetActive(false);
						if (levelEarningBoosterObjects.watchAndEarnText != null)
							levelEarningBoosterObjects.watchAndEarnText.gameObject.SetActive(false);
						return 1;
					}
					return 3;
				// Offline hides both offer wall buttons. Online calls HandleConnectSuccess, which
				// creates and requests a new Tapjoy placement each time this case runs.
				case AdPlacement.Free_Coins:
					if (!MenuSystem.CheckInternetConnection())
					{
						if (freeCoinObjects.offerWallEnableButton != null)
							freeCoinObjects.offerWallEnableButton.SetActive(false);
						if (freeCoinObjects.offerWallDisableButton != null)
							freeCoinObjects.offerWallDisableButton.SetActive(false);
						if (StoreMenuState.instance != null && StoreMenuState.instance.iAPMenuUIElements.freeCoinRewardText != null)
							StoreMenuState.instance.iAPMenuUIElements.freeCoinRewardText.text= rewardCoinAmountForFreeCoin.ToString();
					}
					else
					{
						HandleConnectSuccess();
					}
					// Being offline is handled here as well, so Free_Coins returns 2 rather than 1
					// when there is no connection.
					if (IronSource.Agent.isRewardedVideoPlacementCapped(AdPlacement.Free_Coins.ToString()) || !MenuSystem.CheckInternetConnection())
					{
						if (freeCoinObjects.adDisabledButtton != null)
							freeCoinObjects.adDisabledButtton.SetActive(true);
						return 2;
					}
					if ((MenuSystem.CheckInternetConnection() && IronSource.Agent.isRewardedVideoAvailable()))
					{
						if (!IronSource.Agent.isRewardedVideoPlacementCapped(AdPlacement.Free_Coins.ToString()))
						{
							if (freeCoinObjects.adDisabledButtton != null)
								freeCoinObjects.adDisabledButtton.SetActive(false);
							if (freeCoinObjects.adEnabledButtton != null)
								freeCoinObjects.adEnabledButtton.SetActive(true);
							return 0;
						}
					}
					if ((MenuSystem.CheckInternetConnection() && !IronSource.Agent.isRewardedVideoAvailable() && !IronSource.Agent.isRewardedVideoPlacementCapped(AdPlacement.Free_Coins.ToString())) || !MenuSystem.CheckInternetConnection())
					{
						if (freeCoinObjects.adDisabledButtton != null)
							freeCoinObjects.adDisabledButtton.SetActive(true);
						return 1;
					}
					return 3;
				// Exterior speed-up: the capped case hides the enabled button and, when an item is
				// selected, moves the disabled button onto that item's "RewardButtonPos" child and
				// fills in its text.
				case AdPlacement.Exterior_Upgrade_Speedup:
					if (IronSource.Agent.isRewardedVideoPlacementCapped(AdPlacement.Exterior_Upgrade_Speedup.ToString()))
					{
						if (exteriorUpgradeSpeedupObjects.rewardInfoTextForEnableButton != null)
							exteriorUpgradeSpeedupObjects.rewardInfoTextForEnableButton.gameObject.SetActive(false);
						if (exteriorUpgradeSpeedupObjects.adEnabledButtonForExterior != null)
							exteriorUpgradeSpeedupObjects.adEnabledButtonForExterior.gameObject.SetActive(false);
						if (itemSelectedForExterior != -1)
						{
							exteriorUpgradeSpeedupObjects.adDisabledButtonForExterior.transform.position = ExteriorUpgradeState.instance.exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelectedForExterior].instantInstallButtonObj.transform.parent.Find("RewardButtonPos").position;
							string text = Localization.Get("watchAndSpeedUp");
							int percentage = IronSource.Agent.getPlacementInfo(AdPlacement.Exterior_Upgrade_Speedup.ToString()).getRewardAmount();
							// The localized text carries a "[50%]" token, which is replaced with
							// the live percentage. For example, 40 gives "40%".
							text = text.Replace("[50%]", percentage + "%");
							if (Global.oldLanguageSelected == "Arabic")
							{
								exteriorUpgradeSpeedupObjects.rewardInfoTextForDisableButton.text = ArabicSupport.ArabicFixer.Fix(text);
							}
							else
							{
								exteriorUpgradeSpeedupObjects.rewardInfoTextForDisableButton.text = text;
							}
						}
						return 2;
					}
					if ((MenuSystem.CheckInternetConnection() && IronSource.Agent.isRewardedVideoAvailable()))
					{
						if (!IronSource.Agent.isRewardedVideoPlacementCapped(AdPlacement.Exterior_Upgrade_Speedup.ToString()))
						{
							if (timerParticleForExterior != null)
								timerParticleForExterior.SetActive(false);
							if (exteriorUpgradeSpeedupObjects.adEnabledButtonForExterior != null)
								exteriorUpgradeSpeedupObjects.adEnabledButtonForExterior.SetActive(true);
							// The reward text is switched to the enabled button only when a
							// disabled-button reference exists.
							if (exteriorUpgradeSpeedupObjects.adDisabledButtonForExterior != null)
							{
								exteriorUpgradeSpeedupObjects.adDisabledButtonForExterior.SetActive(false);
								if (exteriorUpgradeSpeedupObjects.rewardInfoTextForEnableButton != null)
									exteriorUpgradeSpeedupObjects.rewardInfoTextForEnableButton.gameObject.SetActive(true);
								if (exteriorUpgradeSpeedupObjects.rewardInfoTextForDisableButton != null)
									exteriorUpgradeSpeedupObjects.rewardInfoTextForDisableButton.gameObject.SetActive(false);
								if (itemSelectedForExterior != -1)
								{
									exteriorUpgradeSpeedupObjects.adEnabledButtonForExterior.transform.position = ExteriorUpgradeState.instance.exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelectedForExterior].instantInstallButtonObj.transform.parent.Find("RewardButtonPos").position;
									string text = Localization.Get("watchAndSpeedUp");
									int percentage = IronSource.Agent.getPlacementInfo(AdPlacement.Exterior_Upgrade_Speedup.ToString()).getRewardAmount();
									text = text.Replace("[50%]", percentage + "%");
									if (Global.oldLanguageSelected == "Arabic")
									{
										exteriorUpgradeSpeedupObjects.rewardInfoTextForEnableButton.text = ArabicSupport.ArabicFixer.Fix(text);
									}
									else
									{
										exteriorUpgradeSpeedupObjects.rewardInfoTextForEnableButton.text = text;
									}
								}
							}
							return 0;
						}
					}
					// Unavailable case: hides the enabled button and fills in the disabled
					// button's text. When an item is selected, it also places the disabled button
					// at that item's "RewardButtonPos".
					if ((MenuSystem.CheckInternetConnection() && !IronSource.Agent.isRewardedVideoAvailable() && !IronSource.Agent.isRewardedVideoPlacementCapped(AdPlacement.Exterior_Upgrade_Speedup.ToString())) || !MenuSystem.CheckInternetConnection())
					{
						if (exteriorUpgradeSpeedupObjects.rewardInfoTextForEnableButton != null)
							exteriorUpgradeSpeedupObjects.rewardInfoTextForEnableButton.gameObject.SetActive(false);
						if (exteriorUpgradeSpeedupObjects.adEnabledButtonForExterior != null)
							exteriorUpgradeSpeedupObjects.adEnabledButtonForExterior.SetActive(false);
						if (exteriorUpgradeSpeedupObjects.adDisabledButtonForExterior != null)
						{
							string text = Localization.Get("watchAndSpeedUp");
							int percentage = IronSource.Agent.getPlacementInfo(AdPlacement.Exterior_Upgrade_Speedup.ToString()).getRewardAmount();
							text = text.Replace("[50%]", percentage + "%");
							if (Global.oldLanguageSelected == "Arabic")
							{
								exteriorUpgradeSpeedupObjects.rewardInfoTextForDisableButton.text = ArabicSupport.ArabicFixer.Fix(text);
							}
							else
							{
								exteriorUpgradeSpeedupObjects.rewardInfoTextForDisableButton.text = text;
							}
						}
						if (itemSelectedForExterior != -1)
						{
							exteriorUpgradeSpeedupObjects.adDisabledButtonForExterior.transform.position = ExteriorUpgradeState.instance.exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelectedForExterior].instantInstallButtonObj.transform.parent.Find("RewardButtonPos").position;
						}
						return 1;
					}
					return 3;
				case AdPlacement.Free_Spin:
					// The free-spin buttons are managed only after
					// Global.isFirstSpinDoneThenResetForAd is set. Before that, the method returns
					// 3 and leaves them alone.
					if (Global.isFirstSpinDoneThenResetForAd)
					{
						// A capped placement gives 2 only while a cooldown is running. If it is
						// capped without a cooldown, the later checks decide the result.
						if (isTimerStartedForCruseRoyalFreeSpin)
						{
							if (IronSource.Agent.isRewardedVideoPlacementCapped(AdPlacement.Free_Spin.ToString()))
							{
								if (freeSpinObjects.adEnabledButtton != null)
									freeSpinObjects.adEnabledButtton.SetActive(false);
								if (freeSpinObjects.adDisabledButtton != null)
									freeSpinObjects.adDisabledButtton.SetActive(true);
								return 2;
							}
						}
						// Code 0 needs a connection, an available video, no running cooldown and
						// no cap. The free and spin labels are relocalized each time.
						if (MenuSystem.CheckInternetConnection() && IronSource.Agent.isRewardedVideoAvailable() && !isTimerStartedForCruseRoyalFreeSpin)
						{
							if (!IronSource.Agent.isRewardedVideoPlacementCapped(AdPlacement.Free_Spin.ToString()))
							{
								if (freeSpinObjects.adDisabledButtton != null)
									freeSpinObjects.adDisabledButtton.SetActive(false);
								if (freeSpinObjects.adEnabledButtton != null)
									freeSpinObjects.adEnabledButtton.SetActive(true);
								if(freeSpinObjects.freeSpinFreeText != null)
								{
									if (Global.oldLanguageSelected == "Arabic")
									{
										freeSpinObjects.freeSpinFreeText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("free"))+"!";
										if (freeSpinObjects.freeSpinFreeText.alignment == TextAnchor.MiddleLeft)
											freeSpinObjects.freeSpinFreeText.alignment = TextAnchor.MiddleRight;
									}
									else
									{
										freeSpinObjects.freeSpinFreeText.text = Localization.Get("free")+"!";
									}
								}
								if (freeSpinObjects.freeSpinText != null)
								{
									if (Global.oldLanguageSelected == "Arabic")
									{
										freeSpinObjects.freeSpinText.text = ArabicSupport.ArabicFixer.Fix(Localization.Get("spin"));
										if (freeSpinObjects.freeSpinText.alignment == TextAnchor.MiddleLeft)
											freeSpinObjects.freeSpinText.alignment = TextAnchor.MiddleRight;
									}
									else
									{
										freeSpinObjects.freeSpinText.text = Localization.Get("spin");
									}
								}
								return 0;
							}
						}
						// Shows the disabled button and empties the timer text when online with no
						// video outside a cooldown, or when offline and not capped.
						if ((MenuSystem.CheckInternetConnection() && !IronSource.Agent.isRewardedVideoAvailable() && !isTimerStartedForCruseRoyalFreeSpin) || ((!MenuSystem.CheckInternetConnection() && !IronSource.Agent.isRewardedVideoPlacementCapped(AdPlacement.Free_Spin.ToString()))))
						{
							if (freeSpinObjects.adEnabledButtton != null)
								freeSpinObjects.adEnabledButtton.SetActive(false);
							if (freeSpinObjects.adDisabledButtton != null)
								freeSpinObjects.adDisabledButtton.SetActive(true);
							if (freeSpinObjects.freeSpinTimer != null)
								freeSpinObjects.freeSpinTimer.text = string.Empty;
							return 1;
						}
					}
					return 3;
				case AdPlacement.Capped_TV:
					// When offline or turned off by the server, the TV parent is hidden and then
					// shown again on the level selection and level result screens. Online, it is
					// hidden only on the in-game, pause, achievement and store states.
					if (!MenuSystem.CheckInternetConnection() || !Global.isCapTVEnabled)
					{
						if(cappedTVObjects.adEnabledButtton!=null)
							cappedTVObjects.adEnabledButtton.transform.parent.gameObject.SetActive(false);
						if (MenuSystem.instance.CurrentStateID == StateID.LevelSelectionState || MenuSystem.instance.CurrentStateID == StateID.LevelResultState)
						{
							if (cappedTVObjects.adEnabledButtton != null)
								cappedTVObjects.adEnabledButtton.transform.parent.gameObject.SetActive(true);
						}
					}
					else
					{
						if (MenuSystem.instance.CurrentStateID == StateID.LevelSelectionState || MenuSystem.instance.CurrentStateID == StateID.LevelResultState)
						{
							if (cappedTVObjects.adEnabledButtton != null)
								cappedTVObjects.adEnabledButtton.transform.parent.gameObject.SetActive(true);
						}
						else if (MenuSystem.instance.CurrentStateID == StateID.InGameState || MenuSystem.instance.CurrentStateID == StateID.PauseMenuState || MenuSystem.instance.CurrentStateID == StateID.AchievementState || MenuSystem.instance.CurrentStateID == StateID.StoreMenuState)
						{
							if (cappedTVObjects.adEnabledButtton != null)
								cappedTVObjects.adEnabledButtton.transform.parent.gameObject.SetActive(false);
						}
						else
						{
							if (cappedTVObjects.adEnabledButtton != null)
								cappedTVObjects.adEnabledButtton.transform.parent.gameObject.SetActive(true);
						}
					}
					// During a capped cooldown, the disabled button is shown with its timer
					// visible.
					if (isTimerStartedForCappedTV)
					{
						if (IronSource.Agent.isRewardedVideoPlacementCapped(AdPlacement.Capped_TV.ToString()))
						{
							if (cappedTVObjects.adEnabledButtton != null)
								cappedTVObjects.adEnabledButtton.SetActive(false);
							if (cappedTVObjects.adDisabledButtton != null)
								cappedTVObjects.adDisabledButtton.SetActive(true);
							if (cappedTVObjects.cappedTVTimer != null)
								cappedTVObjects.cappedTVTimer.transform.parent.gameObject.SetActive(true);
							return 2;
						}
					}
					// Code 0 needs a connection, an available video, no cooldown flag and no cap.
					// The timer parent is hidden because there is nothing to count down.
					if ((MenuSystem.CheckInternetConnection() && IronSource.Agent.isRewardedVideoAvailable() && !isTimerStartedForCappedTV))
					{
						if (!IronSource.Agent.isRewardedVideoPlacementCapped(AdPlacement.Capped_TV.ToString()))
						{
							if (cappedTVObjects.adDisabledButtton != null)
								cappedTVObjects.adDisabledButtton.SetActive(false);
							if (cappedTVObjects.adEnabledButtton != null)
								cappedTVObjects.adEnabledButtton.SetActive(true);
							if (cappedTVObjects.cappedTVTimer != null)
								cappedTVObjects.cappedTVTimer.transform.parent.gameObject.SetActive(false);
							return 0;
						}
					}
					// Shows the disabled button with its timer parent when online with no video
					// outside a cooldown, or when offline and not capped.
					if ((MenuSystem.CheckInternetConnection() && !IronSource.Agent.isRewardedVideoAvailable() && !isTimerStartedForCappedTV) || (!MenuSystem.CheckInternetConnection() && !IronSource.Agent.isRewardedVideoPlacementCapped(AdPlacement.Capped_TV.ToString())))
					{
						if (cappedTVObjects.adEnabledButtton != null)
							cappedTVObjects.adEnabledButtton.SetActive(false);
						if (cappedTVObjects.adDisabledButtton != null)
							cappedTVObjects.adDisabledButtton.SetActive(true);
						if (cappedTVObjects.cappedTVTimer != null)
							cappedTVObjects.cappedTVTimer.transform.parent.gameObject.SetActive(true);
						return 1;
					}
					// Every other capped-TV combination breaks out to the shared tail below, which
					// returns 3.
					break;
			}
		}
		else
		{
			cappedTVObjects.adEnabledButtton.transform.parent.gameObject.SetActive(false);
		}
		// Capped TV reaches this point after the switch breaks or when ads are off. It shows the
		// disabled button with its timer hidden.
		if (adType.Equals(AdPlacement.Capped_TV))
		{
			if (cappedTVObjects.adEnabledButtton != null)
				cappedTVObjects.adEnabledButtton.SetActive(false);
			if (cappedTVObjects.adDisabledButtton != null)
				cappedTVObjects.adDisabledButtton.SetActive(true);
			if (cappedTVObjects.cappedTVTimer != null)
				cappedTVObjects.cappedTVTimer.transform.parent.gameObject.SetActive(false);
			return 3;
		}
		return 3;
	}

	private void RewardedVideoInitSuccessEvent()
	{
	}

	private void RewardedVideoInitFailEvent(IronSourceError error)
	{
		switch (adPlacement)
		{
			case AdPlacement.Level_Earning_Booster:
				TiltingPointSDK.Instance.TrackAdEvent(TiltingPointSDK.AdEventNames.rewarded_video_init_failure, TiltingPointSDK.AdTypes.RewardedVideo, "level_completed", AdPlacement.Level_Earning_Booster.ToString(), "IronSource", AdPlacement.Level_Earning_Booster.ToString() + "_reward", null, null, true);
				break;
			case AdPlacement.Free_Coins:
				TiltingPointSDK.Instance.TrackAdEvent(TiltingPointSDK.AdEventNames.rewarded_video_init_failure, TiltingPointSDK.AdTypes.RewardedVideo, "store_free_tab", AdPlacement.Free_Coins.ToString(), "IronSource", AdPlacement.Free_Coins.ToString() + "_reward", null, null, true);
				break;
			case AdPlacement.Exterior_Upgrade_Speedup:
				TiltingPointSDK.Instance.TrackAdEvent(TiltingPointSDK.AdEventNames.rewarded_video_init_failure, TiltingPointSDK.AdTypes.RewardedVideo, "exterior_upgrade_time_shrink", AdPlacement.Exterior_Upgrade_Speedup.ToString(), "IronSource", AdPlacement.Exterior_Upgrade_Speedup.ToString() + "_reward", null, null, true);
				break;
			case AdPlacement.Free_Spin:
				TiltingPointSDK.Instance.TrackAdEvent(TiltingPointSDK.AdEventNames.rewarded_video_init_failure, TiltingPointSDK.AdTypes.RewardedVideo, "free_spin", AdPlacement.Free_Spin.ToString(), "IronSource", AdPlacement.Free_Spin.ToString() + "_reward", null, null, true);
				break;
			case AdPlacement.Capped_TV:
				TiltingPointSDK.Instance.TrackAdEvent(TiltingPointSDK.AdEventNames.rewarded_video_init_failure, TiltingPointSDK.AdTypes.RewardedVideo, "capped_tv", AdPlacement.Capped_TV.ToString(), "IronSource", AdPlacement.Capped_TV.ToString() + "_reward", null, null, true);
				break;
		}
	}

	/************* RewardedVideo AdInfo Delegates *************/

	/**
	 * Called when a rewarded video ad has been opened
	 */
	private void RewardedVideoAdOpenedEvent()
	{
		// An open means the show request went through, so every pending-click flag is cleared at
		// once, whichever placement was tapped. AdViewer is set here at open time, before the
		// video is finished.
		isAdForFreeSpinClicked = false;
		isAdForCappedTVClicked = false;
		isAdForFreeCoinClicked = false;
		isAdForExteriorUpgradeClicked = false;
		isAdForLevelEarningClicked = false;
		AdViewer = true;
		switch (adPlacement)
		{
			case AdPlacement.Level_Earning_Booster:
				TiltingPointSDK.Instance.TrackAdEvent(TiltingPointSDK.AdEventNames.ad_view, TiltingPointSDK.AdTypes.RewardedVideo, "level_completed", AdPlacement.Level_Earning_Booster.ToString(), "IronSource", AdPlacement.Level_Earning_Booster.ToString() + "_reward", null, null, true);
				break;
			case AdPlacement.Free_Coins:
				TiltingPointSDK.Instance.TrackAdEvent(TiltingPointSDK.AdEventNames.ad_view, TiltingPointSDK.AdTypes.RewardedVideo, "store_free_tab", AdPlacement.Free_Coins.ToString(), "IronSource", AdPlacement.Free_Coins.ToString() + "_reward", null, null, true);
				break;
			case AdPlacement.Exterior_Upgrade_Speedup:
				TiltingPointSDK.Instance.TrackAdEvent(TiltingPointSDK.AdEventNames.ad_view, TiltingPointSDK.AdTypes.RewardedVideo, "exterior_upgrade_time_shrink", AdPlacement.Exterior_Upgrade_Speedup.ToString(), "IronSource", AdPlacement.Exterior_Upgrade_Speedup.ToString() + "_reward", null, null, true);
				break;
			case AdPlacement.Free_Spin:
				TiltingPointSDK.Instance.TrackAdEvent(TiltingPointSDK.AdEventNames.ad_view, TiltingPointSDK.AdTypes.RewardedVideo, "free_spin", AdPlacement.Free_Spin.ToString(), "IronSource", AdPlacement.Free_Spin.ToString() + "_reward", null, null, true);
				break;
			case AdPlacement.Capped_TV:
				// Capped TV begins its cooldown at open time. Server time is requested if no fetch
				// is running, and the start is set from the current server time only when one is
				// known. Otherwise the previously stored start string is kept.
				if (!SessionHandler.isRunning)
				{
					StartCoroutine(SessionHandler.instance.GetServerTime());
				}
				if (!SessionHandler.instance.currentTimeFromServer.Equals(default(DateTime)))
				{
					startTimeForCappedTVAdStr = SessionHandler.instance.currentTimeFromServer.ToString();
				}
				if (MenuSystem.CheckInternetConnection())
				{
					if (!SessionHandler.instance.currentTimeFromServer.Equals(default(DateTime)))
					{
						startTimeForCappedTVAdStr = SessionHandler.instance.currentTimeFromServer.ToString();
					}
				}
				else
				{
					// Offline, the timer row is hidden because it cannot be computed without
					// server time.
					if (cappedTVObjects.cappedTVTimer != null)
						cappedTVObjects.cappedTVTimer.transform.parent.gameObject.SetActive(false);
				}
				// The flag is persisted before the loop starts, so the cooldown resumes after a
				// restart. The running check avoids launching a second countdown.
				isTimerStartedForCappedTV = true;
				if (!isTimerRunningForCappedTV)
				{
					StartCoroutine(RunTimerForCappedTV());
				}
				TiltingPointSDK.Instance.TrackAdEvent(TiltingPointSDK.AdEventNames.ad_view, TiltingPointSDK.AdTypes.RewardedVideo, "capped_tv", AdPlacement.Capped_TV.ToString(), "IronSource", AdPlacement.Capped_TV.ToString() + "_reward", null, null, true);
				break;
		}
		AnalyticsManager.instance.LogFacebookAdEvent(AnalyticsManager.AnalyticsEventName.ad_impression.ToString(), "rewarded_video");
		AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.swrve_ads_startedToPlay);
	}

	/**
	 *  Called after a rewarded video has finished playing
	 */
	private void RewardedVideoAdEndedEvent()
	{
	}

	/**
	 * Called after a rewarded video has attempted to start playing
	 */
	private void RewardedVideoAdStartedEvent()
	{
	}

	/**
	 * The rewarded video ad show method failed.
	 */
	private void RewardedVideoAdFailedEvent(IronSourceError error)
	{
		// Clears all click flags after a failed show so every ad button responds again.
		isAdForFreeSpinClicked = false;
		isAdForCappedTVClicked = false;
		isAdForFreeCoinClicked = false;
		isAdForExteriorUpgradeClicked = false;
		isAdForLevelEarningClicked = false;
		AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.swrve_ads_failedToOpen);
	}

	/**
	 * Called after a rewarded video has been closed
	 */
	private void RewardedVideoAdClosedEvent()
	{
		// Closing clears the click flags again. For Capped_TV, the cooldown start is rewritten
		// with the server time at close when one is known, so the countdown runs from the close.
		isAdForFreeSpinClicked = false;
		isAdForCappedTVClicked = false;
		isAdForFreeCoinClicked = false;
		isAdForExteriorUpgradeClicked = false;
		isAdForLevelEarningClicked = false;
		switch (adPlacement)
		{
			case AdPlacement.Capped_TV:
				if (!SessionHandler.isRunning)
				{
					StartCoroutine(SessionHandler.instance.GetServerTime());
				}
				if (!SessionHandler.instance.currentTimeFromServer.Equals(default(DateTime)))
				{
					startTimeForCappedTVAdStr = SessionHandler.instance.currentTimeFromServer.ToString();
				}
				if (MenuSystem.CheckInternetConnection())
				{
					if (!SessionHandler.instance.currentTimeFromServer.Equals(default(DateTime)))
					{
						startTimeForCappedTVAdStr = SessionHandler.instance.currentTimeFromServer.ToString();
					}
				}
				else
				{
					if (cappedTVObjects.cappedTVTimer != null)
						cappedTVObjects.cappedTVTimer.transform.parent.gameObject.SetActive(false);
				}
				isTimerStartedForCappedTV = true;
				if (!isTimerRunningForCappedTV)
				{
					StartCoroutine(RunTimerForCappedTV());
				}
				break;
		}
	}

	/**
	 * Invoked when the user clicks on the rewarded video ad
	 */
	private void RewardedVideoAdClickedEvent(IronSourcePlacement placement)
	{
		// Click tracking and the ad-click log are sent only when the SDK passes a placement.
		if (placement != null)
		{
			switch (adPlacement)
			{
				case AdPlacement.Level_Earning_Booster:
					TiltingPointSDK.Instance.TrackAdEvent(TiltingPointSDK.AdEventNames.ad_clicked, TiltingPointSDK.AdTypes.RewardedVideo, "level_completed", AdPlacement.Level_Earning_Booster.ToString(), "IronSource", AdPlacement.Level_Earning_Booster.ToString() + "_reward", null, null, true);
					break;
				case AdPlacement.Free_Coins:
					TiltingPointSDK.Instance.TrackAdEvent(TiltingPointSDK.AdEventNames.ad_clicked, TiltingPointSDK.AdTypes.RewardedVideo, "store_free_tab", AdPlacement.Free_Coins.ToString(), "IronSource", AdPlacement.Free_Coins.ToString() + "_reward", null, null, true);
					break;
				case AdPlacement.Exterior_Upgrade_Speedup:
					TiltingPointSDK.Instance.TrackAdEvent(TiltingPointSDK.AdEventNames.ad_clicked, TiltingPointSDK.AdTypes.RewardedVideo, "exterior_upgrade_time_shrink", AdPlacement.Exterior_Upgrade_Speedup.ToString(), "IronSource", AdPlacement.Exterior_Upgrade_Speedup.ToString() + "_reward", null, null, true);
					break;
				case AdPlacement.Free_Spin:
					TiltingPointSDK.Instance.TrackAdEvent(TiltingPointSDK.AdEventNames.ad_clicked, TiltingPointSDK.AdTypes.RewardedVideo, "free_spin", AdPlacement.Free_Spin.ToString(), "IronSource", AdPlacement.Free_Spin.ToString() + "_reward", null, null, true);
					break;
				case AdPlacement.Capped_TV:
					TiltingPointSDK.Instance.TrackAdEvent(TiltingPointSDK.AdEventNames.ad_clicked, TiltingPointSDK.AdTypes.RewardedVideo, "capped_tv", AdPlacement.Capped_TV.ToString(), "IronSource", AdPlacement.Capped_TV.ToString() + "_reward", null, null, true);
					break;
			}
			AnalyticsManager.instance.LogFacebookAdEvent(AnalyticsManager.AnalyticsEventName.ad_click.ToString(), "rewarded_video");
		}
	}

	/*
	 * Invoked when the availability of rewarded video changes.
	 */
	private void VideoAvailabilityChangedEvent(bool available)
	{
		bool isReady = available;
	}

	/*
	* Invoked when the video ad starts playing.
	*/
	private void VideoStartEvent()
	{
	}

	/*
	 * Invoked when the video ad finishes playing.
	 */
	private void VideoEndEvent()
	{
	}

	/**
	 * Invoked after the user completes a rewarded video.
	 * This is the event you want to use to grant rewards.
	 */
	private void RewardedVideoAdRewardedEvent(IronSourcePlacement placement)
	{
		// Grants the reward for the placement stored in adPlacement, then updates treasury, topics
		// and counters for every placement. The IronSource placement argument supplies the amount
		// for Free_Coins and the reward name for Capped_TV, so those cases need it to be non-null.
		AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.swrve_ads_completedToPlay);
		switch (adPlacement)
		{
			case AdPlacement.Level_Earning_Booster:
				isAdForLevelEarningClicked = false;
				isLevelEarningBoosterReceived = true;
				// coinParticle is dereferenced without a null check here, so it must be assigned
				// for the booster reward.
				coinParticle.SetActive(true);
				if (levelEarningBoosterObjects.adDisabledButtton != null)
					levelEarningBoosterObjects.adDisabledButtton.SetActive(false);
				if (levelEarningBoosterObjects.adDisabledButttonTextBg != null)
					levelEarningBoosterObjects.adDisabledButttonTextBg.SetActive(false);
				if (levelEarningBoosterObjects.adEnabledButtton != null)
					levelEarningBoosterObjects.adEnabledButtton.SetActive(false);
				// Adds the bonus computed earlier by GetRewardAmountForLevelEarningBooster, not a
				// value from the placement.
				GameManager.TC += rewardAmountForLevelEarningBooster;
				PlayerExperience.IncreaseXPForSourceAndSync();
				MainMenuState.instance.UpdateTreasury();
				levelEarningBoosterObjects.adEnabledButttonTextBg.SetActive(false);
				levelEarningBoosterObjects.rewardAmountText.gameObject.SetActive(true);
				levelEarningBoosterObjects.adEnabledButtton.SetActive(false);
				if (Global.oldLanguageSelected.Equals("Arabic"))
				{
					levelEarningBoosterObjects.rewardAmountText.text = rewardAmountForLevelEarningBooster + " +";
				}
				else
				{
					levelEarningBoosterObjects.rewardAmountText.text = "+ "+rewardAmountForLevelEarningBooster;
				}
				// The result screen's balance label must hold a plain integer for int.Parse. For
				// example, "500" plus a 75 bonus becomes "575".
				int currentAmount = int.Parse(levelEarningBoosterObjects.levelResultState.totalBalanceLabel.text);
				int updateAmount = currentAmount + rewardAmountForLevelEarningBooster;
				levelEarningBoosterObjects.levelResultState.totalBalanceLabel.text = updateAmount.ToString();
				Global.sourceType = "Ad View Completion Reward";
				Global.gcSourced = rewardAmountForLevelEarningBooster.ToString();
				Global.pcSourced = "0";
				Global.gcSourcedDouble = rewardAmountForLevelEarningBooster;
				Global.pcSourcedDouble = 0;
				Global.monetizedGCCollection += rewardAmountForLevelEarningBooster;
				Global.monetizedPCCollection = Global.monetizedPCCollection;
				Global.sourceName = "IronSource";
				Global.offerID = "null";
				Global.pitchResult = "null";
				Global.pitchID = "Level Earning Booster";
				AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);
				Global.placementName = AdPlacement.Level_Earning_Booster.ToString();
				AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.incent_video_playback_finished);
				TiltingPointSDK.Instance.TrackAdEvent(TiltingPointSDK.AdEventNames.ad_completed, TiltingPointSDK.AdTypes.RewardedVideo, "level_completed", AdPlacement.Level_Earning_Booster.ToString(), "IronSource", AdPlacement.Level_Earning_Booster.ToString() + "_reward", null, null, true);
				break;
			case AdPlacement.Free_Coins:
				isAdForLevelEarningClicked = false;
				// The callback's amount replaces the stored one, so the popup, currency and
				// analytics all use the amount the SDK just paid.
				rewardCoinAmountForFreeCoin = placement.getRewardAmount();
				GameManager.TC += rewardCoinAmountForFreeCoin;
				PlayerExperience.IncreaseXPForSourceAndSync();
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("hurray"), "\n" + Localization.Get("youEarned") + " " + rewardCoinAmountForFreeCoin + " " + Localization.Get("coins"));
				// Refreshes the free coin buttons, because this reward may have capped the
				// placement.
				CheckAdStatus(AdPlacement.Free_Coins);
				Global.sourceType = "Ad View Completion Reward";
				Global.gcSourced = rewardCoinAmountForFreeCoin.ToString();
				Global.pcSourced = "0";
				Global.gcSourcedDouble = rewardCoinAmountForFreeCoin;
				Global.pcSourcedDouble = 0;
				Global.monetizedGCCollection += rewardCoinAmountForFreeCoin;
				Global.monetizedPCCollection = Global.monetizedPCCollection;
				Global.sourceName = "IronSource";
				Global.offerID = "null";
				Global.pitchResult = "null";
				Global.pitchID = "Free Coins";
				AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);
				Global.placementName = AdPlacement.Free_Coins.ToString();
				AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.incent_video_playback_finished);
				TiltingPointSDK.Instance.TrackAdEvent(TiltingPointSDK.AdEventNames.ad_completed, TiltingPointSDK.AdTypes.RewardedVideo, "store_free_tab", AdPlacement.Free_Coins.ToString(), "IronSource", AdPlacement.Free_Coins.ToString() + "_reward", null, null, true);
				// The store mission check runs only the first time free coins are earned there, as
				// tracked by the global flag.
				if (!Global.isEarnedFromStoreFreeSection)
				{
					Global.isEarnedFromStoreFreeSection = true;
					MissionSystemManager.instance.CheckFreeCoinsEarnedFromStore();
				}
				break;
			case AdPlacement.Exterior_Upgrade_Speedup:
				isAdForExteriorUpgradeClicked = false;
				// The selected item's timer position places the particle. itemSelectedForExterior
				// must be a valid index here.
				if (ExteriorUpgradeState.instance.exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelectedForExterior] != null)
				{
					timerParticleForExterior.transform.position = ExteriorUpgradeState.instance.exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelectedForExterior].timerObject.transform.position;
				}
				timerParticleForExterior.SetActive(true);
				int currentTime = UpgradeManager.CalculateUpgradeRemainingTime(Global.cityID, itemSelectedForExterior);
				// -1 from CalculateUpgradeRemainingTime means there is no remaining time, and the
				// upgrade is left unchanged.
				if (currentTime != -1)
				{
					// Halves the remaining seconds with integer math before converting to float.
					// For example, 3601 × 50 / 100 = 1800. Moving the start date 1800 seconds
					// earlier leaves about half the time to run.
					float updateTime = (currentTime * 50) / 100;
					DateTime dt = Convert.ToDateTime(UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[itemSelectedForExterior].startDate);

					DateTime updatedDateAfterSubtract = dt.AddSeconds(-updateTime);

					UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[itemSelectedForExterior].startDate = updatedDateAfterSubtract.ToString();
					UpgradeManager.SaveSingleObject(Global.cityID, itemSelectedForExterior);
				}
				Global.placementName = "Exterior Upgrade Speedup";
				AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.incent_video_playback_finished);
				TiltingPointSDK.Instance.TrackAdEvent(TiltingPointSDK.AdEventNames.ad_completed, TiltingPointSDK.AdTypes.RewardedVideo, "exterior_upgrade_time_shrink", AdPlacement.Exterior_Upgrade_Speedup.ToString(), "IronSource", AdPlacement.Exterior_Upgrade_Speedup.ToString() + "_reward", null, null, true);
				break;
			case AdPlacement.Free_Spin:
				isAdForFreeSpinClicked = false;
				// Online, the free-spin clock restarts at the current server time with tick at 0,
				// and that instant becomes the cooldown start. Offline, only the placeholder text
				// is shown, and RunTimerForFreeSpin sets the start once server time is known.
				if (MenuSystem.CheckInternetConnection())
				{
					Global.serverTimeForFreeSpin = SessionHandler.instance.currentTimeFromServer.ToString();
					tick = 0;
					startTimeForResetFreeSpinAdStr = Global.serverTimeForFreeSpin;
				}
				else
				{
					string timeRemainingForFreeSpin = "-h:-m:-s";
					if (freeSpinObjects.freeSpinTimer != null)
						freeSpinObjects.freeSpinTimer.text = timeRemainingForFreeSpin;
				}
				// The flag must be set before RunTimerForFreeSpin starts, because that loop exits
				// at once while the flag is false.
				isTimerStartedForCruseRoyalFreeSpin = true;
				if (!isTimerRunningForSpin)
				{
					StartCoroutine(SetCurrentServerTime());
				}
				StartCoroutine(RunTimerForFreeSpin());
				// A random value from 0 to 100 picks the combo, and then the wheel turns and the
				// machine rolls.
				float randomValue = UnityEngine.Random.Range(0, 100f);
				slotMachineManagerScript.SetComboType(randomValue);
				slotMachineManagerScript.slotMachineState.fortuneWheelManager.TurnWheel();
				slotMachineManagerScript.DoRoll();
				CheckAdStatus(AdPlacement.Free_Spin);
				// The playback-finished event is wrapped in try/catch, so an analytics exception
				// only logs and the completion tracking below still runs.
				try
				{
					Global.placementName = "Free Spin";
					AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.incent_video_playback_finished);
				}
				catch (Exception ex)
				{
					Debug.Log("ERROR\t:" + ex.Message);
				}
				TiltingPointSDK.Instance.TrackAdEvent(TiltingPointSDK.AdEventNames.ad_completed, TiltingPointSDK.AdTypes.RewardedVideo, "free_spin", AdPlacement.Free_Spin.ToString(), "IronSource", AdPlacement.Free_Spin.ToString() + "_reward", null, null, true);
				break;
			case AdPlacement.Capped_TV:
				isAdForCappedTVClicked = false;
				// The placement's reward name chooses the currency: "Gem" adds gems and "Coins"
				// adds coins, both by Global.rewardAmountForCapTV. Any other name grants nothing,
				// but the cooldown below still starts.
				string rewardName = placement.getRewardName();
				if (rewardName.Equals("Gem"))
				{
					GameManager.TG += Global.rewardAmountForCapTV;
					PlayerExperience.IncreaseXPForSourceAndSync();
					Global.sourceType = "Ad View Completion Reward";
					Global.gcSourced = "0";
					Global.pcSourced = Global.rewardAmountForCapTV.ToString();
					Global.gcSourcedDouble = 0;
					Global.pcSourcedDouble = Global.rewardAmountForCapTV;
					Global.monetizedGCCollection = Global.monetizedGCCollection;
					Global.monetizedPCCollection += Global.rewardAmountForCapTV;
					Global.sourceName = "IronSource";
					Global.offerID = "null";
					Global.pitchResult = "null";
					Global.pitchID = "Capped TV";
					AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);
					// A reward of exactly 1 uses the singular gem text.
					if (Global.rewardAmountForCapTV == 1)
					{
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("hurray"), "\n" + Localization.Get("youEarned") + " " + Global.rewardAmountForCapTV + " " + Localization.Get("singleGem"));
					}
					else
					{
						MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("hurray"), "\n" + Localization.Get("youEarned") + " " + Global.rewardAmountForCapTV + " " + Localization.Get("gems"));
					}
				}
				else if (rewardName.Equals("Coins"))
				{
					GameManager.TC += Global.rewardAmountForCapTV;
					PlayerExperience.IncreaseXPForSourceAndSync();
					Global.sourceType = "Ad View Completion Reward";
					Global.pcSourced = "0";
					Global.gcSourced = Global.rewardAmountForCapTV.ToString();
					Global.pcSourcedDouble = 0;
					Global.gcSourcedDouble = Global.rewardAmountForCapTV;
					Global.monetizedPCCollection = Global.monetizedPCCollection;
					Global.monetizedGCCollection += Global.rewardAmountForCapTV;
					Global.sourceName = "IronSource";
					Global.offerID = "null";
					Global.pitchResult = "null";
					Global.pitchID = "Capped TV";
					AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("hurray"), "\n" + Localization.Get("youEarned") + " " + Global.rewardAmountForCapTV + " " + Localization.Get("coins"));
				}
				if (!SessionHandler.isRunning)
				{
					StartCoroutine(SessionHandler.instance.GetServerTime());
				}
				if (!SessionHandler.instance.currentTimeFromServer.Equals(default(DateTime)))
				{
					startTimeForCappedTVAdStr = SessionHandler.instance.currentTimeFromServer.ToString();
				}
				if (MenuSystem.CheckInternetConnection())
				{
					if (!SessionHandler.instance.currentTimeFromServer.Equals(default(DateTime)))
					{
						startTimeForCappedTVAdStr = SessionHandler.instance.currentTimeFromServer.ToString();
					}
				}
				else
				{
					if (cappedTVObjects.cappedTVTimer != null)
						cappedTVObjects.cappedTVTimer.transform.parent.gameObject.SetActive(false);
				}
				// This is the third place the capped-TV cooldown is recorded, after open and
				// close. The running flag keeps it to a single countdown loop.
				isTimerStartedForCappedTV = true;
				if (!isTimerRunningForCappedTV)
				{
					StartCoroutine(RunTimerForCappedTV());
				}
				// The status is refreshed after the cooldown flag is set, so the TV shows its
				// disabled, timed state.
				cappTVAdState = CheckAdStatus(AdPlacement.Capped_TV);
				try
				{
					Global.placementName = "Capped TV";
					AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.incent_video_playback_finished);
				}
				catch (Exception ex)
				{
					Debug.Log("ERROR\t:" + ex.Message);
				}
				TiltingPointSDK.Instance.TrackAdEvent(TiltingPointSDK.AdEventNames.ad_completed, TiltingPointSDK.AdTypes.RewardedVideo, "capped_tv", AdPlacement.Capped_TV.ToString(), "IronSource", AdPlacement.Capped_TV.ToString() + "_reward", null, null, true);
				break;
		}
		// Shared by every placement: treasury refresh, the ad_viewers topic, the daily and
		// lifetime counters, and the A/B booster pass.
		MainMenuState.instance.UpdateTreasury();
		TopicsManager.GetInstance().SubscribeToTopic("ad_viewers");
		// On the same day the counter grows, and on any other day it returns to 0. For example, a
		// third ad on one day takes AdCount from 2 to 3 and moves the player into the medium
		// frequency topic.
		if (System.DateTime.Today == LastAdViewDate)
		{
			AdCount++;
		}
		else
		{
			AdCount = 0;
		}
		TotalAdsViewedCount++;
		PropertiesManager.GetInstance().SetTotalAdsViewed(TotalAdsViewedCount);
		Playblazer.PBManager.instance.SavePropertiesData(true);

		if (AnalyticsManager.instance)
		{
			AnalyticsManager.instance.SendSwrveUserProperties(SwrveUserProperties.total_ads_watched, TotalAdsViewedCount.ToString());
		}
		// The topic changes fire only when the count equals 3 or 5 exactly, so later views on the
		// same day leave the high volume topic as it is.
		if (AdCount == 3)
		{
			TopicsManager.GetInstance().UnsubscribeToTopic("ad_viewers");
			TopicsManager.GetInstance().SubscribeToTopic("ad_medium_frequency_viewers");
		}
		if (AdCount == 5)
		{
			TopicsManager.GetInstance().UnsubscribeToTopic("ad_medium_frequency_viewers");
			TopicsManager.GetInstance().SubscribeToTopic("ad_high_volume_viewers");
		}
		SetLevelEarningBoosterAccordingToAbTest();
	}

	/// <summary>
	/// Seconds clock for the free-spin countdown. Once Global.serverTimeForFreeSpin has a value, it
	/// adds 1 to tick each second for the object's lifetime, so server time plus tick approximates
	/// the current time. WaitForSeconds uses scaled time, so Update covers the paused case.
	/// </summary>
	IEnumerator SetCurrentServerTime()
	{
		if (!string.IsNullOrEmpty(Global.serverTimeForFreeSpin))
		{
			serverDate = Convert.ToDateTime(Global.serverTimeForFreeSpin);
		}
		// isTimerRunningForSpin is set only after the wait, so it becomes true only once a clock
		// is actually counting.
		if (!isTimerRunningForSpin)
		{
			yield return new WaitUntil(() => !string.IsNullOrEmpty(Global.serverTimeForFreeSpin));
			isTimerRunningForSpin = true;
			while (true)
			{
				tick += 1;
				yield return new WaitForSeconds(1.0f);
			}
		}
	}

	/// <summary>
	/// Parses the free-spin server time into serverDate every frame while it is set. While
	/// Time.timeScale is 0 and the coroutine clock is stalled, it advances tick once per real
	/// second instead.
	/// </summary>
	private void Update()
	{
		if (!string.IsNullOrEmpty(Global.serverTimeForFreeSpin))
		{
			serverDate = Convert.ToDateTime(Global.serverTimeForFreeSpin);
		}
		if (Time.timeScale == 0 && !string.IsNullOrEmpty(Global.serverTimeForFreeSpin))
		{
			// Counts a second once a full unscaled second has passed since the last step. For
			// example, unscaleTime 10.0 and unscaledTime 11.02 add 1 to tick and store 11.02.
			if (unscaleTime + 1 <= Time.unscaledTime)
			{
				unscaleTime = Time.unscaledTime;
				tick += 1;
			}
		}
	}

	/// <summary>
	/// Set for as long as RunTimerForFreeSpin is looping. Start checks it so it does not launch a
	/// second countdown after a scene reload.
	/// </summary>
	public bool isTimerRunningForFreeSpin = false;
	/// <summary>
	/// Recomputes the free-spin cooldown once a second from the stored start, the server time and
	/// tick. It writes the remaining time to the timer label, and when the time is used up it
	/// clears the cooldown and refreshes the buttons.
	/// </summary>
	IEnumerator RunTimerForFreeSpin()
	{
		isTimerRunningForFreeSpin = true;
		string timeRemaining = "-h:-m:-s";
		while (isTimerStartedForCruseRoyalFreeSpin)
		{
			// A cooldown started without a known start time begins from the current server time.
			if (MenuSystem.CheckInternetConnection() && !string.IsNullOrEmpty(Global.serverTimeForFreeSpin) && startTimeForResetFreeSpinAdStr.Equals(new DateTime().ToString()))
			{
				// The start is the server time plus the seconds counted since that time was
				// received.
				startTimeForResetFreeSpinAdStr = Convert.ToDateTime(Global.serverTimeForFreeSpin).AddSeconds(tick).ToString();
			}
			if (MenuSystem.CheckInternetConnection() && !string.IsNullOrEmpty(Global.serverTimeForFreeSpin) && !startTimeForResetFreeSpinAdStr.Equals(new DateTime().ToString()))
			{
				DateTime startTime = Convert.ToDateTime(startTimeForResetFreeSpinAdStr);
				TimeSpan selectedTimeSpan = TimeSpan.FromMinutes(coolDownTimerForFreeSpinInMin);
				// Remaining time is the cooldown length minus the time since the start. For
				// example, a 240-minute cooldown that started at 10:00, checked at 11:30, leaves
				// 2h30m and shows "02h:30m:00s".
				TimeSpan calculatedTime = Convert.ToDateTime(Global.serverTimeForFreeSpin).AddSeconds(tick) - startTime;
				TimeSpan resultTime = selectedTimeSpan - calculatedTime;
				// Whole days are folded into hours, so a span of one day and one hour shows as
				// 25h.
				int hours = resultTime.Hours + (resultTime.Days * 24);
				int minutes = resultTime.Minutes;
				int seconds = resultTime.Seconds;

				timeRemaining = string.Format("{0:00}h:{1:00}m:{2:00}s", hours, minutes, seconds);
				if (freeSpinObjects.freeSpinTimer != null && MenuSystem.CheckInternetConnection())
				{
					freeSpinObjects.freeSpinTimer.text = timeRemaining;
				}
				// Ends once no component is above zero. The start string and both flags are
				// cleared, and online the clock state is reset so the next cooldown waits for
				// fresh server time.
				if (hours <= 0 && minutes <= 0 && seconds <= 0)
				{
					startTimeForResetFreeSpinAdStr = new DateTime().ToString();
					timeRemaining = "-h:-m:-s";
					isTimerStartedForCruseRoyalFreeSpin = false;
					isTimerRunningForFreeSpin = false;
					if (MenuSystem.CheckInternetConnection())
					{
						tick = 0;
						Global.serverTimeForFreeSpin = string.Empty;
					}
					CheckAdStatus(AdPlacement.Free_Spin);
				}
			}
			else if (!MenuSystem.CheckInternetConnection())
			{
				// Offline, a stored start shows the placeholder text. freeSpinTimer is
				// dereferenced without a null check on this path.
				if (!startTimeForResetFreeSpinAdStr.Equals(new DateTime().ToString()))
				{
					timeRemaining = "-h:-m:-s";
					freeSpinObjects.freeSpinTimer.text = timeRemaining;
				}
			}

			yield return new WaitForSeconds(1.0f);
		}
	}

	public bool isTimerRunningForCappedTV = false;
	private string timeRemainingForCappedTV = "-h:-m:-s";
	/// <summary>
	/// Works like the free-spin timer but reads SessionHandler's server time directly instead of
	/// adding tick. It waits while that time or the stored start is unset.
	/// </summary>
	IEnumerator RunTimerForCappedTV()
	{
		isTimerRunningForCappedTV = true;
		while (isTimerStartedForCappedTV)
		{
			if (MenuSystem.CheckInternetConnection() && SessionHandler.instance.currentTimeFromServer != default(DateTime) && !startTimeForCappedTVAdStr.Equals(new DateTime().ToString()))
			{
				DateTime startTime = Convert.ToDateTime(startTimeForCappedTVAdStr);
				TimeSpan selectedTimeSpan = TimeSpan.FromMinutes(coolDownTimerForCappedTVInMin);
				TimeSpan calculatedTime = SessionHandler.instance.currentTimeFromServer - startTime;
				TimeSpan resultTime = selectedTimeSpan - calculatedTime;
				int hours = resultTime.Hours + (resultTime.Days * 24);
				int minutes = resultTime.Minutes;
				int seconds = resultTime.Seconds;

				// The button timer uses the colon format, and the next-ad pop-up uses the h/m/s
				// format. For example, 1h05m09s shows "01:05:09" and "01h:05m:09s".
				timeRemainingForCappedTV = string.Format("{0:00}:{1:00}:{2:00}", hours, minutes, seconds);
				string nextAdAvailableTime = string.Format("{0:00}h:{1:00}m:{2:00}s", hours, minutes, seconds);
				if ((cappedTVObjects.cappedTVTimer != null) && (MenuSystem.CheckInternetConnection()))
				{
					if (!cappedTVObjects.cappedTVTimer.transform.parent.gameObject.activeSelf)
						cappedTVObjects.cappedTVTimer.transform.parent.gameObject.SetActive(true);
					cappedTVObjects.cappedTVTimer.text = timeRemainingForCappedTV;
					cappedTVObjects.NextAdAvailablePopupTimerText.text = nextAdAvailableTime;
				}
				// When the cooldown ends, the start is cleared and both flags drop so the loop
				// exits, and CheckAdStatus decides what the TV shows next.
				if (hours <= 0 && minutes <= 0 && seconds <= 0)
				{
					startTimeForCappedTVAdStr = new DateTime().ToString();
					if (cappedTVObjects.cappedTVTimer != null)
						cappedTVObjects.cappedTVTimer.transform.parent.gameObject.SetActive(true);
					isTimerStartedForCappedTV = false;
					isTimerRunningForCappedTV = false;
					cappTVAdState = CheckAdStatus(AdPlacement.Capped_TV);
				}
			}
			else if (!MenuSystem.CheckInternetConnection())
			{
				// Offline, the timer row stays visible while a start is stored, but its text is
				// not updated.
				if (!startTimeForCappedTVAdStr.Equals(new DateTime().ToString()))
				{
					if (cappedTVObjects.cappedTVTimer != null)
						cappedTVObjects.cappedTVTimer.transform.parent.gameObject.SetActive(true);
				}
			}

			yield return new WaitForSeconds(1.0f);
		}
	}

	/// <summary>
	/// Integer percentage of the base level earnings, stored for the booster reward and also
	/// returned. For example, 250 × 30 / 100 = 75, and 33 × 30 / 100 = 9 after truncation.
	/// </summary>
	public int GetRewardAmountForLevelEarningBooster(int basicAmount)
	{
		rewardAmountForLevelEarningBooster = (basicAmount * rewardPercentForLevelEarningBooster) / 100;
		return rewardAmountForLevelEarningBooster;
	}
    /// <summary>
    /// Shows the virtualAd overlay and grants the current placement's reward through
    /// RewardForVideo, without IronSource. The tap event always carries the "Exterior Upgrade
    /// Speedup" pitch, whatever the placement.
    /// </summary>
    public void showRewardedVideo()
    {
		virtualAd.SetActive(true);
		double val = 0;
		Global.xpSourced = val;
		Global.gcSourcedDouble = val;
		Global.pcSourcedDouble = val;
		Global.sourceName = "IronSource";
		Global.pitchID = "Exterior Upgrade Speedup";
		AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.swrve_ads_tapped);
		StartCoroutine(RewardForVideo());
    }

    /// <summary>
    /// After five seconds with the overlay and one more second, it grants the reward for
    /// adPlacement in the same way as the IronSource handler. It skips that handler's completion
    /// tracking and shared counters. Free_Coins adds a fixed 10 coins here.
    /// </summary>
    private IEnumerator RewardForVideo()
    {
		yield return new WaitForSeconds(5f);
		virtualAd.SetActive(false);
		yield return new WaitForSeconds(1f);
		       switch (adPlacement)
		{
			case AdPlacement.Level_Earning_Booster:
				if (levelEarningBoosterObjects.adDisabledButtton != null)
					levelEarningBoosterObjects.adDisabledButtton.SetActive(false);
				if (levelEarningBoosterObjects.adDisabledButttonTextBg != null)
					levelEarningBoosterObjects.adDisabledButttonTextBg.SetActive(false);
				if (levelEarningBoosterObjects.adEnabledButtton != null)
					levelEarningBoosterObjects.adEnabledButtton.SetActive(false);
				GameManager.TC += rewardAmountForLevelEarningBooster;
				PlayerExperience.IncreaseXPForSourceAndSync();
				Global.sourceType = "Ad View Completion Reward";
				Global.gcSourced = rewardAmountForLevelEarningBooster.ToString();
				Global.pcSourced = "0";
				Global.gcSourcedDouble = rewardAmountForLevelEarningBooster;
				Global.pcSourcedDouble = 0;
				Global.monetizedGCCollection += rewardAmountForLevelEarningBooster;
				Global.monetizedPCCollection = Global.monetizedPCCollection;
				Global.sourceName = "IronSource";
				Global.offerID = "null";
				Global.pitchResult = "null";
				Global.pitchID = "Level Earning Booster";
				AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);
				MainMenuState.instance.UpdateTreasury();
				levelEarningBoosterObjects.adEnabledButtton.SetActive(false);
				levelEarningBoosterObjects.adEnabledButttonTextBg.SetActive(false);
				levelEarningBoosterObjects.rewardAmountText.gameObject.SetActive(true);
				if (Global.oldLanguageSelected.Equals("Arabic"))
				{
					levelEarningBoosterObjects.rewardAmountText.text = rewardAmountForLevelEarningBooster + " +";
				}
				else
				{
					levelEarningBoosterObjects.rewardAmountText.text = "+ " + rewardAmountForLevelEarningBooster;
				}
				// Same balance label update as the IronSource path, with the same rule that the
				// label must parse as an integer.
				int currentAmount = int.Parse(levelEarningBoosterObjects.levelResultState.totalBalanceLabel.text);
				int updateAmount = currentAmount + rewardAmountForLevelEarningBooster;
				levelEarningBoosterObjects.levelResultState.totalBalanceLabel.text = updateAmount.ToString();
				break;
			case AdPlacement.Free_Coins:
				GameManager.TC += 10;
				PlayerExperience.IncreaseXPForSourceAndSync();
				Global.sourceType = "Ad View Completion Reward";
				Global.gcSourced = 10.ToString();
				Global.pcSourced = "0";
				Global.gcSourcedDouble = 10;
				Global.pcSourcedDouble = 0;
				Global.monetizedGCCollection += 10;
				Global.monetizedPCCollection = Global.monetizedPCCollection;
				Global.sourceName = "IronSource";
				Global.offerID = "null";
				Global.pitchResult = "null";
				Global.pitchID = "Free Coins";
				AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);
				MainMenuState.instance.UpdateTreasury();
				MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("hurray"), "\n" + Localization.Get("youEarned") + " " + rewardCoinAmountForFreeCoin + " " + Localization.Get("coins"));
				CheckAdStatus(AdPlacement.Free_Coins);
				break;
			case AdPlacement.Exterior_Upgrade_Speedup:
				int currentTime = UpgradeManager.CalculateUpgradeRemainingTime(Global.cityID, itemSelectedForExterior);
				if (currentTime != -1)
				{
					// The same halving as the IronSource path. For example, 600 remaining seconds
					// move the start 300 seconds earlier.
					float updateTime = (currentTime * 50) / 100;
					DateTime dt = Convert.ToDateTime(UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[itemSelectedForExterior].startDate);
					DateTime updatedDateAfterSubtract = dt.AddSeconds(-updateTime);
					UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[itemSelectedForExterior].startDate = updatedDateAfterSubtract.ToString();
					UpgradeManager.SaveSingleObject(Global.cityID, itemSelectedForExterior);
				}
				break;
			case AdPlacement.Free_Spin:
				isAdForFreeSpinClicked = false;
				// The clock restarts only if a server time string already exists and there is a
				// connection. Otherwise the placeholder is shown.
				if (!string.IsNullOrEmpty(Global.serverTimeForFreeSpin) && MenuSystem.CheckInternetConnection())
				{
					Global.serverTimeForFreeSpin = SessionHandler.instance.currentTimeFromServer.ToString();
					tick = 0;
					startTimeForResetFreeSpinAdStr = Global.serverTimeForFreeSpin;
				}
				else
				{
					string timeRemainingForFreeSpin = "-h:-m:-s";
					if (freeSpinObjects.freeSpinTimer != null)
						freeSpinObjects.freeSpinTimer.text = timeRemainingForFreeSpin;
				}
				isTimerStartedForCruseRoyalFreeSpin = true;
				if (!isTimerRunningForSpin)
				{
					StartCoroutine(SetCurrentServerTime());
				}
				StartCoroutine(RunTimerForFreeSpin());
				float randomValue = UnityEngine.Random.Range(0, 100f);
				slotMachineManagerScript.SetComboType(randomValue);
				slotMachineManagerScript.DoRoll();
				CheckAdStatus(AdPlacement.Free_Spin);
				break;
			case AdPlacement.Capped_TV:
				isAdForCappedTVClicked = false;
				// Records the capped-TV start when server time is known and online. Otherwise the
				// timer text is set to the placeholder.
				if (!SessionHandler.instance.currentTimeFromServer.Equals(default(DateTime)) && MenuSystem.CheckInternetConnection())
				{
					startTimeForCappedTVAdStr = SessionHandler.instance.currentTimeFromServer.ToString();
				}
				else
				{
					string timeRemainingForFreeSpin = "-h:-m:-s";
					if (cappedTVObjects.cappedTVTimer != null)
						cappedTVObjects.cappedTVTimer.text = timeRemainingForFreeSpin;
				}
				cappTVAdState = CheckAdStatus(AdPlacement.Capped_TV);
				break;
		}
	}
	/// <summary>
	/// Hides the offer wall button until Tapjoy content is ready, and connects only when not
	/// already connected. A successful connection leads to HandleConnectSuccess.
	/// </summary>
	public void TapjoyConnect()
	{
		if (!Tapjoy.IsConnected)
		{
			if (freeCoinObjects.offerWallEnableButton != null)
				freeCoinObjects.offerWallEnableButton.SetActive(false);
			Tapjoy.Connect();
		}
	}


	/// <summary>
	/// Creates a fresh placement and requests content. HandlePlacementContentReady then shows the
	/// offer wall button. CheckAdStatus also calls this for Free_Coins when online.
	/// </summary>
	public void HandleConnectSuccess()
	{
		samplePlacement = TJPlacement.CreatePlacement(placementName);
		samplePlacement.RequestContent();
	}

	/// <summary>
	/// Opens the offer wall. samplePlacement is set only after a connection success, so this must
	/// not run before then.
	/// </summary>
	public void ShowPlacementContent()
	{
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		Global.sourceName = "TapJoy";
		Global.placementName = placementName;
		AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.incent_install_offerwall_opened);
		samplePlacement.ShowContent();
	}

	public void CreateContent()
	{
	}

	public void RequestContent()
	{
	}

	/// <summary>
	/// The offer wall button is enabled only when online and enabled from the server. The disabled
	/// variant is hidden in every case.
	/// </summary>
	public void HandlePlacementContentReady(TJPlacement placement)
	{
		if (freeCoinObjects.offerWallEnableButton != null)
		{
			if (MenuSystem.CheckInternetConnection() && Global.isOfferWallEnabledFromServer == true)
			{
				freeCoinObjects.offerWallEnableButton.SetActive(true);
			}
		}
		if (freeCoinObjects.offerWallDisableButton != null)
			freeCoinObjects.offerWallDisableButton.SetActive(false);
	}

	public void HandlePlacementContentShow(TJPlacement placement)
	{
		// Opening the offer wall takes the player out of the offerwall_avoiders topic.
		TopicsManager.GetInstance().UnsubscribeToTopic("offerwall_avoiders");
	}

	public void HandlePlacementContentDismiss(TJPlacement placement)
	{
		// After the wall closes, the currency balance is requested, and the button is shown again
		// if the placement still has content.
		Tapjoy.GetCurrencyBalance();
		if (samplePlacement.IsContentAvailable())
		{
			if (freeCoinObjects.offerWallEnableButton != null)
				freeCoinObjects.offerWallEnableButton.SetActive(true);
		}
	}

	public void HandlePlacementRequestSuccess(TJPlacement placement)
	{
	}

	public void HandlePlacementRequestFailure(TJPlacement placement, string error)
	{
	}

	public void HandleOnRewardRequest(TJPlacement placement, TJActionRequest request, string itemId, int quantity)
	{
	}

	static void HandleOnPurchaseRequest(TJPlacement placement, TJActionRequest actionRequest, string productId)
	{
		// Purchase requests from a placement are marked completed immediately and nothing else is
		// done with them.
		actionRequest.Completed();
	}

	public void HandleConnectFailure()
	{
	}

	public void HandleGetCurrencyBalanceResponse(string currencyName, int balance)
	{
	}

	public void HandleGetCurrencyBalanceResponseFailure(string error)
	{
	}

	/// <summary>
	/// Currency earned on the offer wall is added as gems. It updates the treasury, analytics and
	/// the offer wall frequency topics, and a delayed call counts the completed offer.
	/// </summary>
	public void HandleEarnedCurrency(string currencyName, int amount)
	{
		GameManager.TG += amount;
		PlayerExperience.IncreaseXPForSourceAndSync();
		// Amounts of 0 or 1 use the singular gem text.
		if (amount <= 1)
		{
			MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("hurray"), Localization.Get("youEarned") + " " + amount + " " + Localization.Get("singleGem"));
		}
		else
		{
			MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("hurray"), Localization.Get("youEarned") + " " + amount + " " + Localization.Get("gems"));
		}
		MainMenuState.instance.UpdateTreasury();
		Global.sourceType = "Offerwall Offer Completion Reward";
		Global.gcSourced = "0";
		Global.pcSourced = amount.ToString();
		Global.gcSourcedDouble = 0;
		Global.pcSourcedDouble = amount;
		Global.monetizedGCCollection = Global.monetizedGCCollection;
		Global.monetizedPCCollection += amount;
		Global.sourceName = "TapJoy";
		Global.offerID = "null";
		Global.pitchResult = "null";
		Global.pitchID = "Offerwall Store";
		AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);
		TopicsManager.GetInstance().SubscribeToTopic("offerwall_users");
		// Same daily scheme as AdCount, with thresholds 2 and 4. For example, the third completion
		// on one day takes the count from 1 to 2 and moves the player into the medium frequency
		// topic.
		if (System.DateTime.Today == LastOfferWallViewDate)
		{
			OfferWallCount++;
		}
		else
		{
			OfferWallCount = 0;
		}
		if (OfferWallCount == 2)
		{
			TopicsManager.GetInstance().UnsubscribeToTopic("offerwall_users");
			TopicsManager.GetInstance().SubscribeToTopic("offerwall_medium_frequency_users");
		}
		if (OfferWallCount == 4)
		{
			TopicsManager.GetInstance().UnsubscribeToTopic("offerwall_medium_frequency_users");
			TopicsManager.GetInstance().SubscribeToTopic("offerwall_high_frequency_users");
		}
		// The completed-offer count is bumped two seconds later through a method named in a
		// string, so renaming that method breaks this call without a compiler error.
		Invoke("UpdateTapjoyOffersCompletedCount", 2f);
	}

	/// <summary>
	/// Increments the global offer count and pushes it to the player properties, the saved data and
	/// the analytics user properties.
	/// </summary>
	void UpdateTapjoyOffersCompletedCount()
	{
		Global.totalOffersCompleted++;
		PropertiesManager.GetInstance().SetTotalOffersCompleted(Global.totalOffersCompleted);
		Playblazer.PBManager.instance.SavePropertiesData(true);

		if (AnalyticsManager.instance)
		{
			AnalyticsManager.instance.SendSwrveUserProperties(SwrveUserProperties.total_offers_completed, Global.totalOffersCompleted.ToString());
		}
	}

	/// <summary>
	/// Handle to the focus coroutine, so a new focus stops the pending one and only one refresh
	/// waits at a time.
	/// </summary>
	Coroutine coroutine = null;
	/// <summary>
	/// Each time the app regains focus after IronSource is initialized, the placement settings are
	/// reloaded, because they may have changed while it was away.
	/// </summary>
	private void OnApplicationFocus(bool isFocus)
	{
		if (isIronSourceInitialized == true)
		{
			if (isFocus == true)
			{
				if (coroutine != null)
					StopCoroutine(coroutine);
				coroutine = StartCoroutine(ApplicationFocusAfterInternetCheck());
			}
		}
	}

	IEnumerator ApplicationFocusAfterInternetCheck()
	{
		// The wait uses real time, so it still elapses while Time.timeScale is 0. The refresh then
		// waits for the internet check before starting.
		yield return new WaitForSecondsRealtime(1f);
		yield return new WaitUntil(() => AgreementChecker.isInternetConnectionChecked == true);
		StartCoroutine(CheckRewardAndTiming());
	}

	/// <summary>
	/// Tapping the disabled TV button opens the pop-up that shows the next-ad countdown written by
	/// RunTimerForCappedTV.
	/// </summary>
	public void OnClickCapTVAdDisabled()
	{
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		cappedTVObjects.NextAdAvailablePopup.SetActive(true);
	}

	public void DisableCapTVAdPopup()
	{
		SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
		cappedTVObjects.NextAdAvailablePopup.SetActive(false);
	}

	/// <summary>
	/// Applies the booster A/B test after other code has set the buttons. One variant hides both
	/// booster buttons for everyone, and the other hides them only for payers or offer-converted
	/// payers. Any other variant leaves the buttons as they are.
	/// </summary>
	public void SetLevelEarningBoosterAccordingToAbTest()
	{
		if (SwrveManager.GetInstance().levelCompleteAdBoosterType == LevelCompleteAdBoosterType.var_ftc_50percentcoin_ad_offforall)
		{
			if (levelEarningBoosterObjects != null && levelEarningBoosterObjects.adEnabledButtton != null && levelEarningBoosterObjects.adDisabledButtton != null)
			{
				levelEarningBoosterObjects.adEnabledButtton.SetActive(false);
				levelEarningBoosterObjects.adDisabledButtton.SetActive(false);
			}
		}
		else if (SwrveManager.GetInstance().levelCompleteAdBoosterType == LevelCompleteAdBoosterType.var_ftc_50percentcoin_ad_offforpayer)
		{
			if (InAppPurchaseScript.typeOfPayer == TypeOfPayer.Payer || InAppPurchaseScript.typeOfPayer == TypeOfPayer.OfferConvertedPayer)
			{
				if (levelEarningBoosterObjects != null && levelEarningBoosterObjects.adEnabledButtton != null && levelEarningBoosterObjects.adDisabledButtton != null)
				{
					levelEarningBoosterObjects.adEnabledButtton.SetActive(false);
					levelEarningBoosterObjects.adDisabledButtton.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Seconds counted since Global.serverTimeForFreeSpin was received. It is static, so it is
	/// shared across instances, and it returns to 0 when a free spin is rewarded online or a
	/// cooldown ends online.
	/// </summary>
	private static int tick = 0;
	public static DateTime serverDate;
	/// <summary>
	/// Unscaled time at which Update last advanced tick during a pause.
	/// </summary>
	private float unscaleTime;
	/// <summary>
	/// Set once the SetCurrentServerTime clock is counting, so no second clock is started.
	/// </summary>
	private bool isTimerRunningForSpin = false;
}

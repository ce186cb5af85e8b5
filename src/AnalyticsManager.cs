/*
 * Routes game analytics events to several SDKs. SendAnalyticsEvent builds a string payload from
 * values callers place in Global, sends it to Swrve under a plain or dotted name, and mirrors it
 * to Amazon Mobile Analytics with numeric values as metrics and the rest as attributes.
 * SendAdjustCustomEvents separately forwards an event and its parameters to Adjust and
 * TiltingPointSDK. The component is a singleton that survives scene loads; other methods set Swrve
 * user properties and split the device id into four stored parts.
 */
using System;
using System.Collections.Generic;
using Amazon.MobileAnalytics.MobileAnalyticsManager;
using com.adjust.sdk;
using Facebook.Unity;
using UnityEngine;

public partial class AnalyticsManager : MonoBehaviour
{
	/// <summary>
	/// Checked on every send; turning it off stops only the Amazon copy, while Swrve still gets the
	/// event.
	/// </summary>
	public static bool enableAmazonAnalytics = true;

	private static AnalyticsManager _instance;

	/// <summary>
	/// Indexed by city ID, so 0 maps to pasta_street and 16 to taco_street; an ID outside 0 to 16
	/// falls back to a generated name in GetCityNameBasedOnID.
	/// </summary>
	private static readonly string[] cityNames =
	{
		"pasta_street",
		"pizza_street",
		"tex_mex_street",
		"baker_street",
		"sandwich_street",
		"oriental_street",
		"bbq_street",
		"breakfast_street",
		"waffle_street",
		"icecream_street",
		"bubbletea_street",
		"fish_and_chips_street",
		"bratwurst_street",
		"tapas_street",
		"space_street",
		"ramen_street",
		"taco_street"
	};

	public static AnalyticsManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<AnalyticsManager>();
			}
			return _instance;
		}
	}

	/// <summary>
	/// The first instance to wake is kept across scene loads; a later copy destroys only this
	/// component, not its GameObject, because Destroy is given this.
	/// </summary>
	void Awake()
	{
		if (_instance == null)
		{
			_instance = this;
			DontDestroyOnLoad(gameObject);
		}
		else if (_instance != this)
		{
			Destroy(this);
		}
	}

	public void SendAnalyticsEvent(AnalyticsEventName eventName)
	{
		Dictionary<string, string> payload = BuildPayload(eventName);
		// Enum names starting with swrve_ go out dotted, so swrve_Level_Start is sent as
		// Level.Start; all others keep the enum name with its underscores, and the same name is
		// reused for Amazon below.
		string name = eventName.ToString().StartsWith("swrve_") ? GetSwrveEventName(eventName) : eventName.ToString();
		SwrveComponent.Instance.SDK.NamedEvent(name, payload);

		// The Amazon copy needs the flag on, the SDK initialized and its instance present;
		// otherwise only Swrve receives the event.
		if (enableAmazonAnalytics && AWSAnalytics.isAmazonInitialized && AWSAnalytics.instance != null)
		{
			CustomEvent customEvent = new CustomEvent(name);
			foreach (KeyValuePair<string, string> pair in payload)
			{
				double metric;
				// The parse uses the invariant culture and float style, so "100" and "1.5" become
				// metrics while "abc" or a comma-decimal "1,5" becomes an attribute.
				if (double.TryParse(pair.Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out metric))
				{
					customEvent.AddMetric(pair.Key, metric);
				}
				else
				{
					customEvent.AddAttribute(pair.Key, pair.Value);
				}
			}
			AWSAnalytics.instance.SendAmazonEvent(customEvent);
		}
	}

	// The payload of each event is the session context that its callers fill in Global just before sending it.
	private Dictionary<string, string> BuildPayload(AnalyticsEventName eventName)
	{
		Dictionary<string, string> payload = new Dictionary<string, string>();
		// Events not listed here get an empty payload, and within a case a key is included only
		// when its Global value is non-empty.
		switch (eventName)
		{
			case AnalyticsEventName.currency_sourced:
				Add(payload, "source_type", Global.sourceType);
				Add(payload, "gc_sourced", Global.gcSourced);
				Add(payload, "pc_sourced", Global.pcSourced);
				// Formatted with the invariant culture so any decimal separator is a dot, which
				// the metric parse in SendAnalyticsEvent expects.
				Add(payload, "xp_sourced", Global.xpSourced.ToString(System.Globalization.CultureInfo.InvariantCulture));
				Add(payload, "offer_id", Global.offerID);
				break;
			case AnalyticsEventName.currency_sunk:
				Add(payload, "sink_type", Global.sinkType);
				Add(payload, "item_name", Global.currencySunkNameForSwrve);
				Add(payload, "gc_sunk", Global.gcSunk);
				Add(payload, "pc_sunk", Global.pcSunk);
				Add(payload, "upgrade_name", Global.upgradeName);
				break;
			case AnalyticsEventName.pitch_action_taken:
				Add(payload, "pitch_id", Global.pitchID);
				Add(payload, "pitch_result", Global.pitchResult);
				Add(payload, "offer_id", Global.offerID);
				break;
			case AnalyticsEventName.iap_dia_iap_tapped:
			case AnalyticsEventName.iap_dia_transaction_initated:
			case AnalyticsEventName.iap_dia_transaction_succesful:
			case AnalyticsEventName.iap_dia_double_verification_initiated:
			case AnalyticsEventName.iap_gp_transaction_initated:
			case AnalyticsEventName.iap_gp_transaction_succesful:
			case AnalyticsEventName.iap_gp_double_verification_initiated:
			case AnalyticsEventName.store_iap_cta_tapped:
			case AnalyticsEventName.psp_iap_sku_buy_tapped:
				Add(payload, "sku", Global.skuOfProduct);
				Add(payload, "price", Global.IAPPrice);
				Add(payload, "source_screen", Global.invokedFromState);
				Add(payload, "pitch_id", Global.pitchID);
				break;
			case AnalyticsEventName.party_bus_ftue_started:
			case AnalyticsEventName.party_bus_ftue_done:
			case AnalyticsEventName.party_bus_funded:
			case AnalyticsEventName.party_bus_reward_claimed:
			case AnalyticsEventName.party_bus_screen_shown:
				Add(payload, "party_bus_status", Global.partyBusStatus);
				break;
			case AnalyticsEventName.app_launch:
				Add(payload, "launch_source", Global.launchSource);
				Add(payload, "notification_type", Global.notificationType);
				break;
			case AnalyticsEventName.level_attempt:
			case AnalyticsEventName.ftue_l1_second_level_start:
			case AnalyticsEventName.swrve_Level_Start:
			case AnalyticsEventName.swrve_Level_Abandoned:
				Add(payload, "location_name", GetCityNameBasedOnID(Global.cityID));
				Add(payload, "level", Global.levelNumber.ToString());
				break;
			case AnalyticsEventName.challenge_level_attempt:
			case AnalyticsEventName.challenge_completed:
				Add(payload, "location_name", GetCityNameBasedOnID(Global.cityID));
				Add(payload, "level", Global.challangeLevelNumber.ToString());
				break;
			case AnalyticsEventName.cms_store_screen_shown:
			case AnalyticsEventName.settings_screen_shown:
			case AnalyticsEventName.psp_popup_shown:
				Add(payload, "source_screen", Global.invokedFromState);
				break;
		}
		return payload;
	}

	private static void Add(Dictionary<string, string> payload, string key, string value)
	{
		// Null or empty values are left out rather than sent blank; a repeated key overwrites the
		// earlier value.
		if (!string.IsNullOrEmpty(value))
		{
			payload[key] = value;
		}
	}

	// Swrve events are named as dotted paths: swrve_ads_tapped is sent as ads.tapped.
	public string GetSwrveEventName(AnalyticsEventName eventName)
	{
		string name = eventName.ToString();
		if (name.StartsWith("swrve_"))
		{
			name = name.Substring("swrve_".Length);
		}
		// Only the leading prefix is cut and every remaining underscore becomes a dot, so
		// swrve_ads_completedToPlay becomes ads.completedToPlay.
		return name.Replace('_', '.');
	}

	public string GetCityNameBasedOnID(int cityID)
	{
		if (cityID >= 0 && cityID < cityNames.Length)
		{
			return cityNames[cityID];
		}
		// An out-of-range ID still yields a name, e.g. 17 gives city_17 and -1 gives city_-1.
		return "city_" + cityID;
	}

	public void SendAdjustCustomEvents(AnalyticsEventName eventName, Dictionary<string, string> parameters, bool sendNow)
	{
		AdjustEvent adjustEvent = new AdjustEvent(eventName.ToString());
		Dictionary<string, object> tiltingPointParameters = null;
		// With null parameters the Adjust event carries no callback parameters and TiltingPointSDK
		// receives null rather than an empty dictionary.
		if (parameters != null)
		{
			tiltingPointParameters = new Dictionary<string, object>();
			foreach (KeyValuePair<string, string> pair in parameters)
			{
				adjustEvent.addCallbackParameter(pair.Key, pair.Value);
				// Each pair goes to both trackers; the second copy is object-typed because that is
				// the dictionary TrackCustomEvent is handed.
				tiltingPointParameters[pair.Key] = pair.Value;
			}
		}
		Adjust.trackEvent(adjustEvent);
		TiltingPoint.TiltingPointSDK.Instance.TrackCustomEvent(eventName.ToString(), tiltingPointParameters, sendNow);
	}

	public void LogFacebookAdEvent(string eventName, string adType)
	{
		// Only writes a log line with the event, ad type and login state; nothing is sent to
		// Facebook here.
		Debug.Log("[Facebook] app event " + eventName + " {ad_type: " + adType + ", logged_in: " + FB.IsLoggedIn + "}");
	}

	public void SendSwrveUserProperties(SwrveUserProperties property, string value)
	{
		// Sends a single property whose key is the enum member name.
		SwrveComponent.Instance.SDK.UserUpdate(new Dictionary<string, string> { { property.ToString(), value } });
	}

	public void SetAllSwrveUserProperties()
	{
		Dictionary<string, string> properties = new Dictionary<string, string>();
		// All four properties go in one UserUpdate call, and the login state is sent as the text
		// True or False.
		properties[SwrveUserProperties.total_sessions.ToString()] = Global.SessionCount.ToString();
		properties[SwrveUserProperties.total_ads_watched.ToString()] = AdManager.TotalAdsViewedCount.ToString();
		properties[SwrveUserProperties.total_offers_completed.ToString()] = Global.totalOffersCompleted.ToString();
		properties[SwrveUserProperties.fb_login_status.ToString()] = FB.IsLoggedIn.ToString();
		SwrveComponent.Instance.SDK.UserUpdate(properties);
	}

	// The tracker id is the device id stored in four parts; it is made once and kept.
	public void CalculateTrackerID()
	{
		// A non-empty first part is taken to mean all four parts are stored; because a non-empty
		// ID always gives a non-empty first part, a stored tracker ID is never recomputed.
		if (!string.IsNullOrEmpty(Global.udidForAmazonaPart1))
		{
			return;
		}
		string deviceID = SystemInfo.deviceUniqueIdentifier;
		if (string.IsNullOrEmpty(deviceID))
		{
			// Falls back to a random GUID as 32 hex digits without hyphens when the device gives
			// no ID.
			deviceID = Guid.NewGuid().ToString("N");
		}
		// Ceiling of length over four, so a 32-character ID gives four 8-character parts and a
		// 10-character ID gives parts of 3, 3, 3 and 1.
		int partLength = (deviceID.Length + 3) / 4;
		string[] parts = new string[4];
		for (int i = 0; i < 4; i++)
		{
			// Clamping start and length keeps Substring in range for short IDs: a 2-character ID
			// gives parts of one, one, zero and zero characters.
			int start = Math.Min(i * partLength, deviceID.Length);
			parts[i] = deviceID.Substring(start, Math.Min(partLength, deviceID.Length - start));
		}
		Global.udidForAmazonaPart1 = parts[0];
		Global.udidForAmazonaPart2 = parts[1];
		Global.udidForAmazonaPart3 = parts[2];
		Global.udidForAmazonaPart4 = parts[3];
	}

	/// <summary>
	/// Member names are sent as event names as they stand, so renaming a member changes what the
	/// services receive; swrve_ members are reshaped by GetSwrveEventName.
	/// </summary>
	public enum AnalyticsEventName
	{
		Seg_deviceType_phone,
		Seg_deviceType_tablet,
		Seg_deviceType_unknown,
		Seg_facebook_invited,
		Seg_facebook_loggedIn,
		Seg_party_bus_unlocked,
		Seg_playerType_bigSpender,
		Seg_playerType_repeatSpender,
		Seg_playerType_spender,
		Seg_retention_d14_passed,
		Seg_retention_d180_passed,
		Seg_retention_d1_passed,
		Seg_retention_d30_passed,
		Seg_retention_d360_passed,
		Seg_retention_d3_passed,
		Seg_retention_d60_passed,
		Seg_retention_d7_passed,
		Seg_retention_d90_passed,
		ad_click,
		ad_impression,
		android_write_permission_dismissed,
		app_launch,
		challenge_completed,
		challenge_level_attempt,
		cms_store_screen_shown,
		conflict_resolution_gamesave_selected,
		conflict_resolution_popup_shown,
		cross_platform,
		currency_sourced,
		currency_sunk,
		fb_invite_send,
		fb_invitee_join,
		fb_login,
		ftue_l1_app_start,
		ftue_l1_second_level_start,
		gplay_login,
		iap_dia_double_verification_initiated,
		iap_dia_iap_tapped,
		iap_dia_transaction_initated,
		iap_dia_transaction_succesful,
		iap_gp_double_verification_initiated,
		iap_gp_transaction_initated,
		iap_gp_transaction_succesful,
		incent_install_offerwall_opened,
		incent_video_playback_finished,
		level_attempt,
		party_bus_ftue_done,
		party_bus_ftue_started,
		party_bus_funded,
		party_bus_reward_claimed,
		party_bus_screen_shown,
		pitch_action_taken,
		psp_floaty_tapped,
		psp_iap_sku_buy_tapped,
		psp_popup_shown,
		quest_cleared,
		quest_reward_claimed,
		quest_started,
		settings_screen_shown,
		shortcut_play_button_tapped,
		store_iap_cta_tapped,
		swrve_Level_Abandoned,
		swrve_Level_Start,
		swrve_Location_Available,
		swrve_ads_completedToPlay,
		swrve_ads_failedToOpen,
		swrve_ads_startedToPlay,
		swrve_ads_tapped
	}
}

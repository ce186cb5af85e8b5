using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The starter pack pitch: once Global.OfferTriggerTime is stamped (player level 3), the pack is offered
/// for starterPackHours; its state is kept in PlayerPrefs.
/// </summary>
public class PitchSystem : MonoBehaviour
{
	private static PitchSystem _instance;

	public static PitchSystem instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<PitchSystem>();
			}
			return _instance;
		}
	}

	public const double starterPackHours = 48;

	public GameObject offerPopup;
	public GameObject starterPack;
	public GameObject CityMapCanvas;
	public Text bestoffertext;
	public Text offerButtonNotificationText;

	public static bool canShowStarterPack;
	public static bool CanShowCityUnlockedPitch;

	public static bool IsPurchasedHigherThanStarterPack
	{
		get { return PlayerPrefsX.GetBool("IsPurchasedHigherThanStarterPack", false); }
		set { PlayerPrefsX.SetBool("IsPurchasedHigherThanStarterPack", value); }
	}

	public static bool IsPurchasedStarterPack
	{
		get { return PlayerPrefsX.GetBool("IsPurchasedStarterPack", false); }
		set { PlayerPrefsX.SetBool("IsPurchasedStarterPack", value); }
	}

	public static bool IsStarterPackShown
	{
		get { return PlayerPrefsX.GetBool("IsStarterPackShown", false); }
		set { PlayerPrefsX.SetBool("IsStarterPackShown", value); }
	}

	public static bool IsStarterPackTimerStarted
	{
		get { return PlayerPrefsX.GetBool("IsStarterPackTimerStarted", false); }
		set { PlayerPrefsX.SetBool("IsStarterPackTimerStarted", value); }
	}

	public static bool IsStarterPackTimerEnded
	{
		get { return PlayerPrefsX.GetBool("IsStarterPackTimerEnded", false); }
		set { PlayerPrefsX.SetBool("IsStarterPackTimerEnded", value); }
	}

	/// <summary>
	/// The highest pack bought, as InAppPurchaseScript ranks them.
	/// </summary>
	public static int PurchasedIAP_ID
	{
		get { return PlayerPrefs.GetInt("PurchasedIAP_ID", 0); }
		set { PlayerPrefs.SetInt("PurchasedIAP_ID", value); }
	}

	/// <summary>
	/// The city where the pitch was triggered.
	/// </summary>
	public static string CityIDStr
	{
		get { return PlayerPrefs.GetString("CityIDStr", string.Empty); }
		set { PlayerPrefs.SetString("CityIDStr", value); }
	}

	private static string StarterPackStartTime
	{
		get { return PlayerPrefs.GetString("StarterPackStartTime", string.Empty); }
		set { PlayerPrefs.SetString("StarterPackStartTime", value); }
	}

	public static bool isOfferTimerEnded
	{
		get
		{
			DateTime start;
			return IsStarterPackTimerStarted && DateTime.TryParse(StarterPackStartTime, out start) && (DateTime.Now - start).TotalHours >= starterPackHours;
		}
	}

	public static bool IsOfferAvailable
	{
		get { return IsStarterPackTimerStarted && !IsStarterPackTimerEnded && !isOfferTimerEnded && !IsPurchasedStarterPack; }
	}

	private void Awake()
	{
		if (_instance == null)
		{
			_instance = this;
		}
	}

	/// <summary>
	/// Starts the starter pack's offer window once the trigger time has been stamped.
	/// </summary>
	public void StartPitchTimer()
	{
		if (IsStarterPackTimerStarted || string.IsNullOrEmpty(Global.OfferTriggerTime))
		{
			return;
		}
		IsStarterPackTimerStarted = true;
		StarterPackStartTime = DateTime.Now.ToString();
		CityIDStr = Global.cityID.ToString();
	}

	/// <summary>
	/// Opens the starter pack popup the first time the offer is live, and closes the offer when its
	/// window has passed.
	/// </summary>
	public void CheckOfferPackTriggerCondition()
	{
		StartPitchTimer();
		if (isOfferTimerEnded)
		{
			IsStarterPackTimerEnded = true;
		}
		if (IsOfferAvailable && !IsStarterPackShown)
		{
			IsStarterPackShown = true;
			CityMapCanvas.SetActive(false);
			starterPack.transform.parent.gameObject.SetActive(true);
			starterPack.SetActive(true);
		}
	}
}

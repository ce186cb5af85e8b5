/*
 * Works out the day of the Chinese New Year offer from date strings set elsewhere, and shows or
 * hides the offer popups and their background. PlayerPrefs holds a flag saying the offer was seen
 * and a purchase counter. When the offer is no longer running, asking for the day also raises the
 * event-over popup, but only once: it clears the seen flag as it does so.
 */
using System;
using UnityEngine;

public class ChineseNewYearEvent : MonoBehaviour
{
	private static ChineseNewYearEvent _instance;

	public static ChineseNewYearEvent instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<ChineseNewYearEvent>();
			}
			return _instance;
		}
	}

	public static string startDateChineseEvent = string.Empty;
	public static string endDateChineseEvent = string.Empty;

	public GameObject chineseBG;
	public GameObject chineseOfferPopUp;
	public GameObject chineseOfferEventEndPopup;

	public static int OfferBuyCounterDuringChineseEvent
	{
		// Stored in PlayerPrefs, so the count survives restarts; it reads 0 until something sets
		// it.
		get { return PlayerPrefs.GetInt("OfferBuyCounterDuringChineseEvent", 0); }
		set { PlayerPrefs.SetInt("OfferBuyCounterDuringChineseEvent", value); }
	}

	public static bool IsChineseOfferSeen
	{
		get { return PlayerPrefsX.GetBool("IsChineseOfferSeen", false); }
		set { PlayerPrefsX.SetBool("IsChineseOfferSeen", value); }
	}

	// The server sends the event's first and last day; days count from 0.
	public int GetOfferDay()
	{
		DateTime start;
		DateTime end;
		DateTime today = ThanksGivingEvent.Today;
		// Both strings must parse and today must fall between the two dates inclusive; two days
		// after the start gives 2, while empty or bad strings give -1.
		if (Global.isChineseOfferEnabledOnServer && DateTime.TryParse(startDateChineseEvent, out start) && DateTime.TryParse(endDateChineseEvent, out end) && today >= start.Date && today <= end.Date)
		{
			return (today - start.Date).Days;
		}
		// Skipped while the offer popup is open, so the end notice never overlaps it.
		if (IsChineseOfferSeen && !chineseOfferPopUp.activeSelf)
		{
			IsChineseOfferSeen = false;
			chineseBG.SetActive(true);
			chineseOfferEventEndPopup.SetActive(true);
		}
		return -1;
	}

	public void DisplayChineseOfferPopUp()
	{
		IsChineseOfferSeen = true;
		chineseBG.SetActive(true);
		chineseOfferPopUp.SetActive(true);
		if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
		{
			// Pauses only during gameplay; the caller must pass inGame to DisableChineseOfferPopUp
			// so that time is resumed.
			Time.timeScale = 0;
		}
	}

	public void DisableChineseOfferPopUp(bool inGame)
	{
		chineseOfferPopUp.SetActive(false);
		chineseBG.SetActive(false);
		if (inGame)
		{
			Time.timeScale = 1;
		}
	}

	public void DisableEventOverPopUp()
	{
		chineseOfferEventEndPopup.SetActive(false);
		chineseBG.SetActive(false);
	}
}

/*
 * Works out the Christmas offer day from today's date and toggles the offer popup and the
 * event-over popup. A PlayerPrefs flag remembers that the offer was shown, so the end popup
 * appears once after the window closes.
 */
using System;
using UnityEngine;

public class ChristmasOffer : MonoBehaviour
{
	private static ChristmasOffer _instance;

	public static ChristmasOffer instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<ChristmasOffer>();
			}
			return _instance;
		}
	}

	public GameObject christmasOfferPopUp;
	public GameObject christmasOfferEventEndPopup;

	public static bool IsChristmasOfferSeen
	{
		get { return PlayerPrefsX.GetBool("IsChristmasOfferSeen", false); }
		set { PlayerPrefsX.SetBool("IsChristmasOfferSeen", value); }
	}

	// The offer runs one day per pack, 22 to 25 December; days count from 0.
	public int GetOfferDay()
	{
		DateTime today = ThanksGivingEvent.Today;
		// The window starts in the current year, so dates early in the year give a negative day
		// and fall outside it.
		DateTime start = new DateTime(today.Year, 12, 22);
		int day = (today - start).Days;
		// Days 0 to 3 count; three days after the start gives 3, and four days after gives -1.
		if (Global.isChristmasOfferEnabledOnServer && day >= 0 && day < 4)
		{
			return day;
		}
		// Clearing the flag here makes the end popup show only once, and only while the offer
		// popup is closed.
		if (IsChristmasOfferSeen && !christmasOfferPopUp.activeSelf)
		{
			IsChristmasOfferSeen = false;
			christmasOfferEventEndPopup.SetActive(true);
		}
		return -1;
	}

	public void DisplayChristmasOfferPopUp()
	{
		IsChristmasOfferSeen = true;
		christmasOfferPopUp.SetActive(true);
	}

	public void DisableChristmasOfferPopUp()
	{
		christmasOfferPopUp.SetActive(false);
	}

	public void DisableEventOverPopUp()
	{
		christmasOfferEventEndPopup.SetActive(false);
	}
}

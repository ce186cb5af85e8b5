/*
 * Decides when the Thanksgiving and Cyber Monday offers apply, and shows or hides their pop-ups
 * over a shared background. Both checks read the date from Today, and each one also needs its own
 * server flag.
 */
using System;
using UnityEngine;

public class ThanksGivingEvent : MonoBehaviour
{
	public GameObject loadingScreen;
	public GameObject menuHUDCoinOffer;
	public GameObject thanksGivingBG;
	public GameObject eventOverPopUp;
	public GameObject thanksGivingOfferPopUp;
	public GameObject cyberMondayOfferPopUp;

	public static DateTime Today
	{
		get
		{
			// Server time counts only once it is set; default(DateTime) means it has not been
			// received, and the device's local date is used instead.
			if (SessionHandler.instance != null && SessionHandler.instance.currentTimeFromServer != default(DateTime))
			{
				return SessionHandler.instance.currentTimeFromServer.Date;
			}
			return DateTime.Now.Date;
		}
	}

	// Thanksgiving is the fourth Thursday of November; its offer runs until Cyber Monday, the Monday after.
	private static DateTime ThanksGivingDay(int year)
	{
		DateTime first = new DateTime(year, 11, 1);
		// Counts the days from November 1 to its first Thursday; e.g. a Saturday gives (4 - 6 + 7)
		// % 7 = 5, so the first Thursday is the 6th, and adding 21 days gives the 27th.
		int toThursday = ((int)DayOfWeek.Thursday - (int)first.DayOfWeek + 7) % 7;
		return first.AddDays(toThursday + 21);
	}

	public bool IsTriggerConditionReachedForThanksGivingEvent()
	{
		DateTime start = ThanksGivingDay(Today.Year);
		// True from Thursday through Sunday, the four days starting on the holiday.
		return Global.isThanksGivingEnabledOnServer && Today >= start && Today < start.AddDays(4);
	}

	public bool IsTriggerConditionReachedForCyberMondayEvent()
	{
		return Global.isCyberMondayEnabledOnServer && Today == ThanksGivingDay(Today.Year).AddDays(4);
	}

	public void DisplayThanksGivingPopUp()
	{
		thanksGivingBG.SetActive(true);
		thanksGivingOfferPopUp.SetActive(true);
	}

	public void DisableThanksGivingPopUp()
	{
		thanksGivingOfferPopUp.SetActive(false);
		thanksGivingBG.SetActive(false);
	}

	public void DisplayCyberMondayPopUp()
	{
		thanksGivingBG.SetActive(true);
		cyberMondayOfferPopUp.SetActive(true);
	}

	public void DisableCyberMondayPopUp()
	{
		cyberMondayOfferPopUp.SetActive(false);
		thanksGivingBG.SetActive(false);
	}
}

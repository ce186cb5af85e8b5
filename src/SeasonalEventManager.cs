/*
 * At Start, decides whether a seasonal event is running from Global's enabled and completed flags.
 * It also decides whether a player who took part should now be told that the event has ended. The
 * announcement appears only while its saved flag is false and the menu is in the city selection
 * state. It hides the city map before showing the announcement. ShowOfferEndedFunction and
 * ResetSeasonalVariable clear the saved flags, so a later event can be announced again.
 */
using UnityEngine;

public class SeasonalEventManager : MonoBehaviour
{
	private static SeasonalEventManager _instance;

	public static SeasonalEventManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<SeasonalEventManager>();
			}
			return _instance;
		}
	}

	public static bool isSeasonalEventRunning;
	public static int IsSeasonalEventClicked;
	public static bool isEventEnded;

	public GameObject CityMapCanvas;
	public GameObject seasonalEventAnnouncementPopUp1;
	public GameObject HalloweenParticipatePopup;
	public GameObject EventEndPopUp;

	public static bool EventParticipated
	{
		get { return PlayerPrefsX.GetBool("EventParticipated", false); }
		set { PlayerPrefsX.SetBool("EventParticipated", value); }
	}

	public static bool IsEventAnnouncementShown
	{
		get { return PlayerPrefsX.GetBool("IsEventAnnouncementShown", false); }
		set { PlayerPrefsX.SetBool("IsEventAnnouncementShown", value); }
	}

	public void Start()
	{
		isSeasonalEventRunning = Global.isSeasonalEventEnabled && !Global.isSeasonalEventCompleted;
		// Ended means the player took part but the event no longer runs. For example, participated
		// true, enabled true and completed true give running false and ended true.
		isEventEnded = EventParticipated && !isSeasonalEventRunning;
		if (isSeasonalEventRunning && !IsEventAnnouncementShown && MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
		{
			IsEventAnnouncementShown = true;
			CityMapCanvas.SetActive(false);
			seasonalEventAnnouncementPopUp1.transform.parent.gameObject.SetActive(true);
			seasonalEventAnnouncementPopUp1.SetActive(true);
		}
	}

	public void ShowOfferEndedFunction()
	{
		isEventEnded = false;
		EventParticipated = false;
		IsEventAnnouncementShown = false;
		CityMapCanvas.SetActive(false);
		EventEndPopUp.transform.parent.gameObject.SetActive(true);
		EventEndPopUp.SetActive(true);
	}

	public void ResetSeasonalVariable()
	{
		EventParticipated = false;
		IsEventAnnouncementShown = false;
		isEventEnded = false;
		seasonalEventAnnouncementPopUp1.SetActive(false);
		HalloweenParticipatePopup.SetActive(false);
		EventEndPopUp.SetActive(false);
	}
}

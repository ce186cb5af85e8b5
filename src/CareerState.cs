/*
 * Career menu state that starts disabled; for each city it shows the stars earned out of three per
 * level, so 12 levels reads "n / 36".
 */
using UnityEngine;
using UnityEngine.UI;

public class CareerState : MenuState
{
	public GameObject fbLoginPopUp;
	public Text[] cityStarsTexts;

	void Awake()
	{
		enabled = false;
		stateID = StateID.CareerState;
	}

	public void SetCareerCityUI()
	{
		for (int i = 0; i < cityStarsTexts.Length; i++)
		{
			cityStarsTexts[i].text = CitySelectionState.instance.CalculateStarsAchieved(i) + " / " + (Global.totalLevelsPerCity[i] * 3);
		}
	}
}

/*
 * Gates the Splash scene behind a one-time agreement: on start it hides the pop-up, resets the
 * language unless already done, waits for the internet speed check, then loads Splash at once if
 * accepted before or shows the pop-up until Accept.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AgreementChecker : MonoBehaviour
{
	public GameObject agreementPopUp;

	public static bool isInternetConnectionChecked;

	IEnumerator Start()
	{
		agreementPopUp.SetActive(false);
		if (!Global.setlanguageOnce)
		{
			SettingScript.ResettingLanguage();
			Global.setlanguageOnce = true;
		}
		yield return StartCoroutine(MenuSystem.CheckInternetSpeed());
		if (Global.IsAgreementPopUpShown)
		{
			LoadSplash();
		}
		else
		{
			agreementPopUp.SetActive(true);
		}
	}

	public void OnClickAccept()
	{
		Global.IsAgreementPopUpShown = true;
		agreementPopUp.SetActive(false);
		LoadSplash();
	}

	private void LoadSplash()
	{
		SceneManager.LoadScene(SceneNames.Splash.ToString());
	}
}

using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AgreementChecker : MonoBehaviour
{
	public GameObject agreementPopUp;

	public static bool isInternetConnectionChecked;

	public static bool isAgreementAccepted
	{
		get { return PlayerPrefsX.GetBool("isAgreementAccepted", false); }
		set { PlayerPrefsX.SetBool("isAgreementAccepted", value); }
	}

	IEnumerator Start()
	{
		agreementPopUp.SetActive(false);
		yield return StartCoroutine(MenuSystem.CheckInternetSpeed());
		if (isAgreementAccepted)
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
		isAgreementAccepted = true;
		agreementPopUp.SetActive(false);
		LoadSplash();
	}

	private void LoadSplash()
	{
		SceneManager.LoadScene(SceneNames.Splash.ToString());
	}
}

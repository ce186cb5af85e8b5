using GooglePlayGames;
using UnityEngine;

public class InitPlugins : MonoBehaviour
{
	public bool initFB = true;

	private static InitPlugins _instance;
	private static bool autoSignInTried;

	public static InitPlugins instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<InitPlugins>();
			}
			return _instance;
		}
	}

	void Awake()
	{
		if (_instance == null)
		{
			_instance = this;
		}
		PlayGamesPlatform.Activate();
	}

	// A player who signed in to Google Play before is signed in again once per launch.
	public void CheckGoogleplayLoggIn()
	{
		GooglePlayServices.checkAuthentication = Social.localUser.authenticated;
		if (!GooglePlayServices.checkAuthentication && !autoSignInTried && Global.isGoogleplayLoggedinOnce && GooglePlayServices.instance != null)
		{
			autoSignInTried = true;
			GooglePlayServices.instance.LogIn();
		}
	}
}

/*
 * Signs the player in to and out of Google Play Games and keeps the outcome in static flags that
 * other code reads, such as checkAuthentication and cloudStatus. A successful sign-in, while the
 * cloud load is not yet marked as called, starts one real-time countdown. When it runs out, it
 * marks the load done and sets cloudStatus. CancelGoogleCloudTimer stops the countdown early.
 */
using System.Collections;
using GooglePlayGames;
using UnityEngine;

public class GooglePlayServices : MonoBehaviour
{
	public static bool checkAuthentication;
	public static bool isLoadCalled;
	public static bool isResetDone;
	public static bool userClickNoSave;
	public static string cloudStatus;

	public float cloudLoadTimeout = 20f;

	private static GooglePlayServices _instance;
	private Coroutine googleCloudTimer;

	public static GooglePlayServices instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<GooglePlayServices>();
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
	}

	public void LogIn()
	{
		cloudStatus = "LoggingIn";
		// The callback sets the flags and the status for success and for failure alike, so a
		// failed attempt also clears isGoogleplayLoggedinOnce.
		Social.localUser.Authenticate(success =>
		{
			checkAuthentication = success;
			Global.isGoogleplayLoggedinOnce = success;
			cloudStatus = success ? "LoggedIn" : "LoginFailed";
			if (success && !isLoadCalled)
			{
				// Stopping any earlier countdown first keeps only one running, so a repeated
				// sign-in restarts the wait instead of adding a second one.
				CancelGoogleCloudTimer();
				googleCloudTimer = StartCoroutine(GoogleCloudTimer());
			}
		});
	}

	public void SignOut()
	{
		PlayGamesPlatform.Instance.SignOut();
		checkAuthentication = false;
		Global.isGoogleplayLoggedinOnce = false;
		cloudStatus = "SignedOut";
	}

	// Gives the cloud save this long to load after sign-in; past it the load counts as done.
	private IEnumerator GoogleCloudTimer()
	{
		// A realtime wait, so a Time.timeScale of 0 does not stretch the timeout.
		yield return new WaitForSecondsRealtime(cloudLoadTimeout);
		isLoadCalled = true;
		cloudStatus = "GoogleCloudTimeOut";
		googleCloudTimer = null;
	}

	public void CancelGoogleCloudTimer()
	{
		if (googleCloudTimer != null)
		{
			StopCoroutine(googleCloudTimer);
			googleCloudTimer = null;
		}
	}
}

/*
 * Drives the splash scene from start-up to the next scene. Start counts one game session per app
 * run and decides whether the demo level opens. It shows the loading UI and waits for an internet
 * speed check and the server time. Then it starts the log-in through SetFBUI, except after a
 * refresh from settings or when an Android update is pending. SetFBUI logs in as the Facebook user
 * when a token with a user ID exists, otherwise as a guest by device ID. LoadNextScene acts only
 * once per splash load, and the popup methods replace the loading UI with a message.
 */
using System.Collections;
using Facebook.Unity;
using Playblazer;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ServerDataHandler : MonoBehaviour
{
	public static ServerDataHandler instance;

	public static bool OpenDemoLevel;
	public static bool isPermissionGranted;
	public static bool sceneLoadCalled;
	public static string playBlazerFlowReach = string.Empty;
	public static int progressCounter;
	public static string reachedCounter = string.Empty;

	/// <summary>
	/// Static, so it keeps its value when the splash scene loads again within the same run, and no
	/// second session is counted.
	/// </summary>
	private static bool sessionCounted;

	public SoundManagerForSplash soundManagerForSplash;
	public GameObject loadingAnimatorObject;
	public GameObject loadingTipsObject;
	public GameObject facebookButtonParent;
	public GameObject _TermsOfuse;
	public GameObject[] cloudObj;
	public GameObject multipleDeviceOnlinePopUp;
	public GameObject errorPopUp;
	public GameObject updatePopUp;
	public GameObject notificationPopUp;
	public Text notificationTitleText;
	public Text notificationText;
	public int applicationCurrentVersionCode;
	public string buildVersionNumber;
	public string sceneName;

	public static int gameSession
	{
		get { return PlayerPrefs.GetInt("gameSession", 0); }
		set { PlayerPrefs.SetInt("gameSession", value); }
	}

	void Awake()
	{
		instance = this;
		// Reset on each splash load so LoadNextScene can act once for this scene.
		sceneLoadCalled = false;
		sceneName = SceneNames.MainMenu.ToString();
	}

	IEnumerator Start()
	{
		if (!sessionCounted)
		{
			sessionCounted = true;
			gameSession++;
		}
		// The demo opens only while it is enabled and not yet completed; this is computed once
		// here and read by LoadNextScene.
		OpenDemoLevel = Global.isDemoLevelEnabled && !Global.IsDemoLevelCompleted;
		soundManagerForSplash.PlayBGSound();
		loadingAnimatorObject.SetActive(true);
		loadingTipsObject.SetActive(true);
		facebookButtonParent.SetActive(false);
		_TermsOfuse.SetActive(false);

		yield return StartCoroutine(MenuSystem.CheckInternetSpeed());
		// After a reset the session handler shows the log-in itself, once its fetch has ended.
		bool refreshedFromSettings = Global.m_bIsRefreshFromSettings;
		SessionHandler.canGetTimeFromServer = true;
		yield return StartCoroutine(SessionHandler.instance.GetServerTime());
		if (!refreshedFromSettings && !Global.isUpdateAvailableForAndroid)
		{
			SetFBUI();
		}
	}

	public void SetFBUI()
	{
		playBlazerFlowReach += "FB UI";
		// Both a Facebook log-in and a non-empty user ID are needed for the Facebook identity; in
		// any other case the guest identity uses the device's unique ID.
		if (FB.IsLoggedIn && !string.IsNullOrEmpty(AccessToken.CurrentAccessToken.UserId))
		{
			PBManager.User = new PBUser("fb", AccessToken.CurrentAccessToken.UserId);
		}
		else
		{
			PBManager.User = new PBUser("guest", PBManager.GetDeviceUniqueID());
		}
		StartCoroutine(PBManager.instance.CallLogin());
	}

	public void LoadNextScene()
	{
		if (sceneLoadCalled)
		{
			return;
		}
		// Set before the scene load starts, so any further call in this scene returns at once.
		sceneLoadCalled = true;
		playBlazerFlowReach += "Load " + sceneName;
		soundManagerForSplash.StopBGSound();
		Global.previousSceneName = SceneNames.Splash.ToString();
		Global.loadTime = Time.realtimeSinceStartup;
		if (OpenDemoLevel)
		{
			Global.isGamePlayState = true;
			Global.loadDelay = Time.realtimeSinceStartup;
			SceneManager.LoadScene(SceneNames.City1.ToString());
		}
		else
		{
			SceneManager.LoadScene(sceneName);
		}
	}

	public void ShowErrorPopUp()
	{
		loadingAnimatorObject.SetActive(false);
		loadingTipsObject.SetActive(false);
		errorPopUp.SetActive(true);
	}

	public void ShowUpdatePopUp()
	{
		loadingAnimatorObject.SetActive(false);
		loadingTipsObject.SetActive(false);
		updatePopUp.SetActive(true);
	}

	// A failed Facebook log-in puts the log-in choice back under the message.
	public void DisplayNotificationPopUp(bool enable, string title, string message)
	{
		notificationTitleText.text = title;
		notificationText.text = message;
		notificationPopUp.SetActive(enable);
		loadingAnimatorObject.SetActive(false);
		loadingTipsObject.SetActive(false);
		facebookButtonParent.SetActive(true);
		_TermsOfuse.SetActive(true);
	}
}

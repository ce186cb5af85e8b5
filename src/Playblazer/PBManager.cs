/*
 * Connects the game to the Playblazer backend through one persistent Unity component. It logs the
 * player in as a Facebook or device-guest profile, fetches the saved cloud state, reconciles it
 * with local progress and pushes progress back. Requests go out through PBUser calls and request
 * objects, and replies come back to the handlers wired in OnEnable, each of which starts the next
 * step: profile search, login or profile creation, state fetch, ParseData, DeserializeData,
 * CheckDataConflictForPB. Outgoing saves collect in the shared appData dictionary and go out as
 * one batch, while a one-second CheckPBServerTimeOut watcher guards each login and fetch. The
 * remaining public static methods each build one backend request and execute it.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Facebook.Unity;
using TopicsAndProperties;
using Playblazer.Generics.Pagination;
using Playblazer.Channels;
using Playblazer.Groups;
using Playblazer.Internal.Modules.Achievements;
using Playblazer.Internal.Modules.ActivityFeed;
using Playblazer.Internal.Modules.AppConfig;
using Playblazer.Internal.Modules.Chat;
using Playblazer.Internal.Modules.Groups.Storage;
using Playblazer.Internal.Modules.Invites;
using Playblazer.Internal.Modules.Leaderboards;
using Playblazer.Internal.Modules.Leagues;
using Playblazer.Internal.Modules.Lobby;
using Playblazer.Internal.Modules.Messaging;
using Playblazer.Internal.Modules.Notifications;
using Playblazer.Internal.Modules.Quests;
using Playblazer.Internal.Modules.Rewards;
using Playblazer.Internal.Modules.Sessions;
using Playblazer.Internal.Modules.Social;
using Playblazer.Internal.Modules.Storage;
using Playblazer.Internal.Util;

namespace Playblazer
{
	public class PBManager : MonoBehaviour
	{
		/// <summary>
		/// Assigned only in Awake, from the first PBManager found in the scene.
		/// </summary>
		private static PBManager _instance = null;

		/// <summary>
		/// Compared with a counter that CheckPBServerTimeOut raises by 1 once per second, so it
		/// acts as seconds. With 10, the check trips on the 11th pass, about ten seconds after the
		/// watcher starts.
		/// </summary>
		public static float pBServerMaxTimeOut = 10.0f;//in seconds


		/// <summary>
		/// Retrieve the handle to the PBManager
		/// Returns null if no PBManager object is found in the current GameObject view
		/// </summary>
		public static PBManager instance { get { return _instance; } }
		/// <summary>
		/// Last state received in HandleOnStateRetrieved. ParseData and every Parse* method scan
		/// its entries, and ResetDataCompletely empties them so old values can no longer be
		/// applied.
		/// </summary>
		public static PBAppState appStateSavedInCloud = null;
		/// <summary>
		/// Profile used for every login, fetch and push. The search, logout and reset flows
		/// reassign it, and CallLogin waits until it is non-null.
		/// </summary>
		public static PBUser User = null;

		/// <summary>
		/// Set once by the static constructor below and never changed afterwards in this class.
		/// </summary>
		public static bool has_fb_sdk = false;

		/// <summary>
		/// Runs once, before the class is first used, and scans every loaded assembly. It stops at
		/// the first assembly whose full name contains "Facebook", or that has a type whose full
		/// name contains "Facebook.Unity". If nothing matches, only a warning is logged and
		/// has_fb_sdk stays false.
		/// </summary>
		static PBManager()
		{
			Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();

			foreach (Assembly assembly in assemblies)
			{
				// The assembly name is checked first, so a matching assembly is never asked for
				// its types.
				if (assembly.FullName.Contains("Facebook"))
				{
					has_fb_sdk = true;
					break;
				}

				// Only reached for assemblies whose own name did not match; the inner break ends
				// this list, and the check below ends the outer loop.
				Type[] assemblyTypes = assembly.GetTypes();
				foreach (Type classInAssembly in assemblyTypes)
				{
					if (classInAssembly.FullName.Contains("Facebook.Unity"))
					{
						has_fb_sdk = true;
						break;
					}
				}

				if (has_fb_sdk)
				{
					break;
				}
			}

			if (!has_fb_sdk)
			{
				Debug.LogWarning("FB SDK NOT FOUND !!!");
			}
		}


		#region Exposed config params (by enabling them in config file)
		[Tooltip("The app id issued on the Playblazer platform")]
		public string app_id;
		[Tooltip("The secret key issued on the Playblazer platform for the given app id.")]
		public string secret_key;

		[Tooltip("The target runtime - set it according to the build target in Unity")]
		public PBRuntimePlatform runtimePlatform;

		[Tooltip("The interval (in seconds) between successive in-app notification poll cycle.")]
		public int notification_poll_interval = 30;
		[Tooltip("The no. of messages to fetch in each in-app notification poll cycles.")]
		public int notification_msg_limit = 100;
		public ClanActivityPollConfig clanActivityPollConfig = new ClanActivityPollConfig();
		#endregion

		private Timer t = new Timer();
		/// <summary>
		/// Pending key/value batch sent as the app state. Each Save* method adds or overwrites one
		/// key, so repeated saves of a key keep only the latest value. HandleOnStateUpdated clears
		/// it only after the server accepts the update, so after a failure the same entries go out
		/// again with the next push.
		/// </summary>
		private Dictionary<string, string> appData = new Dictionary<string, string>();
		string ServerData = string.Empty;
		string fileName = "TestCloudSaveData.txt";
		bool pushDataToPB = true;
		/// <summary>
		/// Handle of the running CheckPBServerTimeOut watcher. CallLogin and GetAppData stop the
		/// previous watcher before starting a new one, and the reply handlers stop it once an
		/// answer arrives.
		/// </summary>
		private IEnumerator coroutine;
		/// <summary>
		/// True while an app-state push is in flight. It is set by PostAllKeyDictionaryToCloud,
		/// ResetDataCompletely and ResetDataForGuest. It is cleared by the update handlers, the
		/// error handlers and the timeout.
		/// </summary>
		public static bool saveDataCalled = false;
		/// <summary>
		/// Latch that lets the server and network error handlers act only once. Only the
		/// connection-lost popup path sets it back to false.
		/// </summary>
		public bool isSceneLoadCalled = false;
		private PBUser user = null;
		/// <summary>
		/// Set by the error handlers and by the timeout. Login success and state retrieval clear
		/// it, and CheckPBServerTimeOut clears it on start and stops itself once it is set again.
		/// </summary>
		public static bool isPBError = false;//if an error occurs in PB, this is true so it does not call CALLback in infinte loop
		private DateTime currTime = new DateTime();
		public static bool doesDataExistOnPB = false;

		/// <summary>
		/// Reused by CheckProfileExists, which clears it before each search so it always holds
		/// exactly one query pair.
		/// </summary>
		private Dictionary<string, string> queries = new Dictionary<string, string>();
		public bool shallReloadScene = true;

		public static string gameData;
		public static string appDataAsStr;
		public static bool isUpdatingAppData = false;
		private PBLeaderboard global_board = null;
		private PBLeaderboard friends_board = null;
		private PBLeaderboard nearby_board = null;
		private PBLeaderboard top_board = null;


		/// <summary>
		/// Becomes true after the first successful state retrieval. From then on
		/// HandleOnLoginSucceeded returns before fetching or resetting data again.
		/// </summary>
		public static bool FetchAppData = false;

		/// <summary>
		/// Mode passed to the latest CheckProfileExists call. The search handlers read it to tell
		/// the device-ID search from the Facebook-id search.
		/// </summary>
		private string userModeCheckedFor = string.Empty;

		public static string DEFAULT_DATE_FORMAT = "yyyy-MM-dd HH:mm:ss zzz";

		public static readonly string GUID_FORMAT_STRING = "N";

		/// <summary>
		/// Persisted in PlayerPrefs. When it was never set it reads as the literal string "null",
		/// which HandleOnLoginSucceeded treats as the first login on this install.
		/// </summary>
		public static string PreviousPBLoginMode
		{
			set { PlayerPrefs.SetString("PreviousPBLoginMode", value); }
			get { return PlayerPrefs.GetString("PreviousPBLoginMode", "null"); }
		}

		/// <summary>
		/// Queue of non-empty city entries built by ParseCityData. DeserializeCloudCityData pops
		/// and handles them one after another, the last one pushed first.
		/// </summary>
		private Stack stack = new Stack();
		private CityKeyValue cityKeyValue;

		//testing only
		public ENVIRONMENT env = ENVIRONMENT.SANDBOX;

		public bool debug_output = false;

		/// <summary>
		/// BaseURL picks an entry by the integer value of env, so the entries must stay in the same
		/// order as the ENVIRONMENT values.
		/// </summary>
		internal static String[] BASE_URL = {
			"https://sandbox.api.playblazer.com/v1/app"
			,"https://api.playblazer.com/v1/app"
		};

		public string BaseURL
		{
			get
			{
				// Reads the singleton's env rather than this object's field, so Awake must already
				// have set the instance.
				return BASE_URL[(int)instance.env];
			}
			private set { }
		}

		/// <summary>
		/// Set by CheckDataConflictForPB: false when neither side is ahead, true for every other
		/// outcome.
		/// </summary>
		public bool isLocalDataDifferent = false;
		[HideInInspector]
		public PBGameData pBGameData;

		/// <summary>
		/// Throws if app_id or secret_key is missing, and does so before registering the session
		/// notification handlers, so a misconfigured component registers nothing.
		/// </summary>
		public void Start()
		{
			if (string.IsNullOrEmpty(app_id))
			{
				throw new UnityException("PBManager: app id not set");
			}

			if (string.IsNullOrEmpty(secret_key))
			{
				throw new UnityException("PBManager: secret key not set");
			}

			Playblazer.Internal.Modules.Sessions.Manager.RegisterNotificationHandlers();
		}

		private PBManager() { }

		/// <summary>
		/// Keeps one PBManager across scene loads. The first Awake stores the object found in the
		/// scene and marks it DontDestroyOnLoad, and any later PBManager on a different object
		/// destroys its own GameObject.
		/// </summary>
		private void Awake()
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<PBManager>();
				DontDestroyOnLoad(_instance.gameObject);
			}
			else if (_instance != this)
			{
				Destroy(gameObject);
			}
		}

		float serverTimeoutTimer = 0.0f;

		/// <summary>
		/// Subscribes the handlers that drive the login and save flow. OnDisable removes exactly
		/// the same set, so a handler added here needs a matching removal there, or it will run
		/// twice after the component is re-enabled.
		/// </summary>
		private void OnEnable()
		{
			Events.Storage.OnStateRetrieved += HandleOnStateRetrieved;
			Events.Storage.OnStateRetrievalFailed += HandleOnStateRetrievalFailed;

			Events.Storage.OnStateUpdated += HandleOnStateUpdated;
			Events.Storage.OnStateUpdateFailed += HandleOnStateUpdateFailed;

			Events.Storage.OnStateKeysRetrieved += HandleOnStateKeysRetrieved;
			Events.Storage.OnStateKeyRetrievalFailed += HandleOnStateKeyRetrievalFailed;

			Events.UserProfile.OnLoginFailed += HandleOnLoginFailed;
			Events.UserProfile.OnLoginSucceeded += HandleOnLoginSucceeded;

			Events.UserProfile.OnLogoutSucceeded += HandleOnLogoutSucceeded;
			Events.UserProfile.OnLogoutFailed += HandleOnLogoutFailed;

			Events.UserProfile.OnProfileCreated += HandleOnProfileCreated;
			Events.UserProfile.OnProfileCreationFailed += HandleOnProfileCreationFailed;

			Events.UserProfile.OnProfileSearchCompleted += HandleOnProfileSearchCompleted;
			Events.UserProfile.OnProfileSearchFailed += HandleOnProfileSearchFailed;

			Events.UserProfile.OnProfileUpdated += HandleOnProfileUpdated;
			Events.UserProfile.OnProfileUpdateFailed += HandleOnProfileUpdateFailed;

			Events.PBManager.OnNetworkError += HandleOnNetworkError;
			Events.PBManager.OnServerError += HandleOnServerError;
			Events.PBManager.OnServerMaintenanceError += HandleOnMaintenanceError;
		}

		private void OnDisable()
		{
			Events.Storage.OnStateRetrieved -= HandleOnStateRetrieved;
			Events.Storage.OnStateRetrievalFailed -= HandleOnStateRetrievalFailed;

			Events.Storage.OnStateUpdated -= HandleOnStateUpdated;
			Events.Storage.OnStateUpdateFailed -= HandleOnStateUpdateFailed;

			Events.Storage.OnStateKeysRetrieved -= HandleOnStateKeysRetrieved;
			Events.Storage.OnStateKeyRetrievalFailed -= HandleOnStateKeyRetrievalFailed;

			Events.UserProfile.OnLoginFailed -= HandleOnLoginFailed;
			Events.UserProfile.OnLoginSucceeded -= HandleOnLoginSucceeded;

			Events.UserProfile.OnLogoutSucceeded -= HandleOnLogoutSucceeded;
			Events.UserProfile.OnLogoutFailed -= HandleOnLogoutFailed;

			Events.UserProfile.OnProfileCreationFailed -= HandleOnProfileCreationFailed;
			Events.UserProfile.OnProfileCreated -= HandleOnProfileCreated;

			Events.UserProfile.OnProfileSearchCompleted -= HandleOnProfileSearchCompleted;
			Events.UserProfile.OnProfileSearchFailed -= HandleOnProfileSearchFailed;

			Events.UserProfile.OnProfileUpdated -= HandleOnProfileUpdated;
			Events.UserProfile.OnProfileUpdateFailed -= HandleOnProfileUpdateFailed;

			Events.PBManager.OnNetworkError -= HandleOnNetworkError;
			Events.PBManager.OnServerError -= HandleOnServerError;
			Events.PBManager.OnServerMaintenanceError -= HandleOnMaintenanceError;
		}

		#region Profile Management (Create, Update) Callbacks
		/// <summary>
		/// During guest data removal, a completed profile update is followed by a logout, and
		/// HandleOnLogoutSucceeded continues the flow from there.
		/// </summary>
		private void HandleOnProfileUpdated(PBUser user, string TAG)
		{

			// Pattern shared by every login, profile and storage handler below. A reply that
			// arrives after CheckPBServerTimeOut gave up is dropped once, and clearing the flag
			// lets the next reply through.
			if (Global.isPBServerTimedOut)
			{
				Global.isPBServerTimedOut = false;
				return;
			}

			if (FacebookManager.removeDataForGuestProfile)
			{
				User.Logout();
			}
		}

		//ProfileUpdation Failed Callback
		private void HandleOnProfileUpdateFailed(PBException err, string TAG)
		{

			if (Global.isPBServerTimedOut)
			{
				Global.isPBServerTimedOut = false;
				return;
			}

			// On failure the guest-removal attempt is abandoned: the flag is cleared, but the user
			// is still logged out.
			if (FacebookManager.removeDataForGuestProfile)
			{
				FacebookManager.removeDataForGuestProfile = false;
				User.Logout();
			}
		}


		//Profile Search Completed
		private void HandleOnProfileSearchCompleted(List<PBUser> userList, string TAG)
		{
			if (Global.isPBServerTimedOut)
			{
				Global.isPBServerTimedOut = false;
				return;
			}

			// Answer to the device-ID search. If a guest profile exists on this device, it is
			// logged into with removeDataForGuestProfile set, so HandleOnLoginSucceeded wipes its
			// cloud state through ResetDataForGuest instead of fetching it. With no guest profile,
			// the Facebook profile is logged into directly.
			if (userModeCheckedFor.Equals("guest"))
			{
				if (userList.Count > 0) //data found for guest
				{
					FacebookManager.removeDataForGuestProfile = true;
					if (FacebookManager.removeDataForGuestProfile)
					{
						User = new PBUser("guest", GetDeviceUniqueID());
						StartCoroutine(CallLogin());
					}
				}
				else
				{
					FacebookManager.removeDataForGuestProfile = false;
					User = new PBUser("fb", FacebookManager.userId);
					StartCoroutine(CallLogin());
				}
			}
			else//facebook id search on PB
			{
				// Answer to the Facebook-id search. An existing profile is logged into; otherwise
				// the device-ID search runs, and its answer comes back to this same handler with
				// userModeCheckedFor set to "guest".
				if (userList.Count > 0)
				{
					User = new PBUser("fb", FacebookManager.userId);
					StartCoroutine(CallLogin());
				}
				else
				{
					instance.CheckProfileExists("guest", GetDeviceUniqueID());
				}
			}
		}

		//Profile Search failed callback
		private void HandleOnProfileSearchFailed(PBException err, string TAG)
		{

			if (Global.isPBServerTimedOut)
			{
				Global.isPBServerTimedOut = false;
				return;
			}

			// A failed Facebook-id search still falls through to the device-ID search. A failed
			// guest search during guest removal drops the removal and logs in with the Facebook
			// id.
			if (userModeCheckedFor.Equals("fb"))
			{
				instance.CheckProfileExists("guest", GetDeviceUniqueID());
			}
			else if (FacebookManager.removeDataForGuestProfile)
			{
				FacebookManager.removeDataForGuestProfile = false;
				User = new PBUser("fb", FacebookManager.userId);
				StartCoroutine(CallLogin());
			}
		}
		#endregion

		#region Generic Failure Callbacks
		/// <summary>
		/// Ends whatever flow was waiting. It hides the loading screen and flags the error so the
		/// timeout watcher stops. It also clears the timeout flag so the next reply is not dropped.
		/// </summary>
		private void HandleOnServerError(PBException obj, string TAG)
		{
			if (MenuSystem.instance)
			{
				MenuSystem.instance.loadingScreen.SetActive(false);
			}

			isPBError = true;

			Global.isPBServerTimedOut = false;

			// Only the first error while the latch is open acts. On Splash it moves to the next
			// scene. Elsewhere, during a Facebook data fetch, it shows the connection-lost popup
			// and reopens the latch.
			if (!isSceneLoadCalled)
			{
				isSceneLoadCalled = true;

				if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.Equals("Splash"))
				{
					if (ServerDataHandler.instance != null)
					{
						ServerDataHandler.instance.LoadNextScene();
					}
				}
				else if (FacebookManager.instance && FacebookManager.isDataFetchCoroutineFacebookRunning)
				{
					isSceneLoadCalled = false;
					MenuSystem.instance.showConnectionLostPopUP();
				}
			}

			// These resets run whether or not the latch fired, so the Facebook flow is reset and a
			// backend reply is reported on every server error.
			FacebookManager.instance.ResetCoroutine();
			saveDataCalled = false;
			FacebookManager.pbCallbackCame = true;
		}

		/// <summary>
		/// Maintenance is handled by bypassing the backend. skipMaintenance makes CallLogin,
		/// GetAppData, CheckPBServerTimeOut and every UpdateAppState call in this class skip the
		/// server. The next scene is loaded when a ServerDataHandler exists.
		/// </summary>
		private void HandleOnMaintenanceError(PBException obj, string TAG)
		{
			isPBError = true;
			Global.isPBServerTimedOut = false;

			Global.skipMaintenance = true;

			if (Global.skipMaintenance)
			{
				if (ServerDataHandler.instance != null)
				{
					ServerDataHandler.instance.LoadNextScene();
				}
			}
			else
			{
				if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.Equals("Splash"))
				{
					if (ServerDataHandler.instance != null)
					{
						ServerDataHandler.instance.LoadNextScene();
					}
				}
				else
				{
					MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("maintenanceTime"), Localization.Get("maintenanceTimeText"));
				}
			}

			FacebookManager.instance.ResetCoroutine();
			saveDataCalled = false;
			FacebookManager.pbCallbackCame = true;
		}

		/// <summary>
		/// Same outcome as HandleOnServerError, except that the loading screen is hidden only
		/// outside Splash, and only when it is active.
		/// </summary>
		private void HandleOnNetworkError(PBException obj, string TAG)
		{

			Global.isPBServerTimedOut = false;

			isPBError = true;

			if (!isSceneLoadCalled)
			{
				isSceneLoadCalled = true;

				if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.Equals("Splash"))
				{
					if (ServerDataHandler.instance != null)
					{
						ServerDataHandler.instance.LoadNextScene();
					}
				}
				else
				{
					if (MenuSystem.instance && MenuSystem.instance.loadingScreen.activeInHierarchy)
					{
						MenuSystem.instance.loadingScreen.SetActive(false);
					}

					if (FacebookManager.instance && FacebookManager.isDataFetchCoroutineFacebookRunning)
					{
						isSceneLoadCalled = false;
						MenuSystem.instance.showConnectionLostPopUP();
					}
				}
			}

			saveDataCalled = false;
			FacebookManager.pbCallbackCame = true;
			FacebookManager.instance.ResetCoroutine();
		}
		#endregion

		#region User Login & Logout Callbacks
		/// <summary>
		/// Final step of every login. It records the login mode for the next launch and stops the
		/// timeout watcher. It then fetches the cloud state in the normal case, or wipes it when a
		/// guest profile is being removed.
		/// </summary>
		private void HandleOnLoginSucceeded(PBUser user, string TAG)
		{
			if (Global.isPBServerTimedOut)
			{
				Global.isPBServerTimedOut = false;
				return;
			}

			if (isPBError)
			{
				isPBError = false;
			}

			if (Global.shouldClearData)
			{
				Global.shouldClearData = false;
			}

			Global.isBoosterEnabledForUser = false;

			// A Facebook login marks the Facebook link as done and reports the user id to
			// analytics through Global.invokedFromState.
			if (User.mode.Equals("fb"))
			{
				FacebookManager.isPBFBLoginDone = true;

				if (AnalyticsManager.instance)
				{
					Global.invokedFromState = "" + User.id;
					AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.cross_platform);
				}
			}

			// No mode was ever stored on this install, so the data-loss reward flag is raised
			// here. This must happen before the mode is saved below, because saving first would
			// hide the first login.
			if (PreviousPBLoginMode.Equals("null"))
			{
				Global.isRewardGivenForDataLoss = true;
			}

			if (PreviousPBLoginMode != user.mode)
			{
				PreviousPBLoginMode = user.mode;
			}

			if (MenuSystem.instance)
			{
				MenuSystem.instance.loadingScreen.SetActive(false);
			}

			// Stops the watcher started by CallLogin, since the login reply has arrived.
			StopCoroutine(coroutine);
			if (FetchAppData)
			{
				return;
			}

			if (FacebookManager.removeDataForGuestProfile == false)
			{
				GetAppData();
			}
			else
			{
				ResetDataForGuest();
			}

		}

		/// <summary>
		/// Branches on the login error code. E_NO_PROFILE creates the profile, and
		/// E_ALREADY_LOGGED_IN shows the multiple-device popup. On Splash, any other code except
		/// E_SERVER_MAINTENANCE shows the error popup; outside Splash, codes other than the first
		/// two are ignored.
		/// </summary>
		private void HandleOnLoginFailed(PBException err, string TAG)
		{
			if (Global.isPBServerTimedOut)
			{
				Global.isPBServerTimedOut = false;
				return;
			}

			if (MenuSystem.instance)
			{
				MenuSystem.instance.loadingScreen.SetActive(false);
			}

			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.Equals("Splash"))
			{
				if (err.err_str == "E_NO_PROFILE")
				{

					// Resetting the counter gives profile creation a fresh timeout window on the
					// watcher that is still running. The new profile takes the guest mode if the
					// failed login was a guest. Otherwise it is Facebook when the SDK reports a
					// logged-in user, and guest on the device id if not.
					serverTimeoutTimer = 0.0f;
					//Profile does not exist

					if (User.mode == "guest")
					{
						PBUser.Create("guest", GetDeviceUniqueID());
					}
					else if (FB.IsLoggedIn)
					{
						PBUser.Create("fb", AccessToken.CurrentAccessToken.UserId);
					}
					else
					{
						PBUser.Create("guest", GetDeviceUniqueID());
					}
					Global.isBoosterEnabledForUser = false;
					Global.isBoosterDataAvailableInPB = false;
				}
				else if (err.err_str == "E_ALREADY_LOGGED_IN")
				{
					//User already logged in from another device
					isPBError = true;
					StopCoroutine(coroutine);
					ServerDataHandler.instance.multipleDeviceOnlinePopUp.SetActive(true);
				}
				else if (err.err_str == "E_SERVER_MAINTENANCE")
				{
				}
				else
				{
					isPBError = true;

					StopCoroutine(coroutine);

					ServerDataHandler.instance.ShowErrorPopUp();
				}
			}
			else
			{
				if (MenuSystem.instance)
				{
					MenuSystem.instance.loadingScreen.SetActive(false);
				}

				if (err.err_str == "E_NO_PROFILE")
				{
					Global.isBoosterEnabledForUser = false;
					Global.isBoosterDataAvailableInPB = false;
					//Profile does not exist
					serverTimeoutTimer = 0.0f;
					if (User.mode == "guest")
					{
						PBUser.Create("guest", GetDeviceUniqueID());
					}
					else if (FB.IsLoggedIn)
					{
						PBUser.Create("fb", AccessToken.CurrentAccessToken.UserId);
					}
					else
					{
						PBUser.Create("guest", GetDeviceUniqueID());
					}
				}
				else if (err.err_str == "E_ALREADY_LOGGED_IN")
				{
					isPBError = true;
					StopCoroutine(coroutine);
					MainMenuState.instance.multipleDeviceOnlinePopUp.SetActive(true);
				}
			}
		}

		/// <summary>
		/// Logout is the middle step of guest removal. Afterwards the player logs in again with
		/// FacebookManager.userId. The exception is when Facebook is logged out and the departing
		/// user was in fb mode; then the stored Facebook id is set to the string "null" and no
		/// login follows.
		/// </summary>
		private void HandleOnLogoutSucceeded(PBUser user, string TAG)
		{
			if (Global.isPBServerTimedOut)
			{
				Global.isPBServerTimedOut = false;
				return;
			}

			if (FacebookManager.removeDataForGuestProfile)
			{
				FacebookManager.removeDataForGuestProfile = false;
			}

			Global.IsAllDataPushedToPB = false;

			// The "null" id written here is one of the values CallLogin replaces with a Facebook
			// or device-guest user.
			if (!FB.IsLoggedIn && user.mode.Equals("fb"))
			{
				FacebookManager.userId = "null";
			}
			else
			{
				User = new PBUser("fb", FacebookManager.userId);
				StartCoroutine(CallLogin());
			}
		}

		/// <summary>
		/// Flags an error. On Splash it shows the error popup unless the message mentions
		/// maintenance; elsewhere it only hides the loading screen.
		/// </summary>
		private void HandleOnLogoutFailed(PBException err, string TAG)
		{
			if (Global.isPBServerTimedOut)
			{
				Global.isPBServerTimedOut = false;
				return;
			}

			isPBError = true;

			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.Equals("Splash"))
			{
				if (!err.err_msg.Contains("maintenance"))
				{
					ServerDataHandler.instance.ShowErrorPopUp();
				}
			}
			else
			{
				if (MenuSystem.instance)
				{
					MenuSystem.instance.loadingScreen.SetActive(false);
				}
			}
		}
		#endregion

		#region Profile Callbacks
		/// <summary>
		/// A new profile is logged into at once. The old watcher is stopped here, and CallLogin
		/// starts a fresh one.
		/// </summary>
		private void HandleOnProfileCreated(PBUser user, string TAG)
		{
			if (Global.isPBServerTimedOut)
			{
				Global.isPBServerTimedOut = false;
				return;
			}

			StopCoroutine(coroutine);
			StartCoroutine(CallLogin());
		}

		//Profile creation Failure
		private void HandleOnProfileCreationFailed(PBException err, string TAG)
		{
			if (Global.isPBServerTimedOut)
			{
				Global.isPBServerTimedOut = false;
				return;
			}

			isPBError = true;
			StopCoroutine(coroutine);

			// A profile that already exists can simply be logged into. Any other creation error
			// sends the player on to the next scene.
			if (err.err_str == "E_PROFILE_EXISTS")
			{
				StartCoroutine(CallLogin());
			}
			else
			{
				ServerDataHandler.instance.LoadNextScene();
			}
		}
		#endregion

		#region App Data (Save & Load) Callbacks
		/// <summary>
		/// End of the fetch started by GetAppData. Any earlier error is cleared before the timeout
		/// check, so even a dropped late reply leaves isPBError false. The state is stored for the
		/// Parse* methods: a non-empty state goes to the ParseData coroutine, and an empty one on
		/// Splash goes straight to the next scene.
		/// </summary>
		private void HandleOnStateRetrieved(PBUser user, string tag1, PBAppState appState, string tag2)
		{
			if (isPBError)
			{
				isPBError = false;
			}

			if (Global.isPBServerTimedOut)
			{
				Global.isPBServerTimedOut = false;
				return;
			}

			GoogleCloudSave.instance.StartCoroutineForDataSave();

			if (MenuSystem.instance)
			{
				MenuSystem.instance.loadingScreen.SetActive(false);
			}

			// From here on HandleOnLoginSucceeded no longer fetches the state again.
			FetchAppData = true;
			StopCoroutine(coroutine);
			appStateSavedInCloud = appState;

			if (appState.entries.Count > 0)
			{
				StartCoroutine(ParseData());
				doesDataExistOnPB = true;
			}
			else
			{
				doesDataExistOnPB = false;
				if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.Equals("Splash"))
				{
					ServerDataHandler.instance.LoadNextScene();
				}
			}
		}

		/// <summary>
		/// The server message "state not found" means the profile has no saved state yet. It counts
		/// as a finished fetch, which PostAllKeyDictionaryToCloud needs before it will push
		/// anything.
		/// </summary>
		private void HandleOnStateRetrievalFailed(PBException err, string TAG)
		{
			if (Global.isPBServerTimedOut)
			{
				Global.isPBServerTimedOut = false;
				return;
			}

			if (MenuSystem.instance)
			{
				MenuSystem.instance.loadingScreen.SetActive(false);
			}

			if (err.err_msg.Equals("state not found"))
			{
				Global.isDataFetchedFromCloud = true;
				Global.IsAllDataPushedToPB = false;
			}

			// On Splash, a real error shows the error popup unless it concerns maintenance. A
			// missing state, or an empty message, continues to the next scene. A ServerIAPHandler
			// object is created first when none exists and no Android update is pending.
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.Equals("Splash"))
			{
				if (!string.IsNullOrEmpty(err.err_msg) && !err.err_msg.Equals("state not found"))
				{
					isPBError = true;
					if (!err.err_msg.Contains("maintenance"))
					{
						ServerDataHandler.instance.ShowErrorPopUp();
					}
				}
				else
				{
					if (ServerIAPHandler.Instance == null && !Global.isUpdateAvailableForAndroid)
					{
						GameObject obj1 = new GameObject();
						obj1.AddComponent<ServerIAPHandler>();
						obj1.name = "ServerIAPHandler";
					}
					ServerDataHandler.instance.LoadNextScene();
				}
			}
			else if (err.err_msg.Equals("state not found"))
			{
				Global.isDataFetchedFromCloud = true;

				if (User.mode.Equals("fb"))
				{
					FacebookManager.instance.CheckFBLoginReward();
				}
			}
			else
			{
				isPBError = true;
				if (MenuSystem.instance && MenuSystem.fetchDataCalledFromFBLogout)
				{
					MenuSystem.instance.showConnectionLostPopUP();
				}
				FacebookManager.instance.ResetCoroutine();
			}

			StopCoroutine(coroutine);
		}

		/// <summary>
		/// The server accepted the batch, so appData is emptied. During guest removal, this is the
		/// point where the reset has landed: ResetDataForGuest runs, the flag is cleared, the user
		/// is logged out and the time scale goes back to 1.
		/// </summary>
		private void HandleOnStateUpdated(PBUser user, string TAg1, PBAppState appState, string TAG)
		{
			if (Global.isPBServerTimedOut)
			{
				Global.isPBServerTimedOut = false;
				return;
			}

			FacebookManager.pbCallbackCame = true;
			FacebookManager.dataPushedForLogout = true;
			appData.Clear();

			// When GoogleCloudSave marked this push as the full upload, the pending key list is
			// emptied and saved, and the upload flag is lowered for next time.
			if (GoogleCloudSave.isAllDataPushed)
			{
				if (!Global.IsAllDataPushedToPB)
				{
					Global.IsAllDataPushedToPB = true;
				}
				GoogleCloudSave.isAllDataPushed = false;
				Global.listOfKeysToBePushedtoCloud.Clear();
				Global.SaveCloudSaveList();
			}

			// The flag is cleared after ResetDataForGuest, so the push that method makes does not
			// restart this branch when its own reply arrives.
			if (FacebookManager.removeDataForGuestProfile)
			{
				instance.ResetDataForGuest();
				FacebookManager.removeDataForGuestProfile = false;
				User.Logout();
				Time.timeScale = 1.0f;
			}

			saveDataCalled = false;
		}

		/// <summary>
		/// appData is kept, so the same entries are sent again with the next push. The
		/// sync-in-progress popup is always hidden at the end.
		/// </summary>
		private void HandleOnStateUpdateFailed(PBException err, string TAG)
		{
			if (Global.isPBServerTimedOut)
			{
				Global.isPBServerTimedOut = false;
				return;
			}

			FacebookManager.pbCallbackCame = true;
			isPBError = true;

			if (FacebookManager.instance && FacebookManager.isDataFetchCoroutineFacebookRunning)
			{
				MenuSystem.instance.showConnectionLostPopUP();
				FacebookManager.instance.ResetCoroutine();
			}

			// If removing the guest data failed, the guest flow is abandoned and the player logs
			// in with the Facebook id.
			if (FacebookManager.removeDataForGuestProfile)
			{
				FacebookManager.removeDataForGuestProfile = false;
				User = new PBUser("fb", FacebookManager.userId);
				StartCoroutine(CallLogin());
			}

			if (FacebookManager.removeDataForGuestProfile)
			{
				FacebookManager.removeDataForGuestProfile = false;
				User.Logout();
			}

			saveDataCalled = false;
			MenuSystem.instance.dataSyncInProgressPopUp.SetActive(false);
		}
		#endregion

		/// <summary>
		/// Key listings are not used by this class; this handler and the one below only consume a
		/// late reply after a timeout.
		/// </summary>
		private void HandleOnStateKeysRetrieved(PBUser user, string tag1, List<String> list, string tag2)
		{
			if (Global.isPBServerTimedOut)
			{
				Global.isPBServerTimedOut = false;
				return;
			}
		}

		private void HandleOnStateKeyRetrievalFailed(PBException err, string TAG)
		{
			if (Global.isPBServerTimedOut)
			{
				Global.isPBServerTimedOut = false;
				return;
			}
		}

		#region testing

		/// <summary>
		/// Maps the build target to the platform name sent with push registration. Both 8.1 Windows
		/// targets share "winphone81", and any value not listed yields "unknown".
		/// </summary>
		public static string platformToString(PBRuntimePlatform platform)
		{
			var ret = "unknown";

			switch (platform)
			{
				case PBRuntimePlatform.GOOGLE_ANDROID:
					{
						ret = "android";
						break;
					}
				case PBRuntimePlatform.AMAZON_ANDROID:
					{
						ret = "amazon";
						break;
					}
				case PBRuntimePlatform.IOS:
					{
						ret = "ios";
						break;
					}
				case PBRuntimePlatform.WIN_PHONE_8_0:
					{
						ret = "winphone80";
						break;
					}
				case PBRuntimePlatform.WIN_PHONE_8_1:
				case PBRuntimePlatform.WIN_STORE_APPS_8_1:
					{
						ret = "winphone81";
						break;
					}
			}

			return ret;
		}

		/// <summary>
		/// Reads the singleton's runtimePlatform, so a PBManager must exist before this is called.
		/// </summary>
		public static void RegisterDeviceForPushNotifications(PBUser user, string device_token, string TAG = null)
		{
			var platform = platformToString(instance.runtimePlatform);
			Playblazer.Internal.Modules.Notifications.Manager.RegisterDeviceForPushNotifications(user, platform, device_token, TAG);
		}

		public static void UnregisterDeviceFromPushNotifications(PBUser user, string TAG = null)
		{
			var platform = platformToString(instance.runtimePlatform);
			Playblazer.Internal.Modules.Notifications.Manager.UnregisterDeviceFromPushNotifications(user, platform, TAG);
		}

		public static void StartNotificationLoop(PBUser user, bool onetime = false, string TAG = null)
		{
			Playblazer.Internal.Modules.Notifications.Manager.StartNotificationLoop(user, onetime, TAG);
		}

		public static void StopNotificationLoop()
		{
			Playblazer.Internal.Modules.Notifications.Manager.StopNotificationLoop();
		}

		/// <summary>
		/// Its value is the guest profile id for every search, creation and login in this class. A
		/// different source would point existing players at a different guest profile.
		/// </summary>
		[Obsolete]
		public static string GetDeviceUniqueID()
		{
			return SystemInfo.deviceUniqueIdentifier;
		}

		/// <summary>
		/// The static request methods from here on return nothing. Each builds one request object,
		/// passes TAG through and calls Execute.
		/// </summary>
		public static void PostBroadcastChatMsg(PBUser sender, string msg, string TAG = null)
		{
			var req = new BroadcastChatPostRequest(sender, msg, TAG);

			req.Execute();
		}

		public static void PostSessChatMsg(PBUser sender, PBSession session, string msg, string TAG = null)
		{
			var req = new SessionChatPostRequest(sender, session, msg, TAG);

			req.Execute();
		}

		/// <summary>
		/// Convenience overload that wraps the session id in a PBSession.
		/// </summary>
		public static void PostSessChatMsg(PBUser sender, string sess_id, string msg, string TAG = null)
		{
			PostSessChatMsg(sender, new PBSession(sess_id), msg, TAG);
		}

		public static void PostP2PChatMsg(PBUser sender, PBUser receiver, string msg, string TAG = null)
		{
			var req = new P2PChatPostRequest(sender, receiver, msg, TAG);

			req.Execute();
		}

		/// <summary>
		/// The cached board field is passed by ref, so the request constructor can use or replace
		/// the singleton's stored leaderboard.
		/// </summary>
		public static void FetchGlobalLeaderboards(LBType? type, long start = 0, long limit = 100
		, string lb_id = null, IDictionary<string, string> extra_params = null, string TAG = null)
		{
			var req = new GlobalLBRequest(ref instance.global_board, type, start, limit, lb_id, extra_params, TAG);

			req.Execute();
		}

		public static void FetchUserLeaderboards(PBUser user, LBType? type, long start = 0
		, long limit = 100, string lb_id = null, IDictionary<string, string> extra_params = null, string TAG = null)
		{
			// Takes both the global and the friends board caches by ref, for the same reason as
			// above.
			var req = new UserLBRequest(user, ref instance.global_board, ref instance.friends_board, type, start, limit, lb_id, extra_params, TAG);

			req.Execute();
		}

		public static void FetchUserLBNearbyEntries(PBUser user, string lb_id, long top_count = 10, long limit = 5
		, long higher_count = -1, long lower_count = -1, IDictionary<string, string> extra_params = null, string TAG = null)
		{
			var req = new UserLBNearbyEntriesRequest(user, ref instance.nearby_board, ref instance.top_board,
			lb_id, top_count, limit, higher_count, lower_count, extra_params, TAG);

			req.Execute();
		}

		public static void FetchAllAchievements(string TAG = null)
		{
			var req = new AllAchievementsRequest(TAG);

			req.Execute();
		}

		public static void FetchUserAchievements(PBUser user, string TAG = null)
		{
			var req = new UserAchievementsRequest(user, TAG);

			req.Execute();
		}

		/// <summary>
		/// Forwards unchanged to the lobby manager; FindRandomOpponents adds epsilon, friend and
		/// online filters and custom queries.
		/// </summary>
		[Obsolete("Use FindRandomOpponents() instead.")]
		public static void FindOpponents(PBUser user, LobbyFilter filter = LobbyFilter.LEVEL
		, float delta = 3f, int start = 0, int limit = 10, string TAG = null)
		{
			Playblazer.Internal.Modules.Lobby.Manager.FindOpponents(user, filter, delta, start, limit, TAG);
		}

		public static void FindRandomOpponents(PBUser user, LobbyFilter filter = LobbyFilter.LEVEL
		, float delta = 3f, float epsilon = 5f, int limit = 5, bool exclude_friends = false, bool online_only = false
		, IDictionary<string, string> custom_queries = null, string TAG = null)
		{
			Playblazer.Internal.Modules.Lobby.Manager.FindRandomOpponents(user, filter, delta, epsilon, limit, exclude_friends, online_only, custom_queries, TAG);
		}

		public static void SearchProfiles(IDictionary<string, string> queries, string TAG = null)
		{
			PBUser.Search(queries, TAG);
		}

		public static void FetchRunningLeagues(PBUser user, string TAG = null)
		{
			var req = new RunningLeaguesRequest(user, TAG);

			req.Execute();
		}


		public static void FetchFutureLeagues(PBUser user, uint start = 0, uint limit = 5, string TAG = null)
		{
			var req = new FutureLeaguesRequest(user, start, limit, TAG);

			req.Execute();
		}

		public static void FetchPastLeagues(PBUser user, SortedDictionary<string, SortOrder> order_by = null
		, uint start = 0, uint limit = 5, string TAG = null)
		{
			var req = new PastLeaguesRequest(user, order_by, start, limit, TAG);

			req.Execute();
		}

		public static void FetchLeagueDetails(string league_id, string TAG = null)
		{
			var req = new LeagueDetailsRequest(league_id, TAG);

			req.Execute();
		}

		public static void FetchUserLBEntry(PBUser user, string lb_id, IDictionary<string, string> extra_params = null, string TAG = null)
		{
			var req = new UserLBEntryRequest(user, lb_id, extra_params, TAG);

			req.Execute();
		}

		// app state stuff
		public static void ListAppStateKeys(PBUser user, String version = "latest", string TAG = null)
		{
			var req = new ListStateKeysRequest(user, version, TAG);

			req.Execute();
		}

		/// <summary>
		/// Any version other than "latest" is replaced, so callers always receive the latest state
		/// whatever they pass.
		/// </summary>
		public static void FetchAppState(PBUser user, string version = "latest", List<string> keys = null, string TAG = null)
		{
			if (version != "latest")
			{
				// per-key versioning is no longer supported - forcing version=latest
				version = "latest";
			}

			var req = new FetchStateRequest(user, version, keys, TAG);

			req.Execute();
		}

		public static void UpdateAppState(PBUser user, Dictionary<string, string> states
		, string version = "latest", string TAG = null)
		{
			var req = new UpdateStateRequest(user, states, version, TAG);

			req.Execute();
		}

		public static void PostNotification(PBUser user, string msg, IDictionary<string, string> custom_data = null
		, string badge = null, string sound = null, int push = 0, bool push_only = false, string TAG = null)
		{
			var req = new PostNotificationRequest(user, msg, custom_data, badge, sound, push, push_only, TAG);

			req.Execute();
		}

		/// <summary>
		/// Overload that builds the recipient from a mode and an id.
		/// </summary>
		public static void PostNotification(string mode, string uid, string msg, IDictionary<string, string> custom_data = null
		, string badge = null, string sound = null, int push = 0, bool push_only = false, string TAG = null)
		{
			PostNotification(new PBUser(mode, uid), msg, custom_data, badge, sound, push, push_only, TAG);
		}

		public static void FetchAppActivityFeed(uint start = 0, uint limit = 100, string TAG = null)
		{
			var req = new AppActivityFeedRequest(start, limit, TAG);

			req.Execute();
		}

		public static void FetchUserActivityInbox(PBUser user, uint start = 0, uint limit = 100, string TAG = null)
		{
			var req = new UserActivityInboxRequest(user, start, limit, TAG);

			req.Execute();
		}

		public static void FetchUserActivityOutbox(PBUser user, uint start = 0, uint limit = 100, string TAG = null)
		{
			var req = new UserActivityOutboxRequest(user, start, limit, TAG);

			req.Execute();
		}

		/// <summary>
		/// With no scopes given, the activity is posted to the user's outbox only.
		/// </summary>
		public static void PostActivity(PBUser user, string activity_type
		, PBActivityRecord.Scopes[] scopes = null, IDictionary<string, object> extra_data = null, string TAG = null)
		{
			if (scopes == null)
			{
				scopes = new PBActivityRecord.Scopes[1] { PBActivityRecord.Scopes.user_outbox };
			}
			var req = new PostActivityRequest(user, activity_type, scopes, extra_data, TAG);

			req.Execute();
		}

		public static void FetchAllQuests(bool? deleted = null, string TAG = null)
		{
			var req = new QuestsListRequest(deleted, TAG);

			req.Execute();
		}

		public static void FetchUserQuests(PBUser owner, string quest_status = "all", string TAG = null)
		{
			var req = new UserQuestsListRequest(owner, quest_status, TAG);

			req.Execute();
		}

		/// <summary>
		/// Unpacks the owner and the quest from the progress record and uses the overload below.
		/// </summary>
		public static void UpdateUserQuestStatus(PBUserQuestProgress map, string new_status, string TAG = null)
		{
			UpdateUserQuestStatus(map.owner, map.quest, new_status, TAG);
		}

		public static void UpdateUserQuestStatus(PBUser owner, PBQuest quest, string new_status, string TAG = null)
		{
			var req = new UserQuestStatusUpdateRequest(owner, quest, new_status, TAG);

			req.Execute();
		}

		public static void UpdateUserQuestProgress(PBUserQuestProgress map, IDictionary<string, double> new_progress, string TAG = null)
		{
			var req = new UserQuestProgressRequest(map, new_progress, TAG);

			req.Execute();
		}

		/// <summary>
		/// Checks the friend's mode and id and throws before any request is made; actor and confirm
		/// are passed on unchecked.
		/// </summary>
		public static void Unfriend(PBUser actor, PBUser friend, bool confirm = false, string TAG = null)
		{
			if (string.IsNullOrEmpty(friend.mode))
			{
				throw new Exception("Friend's mode cannot be empty");
			}

			if (string.IsNullOrEmpty(friend.id))
			{
				throw new Exception("Friend's id cannot be empty");
			}

			Playblazer.Internal.Modules.Social.Manager.Unfriend(actor, friend, confirm, TAG);
		}

		public static void ListGroupStateKeys(PBUserGroup group, String version = "latest", string TAG = null)
		{
			var req = new ListGroupStateKeysRequest(group, version, TAG);

			req.Execute();
		}

		public static void FetchGroupState(PBUserGroup group, PBUser user, string version = "latest", List<string> keys = null, string TAG = null)
		{
			var req = new FetchGroupStateRequest(group, user, version, keys, TAG);

			req.Execute();
		}

		public static void UpdateGroupState(PBUserGroup group, PBUser user, Dictionary<string, string> states, string version = "latest", string TAG = null)
		{
			var req = new UpdateGroupStateRequest(group, user, states, version, TAG);

			req.Execute();
		}

		/// <summary>
		/// Throws on an empty inviter mode or id, and on a null or empty invitee list. All checks
		/// run before the request is built.
		/// </summary>
		public static void InviteUsers(PBUser inviter, IList<Dictionary<string, string>> invitees, string TAG = null)
		{
			if (string.IsNullOrEmpty(inviter.mode))
			{
				throw new Exception("inviter mode cannot be empty");
			}

			if (string.IsNullOrEmpty(inviter.id))
			{
				throw new Exception("inviter id cannot be empty");
			}

			if ((invitees == null) || (invitees.Count() == 0))
			{
				throw new Exception("invitees list cannot be empty");
			}

			var req = new InviteUsersRequest(inviter, invitees, TAG);

			req.Execute();
		}

		/// <summary>
		/// Each of the three checks throws before any request is built, so an empty tracking code
		/// never reaches the server.
		/// </summary>
		public static void TrackInvite(PBUser user, string tracking_code, string TAG = null)
		{
			if (string.IsNullOrEmpty(user.mode))
			{
				throw new Exception("user mode cannot be empty");
			}

			if (string.IsNullOrEmpty(user.id))
			{
				throw new Exception("user id cannot be empty");
			}

			if (string.IsNullOrEmpty(tracking_code))
			{
				throw new Exception("invite tracking code cannot be empty");
			}

			var req = new InviteTrackRequest(user, tracking_code, TAG);

			req.Execute();
		}

		// app config stuff
		public static void FetchAppConfig(string TAG = null)
		{
			var req = new FetchAppConfigForAllKeysRequest(TAG);

			req.Execute();
		}

		/// <summary>
		/// A call with a single string argument binds to the TAG-only overload above. To reach this
		/// one, pass the key by name or pass both arguments. An empty key throws.
		/// </summary>
		public static void FetchAppConfig(string key = null, string TAG = null)
		{
			if (string.IsNullOrEmpty(key))
			{
				throw new Exception("config key cannot be empty");
			}

			var req = new FetchAppConfigForKeyRequest(key, TAG);

			req.Execute();
		}

		/// <summary>
		/// Wraps the four values in a PBRewardActivity and leaves all validation to the overload
		/// below.
		/// </summary>
		public static void GetRewards(PBUser user, string reward_activity_name, string reward_activity_field, string reward_activity_value
		, IDictionary<string, string> extra_data = null, string TAG = null)
		{
			var activity = new PBRewardActivity(user, reward_activity_name, reward_activity_field, reward_activity_value, extra_data);
			GetRewards(activity, TAG);
		}

		/// <summary>
		/// Throws before sending when the user mode, user id, activity name or activity field is
		/// empty; the activity value is not checked.
		/// </summary>
		public static void GetRewards(PBRewardActivity activity, string TAG = null)
		{
			if (string.IsNullOrEmpty(activity.user.mode))
			{
				throw new Exception("Activity user mode cannot be empty");
			}

			if (string.IsNullOrEmpty(activity.user.id))
			{
				throw new Exception("Activity user id cannot be empty");
			}

			if (string.IsNullOrEmpty(activity.activity_name))
			{
				throw new Exception("Activity name cannot be empty");
			}

			if (string.IsNullOrEmpty(activity.activity_field))
			{
				throw new Exception("Activity name cannot be empty");
			}

			var req = new FetchRewardsRequest(activity, TAG);

			req.Execute();
		}

		#endregion

		/// <summary>
		/// Asks Timer for the server time, then waits in GetResultFromTimerCallback for the reply
		/// text to appear in BaseRequest.timerOutput.
		/// </summary>
		public void GetTimerFields()
		{
			Timer.GetCurrentTime();
			StartCoroutine(GetResultFromTimerCallback());
		}

		/// <summary>
		/// WaitUntil checks the condition once per frame until timerOutput is non-empty. Setting it
		/// back to null at the end makes the next call wait for a fresh reply.
		/// </summary>
		private IEnumerator GetResultFromTimerCallback()
		{
			yield return new WaitUntil(() => !String.IsNullOrEmpty(BaseRequest.timerOutput));
			var tcb = JsonUtility.FromJson<TimerCallback>(BaseRequest.timerOutput);

			// Parsed with the current culture's date rules, not with DEFAULT_DATE_FORMAT.
			currTime = Convert.ToDateTime(tcb.time_str);

			BaseRequest.timerOutput = null;
		}

		/// <summary>
		/// Rebuilds the whole save batch and pushes it in one UpdateAppState call. The batch holds
		/// game data through GoogleCloudSave, every unlocked city, and the party bus, space street,
		/// regen popup and booster entries. The push only happens after the cloud state was fetched
		/// and while maintenance is not being skipped. id and mode are used only when no User
		/// exists.
		/// </summary>
		public void SaveDataToPBForcefully(string id, string mode, int val)
		{
			// -1 is added to the pending key list only if absent, so repeated calls never
			// duplicate it.
			if (!Global.listOfKeysToBePushedtoCloud.Contains(-1))
			{
				Global.listOfKeysToBePushedtoCloud.Add(-1);
			}

			GoogleCloudSave.instance.SavePBGameDataToCloud();

			// The loop bound is inclusive: with totalCitiesImplemented at 16, indices 0 through 16
			// are checked, so citiesUnlocked needs at least 17 entries.
			for (int i = 0; i <= Global.totalCitiesImplemented; i++)
			{
				if (Global.citiesUnlocked[i])
				{
					GoogleCloudSave.instance.SaveCityDataOnCloud(i);
				}
			}

			//CoinToGemconverter or PartyBus
			SavePartyBusData(false);

			//Space Street
			SaveSpaceStreetData(false);

			//RegenPopUp
			ResetRegenPopUpData(false);

			instance.SaveBoosterData(0, false);


			// Both branches push the same appData batch; they differ only in which user sends it.
			if (User != null)
			{
				if (Global.isDataFetchedFromCloud && Global.skipMaintenance == false)
				{
					User.UpdateAppState(appData, "latest");
				}
			}
			else
			{
				PBUser user = new PBUser(mode, id);
				if (Global.isDataFetchedFromCloud && Global.skipMaintenance == false)
				{
					user.UpdateAppState(appData, "latest");
				}
			}
		}

		/// <summary>
		/// Writes the given data to save it for future use.
		/// </summary>
		/// <param name="fileData">File data.</param>
		/// <param name="index">Index.</param>
		public void WriteDataIntoText(string fileData, string index, bool isGameData)
		{
			// Builds the path under persistentDataPath: GAME_DATA.txt for game data, otherwise
			// CITY<index>_DATA.txt, so an index of "3" gives CITY3_DATA.txt. The file is
			// overwritten and the data ends with a line break.
			string filepath = string.Empty;
			if (isGameData)
			{
				filepath = Application.persistentDataPath + "/GAME_DATA.txt" ;
			}
			else
			{
				filepath = Application.persistentDataPath + "/CITY" + index + "_DATA.txt" ;
			}
			StreamWriter outStream = new StreamWriter (filepath);
			outStream.WriteLine (fileData);
			outStream.Close ();

		}

		/// <summary>
		/// Reads the game data.
		/// </summary>
		/// <returns>The game data.</returns>
		/// <param name="fileName">File name.</param>
		public static string ReadGameData(string fileName)
		{
			// Returns an empty string when the file is missing. The name is used as given, so
			// callers must pass a full path.
			String contentOfFile = string.Empty;
			if (System.IO.File.Exists (fileName)) {
				contentOfFile = System.IO.File.ReadAllText (fileName);
			}
			return contentOfFile;
		}

		/// <summary>
		/// Posts the application data for saving on Cloud.
		/// </summary>
		/// <param name="key">Key.</param>
		/// <param name="cityIndex">City index.</param>
		public void PostAppData(string key, string cityIndex)
		{
			// Binary-serializes the chosen object and stores its bytes as decimal numbers joined
			// by "|", so the bytes 0, 1 and 255 become "0|1|255". DeserializeData and
			// DeserializeCloudCityData undo this with Split and Convert.ToByte. The method only
			// stages the value; it never pushes.
			BinaryFormatter bf = new BinaryFormatter();
			MemoryStream ms = new MemoryStream();

			string dataString = string.Empty;
			// The key "appData" selects the game data. Otherwise cityIndex must parse as an
			// integer: below 12 it picks GameData.instance.city, and from 12 up to
			// totalCitiesImplemented the saveCityAfterBubbleTeaForPB object.
			// DeserializeCloudCityData uses the same boundary of 12 when reading back.
			if (key.Equals("appData"))
			{
				bf.Serialize(ms, GoogleCloudSave.instance.gameData.pBGameData);
				dataString = JsonUtility.ToJson(GoogleCloudSave.instance.gameData.pBGameData);
			}
			else if (int.Parse(cityIndex) < 12)
			{
				bf.Serialize(ms, GameData.instance.city);
				dataString = JsonUtility.ToJson(GameData.instance.city);
			}
			else if (int.Parse(cityIndex) <= Global.totalCitiesImplemented)
			{
				bf.Serialize(ms, GameData.instance.saveCityAfterBubbleTeaForPB);
				dataString = JsonUtility.ToJson(GameData.instance.saveCityAfterBubbleTeaForPB);
			}

			byte[] dataToBeLoaded = ms.ToArray();
			int dataLength = dataToBeLoaded.Length;

			StringBuilder sb = new StringBuilder("");
			for (int i = 0; i < dataLength; i++)
			{
				byte b = dataToBeLoaded[i];
				sb.Append(b);
				if (i < dataLength - 1)
				{
					sb.Append("|");
				}
			}

			this.ServerData = sb.ToString();
			ms.Dispose();

			// Stored under GAME_DATA or CITY<n>_DATA, so cityIndex "12" gives CITY12_DATA. An
			// index above totalCitiesImplemented serializes nothing and stores nothing.
			if (key.Equals("appData"))
			{
				if (appData.ContainsKey("GAME_DATA"))
				{
					appData["GAME_DATA"] = ServerData;
				}
				else
				{
					appData.Add("GAME_DATA", ServerData);
				}
			}
			else if (int.Parse(cityIndex) <= Global.totalCitiesImplemented)
			{
				if (appData.ContainsKey("CITY" + cityIndex + "_DATA"))
				{
					appData["CITY" + cityIndex + "_DATA"] = ServerData;
				}
				else
				{
					appData.Add("CITY" + cityIndex + "_DATA", ServerData);
				}
			}
		}

		/// <summary>
		/// Clears the 24 seen flags, then saves through SaveRegenPopUpData, which copies the flags
		/// from Global before serializing.
		/// </summary>
		public void ResetRegenPopUpData(bool isPushImmediate = true)
		{
			for (int i = 0; i < 24; i++)
			{
				CitySelectionState.regenPopUpData.isRegenPopUpSeen[i] = false;
			}

			SaveRegenPopUpData(isPushImmediate);
		}

		/// <summary>
		/// Both arrays need at least 24 entries. The JSON is stored under REGEN_POPUP_DATA and
		/// pushed only when isPushImmediate is true.
		/// </summary>
		public void SaveRegenPopUpData(bool isPushImmediate = true)
		{
			for (int i = 0; i < 24; i++)
			{
				CitySelectionState.regenPopUpData.isRegenPopUpSeen[i] = Global.lastLevelPopUpShowedPerCityWithAll3StarComplete[i];
			}
			string dataString = JsonUtility.ToJson(CitySelectionState.regenPopUpData);

			if (appData.ContainsKey("REGEN_POPUP_DATA"))
			{
				appData["REGEN_POPUP_DATA"] = dataString;
			}
			else
			{
				appData.Add("REGEN_POPUP_DATA", dataString);
			}

			if (isPushImmediate)
			{
				PostAllKeyDictionaryToCloud();
			}
		}

		/// <summary>
		/// Saves the space street data.
		/// </summary>
		public void SaveSpaceStreetData(bool shouldPushImediate)
		{
			// The stored reward flag mirrors whether all space street levels are complete; loading
			// copies it back the other way.
			CitySelectionState.spaceStreetData.is30GemRewardRecieved = Global.IsSpaceStreetAllLevelsCompleted;

			string dataString = JsonUtility.ToJson(CitySelectionState.spaceStreetData);

			if (appData.ContainsKey("SPACE_STREET_DATA"))
			{
				appData["SPACE_STREET_DATA"] = dataString;
			}
			else
			{
				appData.Add("SPACE_STREET_DATA", dataString);
			}

			if (shouldPushImediate)
			{
				PostAllKeyDictionaryToCloud();
			}
		}

		/// <summary>
		/// Returns without touching appData when boosters are disabled for the user.
		/// HandleOnLoginSucceeded disables them, so until loaded data enables them again, calls
		/// here store nothing.
		/// </summary>
		public void SaveBoosterData(int value, bool shouldPushImediate)
		{
			if (!Global.isBoosterEnabledForUser)
			{
				return;
			}

			BoostUIHandler.boosterCountData.boosterCount = value;
			BoostUIHandler.boosterCountData.isBoosterEnabled = Global.isBoosterEnabledForUser;

			string dataString = JsonUtility.ToJson(BoostUIHandler.boosterCountData);

			if (appData.ContainsKey("BOOSTER_DATA"))
			{
				appData["BOOSTER_DATA"] = dataString;
			}
			else
			{
				appData.Add("BOOSTER_DATA", dataString);
			}

			if (shouldPushImediate)
			{
				PostAllKeyDictionaryToCloud();
			}
		}

		/// <summary>
		/// Saves the party bus data.
		/// </summary>
		public void SavePartyBusData(bool shouldPushImediate)
		{
			//CoinToGemconverter

			CoinToGemConverter.partybusData.isCooldownTimerActive = CoinToGemConverter.IsCoolDownPeriodOn;
			CoinToGemConverter.partybusData.isRewardClaimed = CoinToGemConverter.CanClaimConvertedReward;
			// These values are stored as strings. ParseAllDataAfterCheckingConflict reads them
			// back with Convert.ToDateTime and int.Parse, so the formats written here must stay
			// parseable there.
			CoinToGemConverter.partybusData.startTime = "" + CoinToGemConverter.ConverterTimerStaredTime;
			CoinToGemConverter.partybusData.busLevel = "" + Global.partyBusLevel;
			CoinToGemConverter.partybusData.noOfParticipates = "" + Global.noOfPartyBusFunded;
			CoinToGemConverter.partybusData.noOfClaims = "" + Global.noOfPartyBusRewared;
			string dataString = JsonUtility.ToJson(CoinToGemConverter.partybusData);

			if (appData.ContainsKey("PARTY_BUS_DATA"))
			{
				appData["PARTY_BUS_DATA"] = dataString;
			}
			else
			{
				appData.Add("PARTY_BUS_DATA", dataString);
			}

			// A second key, PARTY_BUS_INFO_DATA, is staged alongside, and both go out together
			// when a push is requested.
			CoinToGemConverter.partyBusInfoData.isInfoOnBoardingSeen = Global.IsPartyBusInfoOnBoardingDone;
			string dataString2 = JsonUtility.ToJson(CoinToGemConverter.partyBusInfoData);
			if (appData.ContainsKey("PARTY_BUS_INFO_DATA"))
			{
				appData["PARTY_BUS_INFO_DATA"] = dataString2;
			}
			else
			{
				appData.Add("PARTY_BUS_INFO_DATA", dataString2);
			}

			if (shouldPushImediate)
			{
				PostAllKeyDictionaryToCloud();
			}
		}

		/// <summary>
		/// Copies analytics counters from Global, AdManager and pBGameData.iapData. pBGameData must
		/// already be set. ParseAllDataAfterCheckingConflict restores the same fields.
		/// </summary>
		public void SavePropertiesData(bool shouldPushImediate)
		{
			TopicsAndProperties.PropertiesManager.propertiesData.totalAdsViewed = AdManager.TotalAdsViewedCount;
			TopicsAndProperties.PropertiesManager.propertiesData.firstLaunchDate = Global.FirstLaunchDate;
			TopicsAndProperties.PropertiesManager.propertiesData.sessionCount = Global.SessionCount;
			TopicsAndProperties.PropertiesManager.propertiesData.challengeCountForAnalytics = Global.challengeCountForAnalytics;
			TopicsAndProperties.PropertiesManager.propertiesData.totalOffersCompleted = Global.totalOffersCompleted;
			TopicsAndProperties.PropertiesManager.propertiesData.statPastaLevel = Global.statPastaLevel;
			TopicsAndProperties.PropertiesManager.propertiesData.totalPartiesStarted = Global.totalPartiesStarted;
			TopicsAndProperties.PropertiesManager.propertiesData.iapData = pBGameData.iapData;
			TopicsAndProperties.PropertiesManager.propertiesData.totalChallengesBoughtin = Global.totalChallengesBoughtin;
			TopicsAndProperties.PropertiesManager.propertiesData.lastPartyStartTime = Global.LastPartyStartTime;
			TopicsAndProperties.PropertiesManager.propertiesData.lastPartyClaimTime = Global.lastPartyClaimTime;
			TopicsAndProperties.PropertiesManager.propertiesData.totalUsdSpentOnIap = Global.totalUsdSpentOnIap;

			string dataString = JsonUtility.ToJson(TopicsAndProperties.PropertiesManager.propertiesData);

			if (appData.ContainsKey("PROPERTIES_DATA"))
			{
				appData["PROPERTIES_DATA"] = dataString;
			}
			else
			{
				appData.Add("PROPERTIES_DATA", dataString);
			}

			if (shouldPushImediate)
			{
				PostAllKeyDictionaryToCloud();
			}
		}

		/// <summary>
		/// Unlike most Save* methods, this one always pushes right away.
		/// </summary>
		public void SaveOfferCountData()
		{
			OfferCount newOfferCount = new OfferCount();
			newOfferCount.uniqueId = "OFFER_COUNT";
			newOfferCount.count = InAppPurchaseScript.OfferBuyCount;

			string dataString = JsonUtility.ToJson(newOfferCount);

			if (appData.ContainsKey("OFFER_COUNT"))
			{
				appData["OFFER_COUNT"] = dataString;
			}
			else
			{
				appData.Add("OFFER_COUNT", dataString);
			}

			PostAllKeyDictionaryToCloud();
		}

		/// <summary>
		/// Only stages the id; it is sent with the next push. On load, empty and "-1" values are
		/// ignored.
		/// </summary>
		public void SaveLastPlayedCityID(int id)
		{
			if (appData.ContainsKey("LAST_PLAYED_LOCATION"))
			{
				appData["LAST_PLAYED_LOCATION"] = id.ToString();
			}
			else
			{
				appData.Add("LAST_PLAYED_LOCATION", id.ToString());
			}
		}

		public void SaveOfferData()
		{
			string dataString = JsonUtility.ToJson(IAPMenuUIElements.elementDataList);

			if (appData.ContainsKey("OFFER_DATA"))
			{
				appData["OFFER_DATA"] = dataString;
			}
			else
			{
				appData.Add("OFFER_DATA", dataString);
			}

			PostAllKeyDictionaryToCloud();
		}


		/// <summary>
		/// Stages a default-constructed quest record under the daily quest key without pushing.
		/// </summary>
		private void ResetDailyQuestData()
		{
			SaveDailyQuestData(new DailyQuestPBSaveData(), false);
		}

		/// <summary>
		/// The key carries its own version suffix, and ParseDailyQuestData reads the same key back.
		/// </summary>
		public void SaveDailyQuestData(DailyQuestPBSaveData dataToSave, bool isPushImmediate = true)
		{
			string dataString = JsonUtility.ToJson(dataToSave);
			if (appData.ContainsKey("DAILY_QUEST_DATA_V3"))
			{
				appData["DAILY_QUEST_DATA_V3"] = dataString;
			}
			else
			{
				appData.Add("DAILY_QUEST_DATA_V3", dataString);
			}
			if (isPushImmediate)
			{
				PostAllKeyDictionaryToCloud();
			}
		}

		/// <summary>
		/// Sends the whole appData batch. Nothing is sent before the first finished fetch (success
		/// or "state not found"), while maintenance is skipped, or while a timeout is pending. In
		/// those cases saveDataCalled is cleared and the staged entries stay for later.
		/// </summary>
		public void PostAllKeyDictionaryToCloud()
		{
			if (!Global.isDataFetchedFromCloud || Global.skipMaintenance || Global.isPBServerTimedOut)
			{
				saveDataCalled = false;
				return;
			}

			// With no User or no internet connection, it returns silently and saveDataCalled is
			// left as it was.
			if (User != null && MenuSystem.CheckInternetConnection())
			{
				saveDataCalled = true;

				if (Global.isDataFetchedFromCloud && Global.skipMaintenance == false)
				{
					User.UpdateAppState(appData, "latest");
				}
			}
		}

		#region Internal Functions
		#region UserProfile Management
		/// <summary>
		/// Searches by "deviceID" for "guest" and by "fbid" for any other mode. The original mode
		/// is remembered so the search handlers know which step answered.
		/// </summary>
		public void CheckProfileExists(string mode, string id)
		{
			userModeCheckedFor = mode;

			if (mode.Equals("guest"))
				mode = "deviceID";
			else
				mode = "fbid";

			queries.Clear();
			queries.Add(mode, id);
			PBUser.Search(queries);
		}

		/// <summary>
		/// Starts a login as a coroutine. It restarts the timeout watcher and shows the Splash
		/// loading UI when a ServerDataHandler exists. It then logs in User, or moves to the next
		/// scene when maintenance is skipped.
		/// </summary>
		public IEnumerator CallLogin()
		{
			// If a timeout already happened, the login is skipped and the flow moves on, ending
			// after one frame.
			if (Global.isPBServerTimedOut)
			{
				if (ServerDataHandler.instance != null)
				{
					ServerDataHandler.instance.LoadNextScene();
				}
				yield return null;
				yield break;
			}

			// Only one watcher runs at a time: the previous one is stopped before the new one
			// starts.
			if (coroutine != null)
			{
				StopCoroutine(coroutine);
			}

			coroutine = CheckPBServerTimeOut();
			StartCoroutine(coroutine);

			ServerDataHandler.playBlazerFlowReach += "Pb Login";

			if (ServerDataHandler.instance != null)
			{
				ServerDataHandler.instance.loadingAnimatorObject.SetActive(true);
				ServerDataHandler.instance.loadingTipsObject.SetActive(true);
				ServerDataHandler.instance.facebookButtonParent.SetActive(false);
				ServerDataHandler.instance._TermsOfuse.SetActive(false);
			}

			// Waits frame by frame until some flow has assigned a User.
			yield return new WaitUntil(() => User != null);

			if (Global.skipMaintenance == false)
			{
				// A user with an empty mode, an empty id or the literal id "null" is replaced. It
				// becomes a Facebook user when the SDK has a logged-in user with an id, and the
				// device guest otherwise.
				if (string.IsNullOrEmpty(User.mode) || User.id == "null" || string.IsNullOrEmpty(User.id))
				{
					if (FB.IsLoggedIn && !string.IsNullOrEmpty(AccessToken.CurrentAccessToken.UserId))
					{
						User = new PBUser("fb", AccessToken.CurrentAccessToken.UserId);
					}
					else
					{
						User = new PBUser("guest", GetDeviceUniqueID());
					}
				}
				User.Login();
			}
			else if (ServerDataHandler.instance != null)
			{
				ServerDataHandler.instance.LoadNextScene();
			}
		}
		#endregion UserProfile Management

		/// <summary>
		/// Requests the cloud state unless maintenance is skipped, then loads city details locally
		/// either way and restarts the timeout watcher. The reply arrives in HandleOnStateRetrieved
		/// or HandleOnStateRetrievalFailed.
		/// </summary>
		public void GetAppData()
		{
			if (Global.skipMaintenance == false)
			{
				User.FetchAppState();

				if (MenuSystem.instance)
				{
					MenuSystem.instance.loadingScreen.SetActive(true);
				}
			}

			Global.LoadCityDetails();

			if (coroutine != null)
			{
				StopCoroutine(coroutine);
			}

			coroutine = CheckPBServerTimeOut();
			StartCoroutine(coroutine);
		}

		/// <summary>
		/// Coroutine run after a non-empty state arrives. It scans the entries for support messages
		/// and GAME_DATA, then deserializes GAME_DATA at the end of the frame, which leads to the
		/// conflict check. With no usable GAME_DATA the fetch counts as done and the flow moves on.
		/// </summary>
		public IEnumerator ParseData()
		{
			int indexOfGameData = -1;
			string rawData = string.Empty;

			#region Reset All Data If Game Data does not exist on PB
			// The string "empty" marks a cleared value throughout this class; it is written by
			// ResetDataCompletely, ResetDataForGuest and ClearCustomerSupportData.
			for (int i = 0; i < appStateSavedInCloud.entries.Count; i++)
			{
				if (appStateSavedInCloud.entries[i].key.ToString() == "GAME_DATA" && appStateSavedInCloud.entries[i].value.ToString() == "empty")
				{
					Global.IsAllDataPushedToPB = false;  //to fetch all the cities' data because of new city for new user case
				}
			}
			#endregion Reset All Data If Game Data does not exist on PB

			for (int i = 0; i < appStateSavedInCloud.entries.Count; i++)
			{
				// Support entries are decrypted and appended to Global.FirebaseMessage with an
				// ENABLE| or PUSH| prefix. Empty or "empty" values are skipped. rawData starts
				// empty and this loop runs first, so += here holds just this value.
				if (appStateSavedInCloud.entries[i].key.Equals("CUSTOMER_SUPPORT_ENABLE"))
				{
					if (appStateSavedInCloud.entries[i].value.ToString() != "empty" && !string.IsNullOrEmpty(appStateSavedInCloud.entries[i].value.ToString()))
					{
						rawData += appStateSavedInCloud.entries[i].value;
						Global.FirebaseMessage += "ENABLE|" + AESEncryption.DecryptString(rawData) + "|";
						break;
					}
				}
			}

			for (int i = 0; i < appStateSavedInCloud.entries.Count; i++)
			{
				if (appStateSavedInCloud.entries[i].key.Equals("CUSTOMER_SUPPORT"))
				{
					if (appStateSavedInCloud.entries[i].value.ToString() != "empty" && !string.IsNullOrEmpty(appStateSavedInCloud.entries[i].value.ToString()))
					{
						rawData = appStateSavedInCloud.entries[i].value;
						Global.FirebaseMessage += "PUSH|" + AESEncryption.DecryptString(rawData) + "|";
						break;
					}
				}
			}

			for (int i = 0; i < appStateSavedInCloud.entries.Count; i++)
			{
				if (appStateSavedInCloud.entries[i].key.Equals("GAME_DATA"))
				{
					if (appStateSavedInCloud.entries[i].value.ToString() != "empty" && !string.IsNullOrEmpty(appStateSavedInCloud.entries[i].value.ToString()))
					{
						indexOfGameData = i;
						break;
					}
				}
			}

			// An index of -1 means no entry held real game data.
			if (indexOfGameData != -1)
			{
				yield return new WaitForEndOfFrame();

				DeserializeData(appStateSavedInCloud.entries[indexOfGameData].value.ToString());
			}
			else
			{
				// No game data to compare, so the fetch is simply marked done, which unblocks
				// later pushes.
				Global.isDataFetchedFromCloud = true;

				if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.Equals("Splash"))
				{
					if (ServerDataHandler.instance != null)
					{
						ServerDataHandler.instance.LoadNextScene();
					}
				}
				else if (MenuSystem.fetchDataCalledFromFBLogout)
				{
					instance.SaveDataToPBForcefully(AccessToken.CurrentAccessToken.UserId, "fb", 3);
					FacebookManager.instance.ResetCoroutine();
					FacebookManager.instance.coroutine = StartCoroutine(FacebookManager.instance.LogoutAfterDelay());
				}
			}
		}

		/// <summary>
		/// Applies the non-game-data keys of the cloud state after the cloud copy won the conflict
		/// check. For each key, only the first matching entry is used. An exception in the first
		/// block silently skips every later key in that block, and the second block falls back to
		/// an offer count of 0.
		/// </summary>
		public void ParseAllDataAfterCheckingConflict()
		{
			try
			{
				for (int i = 0; i < appStateSavedInCloud.entries.Count; i++)
				{
					if (appStateSavedInCloud.entries[i].key.Equals("SPACE_STREET_DATA"))
					{
						string dataToBeLoaded = appStateSavedInCloud.entries[i].value.ToString();

						CitySelectionState.spaceStreetData = JsonUtility.FromJson<SpaceStreetData>(dataToBeLoaded);
						Global.IsSpaceStreetAllLevelsCompleted = CitySelectionState.spaceStreetData.is30GemRewardRecieved;

						break;
					}
				}
				for (int i = 0; i < appStateSavedInCloud.entries.Count; i++)
				{
					if (appStateSavedInCloud.entries[i].key.Equals("REGEN_POPUP_DATA"))
					{
						string dataToBeLoaded = appStateSavedInCloud.entries[i].value.ToString();

						CitySelectionState.regenPopUpData = JsonUtility.FromJson<SaveRegenPopUpDatas>(dataToBeLoaded);
						// Exactly 24 flags are copied, each mirrored in PlayerPrefsX under the
						// base key plus its index, so flag 5 goes under the key ending in 5.
						for (int j = 0; j < 24; j++)
						{
							Global.lastLevelPopUpShowedPerCityWithAll3StarComplete[j] = CitySelectionState.regenPopUpData.isRegenPopUpSeen[j];

							PlayerPrefsX.SetBool("lastLevelPopUpShowedPerCityWithAll3StarComplete" + j, Global.lastLevelPopUpShowedPerCityWithAll3StarComplete[j]);
						}
						break;
					}
				}

				//CoinToGemconverter or PartyBus
				for (int i = 0; i < appStateSavedInCloud.entries.Count; i++)
				{
					if (appStateSavedInCloud.entries[i].key.Equals("PARTY_BUS_INFO_DATA"))
					{
						string dataToBeLoaded = appStateSavedInCloud.entries[i].value.ToString();
						CoinToGemConverter.partyBusInfoData = JsonUtility.FromJson<PartyBusInfoData>(dataToBeLoaded);
						Global.IsPartyBusInfoOnBoardingDone = CoinToGemConverter.partyBusInfoData.isInfoOnBoardingSeen;
						break;
					}
				}
				for (int i = 0; i < appStateSavedInCloud.entries.Count; i++)
				{
					if (appStateSavedInCloud.entries[i].key.Equals("PARTY_BUS_DATA"))
					{
						string dataToBeLoaded = appStateSavedInCloud.entries[i].value.ToString();
						CoinToGemConverter.partybusData = JsonUtility.FromJson<PartyBusData>(dataToBeLoaded);
						// The level is capped at 4 before it indexes partyBusConfig, so a stored
						// "6" becomes 4.
						Global.partyBusLevel = int.Parse(CoinToGemConverter.partybusData.busLevel);
						if (Global.partyBusLevel > 4)
						{
							Global.partyBusLevel = 4;
						}
						Global.noOfPartyBusFunded = int.Parse(CoinToGemConverter.partybusData.noOfParticipates);
						Global.noOfPartyBusRewared = int.Parse(CoinToGemConverter.partybusData.noOfClaims);

						CoinToGemConverter.ConverterTimerStaredTime = Convert.ToDateTime(CoinToGemConverter.partybusData.startTime);
						CoinToGemConverter.IsCoolDownPeriodOn = CoinToGemConverter.partybusData.isCooldownTimerActive;
						CoinToGemConverter.CanClaimConvertedReward = CoinToGemConverter.partybusData.isRewardClaimed;

						// A default start time, as written by ResetDataForGuest, leaves the end
						// time unchanged. Otherwise the end time is the start plus the level's
						// cooldown hours.
						if (CoinToGemConverter.ConverterTimerStaredTime != default(DateTime))
						{
							CoinToGemConverter.ConverterTimerEndTime = (CoinToGemConverter.ConverterTimerStaredTime).AddHours(SessionHandler.instance.serverDataConfigHandler.partyBusConfig[Global.partyBusLevel].coolDownTimeInHours);
						}

						// Any funded bus marks both party bus onboarding flags as done.
						if (Global.noOfPartyBusFunded > 0)
						{
							CoinToGemConverter.IsGoingFirstTime = false;
							Global.IsPartyBusOnBoardingDone = true;
						}
						break;
					}
				}

				//Booster
				for (int i = 0; i < appStateSavedInCloud.entries.Count; i++)
				{
					if (appStateSavedInCloud.entries[i].key.Equals("BOOSTER_DATA"))
					{
						string dataToBeLoaded = appStateSavedInCloud.entries[i].value.ToString();
						BoostUIHandler.boosterCountData = JsonUtility.FromJson<BoosterCountData>(dataToBeLoaded);
						GameManager.TB = BoostUIHandler.boosterCountData.boosterCount;
						Global.isBoosterEnabledForUser = BoostUIHandler.boosterCountData.isBoosterEnabled;
						Global.isBoosterDataAvailableInPB = false;
						break;
					}
				}

				for (int i = 0; i < appStateSavedInCloud.entries.Count; i++)
				{
					if (appStateSavedInCloud.entries[i].key.Equals("PROPERTIES_DATA"))
					{
						string dataToBeLoaded = appStateSavedInCloud.entries[i].value.ToString();
						TopicsAndProperties.PropertiesManager.propertiesData = JsonUtility.FromJson<PropertiesData>(dataToBeLoaded);
						AdManager.TotalAdsViewedCount = TopicsAndProperties.PropertiesManager.propertiesData.totalAdsViewed;
						TopicsAndProperties.PropertiesManager.GetInstance().SetTotalAdsViewed(AdManager.TotalAdsViewedCount);
						Global.SessionCount = TopicsAndProperties.PropertiesManager.propertiesData.sessionCount;
						Global.FirstLaunchDate = TopicsAndProperties.PropertiesManager.propertiesData.firstLaunchDate;
						Global.challengeCountForAnalytics = TopicsAndProperties.PropertiesManager.propertiesData.challengeCountForAnalytics;
						Global.totalOffersCompleted = TopicsAndProperties.PropertiesManager.propertiesData.totalOffersCompleted;
						TopicsAndProperties.PropertiesManager.GetInstance().SetTotalOffersCompleted(Global.totalOffersCompleted);
						Global.statPastaLevel = TopicsAndProperties.PropertiesManager.propertiesData.statPastaLevel;
						Global.totalPartiesStarted = TopicsAndProperties.PropertiesManager.propertiesData.totalPartiesStarted;
						pBGameData.iapData = TopicsAndProperties.PropertiesManager.propertiesData.iapData;
						Global.totalChallengesBoughtin = TopicsAndProperties.PropertiesManager.propertiesData.totalChallengesBoughtin;
						Global.LastPartyStartTime = TopicsAndProperties.PropertiesManager.propertiesData.lastPartyStartTime;
						Global.lastPartyClaimTime = TopicsAndProperties.PropertiesManager.propertiesData.lastPartyClaimTime;
						Global.totalUsdSpentOnIap = TopicsAndProperties.PropertiesManager.propertiesData.totalUsdSpentOnIap;
						TopicsAndProperties.PropertiesManager.GetInstance().SetPlayerTotalRevenue(Global.totalUsdSpentOnIap);
						break;
					}
				}
			}
			catch (Exception)
			{
			}

			try
			{
				for (int i = 0; i < appStateSavedInCloud.entries.Count; i++)
				{
					if (appStateSavedInCloud.entries[i].key.Equals("LAST_PLAYED_LOCATION"))
					{
						// Empty and "-1" values keep the current LastPlayedCityID.
						if (!string.IsNullOrEmpty(appStateSavedInCloud.entries[i].value.ToString()))
						{
							if (!appStateSavedInCloud.entries[i].value.ToString().Equals("-1"))
							{
								CitySelectionState.LastPlayedCityID = int.Parse(appStateSavedInCloud.entries[i].value.ToString());
							}
						}
						break;
					}
				}

				for (int i = 0; i < appStateSavedInCloud.entries.Count; i++)
				{
					if (appStateSavedInCloud.entries[i].key.Equals("OFFER_COUNT"))
					{
						string tempValue = appStateSavedInCloud.entries[i].value.ToString();
						OfferCount tempOfferCount = JsonUtility.FromJson<OfferCount>(tempValue);
						InAppPurchaseScript.OfferBuyCount = tempOfferCount.count;
						break;
					}
				}
			}
			catch (Exception)
			{
				InAppPurchaseScript.OfferBuyCount = 0;
			}

			ParseOfferData();
			ParseDailyQuestData();
		}

		/// <summary>
		/// Passes the stored quest JSON to DailyQuestServerHandler and adopts its quest list only
		/// when that list has entries. Any exception is swallowed.
		/// </summary>
		private void ParseDailyQuestData()
		{
			try
			{

				for (int i = 0; i < appStateSavedInCloud.entries.Count; i++)
				{
					if (appStateSavedInCloud.entries[i].key.Equals("DAILY_QUEST_DATA_V3"))
					{
						string dataToSave = appStateSavedInCloud.entries[i].value.ToString();
						if (DailyQuestServerHandler.Instance)
						{
							DailyQuestServerHandler.Instance.ReadFromStringAndUpendOnList(dataToSave, true);
						}
						DailyQuestServerHandler.Instance.LoggerForQuest("DATA loaded from PB---::" + dataToSave);
						DailyQuestServerHandler.Instance.isDataLoadedFromPB = true;

						if (DailyQuestServerHandler.Instance._quest != null && DailyQuestServerHandler.Instance._quest.Count > 0)
						DailyQuestManager.list_DailyQuest = DailyQuestServerHandler.Instance._quest;

						break;
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Replaces the offer list from OFFER_DATA. On any exception the offer buy count is reset
		/// to 0 instead.
		/// </summary>
		public void ParseOfferData()
		{
			try
			{
				for (int i = 0; i < appStateSavedInCloud.entries.Count; i++)
				{
					if (appStateSavedInCloud.entries[i].key.Equals("OFFER_DATA"))
					{
						string tempValue = appStateSavedInCloud.entries[i].value.ToString();
						IAPMenuUIElements.elementDataList = JsonUtility.FromJson<IAPElementList>(tempValue);
						break;
					}
				}
			}
			catch (Exception)
			{
				InAppPurchaseScript.OfferBuyCount = 0;
			}
		}

		/// <summary>
		/// Walks every city key of the cloud state. Cities with data are queued, and cities stored
		/// as "empty" or blank have their upgrades and missions reset. The queue is then
		/// deserialized, and the upgrade levels are saved last.
		/// </summary>
		public void ParseCityData()
		{
			for (int i = 0; i < appStateSavedInCloud.entries.Count; i++)
			{
				//Parsing City Indexes
				if (appStateSavedInCloud.entries[i].key.Contains("CITY") && !appStateSavedInCloud.entries[i].key.Equals("LAST_PLAYED_CITY"))
				{
					//To signify locked city_0. we need to delete its data
					if (appStateSavedInCloud.entries[i].value.ToString() != "empty" && !string.IsNullOrEmpty(appStateSavedInCloud.entries[i].value.ToString()))
					{
						// The city number comes from the key: "CITY12_DATA" splits at '_' into
						// "CITY12", which yields 12.
						string[] splitValues = appStateSavedInCloud.entries[i].key.Split('_');
						string s = splitValues[0].Replace("CITY", string.Empty).Trim();
						int one_val = int.Parse(s);
						stack.Push(new CityKeyValue(appStateSavedInCloud.entries[i].key.ToString(), appStateSavedInCloud.entries[i].value.ToString(), one_val));

						splitValues = null;
						s = null;
					}
					else if (appStateSavedInCloud.entries[i].key.Equals("CITY0_DATA"))
					{
						// A cleared CITY0_DATA resets the base upgrade arrays plus city 0's
						// per-city upgrades and missions.
						for (int j = 0; j < UpgradeManager.ingredientUpgradeLevel.Length; j++)
						{
							UpgradeManager.ingredientUpgradeLevel[j] = 0;
						}

						for (int j = 0; j < UpgradeManager.applianceUpgradeLevel.Length; j++)
						{
							UpgradeManager.applianceUpgradeLevel[j] = 0;
						}

						for (int j = 0; j < UpgradeManager.productUpgradeLevel.Length; j++)
						{
							UpgradeManager.productUpgradeLevel[j] = 0;
						}

						for (int j = 0; j < UpgradeManager.applianceUpgradePerCity[0].applianceUpgrade.Length; j++)
						{
							UpgradeManager.applianceUpgradePerCity[0].applianceUpgrade[j].upgradeLevel = 0;
						}

						for (int j = 0; j < UpgradeManager.productUpgradePerCity[0].productUpgrade.Length; j++)
						{
							UpgradeManager.productUpgradePerCity[0].productUpgrade[j].upgradeLevel = 0;
						}

						for (int j = 0; j < UpgradeManager.ingredientUpgardePerCity[0].ingredientUpgrade.Length; j++)
						{
							UpgradeManager.ingredientUpgardePerCity[0].ingredientUpgrade[j].upgradeLevel = 0;
						}

						MissionSystemManager.ResetMissionsOfCity(0);
					}
					else
					{
						// A cleared CITYn_DATA, for n from 1 to 16, resets new-city slot n-1 and
						// the missions of city n. CITY3_DATA, for example, calls ResetCityData(2)
						// and ResetMissionsOfCity(3). Cleared keys above 16 match no case.
						switch (appStateSavedInCloud.entries[i].key)
						{
							case "CITY1_DATA":
								ResetCityData(0);
								MissionSystemManager.ResetMissionsOfCity(1);
								break;
							case "CITY2_DATA":
								ResetCityData(1);
								MissionSystemManager.ResetMissionsOfCity(2);
								break;
							case "CITY3_DATA":
								ResetCityData(2);
								MissionSystemManager.ResetMissionsOfCity(3);
								break;
							case "CITY4_DATA":
								ResetCityData(3);
								MissionSystemManager.ResetMissionsOfCity(4);
								break;
							case "CITY5_DATA":
								ResetCityData(4);
								MissionSystemManager.ResetMissionsOfCity(5);
								break;
							case "CITY6_DATA":
								ResetCityData(5);
								MissionSystemManager.ResetMissionsOfCity(6);
								break;
							case "CITY7_DATA":
								ResetCityData(6);
								MissionSystemManager.ResetMissionsOfCity(7);
								break;
							case "CITY8_DATA":
								ResetCityData(7);
								MissionSystemManager.ResetMissionsOfCity(8);
								break;
							case "CITY9_DATA":
								ResetCityData(8);
								MissionSystemManager.ResetMissionsOfCity(9);
								break;
							case "CITY10_DATA":
								ResetCityData(9);
								MissionSystemManager.ResetMissionsOfCity(10);
								break;
							case "CITY11_DATA":
								ResetCityData(10);
								MissionSystemManager.ResetMissionsOfCity(11);
								break;
							case "CITY12_DATA":
								ResetCityData(11);
								MissionSystemManager.ResetMissionsOfCity(12);
								break;
							case "CITY13_DATA":
								ResetCityData(12);
								MissionSystemManager.ResetMissionsOfCity(13);
								break;
							case "CITY14_DATA":
								ResetCityData(13);
								MissionSystemManager.ResetMissionsOfCity(14);
								break;
							case "CITY15_DATA":
								ResetCityData(14);
								MissionSystemManager.ResetMissionsOfCity(15);
								break;
							case "CITY16_DATA":
								ResetCityData(15);
								MissionSystemManager.ResetMissionsOfCity(16);
								break;

						}
					}
				}
			}//for ends here

			// Starts the chain with one pop; DeserializeCloudCityData pops the rest itself. The
			// whole chain therefore finishes inside this call, before the upgrade levels are
			// saved.
			if (stack.Count > 0)
			{
				cityKeyValue = (CityKeyValue)stack.Pop();

				instance.DeserializeCloudCityData(cityKeyValue.value, cityKeyValue.id);
			}

			UpgradeManager.SaveUpgradeLevel();

			UpgradeManager.SaveObject();
		}

		/// <summary>
		/// cityIndex is the zero-based new-city index. It selects row cityIndex of the new-city
		/// arrays (first 10 slots) but slot cityIndex + 1 of the per-city arrays, whose slot 0
		/// belongs to city 0. cityIndex 2, for example, touches row 2 and per-city slot 3.
		/// </summary>
		private void ResetCityData(int cityIndex)
		{
			for (int i = 0; i < 10; i++)
			{
				UpgradeManager.newCitiesApplianceUpgradeLevel[cityIndex, i] = 0;
			}

			for (int i = 0; i < 10; i++)
			{
				UpgradeManager.newCitiesIngredientUpgradeLevel[cityIndex, i] = 0;
			}


			for (int i = 0; i < 10; i++)
			{
				UpgradeManager.newCitiesProductUpgradeLevel[cityIndex, i] = 0;
			}

			for (int i = 0; i < UpgradeManager.applianceUpgradePerCity[cityIndex + 1].applianceUpgrade.Length; i++)
			{
				UpgradeManager.applianceUpgradePerCity[cityIndex + 1].applianceUpgrade[i].upgradeLevel = 0;
			}

			for (int i = 0; i < UpgradeManager.productUpgradePerCity[cityIndex + 1].productUpgrade.Length; i++)
			{
				UpgradeManager.productUpgradePerCity[cityIndex + 1].productUpgrade[i].upgradeLevel = 0;
			}

			for (int i = 0; i < UpgradeManager.ingredientUpgardePerCity[cityIndex + 1].ingredientUpgrade.Length; i++)
			{
				UpgradeManager.ingredientUpgardePerCity[cityIndex + 1].ingredientUpgrade[i].upgradeLevel = 0;
			}

			#region In App Issue fix
			// Interior upgrades are reset completely: level, timers, start flag and the date and
			// remaining-time strings.
			for (int i = 0; i < UpgradeManager.exteriorUpgradePerCity[cityIndex + 1].interiorUpgrade.Length; i++)
			{
				UpgradeManager.exteriorUpgradePerCity[cityIndex + 1].interiorUpgrade[i].upgradeLevel = 0;
				UpgradeManager.exteriorUpgradePerCity[cityIndex + 1].interiorUpgrade[i].timeProgress = 0f;
				UpgradeManager.exteriorUpgradePerCity[cityIndex + 1].interiorUpgrade[i].isUpgradeStarted = false;
				UpgradeManager.exteriorUpgradePerCity[cityIndex + 1].interiorUpgrade[i].startDate = string.Empty;
				UpgradeManager.exteriorUpgradePerCity[cityIndex + 1].interiorUpgrade[i].timeRemaining = string.Empty;
			}
			#endregion In App Issue fix
		}

		/// <summary>
		/// Turns the "|"-joined byte text back into a city object and writes it to local storage
		/// through GoogleCloudSave. It then pops and handles the next queued city, recursing once
		/// per city. The same boundary of 12 as in PostAppData picks the object type, and a failure
		/// is logged before the chain continues.
		/// </summary>
		public void DeserializeCloudCityData(string result, int cityIndex)
		{
			if (!string.IsNullOrEmpty(result))
			{
				string[] valuesTemp = result.Split('|');//note the key
				byte[] dataToBeLoaded = new byte[valuesTemp.Length];

				for (int i = 0; i < valuesTemp.Length; i++)
				{
					// This conversion runs before the try, so text that is not a number from 0 to
					// 255 throws to the caller instead of being logged.
					dataToBeLoaded[i] = Convert.ToByte(valuesTemp[i]);
				}

				MemoryStream ms = new MemoryStream();
				BinaryFormatter bf = new BinaryFormatter();
				ms.Write(dataToBeLoaded, 0, dataToBeLoaded.Length);
				ms.Position = 0;

				try
				{
					GameData.instance.InitializeCity(cityIndex);
					if (cityIndex < 12)
					{
						GameData.instance.city = bf.Deserialize(ms) as SaveCityForPB;
						string dataString = JsonUtility.ToJson(GameData.instance.city);
						GoogleCloudSave.instance.WriteCloudCityDataToLocal(GameData.instance.city, cityIndex);
					}
					else
					{
						GameData.instance.saveCityAfterBubbleTeaForPB = bf.Deserialize(ms) as SaveCityAfterBubbleTeaForPB;
						string dataString = JsonUtility.ToJson(GameData.instance.saveCityAfterBubbleTeaForPB);
						GoogleCloudSave.instance.WriteCloudCityAfterBubbleTeaDataToLocal(GameData.instance.saveCityAfterBubbleTeaForPB, cityIndex);
					}

					// The recursion depth equals the number of queued cities; the chain ends when
					// the stack is empty.
					if (stack.Count > 0)
					{
						cityKeyValue = (CityKeyValue)stack.Pop();
						instance.DeserializeCloudCityData(cityKeyValue.value, cityKeyValue.id);
					}
				}
				catch (Exception e)
				{
					Debug.LogError("Write Cloud City Data Catched:\t" + e.Message);
					if (stack.Count > 0)
					{
						Debug.LogError("Pop Key:\t" + cityKeyValue.key);
						cityKeyValue = (CityKeyValue)stack.Pop();
						instance.DeserializeCloudCityData(cityKeyValue.value, cityKeyValue.id);
					}
				}
			}

		}

		/// <summary>
		/// Rebuilds PBGameData from the "|"-joined byte text, copies the purchase count into Global
		/// and runs the conflict check. If either step throws, the flow just moves to the next
		/// scene when a ServerDataHandler exists.
		/// </summary>
		public void DeserializeData(string result)
		{
			if (!string.IsNullOrEmpty(result))
			{
				string[] valuesTemp = result.Split('|');//note the key

				byte[] dataToBeLoaded = new byte[valuesTemp.Length];

				for (int i = 0; i < valuesTemp.Length; i++)
				{
					dataToBeLoaded[i] = Convert.ToByte(valuesTemp[i]);
				}

				MemoryStream ms = new MemoryStream();
				BinaryFormatter bf = new BinaryFormatter();
				ms.Write(dataToBeLoaded, 0, dataToBeLoaded.Length);
				ms.Position = 0;

				try
				{
					// A result of another type becomes null through the as cast, and the next
					// line's member access then throws into the catch.
					pBGameData = null;
					pBGameData = bf.Deserialize(ms) as PBGameData;
					string dataString = JsonUtility.ToJson(pBGameData);

					Global.noOfPurchasesDone = pBGameData.noOfPurchasesDonePB;

					CheckDataConflictForPB(pBGameData);
				}
				catch (Exception)
				{
					if (ServerDataHandler.instance != null)
					{
						ServerDataHandler.instance.LoadNextScene();
					}
				}

				BaseRequest.gameDataFetched = string.Empty;
			}
		}

		/// <summary>
		/// Asks GoogleCloudSave which side is ahead and acts on the answer. With no difference the
		/// flow continues; with the cloud ahead, the cloud copy is written locally and all keys and
		/// cities are applied. With local ahead the local data is pushed, and a currency difference
		/// opens the conflict popup. Every case marks the cloud as fetched, which unblocks later
		/// pushes.
		/// </summary>
		public void CheckDataConflictForPB(PBGameData pBGameData)
		{
			if (appStateSavedInCloud != null)
			{
				HigherData conflictedData = GoogleCloudSave.instance.ReturnHigherData(pBGameData);
				// Logging is turned on just for this message and then set to false afterwards,
				// whatever its earlier value was.
				Debug.unityLogger.logEnabled = true;
				Debug.LogError("Higher Data is:\t" + conflictedData);
				Debug.unityLogger.logEnabled = false;
				switch (conflictedData)
				{
					case HigherData.noHigherData:
						isLocalDataDifferent = false;
						Global.isDataFetchedFromCloud = true;
						if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.Equals("Splash"))
						{
							if (GoogleCloudSave.instance)
							{
								GoogleCloudSave.instance.OnClickApplyCalled = true;
							}
							if (ServerDataHandler.instance != null)
							{
								ServerDataHandler.instance.LoadNextScene();
							}
						}
						else
						{
							if (MenuSystem.instance)
							{
								MenuSystem.instance.OnClickApplyCalled = true;
							}
							// Outside Splash, a Facebook user also gets the login reward check.
							// During a Facebook logout, the logout then continues after a delay.
							if (User.mode.Equals("fb"))
							{
								FacebookManager.instance.CheckFBLoginReward();
								if (MenuSystem.fetchDataCalledFromFBLogout)
								{
									FacebookManager.dataPushedForLogout = true;
									FacebookManager.instance.coroutine = StartCoroutine(FacebookManager.instance.LogoutAfterDelay());
								}
							}
						}
						break;
					case HigherData.cloudHigher:
						isLocalDataDifferent = true;
						Global.isDataFetchedFromCloud = true;
						GoogleCloudSave.instance.WriteCloudPBGameDataToLocal(pBGameData);

						ParseAllDataAfterCheckingConflict();
						ParseCityData();
						if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.Equals("Splash"))
						{
							if (GoogleCloudSave.instance)
							{
								GoogleCloudSave.instance.OnClickApplyCalled = true;
							}
							if (ServerDataHandler.instance != null)
							{
								ServerDataHandler.instance.LoadNextScene();
							}
						}
						else
						{
							if (MenuSystem.instance)
							{
								MenuSystem.instance.OnClickApplyCalled = true;
							}
							if (User.mode.Equals("fb"))
							{
								FacebookManager.instance.CheckFBLoginReward();
								if (MenuSystem.fetchDataCalledFromFBLogout)
								{
									FacebookManager.dataPushedForLogout = true;
									FacebookManager.instance.coroutine = StartCoroutine(FacebookManager.instance.LogoutAfterDelay());
								}
							}
						}
						break;
					// The local copy is kept and pushed to the profile, on Splash before the scene
					// changes.
					case HigherData.localHigher:
						isLocalDataDifferent = true;
						Global.isDataFetchedFromCloud = true;

						if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.Equals("Splash"))
						{
							if (GoogleCloudSave.instance)
							{
								GoogleCloudSave.instance.OnClickApplyCalled = true;
							}
							if (ServerDataHandler.instance != null)
							{
								SaveDataToPBForcefully(User.id, User.mode, 1);
								ServerDataHandler.instance.LoadNextScene();
							}
						}
						else
						{
							if (MenuSystem.instance)
							{
								MenuSystem.instance.OnClickApplyCalled = true;
							}
							if (User.mode.Equals("fb"))
							{
								FacebookManager.instance.CheckFBLoginReward();
								if (MenuSystem.fetchDataCalledFromFBLogout)
								{
									SaveDataToPBForcefully(AccessToken.CurrentAccessToken.UserId, "fb", 1);
									FacebookManager.instance.coroutine = StartCoroutine(FacebookManager.instance.LogoutAfterDelay());
								}
							}
						}
						break;
					// Both currency cases leave the choice to the player through the conflict
					// popup; nothing is applied or pushed here.
					case HigherData.cloudCurrencyHigher:
					case HigherData.localCurrencyHigher:
						isLocalDataDifferent = true;
						Global.isDataFetchedFromCloud = true;
						SetDataConflictPopUpForPB(pBGameData);
						break;
				}
			}
			else
			{
				// No retrieved state at all: only Splash moves on.
				if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.Equals("Splash"))
				{
					if (ServerDataHandler.instance != null)
					{
						ServerDataHandler.instance.LoadNextScene();
					}
				}
			}
		}

		/// <summary>
		/// Reports the popup to analytics, then shows either the city-selection conflict popup
		/// outside Splash or the GoogleCloudSave one on Splash.
		/// </summary>
		private void SetDataConflictPopUpForPB(PBGameData pBGameData)
		{
			if (AnalyticsManager.instance)
			{
				if (FB.IsLoggedIn)
				{
					// Concatenating with "" stores the access token object's ToString result.
					Global.analytics_FBID = "" + AccessToken.CurrentAccessToken;
					Global.analytics_playerMode = "FB";
				}
				else
				{
					Global.analytics_FBID = "null";
					Global.analytics_playerMode = "GUEST";
				}
				AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.conflict_resolution_popup_shown);
			}

			if (!UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.Equals("Splash"))
			{
				MenuSystem.instance.OnClickApplyCalled = false;
				MenuSystem.instance.SetCloudSyncPopUpUIInCitySelection(pBGameData);
				MenuSystem.instance.resetSyncPopUp.transform.parent.gameObject.SetActive(true);
				MenuSystem.instance.resetSyncPopUp.SetActive(true);
			}
			else
			{
				GoogleCloudSave.instance.SetResetSyncPopUpForPB(pBGameData);
				GoogleCloudSave.instance.resetSyncPopUp.SetActive(true);
			}
		}

		/// <summary>
		/// Rewrites the profile's deviceid attribute to the device id with a "Del-" prefix, so an
		/// id of abc becomes Del-abc, and saves it. HandleOnProfileUpdated handles the reply.
		/// </summary>
		public void UpdateProfileID()
		{
			String newId = "Del-" + GetDeviceUniqueID();
			User.SetAttribute("deviceid", newId);
			User.UpdateProfile();
		}

		/// <summary>
		/// Replaces every cloud key with reset values. Each citiesUnlocked entry gets an "empty"
		/// city key, so 17 entries give CITY0_DATA through CITY16_DATA. ClearCustomerSupportData
		/// pushes on its own, and the UpdateAppState at the end sends the complete batch. Clearing
		/// the local cloud entries keeps later parsing from applying old values.
		/// </summary>
		public void ResetDataCompletely()
		{
			appData.Clear();

			GameData.instance.ResetAndSavePBGameDataToCloud();

			for (int i = 0; i < Global.citiesUnlocked.Length; i++)
			{
				appData.Add("CITY" + i + "_DATA", "empty");
			}
			SavePartyBusData(false);
			SavePropertiesData(false);

			SaveSpaceStreetData(false);

			ResetRegenPopUpData(false);

			SaveBoosterData(0, false);
			ClearCustomerSupportData();
			ResetDailyQuestData();

			if (User != null)
			{
				saveDataCalled = true;
				if (pushDataToPB && Global.isDataFetchedFromCloud && Global.skipMaintenance == false)
				{
					User.UpdateAppState(appData, "latest");
				}
			}

			if (appStateSavedInCloud != null)
			{
				appStateSavedInCloud.entries.Clear();
			}
		}

		/// <summary>
		/// Marks both support keys "empty", which ParseData skips, and pushes at once if the push
		/// guards allow it.
		/// </summary>
		public void ClearCustomerSupportData()
		{
			if (appData.ContainsKey("CUSTOMER_SUPPORT"))
			{
				appData["CUSTOMER_SUPPORT"] = "empty";
			}
			else
			{
				appData.Add("CUSTOMER_SUPPORT", "empty");
			}

			if (appData.ContainsKey("CUSTOMER_SUPPORT_ENABLE"))
			{
				appData["CUSTOMER_SUPPORT_ENABLE"] = "empty";
			}
			else
			{
				appData.Add("CUSTOMER_SUPPORT_ENABLE", "empty");
			}

			PostAllKeyDictionaryToCloud();
		}

		/// <summary>
		/// Same reset as ResetDataCompletely, but it leaves out the support keys. User switches to
		/// Global's default mode and id, and the push skips the fetched-state check, stopping only
		/// when maintenance is skipped.
		/// </summary>
		public void ResetDataForGuest()
		{
			saveDataCalled = true;
			appData.Clear();

			GameData.instance.ResetAndSavePBGameDataToCloud();

			for (int i = 0; i < Global.citiesUnlocked.Length; i++)
			{
				appData.Add("CITY" + i + "_DATA", "empty");
			}

			// Clearing the start time first makes the party bus save a default DateTime, which
			// loading treats as "no cooldown running".
			CoinToGemConverter.ConverterTimerStaredTime = default(DateTime);
			SavePartyBusData(false);
			SavePropertiesData(false);

			//Space Street
			SaveSpaceStreetData(false);

			SaveBoosterData(0, false);

			//RegenPopUp
			ResetRegenPopUpData(false);
			ResetDailyQuestData();


			// The push below is sent as this default user, not as the guest that was logged in.
			User = new PBUser(Global.DefalutUserModeForPB, Global.DefalutUserIDForPB);
			if (Global.skipMaintenance == false)
			{
				User.UpdateAppState(appData, "latest");
			}
		}

		/// <summary>
		/// Discards the staged entries and the pending key list locally; nothing is sent to the
		/// server.
		/// </summary>
		public void ClearDataFromPB()
		{
			appData.Clear();
			Global.listOfKeysToBePushedtoCloud.Clear();
		}

		/// <summary>
		/// Timeout watcher started by CallLogin and GetAppData. Every second it adds 1 to
		/// serverTimeoutTimer, and once the count passes pBServerMaxTimeOut it flags a timeout and
		/// clears saveDataCalled. It then moves to the next scene on Splash, or elsewhere shows the
		/// connection-lost popup during a Facebook fetch or logout and hides the loading screen.
		/// </summary>
		private IEnumerator CheckPBServerTimeOut()
		{
			serverTimeoutTimer = 0.0f;
			// Clearing isPBError here matters: a stale error flag would stop the new watcher on
			// its first pass.
			isPBError = false;
			while (true)
			{
				if (Global.skipMaintenance || isPBError)
				{
					// Stops the watcher stored in coroutine, which is this one when it is the
					// latest started. It happens once an error is flagged or maintenance is
					// skipped.
					StopCoroutine(coroutine);
				}
				else
				{
					serverTimeoutTimer++;

					// With the default of 10, this trips on the 11th pass, after ten one-second
					// waits.
					if (serverTimeoutTimer > pBServerMaxTimeOut)
					{
						serverTimeoutTimer = 0.0f;
						isPBError = true;

						Global.isPBServerTimedOut = true;
						saveDataCalled = false;
						StopCoroutine(coroutine);

						if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.Equals("Splash"))
						{
							Global.noOfPurchasesDone = Global.noOfPurchasesDone;

							if (ServerDataHandler.instance)
							{
								ServerDataHandler.instance.LoadNextScene();
							}
						}
						else
						{
							if (FacebookManager.instance)
							{
								if (FacebookManager.isDataFetchCoroutineFacebookRunning || MenuSystem.fetchDataCalledFromFBLogout)
								{
									MenuSystem.instance.showConnectionLostPopUP();
									FacebookManager.instance.ResetCoroutine();
								}
							}
							if (MenuSystem.instance != null && MenuSystem.instance.loadingScreen != null && MenuSystem.instance.loadingScreen.activeInHierarchy)
							{
								MenuSystem.instance.loadingScreen.SetActive(false);
							}
						}
					}
				}
				yield return new WaitForSeconds(1.0f);
			}
		}
		#endregion Internal Functions
	}
}

/*
 * Handles Facebook sign-in for the game, links the Facebook account to the PBManager login, pays
 * rewards for Facebook actions and shows friends' pictures on the city screens. Login starts in
 * CallFBLoginForPB on the splash screen or in CallFBLogin from the menus. The callbacks store the
 * account ID in PlayerPrefs, and then FbloginForPBCallback or FacebookPBLoginCall picks a branch
 * from userId and PreviousUserID: first login, the same account again, or a different account,
 * which wipes local progress and reloads the Splash scene. GetFriendsCallback compares the friend
 * count against a stored baseline to pay invite rewards. The score callbacks unpack a
 * digit-encoded score string into playerLeaderBoardList, which SortFriendsAccordingToCity splits
 * into per-city lists for SetCityFriendsUI. Most state is static or kept in PlayerPrefs and is
 * shared with PBManager, Global and the menu classes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Facebook.Unity;
using Facebook.MiniJSON;
using Playblazer;

/// <summary>
/// Singleton MonoBehaviour. Awake claims the static instance, and most flags are static so they
/// survive scene reloads such as the Splash reload after an account switch.
/// </summary>
public class FacebookManager : MonoBehaviour
{
    /// <summary>
    /// Merged leaderboard of the current user and friends, filled by GetScoreCallback and
    /// GetFriendScoreCallback. Entries are matched by id, or by first and last name for the user's
    /// own entry, so repeated fetches update entries in place instead of adding duplicates.
    /// </summary>
    public static List<PlayerFbData> playerLeaderBoardList = new List<PlayerFbData> ();
    string currentCityId;
    string playerLevelPrefix;
    string levelReachedPrefix;
    string starsEarnedPrefix;
    int latestCityUnlockedIndex;
    public SettingScript settingScript;
    /// <summary>
    /// Number of friend pictures shown per city. It must stay 3: GetMyrandomNum is passed 3 as its
    /// own maximum, and ConverUrlToTexture only fills the three slots 3*cityIndex to 3*cityIndex+2.
    /// </summary>
    int maxFriendsToBeShownPerCity = 3;
    public static Texture currentUserPic;
    static FacebookManager _instance;
    /// <summary>
    /// Shared result of GetMyrandomNum. Because it is static, the value from the previous call
    /// stays in place when a later call draws nothing new.
    /// </summary>
    static int randomnum = 0;

    /// <summary>
    /// One bucket per city, indexed from 0 by the decoded city index: city1Friends holds index 0
    /// and city24Friends holds index 23. SortFriendsAccordingToCity fills them and SetCityFriendsUI
    /// and ConverUrlToTexture read them, always by the same index.
    /// </summary>
    public static List<PlayerFbData> city1Friends=new List<PlayerFbData>(),city2Friends = new List<PlayerFbData>(), city3Friends = new List<PlayerFbData>(),
                                         city4Friends = new List<PlayerFbData>(), city5Friends = new List<PlayerFbData>(), city6Friends = new List<PlayerFbData>(),
                                         city7Friends = new List<PlayerFbData>(), city8Friends = new List<PlayerFbData>(), city9Friends = new List<PlayerFbData>(),
                                         city10Friends = new List<PlayerFbData>(), city11Friends = new List<PlayerFbData>(), city12Friends = new List<PlayerFbData>(),
                                         city13Friends = new List<PlayerFbData>(), city14Friends = new List<PlayerFbData>(), city15Friends = new List<PlayerFbData>(),
                                         city16Friends = new List<PlayerFbData>(), city17Friends = new List<PlayerFbData>(), city18Friends = new List<PlayerFbData>(),
                                         city19Friends = new List<PlayerFbData>(), city20Friends = new List<PlayerFbData>(), city21Friends = new List<PlayerFbData>(),
                                         city22Friends=new List<PlayerFbData>(),city23Friends=new List<PlayerFbData>(),city24Friends=new List<PlayerFbData>();
    public StoreMenuState storeMenu;
    /// <summary>
    /// Minimum number of newly joined friends, measured against the stored baseline, before
    /// GetFriendsCallback pays the invite reward.
    /// </summary>
    public static int friendsNeeded;
    /// <summary>
    /// Coins and gems paid per joined friend. GetFriendsCallback multiplies these by the joined
    /// count before adding them to the wallet and to the analytics fields.
    /// </summary>
    public static int coinRewardedForInvite;
    public static int gemRewardedForInvite;
    [HideInInspector]
    public bool fbBusy = false;
    /// <summary>
    /// Records what started the login in CallFBLogin: 1 sends an app invite and 2 claims store free
    /// reward 3, both handled in CallAnalyticEvents. CheckFBLoginReward shows its reward popup only
    /// when the value is 0.
    /// </summary>
    int serviceID;
    /// <summary>
    /// Indices already handed out by GetMyrandomNum for the city being filled. The method clears it
    /// after the last slot of each city so the next city starts fresh.
    /// </summary>
    List<int> cityfriend = new List<int>(), textID = new List<int>();
    /// <summary>
    /// Set the first time friend scores produce any leaderboard entries, so the city buckets are
    /// filled only once per run. A later call would append the same friends again.
    /// </summary>
    static bool isFriendSortedAccordingToCity = false;
    /// <summary>
    /// The signed-in player's own entry, filled by GetScoreCallback. CheckUserAlreadyExist compares
    /// its id against the leaderboard.
    /// </summary>
    public static PlayerFbData currentUser = new PlayerFbData();

    /// <summary>
    /// Static flags shared with other classes. removeDataForGuestProfile is set when a guest
    /// profile logs in with Facebook, and isPBFBLoginDone makes the login branch run once per
    /// session until logout.
    /// </summary>
    public static bool removeDataForGuestProfile = false;
    public static bool pbCallbackCame = false;
    /// <summary>
    /// Set outside this class once the forced save for logout has finished. LogoutAfterDelay waits
    /// on it and clears it again.
    /// </summary>
    public static bool dataPushedForLogout = false;
    public static bool isDataFetchCoroutineFacebookRunning = false;
    public static bool isPBFBLoginDone = false;
    /// <summary>
    /// True after a failed or cancelled login that started from the splash screen, and false after
    /// a successful one.
    /// </summary>
    public bool isFBError;
    /// <summary>
    /// Handle to the running LogoutAfterDelay, kept so that ResetCoroutine can stop it before
    /// another one is started.
    /// </summary>
    public Coroutine coroutine;

    public static string myName
    {
         get { return PlayerPrefs.GetString("myName"); }
         set { PlayerPrefs.SetString("myName",value); }
    }
    /// <summary>
    /// Holds the Facebook account ID of the current login. The text "null" (not a null reference)
    /// is the default and stands for "no account"; the login branches and CallAnalyticEvents test
    /// for that exact string.
    /// </summary>
    public static string userId                                //Store User ID in playerprefs
    {
        get { return PlayerPrefs.GetString("userId", "null"); }
        set { PlayerPrefs.SetString("userId", value); }
    }
    /// <summary>
    /// Last Facebook account seen on this device. Comparing it with the ID of the new token is how
    /// a switch to a different account is detected. ResetDataLocalyForMultipleFBAccount saves it
    /// before PlayerPrefs.DeleteAll and restores it afterwards.
    /// </summary>
    public static string PreviousUserID    //Store User ID in playerprefs
    {
        get { return PlayerPrefs.GetString("PreviousUserID", "null"); }
        set { PlayerPrefs.SetString("PreviousUserID", value); }
    }
    /// <summary>
    /// Pipe-terminated list of invited friend IDs, for example "a|b|". The invite callbacks append
    /// to it, and GetFriendsCallback removes the IDs that later show up in the friend list.
    /// </summary>
    public static string InvitationIDs
    {
        get { return PlayerPrefs.GetString("InvitationIDs", string.Empty); }
        set { PlayerPrefs.SetString("InvitationIDs", value); }
    }
    /// <summary>
    /// Cleared by ResetFBData before each login attempt and on logout, then written again from the
    /// login result.
    /// </summary>
    public static string accessToken                           //Store User Access Token in playerprefs
    {
        get { return PlayerPrefs.GetString("accessToken"); }
        set { PlayerPrefs.SetString("accessToken", value); }
    }
    /// <summary>
    /// Baseline friend count used to detect joined friends. The stored value is the output of
    /// Global.Shuffle, not the raw count, so it is read through Global.GetSecureInt. Zero means no
    /// baseline, and the next friend fetch records one.
    /// </summary>
    public static int initialFriendsCount
    {
        // Encrypt on save
        get {return Global.GetSecureInt("IFC",0);}

        set {PlayerPrefs.SetInt("IFC", Global.Shuffle(value));}
    }
    /// <summary>
    /// One-time gate for the Facebook login reward in CheckFBLoginReward. PlayerPrefs.DeleteAll in
    /// an account switch clears it, because it is not among the saved values.
    /// </summary>
    public static bool launchedOnce
    {
        get { return PlayerPrefsX.GetBool("LO",false); }

        set { PlayerPrefsX.SetBool("LO",value); }
    }
    public static bool friendJoined
    {
        get { return PlayerPrefsX.GetBool("FJ",false); }

        set { PlayerPrefsX.SetBool("FJ", value); }
    }
    /// <summary>
    /// Returns the object registered in Awake. If none is registered yet it searches the scene, so
    /// it can return null when no FacebookManager exists.
    /// </summary>
    public static FacebookManager instance                     //Singleton Implement 
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<FacebookManager>();
            }
            return _instance;
        }
    }
    /// <summary>
    /// The first instance becomes the singleton. Later instances still run FB.Init if the SDK is
    /// not yet ready, but they do not replace _instance.
    /// </summary>
    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }

        // Initializes the Facebook SDK only once. Every FB call in this class depends on it, and
        // OnInitComplete records the app activation afterwards.
        if (!FB.IsInitialized)
        {
            FB.Init
                (
                    OnInitComplete,
                    OnHideUnity
                );
        }
    }
    /// <summary>
    /// Runs once FB.Init finishes and reports the app activation to Facebook.
    /// </summary>
    public void OnInitComplete()
    {
        FB.ActivateApp();
    }
    public void OnHideUnity(bool isGameShown)
    {
    }
        
    /// <summary>
    /// Called before each login attempt and during logout, so a stale token is never left behind.
    /// </summary>
    void ResetFBData() //Reset Fb access token to null
    {
        accessToken = string.Empty;
    }
    /// <summary>
    /// Forgets the stored account and the friend baseline, then fetches friends again. With userId
    /// at "null" and the baseline at 0, the next GetFriendsCallback records a new baseline instead
    /// of paying a reward.
    /// </summary>
    void ResetUserFBData()
    {
        userId = "null";
        initialFriendsCount = 0;
        GetFriends();

    }
    /// <summary>
    /// Keeps the splash login button from starting a second login. It is cleared when there is no
    /// connection, on an error and on a cancel, so the player can retry.
    /// </summary>
    bool isPBLoginCalled;
    [HideInInspector]
    public bool isPBLoginUsingFB;
    /// <summary>
    /// Splash-screen login. It first shows the loading UI and hides the Facebook button and terms
    /// object, then asks for profile, email and friends permissions, with FbloginForPBCallback
    /// handling the result.
    /// </summary>
    public void CallFBLoginForPB()
    {
        if (ServerDataHandler.instance != null)
        {
            ServerDataHandler.instance.loadingAnimatorObject.SetActive(true);
            ServerDataHandler.instance.loadingTipsObject.SetActive(true);
            ServerDataHandler.instance.facebookButtonParent.SetActive(false);
            ServerDataHandler.instance._TermsOfuse.SetActive(false);
        }
        // A second tap while a login is pending changes the UI above but sends no second login
        // request.
        if (!isPBLoginCalled)
        {
            isPBLoginCalled = true;
            ServerDataHandler.playBlazerFlowReach += "FB Login";
            ServerDataHandler.instance.soundManagerForSplash.PlayTapSound();
            // Without a connection no login is attempted. The guard is cleared so the player can
            // tap again once online.
            if (MenuSystem.HasConnection())
            {
                var perms = new List<string>() { "public_profile", "email", "user_friends" };
                FB.LogInWithReadPermissions(perms, FbloginForPBCallback);
            }
            else
            {
                isPBLoginCalled = false;
                isFBError = true;
                ServerDataHandler.instance.DisplayNotificationPopUp(true, Localization.Get("oops"), Localization.Get("checkInternetConnection2"));
            }
        }
    }
    /// <summary>
    /// Result handler for the splash login. Error and cancel show a popup and allow a retry. On
    /// success it runs the account branching once per session, guarded by isPBFBLoginDone.
    /// </summary>
    void FbloginForPBCallback(ILoginResult result)
    {
        // Reports the current FB.IsLoggedIn value as a user property before looking at the result,
        // so failed attempts are reported as well.
        AnalyticsManager.instance.SendSwrveUserProperties(SwrveUserProperties.fb_login_status,FB.IsLoggedIn.ToString());
        if (!string.IsNullOrEmpty(result.Error)) //Error
        {
            isFBError = true;
            ServerDataHandler.instance.DisplayNotificationPopUp(true, Localization.Get("sorry"), Localization.Get("cantConnectToFB"));
            isPBLoginCalled = false;
        }
        else if (result.Cancelled) //Cancel
        {
            isPBLoginCalled = false;
            isFBError = true;
            ServerDataHandler.instance.DisplayNotificationPopUp(true, Localization.Get("yikes"), Localization.Get("FBloginCancelled"));
        }
        else
        {
            isFBError = false;

            // Set before branching, so a second successful callback in the same session does
            // nothing more. FBLogoutDataReset clears it.
            if (!isPBFBLoginDone)
            {
                  isPBFBLoginDone = true;
                  // Both IDs still hold the "null" text, so no Facebook account has been used on
                  // this device before.
                  if (userId == "null" && PreviousUserID == "null")//prev guest login Now fb login in fresh install or in a fresh device
                  {
                      PBManager.FetchAppData = false;
                      // Both IDs are stored before any login call, so a later launch takes the
                      // same-account branch.
                      userId = AccessToken.CurrentAccessToken.UserId;
                      PreviousUserID = AccessToken.CurrentAccessToken.UserId;
                      // Fresh Device Case if user prev mode was guest before login, then just login with fb
                      if (PBManager.PreviousPBLoginMode.Equals("guest"))
                      {
                          // A device that was playing as guest keeps logging in with the guest
                          // user, and removeDataForGuestProfile tells the rest of the flow to
                          // clear the guest data.
                          removeDataForGuestProfile = true;
                          PBManager.User = new PBUser("guest", PBManager.GetDeviceUniqueID());
                          StartCoroutine(PBManager.instance.CallLogin());

                      }
                      else
                      {
                          // No guest history, so the server is asked whether a profile exists for
                          // this Facebook ID before any login.
                          PBManager.instance.CheckProfileExists("fb", userId);
                      }
                      
                  }
                
                   else if (PreviousUserID != AccessToken.CurrentAccessToken.UserId && !(PreviousUserID.Contains("null")))
                   {
                        // A different account than last time, and the previous ID is not the
                        // "null" text. Local progress is wiped before the new ID is stored, and
                        // the Splash scene reload starts the app flow again for the new account.
                        ResetDataLocalyForMultipleFBAccount(true);
                        PBManager.FetchAppData = false;
                        userId = AccessToken.CurrentAccessToken.UserId;
                        PreviousUserID = AccessToken.CurrentAccessToken.UserId;
                        // Restored before the scene load in case a pause menu had frozen time.
                        Time.timeScale = 1;
                        Global.m_bIsRefreshFromSettings = true;
                        Global.previousSceneName = string.Empty;
                        // Reloading Splash re-runs the startup flow. m_bIsRefreshFromSettings and
                        // the cleared previousSceneName are set above for that flow.
                        UnityEngine.SceneManagement.SceneManager.LoadScene("Splash");
                   }
                   else
                   {
                      userId = AccessToken.CurrentAccessToken.UserId;// This is unique for the fb account-  get fb id and store for the next location
                      // Fresh Device Case if user prev mode was guest before login, then just login with fb
                      if (PBManager.PreviousPBLoginMode.Equals("guest"))
                      {
                          removeDataForGuestProfile = true;
                          PBManager.User = new PBUser("guest", PBManager.GetDeviceUniqueID());
                          StartCoroutine(PBManager.instance.CallLogin());
                      }
                      else
                      {
                          // Same account as before: log in to PBManager with the Facebook ID as
                          // the user key.
                          PBManager.User = new PBUser("fb", userId);
                          if (MenuSystem.instance != null)
                          {
                              MenuSystem.instance.loadingScreen.SetActive(true);
                          }
                          StartCoroutine(PBManager.instance.CallLogin());
                      }
                  }
            }
        }
    }
    /// <summary>
    /// Menu login. The service value is saved in serviceID so that CallAnalyticEvents can resume
    /// the action that needed Facebook, for example 1 for an invite.
    /// </summary>
    public void CallFBLogin(int service)   
    {
        if(MenuSystem.HasConnection())
        {
            // A login is started only when the SDK is not logged in yet and no other Facebook
            // action is pending. Otherwise the call does nothing.
            if (!FB.IsLoggedIn && !fbBusy)
            {
                try
                {
                    // The old token is cleared first, so after the callback accessToken holds only
                    // the token of this login.
                    ResetFBData();
                    serviceID = service;
                    fbBusy = true;
                    var perms = new List<string>() { "public_profile", "email", "user_friends" };
                    FB.LogInWithReadPermissions(perms, LoginCallback);
                    // The loading screen stays up until LoginCallback or FacebookPBLoginCall hides
                    // it.
                    MenuSystem.instance.loadingScreen.SetActive(true);
                }
                catch (System.Exception)
                {
                    // If starting the login throws, the error popup is shown and the career
                    // screen's login popup comes back so the player can try again.
                    MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("sorry"), Localization.Get("cantConnectToFB"));
                    if (MenuSystem.instance.CurrentStateID == StateID.CareerState)
                    {
                        MenuSystem.instance.GetComponent<CareerState>().fbLoginPopUp.SetActive(true);
                    }
                }
            }
        }
        else
        {
            MainMenuState.instance.ShowNoInternetPopup();
        }
    }
    /// <summary>
    /// Menu login result handler. On success it fetches friends, saves the token and either asks
    /// for publish permission or goes straight to the analytics and PBManager login steps. On
    /// failure it restores the UI that invited the login.
    /// </summary>
    void LoginCallback(ILoginResult result)    //Callback function for Facebook Login check if  No Error
    {
        SoundManager.instance.PlayBGSound(SoundState.BG_MUSIC_MAIN);

        AnalyticsManager.instance.SendSwrveUserProperties(SwrveUserProperties.fb_login_status, FB.IsLoggedIn.ToString());

        // Check for Error First.
        if (string.IsNullOrEmpty(result.Error) && !result.Cancelled)
        {
            // Login Success
            GetFriends();
            SoundManager.instance.PlayBGSound(SoundState.BG_MUSIC_MAIN);

            // The token string is saved only when the result carries a token object.
            if (result.AccessToken != null) //Check if Token is Not null
            {
                accessToken = result.AccessToken.TokenString; //Save it in Shared Preferences
            }

            // Without publish_actions, the analytics coroutine and the PBManager login run later
            // from PublishLoginCallback instead of here.
            bool publishPermissionGranted = CheckPermission(); //Check if Facebook has rights to push it to Facebook
            if (!publishPermissionGranted)    //if no Permission
            {
                // The publish request is a second login dialog, and its result continues in
                // PublishLoginCallback.
                AskForPublishPermission();    //Ask for Permission
            }
            else    // Permission Already Granted
            {

                MenuSystem.instance.loadingScreen.SetActive(false);
                // CallAnalyticEvents waits for the account ID and gender, which
                // FacebookPBLoginCall and the GetFriends response provide, so it is started before
                // them.
                StartCoroutine(CallAnalyticEvents());
                FacebookPBLoginCall();

            }
        }
        else //Error Case - If user Cancel or Operator Error
        {
            // In both failure cases the career login popup is shown again and the store like
            // button is re-enabled, so each entry point can be retried.
            if (result.Cancelled)                         //If user Cancel
            {
                if (MenuSystem.instance.CurrentStateID == StateID.CareerState)
                {
                    MenuSystem.instance.GetComponent<CareerState>().fbLoginPopUp.SetActive(true);
                }
                MenuSystem.instance.GetComponent<StoreMenuState>().likeButton.enabled = true;
                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("yikes"), Localization.Get("FBloginCancelled"));
            }
            else                                        // If Operator Error
            {
                if (MenuSystem.instance.CurrentStateID == StateID.CareerState)
                {
                    MenuSystem.instance.GetComponent<CareerState>().fbLoginPopUp.SetActive(true);
                    MenuSystem.instance.GetComponent<CareerState>().SetCareerCityUI();
                }
                MenuSystem.instance.GetComponent<StoreMenuState>().likeButton.enabled = true;
                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("sorry"), Localization.Get("cantConnectToFB"));
            }
            // The busy flag is cleared only on failure here. On success, CallAnalyticEvents clears
            // it.
            fbBusy = false;
            MenuSystem.instance.loadingScreen.SetActive(false);
            return;
        }
    }
    /// <summary>
    /// Pays the one-time Facebook login reward (free pack 0) and records it for analytics and
    /// missions. Whatever the launchedOnce state, it queues the -1 key for the cloud push and hides
    /// the loading screen.
    /// </summary>
    public void CheckFBLoginReward()
    {
        // The key is added only once, so repeated calls do not queue duplicates.
        if (!Global.listOfKeysToBePushedtoCloud.Contains(-1))
        {
            Global.listOfKeysToBePushedtoCloud.Add(-1);
        }
        MenuSystem.instance.loadingScreen.SetActive(false);
        // launchedOnce keeps the coins and gems from being paid twice. It is set below only after
        // the reward has been added.
        if (!launchedOnce)
        {
            Global.totalCoinsEarnedThroughoutTheGame += storeMenu.freePackCoinValues[0];
            Global.totalGemsEarnedThroughoutTheGame += storeMenu.freePackGemValues[0];
            GameManager.TC += storeMenu.freePackCoinValues[0];
            GameManager.TG += storeMenu.freePackGemValues[0];
            PlayerExperience.IncreaseXPForSourceAndSync();
            Global.sourceType = "Facebook Login Reward";
            Global.gcSourced = storeMenu.freePackCoinValues[0].ToString();
            Global.pcSourced = storeMenu.freePackGemValues[0].ToString();
            Global.gcSourcedDouble = storeMenu.freePackCoinValues[0];
            Global.pcSourcedDouble = storeMenu.freePackGemValues[0];
            Global.monetizedGCCollection += storeMenu.freePackCoinValues[0];
            Global.monetizedPCCollection += storeMenu.freePackGemValues[0];
            Global.sourceName = "null";
            Global.offerID = "null";
            Global.pitchResult = "null";
            Global.pitchID = "null";
            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);
            // The reward popup and the first-login analytics segment appear only for a login
            // started with service 0. Other services still get the currency.
            if (serviceID == 0)
            {
                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("youEarnForLogin") + "\n" + Localization.Get("youEarned") + " " + storeMenu.freePackCoinValues[0].ToString() + " " + Localization.Get("coins") + ", " + storeMenu.freePackGemValues[0].ToString() + " " + Localization.Get("singleGem"));
                settingScript.DisableFBRewardObjects();
                // Segment 18 is sent once: the flag is kept in both seg_container and
                // seg_temp_container, and the temp copy is what
                // ResetDataLocalyForMultipleFBAccount copies back after a wipe.
                if (Global.seg_container[18] == false)
                {
                    Global.seg_container[18] = true;
                    Global.seg_temp_container[18] = true;
                    AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_facebook_loggedIn);
                    TiltingPoint.TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_facebook_loggedIn.ToString(), null, true);
                }
            }
            // Marks the reward as claimed before the treasury and store refresh, so those updates
            // already see the claimed state.
            launchedOnce = true;
            MainMenuState.instance.UpdateTreasury();
            storeMenu.CheckFreePacksAvailibility();
            // The store-earned mission credit is given once, and only when the login happened on
            // the store screen.
            if (MenuSystem.instance.CurrentStateID == StateID.StoreMenuState &&
                !Global.isEarnedFromStoreFreeSection)
            {
                Global.isEarnedFromStoreFreeSection = true;
                MissionSystemManager.instance.CheckFreeCoinsEarnedFromStore();
            }
        }
    }
    /// <summary>
    /// Sends the fb_login event labelled with the current menu, then resumes the action saved in
    /// serviceID. It waits until the account ID is not the "null" text and a gender other than
    /// "null" has been stored, so both the PBManager branch and the GetFriends response must have
    /// run first.
    /// </summary>
    IEnumerator CallAnalyticEvents()
    {
        yield return new WaitUntil(() => (userId != "null" && Global.userFBGender != "null"));
        // Only these five screens set invokedFromState. From any other screen the value from an
        // earlier event stays.
        switch (MenuSystem.instance.CurrentStateID)
        {
            case StateID.CitySelectionState:
                Global.invokedFromState = "CitySelectionScreen";
                break;
            case StateID.LevelSelectionState:
                Global.invokedFromState = "LevelSelectionScreen";
                break;
            case StateID.CareerState:
                Global.invokedFromState = "CareerScreen";
                break;
            case StateID.PauseMenuState:
                Global.invokedFromState = "PauseMenuScreen";
                break;
            case StateID.StoreMenuState:
                Global.invokedFromState = "StoreScreen";
                break;
        }
        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.fb_login);
        // The login sequence is finished, so other Facebook actions such as SendAppInvite are
        // allowed again.
        fbBusy = false;
        // Continues the action that started the login. Service 0 and other values do nothing here.
        switch (serviceID)
        {
            case 1: //Invite Friends
                if (MainMenuState.instance.notificationPopUp.activeSelf == true)
                {
                    MainMenuState.instance.notificationPopUp.SetActive(false);
                    MainMenuState.instance.notificationText.text = string.Empty;
                    MainMenuState.instance.notificationTitleText.text = string.Empty;
                }
                // Passing false avoids starting another login from inside the login flow if the
                // session turns out not to be logged in.
                SendAppInvite(false);
                break;
            case 2:
                if (MainMenuState.instance.notificationPopUp.activeSelf == true)
                {
                    MainMenuState.instance.notificationPopUp.SetActive(false);
                    MainMenuState.instance.notificationText.text = string.Empty;
                    MainMenuState.instance.notificationTitleText.text = string.Empty;
                }
                // Service 2 claims store free reward 3 now that Facebook is available. The open
                // notification popup is closed first so the reward UI is not hidden behind it.
                storeMenu.FreeRewardSelector(3);
                break;
        }
    }
    /// <summary>
    /// Opens a second Facebook login dialog asking only for publish_actions. PublishLoginCallback
    /// continues the login flow whatever the result.
    /// </summary>
    public void AskForPublishPermission()
    {
        List<string> permissions = new List<string>() { "publish_actions" };
        FB.LogInWithPublishPermissions(permissions, PublishLoginCallback);
    }
    /// <summary>
    /// Finishes a login that needed publish permission. The analytics coroutine is started in every
    /// case. PostScore is scheduled only after a successful publish login, and the PBManager login
    /// runs whenever the SDK reports a session, even if the publish request failed.
    /// </summary>
    void PublishLoginCallback(ILoginResult result)
    {
        StartCoroutine(CallAnalyticEvents());
        if (!string.IsNullOrEmpty(result.Error)) //Check for Error
        {
            MenuSystem.instance.loadingScreen.SetActive(false);    //If error don't proceed
            if (MenuSystem.instance.CurrentStateID == StateID.CareerState)
            {
                MenuSystem.instance.GetComponent<CareerState>().fbLoginPopUp.SetActive(true);
            }
        }
        else
        {
            if (FB.IsLoggedIn)
            {
                accessToken = AccessToken.CurrentAccessToken.ToString(); //Save access token in share pref

                // Invoke looks the method up by name after 2 seconds, and CheckUserAlreadyExist
                // cancels it with CancelInvoke.
                Invoke("PostScore", 2);
            }
        }
        // Declining publish permission does not end the read-permission session, so the PBManager
        // login still runs when the SDK reports a session.
        if (FB.IsLoggedIn)
        {
            accessToken = AccessToken.CurrentAccessToken.ToString(); //Save access token in share pref
            FacebookPBLoginCall();
        }
    }

    /// <summary>
    /// PBManager login after a menu login. It picks the same three branches as FbloginForPBCallback
    /// (first login on this device, different account, same account), but it is skipped while
    /// Global.skipMaintenance is set. When skipped or already done it only hides the loading
    /// screen.
    /// </summary>
    private void FacebookPBLoginCall()
    {
        // isPBFBLoginDone limits this to one run per session and is cleared again by
        // FBLogoutDataReset.
        if (!isPBFBLoginDone && !Global.skipMaintenance)
        {
            isPBFBLoginDone = true;

            // First time user log-in.
            if (userId == "null" && PreviousUserID == "null")
            {
                // First Facebook login on this device. Both IDs are stored so that later launches
                // take the same-account branch.
                PBManager.FetchAppData = false;
                userId = AccessToken.CurrentAccessToken.UserId;   //getting fb id and store under userId
                PreviousUserID = AccessToken.CurrentAccessToken.UserId;
                // Fresh Device Case if user prev mode was guest before login, then just login with fb
                if (PBManager.PreviousPBLoginMode.Equals("guest"))
                {
                    removeDataForGuestProfile = true;
                    // Guest data is reset first. A user that is already logged in is then logged
                    // out, and a missing user is created as a Facebook user and logged in.
                    PBManager.instance.ResetDataForGuest();
                    if (PBManager.User == null)
                    {
                        // user is  new
                        PBManager.User = new PBUser("fb", userId);
                        MenuSystem.instance.loadingScreen.SetActive(true);
                        StartCoroutine(PBManager.instance.CallLogin());
                    }
                    else
                    {
                        // Logout is called with a null callback, so no follow-up step is started
                        // from this call.
                        PBManager.User.Logout(null);
                    }
                   
                }
                else
                {
                    PBManager.instance.CheckProfileExists("fb", userId); //if Profile Exists, call PlayBlazer LogIn 
                }
            }
            else if (PreviousUserID != AccessToken.CurrentAccessToken.UserId && !(PreviousUserID.Contains("null")))
            {
                // Account switch: local data is wiped first, then the new ID is stored. Writing
                // the ID before the wipe would lose it to PlayerPrefs.DeleteAll.
                ResetDataLocalyForMultipleFBAccount(true);
                Time.timeScale = 1;
                PBManager.FetchAppData = false;
                userId = AccessToken.CurrentAccessToken.UserId;   //getting fb id and store under userId
                PreviousUserID = AccessToken.CurrentAccessToken.UserId;
                Global.m_bIsRefreshFromSettings = true;
                Global.previousSceneName = string.Empty;
                UnityEngine.SceneManagement.SceneManager.LoadScene("Splash");
            }
            else
            {
                userId = AccessToken.CurrentAccessToken.UserId;   //getting fb id and store under userId
                PBManager.FetchAppData = false;
                // Time is unfrozen only outside scenes whose name contains "City", so gameplay
                // that is paused there stays paused.
                if (!UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.Contains("City"))
                {
                    Time.timeScale = 1;
                }
                // Fresh Device Case if user prev mode was guest before login, then just login with fb
                if (PBManager.PreviousPBLoginMode.Equals("guest"))
                {
                    // The same guest reset as in the first-login branch, but here it starts no
                    // PBManager login or logout.
                    removeDataForGuestProfile = true;
                    PBManager.instance.ResetDataForGuest();
                    if (!UnityEngine.SceneManagement.SceneManager.GetActiveScene().name.Contains("City"))
                    {
                        Time.timeScale = 1;
                    }
                }
                else if (PBManager.User == null)
                {
                    // user is  new
                    PBManager.User = new PBUser("fb", userId);
                    // Loading stays visible while CallLogin runs, and the PBManager flow is left
                    // to hide it.
                    MenuSystem.instance.loadingScreen.SetActive(true);
                    StartCoroutine(PBManager.instance.CallLogin());
                }
                else
                {
                    // An existing user is logged out with no callback, as in the first-login
                    // branch.
                    PBManager.User.Logout(null);
                }
                
            }
        }
        else
        {
            // Reached when the branch already ran this session or maintenance is skipped, so there
            // is nothing to wait for.
            MenuSystem.instance.loadingScreen.SetActive(false);
        }
    }

    /// <summary>
    /// If the current user already has a leaderboard entry, it refreshes the city ID and padding
    /// prefixes and cancels the PostScore scheduled by PublishLoginCallback.
    /// </summary>
    public void CheckUserAlreadyExist()
    {
        for (int i = 0; i < playerLeaderBoardList.Count; i++)
        {
            // The loop does not stop at the first match. Matching entries past the first repeat
            // the same steps, which is harmless.
            if (playerLeaderBoardList[i].id == currentUser.id)
            {
                SetCityId();
                SetPrefixString();
                CancelInvoke("PostScore");
            }
        }
    }
  
    public void ShowFBLogoutPopUp()
    {
        MenuSystem.instance.fbLogoutPopUp.SetActive(true);
    }

    /// <summary>
    /// Confirmed logout. If cloud data has not been fetched yet, fetching is started instead. If it
    /// has, the data is pushed to the server and the logout waits in LogoutAfterDelay until that
    /// push is reported done.
    /// </summary>
    public void OnClickConfirmFBLogout()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        if (MenuSystem.CheckInternetConnection())
        {
            MenuSystem.instance.loadingScreen.SetActive(true);
            MenuSystem.instance.fbLogoutPopUp.SetActive(false);
            // Both flags are cleared before the save, so LogoutAfterDelay cannot act on a
            // completion left over from an earlier logout.
            pbCallbackCame = false;
            dataPushedForLogout = false;
            // Fetching is started instead of saving, since saving before the cloud data arrives
            // would push incomplete progress.
            if (!Global.isDataFetchedFromCloud && !Global.skipMaintenance)
            {
                // Error case
                MenuSystem.instance.StartFetchingData(true,1,true);
            }
            else if (Global.isDataFetchedFromCloud)
            {
                // Saves under the current Facebook ID while the token still exists, because
                // FBLogoutDataReset logs out and clears it afterwards.
                PBManager.instance.SaveDataToPBForcefully(AccessToken.CurrentAccessToken.UserId, "fb", 0);
                // Stops any earlier waiting logout before starting a new one, so only one
                // coroutine reacts to dataPushedForLogout.
                ResetCoroutine();
                isDataFetchCoroutineFacebookRunning = true;
                coroutine = StartCoroutine(LogoutAfterDelay());
            }
        }
        else
        {
            MainMenuState.instance.ShowNoInternetPopup();
        }
    }

    /// <summary>
    /// Stops the stored LogoutAfterDelay coroutine and clears the running flag. With no stored
    /// coroutine the flag is left as it is.
    /// </summary>
    public void ResetCoroutine()
    {
        if (coroutine != null)
        {
            StopCoroutine(coroutine);
            coroutine = null;
            isDataFetchCoroutineFacebookRunning = false;
        }
    }
    
    /// <summary>
    /// Waits with the loading screen up until the forced save reports completion through
    /// dataPushedForLogout, then performs the actual logout.
    /// </summary>
    public IEnumerator LogoutAfterDelay()
    {
        if (MenuSystem.instance != null)
        {
            MenuSystem.instance.loadingScreen.SetActive(true);
        }
        // Does not time out. If the flag is never set, the coroutine waits until ResetCoroutine
        // stops it.
        yield return new WaitUntil(() => dataPushedForLogout);
        MenuSystem.instance.loadingScreen.SetActive(false);
        if (dataPushedForLogout)
        {
            // The flag is consumed here, so a later logout waits for its own save.
            dataPushedForLogout = false;
            FBLogoutDataReset();
            pbCallbackCame = false;
        }
    }
    
    /// <summary>
    /// Ends the Facebook session and clears the per-session login state, so the next login runs the
    /// branch logic again. Unless maintenance is skipped, it also switches PBManager to a guest
    /// user keyed by device ID and resets the game through the settings screen.
    /// </summary>
    public void FBLogoutDataReset()
    {
        FB.LogOut();
        // Cleared so that FbloginForPBCallback and FacebookPBLoginCall run their branch logic on
        // the next login.
        isPBFBLoginDone = false;
        isDataFetchCoroutineFacebookRunning = false;
        AnalyticsManager.instance.SendSwrveUserProperties(SwrveUserProperties.fb_login_status, false.ToString());
        ResetFBData();
        // With skipMaintenance set, the PBManager user and the game data are left as they are.
        if (!Global.skipMaintenance)
        {
            PBManager.User = new PBUser("guest", PBManager.GetDeviceUniqueID());
            settingScript.OnClickReset();
        }
    }
    public void OnClickCancelFBLogout()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        MenuSystem.instance.fbLogoutPopUp.SetActive(false);
    }
    public void Logout()
    {
        ShowFBLogoutPopUp();
    }
    /// <summary>
    /// Sends a Facebook app request to friends who do not have the app yet, with
    /// AppRequestInviteCallBack handling the result. When not logged in it either starts a login
    /// with service 1, which calls this again with false after login, or shows a sign-in popup.
    /// </summary>
    public void SendAppInvite(bool loginIfNot)
    {
        if (MenuSystem.CheckInternetConnection())
        {
            if (FB.IsLoggedIn)
            {
                // While fbBusy is set the call does nothing, without any message.
                if (!fbBusy)
                {
                    try
                    {
                        string title = "Join our game-Food Truck Chef!!";
                        // The filter limits the friend picker to people who do not use the app
                        // yet.
                        List<object> filters = new List<object>() { "app_non_users" };
                        FB.AppRequest(title, null, filters, null, null, "Request", "Gift", AppRequestInviteCallBack);
                    }
                    catch (System.Exception)
                    {
                        MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("ohNo"), Localization.Get("cantInviteFriends"));
                    }
                }
            }
            else
            {
                if (loginIfNot)
                {
                    // Service 1 makes CallAnalyticEvents call SendAppInvite(false) once login
                    // finishes.
                    CallFBLogin(1);
                }
                else
                {
                    MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("uhOh"), Localization.Get("FBcantSignIn"));
                }
            }
        }
        else
        {
            MainMenuState.instance.ShowNoInternetPopup();
        }
    }
    /// <summary>
    /// Invite result handler. It clears fbBusy, refreshes friends, records the invited IDs in
    /// InvitationIDs and counts the invite for analytics. It parses the raw result the same way as
    /// AppRequestInviteCallBack.
    /// </summary>
    public void SendInviteCallback(IResult result)    // Callback function for Invite Friend Login
    {
        fbBusy = false;
        SoundManager.instance.PlayBGSound(SoundState.BG_MUSIC_MAIN);
        if (!string.IsNullOrEmpty(result.Error))
        {
            MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("ohNo"), Localization.Get("cantInviteFriends"));
        }
        else
        {
            // Refreshing friends here lets GetFriendsCallback compare against the baseline right
            // after inviting.
            GetFriends();
            if (Global.isFbInviteDoneFirstTime && Global.seg_container[19] == false)
            {
                Global.seg_container[19] = true;
                Global.seg_temp_container[19] = true;
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_facebook_invited);
                TiltingPoint.TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_facebook_invited.ToString(), null, true);
            }
            // The raw result is parsed as a JSON object, and its "to" field holds the invited IDs
            // separated by commas.
            IDictionary dict = Json.Deserialize(result.RawResult) as IDictionary;
            if (dict.Contains("to"))
            {
                string friendsToParse = dict["to"].ToString();
                // Example: a "to" value of "11, 22" splits into "11" and " 22". After trimming,
                // "11|22|" is appended to InvitationIDs and noOfFriendsInvited becomes 2.
                string[] friendsInvitedeIDs = friendsToParse.Split(',');
                for (int i = 0; i < friendsInvitedeIDs.Length; i++)
                {
                    friendsInvitedeIDs[i] = friendsInvitedeIDs[i].Trim();
                    InvitationIDs = InvitationIDs + friendsInvitedeIDs[i] + "|";
                }
                Global.noOfFriendsInvited = friendsInvitedeIDs.Length;
            }
            else
            {
                Global.noOfFriendsInvited = 0;
            }
            // Counts the invite request even when no IDs were returned.
            Global.noOfInvitesUsed++;
            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.fb_invite_send);
            SoundManager.instance.PlayBGSound(SoundState.BG_MUSIC_MAIN);
        }
    }
    /// <summary>
    /// Handler for the request sent by SendAppInvite. Errors show a popup and a cancel does
    /// nothing. Otherwise the invited IDs are appended to InvitationIDs in the same "id|" form
    /// GetFriendsCallback expects, and the invite is counted for analytics.
    /// </summary>
    public void AppRequestInviteCallBack(IAppRequestResult result)
    {
        if (!string.IsNullOrEmpty(result.Error))
        {
            MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("ohNo"), Localization.Get("cantInviteFriends"));
        }
        else if (!result.Cancelled)
        {
            // Example: "to" = "11,22" appends "11|22|" and sets noOfFriendsInvited to 2. A
            // response without "to" sets it to 0.
            IDictionary dict = Json.Deserialize(result.RawResult) as IDictionary;
            if (dict.Contains("to"))
            {
                string friendsToParse = dict["to"].ToString();
                string[] friendsInvitedeIDs = friendsToParse.Split(',');
                for (int i = 0; i < friendsInvitedeIDs.Length; i++)
                {
                    friendsInvitedeIDs[i] = friendsInvitedeIDs[i].Trim();
                    InvitationIDs = InvitationIDs + friendsInvitedeIDs[i] + "|";
                }
                Global.noOfFriendsInvited = friendsInvitedeIDs.Length;
            }
            else
            {
                Global.noOfFriendsInvited = 0;
            }
            if (Global.isFbInviteDoneFirstTime && Global.seg_container[19] == false)
            {
                Global.seg_container[19] = true;
                Global.seg_temp_container[19] = true;
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_facebook_invited);
            }
            Global.noOfInvitesUsed++;
            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.fb_invite_send);
            SoundManager.instance.PlayBGSound(SoundState.BG_MUSIC_MAIN);
        }
    }

    /// <summary>
    /// Requests the player's id, name, gender, age range and up to 100 friends. Nothing is sent
    /// when the SDK is not logged in.
    /// </summary>
    public void GetFriends()
    {
        if (FB.IsLoggedIn)
        {
            // The friends.limit(100) field limits the friend list in the response to 100 entries,
            // so data.Count in the callback counts at most that many.
            FB.API("/me?fields=id,name,gender,age_range,friends.limit(100)", HttpMethod.GET, GetFriendsCallback);
        }
    }

    /// <summary>
    /// Keeps the invite reward baseline up to date. With no baseline it records the current friend
    /// count. For the same account it pays for friends added since the baseline once at least
    /// friendsNeeded joined. For a different account it clears the stored data and fetches again.
    /// </summary>
    private void GetFriendsCallback(IResult result)
    {
        if (!string.IsNullOrEmpty(result.Error))
        {
            return;
        }
        IDictionary dict = Json.Deserialize(result.RawResult) as IDictionary;
        // Without a "friends" section the response is ignored, so neither the gender nor the count
        // is updated.
        if (!dict.Contains("friends"))
        {
            return;
        }
        // The account ID in the response is compared below with the stored userId, so a reward is
        // never paid against another account's baseline.
        string userID= dict["id"].ToString();

        var friendsDict = dict["friends"] as Dictionary<string, object>;
        var data = friendsDict["data"] as List<object>;
        Global.FBFriendsCount = data.Count;
        // The text "null" is stored when gender is missing, and CallAnalyticEvents keeps waiting
        // while the value is that text.
        Global.userFBGender = dict.Contains("gender") ? dict["gender"].ToString() : "null";

        // The first fetch after a reset only records the baseline, so friends the player already
        // had are not rewarded.
        if (initialFriendsCount == 0)
        {
            initialFriendsCount = data.Count;
            Global.noOfFriendsInvited = initialFriendsCount;
        }
        else
        {
            if (userId.Equals(userID))
            {
                // Example: baseline 10 and 13 friends now gives 3 joined. With friendsNeeded 2
                // that is enough for a reward, and the baseline moves to 13.
                int friendJoinedCount = data.Count - initialFriendsCount;
                Global.noOfFriendsInvited = friendJoinedCount;
                if (friendJoinedCount >= friendsNeeded)
                {
                    if (SoundManager.instance)
                    {
                        SoundManager.instance.PlaySFX(SoundState.SFX_REWARDED);
                    }
                    if (storeMenu != null)         //Reset the counter and give some coins/Gems
                    {
                        storeMenu.CheckFreePacksAvailibility();
                    }
                    // The baseline moves up before the reward is paid, so the same joined friends
                    // are not rewarded again on the next fetch.
                    initialFriendsCount = data.Count; //Reset the value
                    // The trailing "|" leaves an empty last element, for example "a|b|" splits
                    // into "a", "b" and "", which is why the loop below stops one element short.
                    string[] friendsInvitedIDs = InvitationIDs.Split('|');
                    int count = 0;

                    // For each invited ID, each friend entry is scanned. A match anywhere in an
                    // entry's values counts as a joined invitee and removes the ID, so it is
                    // counted only once.
                    for (int j = 0; j < friendsInvitedIDs.Length - 1; j++)
                    {
                        for (int i = 0; i < data.Count; i++)
                        {
                            Dictionary<string, object> entry = data[i] as Dictionary<string, object>;
                            foreach (KeyValuePair<string, System.Object> kvp in entry)
                            {
                                if (kvp.Value.ToString().Contains(friendsInvitedIDs[j]))
                                {
                                    count++;
                                    // Only the first occurrence pattern "id|" is removed. The
                                    // local array still holds the old IDs, so the loop goes on
                                    // checking against them.
                                    InvitationIDs = InvitationIDs.Replace(friendsInvitedIDs[j] + "|", string.Empty);
                                    break;
                                }
                            }
                        }
                    }


                    // The wallet and the analytics fields get coinRewardedForInvite and
                    // gemRewardedForInvite per friend, while the lifetime totals and the popup use
                    // freePackCoinValues[1] and freePackGemValues[1] per friend. Example: 3
                    // friends and 50 coins per invite add 150 coins to TC.
                    if (friendJoinedCount > 0)
                    {
                        Global.totalCoinsEarnedThroughoutTheGame += storeMenu.freePackCoinValues[1] * friendJoinedCount;
                        Global.totalGemsEarnedThroughoutTheGame += storeMenu.freePackGemValues[1] * friendJoinedCount;
                        GameManager.TC += coinRewardedForInvite * friendJoinedCount;
                        GameManager.TG += gemRewardedForInvite * friendJoinedCount;
                        PlayerExperience.IncreaseXPForSourceAndSync();
                        if (MainMenuState.instance)
                        {
                            MainMenuState.instance.UpdateTreasury();
                        }
                        Global.sourceType = "Facebook Invite Reward";
                        Global.gcSourced = (coinRewardedForInvite * friendJoinedCount).ToString();
                        Global.pcSourced = (gemRewardedForInvite * friendJoinedCount).ToString();
                        Global.gcSourcedDouble = (coinRewardedForInvite * friendJoinedCount);
                        Global.pcSourcedDouble = (gemRewardedForInvite * friendJoinedCount);
                        Global.monetizedGCCollection += (coinRewardedForInvite * friendJoinedCount);
                        Global.monetizedPCCollection += (gemRewardedForInvite * friendJoinedCount);
                        Global.sourceName = "null";
                        Global.offerID = "null";
                        Global.pitchResult = "null";
                        Global.pitchID = "null";
                        if (AnalyticsManager.instance)
                        {
                            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);
                        }
                        if (MainMenuState.instance)
                        {
                            MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("grazie"), Localization.Get("friendJoinedGame") + "\n" + Localization.Get("youEarned") + " " + (friendJoinedCount * storeMenu.freePackCoinValues[1]).ToString() + " " + Localization.Get("coins") + ", " + (friendJoinedCount * storeMenu.freePackGemValues[1]).ToString() + " " + Localization.Get("gems"));
                        }
                    }
                    // count only decides whether fb_invitee_join is sent. It does not change the
                    // reward.
                    if (count > 0)
                    {
                        if (AnalyticsManager.instance)
                        {
                            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.fb_invitee_join);
                        }
                    }
                    // The store-earned mission credit is given once per reset of
                    // isEarnedFromStoreFreeSection.
                    if (!Global.isEarnedFromStoreFreeSection)
                    {
                        Global.isEarnedFromStoreFreeSection = true;
                        if (MissionSystemManager.instance)
                        {
                            MissionSystemManager.instance.CheckFreeCoinsEarnedFromStore();
                        }
                    }
                }
            }
            else
            {
                // The response belongs to a different account than the stored one, so the baseline
                // is cleared and fetched again instead of paying against it.
                ResetUserFBData();
            }
        }

    }

    /// <summary>
    /// After returning from the Facebook page, shows the like reward popup (free pack 3) once,
    /// restarts background music unless the slot machine is open, and releases fbBusy.
    /// </summary>
    public void CheckFacebookLikedPopup()
    {
        if (MenuSystem.instance.CurrentStateID != StateID.SlotMachineState)
        {
            SoundManager.instance.PlayBGSound(SoundState.BG_MUSIC_MAIN);
        }

        // The popup is held back on the main menu and shown at most once, because fbLikePopShown
        // is set at the end.
        if (StoreMenuState.isFBPageLiked && !StoreMenuState.fbLikePopShown && MenuSystem.instance.CurrentStateID != StateID.MainMenuState)
        {
            // When a daily reward popup object exists, the like popup waits until that popup is
            // closed and no level-up is showing. Without one, only a level-up blocks it.
            if (DailyRewardSystem.instance.dailyRewardPopUp != null)
            {
                if (DailyRewardSystem.instance.dailyRewardPopUp.activeSelf == false && Global.isPlayerLevelUp == false)
                {
                    SoundManager.instance.PlaySFX(SoundState.SFX_REWARDED);
                    MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("hurray"), Localization.Get("tyForLikingUs") + "\n" + Localization.Get("youEarned") + " " + storeMenu.freePackCoinValues[3] + " " + Localization.Get("coins") + ", " + storeMenu.freePackGemValues[3] + " " + Localization.Get("gems"));
                    storeMenu.CheckFreePacksAvailibility();
                }
            }
            else
            {
                if (Global.isPlayerLevelUp == false)
                {
                    SoundManager.instance.PlaySFX(SoundState.SFX_REWARDED);
                    MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("hurray"), Localization.Get("tyForLikingUs") + "\n" + Localization.Get("youEarned") + " " + storeMenu.freePackCoinValues[3] + " " + Localization.Get("coins") + ", " + storeMenu.freePackGemValues[3] + " " + Localization.Get("gems"));
                    storeMenu.CheckFreePacksAvailibility();
                }
            }

            // Marked as shown even when the checks above suppressed the popup, so it will not
            // appear later.
            StoreMenuState.fbLikePopShown = true;
        }
        fbBusy = false;
    }
    public void PostScore()
    {
    }
    /// <summary>
    /// Logs the result of a score post. After a successful post while still logged in it fetches
    /// the player's score again.
    /// </summary>
    private void PostScoreCallback(IResult result)
    {
        if (!string.IsNullOrEmpty(result.Error)) //Error
        {
            print(("Post Error=" + result.Error));
        }
        else
        {
            if (FB.IsLoggedIn)
            {
                print(("Post Success"));
                GetScore(); //Call Get Score to get relative score.
            }
        }
    }

    /// <summary>
    /// Requests the player's score, name, picture and id. A failure when sending the request is
    /// swallowed and leaves the leaderboard unchanged.
    /// </summary>
    public void GetScore()
    {
        try
        {
            Dictionary<string, string> formData = new Dictionary<string, string>();
            FB.API("/me?fields=scores.fields(score),first_name,last_name,picture,id", Facebook.Unity.HttpMethod.GET, GetScoreCallback, formData);
        }
        catch (System.Exception)
        {
        }
    }
    /// <summary>
    /// Unpacks the player's own score string into the leaderboard and into currentUser. The digits
    /// hold a two-digit city code, a two-digit level reached, a three-digit player level and the
    /// stars from position 7 to the end.
    /// </summary>
    private void GetScoreCallback(IGraphResult result)
    {
        if (string.IsNullOrEmpty(result.Error)) //No error
        {
            Dictionary<string, object> dictionary = Json.Deserialize(result.RawResult) as Dictionary<string, object>;
            Dictionary<string, object> scoresDict = dictionary["scores"] as Dictionary<string, object>;
            List<System.Object> entriesArray = scoresDict["data"] as List<System.Object>;
            // Only the first score entry is read.
            Dictionary<string, object> singleEntryArray = entriesArray[0] as Dictionary<string, object>;
            Dictionary<string, object> picsDict = dictionary["picture"] as Dictionary<string, object>;
            Dictionary<string, object> data = picsDict["data"] as Dictionary<string, object>;
            string cityID,levelReached="",playerLevel="",starsEarned="";
            // Example: "1205012045" gives city "12", level reached "05", player level "012" and
            // stars "045".
            starsEarned = singleEntryArray["score"].ToString().Substring(7, singleEntryArray["score"].ToString().Length - 7);
            playerLevel = singleEntryArray["score"].ToString().Substring(4, 3);
            levelReached = singleEntryArray["score"].ToString().Substring(2, 2);
            cityID = singleEntryArray["score"].ToString().Substring(0, 2);
            // The player's own entry is found by name, not by id, because currentUser.id may not
            // be set before this first fetch.
            int index = playerLeaderBoardList.FindIndex((PlayerFbData x) => { return x.firstName == currentUser.firstName && x.lastName == currentUser.lastName; });
            if (index >= 0)
            {
                // An existing entry has only its city updated here, while currentUser below gets
                // every field.
                playerLeaderBoardList[index].cityID = cityID;
            }
            else
            {
                // A missing field or digits that do not parse throw inside this block, and the
                // entry is simply not added.
                try
                {
                    playerLeaderBoardList.Add(new PlayerFbData
                    {
                        id = dictionary["id"].ToString(),
                        firstName = dictionary["first_name"].ToString(),
                        lastName = dictionary["last_name"].ToString(),
                        profilePicUrl = data["url"].ToString(),
                        cityID = cityID,
                        playerLevel = int.Parse(playerLevel),
                        levelReached = int.Parse(levelReached),
                        totalStarsEarned = int.Parse(starsEarned)
                    });
                }
                catch (System.Exception) {
                }
            }

            // currentUser is filled only while the session is still logged in.
            if (FB.IsLoggedIn)
            {
                currentUser.firstName = dictionary["first_name"].ToString();
                currentUser.lastName = dictionary["last_name"].ToString();
                currentUser.profilePicUrl = data["url"].ToString();
                currentUser.cityID = cityID;
                currentUser.playerLevel = int.Parse(playerLevel);
                currentUser.levelReached = int.Parse(levelReached);
                currentUser.totalStarsEarned = int.Parse(starsEarned);
                currentUser.id = dictionary["id"].ToString();
            }
        }
    }
    /// <summary>
    /// Requests each friend's score, name and picture. A failure when sending the request is
    /// swallowed.
    /// </summary>
    public void GetFriendScore()
    {
        try
        {
            var query = new Dictionary<string, string>();
            // The path has no leading slash, unlike the other Graph calls here.
            FB.API("me/friends?fields=scores.fields(score),first_name,last_name,picture", Facebook.Unity.HttpMethod.GET, GetFriendScoreCallback, query);
        }
        catch (System.Exception)
        {
        }
    }
    /// <summary>
    /// Unpacks each friend's score into the leaderboard, updating entries found by id and adding
    /// the others. After the first pass that produces any entries, the friends are sorted into city
    /// buckets.
    /// </summary>
    private void GetFriendScoreCallback(IResult result)
    {
        if (string.IsNullOrEmpty(result.Error)) //No error
        {
            Dictionary<string, object> dictionary = Json.Deserialize(result.RawResult) as Dictionary<string, object>;
            List<System.Object> responseDict = dictionary["data"] as List<System.Object>;
            string cityID, levelReached="", playerLevel="", starsEarned="";
            for (int i = 0; i < responseDict.Count; i++)
            {
                Dictionary<string, object> entry = responseDict[i] as Dictionary<string, object>;
                // Friends with no posted score are skipped.
                if (entry.ContainsKey("scores"))
                {
                    Dictionary<string, object> scoresDict = entry["scores"] as Dictionary<string, object>;
                    Dictionary<string, object> picsDict = entry["picture"] as Dictionary<string, object>;
                    Dictionary<string, object> data = picsDict["data"] as Dictionary<string, object>;
                    List<System.Object> entriesArray = scoresDict["data"] as List<System.Object>;
                    Dictionary<string, object> singleEntryArray = entriesArray[0] as Dictionary<string, object>;
                    // Only scores of exactly 10 digits are used, since the fixed substrings below
                    // need all 10: 2 city, 2 level reached, 3 player level and 3 stars.
                    if (singleEntryArray["score"].ToString().Length == 10)  //This is used to remove null exception.
                    {
                        starsEarned = singleEntryArray["score"].ToString().Substring(7, 3);
                        playerLevel = singleEntryArray["score"].ToString().Substring(4, 3);
                        levelReached = singleEntryArray["score"].ToString().Substring(2, 2);
                        cityID = singleEntryArray["score"].ToString().Substring(0, 2);
                        // The stored city code is the city index plus 10 (see SetCityId). Example:
                        // "12" gives index 2, which sorts into city3Friends.
                        int cityIndex = (int.Parse(cityID) - 10);
                        // Looked up by Facebook id, so a friend with a new score replaces their
                        // old values instead of being added twice.
                        int index = playerLeaderBoardList.FindIndex((PlayerFbData x) => { return x.id == entry["id"].ToString(); });
                        if (index >= 0)
                        {
                            playerLeaderBoardList[index].cityID = (cityIndex).ToString();
                            playerLeaderBoardList[index].playerLevel= int.Parse(playerLevel);
                            playerLeaderBoardList[index].levelReached = int.Parse(levelReached);
                            playerLeaderBoardList[index].totalStarsEarned = int.Parse(starsEarned);
                        }
                        else
                        {
                                playerLeaderBoardList.Add(new PlayerFbData
                            {
                                firstName = entry["first_name"].ToString(),
                                lastName = entry["last_name"].ToString(),
                                levelReached=int.Parse(levelReached),
                                profilePicUrl = data["url"].ToString(),
                                cityID = (cityIndex).ToString(),
                                playerLevel = int.Parse(playerLevel),
                                id = entry["id"].ToString(),
                                totalStarsEarned=int.Parse(starsEarned)
                            });
                        }
                    }

                }

            }

            // Sorting happens once per run. Later refreshes update the leaderboard entries but do
            // not re-bucket them.
            if (playerLeaderBoardList.Count > 0 && isFriendSortedAccordingToCity == false)
            {
                isFriendSortedAccordingToCity = true;
                SortFriendsAccordingToCity();
            }
        }

    }

    /// <summary>
    /// Distributes leaderboard entries into the city lists by their decoded city index 0 to 23.
    /// Values outside that range are skipped. When the city selection or career screen is open, it
    /// also draws the friend pictures.
    /// </summary>
    public void SortFriendsAccordingToCity()
    {
        int cityId = 0;
        for (int i = 0; i < playerLeaderBoardList.Count; i++)
        {
            // Only the first totalCitiesImplemented + 1 entries of the list are examined.
            if (i > Global.totalCitiesImplemented)
            {
                break;
            }
            // int.Parse throws on a cityID that is not a number, which stops the whole loop.
            cityId = int.Parse(playerLeaderBoardList[i].cityID);
            switch (cityId)
            {
                case 0:
                    city1Friends.Add(playerLeaderBoardList[i]);
                    break;
                case 1:
                    city2Friends.Add(playerLeaderBoardList[i]);
                    break;
                case 2:
                    city3Friends.Add(playerLeaderBoardList[i]);
                    break;
                case 3:
                    city4Friends.Add(playerLeaderBoardList[i]);
                    break;
                case 4:
                    city5Friends.Add(playerLeaderBoardList[i]);
                    break;
                case 5:
                    city6Friends.Add(playerLeaderBoardList[i]);
                    break;
                case 6:
                    city7Friends.Add(playerLeaderBoardList[i]);
                    break;
                case 7:
                    city8Friends.Add(playerLeaderBoardList[i]);
                    break;
                case 8:
                    city9Friends.Add(playerLeaderBoardList[i]);
                    break;
                case 9:
                    city10Friends.Add(playerLeaderBoardList[i]);
                    break;
                case 10:
                    city11Friends.Add(playerLeaderBoardList[i]);
                    break;
                case 11:
                    city12Friends.Add(playerLeaderBoardList[i]);
                    break;
                case 12:
                    city13Friends.Add(playerLeaderBoardList[i]);
                    break;
                case 13:
                    city14Friends.Add(playerLeaderBoardList[i]);
                    break;
                case 14:
                    city15Friends.Add(playerLeaderBoardList[i]);
                    break;
                case 15:
                    city16Friends.Add(playerLeaderBoardList[i]);
                    break;
                case 16:
                    city17Friends.Add(playerLeaderBoardList[i]);
                    break;
                case 17:
                    city18Friends.Add(playerLeaderBoardList[i]);
                    break;
                case 18:
                    city19Friends.Add(playerLeaderBoardList[i]);
                    break;
                case 19:
                    city20Friends.Add(playerLeaderBoardList[i]);
                    break;
                case 20:
                    city21Friends.Add(playerLeaderBoardList[i]);
                    break;
                case 21:
                    city22Friends.Add(playerLeaderBoardList[i]);
                    break;
                case 22:
                    city23Friends.Add(playerLeaderBoardList[i]);
                    break;
                case 23:
                    city24Friends.Add(playerLeaderBoardList[i]);
                    break;
            }
        }
        // Other screens only get filled buckets, and the pictures are drawn when SetCityFriendsUI
        // is called from elsewhere.
        if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState || MenuSystem.instance.CurrentStateID == StateID.CareerState)
        {
            SetCityFriendsUI();
        }
    }

    /// <summary>
    /// For each city, shows up to three friends: all of them when the city has three or fewer,
    /// otherwise three picked at random. Each picture loads in its own ConverUrlToTexture
    /// coroutine, which receives the slot number and the friend's index in the city list.
    /// </summary>
    public void SetCityFriendsUI()
    {
        // The first city's friends are shown only while challenge 0 is still locked.
        if (!Global.isChallangeUnlocked[0])
        {
            // With three or fewer friends each one gets a slot in list order, and slot i shows
            // friend i.
            if (city1Friends.Count <= maxFriendsToBeShownPerCity)
            {
                for (int i = 0; i < city1Friends.Count; i++)
                {
                    CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                    StartCoroutine(ConverUrlToTexture(city1Friends[i].profilePicUrl, i, 0, i));

                }
            }
            else
            {
                // With more than three friends, three indices are drawn. Because the draws in
                // GetMyrandomNum are shared, the three calls for this city are made back to back
                // and the third call clears the record.
                for (int j = 0; j < maxFriendsToBeShownPerCity; j++)
                {
                    CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                    // The third argument must match maxFriendsToBeShownPerCity, since
                    // GetMyrandomNum clears its record when j reaches that value minus one.
                    int randomNum = GetMyrandomNum(city1Friends.Count, j, 3);
                    StartCoroutine(ConverUrlToTexture(city1Friends[randomNum].profilePicUrl, j, 0, randomNum));

                }
            }
        }
        // The remaining cities repeat the same pattern, passing city index 1 to 23 so that
        // ConverUrlToTexture picks the matching list and slot block.
        if (city2Friends.Count <= maxFriendsToBeShownPerCity)
        {
            for (int i = 0; i < city2Friends.Count; i++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                StartCoroutine(ConverUrlToTexture(city2Friends[i].profilePicUrl, i, 1, i));

            }
        }
        else
        {
            for (int j = 0; j < maxFriendsToBeShownPerCity; j++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                int randomNum = GetMyrandomNum(city2Friends.Count, j, 3);
                StartCoroutine(ConverUrlToTexture(city2Friends[randomNum].profilePicUrl, j, 1, randomNum));

            }
        }

        if (city3Friends.Count <= maxFriendsToBeShownPerCity)
        {
            for (int i = 0; i < city3Friends.Count; i++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                StartCoroutine(ConverUrlToTexture(city3Friends[i].profilePicUrl, i, 2, i));

            }
        }
        else
        {
            for (int j = 0; j < maxFriendsToBeShownPerCity; j++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                int randomNum = GetMyrandomNum(city3Friends.Count, j, 3);
                StartCoroutine(ConverUrlToTexture(city3Friends[randomNum].profilePicUrl,j, 2, randomNum));
                
            }
        }
        if (city4Friends.Count <= maxFriendsToBeShownPerCity)
        {
            for (int i = 0; i < city4Friends.Count; i++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                StartCoroutine(ConverUrlToTexture(city4Friends[i].profilePicUrl,i,3,i));

            }
        }
        else
        {
            for (int j = 0; j < maxFriendsToBeShownPerCity; j++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                int randomNum = GetMyrandomNum(city4Friends.Count, j, 3);
                StartCoroutine(ConverUrlToTexture(city4Friends[randomNum].profilePicUrl, j, 3, randomNum));
            }
        }
        if (city5Friends.Count <= maxFriendsToBeShownPerCity)
        {
            for (int i = 0; i < city5Friends.Count; i++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                StartCoroutine(ConverUrlToTexture(city5Friends[i].profilePicUrl,i,4,i));
            }
        }
        else
        {
            for (int j = 0; j < maxFriendsToBeShownPerCity; j++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                int randomNum = GetMyrandomNum(city5Friends.Count, j, 3);
                StartCoroutine(ConverUrlToTexture(city5Friends[randomNum].profilePicUrl, j, 4, randomNum));
            }
        }
        if (city6Friends.Count <= maxFriendsToBeShownPerCity)
        {
            for (int i = 0; i < city6Friends.Count; i++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                StartCoroutine(ConverUrlToTexture(city6Friends[i].profilePicUrl,i,5,i));

            }
        }
        else
        {
            for (int j = 0; j < maxFriendsToBeShownPerCity; j++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                int randomNum = GetMyrandomNum(city6Friends.Count, j, 3);
                StartCoroutine(ConverUrlToTexture(city6Friends[randomNum].profilePicUrl, j, 5, randomNum));
            }
        }
        if (city7Friends.Count <= maxFriendsToBeShownPerCity)
        {
            for (int i = 0; i < city7Friends.Count; i++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                StartCoroutine(ConverUrlToTexture(city7Friends[i].profilePicUrl,i,6,i));
  
            }
        }
        else
        {
            for (int j = 0; j < maxFriendsToBeShownPerCity; j++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                int randomNum = GetMyrandomNum(city7Friends.Count, j, 3);
                StartCoroutine(ConverUrlToTexture(city7Friends[randomNum].profilePicUrl, j, 6, randomNum));
                
            }
        }
        if (city8Friends.Count <= maxFriendsToBeShownPerCity)
        {
            for (int i = 0; i < city8Friends.Count; i++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                StartCoroutine(ConverUrlToTexture(city8Friends[i].profilePicUrl,i,7,i));

            }
        }
        else
        {
            for (int j = 0; j < maxFriendsToBeShownPerCity; j++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                int randomNum = GetMyrandomNum(city8Friends.Count, j, 3);
                StartCoroutine(ConverUrlToTexture(city8Friends[randomNum].profilePicUrl, j, 7, randomNum));
                
            }
        }
        if (city9Friends.Count <= maxFriendsToBeShownPerCity)
        {
            for (int i = 0; i < city9Friends.Count; i++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                StartCoroutine(ConverUrlToTexture(city9Friends[i].profilePicUrl,i,8,i));

            }
        }
        else
        {
            for (int j = 0; j < maxFriendsToBeShownPerCity; j++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                int randomNum = GetMyrandomNum(city9Friends.Count, j, 3);
                StartCoroutine(ConverUrlToTexture(city9Friends[randomNum].profilePicUrl, j, 8, randomNum));
            }
        }
        if (city10Friends.Count <= maxFriendsToBeShownPerCity)
        {
            for (int i = 0; i < city10Friends.Count; i++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                StartCoroutine(ConverUrlToTexture(city10Friends[i].profilePicUrl, i, 9, i));
            }
        }
        else
        {
            for (int j = 0; j < maxFriendsToBeShownPerCity; j++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                int randomNum = GetMyrandomNum(city10Friends.Count, j, 3);
                StartCoroutine(ConverUrlToTexture(city10Friends[randomNum].profilePicUrl, j, 9, randomNum));
            }
        }
        if (city11Friends.Count <= maxFriendsToBeShownPerCity)
        {
            for (int i = 0; i < city11Friends.Count; i++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                StartCoroutine(ConverUrlToTexture(city11Friends[i].profilePicUrl,i, 10,i));

            }
        }
        else
        {
            for (int j = 0; j < maxFriendsToBeShownPerCity; j++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                int randomNum = GetMyrandomNum(city11Friends.Count, j, 3);
                StartCoroutine(ConverUrlToTexture(city11Friends[randomNum].profilePicUrl, j, 10,randomNum));
            }
        }
        if (city12Friends.Count <= maxFriendsToBeShownPerCity)
        {
            for (int i = 0; i < city12Friends.Count; i++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                StartCoroutine(ConverUrlToTexture(city12Friends[i].profilePicUrl, i, 11, i));

            }
        }
        else
        {
            for (int j = 0; j < maxFriendsToBeShownPerCity; j++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                int randomNum = GetMyrandomNum(city12Friends.Count, j, 3);
                StartCoroutine(ConverUrlToTexture(city12Friends[randomNum].profilePicUrl, j, 11,randomNum));
            }
        }
        if (city13Friends.Count <= maxFriendsToBeShownPerCity)
        {
            for (int i = 0; i < city13Friends.Count; i++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                StartCoroutine(ConverUrlToTexture(city13Friends[i].profilePicUrl, i, 12, i));
            }
        }
        else
        {
            for (int j = 0; j < maxFriendsToBeShownPerCity; j++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                int randomNum = GetMyrandomNum(city13Friends.Count, j, 3);
                StartCoroutine(ConverUrlToTexture(city13Friends[randomNum].profilePicUrl, j, 12,randomNum));
            }
        }
        if (city14Friends.Count <= maxFriendsToBeShownPerCity)
        {
            for (int i = 0; i < city14Friends.Count; i++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                StartCoroutine(ConverUrlToTexture(city14Friends[i].profilePicUrl, i, 13,i));

            }
        }
        else
        {
            for (int j = 0; j < maxFriendsToBeShownPerCity; j++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                int randomNum = GetMyrandomNum(city14Friends.Count, j, 3);
                StartCoroutine(ConverUrlToTexture(city14Friends[randomNum].profilePicUrl,j, 13,randomNum));
            }
        }
        if (city15Friends.Count <= maxFriendsToBeShownPerCity)
        {
            for (int i = 0; i < city15Friends.Count; i++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                StartCoroutine(ConverUrlToTexture(city15Friends[i].profilePicUrl, i, 14,i));

            }
        }
        else
        {
            for (int j = 0; j < maxFriendsToBeShownPerCity; j++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                int randomNum = GetMyrandomNum(city15Friends.Count, j, 3);
                StartCoroutine(ConverUrlToTexture(city15Friends[randomNum].profilePicUrl,j, 14,randomNum));
            }
        }
        if (city16Friends.Count <= maxFriendsToBeShownPerCity)
        {
            for (int i = 0; i < city16Friends.Count; i++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                StartCoroutine(ConverUrlToTexture(city16Friends[i].profilePicUrl,i, 15,i));

            }
        }
        else
        {
            for (int j = 0; j < maxFriendsToBeShownPerCity; j++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                int randomNum = GetMyrandomNum(city16Friends.Count, j, 3);
                StartCoroutine(ConverUrlToTexture(city16Friends[randomNum].profilePicUrl, j, 15,randomNum));
            }
        }
        if (city17Friends.Count <= maxFriendsToBeShownPerCity)
        {
            for (int i = 0; i < city17Friends.Count; i++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                StartCoroutine(ConverUrlToTexture(city17Friends[i].profilePicUrl, i, 16,i));
            }
        }
        else
        {
            for (int j = 0; j < maxFriendsToBeShownPerCity; j++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                int randomNum = GetMyrandomNum(city17Friends.Count, j, 3);
                StartCoroutine(ConverUrlToTexture(city17Friends[randomNum].profilePicUrl, j, 16,randomNum));
            }
        }
        if (city18Friends.Count <= maxFriendsToBeShownPerCity)
        {
            for (int i = 0; i < city18Friends.Count; i++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                StartCoroutine(ConverUrlToTexture(city18Friends[i].profilePicUrl, i, 17,i));

            }
        }
        else
        {
            for (int j = 0; j < maxFriendsToBeShownPerCity; j++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                int randomNum = GetMyrandomNum(city18Friends.Count, j, 3);
                StartCoroutine(ConverUrlToTexture(city18Friends[randomNum].profilePicUrl, j, 17,randomNum));
            }
        }
        if (city19Friends.Count <= maxFriendsToBeShownPerCity)
        {
            for (int i = 0; i < city19Friends.Count; i++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                StartCoroutine(ConverUrlToTexture(city19Friends[i].profilePicUrl, i, 18,i));
            }
        }
        else
        {
            for (int j = 0; j < maxFriendsToBeShownPerCity; j++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                int randomNum = GetMyrandomNum(city19Friends.Count, j, 3);
                StartCoroutine(ConverUrlToTexture(city19Friends[randomNum].profilePicUrl, j, 18,randomNum));
            }
        }
        if (city20Friends.Count <= maxFriendsToBeShownPerCity)
        {
            for (int i = 0; i < city20Friends.Count; i++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                StartCoroutine(ConverUrlToTexture(city20Friends[i].profilePicUrl, i, 19,i));

            }
        }
        else
        {
            for (int j = 0; j < maxFriendsToBeShownPerCity; j++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                int randomNum = GetMyrandomNum(city20Friends.Count, j, 3);
                StartCoroutine(ConverUrlToTexture(city20Friends[randomNum].profilePicUrl, j, 19,randomNum));
            }
        }
        if (city21Friends.Count <= maxFriendsToBeShownPerCity)
        {
            for (int i = 0; i < city21Friends.Count; i++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                StartCoroutine(ConverUrlToTexture(city21Friends[i].profilePicUrl, i, 20,i));
            }
        }
        else
        {
            for (int j = 0; j < maxFriendsToBeShownPerCity; j++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                int randomNum = GetMyrandomNum(city21Friends.Count, j, 3);
                StartCoroutine(ConverUrlToTexture(city21Friends[randomNum].profilePicUrl, j, 20,randomNum));
            }
        }
        if (city22Friends.Count <= maxFriendsToBeShownPerCity)
        {
            for (int i = 0; i < city22Friends.Count; i++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                StartCoroutine(ConverUrlToTexture(city22Friends[i].profilePicUrl, i, 21,i));

            }
        }
        else
        {
            for (int j = 0; j < maxFriendsToBeShownPerCity; j++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                int randomNum = GetMyrandomNum(city22Friends.Count, j, 3);
                StartCoroutine(ConverUrlToTexture(city22Friends[randomNum].profilePicUrl,j, 21,randomNum));
            }
        }
        if (city23Friends.Count <= maxFriendsToBeShownPerCity)
        {
            for (int i = 0; i < city23Friends.Count; i++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                StartCoroutine(ConverUrlToTexture(city23Friends[i].profilePicUrl,i, 22,i));

            }
        }
        else
        {
            for (int j = 0; j < maxFriendsToBeShownPerCity; j++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                int randomNum = GetMyrandomNum(city23Friends.Count, j, 3);
                StartCoroutine(ConverUrlToTexture(city23Friends[randomNum].profilePicUrl, j, 22,randomNum));
            }
        }
        if (city24Friends.Count <= maxFriendsToBeShownPerCity)
        {
            for (int i = 0; i < city24Friends.Count; i++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                StartCoroutine(ConverUrlToTexture(city24Friends[i].profilePicUrl, i, 23, i));
            }
        }
        else
        {
            for (int j = 0; j < maxFriendsToBeShownPerCity; j++)
            {
                CitySelectionState.instance.fbFriendUI.picParent.SetActive(true);
                int randomNum = GetMyrandomNum(city24Friends.Count, j, 3);
                StartCoroutine(ConverUrlToTexture(city24Friends[randomNum].profilePicUrl, j, 23,randomNum));
            }
        }
    }

    /// <summary>
    /// Draws an index below cityfriendcount that has not been used yet for the current city. It
    /// makes up to cityfriendcount draws and returns the last value drawn, which is also stored in
    /// the static randomnum.
    /// </summary>
    int GetMyrandomNum(int cityfriendcount, int index, int maxcityfrinds)
    {
        // With a count of 0 the loop does not run, and the previous randomnum is returned.
        for (int i = 0; i < cityfriendcount; i++)
        {
            randomnum = Random.Range(0, cityfriendcount);
            if (!cityfriend.Contains(randomnum))
            {
                cityfriend.Add(randomnum);
                break;
            }
        }

        // After the slot with index maxcityfrinds - 1 (the third slot when the maximum is 3) the
        // record is cleared, so the next city can reuse the same indices.
        if (index == (maxcityfrinds - 1))
        {
            cityfriend.Clear();
        }
        return randomnum;
    }
    /// <summary>
    /// Encodes the unlocked city as its ID plus 10, so the code always has two digits. Example:
    /// city 2 gives "12", and GetFriendScoreCallback subtracts 10 to decode it.
    /// </summary>
    void SetCityId()
    {
        currentCityId = (Global.LatestUnlockedCityID + 10).ToString();
    }
    /// <summary>
    /// Returns true only if the current token lists publish_actions. It reads
    /// AccessToken.CurrentAccessToken, so it must be called after a successful login.
    /// </summary>
    public bool CheckPermission()
    {

        foreach (string perm in AccessToken.CurrentAccessToken.Permissions)
        {
            if (perm == "publish_actions")
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Works out the zero padding used to build the score string: two digits for level reached and
    /// three each for stars and player level. Example: stars 7 needs "00" to become "007", and
    /// player level 45 needs "0" to become "045".
    /// </summary>
    void SetPrefixString()
    {
        int latest = Global.latestLevelUnlocked[Global.LatestUnlockedCityID];
        // Values with more digits than a case covers keep the prefix from the previous call.
        switch (latest.ToString().Length)
        {
            case 1:
                levelReachedPrefix = "0";
                break;
            case 2:
                levelReachedPrefix = string.Empty;
                break;
        }
        int starNum = CitySelectionState.instance.CalculateStarsAchieved(Global.LatestUnlockedCityID);
        switch (starNum.ToString().Length)
        {
            case 1:
                starsEarnedPrefix = "00";
                break;
            case 2:
                starsEarnedPrefix = "0";
                break;
            case 3:
                starsEarnedPrefix = string.Empty;
                break;
        }
        int level = PlayerExperience.PL;
        switch (level.ToString().Length)
        {
            case 1:
                playerLevelPrefix = "00";
                break;
            case 2:
                playerLevelPrefix = "0";
                break;
            case 3:
                playerLevelPrefix = string.Empty;
                break;
        }
    }

    /// <summary>
    /// Downloads one friend picture, then writes the friend's shortened name and the texture into
    /// one of the three slots of that city. randomIndex is the friend's index in the city list and
    /// index is the slot (0 to 2).
    /// </summary>
    public IEnumerator ConverUrlToTexture(string url, int index,int cityIndex,int randomIndex)
    {
        WWW www = new WWW(url);
        // Yielding the WWW object suspends the coroutine until the download finishes.
        yield return www;
        string name = string.Empty;
        // Each city owns three consecutive slots. Example: city index 4 uses slots 12, 13 and 14.
        int profilePicIndex = 3 * cityIndex;
        // cityIndex selects the list that randomIndex refers to, and it has to match the list used
        // in SetCityFriendsUI.
        switch (cityIndex)
        {
            case 0:
                {
                    name =  city1Friends[randomIndex].firstName + " " + city1Friends[randomIndex].lastName;
                    // Names longer than 11 characters are cut to 7 plus "...". Example: a
                    // 15-character name becomes 10 characters.
                    if (name.Length > 11)
                    {
                        name = name.Substring(0, 7) + "...";
                    }
                    break;
                }
            case 1:
                {
                    name = city2Friends[randomIndex].firstName + " " + city2Friends[randomIndex].lastName;
                    if (name.Length > 11)
                    {
                        name = name.Substring(0, 7) + "...";
                    }
                    break;
                }
            case 2:
                {
                    name = city3Friends[randomIndex].firstName + " " + city3Friends[randomIndex].lastName;
                    if (name.Length > 11)
                    {
                        name = name.Substring(0, 7) + "...";
                    }
                    break;
                }
            case 3:
                {
                    name = city4Friends[randomIndex].firstName + " " + city4Friends[randomIndex].lastName;
                    if (name.Length > 11)
                    {
                        name = name.Substring(0, 7) + "...";
                    }
                    break;
                }
            case 4:
                {
                    name = city5Friends[randomIndex].firstName + " " + city5Friends[randomIndex].lastName;
                    if (name.Length > 11)
                    {
                        name = name.Substring(0, 7) + "...";
                    }
                    break;
                }
            case 5:
                {
                    name = city6Friends[randomIndex].firstName + " " + city6Friends[randomIndex].lastName;
                    if (name.Length > 11)
                    {
                        name = name.Substring(0, 7) + "...";
                    }
                    break;
                }
            case 6:
                {
                    name = city7Friends[randomIndex].firstName + " " + city7Friends[randomIndex].lastName;
                    if (name.Length > 11)
                    {
                        name = name.Substring(0, 7) + "...";
                    }
                    break;
                }
            case 7:
                {
                    name = city8Friends[randomIndex].firstName + " " + city8Friends[randomIndex].lastName;
                    if (name.Length > 11)
                    {
                        name = name.Substring(0, 7) + "...";
                    }
                    break;
                }
            case 8:
                {
                    name = city9Friends[randomIndex].firstName + " " + city9Friends[randomIndex].lastName;
                    if (name.Length > 11)
                    {
                        name = name.Substring(0, 7) + "...";
                    }
                    break;
                }
            case 9:
                {
                    name = city10Friends[randomIndex].firstName + " " + city10Friends[randomIndex].lastName;
                    if (name.Length > 11)
                    {
                        name = name.Substring(0, 7) + "...";
                    }
                    break;
                }
            case 10:
                {
                    name = city11Friends[randomIndex].firstName + " " + city11Friends[randomIndex].lastName;
                    if (name.Length > 11)
                    {
                        name = name.Substring(0, 7) + "...";
                    }
                    break;
                }
            case 11:
                {
                    name = city12Friends[randomIndex].firstName + " " + city12Friends[randomIndex].lastName;
                    if (name.Length > 11)
                    {
                        name = name.Substring(0, 7) + "...";
                    }
                    break;
                }
            case 12:
                {
                    name = city13Friends[randomIndex].firstName + " " + city13Friends[randomIndex].lastName;
                    if (name.Length > 11)
                    {
                        name = name.Substring(0, 7) + "...";
                    }
                    break;
                }
            case 13:
                {
                    name = city14Friends[randomIndex].firstName + " " + city14Friends[randomIndex].lastName;
                    if (name.Length > 11)
                    {
                        name = name.Substring(0, 7) + "...";
                    }
                    break;
                }
            case 14:
                {
                    name = city15Friends[randomIndex].firstName + " " + city15Friends[randomIndex].lastName;
                    if (name.Length > 11)
                    {
                        name = name.Substring(0, 7) + "...";
                    }
                    break;
                }
            case 15:
                {
                    name = city16Friends[randomIndex].firstName + " " + city16Friends[randomIndex].lastName;
                    if (name.Length > 11)
                    {
                        name = name.Substring(0, 7) + "...";
                    }
                    break;
                }
            case 16:
                {
                    name = city17Friends[randomIndex].firstName + " " + city17Friends[randomIndex].lastName;
                    if (name.Length > 11)
                    {
                        name = name.Substring(0, 7) + "...";
                    }
                    break;
                }
            case 17:
                {
                    name = city18Friends[randomIndex].firstName + " " + city18Friends[randomIndex].lastName;
                    if (name.Length > 11)
                    {
                        name = name.Substring(0, 7) + "...";
                    }
                    break;
                }
            case 18:
                {
                    name = city19Friends[randomIndex].firstName + " " + city19Friends[randomIndex].lastName;
                    if (name.Length > 11)
                    {
                        name = name.Substring(0, 7) + "...";
                    }
                    break;
                }
            case 19:
                {
                    name = city20Friends[randomIndex].firstName + " " + city20Friends[randomIndex].lastName;
                    if (name.Length > 11)
                    {
                        name = name.Substring(0, 7) + "...";
                    }
                    break;
                }
            case 20:
                {
                    name = city21Friends[randomIndex].firstName + " " + city21Friends[randomIndex].lastName;
                    if (name.Length > 11)
                    {
                        name = name.Substring(0, 7) + "...";
                    }
                    break;
                }
            case 21:
                {
                    name = city22Friends[randomIndex].firstName + " " + city22Friends[randomIndex].lastName;
                    if (name.Length > 11)
                    {
                        name = name.Substring(0, 7) + "...";
                    }
                    break;
                }
            case 22:
                {
                    name = city23Friends[randomIndex].firstName + " " + city23Friends[randomIndex].lastName;
                    if (name.Length > 11)
                    {
                        name = name.Substring(0, 7) + "...";
                    }
                    break;
                }
            case 23:
                {
                    name = city24Friends[randomIndex].firstName + " " + city24Friends[randomIndex].lastName;
                    if (name.Length > 11)
                    {
                        name = name.Substring(0, 7) + "...";
                    }
                    break;
                }
        }

        // Slots are filled in reverse: index 2 goes to the city's first slot and index 0 to its
        // last. Example: city 4 and index 0 give slot 14.
        if (index == 2)
        {
            CitySelectionState.instance.fbFriendUI.name[profilePicIndex].text = name;
            CitySelectionState.instance.fbFriendUI.profilePics[profilePicIndex].transform.parent.gameObject.SetActive(true);
            CitySelectionState.instance.fbFriendUI.profilePics[profilePicIndex].gameObject.SetActive(true);
            CitySelectionState.instance.fbFriendUI.profilePics[profilePicIndex].texture = www.texture;
        }
        else if (index == 1)
        {
            // The slot's parent and the picture object are made visible before the texture is
            // assigned.
            CitySelectionState.instance.fbFriendUI.name[(profilePicIndex + 1)].text = name;
            CitySelectionState.instance.fbFriendUI.profilePics[(profilePicIndex + 1)].transform.parent.gameObject.SetActive(true);
            CitySelectionState.instance.fbFriendUI.profilePics[(profilePicIndex + 1)].gameObject.SetActive(true);
            CitySelectionState.instance.fbFriendUI.profilePics[(profilePicIndex + 1)].texture = www.texture;
        }
        else if (index == 0)
        {
            CitySelectionState.instance.fbFriendUI.name[(profilePicIndex + 2)].text = name;
            CitySelectionState.instance.fbFriendUI.profilePics[(profilePicIndex + 2)].transform.parent.gameObject.SetActive(true);
            CitySelectionState.instance.fbFriendUI.profilePics[(profilePicIndex + 2)].gameObject.SetActive(true);
            CitySelectionState.instance.fbFriendUI.profilePics[(profilePicIndex + 2)].texture = www.texture;
        }
    }
    int GetRandomNo(int min, int max)
    {
        int tempID = Random.Range(min, max);
        if (!textID.Contains(tempID))
        {
            textID.Add(tempID);
        }
        else
        {
            if (textID.Count == max)
            {
                textID.Clear();
            }
            GetRandomNo(0, max);
        }

        return tempID;
    }

    /// <summary>
    /// Wipes all local PlayerPrefs progress when a different Facebook account signs in, but first
    /// saves and then restores device-level data such as settings, ad timers, daily reward state,
    /// purchases, downloaded cities and analytics counters. It then resets gameplay counters,
    /// unlocks and achievements in memory. With shouldClearAppState the cached cloud app state is
    /// cleared too.
    /// </summary>
    public void ResetDataLocalyForMultipleFBAccount(bool shouldClearAppState)
    {
        // The permission state is captured in ServerDataHandler.isPermissionGranted before the
        // wipe, and NukePermissionGranter's flags are set from it again at the end.
        if (NukePermissionGranter.isGrantedWriteExternalStoragePermission || NukePermissionGranter.isNeverAskWriteExternalStoragePermission)
        {
            if (NukePermissionGranter.isGrantedGetAccountsPermission || NukePermissionGranter.isNeverAskGetAccountsPermission)
            {
                ServerDataHandler.isPermissionGranted = true;
            }
        }
        // Every value read from here until DeleteAll is a snapshot that is written back
        // afterwards. A value that is not copied here is lost in the wipe.
        bool isGoogleplayLoggedinOnceTemp = Global.isGoogleplayLoggedinOnce;
        bool setlanguageOnceTemp = Global.setlanguageOnce;
        MenuSystem.gameTimer = 0;
        // Arrays are copied element by element, so the restore does not depend on whether the
        // Global array is reloaded after the wipe.
        bool[] citiesDownloadedTemp = new bool[Global.citiesDownloaded.Length];
        for (int i = 0; i < citiesDownloadedTemp.Length; i++)
        {
            citiesDownloadedTemp[i] = Global.citiesDownloaded[i];
        }
        bool isFreshUserAwardedWithGemsTemp = Global.isFreshUserAwardedWithGems;
        bool IsFirstLaunchTemp = Global.IsFirstLaunch;
        bool isTimerStartedForCruseRoyalFreeSpin = AdManager.isTimerStartedForCruseRoyalFreeSpin;
        string startTimeForResetFreeSpinAdStr = AdManager.startTimeForResetFreeSpinAdStr;
        string startTimeForCappedTVAdStr = AdManager.startTimeForCappedTVAdStr;
        bool isTimerStartedForCappedTV = AdManager.isTimerStartedForCappedTV;
        bool isFirstSpinDoneThenResetForAdTemp = Global.isFirstSpinDoneThenResetForAd;
        bool engagementDay1 = Global.ow_engagement_1;
        bool engagementDay2 = Global.ow_engagement_2;
        bool engagementDay3 = Global.ow_engagement_3;
        string PreviousUserIDTemp = PreviousUserID;
        GoogleCloudSave.isSaveDataCalled = false;
        bool isSfxOn = Global.isSfxOn;
        bool isBGMusicOn = Global.isBGMusicOn;
        string PreviousLoginMode = PBManager.PreviousPBLoginMode;

        // Daily bonus timers are loaded first so that the copy below holds the stored values,
        // which are saved back after the wipe with SaveDailyBonus.
        Global.LoadDailyBonus();
        string[] dailyBonusTimerTemp = new string[Global.dailyBonusTimer.Length];
        for (int i = 0; i < dailyBonusTimerTemp.Length; i++)
        {
            dailyBonusTimerTemp[i] = Global.dailyBonusTimer[i];
        }
        int userCurrentDayInGame = DailyRewardSystem.userCurrentDayInGame;

        // DateInitialized is kept as raw PlayerPrefs text and written back directly after the
        // wipe.
        string tempDateInitialized =PlayerPrefs.GetString("DateInitialized");
        System.DateTime oldFirstTime = DailyRewardSystem.firstLaunchDate;
        bool isRewardClaimedTemp = DailyRewardSystem.isRewardClaimed;
        System.DateTime lastTimeUserArrivedTemp = DailyRewardSystem.lastTimeUserArrived;
        TypeOfPayer type = InAppPurchaseScript.typeOfPayer;
        int purchaseCount = Global.noOfPurchasesDone;

        
        System.DateTime timerStartedTime = CoinToGemConverter.ConverterTimerStaredTime;
        System.DateTime endTime = CoinToGemConverter.ConverterTimerEndTime;
        bool isCoolDownRunning = CoinToGemConverter.IsCoolDownPeriodOn;
        bool canClaim = CoinToGemConverter.CanClaimConvertedReward;


        // Get vars
        int partyBusLevelTemp = Global.partyBusLevel;
        int noOfPartyBusRewaredTemp = Global.noOfPartyBusRewared;
        int noOfPartyBusFundedTemp = Global.noOfPartyBusFunded;

        bool tempIsSpaceStreetAllLevelCompleted = Global.IsSpaceStreetAllLevelsCompleted;
        bool tempIsPartyBusInfoOnBoardingDone = Global.IsPartyBusInfoOnBoardingDone;

        int totalAdViewCountTemp = AdManager.TotalAdsViewedCount; 

        string FirstLaunchDateTemp = Global.FirstLaunchDate;
        int SessionCountTemp = Global.SessionCount;

        int challengeCountForAnalyticsTemp = Global.challengeCountForAnalytics;
        int totalOffersCompletedTemp = Global.totalOffersCompleted;
        int statPastaLevelTemp = Global.statPastaLevel;
        int totalPartiesStartedTemp = Global.totalPartiesStarted;
        // Only the reference to the purchase data object is held. It is assigned back to
        // pBGameData after the wipe.
        IapData iapDataTemp = PBManager.instance.pBGameData.iapData;

        int totalChallengesBoughtInTemp = Global.totalChallengesBoughtin;
        string LastPartyStartTimeTemp = Global.LastPartyStartTime;
        string lastPartyClaimTimeTemp = Global.lastPartyClaimTime;

        float totalUsdSpentOnIapTemp = Global.totalUsdSpentOnIap;

        bool IsAgreementPopUpShownTemp = Global.IsAgreementPopUpShown;
        bool IsDemoLevelCompletedTemp = Global.IsDemoLevelCompleted;
        bool isWelcomingOnBoardingDoneTemp = Global.isWelcomingOnBoardingDone;
        string oldLanguageSelectedTemp = Global.oldLanguageSelected;
        // This value is read straight from PlayerPrefs with a null default and written back under
        // the same key right after the wipe.
        string swrveUniqueDeviceIDTemp = PlayerPrefs.GetString("Swrve.deviceUniqueIdentifier", null);

        int uniqueIndexForRandomChallengeTemp = Global.UniqueIndexForRandomChallenge;
        // The challenge array is copied now, but it is written back only when shouldClearAppState
        // is false.
        int[] randomCunt = new int[Global.randomCitiesChallengeArray.Length];
        for (int i = 0; i < Global.randomCitiesChallengeArray.Length; i++)
        {
            randomCunt[i] = Global.randomCitiesChallengeArray[i];
        }

        //No Need to Delete these keys , this will not cause any corruption in the other files 
        //in playerprefs
        string starterPackDailySurfacingShownDateTemp = PersistentStarterPackSystem.StarterPackDailySurfacingShownDate;
        int persistentStarterPackCycleNumberTemp = PersistentStarterPackSystem.PersistentStarterPackCycleNumber;
        bool isPersistentStarterPackShownOnceTemp = PersistentStarterPackSystem.IsPersistentStarterPackShownOnce;
        bool isPersistentOfferAvailableTemp = PersistentStarterPackSystem.IsPersistentOfferAvailable;
        bool isPersistentStarterPackTimerStartedTemp = PersistentStarterPackSystem.IsPersistentStarterPackTimerStarted;
        bool isPersistentStarterPackTimerEndedTemp = PersistentStarterPackSystem.IsPersistentStarterPackTimerEnded;
        string persistentStarterPackStartTimeTemp = PersistentStarterPackSystem.PersistentStarterPackStartTime;
        string persistentStarterPackEndTimeTemp = PersistentStarterPackSystem.PersistentStarterPackEndTime;
        bool isPurchasedPersistentStarterPackTemp = PersistentStarterPackSystem.IsPurchasedPersistentStarterPack;
        string nextPersistentStarterOfferDateTemp = PersistentStarterPackSystem.NextPersistentStarterOfferDate;
        bool isStarterPackShownAfterSixthLevelTemp = PersistentStarterPackSystem.IsStarterPackShownAfterSixthLevel;

        // Removes every PlayerPrefs key, including the stored login IDs, the token and the reward
        // gates such as launchedOnce. Only the values copied above are put back.
        PlayerPrefs.DeleteAll();

        // The starter pack state is restored first, straight after the wipe.
        PersistentStarterPackSystem.StarterPackDailySurfacingShownDate = starterPackDailySurfacingShownDateTemp;
        PersistentStarterPackSystem.PersistentStarterPackCycleNumber = persistentStarterPackCycleNumberTemp;
        PersistentStarterPackSystem.IsPersistentStarterPackShownOnce= isPersistentStarterPackShownOnceTemp;
        PersistentStarterPackSystem.IsPersistentOfferAvailable= isPersistentOfferAvailableTemp;
        PersistentStarterPackSystem.IsPersistentStarterPackTimerStarted= isPersistentStarterPackTimerStartedTemp;
        PersistentStarterPackSystem.IsPersistentStarterPackTimerEnded= isPersistentStarterPackTimerEndedTemp;
        PersistentStarterPackSystem.PersistentStarterPackStartTime= persistentStarterPackStartTimeTemp;
        PersistentStarterPackSystem.PersistentStarterPackEndTime= persistentStarterPackEndTimeTemp;
        PersistentStarterPackSystem.IsPurchasedPersistentStarterPack= isPurchasedPersistentStarterPackTemp;
        PersistentStarterPackSystem.NextPersistentStarterOfferDate= nextPersistentStarterOfferDateTemp;
        PersistentStarterPackSystem.IsStarterPackShownAfterSixthLevel= isStarterPackShownAfterSixthLevelTemp;



        PlayerPrefs.SetString("Swrve.deviceUniqueIdentifier", swrveUniqueDeviceIDTemp);    // To set swrveUniqueDeviceIDTemp, so that User Id is same as earlier when playblazer fetches the userId
        // Daily quest data has its own clean-up, run only when that handler exists.
        if(DailyQuestServerHandler.Instance!=null)
        {
            DailyQuestServerHandler.Instance.DeleteDatasOnResetGame();
        }


        // A full reset (true, as both login branches pass) lets the random challenge order start
        // over. A partial reset keeps it and writes each element back to its PlayerPrefs key.
        if (!shouldClearAppState)
        {
            Global.UniqueIndexForRandomChallenge = uniqueIndexForRandomChallengeTemp;
            for (int i = 0; i < randomCunt.Length; i++)
            {
                // Each element is written back and read again, so the Global array matches what
                // was stored.
                PlayerPrefs.SetInt("randomCitiesChallengeArray" + i, randomCunt[i]);
                Global.randomCitiesChallengeArray[i] = PlayerPrefs.GetInt("randomCitiesChallengeArray" + i);
            }
        }


        Global.oldLanguageSelected = oldLanguageSelectedTemp;
        Global.isWelcomingOnBoardingDone = isWelcomingOnBoardingDoneTemp;
        Global.IsDemoLevelCompleted = IsDemoLevelCompletedTemp;
        Global.IsAgreementPopUpShown = IsAgreementPopUpShownTemp;


        AdManager.TotalAdsViewedCount = totalAdViewCountTemp;


        Global.FirstLaunchDate = FirstLaunchDateTemp;
        Global.SessionCount = SessionCountTemp;
        Global.challengeCountForAnalytics = challengeCountForAnalyticsTemp;
        Global.totalOffersCompleted = totalOffersCompletedTemp;
        Global.statPastaLevel = statPastaLevelTemp;
        Global.totalPartiesStarted = totalPartiesStartedTemp;
        PBManager.instance.pBGameData.iapData = iapDataTemp;
        Global.totalChallengesBoughtin = totalChallengesBoughtInTemp;
        Global.LastPartyStartTime = LastPartyStartTimeTemp;
        Global.lastPartyClaimTime = lastPartyClaimTimeTemp;
        Global.totalUsdSpentOnIap = totalUsdSpentOnIapTemp;

        // Set vars
        Global.IsPartyBusInfoOnBoardingDone = tempIsPartyBusInfoOnBoardingDone;
        Global.IsSpaceStreetAllLevelsCompleted = tempIsSpaceStreetAllLevelCompleted;
        Global.partyBusLevel = partyBusLevelTemp;
        Global.noOfPartyBusRewared = noOfPartyBusRewaredTemp;
        Global.noOfPartyBusFunded = noOfPartyBusFundedTemp;

        CoinToGemConverter.IsCoolDownPeriodOn = isCoolDownRunning;
        CoinToGemConverter.CanClaimConvertedReward = canClaim;
        CoinToGemConverter.ConverterTimerStaredTime = timerStartedTime;
        CoinToGemConverter.ConverterTimerEndTime = endTime;



        Global.noOfPurchasesDone = purchaseCount;
        InAppPurchaseScript.typeOfPayer = type;

        // firstLaunchDate is restored here but set to the current time again near the end of this
        // method.
        DailyRewardSystem.firstLaunchDate = oldFirstTime;

        PlayerPrefs.SetString("DateInitialized", tempDateInitialized);
        DailyRewardSystem.userCurrentDayInGame = userCurrentDayInGame;

        DailyRewardSystem.isRewardClaimed = isRewardClaimedTemp;

        DailyRewardSystem.lastTimeUserArrived = lastTimeUserArrivedTemp;

        // Each timer is put back in the Global array and saved individually by index.
        for (int i = 0; i < dailyBonusTimerTemp.Length; i++)
        {
            Global.dailyBonusTimer[i] = dailyBonusTimerTemp[i];
            Global.SaveDailyBonus(i);
        }
        UpgradeManager.ResetUpgradeLevel();
        UpgradeManager.ResetObject();
        MissionSystemManager.ResetMissions();
        PBManager.PreviousPBLoginMode = PreviousLoginMode;
        Global.isSfxOn = isSfxOn;
        Global.isBGMusicOn = isBGMusicOn;
        Global.ow_engagement_1 = engagementDay1;
        Global.ow_engagement_2 = engagementDay2;
        Global.ow_engagement_3 = engagementDay3;
        // Restoring PreviousUserID keeps the old account in place, and the login branch that
        // called this writes the new ID afterwards.
        PreviousUserID = PreviousUserIDTemp;
        Global.isFirstSpinDoneThenResetForAd = isFirstSpinDoneThenResetForAdTemp;
        AdManager.isTimerStartedForCruseRoyalFreeSpin = isTimerStartedForCruseRoyalFreeSpin;
        AdManager.startTimeForCappedTVAdStr = startTimeForCappedTVAdStr;
        AdManager.isTimerStartedForCappedTV = isTimerStartedForCappedTV;
        AdManager.startTimeForResetFreeSpinAdStr = startTimeForResetFreeSpinAdStr;
        Global.IsFirstLaunch = IsFirstLaunchTemp;
        Global.isFreshUserAwardedWithGems = isFreshUserAwardedWithGemsTemp;
        // Download flags are written back per city under "citiesDownloaded" plus the index, and
        // read again so Global matches storage.
        for (int i = 0; i < citiesDownloadedTemp.Length; i++)
        {
            PlayerPrefsX.SetBool("citiesDownloaded" + i, citiesDownloadedTemp[i]);
            Global.citiesDownloaded[i] = PlayerPrefsX.GetBool("citiesDownloaded" + i);
        }
        Game.SaveBundleVersionAfterReset();
        Global.setlanguageOnce = setlanguageOnceTemp;
        Global.isGoogleplayLoggedinOnce = isGoogleplayLoggedinOnceTemp;
        NewMissionManager.isMissionLoaded = false;
        CustomAchievementsManager.isAchievementsLoaded = false;
        Global.allLevelComplete = false;
        // Achievement progress is cleared in memory before loading, and isAchievementsLoaded was
        // set false above so the load runs again.
        for (int i = 0; i < CustomAchievementsManager.noOfAchievements; i++)
        {
            CustomAchievementsManager.customAchievements[i].isUnlocked = false;
            CustomAchievementsManager.customAchievements[i].isClaimed = false;
            CustomAchievementsManager.customAchievements[i].currentProgress = 0;
        }
        CustomAchievementsManager.LoadCustomAchievements();
        NotificationManager.firedChallengeNotification1 = false;
        NotificationManager.firedChallengeNotification2 = false;
        // The load flag for GooglePlayServices is set only when online, while the reset flag is
        // always set.
        if (MenuSystem.CheckInternetConnection())
        {
            GooglePlayServices.isLoadCalled = true;
        }
        GooglePlayServices.isResetDone = true;
        Global.isGamePlayState = false;
        // Clearing the friend baseline makes the next GetFriendsCallback record a new count for
        // the new account instead of paying a reward.
        initialFriendsCount = 0;
        PlayerExperience.PX = 0;
        PlayerExperience.PL = 1;
        // Player XP starts again at level 1 with the first level target from the upgrade data.
        PlayerExperience.lastTarget = UpgradeManager.playerXP.initialTarget;
        Global.noOfPastaServedInALevel = 0;
        Global.totalNoOfRedPastaServed = 0;
        Global.noOfCheeseCakeServedInALevel = 0;
        Global.noOfCustomerWhoPayedTipInALevel = 0;
        Global.isCustomerLost = false;
        Global.noOfCoffeeServedIn3Seconds = 0;
        Global.noOfCoffeeServedIn5Seconds = 0;
        Global.noOfCustomersLostInALevel = 0;
        Global.totalTipRecievedInALevel = 0;
        Global.totalNumberOfRedPastaSauceBurnt = 0;
        Global.discardDishesIntoDustbinInALevel = 0;

        Global.noOfLevelCompletedInADay = 0;

        Global.isDishBurned = false;
        UpgradeManager.extraTipAmount = 0;
        Global.noOfHappyCustomer = 0;

        Global.isEarningDifferenceFromTargetIs200 = false;

        Global.isEarnedFromStoreFreeSection = false;
        Global.noOfLevelsClearedWithoutLosingCustomerConsecutively = 0;
        Global.noOfLevelsClearedWithoutLosingCustomerTapas = 0;

        Global.NoOfCucumberFrescaServed = 0;
        Global.noOfCustomerServedWearingGlasses = 0;
        Global.noOfLevelsClearedWithoutLosingCustomerConsecutivelyBBQ = 0;

        Global.totalNoOfCoffeeServed = 0;

        Global.totalNoCustomersLost = 0;
        Global.totalNoOfDishesBurned = 0;
        Global.totalCoinsEarnedThroughoutTheGame = 0;
        Global.totalTipsEarned = 0;
        Global.noOfDaysPlayerPlayed = 0;
        Global.totalCoinsSpent = 0;
        Global.totalGemsSpent = 0;
        Global.totalNoOfTimesLevelFailed = 0;
        Global.totalCoinsCollectedFromDailyReward = 0;
        Global.totalGemsCollectedFromDailReward = 0;
        Global.totalNoOfDrinksServed = 0;
        Global.totalNoOfChickenWingsServed = 0;
        Global.totalNoOfCustomersServed = 0;
        Global.noOfLevelClearedWithoutBurningDishInARow = 0;
        Global.totalCoinsCollectedByCompletingTask = 0;

        Global.noOfAnyLevelClearedWithoutLosingCustomer = 0;
        // Challenge Specific
        Global.isdifferentPizzaOnTableTop = false;
        Global.noOfLemonIcedTeaServedIn7Seconds = 0;

        Global.upgradeCostForMission = 0;

        //italy
        Global.isPastasInAllPlates = false;
        Global.isMainDishMadeInKitchen = false;
        Global.isDishDumpInDustbinWhileEarningZero = false;
        Global.noOfPizzaServedIn5Seconds = 0;
        Global.noOfPizzaServedIn10Seconds = 0;

        //Chinese
        Global.noOfChickenWingsServedIn8Seconds = 0;

        //Japanese
        Global.TotalNoOfPeachIcedTeaServed = 0;

        //French
        Global.noOfChocolateTruffleServedInALevel = 0;
        Global.noOfChocolateTruffleOrderedInALevel = 0;
        Global.totalNoOfChocolateTruffleServed = 0;

        //Mexican
        Global.noOfQuesadillaServedIn4Seconds = 0;
        Global.noOfSmoothiesServedIn7Seconds = 0;
        Global.noOfQuesadillaServedIn10Seconds = 0;
        Global.noOfChimichangaServedIn6Seconds = 0;

        Global.isCollectMoneyOf4PeopleFromLeftToRight = false;
        Global.isDontLeaveAnyDishOrIngredienBehindAtEndOfLevel = false;
        Global.isDontLeaveAnyDishOrIngredienBehindAtEndOfLevelInCity4 = false;
        Global.isFillTheTabletopWithDifferentDishes = false;
        Global.isFillTheTabletopWithDifferentAsianDishes = false;

        Global.isCollectTipFromEveryCustomer = false;
        Global.isCollectTipFromEveryCustomerInMexican = false;
        Global.isCollectTipFromEveryCustomerInTapas = false;
        Global.isCollectTipFromEveryCustomerInSpaceStreet = false;
        Global.leaveBurntMealMoreThanAMinute = false;
        Global.noOfCustomersGaveTipInALevel = 0;
        Global.isCustomerWentSad = false;
        Global.noOfKidServedInALevel = 0;
        Global.isEveryBakeryAppUpgrdToLv1 = false;
        Global.noOfCakeServedIn5Seconds = 0;
        Global.noOfHotCholteServedIn5sec = 0;
        Global.TotalNoOfCoinsCollectedFromRTtoLT = 0;
        Global.TotalNoOfCakesServedIn8Sec = 0;

        Global.isdifferentCakeOnTableTop = false;
        Global.isdifferentCakeOnTableTop = false;
        Global.NoOfSandwichWithCheesServedInSandwichStreet = 0;
        Global.TotalNoOfSandWichServedIn3Sec = 0;
        
        //Tapas Sandwich Street
        Global.totalNoOfDrinksServed = 0;
        Global.noOfKidServedInALevel = 0;
        Global.TotalNoOfSandWichServedIn3Sec = 0;
        Global.isGrillEmptyFor5Sec = false;
        Global.is4CoinsPickedInASec = false;
        Global.isSandwichMadewithAllIngredients = false;
        Global.CookiesCount = 8;
        Global.noOfCookiesServed = 0;
        Global.NoOfMainDishesServedInSandwichStreet = 0;
        Global.NoOfSandwichWithCheesServedInSandwichStreet = 0;
        Global.noOfKidServedInSandwichStreetALevel = 0;
        Global.totalNoOfDrinksServedInSandwichStreet = 0;
        Global.isCustomerWentSad = false;
        
        //breakfast 
        Global.waffleKeepOnTableTimeInSec = 0;
        Global.noOfKidServedInALevel = 0;
        Global.totalNoOfWaffleServed = 0;
        Global.totalNoOfCakeBaked = 0;
        Global.RepetALevelRightAfterPlayingIt = 0;
        Global.noOfCakeServedWithCherry = 0;
        Global.noOfGreenTeaServedIn8Seconds = 0;
        Global.noOfTofuServedIn7Seconds = 0;
        Global.noOfPuddingServedIn2Seconds = 0;
        Global.customersComingOrederInAsianStreat = 0;
        Global.isCollectTipFromEveryCustomerInAsian = false;
        // Index 0 is not touched, so the first city stays in whatever state it had and every later
        // city is locked.
        for (int i = 1; i < Global.citiesUnlocked.Length; i++)
        {
            Global.citiesUnlocked[i] = false;
        }
        Global.isCollectTipFromEveryCustomerInBBQ= false;

        Global.noOfLevelsClearedWithoutLosingCustomerConsecutivelyBBQ = 0;
        Global.NoOfCucumberFrescaServed = 0;
        Global.noOfLevelsClearedWithoutLosingCustomerTapas = 0;

        //bbqTruck audit changes
        Global.NoOfBBQPorkChopServed = 0;
        Global.noOfBBQCornDogsServe3In6Seconds = 0;
        Global.noOfBBQPork_N_ZucchiniServedIn10Seconds = 0;
        Global.noOfBBQRootBeersServe3In6Seconds = 0;
        Global.noOfBBQMac_N_CheeseServe3In6Seconds = 0;

        //Breakfast
        Global.noOfBreakfastCustomerServeIn1Seconds = 0;
        Global.noOfBreakfast2EggsServeIn3Seconds = 0;
        Global.noOfBreakfast2PancakeServeIn7Seconds = 0;
        Global.noOfBreakfast2JuiceServeIn2Seconds = 0;
        Global.noOfBreakfast4SausageServeIn6Seconds = 0;
        Global.noOfBreakfastCoinsCollectFrom5CustomerIn5Seconds = 0;
        Global.noOfWomenServedInALevelBreakFast = 0;
        Global.isFillTheTabletopWithDifferentDishesInBreakfastCity = false;
        Global.isBreakfastEggPanEmptyFor6Sec = false;
        Global.sausageKeepOnTableTimeInSec = 0;
        Global.NoOfBreakfastPanCakeServed = 0;
        Global.NoOfBreakfastIngredientsServed = 0;

        //breakfast new addendm
        Global.BreakfastDanishPastryUnlock = 0;
        Global.PancakeUnlocked = 0;
        Global.BaconUnlocked = 0;
        Global.SausageUnlocked = 0;
        Global.BakedBeanUnlocked = 0;
        Global.NoOfCornPancakeServed = 0;

        Global.NoOfCustomersServedInBreakfast = 0;
        Global.isAutoCookerEnabledForBreakfast = false;
        Global.isAutoCookerPurchasedForBreakFast = false;
        Global.isAutoCookerUnlockedForBreakFast = false;
        Global.isAutoCookerPurchasedTimerEndBreakFast = false;

        Global.isLevelCompleteUsingOneTableTop = false;

        //IceCream Street
        Global.noOfWaffleStreetWaffleServe3In3Seconds = 0;
        Global.noOfRedVelvetHotChocolateServe3In3Seconds = 0;
        Global.noOfWaffleMade3In7Seconds = 0;
        Global.isAutoCookerEnabledForIceCream = false;
        Global.isAutoCookerPurchasedForIceCream = false;
        Global.isAutoCookerUnlockedForIceCream = false;
        Global.isAutoCookerPurchasedTimerEndIceCream = false;

        Global.noOfServe3BubbleTeasIn5Seconds = 0;
        Global.isMake3PortionsOfBobaPearlsWithoutReleasingYourFinger = false;
        CustSupport.isCityUnlockedUsingCustomerSupport = false;

        Global.NoOfCodServed = 0;
        Global.NoOfCrumpetServed = 0;
        Global.NoOfCherryTartServed = 0;
        for (int i = 1; i < Global.citiesUnlocked.Length; i++)
        {
            Global.citiesUnlocked[i] = false;
        }
        Global.noOfStartSteakServedIn4Seconds = 0;
        Global.noOfStartSteakServedIn10Seconds = 0;
        Global.noOfAstroBurritoServedIn6Seconds = 0;
        Global.noOfNeutronZingServedIn7Seconds = 0;

        Global.isDontLeaveAnyDishOrIngredienBehindAtEndOfLevelInSpaceStreet = false;
        Global.isCollectMoneyOf4PeopleFromLeftToRightSpaceStreet = false;

        // Star records per level are cleared. Unlock progress is reset below by setting each
        // city's latest level to 1.
        Global.levelAllStars.Clear();

        Global.ResetFlurryData();

        
        //For GoogleCloud Save
        Global.isSfxOn=true;
        Global.isBGMusicOn=true;
        PitchSystem.canShowStarterPack = false;
        PitchSystem.CanShowCityUnlockedPitch = false;
        PitchSystem.IsStarterPackTimerEnded=false;
        PitchSystem.IsStarterPackTimerStarted=false;
        PitchSystem.IsStarterPackShown=false;
        PauseMenuState.isGamePause = false;

        CitySelectionState.isChallengeTimerEnd = false;
        CitySelectionState.isChallengeOverPopUpShown = false;
        SeasonalEventManager.isSeasonalEventRunning = false;
        SeasonalEventManager.IsSeasonalEventClicked = 0;
        // Every city goes back to level 1 as its latest unlocked level.
        for (int i = 0; i < Global.latestLevelUnlocked.Length; i++)
        {
            Global.latestLevelUnlocked[i] = 1;
        }
        string currSystemLanguage = UnityEngine.Application.systemLanguage.ToString();

        // The language is taken from the restored oldLanguageSelected text. Text that matches no
        // case leaves SettingScript.languageSelected unchanged.
        switch (Global.oldLanguageSelected)
        {
            case "English":
                SettingScript.languageSelected = Languages.ENGLISH;
                break;
            case "Chinese":
                SettingScript.languageSelected = Languages.CHINESE;
                break;
            case "German":
                SettingScript.languageSelected = Languages.GERMAN;
                break;
            case "Spanish":
                SettingScript.languageSelected = Languages.SPANISH;
                break;
            case "French":
                SettingScript.languageSelected = Languages.FRENCH;
                break;
            case "Indonesian":
                SettingScript.languageSelected = Languages.INDONESIAN;
                break;
            case "Italian":
                SettingScript.languageSelected = Languages.ITALIAN;
                break;
            case "Japanese":
                SettingScript.languageSelected = Languages.JAPANESE;
                break;
            case "Korean":
                SettingScript.languageSelected = Languages.KOREAN;
                break;
            case "Portuguese":
                SettingScript.languageSelected = Languages.PORTUGUESE;
                break;
            case "Russian":
                SettingScript.languageSelected = Languages.RUSSIAN;
                break;
            case "Arabic":
            case "cibarA":
                SettingScript.languageSelected = Languages.ARABIC;
                break;

        }
        // Stores the current system language as the old one, so later language checks compare
        // against this device setting.
        Global.SystemOldlanguage = currSystemLanguage;
        Global.LoadCurrentLevelOfCities();
        PauseMenuState.isGamePause = false;

        // Only when both permissions counted as granted before the wipe are
        // NukePermissionGranter's flags marked granted again.
        if (ServerDataHandler.isPermissionGranted)
        {
            NukePermissionGranter.isGrantedWriteExternalStoragePermission = true;
            NukePermissionGranter.isGrantedGetAccountsPermission = true;
        }
        // FTUE flags are taken from ftue_temp_container entries 1 to 3, which are not cleared by
        // the wipe above.
        Global.IsFTUE028_WhiteSaucePastaFTUEDone = Global.ftue_temp_container[1];
        Global.IsFTUE029_L2_FTUETapOnPizzaBase_Done = Global.ftue_temp_container[2];
        Global.IsFTUE055_L2_FTUEPizzaServeToCustomer3_Done = Global.ftue_temp_container[3];
        DailyRewardSystem.firstLaunchDate = System.DateTime.Now;
        // Segment flags come back from their temp copies, so one-time analytics segments such as
        // the Facebook login one are not sent again.
        for (int i = 0; i < Global.seg_container.Length; i++)
        {
            Global.seg_container[i] = Global.seg_temp_container[i];
        }
        

        // Cleared so that the game data is initialized again for the new account.
        GameData.isAllGameDataInit = false;

        // Only a full reset clears the cached cloud app state and the purchase count. The purchase
        // count was restored above and is zeroed here again.
        if (shouldClearAppState)
        {
            if (PBManager.appStateSavedInCloud != null)
            {
                PBManager.appStateSavedInCloud.entries.Clear();
            }
            Global.noOfPurchasesDone = 0;
        }
    }
}

/*
 * Tracks the player's play sessions, fetches a server clock with remote settings, and answers
 * timing questions: when to send a notification, whether the weekly challenge is open, and whether
 * a purchase offer applies. Start loads two saved reference sessions from PlayerPrefs and stamps
 * the current session's start. SaveSessionData updates and stores those references, and
 * CalculateOptimalTime reads them back. GetServerTime waits for canGetTimeFromServer, downloads a
 * JSON object, copies its keys into static game state, calls CheckChallengeOver and may load party
 * bus config. After the first successful fetch, a one-second coroutine and Update advance
 * currentTimeFromServer, which CurrentTimeFromServer and IsOfferAvailable read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using MiniJSON;
using Playblazer;
using TopicsAndProperties;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;

/// <summary>
/// Only the first instance to run Awake becomes _instance and survives scene loads. Awake leaves
/// any later copies as ordinary components.
/// </summary>
public class SessionHandler : MonoBehaviour
{
    /// <summary>
    /// Start sets sessionStartTime from the local device clock. SaveSessionData fills
    /// sessionLength.
    /// </summary>
    public SessionData currentSession = new SessionData();
    /// <summary>
    /// Reference session used for weekday notification times. It is stored as JsonUtility JSON
    /// under the PlayerPrefs key "previousWeekDaySessionData".
    /// </summary>
    public SessionData previousWeekDaySessionData = new SessionData();
    /// <summary>
    /// Reference session used when the notification date falls on Saturday or Sunday. It is stored
    /// under "previousWeekEndSessionData".
    /// </summary>
    public SessionData previousWeekEndSessionData = new SessionData();
    /// <summary>
    /// Set by Awake, or lazily by the instance getter through a scene search.
    /// </summary>
    private static SessionHandler _instance;
    /// <summary>
    /// Becomes true on the first response whose "date" key parses. It guards against starting
    /// SetCurrentServerTime twice. Nothing in this class sets it back to false.
    /// </summary>
    public static bool isServerTimeFetched;
    public RandomGenerator randomGenerator;
    /// <summary>
    /// The party bus and offer paths call this without a null check, so it must be assigned before
    /// GetServerTime, CheckPartyBusConfigSheet or IsOfferAvailable runs.
    /// </summary>
    public ServerDataConfigHandler serverDataConfigHandler;
    public static bool isGDPREnabled;
    /// <summary>
    /// GetServerTime waits on this flag, and nothing in this class sets it.
    /// </summary>
    public static bool canGetTimeFromServer;
    /// <summary>
    /// True only while GetServerTime's online branch is running. Both the error path and the
    /// success path clear it once the request finishes.
    /// </summary>
    public static bool isRunning;
    /// <summary>
    /// Raw body of the last successful server response. GetServerTime parses it as JSON.
    /// </summary>
    private string serverResponse = string.Empty;
    /// <summary>
    /// Holds the target moment chosen by the last CalculateOptimalTime call.
    /// </summary>
    public DateTime optimalTime;
    /// <summary>
    /// serverDateUTC keeps the parsed "date" value as received, and serverDate is that value
    /// shifted by the local UTC offset. The two currentTimeFromServer fields start from these and
    /// then advance one second per tick.
    /// </summary>
    public DateTime serverDate, serverDateUTC,currentTimeFromServer,currentTimeFromServerUTC;
    private int tick;
    /// <summary>
    /// Unscaled time of the last tick Update made while timeScale was 0. It spaces those ticks one
    /// real second apart.
    /// </summary>
    private float unscaleTime;
    public static bool isMiniStoreEnabled = true;
    /// <summary>
    /// CheckChallengeOver sets this when the challenge window closes after the challenge timer
    /// started. This class never clears it.
    /// </summary>
    public static bool isChallengeExpired;
    /// <summary>
    /// Static, so Global.LoadChallengeCityDetails runs only on the first CheckChallengeOver call in
    /// the process.
    /// </summary>
    private static bool isChallengeDetailsLoaded;
    /// <summary>
    /// Set at the start of CheckPartyBusConfigSheet and not reset in this class.
    /// </summary>
    public static bool partyBusDataReadingStarted;
    
    /// <summary>
    /// Returns _instance, or searches the scene when Awake has not run yet. The result is still
    /// null when no SessionHandler exists.
    /// </summary>
    public static SessionHandler instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<SessionHandler>();
            }

            return _instance;
        }
    }

    /// <summary>
    /// The first instance claims the singleton and is kept across scene loads.
    /// </summary>
    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(this);
        }

        // Runs for every instance, duplicates included. It turns off all Debug logging for the
        // whole application.
        Debug.unityLogger.logEnabled = false;
    }

    /// <summary>
    /// Only the resume event (pause == false) records the last active date. CurrentTimeFromServer
    /// falls back to the device clock when there is no connection.
    /// </summary>
    private void OnApplicationPause(bool pause)
    {
        if (!pause)
        {
            PropertiesManager.GetInstance().SetLastActiveDate(CurrentTimeFromServer.ToString("MM/dd/yyyy HH:mm:ss"));
        }
    }

    /// <summary>
    /// PlayerPrefs.GetString returns an empty string for a missing key. In that case the fresh
    /// SessionData objects stay in place with an empty sessionStartTime, and CalculateOptimalTime
    /// then returns its fixed default.
    /// </summary>
    private void LoadPreviousSessionData()
    {
        string _previousWeekDaySessionData = PlayerPrefs.GetString("previousWeekDaySessionData");
        string _previousWeekEndSessionData = PlayerPrefs.GetString("previousWeekEndSessionData");
        if (!string.IsNullOrEmpty(_previousWeekDaySessionData))
        {
            previousWeekDaySessionData = JsonUtility.FromJson<SessionData>(_previousWeekDaySessionData);
        }

        if (!string.IsNullOrEmpty(_previousWeekEndSessionData))
        {
            previousWeekEndSessionData = JsonUtility.FromJson<SessionData>(_previousWeekEndSessionData);
        }
    }

    /// <summary>
    /// Computes the current session's length, seeds empty reference sessions with the current one,
    /// then decides whether each reference should be replaced and saves both. Any exception is
    /// swallowed. An exception before the two SetString calls leaves PlayerPrefs unchanged, though
    /// fields already reassigned keep their new values in memory.
    /// </summary>
    public void SaveSessionData()
    {
        try
        {
            // Covers a save that happens before Start has stamped the session. The length then
            // comes out close to zero.
            if (string.IsNullOrEmpty(currentSession.sessionStartTime))
            {
                currentSession.sessionStartTime = DateTime.Now.ToString();
            }

            // sessionLength is TimeSpan text. For example, 12.5 minutes of play gives
            // "00:12:30.5000000".
            currentSession.sessionLength =
                (DateTime.Now - Convert.ToDateTime(currentSession.sessionStartTime)).ToString();

            // On the first save both references become the current session. The differences
            // computed below are then zero, so no replacement rule fires on that save.
            if (string.IsNullOrEmpty(previousWeekDaySessionData.sessionStartTime))
            {
                previousWeekDaySessionData = currentSession;
            }

            if (string.IsNullOrEmpty(previousWeekEndSessionData.sessionStartTime))
            {
                previousWeekEndSessionData = currentSession;
            }

            TimeSpan timeDiffForStart =
                Convert.ToDateTime(currentSession.sessionStartTime) -
                Convert.ToDateTime(previousWeekDaySessionData.sessionStartTime);
            // Convert.ToDateTime reads a time-only string such as "00:12:30.5000000" as that time
            // of day on today's date. Subtracting two such values compares the two session
            // lengths.
            TimeSpan timeDiffForEnd =
                Convert.ToDateTime(currentSession.sessionLength) -
                Convert.ToDateTime(previousWeekDaySessionData.sessionLength);
            TimeSpan timeDiffForStartWeekEnd =
                Convert.ToDateTime(currentSession.sessionStartTime) -
                Convert.ToDateTime(previousWeekEndSessionData.sessionStartTime);
            TimeSpan timeDiffForEndWeekEnd =
                Convert.ToDateTime(currentSession.sessionLength) -
                Convert.ToDateTime(previousWeekEndSessionData.sessionLength);

            // The weekday reference is replaced when the current session started more than a day
            // after it, or when the current session is longer. Example: the reference started Mon
            // 10:00 and lasted 5 minutes. A session starting Tue 11:00 is 1.04 days later and
            // replaces it. So does a Monday session that runs past 5 minutes.
            if (timeDiffForStart.TotalDays > 1 || timeDiffForEnd.TotalSeconds > 0)
            {
                previousWeekDaySessionData = currentSession;
            }

            // If the weekend reference is more than 7 days old, it takes the weekday reference,
            // which may have just been updated above. Otherwise a longer current session replaces
            // it, but only when the save happens on a Saturday or Sunday by the local clock.
            if (timeDiffForStartWeekEnd.TotalDays > 7)
            {
                previousWeekEndSessionData = previousWeekDaySessionData;
            }
            else if (timeDiffForEndWeekEnd.TotalSeconds > 0)
            {
                if (DateTime.Now.DayOfWeek == DayOfWeek.Saturday || DateTime.Now.DayOfWeek == DayOfWeek.Sunday)
                {
                    previousWeekEndSessionData = currentSession;
                }
            }

            // Written under the same keys that LoadPreviousSessionData reads at the next Start.
            string previousSessionData = JsonUtility.ToJson(previousWeekDaySessionData);
            string previousWeekEndData = JsonUtility.ToJson(this.previousWeekEndSessionData);
            PlayerPrefs.SetString("previousWeekDaySessionData", previousSessionData);
            PlayerPrefs.SetString("previousWeekEndSessionData", previousWeekEndData);
        }
        catch (Exception e)
        {
        }
    }

    /// <summary>
    /// Returns the number of seconds from now until a reference session's time of day falls on
    /// dateToNotify. The weekend reference is used when that date is Saturday or Sunday, and the
    /// weekday reference otherwise. While either reference is empty it returns 8640000, which is
    /// 100 days in the seconds this method returns.
    /// </summary>
    public int CalculateOptimalTime(DateTime dateToNotify)
    {
        if (string.IsNullOrEmpty(previousWeekDaySessionData.sessionStartTime) ||
            string.IsNullOrEmpty(previousWeekEndSessionData.sessionStartTime))
        {
            return 8640000;
        }

        DateTime sessionStartTimePreviousWeekEnd;
        DateTime previousWeekDaySessionStartTime;
        // Both start times are parsed with the current culture, the same culture
        // DateTime.Now.ToString() used when they were stored.
        previousWeekDaySessionStartTime = Convert.ToDateTime(previousWeekDaySessionData.sessionStartTime);
        sessionStartTimePreviousWeekEnd = Convert.ToDateTime(previousWeekEndSessionData.sessionStartTime);
        // Finds the first standard pattern from GetDateTimeFormats that shows AM or PM. The same
        // index is then used on the weekday value's list, which relies on both lists following the
        // same pattern order.
        int indexOfFormat = -1;
        for (int index = 0; index < sessionStartTimePreviousWeekEnd.GetDateTimeFormats().Length; index++)
        {
            if (sessionStartTimePreviousWeekEnd.GetDateTimeFormats()[index].Contains("AM") ||
                sessionStartTimePreviousWeekEnd.GetDateTimeFormats()[index].Contains("PM"))
            {
                indexOfFormat = index;
                break;
            }
        }

        // The AM/PM marker is the last space-separated token, as in "Thursday, March 14, 2024 5:07 PM".
        string[] sessionPreviousWeekEndTimeSplit =
            sessionStartTimePreviousWeekEnd.GetDateTimeFormats()[indexOfFormat].Split(' ');
        string[] previousWeekDaySessionStartTimeSplit =
            previousWeekDaySessionStartTime.GetDateTimeFormats()[indexOfFormat].Split(' ');
        // Keeps the weekend session's time of day but moves it to dateToNotify. The AM/PM token is
        // added after a 24-hour TimeOfDay, so "13:00:00 PM" can appear in these strings; the final
        // times below are built from the date and the time of day directly.
        string sessionPreviousWeekEndTime = dateToNotify.ToString("MM/dd/yyyy") + " " +
                                            sessionStartTimePreviousWeekEnd.TimeOfDay + " " +
                                            sessionPreviousWeekEndTimeSplit[sessionPreviousWeekEndTimeSplit.Length - 1];
        string previousWeekDaySessionTime = dateToNotify.ToString("MM/dd/yyyy") + " " +
                                            previousWeekDaySessionStartTime.TimeOfDay + " " +
                                            previousWeekDaySessionStartTimeSplit[previousWeekDaySessionStartTimeSplit.Length - 1];
        // Keeps only the date part of dateToNotify and adds the reference's time of day. Example:
        // a weekend reference started Sat 18:30 and dateToNotify is Sunday 3 March 09:00, giving
        // Sunday 3 March 18:30.
        DateTime sessionPreviousWeekEndFinalTime = dateToNotify.Date + sessionStartTimePreviousWeekEnd.TimeOfDay;
        DateTime previousWeekDaySessionFinalTime = dateToNotify.Date + previousWeekDaySessionStartTime.TimeOfDay;
        // Both final times share dateToNotify's date, so this test picks the reference by the day
        // of the notification date, not by the day the reference was recorded.
        if (sessionPreviousWeekEndFinalTime.DayOfWeek == DayOfWeek.Saturday ||
            sessionPreviousWeekEndFinalTime.DayOfWeek == DayOfWeek.Sunday)
        {
            optimalTime = sessionPreviousWeekEndFinalTime;
        }
        else
        {
            optimalTime = previousWeekDaySessionFinalTime;
        }

        // Measured against the local device clock and truncated toward zero. Example: target 18:30
        // today at 17:00 now gives 5400. The result is negative when that time of day has already
        // passed on the chosen date.
        TimeSpan timeSpan = optimalTime - DateTime.Now;
        double totalSeconds = timeSpan.TotalSeconds;
        return (int)(totalSeconds);
    }

    // Start is called before the first frame update
    void Start()
    {
        // Loads the saved references before stamping the new start. The start is stored as local
        // time in the current culture's default format, which SaveSessionData and
        // CalculateOptimalTime parse back with Convert.ToDateTime.
        LoadPreviousSessionData();
        currentSession.sessionStartTime = DateTime.Now.ToString();
    }

    /// <summary>
    /// Treats the value as seconds since 1970-01-01 UTC and returns a Utc-kind DateTime. For
    /// example, 86400 gives 1970-01-02 00:00 UTC.
    /// </summary>
    public DateTime FromUnixTime(long unixTime)
    {
        var epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        return epoch.AddSeconds(unixTime);
    }


    /// <summary>
    /// Coroutine that fetches the server response and applies it. Failures and parse errors go to
    /// LoadDefaultDataWhenDownloadingFails. Offline runs use bundled party config and clear
    /// Global.ServerTime. Every path ends with the A/B-testing check.
    /// </summary>
    public IEnumerator GetServerTime()
    {
        // No timeout: the coroutine stays suspended until other code sets canGetTimeFromServer.
        yield return new WaitUntil(() => canGetTimeFromServer);
        // Both a live connection and the online-player flag are needed for the request. Otherwise
        // the else branch below handles the offline case.
        if (MenuSystem.CheckInternetConnection() && MenuSystem.isOnlinePlayer)
        {
            isRunning = true;
            string url = "https://clock-service.example/services/index.php";

            // The using block disposes the request after the coroutine resumes and the whole
            // response has been handled.
            using (UnityWebRequest _unityWebRequest = UnityWebRequest.Get(url))
            {
                // Wait for request to complete
                yield return _unityWebRequest.SendWebRequest();
                // On an HTTP or network error, no remote keys are applied and CheckChallengeOver
                // is not called on this path.
                if (_unityWebRequest.isHttpError || _unityWebRequest.isNetworkError)
                {
                    LoadDefaultDataWhenDownloadingFails();
                    isRunning = false;
                }
                else
                {
                    serverResponse = _unityWebRequest.downloadHandler.text;
                    try
                    {
                        // If the body is not a JSON object, the cast gives null and the first
                        // ContainsKey call throws. The catch below then treats it like a failed
                        // download. An exception partway through keeps the keys already applied
                        // and skips the rest.
                        Dictionary<string, object> dict =
                            Json.Deserialize(serverResponse) as Dictionary<string, object>;
                        if (dict.ContainsKey("date") && dict["date"] != null)
                        {
                            // The "date" string is parsed with the current culture and taken to be
                            // UTC.
                            DateTime serverDateLocal = Convert.ToDateTime(dict["date"].ToString());

                            serverDateUTC = serverDateLocal;

                            currentTimeFromServerUTC = serverDateUTC;
                            TimeZone curTimeZone = TimeZone.CurrentTimeZone;

                            // Adds the device's UTC offset to get local wall-clock time. For
                            // example, 10:00 with a +05:30 offset becomes 15:30.
                            serverDateLocal += curTimeZone.GetUtcOffset(serverDateLocal);

                            // Stored in the invariant "MM/dd/yyyy HH:mm:ss" format because
                            // CheckChallengeOver parses it back with the invariant culture.
                            Global.ServerTime = serverDateLocal.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
                    
                            // The free-spin and quest times are seeded only while empty, so later
                            // fetches do not overwrite them here. The free-spin value uses the
                            // current culture's default format, unlike the quest value.
                            if (string.IsNullOrEmpty(Global.serverTimeForFreeSpin))
                            {
                                Global.serverTimeForFreeSpin = serverDateLocal.ToString();
                            }

                            if (string.IsNullOrEmpty(Global.serverTimeForQuest))
                            {
                                Global.serverTimeForQuest = serverDateLocal.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
                            }

                            AchievementsState.currentServerDateTimeForQuest = serverDateLocal;

                            serverDate = serverDateLocal;
                            currentTimeFromServer = serverDate;
                            // Runs only on the first successful fetch. Stopping by name before
                            // starting keeps a single ticking coroutine. Later fetches reset
                            // currentTimeFromServer, and the running coroutine carries on from the
                            // new value.
                            if (!isServerTimeFetched)
                            {
                                isServerTimeFetched = true;
                                StopCoroutine(nameof(SetCurrentServerTime));
                                StartCoroutine(nameof(SetCurrentServerTime));
                                
                                if (PersistentStarterPackSystem.instance != null)
                                {
                                    // Runs the starter pack trigger check once, right after the
                                    // first server time is available.
                                    PersistentStarterPackSystem.instance.CheckPersistentOfferTrigger();
                                }
                            }
                        }

                        if (dict.ContainsKey("android_isGameUpdateAvailable") &&
                            dict["android_isGameUpdateAvailable"] != null)
                        {
                            Global.isUpdateAvailableForAndroid = Convert.ToBoolean(dict["android_isGameUpdateAvailable"]
                                .ToString());
                        }

                        // The update popup shows only when the server's version code is higher
                        // than the app's. Otherwise the flag is cleared, which also lets the
                        // Splash party bus loading further down proceed.
                        if (Global.isUpdateAvailableForAndroid && dict.ContainsKey("currentBuildVersionCode_android") &&
                            dict["currentBuildVersionCode_android"] != null)
                        {
                            int versionCode = int.Parse(dict["currentBuildVersionCode_android"].ToString());
                            if (ServerDataHandler.instance.applicationCurrentVersionCode < versionCode)
                            {
                                ServerDataHandler.instance.ShowUpdatePopUp();
                            }
                            else
                            {
                                Global.isUpdateAvailableForAndroid = false;
                            }
                        }

                        // Stores the live version string of the server IAP control file for
                        // ServerIAPHandler.
                        if (dict.ContainsKey("serverIAPControlVersion_2") &&
                            dict["serverIAPControlVersion_2"] != null)
                        {
                            ServerIAPHandler.serverControlFileLiveVersion =
                                dict["serverIAPControlVersion_2"].ToString();
                        }

                        // Stores the daily quest version string for DailyQuestServerHandler.
                        if (dict.ContainsKey("DailyQuestVersion_v3") &&
                            dict["DailyQuestVersion_v3"] != null)
                        {
                            DailyQuestServerHandler.str_DailyQuestServerVersionNumber =
                                dict["DailyQuestVersion_v3"].ToString();
                        }

                        if (dict.ContainsKey("LevelFailedBooster_Available") && dict["LevelFailedBooster_Available"] != null)
                        {
                            Global.isBoosterEnabledFromServer = Convert.ToBoolean(dict["LevelFailedBooster_Available"].ToString());
                        }

                        // Runs before the new "challenge_trigger_date" is applied. It checks the
                        // previously stored trigger time against the Global.ServerTime just set.
                        CheckChallengeOver();
                        

                        // The trigger is compared in invariant format. Only when it changes is the
                        // offline-expiry flag reset, the trigger's day, month and year stored, and
                        // the start time fixed to "2:0:0 PM" and saved.
                        if (dict.ContainsKey("challenge_trigger_date") && dict["challenge_trigger_date"] != null)
                        {
                            DateTime triggerTime = Convert.ToDateTime(dict["challenge_trigger_date"].ToString());
                            TimeZone curTimeZone = TimeZone.CurrentTimeZone;

                            if (!Global.ChallengeTriggerTime.Equals(triggerTime.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture)))
                            {
                                IsChallengeExpiredWithoutInternet = false;
                                Global.ChallengeTriggerTime = triggerTime.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
                                Global.challangeStartDate = triggerTime.Day;
                                Global.challangeStartMonth = triggerTime.Month;
                                Global.challangeStartYear = triggerTime.Year;
                                Global.challangeStartTime = ((2) + ":" + 0 + ":" + 0 + " PM").ToString();
                                Global.SaveTime();
                                Global.SaveYear();
                                Global.SaveMonth();
                                Global.SaveDate();
                            }

                            // The end is four days after the trigger, the same length as the
                            // window in CheckChallengeOver. Example: trigger 03/04/2024 14:00:00
                            // gives an end of 03/08/2024 14:00. A changed end clears the weekly
                            // completion flag.
                            DateTime challangeEndTime = Convert.ToDateTime(Global.ChallengeTriggerTime, CultureInfo.InvariantCulture)
                                .AddDays(4);
                            if (!Global.ChallengeEndTime.Equals(challangeEndTime.ToString()))
                            {
                                Global.ChallengeEndTime = challangeEndTime.ToString();
                                if (CitySelectionState.IsChallengeForCurrentWeekCompleted)
                                {
                                    CitySelectionState.IsChallengeForCurrentWeekCompleted = false;
                                }
                            }
                        }

                        // Unlike most keys here, these values go to Convert.ToBoolean without
                        // ToString(), so a JSON boolean or a "true"/"false" string both convert.
                        if (dict.ContainsKey("android_rate") && dict["android_rate"] != null)
                        {
                            Global.isRateEnabledFromServer = Convert.ToBoolean(dict["android_rate"]);
                        }

                        if (dict.ContainsKey("android_offer") && dict["android_offer"] != null)
                        {
                            Global.isOfferEnableFromServer = Convert.ToBoolean(dict["android_offer"]);
                        }

                        if (dict.ContainsKey("android_offerweek") && dict["android_offerweek"] != null)
                        {
                            Global.offerWeekOnServer = dict["android_offerweek"].ToString();
                        }
                        
                        if (dict.ContainsKey("android_starterpack") && dict["android_starterpack"] != null)
                        {
                            Global.isStarterPackSwitchOn = Convert.ToBoolean(dict["android_starterpack"]);
                        }

                        if (dict.ContainsKey("android_ad_enabled") && dict["android_ad_enabled"] != null)
                        {
                            Global.isAdEnabledFromServer = Convert.ToBoolean(dict["android_ad_enabled"]);
                        }

                        if (dict.ContainsKey("android_offerwall_enabled") && dict["android_offerwall_enabled"] != null)
                        {
                            Global.isOfferWallEnabledFromServer = Convert.ToBoolean(dict["android_offerwall_enabled"]);
                        }

                        if (dict.ContainsKey("android_reward_gems_for_fresh_user") &&
                            dict["android_reward_gems_for_fresh_user"] != null)
                        {
                            Global.isFreshUserRewardSwitchOn =
                                Convert.ToBoolean(dict["android_reward_gems_for_fresh_user"]);
                        }

                        if (dict.ContainsKey("android_isDiscountAvailableForCity") &&
                            dict["android_isDiscountAvailableForCity"] != null)
                        {
                            Global.isDiscountAvailableForCity =
                                Convert.ToBoolean(dict["android_isDiscountAvailableForCity"]
                                    .ToString());
                        }

                        if (dict.ContainsKey("android_iapOperationTimeOut"))
                        {
                            InAppPurchaseScript.operationTimeOutValue =
                                int.Parse(dict["android_iapOperationTimeOut"].ToString());
                        }

                        // Once skipMaintenance is true, this check is skipped, so the server can
                        // turn it on here but not off.
                        if (!Global.skipMaintenance && dict.ContainsKey("android_skipMaintenance") &&
                            dict["android_skipMaintenance"] != null)
                        {
                            Global.skipMaintenance =
                                Convert.ToBoolean(dict["android_skipMaintenance"].ToString());
                        }

                        if (dict.ContainsKey("android_isMaintenanceEnabledOnServer") &&
                            dict["android_isMaintenanceEnabledOnServer"] != null)
                        {
                            Global.isMaintenanceEnabledOnServer = Convert.ToBoolean(
                                dict["android_isMaintenanceEnabledOnServer"].ToString());
                        }

                        if (dict.ContainsKey("isChineseNewYearEnabledOnServer_android") &&
                            dict["isChineseNewYearEnabledOnServer_android"] != null)
                        {
                            Global.isChineseOfferEnabledOnServer =
                                Convert.ToBoolean(dict["isChineseNewYearEnabledOnServer_android"].ToString());
                        }

                        if (dict.ContainsKey("isThanksGivingEnabledOnServer_android") &&
                            dict["isThanksGivingEnabledOnServer_android"] != null)
                        {
                            Global.isThanksGivingEnabledOnServer =
                                Convert.ToBoolean(dict["isThanksGivingEnabledOnServer_android"].ToString());
                        }

                        if (dict.ContainsKey("isCyberMondayEnabledOnServer_android") &&
                            dict["isCyberMondayEnabledOnServer_android"] != null)
                        {
                            Global.isCyberMondayEnabledOnServer =
                                Convert.ToBoolean(dict["isCyberMondayEnabledOnServer_android"].ToString());
                        }


                        if (dict.ContainsKey("isChristmasOfferAvailable_android") &&
                            dict["isChristmasOfferAvailable_android"] != null)
                        {
                            Global.isChristmasOfferEnabledOnServer =
                                Convert.ToBoolean(dict["isChristmasOfferAvailable_android"].ToString());
                        }


                        if (dict.ContainsKey("isCapTVEnabled_android") &&
                            dict["isCapTVEnabled_android"] != null)
                        {
                            Global.isCapTVEnabled =
                                Convert.ToBoolean(dict["isCapTVEnabled_android"].ToString());
                        }
                        

                        if (dict.ContainsKey("rewardAmountForCapTV_android") && dict["rewardAmountForCapTV_android"] != null)
                        {
                            Global.rewardAmountForCapTV = int.Parse(dict["rewardAmountForCapTV_android"].ToString());
                        }

                        if (dict.ContainsKey("android_OfferStartDate") && dict["android_OfferStartDate"] != null)
                        {
                            ChineseNewYearEvent.startDateChineseEvent =
                                dict["android_OfferStartDate"].ToString();
                        }

                        if (dict.ContainsKey("android_OfferEndDate") && dict["android_OfferEndDate"] != null)
                        {
                            ChineseNewYearEvent.endDateChineseEvent =
                                dict["android_OfferEndDate"].ToString();
                        }

                        if (dict.ContainsKey("android_dataLossRewardEnableOnServer") &&
                            dict["android_dataLossRewardEnableOnServer"] != null)
                        {
                            Global.dataLossRewardEnableOnServer =
                                Convert.ToBoolean(dict["android_dataLossRewardEnableOnServer"].ToString());
                        }

                        if (dict.ContainsKey("android_dataLossReward") && dict["android_dataLossReward"] != null)
                        {
                            Global.gemValueForDataLossReward = int.Parse(dict["android_dataLossReward"].ToString());
                        }

                        RandomGenerator.RandomRangeGenerate();

                        // Only players whose quest flag is still on are affected. The bucket
                        // decides which key applies. The server can switch quests off for a
                        // player, but this code never switches them back on.
                        if (Global.shouldActivateQuestForPlayer)
                        {
                            if (Global.isLowPayoutQuestBucket)
                            {
                                if (dict.ContainsKey("android_isQuestAvailableBucketA") &&
                                    dict["android_isQuestAvailableBucketA"] != null)
                                {
                                    Global.shouldActivateQuestForPlayer =
                                        Convert.ToBoolean(dict["android_isQuestAvailableBucketA"].ToString());
                                }
                            }
                            else
                            {
                                if (dict.ContainsKey("android_isQuestAvailableBucketB") &&
                                    dict["android_isQuestAvailableBucketB"] != null)
                                {
                                    Global.shouldActivateQuestForPlayer =
                                        Convert.ToBoolean(dict["android_isQuestAvailableBucketB"].ToString());
                                }
                            }
                        }

                        // A multiplier of 0 means challenge economy values are not loaded yet.
                        // Setting it to -1 first makes this block run once per process, even when
                        // the keys are missing or a parse throws partway.
                        if (Global.carnivalChallengeRewardMultipierInPercent == 0f)
                        {
                            Global.carnivalChallengeRewardMultipierInPercent = -1f;

                            if (dict.ContainsKey("challengeCityID"))
                            {
                                Global.cityIDForEnableChallengeOnServer =
                                    int.Parse(dict["challengeCityID"].ToString());
                            }

                            // Every slot of each cost and reward array receives the same single
                            // server value.
                            for (int i = 0; i < Global.challengeCoinCost.Length; i++)
                            {
                                if (dict.ContainsKey("challengeCoinCost"))
                                {
                                    Global.challengeCoinCost[i] = int.Parse(dict["challengeCoinCost"].ToString());
                                }

                                if (dict.ContainsKey("challengeGemCost"))
                                {
                                    Global.challengeGemCost[i] = int.Parse(dict["challengeGemCost"].ToString());
                                }

                                if (dict.ContainsKey("challengeCoinReward"))
                                {
                                    Global.challengeCoinRewarded[i] =
                                        int.Parse(dict["challengeCoinReward"].ToString());
                                }

                                if (dict.ContainsKey("challengeGemReward"))
                                {
                                    Global.challengeGemRewarded[i] = int.Parse(dict["challengeGemReward"].ToString());
                                }
                            }

                            // A percentage becomes a multiplier: for example, 25 gives 1.25.
                            // Without the key, the multiplier stays at -1.
                            if (dict.ContainsKey("challengeRewardPercentage"))
                            {
                                Global.carnivalChallengeRewardMultipierInPercent =
                                    1 + (int.Parse(dict["challengeRewardPercentage"].ToString()) / 100.0f);
                            }
                        }


                        // Runs only in the Splash scene, with no update pending and while the
                        // server party bus version is still "-1". It records the server version,
                        // then loads the cached sheet or the bundled one. Downloading a newer
                        // sheet is left to CheckPartyBusConfigSheet.
                        if (SceneManager.GetActiveScene().name.Equals("Splash") && !Global.isUpdateAvailableForAndroid &&
                            Global.currentPartyBusConfigVersionOnServer.Equals("-1"))
                        {
                            if (dict.ContainsKey("currentPartyBusConfigVersion_Android") &&
                                dict["currentPartyBusConfigVersion_Android"] != null)
                            {
                                Global.currentPartyBusConfigVersionOnServer =
                                    dict["currentPartyBusConfigVersion_Android"].ToString();
                            }


                            string filePath = Application.persistentDataPath + "/PartyBus_Sheet.txt";
                            if (File.Exists(filePath))
                            {
                                string originalString = string.Empty;

                                // The cached sheet is encrypted with the same class and key that
                                // CheckPartyBusConfigSheet uses when writing it.
                                RijndaleEnc crypt = new RijndaleEnc();
                                byte[] rbsb = File.ReadAllBytes(filePath);
                                originalString = crypt.Decrypt(rbsb, ConfigResponse.JsonEncryptionKey);
                                serverDataConfigHandler.SetPartyBusData(originalString);
                            }
                            else
                            {
                                serverDataConfigHandler.ReadPartyConfigFromResources();
                            }
                        }

                        // timeScale is restored before Invoke because Invoke delays count scaled
                        // time, and a scale of 0 would hold the call indefinitely.
                        if (Global.m_bIsRefreshFromSettings)
                        {
                            Time.timeScale = 1;
                            Global.m_bIsRefreshFromSettings = false;
                            Invoke(nameof(SetFBUIWithDelay), 5.0f);
                        }

                        if (dict.ContainsKey("persistent_starter_pack_gap_day") &&
                            dict["persistent_starter_pack_gap_day"] != null)
                        {
                            Global.persistentStarterPackGapDay =
                                int.Parse(dict["persistent_starter_pack_gap_day"].ToString());
                        }
                    }
                    catch (Exception e)
                    {
                        LoadDefaultDataWhenDownloadingFails();
                    }

                    // Reached after both a full parse and a caught parse exception.
                    isRunning = false;
                }
            }
        }
        else
        {
            // Offline defaults. CheckChallengeOver runs before ServerTime is cleared, so it sees
            // whatever value an earlier fetch left.
            isRunning = false;
            CheckChallengeOver();
            Global.ServerTime = string.Empty;
            serverDataConfigHandler.ReadPartyConfigFromResources();
            if (Global.m_bIsRefreshFromSettings)
            {
                Time.timeScale = 1;
                Global.m_bIsRefreshFromSettings = false;
                Invoke(nameof(SetFBUIWithDelay), 5.0f);
            }
        }

        // Runs at the end of every path, failures included, whenever the manager instance exists.
        if (SwrveManager.GetInstance())
        {
            SwrveManager.GetInstance().CheckAnyABTestingEnabled();
        }
        
    }

    /// <summary>
    /// Clears ServerTime so CheckChallengeOver falls back to the device clock, loads the bundled
    /// party config, and resumes the settings refresh flow. It also creates a ServerIAPHandler
    /// object when none exists and no update is pending.
    /// </summary>
    private void LoadDefaultDataWhenDownloadingFails()
    {
        Global.ServerTime = string.Empty;
        serverDataConfigHandler.ReadPartyConfigFromResources();

        if (ServerIAPHandler.Instance == null && !Global.isUpdateAvailableForAndroid)
        {
            // The new object is created in the active scene and named so it can be found by name.
            GameObject gameObject = new GameObject();
            gameObject.AddComponent<ServerIAPHandler>();
            gameObject.name = "ServerIAPHandler";
        }


        if (Global.m_bIsRefreshFromSettings)
        {
            Time.timeScale = 1;
            Global.m_bIsRefreshFromSettings = false;
            Invoke(nameof(SetFBUIWithDelay), 5.0f);
        }
    }

    /// <summary>
    /// Called by name through Invoke five seconds after a settings refresh. It clears
    /// PBManager.FetchAppData before asking ServerDataHandler to rebuild its UI.
    /// </summary>
    private void SetFBUIWithDelay()
    {
        PBManager.FetchAppData = false;
        ServerDataHandler.instance.SetFBUI();
    }

    /// <summary>
    /// Advances both server clocks once per scaled second. WaitForSeconds stalls while timeScale is
    /// 0, and Update covers that case.
    /// </summary>
    IEnumerator SetCurrentServerTime()
    {
        while (true)
        {
            currentTimeFromServer = currentTimeFromServer.AddSeconds(1);
            currentTimeFromServerUTC = currentTimeFromServerUTC.AddSeconds(1);
            yield return new WaitForSeconds(1);
        }
    }

    private void Update()
    {
        // Ticks only while the game is fully paused, using unscaled time. Example: the last tick
        // was at 95 s and a paused frame arrives at 100.2 s, so it ticks and the next tick comes
        // at 101.2 s or later.
        if (Time.timeScale == 0 && unscaleTime + 1 <= Time.unscaledTime)
        {
            unscaleTime = Time.unscaledTime;
            currentTimeFromServer = currentTimeFromServer.AddSeconds(1);
            currentTimeFromServerUTC = currentTimeFromServerUTC.AddSeconds(1);
        }
    }

    /// <summary>
    /// Walks city indices from 0 through totalCitiesImplemented inclusive, so citiesUnlocked needs
    /// more than that many entries. It saves each unlocked city, then waits until
    /// PBManager.saveDataCalled is false, so only one upload runs at a time.
    /// </summary>
    public IEnumerator SaveCityDataFromCS()
    {
        for (int index = 0; index <= Global.totalCitiesImplemented; ++index)
        {
            if (Global.citiesUnlocked[index])
            {
                GoogleCloudSave.instance.SaveCityDataOnCloud(index);
            }

            yield return new WaitUntil(() => !PBManager.saveDataCalled);
        }
    }

    /// <summary>
    /// Persisted through PlayerPrefsX under a differently named key, defaulting to false. The
    /// device-clock branch of CheckChallengeOver sets it, and a new trigger date in GetServerTime
    /// clears it.
    /// </summary>
    public static bool IsChallengeExpiredWithoutInternet
    {
        get { return PlayerPrefsX.GetBool("IsChallengeExpiredPopUpShown", false); }
        set { PlayerPrefsX.SetBool("IsChallengeExpiredPopUpShown", value); }
    }

    /// <summary>
    /// Locks every city except the configured challenge city, then opens or closes that city by the
    /// four-day window from the stored trigger. It uses server time when Global.ServerTime is set
    /// and the device clock otherwise. The details are saved on every call.
    /// </summary>
    public void CheckChallengeOver()
    {
        
        if (!isChallengeDetailsLoaded)
        {
            Global.LoadChallengeCityDetails();
            isChallengeDetailsLoaded = true;
        }
        
        // The configured city keeps its current flags here; only the window check below changes
        // them.
        for (int cityNumber = 0; cityNumber < Global.isChallangeUnlocked.Length; ++cityNumber)
        {
            if (cityNumber != Global.cityIDForEnableChallenge)
            {
                Global.isChallangeUnlocked[cityNumber] = false;
                Global.isChallengeEnabled[cityNumber] = false;
            }
        }

        if (!string.IsNullOrEmpty(Global.ChallengeTriggerTime))
        {
            // Parsed with the invariant culture to match how the trigger is stored. A year of 1
            // marks an unset default date, which skips the check.
            DateTime triggerTime = Convert.ToDateTime(Global.ChallengeTriggerTime, CultureInfo.InvariantCulture);
            // Without a connection the configured city's flags are left as they were. With a
            // connection but an empty ServerTime, the device clock is used instead.
            if (Global.cityIDForEnableChallenge != -1 && triggerTime.Year != 1 && MenuSystem.CheckInternetConnection())
            {
                if (!string.IsNullOrEmpty(Global.ServerTime))
                {
                    DateTime presentTime = Convert.ToDateTime(Global.ServerTime, CultureInfo.InvariantCulture);
                    TimeSpan timeDifference = presentTime - triggerTime;
                    //check if the difference is less than 4 days
                    if (timeDifference.TotalDays >= 0 && timeDifference.TotalDays < 4)
                    {
                        Global.isChallangeUnlocked[Global.cityIDForEnableChallenge] =
                            true; //unlock challenge for the city
                        TopicsManager.GetInstance().SubscribeToTopic("challenge_mode_avoiders");
                    }
                    else
                    {
                        // The expiry flag is raised only when the player had started the challenge
                        // timer.
                        if (Global.IsChallengeTimerStarted)
                        {
                            isChallengeExpired = true;
                        }
                            
                        TopicsManager.GetInstance().UnsubscribeToTopic("challenge_mode_engagers",
                            "challenge_mode_slackers", "challenge_mode_avoiders",
                            "challenge_mode_last_day_engagers", "challenge_mode_last_day_slackers");
                        //date passed
                        Global.isChallangeUnlocked[Global.cityIDForEnableChallenge] = false;
                        Global.isChallengeEnabled[Global.cityIDForEnableChallenge] = false;
                    }
                }
                else
                {
                    // The device-clock branch only closes a challenge. Inside the window it leaves
                    // the flags untouched rather than unlocking the city.
                    DateTime currentTime = DateTime.Now;
                    TimeSpan timeDifference = currentTime - triggerTime;
                    //check if the difference is less than 4 days
                    if (timeDifference.TotalDays < 0 || timeDifference.TotalDays >= 4)
                    {
                        //date passed
                        if (Global.IsChallengeTimerStarted)
                        {
                            IsChallengeExpiredWithoutInternet = true;
                            isChallengeExpired = true;
                        }
                        TopicsManager.GetInstance().UnsubscribeToTopic("challenge_mode_engagers",
                            "challenge_mode_slackers", "challenge_mode_avoiders",
                            "challenge_mode_last_day_engagers", "challenge_mode_last_day_slackers");
                        Global.isChallangeUnlocked[Global.cityIDForEnableChallenge] = false;
                        Global.isChallengeEnabled[Global.cityIDForEnableChallenge] = false;
                    }
                }
            }
        }

        Global.SaveChallengeCityDetails();
    }

    /// <summary>
    /// Downloads the party bus sheet when the server's version differs from the stored one, caches
    /// it encrypted, and applies it. A failed download, or matching versions, loads the cached file
    /// if it exists, or else the bundled resources.
    /// </summary>
    public IEnumerator CheckPartyBusConfigSheet()
    {
        partyBusDataReadingStarted = true;
        string filePath = Application.persistentDataPath + "/PartyBus_Sheet.txt";
        if (!Global.currentPartyBusConfigVersionOnServer.Equals(ServerDataConfigHandler.CurrentPartyBusConfigVersion))
        {
            // The download path is the configured base URL, then the server version, then the file
            // name.
            string newUrl = serverDataConfigHandler.partyBusConfigSheetUrl +
                            Global.currentPartyBusConfigVersionOnServer + "/PartyBus_Sheet.txt";
            using (UnityWebRequest www = UnityWebRequest.Get(newUrl))
            {
                yield return www.Send();
                if (!string.IsNullOrEmpty(www.error))
                {
                    //load old file
                    if (File.Exists(filePath))
                    {
                        string originalString = string.Empty;
                        RijndaleEnc crypt = new RijndaleEnc();
                        byte[] rbsb = File.ReadAllBytes(filePath);
                        originalString = crypt.Decrypt(rbsb, ConfigResponse.JsonEncryptionKey);
                        serverDataConfigHandler.SetPartyBusData(originalString);
                    }
                    else
                    {
                        serverDataConfigHandler.ReadPartyConfigFromResources();
                    }
                }
                else
                {
                    if (www.isDone)
                    {
                        // The old file is deleted before writing. If the write throws, it is
                        // swallowed and no cached file remains. The new version is still recorded
                        // and the data applied for this run, so a later run with the same version
                        // falls back to resources.
                        if (File.Exists(filePath))
                        {
                            File.Delete(filePath);
                        }

                        RijndaleEnc crypt = new RijndaleEnc();
                        byte[] rbsb = crypt.Encrypt(www.downloadHandler.text, ConfigResponse.JsonEncryptionKey);

                        try
                        {
                            File.WriteAllBytes(filePath, rbsb);
                        }
                        catch (Exception e)
                        {
                        }

                        // The version is recorded only after a successful download, so a failed
                        // attempt is retried on the next call.
                        ServerDataConfigHandler.CurrentPartyBusConfigVersion =
                            Global.currentPartyBusConfigVersionOnServer;
                        serverDataConfigHandler.SetPartyBusData(www.downloadHandler.text);
                    }
                }
            }
        }
        else
        {
            if (File.Exists(filePath))
            {
                string originalString = string.Empty;
                RijndaleEnc crypt = new RijndaleEnc();
                byte[] rbsb = File.ReadAllBytes(filePath);
                originalString = crypt.Decrypt(rbsb, ConfigResponse.JsonEncryptionKey);
                serverDataConfigHandler.SetPartyBusData(originalString);
            }
            else
            {
                serverDataConfigHandler.ReadPartyConfigFromResources();
            }
        }
    }

    /// <summary>
    /// Not a pure query. For non-payers it can mark the starter pack as shown, record its start
    /// time, open the starter pack UI and set event flags and the offer name. Players below level 3
    /// get false. Non-payers follow the starter pack path, and other payer types follow the
    /// periodic offer path.
    /// </summary>
    public bool IsOfferAvailable()
    {
        InAppPurchaseScript.SetTypeOfPayer();
        if (PlayerExperience.PL >= 3)
        {
            if (InAppPurchaseScript.typeOfPayer.Equals(TypeOfPayer.NonPayer))
            {
                // nonPayerData needs at least one entry, because element 0 is read below.
                if (serverDataConfigHandler.nonPayerData == null ||
                    (serverDataConfigHandler.nonPayerData != null && serverDataConfigHandler.nonPayerData.Length == 0))
                {
                    return false;
                }

                // Only the old starter pack variant uses this path.
                if (SwrveManager.GetInstance().starterPackType != StarterPackType.var_old_starter_pack)
                {
                    return false;
                }

                if (Global.isStarterPackEnabledOnServer)
                {
                    // The first call ever, per the stored flag, starts the starter pack window at
                    // the current server time, opens the pack for automatic display and returns
                    // true at once.
                    if (!ServerDataConfigHandler.IsStarterPackShownOnce)
                    {
                        ServerDataConfigHandler.IsStarterPackShownOnce = true;
                        ServerDataConfigHandler.StarterPackStartTime1 = instance.currentTimeFromServer.ToString();
                        MenuSystem.instance.EnableStarterPack();
                        //set this flag true when you want utils to auto pich the starter pack
                        Global.isSpecialOfferStarterPackAutoPitch = true;
                        if (!Global.IsPeriodicOfferStartedEventSent)
                        {
                            Global.IsPeriodicOfferStartedEventSent = true;
                            Global.IsPeriodicOfferTerminatedEventSent = false;

                            Global.offerNameForSpecialOffer = "install_starter_pack";
                        }

                        return true;
                    }

                    // A missing start, or the literal text "null", restarts the window from the
                    // current server time.
                    if (string.IsNullOrEmpty(ServerDataConfigHandler.StarterPackStartTime1) ||
                        ServerDataConfigHandler.StarterPackStartTime1 == "null")
                    {
                        ServerDataConfigHandler.StarterPackStartTime1 = instance.currentTimeFromServer.ToString();
                    }

                    DateTime starterPackStartDateTime =
                        Convert.ToDateTime(ServerDataConfigHandler.StarterPackStartTime1);
                    DateTime starterPackExpireDateTime = starterPackStartDateTime.AddDays(
                        serverDataConfigHandler.nonPayerData[0].numberOfDaysOfferValid);
                    TimeSpan starterPackRemainingTime =
                        starterPackExpireDateTime - instance.currentTimeFromServer;
                    // The window accepts remaining time in (0, numberOfDaysOfferValid]. Example: 3
                    // valid days, start 03/01 10:00, now 03/02 10:00. It expires 03/04 10:00, 2
                    // days remain, so the result is true.
                    if (starterPackRemainingTime.TotalDays > 0 && starterPackRemainingTime.TotalDays <=
                        serverDataConfigHandler.nonPayerData[0].numberOfDaysOfferValid)
                    {
                        return true;
                    }
                    else
                    {
                        // Expiry is recorded, and the terminated-event state switches only once
                        // per transition.
                        if (!ServerDataConfigHandler.IsStarterPackExpired)
                        {
                            ServerDataConfigHandler.IsStarterPackExpired = true;
                        }

                        if (!Global.IsPeriodicOfferTerminatedEventSent)
                        {
                            Global.IsPeriodicOfferTerminatedEventSent = true;
                            Global.IsPeriodicOfferStartedEventSent = false;
                            Global.offerNameForSpecialOffer = "install_starter_pack";
                        }

                        //check whether the periodic offer triggered or not
                        if (!Global.currentOfferTriggerDate.Equals("-1"))
                        {
                            DateTime periodicOfferTriggerDateTime =
                                Convert.ToDateTime(Global.currentOfferTriggerDate);
                            starterPackRemainingTime = periodicOfferTriggerDateTime - starterPackExpireDateTime;
                            if (starterPackRemainingTime.TotalDays > 4)
                            {
                                if (serverDataConfigHandler.payerData == null ||
                                    (serverDataConfigHandler.payerData != null &&
                                     serverDataConfigHandler.payerData.Length == 0))
                                {
                                    return false;
                                }

                                //periodic offer is triggered
                                starterPackExpireDateTime =
                                    periodicOfferTriggerDateTime.AddDays(
                                        serverDataConfigHandler.payerData[0].numberOfDaysOfferValid);

                                starterPackRemainingTime =
                                    starterPackExpireDateTime - instance.currentTimeFromServer;
                                // The upper bound is strict here, unlike the starter pack check.
                                // Remaining time exactly equal to the validity days gives false.
                                if (starterPackRemainingTime.TotalDays > 0 && starterPackRemainingTime.TotalDays <
                                    serverDataConfigHandler.payerData[0].numberOfDaysOfferValid)
                                {
                                    return true;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            //starter pack is expired but periodic offer not triggered
                            return false;
                        }
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // Non-NonPayer players see only the periodic offer, which needs the server switch
                // and a trigger date other than "-1".
                if (Global.isPeriodicOfferEnabledOnServer)
                {
                    if (!Global.currentOfferTriggerDate.Equals("-1"))
                    {
                        if (serverDataConfigHandler.payerData == null ||
                            (serverDataConfigHandler.payerData != null &&
                             serverDataConfigHandler.payerData.Length == 0))
                        {
                            return false;
                        }
                        
                        DateTime periodicOfferTriggerDateTime =
                            Convert.ToDateTime(Global.currentOfferTriggerDate);
                        DateTime periodicOfferExpireDateTime =
                            periodicOfferTriggerDateTime.AddDays(
                                serverDataConfigHandler.payerData[0].numberOfDaysOfferValid);

                        TimeSpan periodicOfferRemainingTime =
                            periodicOfferExpireDateTime - instance.currentTimeFromServer;
                        // Same window rule as the non-payer periodic case. Remaining time must be
                        // above 0 and strictly below numberOfDaysOfferValid days from the trigger.
                        if (periodicOfferRemainingTime.TotalDays > 0 && periodicOfferRemainingTime.TotalDays <
                            serverDataConfigHandler.payerData[0].numberOfDaysOfferValid)
                        {
                            // The started and terminated flags flip only on a transition, so the
                            // offer name is set once per start. It is built from the payer type
                            // and whether currentOfferType is "Monthly".
                            if (!Global.IsPeriodicOfferStartedEventSent)
                            {
                                Global.IsPeriodicOfferStartedEventSent = true;
                                Global.IsPeriodicOfferTerminatedEventSent = false;
                                if (InAppPurchaseScript.typeOfPayer.Equals(TypeOfPayer.NonPayer))
                                {
                                    if (Global.currentOfferType.Equals("Monthly"))
                                    {
                                        Global.offerNameForSpecialOffer = "monthly_npu";
                                    }
                                    else
                                    {
                                        Global.offerNameForSpecialOffer = "fortnight_npu";
                                    }
                                }
                                else
                                {
                                    if (Global.currentOfferType.Equals("Monthly"))
                                    {
                                        Global.offerNameForSpecialOffer = "monthly_pu";
                                    }
                                    else
                                    {
                                        Global.offerNameForSpecialOffer = "fortnight_pu";
                                    }
                                }
                            }

                            return true;
                        }
                        else
                        {
                            // On expiry the terminated flags flip once, with the offer name chosen
                            // by the same rules as at the start.
                            if (!Global.IsPeriodicOfferTerminatedEventSent)
                            {
                                Global.IsPeriodicOfferTerminatedEventSent = true;
                                Global.IsPeriodicOfferStartedEventSent = false;

                                if (InAppPurchaseScript.typeOfPayer.Equals(TypeOfPayer.NonPayer))
                                {
                                    if (Global.currentOfferType.Equals("Monthly"))
                                    {
                                        Global.offerNameForSpecialOffer = "monthly_npu";
                                    }
                                    else
                                    {
                                        Global.offerNameForSpecialOffer = "fortnight_npu";
                                    }
                                }
                                else
                                {
                                    if (Global.currentOfferType.Equals("Monthly"))
                                    {
                                        Global.offerNameForSpecialOffer = "monthly_pu";
                                    }
                                    else
                                    {
                                        Global.offerNameForSpecialOffer = "fortnight_pu";
                                    }
                                }
                            }

                            //periodic offer is expired
                            return false;
                        }
                    }
                    else
                    {
                        //periodic offer is not triggered yet
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// With no connection this returns the device's local time. Otherwise it returns the ticking
    /// server-derived clock that GetServerTime sets and SetCurrentServerTime and Update advance.
    /// </summary>
    public DateTime CurrentTimeFromServer
    {
        get
        {
            if (MenuSystem.CheckInternetConnection())
            {
                return currentTimeFromServer;
            }
            else
            {
                return DateTime.Now;
            }
        }
    }
}

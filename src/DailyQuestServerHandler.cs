/*
 * Loads daily quest definitions, parses them, and saves and restores player quest progress. On
 * Awake the singleton reads the cached JSON from persistent storage, falling back to a bundled
 * resource. It parses that JSON once into quest and milestone lists before handing over to
 * DailyQuestManager. DownloadDataFromServer later runs GetDataFromServer, which picks the server
 * or local source through DownloadData and caches new text only if it contains the Quest_Variant_A
 * key; CheckConnectionLost restarts that pass on connection loss or timeout. Progress is saved as
 * DailyQuestPBSaveData through the Playblazer manager and read back by
 * ReadFromStringAndUpendOnList, which recomputes rewards from the parsed definitions.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;
using System.IO;


/// <summary>
/// Save payload: the quest list plus player-pref entries stored as parallel key and value lists,
/// since JsonUtility does not serialize dictionaries. mKeys[i] pairs with mValues[i].
/// </summary>
[System.Serializable]
public class DailyQuestPBSaveData
{
    public List<DailyQuest> m_Quest = new List<DailyQuest>();
    public List<string> mKeys = new List<string>();
    public List<DailyQuestPlayerPrefData> mValues = new List<DailyQuestPlayerPrefData>();
}

/// <summary>
/// One stored preference value kept as text. mType tells ReadFromStringAndUpendOnList whether to
/// write it back as an int, a string or a bool.
/// </summary>
[System.Serializable]
public class DailyQuestPlayerPrefData
{
    public e_DailyQuest_PlayerPrefType mType;
    public string str_SavedValue = string.Empty;
}

/// <summary>
/// One quest definition parsed from the JSON. Its reward lists are indexed by a quest's repeat
/// count. arr_iLevelCountForStars is filled only when targetcount uses the dashed form.
/// </summary>
[System.Serializable]
public class DailyQuestDataFromServer
{
    public string str_Title;
    public string str_Description;
    public string str_AnalyticsTitle;
    public List<int> arr_iTargetCount = new List<int>();
    public List<int> arr_iLevelCountForStars = new List<int>();
    public List<int> arr_iCoinReward = new List<int>();
    public List<int> arr_iGemReward = new List<int>();
    public List<int> arr_iABVariantMultiplier = new List<int>();
    public bool m_bIsCitySpecific;
    public e_QUEST_TYPE mDailyQuestType;
    public e_QUEST_SUB_TYPE mDailyQuestSubType;
}

public class DailyQuestServerHandler : MonoBehaviour
{
    #region singleton
    private static DailyQuestServerHandler instance;
    /// <summary>
    /// Falls back to searching the scene when Awake has not yet assigned the instance; the result
    /// is null if no such component exists.
    /// </summary>
    public static DailyQuestServerHandler Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<DailyQuestServerHandler>();
            }
            return instance;
        }
    }
    #endregion

    bool isDailyQuestInitilaised = false;
    private const string link_QuestServerFilePath = "";
    private bool isDownloadCompleted;
    private bool isDownloadingFromServer;
    /// <summary>
    /// Set when the text came from the bundled resource or a fresh download, so that the caller
    /// writes it to the local cache.
    /// </summary>
    private bool isNewFile;
    private bool isDailyQuestParsingCompleted;
    /// <summary>
    /// Counts one-second polls in CheckConnectionLost while a server download is running.
    /// GetDataFromServer resets it to zero.
    /// </summary>
    private float _fServerDownloadTimer;
    /// <summary>
    /// Guards ParseDailyQuestData so parsing runs at most once per instance; nothing in this class
    /// sets it back to false.
    /// </summary>
    private bool isParsingCompleted;
    //variable for DailyQuests server
    private string _strDailyQuestLocalPathLink = string.Empty;
    /// <summary>
    /// Selects the version folder in the server URL. It is also stored as the local version after a
    /// valid download.
    /// </summary>
    public static string str_DailyQuestServerVersionNumber = string.Empty;
    public static string _strDailyQuestServerPathLink = string.Empty;
    public static string _DailyQuestProgressSaveData = string.Empty;
    /// <summary>
    /// _strDailyQuestJSONData is the text that gets parsed. _strDailyQuestJSONDataNewData receives
    /// what DownloadData fetched and is what gets written to the cache.
    /// </summary>
    string _strDailyQuestJSONData = string.Empty;
    string _strDailyQuestJSONDataNewData = string.Empty;

    /// <summary>
    /// Keeps only the first definition seen for each quest type.
    /// </summary>
    public List<DailyQuestDataFromServer> lis_dailyQuestDatas = new List<DailyQuestDataFromServer>();
    /// <summary>
    /// Keeps every definition of the four types that carry subtypes, in file order.
    /// </summary>
    public List<DailyQuestDataFromServer> lis_dailyQuestSubDatas = new List<DailyQuestDataFromServer>();
    public List<DailyQuestMilestoneData> lis_dailyQuestMilestoneData = new List<DailyQuestMilestoneData>();
    [HideInInspector]
    public List<DailyQuest> _quest = new List<DailyQuest>();
    [HideInInspector]
    public Dictionary<string, DailyQuestPlayerPrefData> _questdic = new Dictionary<string, DailyQuestPlayerPrefData>();
    /// <summary>
    /// Version of the cached file, kept in PlayerPrefs with a default of 1.0.0. DownloadData
    /// compares it with the server version to decide whether to download.
    /// </summary>
    public string str_DailyQuestLocalVersionNumber
    {
        get
        {
            return PlayerPrefs.GetString("DailyQuestDataVersion", "1.0.0");
        }
        set
        {
            PlayerPrefs.SetString("DailyQuestDataVersion", value);
        }
    }

    /// <summary>
    /// Builds the progress file path, the cache file path and the server URL. The URL embeds the
    /// static server version, so calling this again after that version changes updates the link.
    /// </summary>
    void setPathForFiles()
    {
        _DailyQuestProgressSaveData = Application.persistentDataPath + "/dailyQuestDataNewV3.txt";

        _strDailyQuestLocalPathLink = Application.persistentDataPath + "/dailyQuestServerDataV3.txt";
        string versionNumber = str_DailyQuestServerVersionNumber;
        //Link for new Data for DailyQuests
        
        _strDailyQuestServerPathLink = "https://config.example/Food_Truck/Game+Config+Sheets/DailyQuest/V_" +
                                       versionNumber + "/DailyQuestServerData.txt";
    }

    /// <summary>
    /// Runs DownloadData on the local cache when offline, otherwise on the server link, and then
    /// waits for isDownloadCompleted. If the pass marked a new file, text containing
    /// Quest_Variant_A is written to the cache. Other non-empty text triggers a reread of the
    /// cache, and empty text resets the stored local version to 1.0.0.
    /// </summary>
    IEnumerator GetDataFromServer()
    {
        // Resets the state that CheckConnectionLost watches, so a restarted pass begins its
        // timeout count at zero.
        isDownloadingFromServer = false;
        _fServerDownloadTimer = 0;

        if (MenuSystem.CheckInternetConnection() == false)
        {
            StartCoroutine(DownloadData(_strDailyQuestLocalPathLink));
        }
        else
        {
            try
            {
                StartCoroutine(DownloadData(_strDailyQuestServerPathLink));
            }
            catch (Exception)
            {
                StartCoroutine(DownloadData(_strDailyQuestLocalPathLink));
            }
        }

        yield return new WaitUntil(() => isDownloadCompleted == true);
        
        if (isNewFile)
        {
            if (!string.IsNullOrEmpty(_strDailyQuestJSONDataNewData))
            {
                if (_strDailyQuestJSONDataNewData.Contains("Quest_Variant_A"))
                {
                    File.WriteAllText(_strDailyQuestLocalPathLink, _strDailyQuestJSONDataNewData);
                }
                else
                {
                    ReadDataFromPersistanceDataPath();
                }
            }
            else
            {
                str_DailyQuestLocalVersionNumber = "1.0.0";
            }
            isNewFile = false;
        }
    }

    /// <summary>
    /// Polls once per second until a download completes. While a server download is running, a lost
    /// connection or more than 100 polls stops the download. GetDataFromServer then starts again
    /// after a 0.1 second real-time pause.
    /// </summary>
    public IEnumerator CheckConnectionLost()
    {
        while (isDownloadCompleted == false)
        {

            if(MenuSystem.CheckInternetConnection() == false)
            {
                if (isDownloadCompleted == false && isDownloadingFromServer)
                {
                    StopCoroutine("DownloadData");
                    StopCoroutine(GetDataFromServer());
                    yield return new WaitForSecondsRealtime(0.1f);
                    StartCoroutine(GetDataFromServer());
                }
            }
            if (isDownloadCompleted == false && isDownloadingFromServer)
            {
                // Counts polls, not measured time. With the one-second wait below, the restart
                // happens on the 101st poll, roughly 101 seconds in.
                _fServerDownloadTimer++;
                if (_fServerDownloadTimer > 100)
                {
                    StopCoroutine("DownloadData");
                    StopCoroutine(GetDataFromServer());
                    yield return new WaitForSecondsRealtime(0.1f);
                    StartCoroutine(GetDataFromServer());
                }
            }

            yield return new WaitForSeconds(1);
        }

        yield return null;
    }

    /// <summary>
    /// Read from LocalStorage Data
    /// </summary>
    public void ReadDataFromPersistanceDataPath()
    {
        bool readFromresources = true;
        if (File.Exists(_strDailyQuestLocalPathLink))
        {
            readFromresources = false;
            _strDailyQuestJSONData = File.ReadAllText(_strDailyQuestLocalPathLink);
            if (string.IsNullOrEmpty(_strDailyQuestJSONData))
            {
                readFromresources = true;
            }
        }

        if (readFromresources)
        {
            // Resource fallback, so that a first launch with no cache file still has definitions
            // to parse.
            _strDailyQuestJSONData = Resources.Load<TextAsset>("DailyQuestServerData").ToString();
            isNewFile = true;
        }
        isDownloadCompleted = true;
        if(isNewFile)
        {
            File.WriteAllText(_strDailyQuestLocalPathLink, _strDailyQuestJSONData);
            isNewFile = false;
        }
        ParseDailyQuestData();
    }
    /// <summary>
    /// Fills _strDailyQuestJSONDataNewData from one source and sets isDownloadCompleted. For the
    /// local path it reads the cache or falls back to the bundled resource. For the server path it
    /// redirects to the local path when this link is already recorded or the stored version matches
    /// the server version; otherwise it downloads.
    /// </summary>
    IEnumerator DownloadData(string filename)
    {
        if (filename == _strDailyQuestLocalPathLink)
        {
            bool readFromresources = true;
            if (File.Exists(_strDailyQuestLocalPathLink))
            {
                readFromresources = false;
                _strDailyQuestJSONDataNewData = File.ReadAllText(_strDailyQuestLocalPathLink);
                if (string.IsNullOrEmpty(_strDailyQuestJSONDataNewData))
                {
                    readFromresources = true;
                }
            }

            if (readFromresources)
            {
                _strDailyQuestJSONDataNewData = Resources.Load<TextAsset>("DailyQuestServerData").ToString();
                isNewFile = true;
            }
            isDownloadCompleted = true;
        }
        else if (filename == _strDailyQuestServerPathLink)
        {
            // The link is recorded below only after a valid download of this version, so a match
            // reuses the cache.
            if (DailyQuestManager.Instance.str_DailyQuestDownloadLink.Equals(_strDailyQuestServerPathLink))
            {
                StartCoroutine(DownloadData(_strDailyQuestLocalPathLink));
            }
            else if (str_DailyQuestServerVersionNumber != str_DailyQuestLocalVersionNumber)
            {
                // isDownloadingFromServer lets CheckConnectionLost restart this pass on connection
                // loss or timeout.
                WWW _www = new WWW(_strDailyQuestServerPathLink);
                isDownloadingFromServer = true;
                yield return new WaitUntil(() => _www.isDone);
                _strDailyQuestJSONDataNewData = _www.text;
                
                isNewFile = true;
                // Only text containing the Quest_Variant_A key is cached. Anything else resets the
                // local version to 1.0.0.
                if (!string.IsNullOrEmpty(_strDailyQuestJSONDataNewData) && _strDailyQuestJSONDataNewData.Contains("Quest_Variant_A"))
                {
                    File.WriteAllText(_strDailyQuestLocalPathLink, _strDailyQuestJSONDataNewData);
                }
                else
                {
                    str_DailyQuestLocalVersionNumber = "1.0.0";
                }
                isNewFile = false;
                yield return new WaitUntil(() => isNewFile == false);
                // Records the link and version only for a valid download, so the next pass with
                // the same version reads the cache instead of downloading.
                if (!string.IsNullOrEmpty(_strDailyQuestJSONDataNewData) && _strDailyQuestJSONDataNewData.Contains("Quest_Variant_A"))
                {
                    DailyQuestManager.Instance.str_DailyQuestDownloadLink = _strDailyQuestServerPathLink;
                    str_DailyQuestLocalVersionNumber = str_DailyQuestServerVersionNumber;
                }
                isDownloadCompleted = true;
            }
            else
            {
                StartCoroutine(DownloadData(_strDailyQuestLocalPathLink));
            }
        }
        yield return null;
    }
    /// <summary>
    /// Runs once, and only after a download pass is complete. It parses quest and milestone
    /// definitions, lets DailyQuestManager set up quest data, and then starts the progress restore.
    /// ReadFromStringAndUpendOnList indexes lis_dailyQuestDatas, so parsing has to come first.
    /// </summary>
    void ParseDailyQuestData()
    {
        if (isDownloadCompleted == false || isParsingCompleted == true)
        {
            return;
        }
        isParsingCompleted = true;
        
        parseDailyQuestDetails();
        parseMilestoneDetails();
        DailyQuestManager.Instance.SetQuestDataOnGameStart();
        initialiseQuestDatas();
    }

    /// <summary>
    /// Reads the array under Quest_Variant_ followed by Global.dailyQuestVariant and turns each
    /// object into a DailyQuestDataFromServer. Both lists are cleared before the root checks, so a
    /// missing variant leaves them empty. Unknown keys are ignored, and numeric fields are
    /// slash-separated values read with int.Parse, which throws on non-numbers.
    /// </summary>
    void parseDailyQuestDetails()
    {
        List<object> l_tempData = new List<object>();
        Dictionary<string, object> root = MiniJSON.Json.Deserialize(_strDailyQuestJSONData) as Dictionary<string, object>;
        lis_dailyQuestDatas.Clear();
        lis_dailyQuestSubDatas.Clear();

        string targetVersionCode = "Quest_Variant_" + Global.dailyQuestVariant;

        if (root == null) return;
        if (root.ContainsKey(targetVersionCode) == false) return;

        l_tempData = root[targetVersionCode] as List<object>;
        if (l_tempData != null)
        {
            foreach (object questObject in l_tempData)
            {
                Dictionary<string, object> data = questObject as Dictionary<string, object>;
                DailyQuestDataFromServer mData = new DailyQuestDataFromServer();
                foreach (KeyValuePair<string, object> pair in data)
                {
                    switch (pair.Key)
                    {
                        case "targetcount":
                            // Example: "5/10/15" gives targets [5, 10, 15], while "5-2/10-3" gives
                            // targets [5, 10] and level counts [2, 3].
                            if (!pair.Value.ToString().Contains('-'))
                            {
                                mData.arr_iTargetCount = pair.Value.ToString().Split('/').Select(int.Parse).ToList();
                            }else
                            {
                                List<string> targetStars = pair.Value.ToString().Split('/').ToList();
                                foreach (string targetStarCount in targetStars)
                                {
                                    List<string> splitterStrings = targetStarCount.Split('-').ToList();
                                    mData.arr_iTargetCount.Add(int.Parse(splitterStrings[0]));
                                    mData.arr_iLevelCountForStars.Add(int.Parse(splitterStrings[1]));
                                }
                            }
                            break;
                        case "coinrewards":
                            mData.arr_iCoinReward = pair.Value.ToString().Split('/').Select(int.Parse).ToList();
                            break;
                        case "gemrewards":
                            mData.arr_iGemReward = pair.Value.ToString().Split('/').Select(int.Parse).ToList();
                            break;
                        case "iscityspecific":
                            mData.m_bIsCitySpecific = bool.Parse(pair.Value.ToString());
                            break;
                        case "title":
                            mData.str_Title = pair.Value.ToString();
                            break;
                        case "description":
                            mData.str_Description = pair.Value.ToString();
                            break;
                        case "questtype":
                            mData.mDailyQuestType = GetQuestType(pair.Value.ToString());
                            break;
                        case "subtype":
                            mData.mDailyQuestSubType = GetQuestSubType(pair.Value.ToString());
                            break;
                        case "titleForAnalytics":
                            mData.str_AnalyticsTitle = pair.Value.ToString();
                            break;
                        case "ABTestingVariant":
                            mData.arr_iABVariantMultiplier = pair.Value.ToString().Split('/').Select(int.Parse).ToList();
                            break;
                    }
                }

                // Every definition of these four types goes into the sub list, so one type may
                // have several entries there, addressed by m_iDailyQuestSubArrayID.
                if (mData.mDailyQuestType == e_QUEST_TYPE.CompleteLevels ||
                    mData.mDailyQuestType == e_QUEST_TYPE.ServeCustomers ||
                    mData.mDailyQuestType == e_QUEST_TYPE.StarsCollect ||
                    mData.mDailyQuestType == e_QUEST_TYPE.Upgrades)
                {
                    lis_dailyQuestSubDatas.Add(mData);
                }
                
                // Later definitions of a type already present are left out of this list.
                if (lis_dailyQuestDatas.Find(obj => obj.mDailyQuestType == mData.mDailyQuestType) == null)
                {
                    lis_dailyQuestDatas.Add(mData);
                }
            }
        }
    }


    /// <summary>
    /// Parses the Milestone array into coin, gem and target lists per entry. When the key is absent
    /// it returns before clearing, so milestones from an earlier parse stay and SetTimerRewardValue
    /// is not called.
    /// </summary>
    void parseMilestoneDetails()
    {
        List<object> l_tempData = new List<object>();
        Dictionary<string, object> root = MiniJSON.Json.Deserialize(_strDailyQuestJSONData) as Dictionary<string, object>;

        if (root.ContainsKey("Milestone") == false) return;
        lis_dailyQuestMilestoneData.Clear();

        l_tempData = root["Milestone"] as List<object>;
        if (l_tempData != null)
        {
            foreach (object obj in l_tempData)
            {
                Dictionary<string, object> mData = obj as Dictionary<string, object>;
                DailyQuestMilestoneData dailyQuestMilestoneData = new DailyQuestMilestoneData();
                foreach (KeyValuePair<string, object> pair in mData)
                {
                    switch (pair.Key)
                    {
                        case "coinreward":
                            dailyQuestMilestoneData.arr_iCoinRewards = pair.Value.ToString().Split('/').Select(int.Parse).ToList();
                            break;
                        case "gemreward":
                            dailyQuestMilestoneData.arr_iGemRewards = pair.Value.ToString().Split('/').Select(int.Parse).ToList();
                            break;
                        case "target":
                            dailyQuestMilestoneData.arr_iTargetCount = pair.Value.ToString().Split('/').Select(int.Parse).ToList();
                            break;
                    }
                }
                lis_dailyQuestMilestoneData.Add(dailyQuestMilestoneData);
            }
        }
        SetTimerRewardValue();
    }

    /// <summary>
    /// Maps a questtype string to its enum value; any unrecognized string gives none.
    /// </summary>
    e_QUEST_TYPE GetQuestType(string _questType)
    {
        e_QUEST_TYPE mQuestType = e_QUEST_TYPE.none;
        switch (_questType)
        {
            case "dishes":
                mQuestType = e_QUEST_TYPE.Dishes;
                break;
            case "beverages":
                mQuestType = e_QUEST_TYPE.Beverages;
                break;
            case "specialitems":
                mQuestType = e_QUEST_TYPE.SpecialItems;
                break;
            case "levels":
                mQuestType = e_QUEST_TYPE.CompleteLevels;
                break;
            case "serve":
                mQuestType = e_QUEST_TYPE.ServeCustomers;
                break;
            case "coins":
                mQuestType = e_QUEST_TYPE.CoinsCollect;
                break;
            case "tips":
                mQuestType = e_QUEST_TYPE.TipsCollect;
                break;
            case "stars":
                mQuestType = e_QUEST_TYPE.StarsCollect;
                break;
            case "citylevels":
                mQuestType = e_QUEST_TYPE.CityLevels;
                break;
            case "uniquelevels":
                mQuestType = e_QUEST_TYPE.UniqueLevels;
                break;
            case "upgrades":
                mQuestType = e_QUEST_TYPE.Upgrades;
                break;
        }
        return mQuestType;
    }

    /// <summary>
    /// Maps a subtype string to its enum value; any unrecognized string gives None. This mapping is
    /// separate from GetQuestType even where the strings match.
    /// </summary>
    e_QUEST_SUB_TYPE GetQuestSubType(string _questType)
    {
        e_QUEST_SUB_TYPE mQuestType = e_QUEST_SUB_TYPE.None;
        switch (_questType)
        {
            case "levels":
                mQuestType = e_QUEST_SUB_TYPE.Levels;
                break;
            case "uniquelevels":
                mQuestType = e_QUEST_SUB_TYPE.Unique_Levels;
                break;
            case "uniquelevelswithoutlosingcustomers":
                mQuestType = e_QUEST_SUB_TYPE.Levels_Without_Losing_Customers;
                break;
            case "serve":
                mQuestType = e_QUEST_SUB_TYPE.Customers;
                break;
            case "specificcustomers_1":
                mQuestType = e_QUEST_SUB_TYPE.Customer_1;
                break;
            case "specificcustomers_2":
                mQuestType = e_QUEST_SUB_TYPE.Customer_2;
                break;
            case "specificcustomers_3":
                mQuestType = e_QUEST_SUB_TYPE.Customer_3;
                break;
            case "specificcustomers_4":
                mQuestType = e_QUEST_SUB_TYPE.Customer_4;
                break;
            case "specificcustomers_5":
                mQuestType = e_QUEST_SUB_TYPE.Customer_5;
                break;
            case "specificcustomers_6":
                mQuestType = e_QUEST_SUB_TYPE.Customer_6;
                break;
            case "stars":
                mQuestType = e_QUEST_SUB_TYPE.Stars;
                break;
            case "items":
                mQuestType = e_QUEST_SUB_TYPE.Kitchen_Items;
                break;
            case "appliances":
                mQuestType = e_QUEST_SUB_TYPE.Kitchen_Appliances;
                break;
            case "ingredients":
                mQuestType = e_QUEST_SUB_TYPE.Kitchen_Ingredents;
                break;
            case "exterior":
                mQuestType = e_QUEST_SUB_TYPE.Exterior_Items;
                break;
        }
        return mQuestType;
    }

    void SetTimerRewardValue()
    {
        

    }

    /// <summary>
    /// Keeps this loader alive across scene loads.
    /// </summary>
    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }
    bool isDownloadStarted = false;
    /// <summary>
    /// Starts the download at most once per instance. It recomputes the paths first, so the server
    /// link uses the current static version number, which may have changed since Awake.
    /// </summary>
    public void DownloadDataFromServer()
    {
        if (isDownloadStarted)
        {
            return;
        }
        isDownloadStarted = true;
        setPathForFiles();
        StartCoroutine(GetDataFromServer());
        StartCoroutine(CheckConnectionLost());
    }

    /// <summary>
    /// Sets paths, claims the singleton slot or destroys a duplicate GameObject, then loads and
    /// parses the cached data right away, so definitions exist before any download.
    /// </summary>
    void Awake()
    {
        isDownloadStarted = false;
        setPathForFiles();
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
        }

        ReadDataFromPersistanceDataPath();
    }

    /// <summary>
    /// Starts DailyQuestManager's restore coroutine, once per instance.
    /// </summary>
    public void initialiseQuestDatas()
    {
        if (isDailyQuestInitilaised)
        {
            return;
        }
        isDailyQuestInitilaised = true;
        LoggerForQuest("initilaixe data");
        StartCoroutine(DailyQuestManager.Instance.DeserlizeDailyQuestDataFromPlayerpref());
    }

    #region Save and load quest data

    [HideInInspector]
    public bool isDataLoadedFromPB = false;
    /// <summary>
    /// Rebuilt from scratch on each call to SaveDataOnPBManager.
    /// </summary>
    DailyQuestPBSaveData _saveData;

    public static bool isWriteToPB = false;

    /// <summary>
    /// Holds the caller's list reference rather than a copy, so the caller's later changes appear
    /// in the next save.
    /// </summary>
    private List<DailyQuest> _questList;

    /// <summary>
    /// Stores the list, waits for the end of the frame, then builds and submits the payload. It
    /// keeps the payload's JSON in DailyQuestManager.str_DailyQuestCurrentQuestData, the string
    /// that ReadDailyQuestData restores from.
    /// </summary>
    public IEnumerator SaveDailyQuestData(List<DailyQuest> _quest)
    {
        _questList = null;
        _questList = _quest;
        yield return new WaitForEndOfFrame();
        SaveDataOnPBManager();
        DailyQuestManager.Instance.str_DailyQuestCurrentQuestData = JsonUtility.ToJson(_saveData);
    }

    /// <summary>
    /// Clears the download flags and the manager's stored preference values, empties the last saved
    /// quest list, and writes the empty state through SaveDataOnPBManager. Clearing _questList also
    /// empties the caller's list that was passed to SaveDailyQuestData.
    /// </summary>
    public void DeleteDatasOnResetGame()
    {
        isDownloadingFromServer = false;
        isDownloadCompleted = false;
        isNewFile = false;
        DailyQuestManager.Instance._playerPrefValues.Clear();
        DailyQuestManager.Instance.DeleteDataOnReset();

        if (_questList != null)
        {
            _questList.Clear();
        }

        isWriteToPB = true;
        SaveDataOnPBManager();
    }

    /// <summary>
    /// Restores progress from the manager's saved JSON unless that string is empty or
    /// isDataLoadedFromPB is set. It returns true on every path. On failure it logs the error,
    /// stamps the reset time (server time when fetched, else local time) and calls
    /// SetResetTimerValue.
    /// </summary>
    public bool ReadDailyQuestData()
    {
        try
        {
            if (string.IsNullOrEmpty(DailyQuestManager.Instance.str_DailyQuestCurrentQuestData) || isDataLoadedFromPB == true)
            {
                return true;
            }
            else
            {
                ReadFromStringAndUpendOnList(DailyQuestManager.Instance.str_DailyQuestCurrentQuestData, false);
                return true;
            }

        }
        catch (Exception ex)
        {
            Debug.LogError(("READING QUEST DATA FAILED :" + ex.Message));
            if (DailyQuestManager.Instance)
            {

                if(SessionHandler.isServerTimeFetched)
                {
                    PlayerPrefs.SetString("Quest_ResetTime_v3", SessionHandler.instance.currentTimeFromServer.ToString());
                }
                else
                {
                    PlayerPrefs.SetString("Quest_ResetTime_v3", DateTime.Now.ToString());
                }
            }
            DailyQuestManager.Instance.SetResetTimerValue();
        }
        return true;
    }

    /// <summary>
    /// Replaces _quest with the deserialized list and recomputes each quest's coin or gem reward
    /// from the parsed definitions at its repeat count. It then restores each stored preference
    /// into the manager's dictionary and into PlayerPrefs.
    /// </summary>
    public void ReadFromStringAndUpendOnList(string dataFromFile, bool readDictionaryData)
    {
        _quest.Clear();
        DailyQuestPBSaveData _data = JsonUtility.FromJson<DailyQuestPBSaveData>(dataFromFile);

        _quest = _data.m_Quest;

        for (int i = 0; i < _quest.Count; i++)
        {
            // Definition IDs are one-based: ID 2 reads lis_dailyQuestDatas[1].
            if (_quest[i].m_iDailyQuestArrayID >= lis_dailyQuestDatas.Count) continue;
            // A repeat count past the end of the gem reward list wraps back to 0. For example,
            // with three gem rewards a count of 3 becomes 0.
            if (_quest[i].m_iRepeatCount >= lis_dailyQuestDatas[_quest[i].m_iDailyQuestArrayID - 1].arr_iGemReward.Count)
            {
                _quest[i].m_iRepeatCount = 0;
            }
            if (_quest[i].m_iDailyQuestSubArrayID != -1)
            {
                // Sub definitions are looked up only among those with the same quest type, in file
                // order; sub ID 1 is the first of them.
                DailyQuestDataFromServer subData = lis_dailyQuestSubDatas.Where(questData => questData.mDailyQuestType == _quest[i].mDailyQuestType).ToList()[_quest[i].m_iDailyQuestSubArrayID - 1];
                // The coin branch wins when both flags are set and the coin list covers the repeat
                // count. If neither list covers it, the saved amount stays.
                if (_quest[i].m_bIsCoinReward && subData.arr_iCoinReward.Count > _quest[i].m_iRepeatCount)
                {
                    _quest[i].m_iCoinRewards = subData.arr_iCoinReward[_quest[i].m_iRepeatCount];
                }
                else if (_quest[i].m_bIsGemReward && subData.arr_iGemReward.Count > _quest[i].m_iRepeatCount)
                {
                    _quest[i].m_iGemRewards = subData.arr_iGemReward[_quest[i].m_iRepeatCount];
                    _quest[i].m_iGemRewards = _quest[i].m_iGemRewards * subData.arr_iABVariantMultiplier[i];
                }
            }
            else
            {
                if (_quest[i].m_bIsCoinReward && lis_dailyQuestDatas[_quest[i].m_iDailyQuestArrayID - 1].arr_iCoinReward.Count > _quest[i].m_iRepeatCount)
                {
                    _quest[i].m_iCoinRewards = lis_dailyQuestDatas[_quest[i].m_iDailyQuestArrayID - 1].arr_iCoinReward[_quest[i].m_iRepeatCount];
                }
                else if (_quest[i].m_bIsGemReward && lis_dailyQuestDatas[_quest[i].m_iDailyQuestArrayID - 1].arr_iGemReward.Count > _quest[i].m_iRepeatCount)
                {
                    _quest[i].m_iGemRewards = lis_dailyQuestDatas[_quest[i].m_iDailyQuestArrayID - 1].arr_iGemReward[_quest[i].m_iRepeatCount];
                    _quest[i].m_iGemRewards = _quest[i].m_iGemRewards * lis_dailyQuestDatas[_quest[i].m_iDailyQuestArrayID - 1].arr_iABVariantMultiplier[i];
                }
            }
        }
        // Dictionary.Add throws on a duplicate key in the saved lists, while entries already in
        // the manager's dictionary are overwritten.
        _questdic.Clear();
        for (int i = 0; i < _data.mKeys.Count; i++)
        {
            DailyQuestPlayerPrefData l_data = _data.mValues[i];
            string _pref = _data.mKeys[i];
            _questdic.Add(_data.mKeys[i], _data.mValues[i]);
            if (DailyQuestManager.Instance._playerPrefValues.ContainsKey(_data.mKeys[i]))
            {
                DailyQuestManager.Instance._playerPrefValues[_data.mKeys[i]] = _data.mValues[i];
            }
            else
            {
                DailyQuestManager.Instance._playerPrefValues.Add(_data.mKeys[i], _data.mValues[i]);
            }
            switch (l_data.mType)
            {
                case e_DailyQuest_PlayerPrefType.intVal:
                    // int.Parse throws on a non-numeric value, which ends the restore at this key.
                    PlayerPrefs.SetInt(_pref, int.Parse(l_data.str_SavedValue));
                    break;
                case e_DailyQuest_PlayerPrefType.StringVal:
                    // The key equal to Global.dailyQuestABTestingCategory is never written back
                    // from saved data; continue moves on to the next saved key.
                    if (_pref.Equals(Global.dailyQuestABTestingCategory))
                    {
                        continue;
                    }
                    PlayerPrefs.SetString(_pref, l_data.str_SavedValue);
                    break;
                case e_DailyQuest_PlayerPrefType.BoolVal:
                    bool _bool = false;
                    // Only the exact text True restores true, matching bool.ToString output. Any
                    // other text, including lowercase true, gives false.
                    if (l_data.str_SavedValue == "True")
                    {
                        _bool = true;
                    }
                    PlayerPrefsX.SetBool(_pref, _bool);
                    break;
            }
        }

        if (DailyQuestManager.Instance)
        {
            // An empty first title marks unset quests, so the reset time is stamped now, using
            // server time when it has been fetched. This reads _quest[0], so the saved list must
            // hold at least one quest.
            if (_quest[0].m_strTitleKey == string.Empty || string.IsNullOrEmpty(_quest[0].m_strTitleKey))
            {

                if(SessionHandler.isServerTimeFetched)
                {
                    PlayerPrefs.SetString("Quest_ResetTime_v3", SessionHandler.instance.currentTimeFromServer.ToString());
                }
                else
                {
                    PlayerPrefs.SetString("Quest_ResetTime_v3", DateTime.Now.ToString());
                }
            }
            DailyQuestManager.Instance.SetResetTimerValue();
        }
    }

    public void LoggerForQuest(string debugString)
    {
    }
    private void SaveDataOnDataPath()
    {
        LoggerForQuest("--------- Write On PAth ::" + _DailyQuestProgressSaveData);
        System.IO.File.WriteAllText(_DailyQuestProgressSaveData, JsonUtility.ToJson(_saveData));
    }

    /// <summary>
    /// Builds a new payload from _questList and the manager's preference dictionary, flattened into
    /// parallel key and value lists in the dictionary's enumeration order. It then hands the
    /// payload to the Playblazer manager.
    /// </summary>
    private void SaveDataOnPBManager()
    {
        if (_saveData != null)
        {
            _saveData = null;
        }
        _saveData = new DailyQuestPBSaveData();
        _saveData.m_Quest = _questList;

        foreach (string _pref in DailyQuestManager.Instance._playerPrefValues.Keys)
        {
            DailyQuestPlayerPrefData l_data = DailyQuestManager.Instance._playerPrefValues[_pref];
            _saveData.mKeys.Add(_pref);
            _saveData.mValues.Add(l_data);
        }
        Playblazer.PBManager.instance.SaveDailyQuestData(_saveData, true);
    }

    #endregion
}

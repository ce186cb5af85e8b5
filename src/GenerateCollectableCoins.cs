/*
 * Spawns a flying coin, gold or XP object at a start position aimed at a HUD target, and for daily
 * quest rewards also credits the currency and reports it to analytics. Each public generate method
 * sets the flag on the shared instance and starts the IntializeObjs coroutine with a fixed pattern
 * of booleans and ids that chooses the prefab and the reward source. The coroutine instantiates
 * the prefab, fills fields on its MoveCollectable component (target, achievement, mission or quest
 * ids, first and last markers) and pauses in real time between spawns. The static instance lets
 * other code reach one component without a scene reference.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/**********
 * Description: This script is used for genreating and adding coins and golds to menu HUD if they are collected
 * through achievements, mission, quest, etc.
 * *****/

public class GenerateCollectableCoins : MonoBehaviour
{
    /// <summary>
    /// Only the in-game coin is reparented under this transform; every other prefab is instantiated
    /// without a parent and stays at the scene root.
    /// </summary>
    public Transform parentObj;
    public GameObject coinObj;
    public GameObject coinObjInGame;
    public GameObject goldObj;
    public GameObject xpObj;
    public GameObject coinObjFortuneWheel;
    public GameObject goldObjFortuneWheel;

    public Animator inGameHUDCoinAnimator;
    public Animator inMenuHUDCoinAnimator;
    public Animator inMenuHUDGoldAnimator;
    public Animator inMenuHUDXPAnimator;
    /// <summary>
    /// Set by whichever component runs Awake or Start first; later components leave it unchanged.
    /// The generate methods write isMenuHUD through this reference, not through their own
    /// component.
    /// </summary>
    public static GenerateCollectableCoins instance;
    /// <summary>
    /// Every generate method writes true here except GenerateCoinsInGame, which writes false; Start
    /// also resets it to false.
    /// </summary>
    public bool isMenuHUD;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    /// <summary>
    /// Repeats the Awake assignment, then clears isMenuHUD. Start runs after Awake, so a generate
    /// call made between the two has its true flag reset here.
    /// </summary>
    void Start()
    {
        if (instance == null)
        {
            instance = this;
        }
        isMenuHUD = false;
    }

    /// <summary>
    /// The achievement id is copied onto the spawned coin only when it is 0 or greater; -1 leaves
    /// the coin without an id.
    /// </summary>
    public void GenerateCoinsForAchievement(int size, Vector3 startPos, Vector3 targetPos, int id)
    {
        instance.isMenuHUD = true;
        StartCoroutine(IntializeObjs(size, startPos, targetPos, false, false, false, true, id, false, -1, -1, false, -1));
    }

    /// <summary>
    /// Same as the achievement coin path, but isXP is set, so the XP prefab is spawned instead.
    /// </summary>
    public void GenerateXPForAchievement(int size, Vector3 startPos, Vector3 targetPos, int id)
    {
        instance.isMenuHUD = true;
        StartCoroutine(IntializeObjs(size, startPos, targetPos, false, true, false, true, id, false, -1, -1, false, -1));
    }

    /// <summary>
    /// The mission set id and mission id are copied to the coin only when both are 0 or greater.
    /// </summary>
    public void GenerateCoinsForMission(int size, Vector3 startPos, Vector3 targetPos, int missionSetId, int missionid)
    {
        instance.isMenuHUD = true;
        StartCoroutine(IntializeObjs(size, startPos, targetPos, false, false, false, false, -1, true, missionSetId, missionid, false, -1));
    }

    public void GenerateXPForMission(int size, Vector3 startPos, Vector3 targetPos, int missionSetId, int missionid)
    {
        instance.isMenuHUD = true;
        StartCoroutine(IntializeObjs(size, startPos, targetPos, false, true, false, false, -1, true, missionSetId, missionid, false, -1));
    }

    /// <summary>
    /// Unlike the achievement and mission paths, the coroutine credits the quest reward to
    /// GameManager.TC at the moment the coin is spawned.
    /// </summary>
    public void GenerateCoinsForQuest(int size, Vector3 startPos, Vector3 targetPos, int questId)
    {
        instance.isMenuHUD = true;
        StartCoroutine(IntializeObjs(size, startPos, targetPos, false, false, false, false, -1, false, -1, -1, true, questId));
    }

    /// <summary>
    /// Gold counterpart of the quest coin path: gems are credited to GameManager.TG at spawn time.
    /// </summary>
    public void GenerateGoldForQuest(int size, Vector3 startPos, Vector3 targetPos, int questId)
    {
        instance.isMenuHUD = true;
        StartCoroutine(IntializeObjs(size, startPos, targetPos, true, false, false, false, -1, false, -1, -1, true, questId));
    }

    public void GenerateCoins(int size, Vector3 startPos, Vector3 targetPos)
    {
        instance.isMenuHUD = true;
        StartCoroutine(IntializeObjs(size, startPos, targetPos, false, false, false, false, -1, false, -1, -1, false, -1));
    }

    /// <summary>
    /// Only this method clears isMenuHUD and selects the in-game coin prefab, which receives no
    /// achievement, mission or quest ids.
    /// </summary>
    public void GenerateCoinsInGame(int size, Vector3 startPos, Vector3 targetPos)
    {
        instance.isMenuHUD = false;
        StartCoroutine(IntializeObjs(size, startPos, targetPos, false, false, true, false, -1, false, -1, -1, false, -1));
    }

    public void GenerateXP(int size, Vector3 startPos, Vector3 targetPos)
    {
        instance.isMenuHUD = true;
        StartCoroutine(IntializeObjs(size, startPos, targetPos, false, true, false, false, -1, false, -1, -1, false, -1));
    }

    public void GenerateGolds(int size, Vector3 startPos, Vector3 targetPos)
    {
        instance.isMenuHUD = true;
        StartCoroutine(IntializeObjs(size, startPos, targetPos, true, false, false, false, -1, false, -1, -1, false, -1));
    }

    /// <summary>
    /// The flags are checked in a fixed order: isXP first, then isGold, then isInGameCoin. For
    /// example, if isGold and isXP are both true, XP is spawned.
    /// </summary>
    IEnumerator IntializeObjs(int size, Vector3 startPos, Vector3 targetPos, bool isGold, bool isXP, bool isInGameCoin, bool isAchievement, int id, bool isMission, int setID, int missionId, bool isQuest, int questId)
    {
        int i = 0;
        // Any size above 1 becomes 1, so each call spawns at most one object. A size of 0 or less
        // skips the loop and spawns nothing.
        if(size > 1)
        {
            size = 1;
        }
        while (i < size)
        {
            GameObject obj;
            if (isXP == false)
            {
                if (isGold == false)
                {
                    if (isInGameCoin == true)
                    {
                        obj = Instantiate(coinObjInGame, startPos, Quaternion.identity);
                        obj.transform.SetParent(parentObj);
                    }
                    else
                    {
                        obj = Instantiate(coinObj, startPos, Quaternion.identity);
                        if(isAchievement && id > -1)
                        {
                            obj.GetComponent<MoveCollectable>().achievementId = id;
                        }
                        if (isMission && setID > -1 && missionId > -1)
                        {
                            obj.GetComponent<MoveCollectable>().missionSetID = setID;
                            obj.GetComponent<MoveCollectable>().missionID = missionId;
                        }
                        if (isQuest && questId > -1)
                        {
                            obj.GetComponent<MoveCollectable>().questId = questId;
                            // Ids from 1 up to the quest count index the daily quest list
                            // one-based. For example, with 5 quests, questId 3 reads entry 2. A
                            // larger id is handled as a milestone reward instead.
                            if (questId <= DailyQuestManager.list_DailyQuest.Count)
                            {
                                // The coins are added at once. The analytics globals below are
                                // then filled from the same quest entry before the
                                // currency_sourced event is sent.
                                GameManager.TC += DailyQuestManager.list_DailyQuest[questId - 1].m_iCoinRewards;
                                PlayerExperience.IncreaseXPForSourceAndSync();
                                DailyQuestUIHandler.Instance.questUIObjects[questId - 1].GetComponent<UIForDailyQuest>().OnClaimAfterAddingCoins();
                                Global.sourceType = "Daily Quest Reward";
                                Global.gcSourced = DailyQuestManager.list_DailyQuest[questId - 1].m_iCoinRewards.ToString();
                                Global.pcSourced = "0";
                                Global.gcSourcedDouble = (double)DailyQuestManager.list_DailyQuest[questId - 1].m_iCoinRewards;
                                Global.pcSourcedDouble = (double)0;
                                Global.monetizedGCCollection += (float)DailyQuestManager.list_DailyQuest[questId - 1].m_iCoinRewards;
                                Global.monetizedPCCollection = Global.monetizedPCCollection;
                                Global.xpSourced = (double)DailyQuestManager.list_DailyQuest[questId - 1].m_iXPRewards;
                                Global.sourceName = "" + DailyQuestManager.list_DailyQuest[questId - 1].m_strEnglishTitleForAnalytics;
                                Global.offerID = "null";
                                Global.pitchResult = "null";
                                Global.pitchID = "null";
                                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);
                            }

                            else
                            {
                                // The milestone amount comes from the first milestone data entry,
                                // indexed by the current milestone repeat count. XP is reported as
                                // zero and the source name as "null".
                                GameManager.TC += DailyQuestServerHandler.Instance.lis_dailyQuestMilestoneData[0].arr_iCoinRewards[DailyQuestManager.iDailyQuestMilestoneRepeatCount];
                                PlayerExperience.IncreaseXPForSourceAndSync();
                                Global.sourceType = "Daily Quest Milestone Reward";
                                Global.gcSourced = DailyQuestServerHandler.Instance.lis_dailyQuestMilestoneData[0].arr_iCoinRewards[DailyQuestManager.iDailyQuestMilestoneRepeatCount].ToString();
                                Global.pcSourced = "0";
                                Global.gcSourcedDouble = (double)DailyQuestServerHandler.Instance.lis_dailyQuestMilestoneData[0].arr_iCoinRewards[DailyQuestManager.iDailyQuestMilestoneRepeatCount];
                                Global.pcSourcedDouble = (double)0;
                                Global.monetizedGCCollection += (float)DailyQuestServerHandler.Instance.lis_dailyQuestMilestoneData[0].arr_iCoinRewards[DailyQuestManager.iDailyQuestMilestoneRepeatCount];
                                Global.monetizedPCCollection = Global.monetizedPCCollection;
                                Global.xpSourced = (double)0;
                                Global.sourceName = "null";
                                Global.offerID = "null";
                                Global.pitchResult = "null";
                                Global.pitchID = "null";
                                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);
                            }
                            // Runs after both the quest and milestone credits, so the treasury is
                            // refreshed after either balance change.
                            MainMenuState.instance.UpdateTreasury();
                        }
                    }
                }
                else
                {
                    // Gold ignores achievement and mission ids. Only a quest id credits gems,
                    // mirroring the coin branch but using the gem reward fields and the pc
                    // analytics values.
                    obj = Instantiate(goldObj, startPos, Quaternion.identity);
                    if (isQuest && questId > -1)
                    {
                        if (questId <= DailyQuestManager.list_DailyQuest.Count)
                        {
                            GameManager.TG += DailyQuestManager.list_DailyQuest[questId - 1].m_iGemRewards;
                            PlayerExperience.IncreaseXPForSourceAndSync();
                            DailyQuestUIHandler.Instance.questUIObjects[questId - 1].GetComponent<UIForDailyQuest>().OnClaimAfterAddingCoins();
                            Global.sourceType = "Daily Quest Reward";
                            Global.gcSourced = "0";
                            Global.pcSourced = DailyQuestManager.list_DailyQuest[questId - 1].m_iGemRewards.ToString();
                            Global.gcSourcedDouble = (double)0;
                            Global.pcSourcedDouble = (double)DailyQuestManager.list_DailyQuest[questId - 1].m_iGemRewards;
                            Global.monetizedGCCollection = Global.monetizedGCCollection;
                            Global.monetizedPCCollection += (float)DailyQuestManager.list_DailyQuest[questId - 1].m_iGemRewards;
                            Global.xpSourced = DailyQuestManager.list_DailyQuest[questId - 1].m_iXPRewards;
                            Global.sourceName = "" + DailyQuestManager.list_DailyQuest[questId - 1].m_strEnglishTitleForAnalytics;
                            Global.offerID = "null";
                            Global.pitchResult = "null";
                            Global.pitchID = "null";
                            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);
                        }

                        else
                        {
                            // Same milestone lookup as the coin branch, but reads the gem reward
                            // array.
                            GameManager.TG += DailyQuestServerHandler.Instance.lis_dailyQuestMilestoneData[0].arr_iGemRewards[DailyQuestManager.iDailyQuestMilestoneRepeatCount];
                            PlayerExperience.IncreaseXPForSourceAndSync();
                            Global.sourceType = "Daily Quest Milestone Reward";
                            Global.gcSourced = "0";
                            Global.pcSourced = DailyQuestServerHandler.Instance.lis_dailyQuestMilestoneData[0].arr_iGemRewards[DailyQuestManager.iDailyQuestMilestoneRepeatCount].ToString();
                            Global.gcSourcedDouble = (double)0;
                            Global.pcSourcedDouble = (double)DailyQuestServerHandler.Instance.lis_dailyQuestMilestoneData[0].arr_iGemRewards[DailyQuestManager.iDailyQuestMilestoneRepeatCount];
                            Global.monetizedGCCollection = Global.monetizedGCCollection;
                            Global.monetizedPCCollection += (float)DailyQuestServerHandler.Instance.lis_dailyQuestMilestoneData[0].arr_iGemRewards[DailyQuestManager.iDailyQuestMilestoneRepeatCount];
                            Global.xpSourced = (double)0;
                            Global.sourceName = "null";
                            Global.offerID = "null";
                            Global.pitchResult = "null";
                            Global.pitchID = "null";
                            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);
                        }
                        MainMenuState.instance.UpdateTreasury();
                    }
                }
            }

            else
            {
                // XP objects take achievement and mission ids like coins but never quest ids. They
                // are marked isXP on their MoveCollectable.
                obj = Instantiate(xpObj, startPos, Quaternion.identity);
                if (isAchievement && id > -1)
                {
                    obj.GetComponent<MoveCollectable>().achievementId = id;
                }
                if (isMission && setID > -1 && missionId > -1)
                {
                    obj.GetComponent<MoveCollectable>().missionSetID = setID;
                    obj.GetComponent<MoveCollectable>().missionID = missionId;
                }
                obj.GetComponent<MoveCollectable>().isXP = true;
            }
            // Every object spawned by one call receives the same target position.
            obj.GetComponent<MoveCollectable>().targetPos = targetPos;
            // Because size is clamped to 1, the single object gets both flags: i is 0 and size - 1
            // is also 0.
            if(i == 0)
            {
                obj.GetComponent<MoveCollectable>().isFirstCoinAdded = true;
            }
            if(i==(size - 1))
            {
                obj.GetComponent<MoveCollectable>().isLastCoinAdded = true;
            }
            // WaitForSecondsRealtime ignores Time.timeScale, so the pause still passes while game
            // time is stopped. The tiny duration amounts to waiting about one frame.
            yield return new WaitForSecondsRealtime(0.00000001f);// Time between spawns.
            i++;
        }
    }
}

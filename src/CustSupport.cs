/*
 * Applies customer-support restores that arrive in Global.FirebaseMessage as pipe-separated key
 * and JSON pairs. CheckSavePlayerLostData marks a restore as pending and notes whether the current
 * menu allows it. SavePlayerLostData splits the message into CustomerLostData pairs and hands each
 * one to FireBaseDataJosonSerializationStr, which decodes a PUSH, ENABLE or CLEAR payload and
 * writes it straight into the static Global, PlayerExperience and PlayerPrefs state before saving
 * to the cloud. Level progress from a PUSH goes through
 * UnlockItemsAccordingToLevelProgressionPerCity, which marks onboarding steps done and calls the
 * city's CheckForItemUnlocking method to set unlock flags and raise
 * Global.totalNumberOfItemsUnlocked. All shared state is static, so callers need no component
 * instance, and SavePlayerLostData resets the list and flags once it has applied a batch.
 */
using System;
using System.Linq;
using Playblazer;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps all of its restore state in static fields, so code in other classes can reach it without a
/// reference to a component; the instance members are empty.
/// </summary>
public class CustSupport : MonoBehaviour
{
    #region references
    /// <summary>
    /// Achievement ids filled by the CLEAR case; SavePlayerLostData completes each id after every
    /// pair has run and then sets this back to null.
    /// </summary>
    public static int[] Achievments = null;
    /// <summary>
    /// Default payload that TestRun serializes and replays through the PUSH case.
    /// </summary>
    public static Push1 push1 = new Push1();
    /// <summary>
    /// Default payload that ChallengeProgressionCheat serializes and replays through the ENABLE
    /// case.
    /// </summary>
    public static Enable enable = new Enable();
    /// <summary>
    /// Set to true by the PUSH case whenever its payload lists at least one city; nothing in this
    /// class sets it back to false.
    /// </summary>
    public static bool isCityUnlockedUsingCustomerSupport = false;
    
    /// <summary>
    /// Pairs split from Global.FirebaseMessage, applied in list order and cleared at the end of
    /// SavePlayerLostData.
    /// </summary>
    public static List<CustomerLostData> playerLostData = new List<CustomerLostData>();
    #endregion references
   
    /// <summary>
    /// True from the moment CheckSavePlayerLostData runs until SavePlayerLostData has applied a
    /// non-empty batch.
    /// </summary>
    public static bool isWatingForFixes=false;
    /// <summary>
    /// Set by CheckSavePlayerLostData only on an allowed menu screen with back navigation enabled;
    /// reset after a batch is applied.
    /// </summary>
    public static bool canGo=false;
    
    
    #region UnityCallbacks
    private void Start()
    {
    }

    /// <summary>
    /// Decodes one restore pair and applies it to the game state: Key picks the payload type, and
    /// any key other than PUSH, ENABLE or CLEAR is ignored. PUSH and ENABLE fall back to a newly
    /// constructed object when JsonUtility throws, so a bad payload still runs the rest of its case
    /// with that object's fields, while CLEAR has no such fallback.
    /// </summary>
    public static void FireBaseDataJosonSerializationStr(string Key, string jsonString)
    {
	    switch (Key)
	    {
		    //---------------------------------------PUSH---------------------------------
	    case "PUSH":
		    Push1 push;
		    try
		    {
			    // A parse failure is swallowed here rather than passed to the caller, so one bad
			    // pair does not stop the rest of the batch.
			    push = JsonUtility.FromJson<Push1>(jsonString);
		    }
		    catch (Exception)
		    {
			    push = new Push1();
		    }

		    // Null arrays are replaced with empty ones so the Length reads below, including the
		    // index pairing loop, never touch null.
		    if (push.progressLocation == null)
		    {
			    push.progressLocation = new int[] { };
		    }

		    if (push.progressLevel == null)
		    {
			    push.progressLevel = new int[] { };
		    }

		    // Currency is added, not replaced: a payload with gc 500 raises TC by 500 whatever it
		    // held before. TC takes gc and TG takes pc.
		    GameManager.TC = GameManager.TC + push.gc;
		    GameManager.TG = GameManager.TG + push.pc;

		    // Syncs XP for the sourced currency before the analytics globals are filled in.
		    PlayerExperience.IncreaseXPForSourceAndSync();

		    // These globals describe the currency_sourced event sent below. Fields that do not
		    // apply are set to the literal text null, so values left over from an earlier event
		    // are not reported with this one.
		    Global.sourceType = "CS push as Source";
		    Global.gcSourced = push.gc.ToString();
		    Global.pcSourced = push.pc.ToString();
		    Global.gcSourcedDouble = push.gc;
		    Global.pcSourcedDouble = push.pc;
		    // The monetized totals accumulate across calls, unlike the per-event gcSourced and
		    // pcSourced values above.
		    Global.monetizedGCCollection += push.gc;
		    Global.monetizedPCCollection += push.pc;

		    Global.sourceName = "null";
		    Global.offerID = "null";
		    Global.pitchResult = "null";
		    Global.pitchID = "null";
		    AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);

		    // Setting XP
		    if (push.xp != 0)
		    {
			    // Zero in the payload means leave XP alone; any other value overwrites PX outright
			    // instead of adding to it.
			    PlayerExperience.PX = push.xp;
		    }

		    if (push.playerLevel != 0)
		    {
			    // Same rule for the player level: zero keeps the current level, any other value
			    // replaces it.
			    PlayerExperience.PL = push.playerLevel;
			    // Reaching level 3 through a restore stamps the offer trigger time, but only while
			    // the starter-pack timer is still running and no offer is already available.
			    if (PlayerExperience.PL >= 3 && !PitchSystem.IsStarterPackTimerEnded && !PitchSystem.IsOfferAvailable)
			    {
				    Global.OfferTriggerTime = DateTime.Now.ToString();
			    }
		    }

		    if (push.progressLocation != null && push.progressLocation.Length > 0)
		    {
			    // Every listed city number up to Global.totalCitiesImplemented is marked unlocked
			    // and saved under CUL plus the number, e.g. CUL4 for city 4; larger numbers are
			    // skipped.
			    isCityUnlockedUsingCustomerSupport = true;
			    for (int l = 0; l < push.progressLocation.Length; l++)
			    {
				    int cityNo = push.progressLocation[l];
				    if (cityNo <= Global.totalCitiesImplemented)
				    {
					    Global.citiesUnlocked[cityNo] = true;
					    PlayerPrefsX.SetBool("CUL" + cityNo, Global.citiesUnlocked[cityNo]);
					    // The list doubles as a once-per-city guard, so a city that is already
					    // queued is not saved to the cloud again by this call.
					    if (!Global.listOfKeysToBePushedtoCloud.Contains(cityNo))
					    {
						    Global.listOfKeysToBePushedtoCloud.Add(cityNo);
						    GoogleCloudSave.instance.SaveCityDataOnCloud(cityNo);
					    }
				    }

			    }
		    }

		    // Levels pair with locations by index. When progressLevel is longer its tail is cut
		    // off: with progressLocation [0, 2] and progressLevel [10, 5, 7], arrayDiff is 1, city
		    // 0 gets 10, city 2 gets 5 and the 7 is dropped. When progressLevel is shorter, the
		    // loop stops at its length and the remaining cities are only unlocked.
		    int arrayDiff = 0;
		    if (push.progressLevel.Length > 0)
		    {
			    if (push.progressLevel.Length > push.progressLocation.Length)
			    {
				    arrayDiff = push.progressLevel.Length - push.progressLocation.Length;
			    }

			    for (int l = 0; l < push.progressLevel.Length - arrayDiff; l++)
			    {
				    int cityNo = push.progressLocation[l];
				    // Same upper bound as the unlock loop above, so a city gets level progress
				    // only if it could also be unlocked.
				    if (cityNo <= Global.totalCitiesImplemented)
				    {
					    // Runs before latestLevelUnlocked is updated below, so any city check that
					    // reads latestLevelUnlocked sees the value from before this push.
					    UnlockItemsAccordingToLevelProgressionPerCity(cityNo, push.progressLevel[l]);

					    // Index of the city's first level in the flat starsAchievedPerLevel array:
					    // with 40 levels per city, city 2 starts at slot 80.
					    int temp = Global.totalLevelsPerCity[cityNo] * (cityNo);


					    int add = 1;
					    for (int i = 0; i < push.progressLevel[l]; i++)
					    {
						    // Each cleared level gets three stars, but at most 40 levels are
						    // filled per city; from the 41st the loop breaks.
						    if (i < 40)
						    {
							    Global.starsAchievedPerLevel[temp] = 3;

							    // levelAllStars holds per-city strings built from the unlock flag
							    // and the current latest level; allStarLevelsCountPerCity rises
							    // only when a string is added that was not there before.
							    if (!Global.levelAllStars.ContainsKey(cityNo))
							    {
								    List<string> tempList = new List<string>();
								    tempList.Add(Global.citiesUnlocked[cityNo] + "_" + Global.latestLevelUnlocked[cityNo]);
								    Global.levelAllStars.Add(cityNo, tempList);
								    Global.allStarLevelsCountPerCity[cityNo]++;
							    }
							    else
							    {
								    List<string> tempList = new List<string>();
								    // The list fetched here is the one already stored in the
								    // dictionary, so adding to it updates the dictionary entry
								    // directly.
								    tempList = Global.levelAllStars[cityNo];
								    if (!tempList.Contains(Global.citiesUnlocked[cityNo] + "_" + Global.latestLevelUnlocked[cityNo]))
								    {
									    tempList.Add(Global.citiesUnlocked[cityNo] + "_" + Global.latestLevelUnlocked[cityNo]);
									    Global.levelAllStars[cityNo] = tempList;
									    Global.allStarLevelsCountPerCity[cityNo]++;
								    }
							    }

							    // temp moves to the next level's slot, and add ends one above the
							    // number of levels that were starred.
							    temp++;
							    add++;
							    PlayerPrefsX.SetBool("CUL" + cityNo, Global.citiesUnlocked[cityNo]);
						    }
						    else
						    {
							    break;
						    }

					    }

					    // The latest unlocked level becomes the cleared count plus one: progress
					    // 10 gives 11, while progress above 40 gives 41 because of the cap.
					    Global.latestLevelUnlocked[cityNo] = add;
					    // The PlayerPrefs copy is the Shuffle of that value under
					    // latestLevelUnlocked plus the city number, e.g. latestLevelUnlocked2, not
					    // the plain number.
					    PlayerPrefs.SetInt("latestLevelUnlocked" + cityNo, Shuffle(Global.latestLevelUnlocked[cityNo]));
				    }

			    }

			    // Stars are saved once after all cities have been filled instead of once per
			    // level.
			    Global.SaveStarsAchievedPerLevel();
		    }

		    // -1 in the same list marks the general game data as pending and is added only once,
		    // like the city numbers.
		    if (!Global.listOfKeysToBePushedtoCloud.Contains(-1))
		    {
			    Global.listOfKeysToBePushedtoCloud.Add(-1);
		    }

		    // The cloud saves run after every local change in this case, so they carry the
		    // restored values.
		    GoogleCloudSave.instance.SavePBGameDataToCloud();

		    PBManager.instance.PostAllKeyDictionaryToCloud();

		    // Unity object test: the quest refresh is skipped when no quest manager exists.
		    if (DailyQuestManager.Instance)
		    {
			    DailyQuestManager.Instance.SetQuestDataOnGameStart();
		    }

		    break;
		    //---------------------------------------PUSH ENDS----------------------------

		    //---------------------------------------ENABLE-------------------------------
	    case "ENABLE":
		    Enable enable;
		    try
		    {
			    enable = JsonUtility.FromJson<Enable>(jsonString);
		    }
		    catch (Exception)
		    {
			    // Same fallback as PUSH: a payload that fails to parse behaves like a new Enable.
			    enable = new Enable();
		    }

		    // Null becomes empty so the loop below is skipped when no auto cookers are listed.
		    if (enable.AutoCooker == null)
		    {
			    enable.AutoCooker = new int[] { };
		    }

		    if (enable.AutoCooker.Length > 0)
		    {
			    for (int l = 0; l < enable.AutoCooker.Length; l++)
			    {
				    // Each id enables, purchases and unlocks the automatic appliance of one city;
				    // ids without a case here are ignored.
				    switch (enable.AutoCooker[l])
				    {
					    case 0:
						    Global.isAutoCookerEnabledForPasta = true;
						    Global.isAutoCookerPurchased = true;
						    Global.isAutoCookerUnlockedForPasta = true;
						    break;
					    case 2:
						    Global.isAutoCookerEnabledForMaxicon = true;
						    Global.isAutoCookerPurchasedForMaxicon = true;
						    Global.isAutoCookerUnlockedForMaxicon = true;
						    break;
					    case 5:
						    Global.isAutoCookerEnabledForAsian = true;
						    Global.isAutoCookerPurchasedForAsian = true;
						    Global.isAutoCookerUnlockedForAsian = true;
						    break;
					    case 6:
						    Global.isAutoOvenEnabledForBBQ = true;
						    Global.isAutoOvenPurchasedForBBQ = true;
						    Global.isAutoOvenUnlockedForBBQ = true;
						    break;
					    case 7:
						    Global.isAutoCookerEnabledForBreakfast = true;
						    Global.isAutoCookerPurchasedForBreakFast = true;
						    Global.isAutoCookerUnlockedForBreakFast = true;
						    break;
					    case 9:
						    Global.isAutoCookerEnabledForIceCream = true;
						    Global.isAutoCookerPurchasedForIceCream = true;
						    Global.isAutoCookerUnlockedForIceCream = true;
						    break;
					    case 10:
						    Global.isAutoCookerEnabledForBubbleTea = true;
						    Global.isAutoCookerPurchasedForBubbleTea = true;
						    Global.isAutoCookerUnlockedForBubbleTea = true;
						    break;
					    case 12:
						    Global.isAutoCookerEnabledForAlpine = true;
						    Global.isAutoCookerPurchasedForAlpine = true;
						    Global.isAutoCookerUnlockedForAlpine = true;
						    break;
					    case 13:
						    Global.isAutoCookerEnabledForTapas = true;
						    Global.isAutoCookerPurchasedForTapas = true;
						    Global.isAutoCookerUnlockedForTapas = true;
						    break;
					    case 14:
						    Global.isAutoCookerEnabledForSpaceStreet = true;
						    Global.isAutoCookerPurchasedForSpaceStreet = true;
						    Global.isAutoCookerUnlockedForSpaceStreet = true;
						    break;
					    case 15:
						    Global.isAutoOvenEnabledForRamen = true;
						    Global.isAutoOvenPurchasedForRamen = true;
						    Global.isAutoOvenUnlockedForRamenStreet = true;
						    break;
					    case 16:
						    Global.IsAutoCookerEnabledForTacoStreet = true;
						    Global.isAutoCookerPurchasedForTaco = true;
						    Global.isAutoCookerUnlockedForTaco = true;
						    break;
				    }
			    }
		    }

		    // Challenge progress goes only to the city in Global.cityIDForEnableChallenge, which
		    // is set outside this method; -1 means no city, and the block is skipped.
		    if (Global.cityIDForEnableChallenge != -1)
		    {
			    // Start of that city's block in starsAchievedPerChallangeLevel, found the same way
			    // as for normal levels: per-city count times city id.
			    int temp = Global.totalChallengeLevelsPerCity[Global.cityIDForEnableChallenge] * (Global.cityIDForEnableChallenge);
			    int add = 1;
			    // Each of the first challengeProgress challenge levels gets one star; unlike the
			    // PUSH loop there is no 40-level cap here.
			    for (int i = 0; i < enable.challengeProgress; i++)
			    {
				    Global.starsAchievedPerChallangeLevel[temp] = 1;
				    //Total all stars
				    if (!Global.levelAllStars.ContainsKey(Global.cityIDForEnableChallenge))
				    {
					    List<string> tempList = new List<string>();
					    // Shares levelAllStars and allStarLevelsCountPerCity with the normal-level
					    // code under the same city key, but builds the string from the challenge
					    // latest level.
					    tempList.Add(Global.citiesUnlocked[Global.cityIDForEnableChallenge] + "_" + Global.latestChallangeLevelUnlocked[Global.cityIDForEnableChallenge]);
					    Global.levelAllStars.Add(Global.cityIDForEnableChallenge, tempList);
					    Global.allStarLevelsCountPerCity[Global.cityIDForEnableChallenge]++;
				    }
				    else
				    {
					    List<string> tempList = new List<string>();
					    tempList = Global.levelAllStars[Global.cityIDForEnableChallenge];
					    if (!tempList.Contains(Global.citiesUnlocked[Global.cityIDForEnableChallenge] + "_" + Global.latestChallangeLevelUnlocked[Global.cityIDForEnableChallenge]))
					    {
						    tempList.Add(Global.citiesUnlocked[Global.cityIDForEnableChallenge] + "_" + Global.latestChallangeLevelUnlocked[Global.cityIDForEnableChallenge]);
						    Global.levelAllStars[Global.cityIDForEnableChallenge] = tempList;
						    Global.allStarLevelsCountPerCity[Global.cityIDForEnableChallenge]++;
					    }
				    }

				    temp++;
				    add++;
			    }

			    // Ends at challengeProgress plus one, e.g. 6 for a progress of 5, and stays 1 when
			    // the progress is 0.
			    Global.latestChallangeLevelUnlocked[Global.cityIDForEnableChallenge] = add;
			    // Stars and city details are saved separately, both after the loop.
			    Global.SaveChallangeStarsAchievedPerLevel();
			    Global.SaveChallengeCityDetails();
		    }
		    // Seasonal stars are written only while an event is running; the first
		    // SeasonalEventLevelProgress entries get one star each and are saved once afterwards.
		    if (SeasonalEventManager.isSeasonalEventRunning)
		    {
			    for (int i = 0; i < enable.SeasonalEventLevelProgress; i++)
			    {
				    Global.starsAchievedPerSeasonalEvent[i] = 1;
			    }

			    Global.SaveEventStarsAchievedPerLevel();
		    }
		    break;
		    //---------------------------------------ENABLE ENDS--------------------------

	    case "CLEAR":
		    // There is no try or catch here: malformed JSON, or an item that int.Parse rejects,
		    // such as the empty string a trailing comma leaves, throws out of this method and out
		    // of the loop in SavePlayerLostData, so the rest of that batch is not applied.
		    Clear clear = JsonUtility.FromJson<Clear>(jsonString);
		    // Comma-separated ids become ints in order: "1,4,7" gives [1, 4, 7].
		    int[] Array = clear.Achievement.Split(',').Select(int.Parse).ToArray();
		    if (Array != null)
		    {
			    // Replaces any earlier array instead of merging, so with two CLEAR pairs in one
			    // batch only the ids of the last one are completed.
			    Achievments = new int[Array.Length];
			    for (int i = 0; i < Array.Length; i++)
			    {
				    Achievments[i] = Array[i];
			    }
		    }
		    break;
	    }

    }

    /// <summary>
    /// Applies every pending restore. The message format is key|value|key|value; each key is
    /// trimmed and the value after it is passed on as is.
    /// </summary>
    public static void SavePlayerLostData()
    {
	    if (!string.IsNullOrEmpty(Global.FirebaseMessage))
	    {
		    // "PUSH|{...}|CLEAR|{...}" gives two pairs. A trailing | adds an empty key at an even
		    // index, which the check below skips, but a final non-empty key with nothing after it
		    // makes datas[i + 1] run past the end of the array and throw.
		    string[] datas = Global.FirebaseMessage.Split('|');
		    for (int i = 0; i < datas.Length; i=i+2)
		    {
			    datas[i] = datas[i].Trim();
			    if (!string.IsNullOrEmpty(datas[i]))
			    {
				    // Pairs are appended to the static list, so they join any entries still in it
				    // from an earlier call.
				    playerLostData.Add(new CustomerLostData(datas[i], datas[i + 1]));
			    }
		    }
	    }

	    // The apply step depends only on the list, so it also runs when the message is empty but
	    // earlier pairs remain.
	    if (playerLostData != null && playerLostData.Count > 0)
	    {
		    // Pairs run in message order. CLEAR only fills Achievments, which are completed after
		    // this loop, so its place in the message does not matter.
		    for (int m = 0; m < playerLostData.Count; m++)
		    {
			    //Custom serialisable class with property to store different pairs. 
			    FireBaseDataJosonSerializationStr(playerLostData[m].Key,playerLostData[m].Value);
		    }

		    if (CustSupport.Achievments != null && CustSupport.Achievments.Length > 0)
		    {
			    for (int arrayCounter = 0; arrayCounter < CustSupport.Achievments.Length; arrayCounter++)
			    {
				    // Each id is an index into customAchievements: progress is set to the target,
				    // the achievement is marked unlocked and it is saved on its own.
				    CustomAchievementsManager.customAchievements[CustSupport.Achievments[arrayCounter]].currentProgress = CustomAchievementsManager.customAchievements[CustSupport.Achievments[arrayCounter]].targetProgress;
				    CustomAchievementsManager.customAchievements[CustSupport.Achievments[arrayCounter]].isUnlocked = true;
				    CustomAchievementsManager.instance.SaveCustomAchievements(CustSupport.Achievments[arrayCounter]);
			    }

		    }

		    // Cleared so the next batch does not complete the same achievements again.
		    CustSupport.Achievments = null;
		    //To Clear List of player lost data.
		    playerLostData.Clear();
			// The treasury display and derived XP are refreshed only after every pair has changed
			// the state.
			MainMenuState.instance.UpdateTreasury();
			PlayerExperience.CalculatePlayerExperience();
		    // If the city selection screen is showing, it is reloaded so it reflects the restored
		    // cities and levels.
		    if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
		    {
			    CitySelectionState.instance.LoadGame();
		    }

		    // The support popup is shown on every applied batch, whichever screen is current.
		    CitySelectionState.instance.EnableCustomerSupportPopup();

		    // Pending flags, the source message and the PB copy of the support data are reset
		    // last, so a later call finds nothing left to apply.
		    isWatingForFixes = false;
		    Global.FirebaseMessage = string.Empty;
		    PBManager.instance.ClearCustomerSupportData();
		    canGo = false;
	    }
    }

    /// <summary>
    /// Marks a restore as pending and sets canGo when the current screen is city selection, level
    /// selection, upgrade or exterior upgrade and back navigation is not disabled; it does not
    /// apply the restore itself. With no MenuSystem instance, canGo keeps its earlier value.
    /// </summary>
    public static void CheckSavePlayerLostData()
    {
	    isWatingForFixes = true;
	    if (MenuSystem.instance != null)
	    {
		    if (MenuSystem.instance.CurrentStateID==StateID.CitySelectionState || MenuSystem.instance.CurrentStateID == StateID.LevelSelectionState ||MenuSystem.instance.CurrentStateID==StateID.UpgradeMenuState || MenuSystem.instance.CurrentStateID == StateID.ExteriorUpgradeState)
		    {
			    if (!MenuSystem.isBackDisabled)
			    {
				    canGo = true;
			    }
		    }
	    }
    }
    void StopApplySave()
    {
    }

    #endregion UnityCallbacks

    //TO UNLOCK ITEMS ON THE BASIS OF LEVELS UNLOCKED
    public static void UnlockItemsAccordingToLevelProgressionPerCity(int cityID, int levelNo)
    {
	    // Marks onboarding steps done and unlocks items for a city from levelNo, its number of
	    // cleared levels. The player-level checks come first and apply whatever city is passed;
	    // the switch then hands levelNo + 1, the next playable level, to that city's item check,
	    // so 10 cleared levels unlock every item whose unlockLevel is 11 or less.
	    if (PlayerExperience.PL > 7)
	    {
		    Global.isCruiseRoyaleOnBoardingDone = true;
		    Global.isExteriorUpgradeOnBoardingDone = true;
		    Global.isMissionOnBoardingDone = true;
	    }

	    // Player level 2 or more marks the early tutorial steps done and turns the demo level off.
	    if (PlayerExperience.PL >= 2)
	    {
		    Global.isPastaOnBoardingDone = true;
		    Global.isCoffeeOnBoardingDone = true;

		    ServerDataHandler.OpenDemoLevel = false;
		    Global.IsDemoLevelCompleted = true;

		    Global.isWelcomingOnBoardingDone = true;
		    Global.isLetsStartCookingOnBoardingDone = true;
		    Global.isAchievementOnBoardingDone = true;
		    Global.isStatUpgradeInfoOnBoardingDone = true;
		    Global.isStatEarningInfoOnBoardingDone = true;
		    Global.isLevelUpOnBoardingDone = true;

		    // Reads the pasta upgrade for Global.cityID, the city currently selected, not for the
		    // cityID argument.
		    int tempPasta = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel;
		    if (tempPasta > 0)
		    {
			    Global.isUpgradeScreenOnBoardingDone = true;
		    }
	    }

	    // Any city other than city 0 counts as having seen the city-unlock onboarding.
	    if (cityID > 0)
	    {
		    Global.IsCityUnlockOnBoardingDone = true;
	    }

	    switch (cityID)
	    {
		    case 0:
			    // Any level on the first exterior upgrade of city 0 marks the exterior onboarding
			    // done.
			    int tempLevel = UpgradeManager.exteriorUpgradePerCity[cityID].interiorUpgrade[0].upgradeLevel;
			    if (tempLevel > 0)
			    {
				    Global.isExteriorUpgradeOnBoardingDone = true;
			    }

			    CheckForItemUnlockingPastaStreet(cityID, levelNo + 1);
			    // These tiers form an else-if chain, so only the highest matching tier runs and
			    // each tier repeats the flags of the lower ones: 15 cleared levels lands in the 12
			    // tier, which adds olives but not garlic bread or cheesecake.
			    if (levelNo >= 22)
			    {
				    Global.isPastaOnBoardingDone = true;
				    Global.isCoffeeOnBoardingDone = true;
				    Global.isWhitePastaOnBoardingDone = true;
				    Global.isGarlicBreadOnBoardingDone = true;
				    Global.isLevelUpOnBoardingDone = true;
				    Global.isBasilUnlockedOnBoardingDone = true;
				    Global.isCheeseUnlockedOnBoardingDone = true;
				    Global.isOlivesUnlockedOnBoardingDone = true;
				    Global.isCheeseCakeOnBoardingDone = true;
				    Global.isWelcomingOnBoardingDone = true;
				    Global.isLetsStartCookingOnBoardingDone = true;
				    Global.isUpgradeScreenOnBoardingDone = true;
				    Global.isMissionOnBoardingDone = true;
				    Global.isAchievementOnBoardingDone = true;
				    Global.isStatUpgradeInfoOnBoardingDone = true;
				    Global.isStatEarningInfoOnBoardingDone = true;
				    Global.IsDemoLevelCompleted = true;
					ServerDataHandler.OpenDemoLevel = false;
			    }
				else if (levelNo >= 18)
			    {
					Global.isPastaOnBoardingDone = true;
					Global.isCoffeeOnBoardingDone = true;
					Global.isWhitePastaOnBoardingDone = true;
					Global.isGarlicBreadOnBoardingDone = true;
					Global.isLevelUpOnBoardingDone = true;
					Global.isBasilUnlockedOnBoardingDone = true;
					Global.isCheeseUnlockedOnBoardingDone = true;
					Global.isOlivesUnlockedOnBoardingDone = true;
					Global.isWelcomingOnBoardingDone = true;
					Global.isLetsStartCookingOnBoardingDone = true;
					Global.isUpgradeScreenOnBoardingDone = true;
					Global.isMissionOnBoardingDone = true;
					Global.isAchievementOnBoardingDone = true;
					Global.isStatUpgradeInfoOnBoardingDone = true;
					Global.isStatEarningInfoOnBoardingDone = true;
					Global.IsDemoLevelCompleted = true;
					ServerDataHandler.OpenDemoLevel = false;
				}
				else if (levelNo >= 12)
			    {
					Global.isPastaOnBoardingDone = true;
					Global.isCoffeeOnBoardingDone = true;
					Global.isWhitePastaOnBoardingDone = true;
					Global.isLevelUpOnBoardingDone = true;
					Global.isBasilUnlockedOnBoardingDone = true;
					Global.isCheeseUnlockedOnBoardingDone = true;
					Global.isOlivesUnlockedOnBoardingDone = true;
					Global.isWelcomingOnBoardingDone = true;
					Global.isLetsStartCookingOnBoardingDone = true;
					Global.isUpgradeScreenOnBoardingDone = true;
					Global.isMissionOnBoardingDone = true;
					Global.isAchievementOnBoardingDone = true;
					Global.isStatUpgradeInfoOnBoardingDone = true;
					Global.isStatEarningInfoOnBoardingDone = true;
					Global.IsDemoLevelCompleted = true;
				    ServerDataHandler.OpenDemoLevel = false;
			    }
				else if (levelNo >= 11)
			    {
					Global.isPastaOnBoardingDone = true;
					Global.isCoffeeOnBoardingDone = true;
					Global.isWhitePastaOnBoardingDone = true;
					Global.isLevelUpOnBoardingDone = true;
					Global.isBasilUnlockedOnBoardingDone = true;
					Global.isCheeseUnlockedOnBoardingDone = true;
					Global.isWelcomingOnBoardingDone = true;
					Global.isLetsStartCookingOnBoardingDone = true;
					Global.isUpgradeScreenOnBoardingDone = true;
					Global.isMissionOnBoardingDone = true;
					Global.isAchievementOnBoardingDone = true;
					Global.isStatUpgradeInfoOnBoardingDone = true;
					Global.isStatEarningInfoOnBoardingDone = true;
					Global.IsDemoLevelCompleted = true;
				    ServerDataHandler.OpenDemoLevel = false;
			    }
				else if (levelNo >= 8)
			    {
				    Global.isPastaOnBoardingDone = true;
				    Global.isCoffeeOnBoardingDone = true;
					Global.isWhitePastaOnBoardingDone = true;
					Global.isLevelUpOnBoardingDone = true;
					Global.isBasilUnlockedOnBoardingDone = true;
					Global.isWelcomingOnBoardingDone = true;
					Global.isLetsStartCookingOnBoardingDone = true;
					Global.isUpgradeScreenOnBoardingDone = true;
					Global.isMissionOnBoardingDone = true;
					Global.isAchievementOnBoardingDone = true;
					Global.isStatUpgradeInfoOnBoardingDone = true;
					Global.isStatEarningInfoOnBoardingDone = true;
					Global.IsDemoLevelCompleted = true;
				    ServerDataHandler.OpenDemoLevel = false;
			    }
			    else if (levelNo >= 4)
			    {
				    Global.isPastaOnBoardingDone = true;
				    Global.isCoffeeOnBoardingDone = true;
				    Global.isWhitePastaOnBoardingDone = true;
				    Global.isLevelUpOnBoardingDone = true;
				    Global.isWelcomingOnBoardingDone = true;
				    Global.isLetsStartCookingOnBoardingDone = true;
				    Global.isUpgradeScreenOnBoardingDone = true;
				    Global.isMissionOnBoardingDone = true;
				    Global.isAchievementOnBoardingDone = true;
				    Global.isStatUpgradeInfoOnBoardingDone = true;
				    Global.isStatEarningInfoOnBoardingDone = true;
				    Global.IsDemoLevelCompleted = true;
				    ServerDataHandler.OpenDemoLevel = false;
			    }
			    else if (levelNo >= 1)
			    {
				    // One to three cleared levels only mark the pasta and coffee steps; the demo
				    // level is left to the checks below.
				    Global.isPastaOnBoardingDone = true;
				    Global.isCoffeeOnBoardingDone = true;
			    }

			    //To handle skip alpha,level 0 sensorbtn delete onboarding
			    if (Global.starsAchievedPerLevel[0] > 0)
			    {
				    // A star on level 0 also points ServerDataHandler at the main menu scene
				    // instead of the demo.
				    Global.isWelcomingOnBoardingDone = true;
				    ServerDataHandler.OpenDemoLevel = false;
				    Global.IsDemoLevelCompleted = true;
				    ServerDataHandler.instance.sceneName = "MainMenu";
			    }

			    //To handle skip alpha, level 1 table appliance trays onboarding
			    if (Global.starsAchievedPerLevel[1] > 0)
			    {
				    Global.isLetsStartCookingOnBoardingDone = true;
			    }


			    // When the demo level is enabled but not yet completed, it is reopened, the music
			    // fades out and every cloud object is shown; when the demo is disabled, it counts
			    // as completed.
			    if (Global.isDemoLevelEnabled)
			    {
				    if (!Global.IsDemoLevelCompleted)
				    {
					    ServerDataHandler.OpenDemoLevel = true;
					    ChristmasMusicManager.instance.FadeOut(ChristmasMusicManager.instance.bgSoundPlay, 0.01f);

					    for (int i = 0; i < ServerDataHandler.instance.cloudObj.Length; i++)
					    {
						    ServerDataHandler.instance.cloudObj[i].SetActive(true);
					    }
				    }
			    }
			    else
			    {
				    Global.IsDemoLevelCompleted = true;
				    ServerDataHandler.OpenDemoLevel = false;
			    }

			    break;
		    case 1:
			    // Pizza tiers: 5 or more cleared levels mark both pizza steps, 1 to 4 only the
			    // first-order step.
			    if (levelNo >= 5)
			    {
				    Global.isPizzaFirstOrderOnBoardingDone = true;
				    Global.isPizzaBakeWithOliveOnBoardingDone = true;
			    }
				else if (levelNo >= 1)
			    {
				    Global.isPizzaFirstOrderOnBoardingDone = true;
			    }

			    CheckForItemUnlockingPizzaStreet(cityID, levelNo + 1);
			    break;
		    case 2:
			    CheckForItemUnlockingTexMex(cityID, levelNo + 1);
			    break;
		    case 3:
			    // The bakery checks read Global.latestLevelUnlocked[3] instead of levelNo; during
			    // a PUSH this is still the value from before the push. The three ifs are
			    // independent, so a value above 7 sets all four flags.
			    if (Global.latestLevelUnlocked[3] > 1)
			    {
				    Global.isBakerFirstOrderOnBoardingDone = true;
			    }

			    if (Global.latestLevelUnlocked[3] > 4)
			    {
				    Global.isBakerGlazeButterCakeOnBoardingDone = true;
				    Global.isBakerFirstOrderOnBoardingDone = true;
				    Global.IsGlazeUnlockingOnBoardingDone = true;

			    }

			    if (Global.latestLevelUnlocked[3] > 7)
			    {
				    Global.IsMeringueForGarnishingOnBoardingDone = true;
				    Global.isBakerGlazeButterCakeOnBoardingDone = true;
				    Global.isBakerFirstOrderOnBoardingDone = true;
				    Global.IsGlazeUnlockingOnBoardingDone = true;

			    }

			    CheckForItemUnlockingBakery(cityID, levelNo + 1);
			    break;
		    case 4:
			    CheckForItemUnlockingSandwich(cityID, levelNo + 1);
			    break;
		    case 5:
			    CheckForItemUnlockingAsian(cityID, levelNo + 1);
			    break;
		    case 6:
			    CheckForItemUnlockingBBQ(cityID, levelNo + 1);
			       // Same else-if tiering as city 0: 11 to 26 cleared levels set mac and cheese,
			       // grilled corn and mash potato but not corn dog.
			       if (levelNo >= 27)
			    {
				    Global.isCornDogOnBoardingDone = true;
				    Global.isMacNCheeseOnBoardingDone = true;
				    Global.isGrilledCornOnBoardingDone = true;
				    Global.isMashPotatoOnBoardingDone = true;
			    }
			    else if (levelNo >= 11)
			    {
					Global.isMacNCheeseOnBoardingDone = true;
					Global.isGrilledCornOnBoardingDone = true;
				    Global.isMashPotatoOnBoardingDone = true;
			    }
			    else if (levelNo >= 3)
			    {
					Global.isGrilledCornOnBoardingDone = true;
				    Global.isMashPotatoOnBoardingDone = true;
			    }
				else if (levelNo >= 1)
			    {
				    Global.isMashPotatoOnBoardingDone = true;
			    }
			    break;
		    case 7:
			    CheckForItemUnlockingBreakfast(cityID, levelNo + 1);
			    break;
		    case 8:
			    CheckForItemUnlockingWaffle(cityID, levelNo + 1);

			    // These ifs are independent and use strict greater-than, so the level-5 step needs
			    // at least 5 cleared levels (levelNo > 4).
			    if (levelNo > 0)
			    {
				    Global.isLevel_1_OnboardingInWaffleStreetDone = true;
			    }

			    if (levelNo > 4)
			    {
				    Global.isLevel_5_OnboardingInWaffleStreetDone = true;
			    }

			    if (levelNo > 14)
			    {
				    Global.isLevel_15_OnboardingInWaffleStreetDone = true;
			    }

			    if (levelNo > 24)
			    {
				    Global.isLevel_25_OnboardingInWaffleStreetDone = true;
			    }
			    break;
			case 9:
			    CheckForItemUnlockingIcecream(cityID, levelNo + 1);
			    break;
		    case 10:
			    CheckForItemUnlockingBubbleTea(cityID, levelNo + 1);
			    break;
		    case 11:
			    CheckForItemUnlockingFishAndChips(cityID, levelNo + 1);
			    break;
		    case 12:
			    CheckForItemUnlockingAlpineStreet(cityID, levelNo + 1);
			    break;
		    case 13:
			    CheckForItemUnlockingTapasStreet(cityID, levelNo + 1);
			    break;
		    case 14:
			    // One cleared level marks all three Space Street steps at once.
			    if (levelNo > 0)
			    {
				    Global.IsSpaceStreetTripOnBoardingDone = true;
				    Global.IsSpaceStreetGamePlayBoardingDone = true;
				    Global.IsSpaceStreetLevelResultBoardingDone = true;
			    }
			    CheckForItemUnlockingSpaceStreet(cityID, levelNo + 1);
			    break;
		    case 15:
			    if (levelNo > 0)
			    {
				    Global.isRamenStreetLevel1OnBoardingDone = true;
			    }

			    // Each later tier repeats the earlier flags: 12 cleared levels set the level 1, 3
			    // and 11 steps.
			    if (levelNo > 3)
			    {
				    Global.isRamenStreetLevel1OnBoardingDone = true;
				    Global.isRamenStreetLevel3OnBoardingDone = true;
			    }

			    if (levelNo > 11)
			    {
				    Global.isRamenStreetLevel1OnBoardingDone = true;
				    Global.isRamenStreetLevel3OnBoardingDone = true;
				    Global.isRamenStreetLevel11OnBoardingDone = true;
				}

			    if (levelNo > 27)
			    {
				    Global.isRamenStreetLevel1OnBoardingDone = true;
				    Global.isRamenStreetLevel3OnBoardingDone = true;
				    Global.isRamenStreetLevel11OnBoardingDone = true;
					Global.isRamenStreetLevel27OnBoardingDone = true;
				}
				
			    CheckForItemUnlockingRamenStreet(cityID, levelNo + 1);
			    break;
		    case 16:
			    CheckForItemUnlockingTacoStreet(cityID, levelNo + 1);

			    // Independent taco checks: one cleared level sets the three first-level flags,
			    // more than 7 the level-7 step, more than 14 the rice step and more than 18 the
			    // level-18 step.
			    if (levelNo > 0)
			    {
				    Global.isTacoStreetLevel1ChipsOnBoardingDone = true;
				    Global.isTacoStreetLevel1TacoOnBoardingDone = true;
				    Global.tacoSecondCustomerCame = true;
			    }

			    if (levelNo > 7)
			    {
				    Global.tacoLevel7OnBoardingDone = true;
			    }

			    if (levelNo > 14)
			    {
				    Global.isTacoStreetLevel14MexicanRiceOnBoardingDone = true;
			    }

			    if (levelNo > 18)
			    {
				    Global.tacoLevel18OnBoardingDone = true;
			    }
				break;
	    }
    }
    //To unlock items on the basis of what level and which city
    public static void CheckForItemUnlockingPastaStreet(int cityID, int levelNo)
    {
	    #region Duplicate block

	    // Each block compares the level with the unlockLevel stored at a fixed slot of this city's
	    // UpgradeManager tables and tests the flag first, so repeated calls never count the same
	    // item twice. The appetizer and white sauce pasta add 2 to
	    // Global.totalNumberOfItemsUnlocked; the other items add 1.
	    if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[1].unlockLevel)
	    {
		    if (Global.isAppetizerUnlocked == false)
		    {
			    Global.isAppetizerUnlocked = true;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 2;
		    }
	    }

	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[4].unlockLevel)
	    {
		    if (Global.WhiteSaucePastaUnlocked == 0)
		    {
			    Global.WhiteSaucePastaUnlocked = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 2;
			}
	    }

	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[6].unlockLevel)
	    {
		    if (Global.isBasilUnlocked == false)
		    {
			    Global.isBasilUnlocked = true;
			    Global.totalNumberOfItemsUnlocked++;
			}

	    }

	    // The food warmer comes from the appliance table, slot 6, not the ingredient table.
	    if (levelNo >= UpgradeManager.applianceUpgradePerCity[cityID].applianceUpgrade[6].unlockLevel)
	    {
		    if (!Global.isFoodWarmerUnlocked)
		    {
			    Global.isFoodWarmerUnlocked = true;
			    Global.totalNumberOfItemsUnlocked++;
		    }
	    }

		//Condition for ingridients
		if(levelNo >=UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[2].unlockLevel)
	    {
		    // These flags are ints: 1 means unlocked, and any other value counts as locked here.
		    if (Global.Ingredient2Unlocked!=1)
		    {
			    Global.Ingredient2Unlocked = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }

	    }


		    if(levelNo >=UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[3].unlockLevel )
			{
				if (Global.Ingredient3Unlocked != 1)
				{
					Global.Ingredient3Unlocked = 1;
					Global.totalNumberOfItemsUnlocked++;
				}
			
		    }
		    
			// Written with the operands reversed, but the rule is the same: unlocked once
			// unlockLevel is at most levelNo.
			if (UpgradeManager.productUpgradePerCity[cityID].productUpgrade [5].unlockLevel <= levelNo) {
				if(Global.IsSpecialItem_2_Unlocked!=1)
				{
					Global.IsSpecialItem_2_Unlocked = 1;
					 Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 1;
				}

				
			}
	    #endregion
    }

    /// <summary>
    /// Soup adds 2 to the item count; each ingredient and cookies add 1. Ingredient slots 2 to 6
    /// map to avocado, tomato, lettuce, ham and onion in turn, and product slots 1 and 2 to soup
    /// and cookies.
    /// </summary>
    public static void CheckForItemUnlockingSandwich(int cityID, int levelNo)
    {
	    #region Duplicate Block

	    //Condition to unlock soup and cookies product
	    if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[1].unlockLevel )
	    {
		    if (Global.SoupUnlocked == 0)
		    {
			    Global.SoupUnlocked = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 2;
		    }
	    }

	    //Condition to unlock Avocado
	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[2].unlockLevel)
	    {
		    if (Global.SandwichAvocadoUnlocked == 0)
		    {
			    Global.SandwichAvocadoUnlocked = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }
	    }
	    //Condition to unlock tomato	
	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[3].unlockLevel)
	    {
		    if (Global.SandwichTomatoUnlocked == 0)
		    {
			    Global.SandwichTomatoUnlocked = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }
	    }

	    //Condition to unlock Lettuce
	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[4].unlockLevel)
	    {
		    if (Global.SandwichLettuceUnlocked == 0)
		    {
			    Global.SandwichLettuceUnlocked = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }
	    }

	    //Condition to unlock Ham
	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[5].unlockLevel)
	    {
		    if (Global.SandwichHamUnlocked == 0)
		    {
			    Global.SandwichHamUnlocked = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    } 
	    }

	    //Condition to unlock Onion
	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[6].unlockLevel)
	    {
		    if (Global.SandwichOnionUnlocked == 0)
		    {
			    Global.SandwichOnionUnlocked = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }
	    }
	    ////Condition to unlock Cookies
	    if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[2].unlockLevel )
	    {
		    if (Global.CookiesUnlocked == 0)
		    {
			    Global.CookiesUnlocked = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }
	    }
	    #endregion
    }

    /// <summary>
    /// Chicken wings add 2 and every other item 1. The square base uses ingredient slot 1 and the
    /// triangular base slot 2, even though the triangle is checked first; the order of the checks
    /// does not change the result.
    /// </summary>
    public static void CheckForItemUnlockingPizzaStreet(int cityID, int levelNo)
    {
	    #region Duplicate Block 

	    if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[1].unlockLevel)
	    {
		    if (Global.isChickenWingsUnlockedPizzaStreet == false)
		    {
			    Global.isChickenWingsUnlockedPizzaStreet = true;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 2;
		    }
	    }


	    //Condition to unlock pizza base triangular.
	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[2].unlockLevel)
	    {
		    if (Global.PizzaBaseTriangleUnlocked == 0)
		    {
			    Global.PizzaBaseTriangleUnlocked = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }
	    }

	    //Condition to unlock pizza base square.
	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[1].unlockLevel)
	    {
		    if (Global.PizzaBaseSquareUnlocked == 0)
		    {
			    Global.PizzaBaseSquareUnlocked = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }
	    }


	    //Condition to unlock pizza base Olive.
	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[4].unlockLevel)
	    {
		    if (Global.PizzaOliveUnlocked == 0)
		    {
			    Global.PizzaOliveUnlocked = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }

		    // This runs outside the once-only guard, so every call made in the game screen while
		    // the olive step is not done sets onBoardingPlaying again.
		    if (!Global.isPizzaBakeWithOliveOnBoardingDone && MenuSystem.instance.CurrentStateID == StateID.InGameState)
		    {
			    OnBoarding.instance.onBoardingPlaying = true;
		    }
	    }

	    //Condition to unlock pizza jalapeno.
	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[6].unlockLevel)
	    {
		    if (Global.PizzaJalapenoUnlocked == 0)
		    {
			    Global.PizzaJalapenoUnlocked = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }
	    }

	    //Condition to unlock pizza pepperoni.
	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[5].unlockLevel)
	    {
		    if (Global.PizzaPepperoniUnlocked == 0)
		    {
			    Global.PizzaPepperoniUnlocked = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }
	    }

	    //Condition to unlock ChocolateTruffle
	    if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[2].unlockLevel )
	    {
		    if (Global.ChocolateTruffleUnlocked == 0)
		    {
			    Global.ChocolateTruffleUnlocked = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }
	    	}
	    #endregion
    }

    /// <summary>
    /// Corn, chicken steak and chimichanga each add 2 to the item count; rice and churros add 1.
    /// </summary>
    public static void CheckForItemUnlockingTexMex(int cityID, int levelNo)
    {
	    #region Duplicate Block

	    if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[1].unlockLevel)
	    {
		    if (Global.CornUnlocked == 0)
		    {
			    Global.CornUnlocked = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 2;
		    }
	    }



	    //Condition to unlock chicken steak
	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[1].unlockLevel)
	    {
		    if (Global.ChickenSteakUnlocked == 0)
		    {
			    Global.ChickenSteakUnlocked = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 2;
		    }
	    }

	    //Condition to unlock chmichanga
	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[2].unlockLevel)
	    {
		    if (Global.ChimichangaUnlocked == 0)
		    {
			    Global.ChimichangaUnlocked = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 2;
		    }
	    }

	    //Condition to unlock rice
	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[5].unlockLevel)
	    {
		    if (Global.RiceUnlocked == 0)
		    {
			    Global.RiceUnlocked = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }
	    }
	    //Condition to unlock Churros
	    if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[2].unlockLevel )
	    {
		    if (Global.ChurrosUnlocked == 0)
		    {
			    Global.ChurrosUnlocked = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }
	    }
	    #endregion
    }

    /// <summary>
    /// The bakery waffle adds 2; the round base, glaze, the four fruit toppings from ingredient
    /// slots 4 to 7 and the donut add 1 each.
    /// </summary>
    public static void CheckForItemUnlockingBakery(int cityID, int levelNo)
    {
	    #region Duplicate Block 

	    if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[1].unlockLevel )
	    {
		    if (Global.isBakeryWaffleUnlocked == false)
		    {
			    Global.isBakeryWaffleUnlocked = true;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 2;
		    }
	    }

	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[1].unlockLevel)
	    {
		    if (Global.BakeryRoundCakeBaseUnlocked == 0)
		    {
			    Global.BakeryRoundCakeBaseUnlocked = 1;
			    Global.totalNumberOfItemsUnlocked ++;
		    }
	    }

	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[3].unlockLevel)
	    {
		    if (Global.BakeryGlazeUnlocked == 0)
		    {
			    Global.BakeryGlazeUnlocked = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }
	    }

	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[4].unlockLevel)
	    {
		    if (Global.BakeryStrawberryUnlocked == 0)
		    {
			    Global.BakeryStrawberryUnlocked = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }
	    }

	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[5].unlockLevel)
	    {
		    if (Global.BakeryPineappleUnlocked == 0)
		    {
			    Global.BakeryPineappleUnlocked = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }
	    }

	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[6].unlockLevel)
	    {
		    if (Global.BakeryCherryUnlocked == 0)
		    {
			    Global.BakeryCherryUnlocked = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }
	    }

	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[7].unlockLevel)
	    {
		    if (Global.BakeryKiwiUnlocked == 0)
		    {
			    Global.BakeryKiwiUnlocked = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }
	    }

	    //Condition to unlock donut
	    if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[2].unlockLevel)
	    {
		    if (Global.DonutUnlocked == 0)
		    {
			    Global.DonutUnlocked = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }
	    }
	    #endregion
    }

    /// <summary>
    /// Dumplings add 2; fish, steak, soy gravy and the pudding add 1. Ingredient slot 3 is not
    /// checked for this city.
    /// </summary>
    public static void CheckForItemUnlockingAsian(int cityID, int levelNo)
    {
	    #region Duplicate Block

	    //Condition to unlock dumpling
	    if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[1].unlockLevel)
	    {
		    if (Global.DumplingUnlocked == 0)
		    {
			    Global.DumplingUnlocked = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 2;
		    }
	    }

	    //Condition to unlock Fish
	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[1].unlockLevel)
	    {
		    if (Global.FishUnlocked == 0)
		    {
			    Global.FishUnlocked = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }
	    }

	    //Condition to unlock Steak
	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[2].unlockLevel)
	    {
		    if (Global.SteakUnlocked == 0)
		    {
			    Global.SteakUnlocked = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }
	    }

	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[4].unlockLevel)
	    {
		    if (Global.SoyGravy == 0)
		    {
			    Global.SoyGravy = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }
	    }

	    //Condition to unlock AsianPudding
	    if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[2].unlockLevel )
	    {
		    if (Global.AsianPuddingUnlocked == 0)
		    {
			    Global.AsianPuddingUnlocked = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    } 
	    }
	    #endregion
    }

    /// <summary>
    /// Every BBQ item adds 1; ingredients use slots 3 to 9 and products use slots 0, 1, 2 and 4.
    /// </summary>
    public static void CheckForItemUnlockingBBQ(int cityID, int levelNo)
    {
	    #region Duplicate Block

	    //Condition to unlock BBQBread
	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[7].unlockLevel)
	    {
		    if (Global.BBQBreadUnlock == 0)
		    {
			    Global.BBQBreadUnlock = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }
	    }

	    //Condition to unlock BBQBakedBeans
	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[8].unlockLevel)
	    {
		    if (Global.BBQBakedBeansUnlock == 0)
		    {
			    Global.BBQBakedBeansUnlock = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }
	    }

	    //Condition to BBQGrilledCornUnlockUnlock
	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[3].unlockLevel)
	    {
		    if (Global.BBQGrilledCornUnlock == 0)
		    {
			    Global.BBQGrilledCornUnlock = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }
	    }

	    //Condition to unlock BBQGrilledZucchini
	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[5].unlockLevel)
	    {
		    if (Global.BBQGrilledZucchiniUnlock == 0)
		    {
			    Global.BBQGrilledZucchiniUnlock = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }
	    }

	    //Condition to unlock BBQRootBeer
	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[4].unlockLevel)
	    {
		    if (Global.BBQRootBeerUnlock == 0)
		    {
			    Global.BBQRootBeerUnlock = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }
	    }

	    //Condition to unlock BBQMacCheese
	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[6].unlockLevel)
	    {
		    if (Global.BBQMacCheeseUnlock == 0)
		    {
			    Global.BBQMacCheeseUnlock = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }
	    }

	    //Condition to unlock BBQCornDog
	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[9].unlockLevel)
	    {
		    if (Global.BBQCornDogUnlock == 0)
		    {
			    Global.BBQCornDogUnlock = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }
	    }

	    //Condition to unlock BBQKeyLimePie
	    if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[0].unlockLevel)
	    {
		    if (Global.BBQKeyLimePieUnlock == 0)
		    {
			    Global.BBQKeyLimePieUnlock = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }
	    }

	    //Condition to unlock BBQLollipop
	    if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[1].unlockLevel)
	    {
		    if (Global.BBQLollipopUnlock == 0)
		    {
			    Global.BBQLollipopUnlock = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }
	    }

	    //Condition to unlock BBQMugsUnlock
	    if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[2].unlockLevel)
	    {
		    if (Global.BBQMugsUnlock == 0)
		    {
			    Global.BBQMugsUnlock = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }
	    }

	    //Condition to unlock BBQCapsUnlock
	    if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[4].unlockLevel)
	    {
		    if (Global.BBQCapsUnlock == 0)
		    {
			    Global.BBQCapsUnlock = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }
		    
	    }
	    #endregion
    }

    /// <summary>
    /// Same shape as the BBQ check: ingredient slots 3 to 9 and product slots 0, 1, 2 and 4, each
    /// item adding 1.
    /// </summary>
    public static void CheckForItemUnlockingRamenStreet(int cityID, int levelNo)
    {
	    #region Duplicate Block

	    //Condition to RamenKatsuUnlock
	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[7].unlockLevel)
	    {
		    if (Global.RamenKatsuUnlock == 0)
		    {
			    Global.RamenKatsuUnlock = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }
	    }

	    //Condition to RamenSoySauceUnlock
	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[8].unlockLevel)
	    {
		    if (Global.RamenSoySauceUnlock == 0)
		    {
			    Global.RamenSoySauceUnlock = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }
	    }

	    //Condition to RamenBoiledEggUnlock
	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[3].unlockLevel)
	    {
		    if (Global.RamenBoiledEggUnlock == 0)
		    {
			    Global.RamenBoiledEggUnlock = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }
	    }

	    //Condition to RamenNoriUnlock
	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[5].unlockLevel)
	    {
		    if (Global.RamenNoriUnlock == 0)
		    {
			    Global.RamenNoriUnlock = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }
	    }

	    //Condition to RamenKombuchaTeaUnlock
	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[4].unlockLevel)
	    {
		    if (Global.RamenKombuchaTeaUnlock == 0)
		    {
			    Global.RamenKombuchaTeaUnlock = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }
	    }

	    //Condition to RamenGyozaUnlock
	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[6].unlockLevel)
	    {
		    if (Global.RamenGyozaUnlock == 0)
		    {
			    Global.RamenGyozaUnlock = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }
	    }

	    //Condition to RamenTakoyakiUnlock
	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[9].unlockLevel)
	    {
		    if (Global.RamenTakoyakiUnlock == 0)
		    {
			    Global.RamenTakoyakiUnlock = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }
	    }


	    //Condition to RamenMochiUnlock
	    if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[0].unlockLevel )
	    {
		    if (Global.RamenMochiUnlock == 0)
		    {
			    Global.RamenMochiUnlock = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }
	    }

	    //Condition to RamenChocolatesticksUnlock
	    if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[1].unlockLevel )
	    {
		    if (Global.RamenChocolatesticksUnlock == 0)
		    {
			    Global.RamenChocolatesticksUnlock = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }
	    }

	    //Condition to RamenKitsuneMaskUnlock
	    if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[2].unlockLevel)
	    {
		    if (Global.RamenKitsuneMaskUnlock == 0)
		    {
			    Global.RamenKitsuneMaskUnlock = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }
	    }

	    //Condition to RamenJapaneseFanUnlock and RamenTable
	    if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[4].unlockLevel)
	    {
		    if (Global.RamenJapaneseFanUnlock == 0)
		    {
			    Global.RamenJapaneseFanUnlock = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }
	    }
	    #endregion
    } 

    /// <summary>
    /// Ingredient slot 5 gates both the bowl maker and the empanada, so they always unlock
    /// together, each adding 1; only product slot 0 is checked.
    /// </summary>
    public static void CheckForItemUnlockingTacoStreet(int cityID, int levelNo)
    {
	  //-----------------INGREDIENT UNLOCKING-----------------  
	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[0].unlockLevel)
	    {
		    if (Global.TacoPlainTortillaUnlocked == 0)
		    {
			    Global.TacoPlainTortillaUnlocked = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }
	    }

	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[5].unlockLevel)
	    {
		    if (Global.TacoBowlMakerUnlocked == 0)
		    {
			    Global.TacoBowlMakerUnlocked = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }
	    }

	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[1].unlockLevel)
	    {
		    if (Global.TacoGuacamoleUnlocked == 0)
		    {
			    Global.TacoGuacamoleUnlocked = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }
	    }

	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[2].unlockLevel)
	    {
		    if (Global.TacoCheeseUnlocked == 0)
		    {
			    Global.TacoCheeseUnlocked = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }
	    }

	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[3].unlockLevel)
	    {
		    if (Global.TacoSalsaUnlocked == 0)
		    {
			    Global.TacoSalsaUnlocked = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }
	    }

	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[4].unlockLevel)
	    {
		    if (Global.TacoMexicanRiceUnlocked == 0)
		    {
			    Global.TacoMexicanRiceUnlocked = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }
	    }

	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[5].unlockLevel)
	    {
		    if (Global.TacoEmpanadaUnlocked == 0)
		    {
			    Global.TacoEmpanadaUnlocked = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }
	    }

	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[6].unlockLevel)
	    {
		    if (Global.TacoRefriedBeansUnlocked == 0)
		    {
			    Global.TacoRefriedBeansUnlocked = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }
	    }
		//-----------------INGREDIENT UNLOCKING ENDS-----------------

		//-----------------PRODUCTUNLOCKING-----------------
		if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[0].unlockLevel)
	    {
		    if (Global.TacoFlanUnlocked == 0)
		    {
			    Global.TacoFlanUnlocked = 1;
			    Global.totalNumberOfItemsUnlocked++;
		    }		  
	    }	    	    		
	}


    /// <summary>
    /// Pancake, sausage and bacon each add 2 to the item count; baked beans and the Danish pastry
    /// add 1.
    /// </summary>
    public static void CheckForItemUnlockingBreakfast(int cityID, int levelNo)
    {
	    #region Duplicate Block
	    if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[1].unlockLevel)
	    {
		    if (Global.PancakeUnlocked == 0)
		    {
			    Global.PancakeUnlocked = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 2;
		    }
	    }

	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[4].unlockLevel)
	    {
		    if (Global.SausageUnlocked == 0)
		    {
			    Global.SausageUnlocked = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 2;
		    }
	    }

	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[3].unlockLevel)
	    {
		    if (Global.BaconUnlocked == 0)
		    {
			    Global.BaconUnlocked = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 2;
		    }
	    }

	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[5].unlockLevel)
	    {
		    if (Global.BakedBeanUnlocked == 0)
		    {
			    Global.BakedBeanUnlocked = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 1;
		    }
	    }

	    if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[0].unlockLevel)
	    {
		    if (Global.BreakfastDanishPastryUnlock == 0)
		    {
			    Global.BreakfastDanishPastryUnlock = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 1;

			    // On first unlock only, the Danish pastry stock is also filled to
			    // UpgradeManager.maxCountDanishPastry.
			    Global.BreakfastDanishPastryCount = UpgradeManager.maxCountDanishPastry;
		    }
	    }

	    #endregion
    }

    /// <summary>
    /// Every waffle-city item adds 1; the dome plate comes from appliance slot 4, the rest from
    /// ingredient slots 3 to 8 and product slots 1 to 3.
    /// </summary>
    public static void CheckForItemUnlockingWaffle(int cityID, int levelNo)
    {
	    #region Duplicate Block
	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[3].unlockLevel)
	    {
		    if (Global.StrawberryUnlock == 0)
		    {
			    Global.StrawberryUnlock = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 1;
		    }
	    }

	    if (levelNo >= UpgradeManager.applianceUpgradePerCity[cityID].applianceUpgrade[4].unlockLevel)
	    {
		    if (Global.WaffleDomePlateUnlocked == 0)
		    {
			    Global.WaffleDomePlateUnlocked = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 1;
		    }
	    }

	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[4].unlockLevel)
	    {
		    if (Global.BlackberryUnlock == 0)
		    {
			    Global.BlackberryUnlock = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 1;
		    }
	    }

	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[5].unlockLevel)
	    {
		    if (Global.WaffleStrawberrySyrupUnlock == 0)
		    {
			    Global.WaffleStrawberrySyrupUnlock = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 1;
		    }
	    }

	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[6].unlockLevel)
	    {
		    if (Global.WaffleMapleSyrupUnlock == 0)
		    {
			    Global.WaffleMapleSyrupUnlock = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 1;
		    }
	    }
	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[7].unlockLevel)
	    {
		    if (Global.IceCreanUnlock == 0)
		    {
			    Global.IceCreanUnlock = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 1;
		    }
	    }

	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[8].unlockLevel)
	    {
		    if (Global.WaffleBlueBerrySyrupUnlock == 0)
		    {
			    Global.WaffleBlueBerrySyrupUnlock = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 1;
		    }
	    }

	    if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[1].unlockLevel)
	    {
		    if (Global.VanilaMilkShakeUnlock == 0)
		    {
			    Global.VanilaMilkShakeUnlock = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 1;
		    }
	    }

	    if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[2].unlockLevel)
	    {
		    if (Global.ChocolateMilkShakeUnlock == 0)
		    {
			    Global.ChocolateMilkShakeUnlock = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 1;
		    }
	    }
	    if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[3].unlockLevel)
	    {
		    if (Global.CupCakeUnlocked == 0)
		    {
			    Global.CupCakeUnlocked = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 1;
		    }
	    }
	    #endregion
    }

    public static void CheckForItemUnlockingIcecream(int cityID, int levelNo)
    {
	    #region Duplicate Block
	    // levelNo here is the cleared count plus one, so levelNo > 1 means at least one cleared
	    // level and levelNo > 3 at least three.
	    if (levelNo > 1)
	    {
		    Global.IsLevel1_IceCreamStreetOnboardinDone = true;
	    }
		if (levelNo > 3)
	    {
		    Global.IsLevel1_IceCreamStreetOnboardinDone = true;
		    Global.IsIceCreamStreetFridgeOnboardingDone = true; 
	    }
	    // The three smoothies add 2 each; the toppings, flavours and cake pop add 1.
	    if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[0].unlockLevel)
	    {
		    if (Global.SpearmintSmoothieUnlock == 0)
		    {
			    Global.SpearmintSmoothieUnlock = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 2;
		    }
	    }

	    if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[1].unlockLevel)
	    {
		    if (Global.RoseSmoothieUnlock == 0)
		    {
			    Global.RoseSmoothieUnlock = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 2;
		    }
	    }

	    if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[2].unlockLevel)
	    {
		    if (Global.ForestBerrySmoothieUnlock == 0)
		    {
			    Global.ForestBerrySmoothieUnlock = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 2;
		    }
	    }

	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[4].unlockLevel)
	    {
		    if (Global.ToffeePopcornUnlock == 0)
		    {
			    Global.ToffeePopcornUnlock = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 1;
		    }
		    
	    }

	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[6].unlockLevel)
	    {
		    if (Global.WaferCigarUnlock == 0)
		    {
			    Global.WaferCigarUnlock = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 1;
		    }
	    }

	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[8].unlockLevel)
	    {
		    if (Global.ChocolateCandyUnlock == 0)
		    {
			    Global.ChocolateCandyUnlock = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 1;
		    }
	    }

	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[9].unlockLevel)
	    {
		    if (Global.CrystalizedFlowerUnlock == 0)
		    {
			    Global.CrystalizedFlowerUnlock = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 1;
		    }
	    }

	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[5].unlockLevel)
	    {
		    if (Global.CaramalIcecreamUnlock == 0)
		    {
			    Global.CaramalIcecreamUnlock = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 1;
		    }
	    }

	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[7].unlockLevel)
	    {
		    if (Global.MatchaIcecreamUnlock == 0)
		    {
			    Global.MatchaIcecreamUnlock = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 1;
		    }
	    }

	    if (levelNo >= UpgradeManager.applianceUpgradePerCity[cityID].applianceUpgrade[2].unlockLevel)
	    {
		    if (Global.fridgeUnlockedForIceCream == 0)
		    {
			    Global.fridgeUnlockedForIceCream = 1;
			    // The fridge sets its flag but leaves the item count as it is.
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked;
		    }
	    }

	    if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[3].unlockLevel)
	    {
		    if (Global.CakePopUnlock == 0)
		    {
			    Global.CakePopUnlock = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 1;

			    // Unlocking the cake pop also fills its stock to UpgradeManager.maxCountCakePop,
			    // only on first unlock.
			    Global.CakePopCount = UpgradeManager.maxCountCakePop;
		    }
	    }
	    #endregion
    }

    public static void CheckForItemUnlockingBubbleTea(int cityID, int levelNo)
    {
	    #region Duplicate Block
	    // Same plus-one offset as the ice cream check: more than 1 means at least one cleared
	    // level.
	    if(levelNo >1)
	    {
		    Global.Islevel_1_BubbleteaOnboardingDone = true;
	    }
	    if (levelNo > 18)
	    {
		    Global.Islevel_1_BubbleteaOnboardingDone = true;
		    Global.Islevel_18_BubbleteaOnboardingDone = true;
	    }

	    // All six products, slots 0 to 5, add 2 each; ingredient slots 3 to 7 add 1 each.
	    if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[0].unlockLevel)
	    {
		    if (Global.BubbleTeaBalloonUnlock == 0)
		    {
			    Global.BubbleTeaBalloonUnlock = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 2;
		    }
	    }

	    if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[1].unlockLevel)
	    {
		    if (Global.BubbleTeaCupsUnlock == 0)
		    {
			    Global.BubbleTeaCupsUnlock = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 2;
		    }
	    }

	    if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[2].unlockLevel)
	    {
		    if (Global.BubbleTeaLollipopUnlock == 0)
		    {
			    Global.BubbleTeaLollipopUnlock = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 2;
		    }
	    }

	    if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[3].unlockLevel)
	    {
		    if (Global.BubbleTeaPretzelUnlock == 0)
		    {
			    Global.BubbleTeaPretzelUnlock = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 2;
		    }
	    }

	    if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[4].unlockLevel)
	    {
		    if (Global.BubbleTeaPopcornUnlock == 0)
		    {
			    Global.BubbleTeaPopcornUnlock = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 2;
		    }		    
	    }

	    if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[5].unlockLevel)
	    {
		    if (Global.BubbleTeaFortuneCookiesUnlock == 0)
		    {
			    Global.BubbleTeaFortuneCookiesUnlock = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 2;
		    }
	    }

	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[3].unlockLevel)
	    {
		    if (Global.BubbleTeaCoconutAndVanillaUnlock == 0)
		    {
			    Global.BubbleTeaCoconutAndVanillaUnlock = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 1;
		    }	    
	    }

	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[4].unlockLevel)
	    {
		    if (Global.BubbleTeaMangoAndPassionFruitUnlock == 0)
		    {
			    Global.BubbleTeaMangoAndPassionFruitUnlock = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 1;
		    }		    
	    }

	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[5].unlockLevel)
	    {
		    if (Global.BubbleTeaFruitGarnishUnlock == 0)
		    {
			    Global.BubbleTeaFruitGarnishUnlock = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 1;
		    }	    
	    }

	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[6].unlockLevel)
	    {
		    if (Global.BubbleTeaBlackberryAndBlueberryUnlock == 0)
		    {
			    Global.BubbleTeaBlackberryAndBlueberryUnlock = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 1;
		    }		   
	    }

	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[7].unlockLevel)
	    {
		    if (Global.BubbleTeaStrawberryAndRaspberryUnlock == 0)
		    {
			    Global.BubbleTeaStrawberryAndRaspberryUnlock = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 1;
		    }
	    }

	    #endregion
    }


    public static void CheckForItemUnlockingFishAndChips(int cityID, int levelNo)
    {
	    // At least one cleared level marks the first fish and chips step, before any item is
	    // checked.
	    if (levelNo > 1)
	    {
		    Global.Islevel_1_FishAndOnboardingDone = true;
	    }
	    #region Duplicate Block
	    // The cherry treat and crumpet add 2; mushy beans, mustard, hand-cut chips and the food
	    // warmer from appliance slot 6 add 1.
	    if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[2].unlockLevel)
	    {
		    if (Global.FishAndChipsCherryTratUnlock == 0)
		    {
			    Global.FishAndChipsCherryTratUnlock = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 2;
		    }
	    }

	    if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[1].unlockLevel)
	    {
		    if (Global.FishAndChipsCrumpetUnlock == 0)
		    {
			    Global.FishAndChipsCrumpetUnlock = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 2;
		    }
	    }

	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[4].unlockLevel)
	    {
		    if (Global.FishAndChipsMushyBeansUnlock == 0)
		    {
			    Global.FishAndChipsMushyBeansUnlock = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 1;
		    }		    
	    }

	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[3].unlockLevel)
	    {
		    if (Global.FishAndChipsMustardUnlock == 0)
		    {
			    Global.FishAndChipsMustardUnlock = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 1;
		    }
	    }

	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[2].unlockLevel)
	    {
		    if (Global.FishAndChipsHandCutChipsUnlock == 0)
		    {
			    Global.FishAndChipsHandCutChipsUnlock = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 1;
		    }
	    }

	    if (levelNo >= UpgradeManager.applianceUpgradePerCity[cityID].applianceUpgrade[6].unlockLevel)
	    {
		    if (Global.FishAndChipsFoodWarmerUnlock == 0)
		    {
			    Global.FishAndChipsFoodWarmerUnlock = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 1;
			}
		    
	    }
	    #endregion
    }

    public static void CheckForItemUnlockingAlpineStreet(int cityID, int levelNo)
    {
	    #region Duplicate Block
	    // Every Alpine item adds 2 to the item count, ingredients included.
	    if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[0].unlockLevel)
	    {
		    if (Global.AlpineShorleUnlock == 0)
		    {
			    Global.AlpineShorleUnlock = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 2;
		    }
	    }

	    if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[1].unlockLevel)
	    {
		    if (Global.AlpineFondueUnlock == 0)
		    {
			    Global.AlpineFondueUnlock = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 2;
		    }		    
	    }

	    if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[2].unlockLevel)
	    {
		    if (Global.AlpineBlackForestCakeUnlocked == 0)
		    {
			    Global.AlpineBlackForestCakeUnlocked = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 2;
		    }	  
	    }

	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[4].unlockLevel)
	    {
		    if (Global.AlpineMustardSauceUnlock == 0)
		    {
			    Global.AlpineMustardSauceUnlock = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 2;
		    }		    
	    }

	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[5].unlockLevel)
	    {
		    if (Global.AlpineSauerkrautUnlock == 0)
		    {
			    Global.AlpineSauerkrautUnlock = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 2;
		    }	    
	    }

	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[6].unlockLevel)
	    {
		    if (Global.AlpineRostiUnlock == 0)
		    {
			    Global.AlpineRostiUnlock = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 2;
		    }		    
	    }

	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[7].unlockLevel)
	    {
		    if (Global.AlpineCheeseUnlock == 0)
		    {
			    Global.AlpineCheeseUnlock = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 2;
		    }		    
	    }

	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[8].unlockLevel)
	    {
		    if (Global.AlpineCurrySauceUnlock == 0)
		    {
			    Global.AlpineCurrySauceUnlock = 1;
			    Global.totalNumberOfItemsUnlocked = Global.totalNumberOfItemsUnlocked + 2;
		    }
	    }
	    #endregion
    }

    public static void CheckForItemUnlockingTapasStreet(int cityID, int levelNo)
    {
	    
	    // Tapas items only set their flags; Global.totalNumberOfItemsUnlocked is not changed by
	    // this method.
	    if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[1].unlockLevel)
	    {
		    if (Global.IsTapasPineappleFrescaUnlock == 0)
		    {
			    Global.IsTapasPineappleFrescaUnlock = 1;
		    }
	    }

	    if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[4].unlockLevel)
	    {
		    if (Global.IsTapasTresLechesCakeUnlock == 0)
		    {
			    Global.IsTapasTresLechesCakeUnlock = 1;
		    }
	    }

	    if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[2].unlockLevel)
	    {
		    if (Global.IsTapasTamarindFrescaUnlock == 0)
		    {
			    Global.IsTapasTamarindFrescaUnlock = 1;
		    }
	    }

	    if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[3].unlockLevel)
	    {
		    if (Global.IsTapasWatermelonFrescaUnlock == 0)
		    {
			    Global.IsTapasWatermelonFrescaUnlock = 1;
		    }
	    }

	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[3].unlockLevel)
	    {
		    if (Global.IsTapasLemonSliceUnlock == 0)
		    {
			    Global.IsTapasLemonSliceUnlock = 1;
		    }
	    }

	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[4].unlockLevel)
	    {
		    if (Global.IsTapasChorizoUnlock == 0)
		    {
			    Global.IsTapasChorizoUnlock = 1;
		    }
	    }

	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[5].unlockLevel)
	    {
		    if (Global.IsTapasPadronPepperUnlock == 0)
		    {
			    Global.IsTapasPadronPepperUnlock = 1;
		    }
	    }

	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[8].unlockLevel)
	    {
		    if (Global.IsTapasCroquetteUnlock == 0)
		    {
			    Global.IsTapasCroquetteUnlock = 1;
		    }
	    }

	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[6].unlockLevel)
	    {
		    if (Global.IsTapasChilliAioliUnlock == 0)
		    {
			    Global.IsTapasChilliAioliUnlock = 1;
		    }
	    }

	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[7].unlockLevel)
	    {
		    if (Global.IsTapasBechamelSauceUnlock == 0)
		    {
			    Global.IsTapasBechamelSauceUnlock = 1;
		    }
	    }

	    // The food warmer uses the appliance table, slot 6, and a bool flag instead of an int.
	    if (levelNo >= UpgradeManager.applianceUpgradePerCity[cityID].applianceUpgrade[6].unlockLevel)
	    {
		    if (!Global.isTapasFoodWormerUnlocked)
		    {
			    Global.isTapasFoodWormerUnlocked = true;
		    }

	    }
    }

    public static void CheckForItemUnlockingSpaceStreet(int cityID, int levelNo)
    {
	    // Like the tapas check, Space Street items set only their flags and leave the item count
	    // unchanged.
	    if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[1].unlockLevel)
	    {
		    if (Global.SpaceKababUnlocked == 0)
		    {
			    Global.SpaceKababUnlocked = 1;
		    }
	    }

	    if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[2].unlockLevel)
	    {
		    if (Global.TessaractChurrosUnlocked == 0)
		    {
			    Global.TessaractChurrosUnlocked = 1;
		    }
	    }

	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[5].unlockLevel)
	    {
		    if (Global.WhiteRiceWithChopStickUnlocked == 0)
		    {
			    Global.WhiteRiceWithChopStickUnlocked = 1;
		    }
	    }

	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[2].unlockLevel)
	    {
		    if (Global.AstroBurritoUnlocked == 0)
		    {
			    Global.AstroBurritoUnlocked = 1;
		    }
	    }

	    if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[1].unlockLevel)
	    {
		    if (Global.GrilledSpaceCrabUnlocked == 0)
		    {
			    Global.GrilledSpaceCrabUnlocked = 1;
		    }
	    }

    }

    /// <summary>
    /// Persisted once-only switch: a missing key reads as true, so the first TestRun on a device
    /// goes ahead.
    /// </summary>
    public static bool OnceTestRun
    {
	    get { return PlayerPrefsX.GetBool("OnceTestRun", true); }
	    set { PlayerPrefsX.SetBool("OnceTestRun", value); }
    }
	/// <summary>
	/// Replays push1 through the PUSH case once. The flag is cleared before the replay, so a
	/// failure partway through does not make it run again.
	/// </summary>
	public static void TestRun()
    {
        if(OnceTestRun)
        {
            OnceTestRun = false;
            string jsonSTring = JsonUtility.ToJson(push1);
	        // Set before the PUSH replay, independently of the level checks inside it.
	        Global.isUpgradeScreenOnBoardingDone = true;
            FireBaseDataJosonSerializationStr("PUSH", jsonSTring);
        }
    }

    /// <summary>
    /// Replays enable through the ENABLE case on every call, with no once-only guard, so each call
    /// writes the challenge and seasonal stars again.
    /// </summary>
    public static void ChallengeProgressionCheat()
    {
	    string jsonSTring = JsonUtility.ToJson(enable);
	    FireBaseDataJosonSerializationStr("ENABLE", jsonSTring);
    }

    /// <summary>
    /// Rearranges the bits of x with four masked exchange steps and then flips every other bit;
    /// PUSH stores this result for latestLevelUnlocked. Bit 0 stays in place, so 1 becomes
    /// 0x55555554, while the set bit of 2 moves up one place to give 4 before the flip and
    /// 0x55555551 after it.
    /// </summary>
    public static int Shuffle(int x)
    {
	    // exchange innermost two bytes
	    int t = (x ^ (x >> 8)) & 0x0000FF00;
	    x = x ^ t ^ (t << 8);
	    // Exchanges the middle two four-bit groups of each 16-bit half.
	    t = (x ^ (x >> 4)) & 0x00F000F0;
	    x = x ^ t ^ (t << 4);
	    // Exchanges the middle two bit pairs of each byte.
	    t = (x ^ (x >> 2)) & 0x0C0C0C0C;
	    x = x ^ t ^ (t << 2);
	    // Exchanges the middle two bits of each four-bit group; for x = 2 this moves bit 1 to bit
	    // 2.
	    t = (x ^ (x >> 1)) & 0x22222222;
	    x = x ^ t ^ (t << 1);
	    // Flips every even-numbered bit as the last step, so even 0 is stored as 0x55555555.
	    x = x ^ 0x55555555;

	    return x;
    }
}

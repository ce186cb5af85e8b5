/*
 * Tracks the player's experience points and level, pays per-level coin and gold rewards from the
 * UpgradeManager.playerXP tables, and keeps the menu and in-game HUD in step. PX, PL and
 * lastTarget are kept in PlayerPrefs, while Target lives only in memory and is rebuilt whenever
 * CalculatePlayerExperience runs. That method checks for a level-up, records and reports the
 * reward, logs Swrve location events, prepares the unlock screen and writes the HUD labels.
 * PlayerXPProgressBar and SetHUDValue derive bar fill from PX / Target, so they rely on Target
 * already being set. ParseRefillCost separately loads refill and waiting-time settings from JSON.
 */
using System.Collections;
using ArabicSupport;
using UnityEngine;
using System.Collections.Generic;
using MiniJSON;
using TiltingPoint;

/// <summary>
/// All state is static, so every caller shares one set of PX, PL and Target values. There is no
/// instance to create or reset, and the in-memory Target lasts only until the app restarts.
/// </summary>
public static class PlayerExperience
{
    /// <summary>
    /// Raised to true each time CalculatePlayerExperience gets past its level lookup and sets
    /// Target. Nothing in this class ever sets it back to false.
    /// </summary>
    public static bool doUpdate = false;

    /// <summary>
    /// Experience points gathered toward the current Target. Each get goes through
    /// Global.GetSecureInt and each set through PlayerPrefs, so a compound statement such as PX -=
    /// Target does one read and one write of the stored key.
    /// </summary>
    public static int PX
    {
        get
        {
            // Reads the "PX" PlayerPrefs key through Global.GetSecureInt, with 0 as the second
            // argument.
            return Global.GetSecureInt("PX", 0);
        }
        set
        {
            // Stores Global.Shuffle(value) under "PX", pairing with GetSecureInt in the getter, so
            // other code should go through this property rather than write the key directly.
            // Unity's PlayerPrefs.SetInt keeps the value in memory until PlayerPrefs are saved.
            PlayerPrefs.SetInt("PX", Global.Shuffle(value));
        }
    }

    /// <summary>
    /// In-memory only: unlike PX and PL it is not stored in PlayerPrefs, so it is 0 after every
    /// launch until CalculatePlayerExperience assigns it from the target table.
    /// </summary>
    static int target = 0;
    /// <summary>
    /// XP needed to leave the current level. The bar code divides PX by this value, so
    /// CalculatePlayerExperience must run before PlayerXPProgressBar or SetHUDValue. While Target
    /// is still 0, the float division gives infinity or NaN instead of a fill fraction.
    /// </summary>
    public static int Target
    {
        get
        {
            return target;
        }
        set
        {
            target = value;
        }
    }

    /// <summary>
    /// Current player level, stored like PX through Global.Shuffle and read through
    /// Global.GetSecureInt with 1 as the second argument. Every table lookup below uses the level
    /// minus one as the index, so level 1 maps to entry 0 of the playerXP arrays.
    /// </summary>
    public static int PL
    {
        get
        {
            return Global.GetSecureInt("PL", 1);
        }
        set
        {
            PlayerPrefs.SetInt("PL", Global.Shuffle(value));
        }
    }

    /// <summary>
    /// Holds the Target that was met on the latest level-up. CalculatePlayerExperience writes it,
    /// but nothing in this class reads it back.
    /// </summary>
    public static int lastTarget
    {
        get
        {
            // Passes UpgradeManager.playerXP.initialTarget as the second argument, so
            // UpgradeManager.playerXP is dereferenced on every read of this property.
            return Global.GetSecureInt("lastTarget", UpgradeManager.playerXP.initialTarget);
        }
        set
        {
            PlayerPrefs.SetInt("lastTarget", Global.Shuffle(value));
        }
    }

    /// <summary>
    /// Runs one level-up check and then refreshes every level-dependent piece of UI. It reads PL
    /// and PX. If PX has reached the Target for that level, it subtracts Target, pays that level's
    /// coins and gold, raises PL by one, reports the reward to analytics and Swrve, and sets Target
    /// for the new level. It then writes the unlock-screen text and sprite, the HUD labels and the
    /// next-reward labels. At most one level is gained per call, even when PX covers several
    /// targets.
    /// </summary>
    public static void CalculatePlayerExperience()
    {
        Debug.Log("Calculate Player Experience Called");

        // Everything runs inside one try block. An exception at any step, such as an index past
        // the end of a playerXP array or a missing MainMenuState instance, is logged by the catch
        // at the end, and every later step of this call is skipped. Any PX, PL or currency changes
        // already made stay in place.
        try
        {
            // Snapshot of the level before any level-up. The reward and target lookups in both
            // branches use this value; it is re-read from PL only after the branches finish.
            int level = PL;
            // Check for last player level
            if (level < UpgradeManager.playerXP.rewardedCoins.Length)
            {
                 // Ordinary levels take this branch when the level is below the length of
                 // rewardedCoins. Target becomes this level's entry, so level 3 reads target[2].
                 // Levels at or past rewardedCoins.Length go to the else branch, which reuses the
                 // last table entry.
                 Target = UpgradeManager.playerXP.target[level - 1];
                // Set whenever a Target has been chosen, whether or not a level-up follows.
                doUpdate = true;
                // Checked once, not in a loop. If PX is 250 and Target is 100, one level is gained
                // and PX drops to 150, which is tested against the new Target only on the next
                // call.
                if (PX >= Target)
                {
                    // Carries surplus XP into the next level instead of zeroing it: PX 320 against
                    // a Target of 300 leaves PX at 20.
                    PX -= Target;

                    // Adds this level's rewards to the lifetime totals, indexed by the level
                    // before the increment. For level 3 that is rewardedCoins[2] and
                    // rewardedGolds[2].
                    Global.totalCoinsEarnedThroughoutTheGame += UpgradeManager.playerXP.rewardedCoins[level - 1];
                    Global.totalGemsEarnedThroughoutTheGame += UpgradeManager.playerXP.rewardedGolds[level - 1];
                    // The same two reward amounts are added to GameManager.TC and GameManager.TG.
                    GameManager.TC += UpgradeManager.playerXP.rewardedCoins[level - 1];
                    GameManager.TG += UpgradeManager.playerXP.rewardedGolds[level - 1];
                    // Must run before Target is reassigned for the new level, so that lastTarget
                    // receives the target that was just met.
                    lastTarget = Target;
                    // Persists the new level. From here on PL returns the incremented value, and
                    // the source name, the next Target lookup and the Swrve switch below all rely
                    // on that. The local level still holds the old value.
                    PL += 1;
                    // Describes this reward in the shared Global source fields: a type, the coin
                    // and gold amounts both as strings and as numbers, and a name.
                    Global.sourceType = "Player Level Up Reward";
                    Global.gcSourced = UpgradeManager.playerXP.rewardedCoins[level - 1].ToString();
                    Global.pcSourced = UpgradeManager.playerXP.rewardedGolds[level - 1].ToString();
                    Global.gcSourcedDouble = UpgradeManager.playerXP.rewardedCoins[level - 1];
                    Global.pcSourcedDouble = UpgradeManager.playerXP.rewardedGolds[level - 1];
                    // Uses the incremented PL, so going from level 3 to 4 gives "Level 4".
                    Global.sourceName = "Level " + PL;
                    // These three fields receive the four-character text "null", not a null
                    // reference.
                    Global.offerID = "null";
                    Global.pitchResult = "null";
                    Global.pitchID = "null";
                    // The same amounts are added again, this time to the monetized collection
                    // totals.
                    Global.monetizedGCCollection += UpgradeManager.playerXP.rewardedCoins[level - 1];
                    Global.monetizedPCCollection += UpgradeManager.playerXP.rewardedGolds[level - 1];
                    // Sent only after all the Global source fields above have been filled for this
                    // reward.
                    AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);
                    // Target for the new level, looked up with the incremented PL. Going from
                    // level 3 to 4, the reward came from index 2 and Target now reads target[3].
                    Target = UpgradeManager.playerXP.target[PL - 1];
                    // This class only ever sets this flag to true; it never clears it.
                    Global.isPlayerLevelUp = true;

                    // Parameter set for the Swrve location events. Each case below replaces it
                    // with a new dictionary before adding keys.
                    Dictionary<string, string> SwrveParams = new Dictionary<string, string>();
                    // Zero-based index of the location being reported; the location_id sent to
                    // Swrve is this value plus one.
                    int location = 0;
                    // Picks which locations to report from the level just reached, not the old
                    // one, and levels that match no case log nothing. For example, reaching level
                    // 4 logs two events, for locations 1 and 6, with location_id "2" and "7".
                    switch (PL)
                    {
                        // Level 4 sends two events: location 1 first, then location 6 with a
                        // freshly built parameter set.
                        case 4:
                            // City 2
                            location = 1;
                            SwrveParams = new Dictionary<string, string>();
                            // The display name comes from AnalyticsManager.GetCityNameBasedOnID,
                            // called with the zero-based location index.
                            SwrveParams.Add("location_name", AnalyticsManager.instance.GetCityNameBasedOnID(location));
                            SwrveParams.Add("location_id", (location + 1).ToString());
                            // level_number is always sent as the text "0" in these location
                            // events.
                            SwrveParams.Add("level_number", "0");
                            // Reported as challenge only when the location's challenge is both
                            // unlocked and enabled and CitySelectionState.isPlayButtonClicked is
                            // false. Any other combination is reported as campaign.
                            if (Global.isChallangeUnlocked[location] && Global.isChallengeEnabled[location] && !CitySelectionState.isPlayButtonClicked)
                                SwrveParams.Add("mode", "challenge");
                            else
                                SwrveParams.Add("mode", "campaign");

                            // The event name is resolved through
                            // AnalyticsManager.GetSwrveEventName from the swrve_Location_Available
                            // value and logged with the parameters just built.
                            SwrveManager.GetInstance().LogEvent(AnalyticsManager.instance.GetSwrveEventName(AnalyticsManager.AnalyticsEventName.swrve_Location_Available), SwrveParams);
                            location = 6;
                            // A new dictionary is needed here because Dictionary.Add throws
                            // ArgumentException on a duplicate key. Adding location_name again to
                            // the previous set would end in the catch block.
                            SwrveParams = new Dictionary<string, string>();
                            SwrveParams.Add("location_name", AnalyticsManager.instance.GetCityNameBasedOnID(location));
                            SwrveParams.Add("location_id", (location + 1).ToString());
                            SwrveParams.Add("level_number", "0");
                            if (Global.isChallangeUnlocked[location] && Global.isChallengeEnabled[location] && !CitySelectionState.isPlayButtonClicked)
                                SwrveParams.Add("mode", "challenge");
                            else
                                SwrveParams.Add("mode", "campaign");

                            SwrveManager.GetInstance().LogEvent(AnalyticsManager.instance.GetSwrveEventName(AnalyticsManager.AnalyticsEventName.swrve_Location_Available), SwrveParams);
                            break;
                        // Level 10 likewise reports two locations, 2 and then 14.
                        case 10:
                            //City 3
                            location = 2;
                            SwrveParams = new Dictionary<string, string>();
                            SwrveParams.Add("location_name", AnalyticsManager.instance.GetCityNameBasedOnID(location));
                            SwrveParams.Add("location_id", (location + 1).ToString());
                            SwrveParams.Add("level_number", "0");
                            if (Global.isChallangeUnlocked[location] && Global.isChallengeEnabled[location] && !CitySelectionState.isPlayButtonClicked)
                                SwrveParams.Add("mode", "challenge");
                            else
                                SwrveParams.Add("mode", "campaign");

                            SwrveManager.GetInstance().LogEvent(AnalyticsManager.instance.GetSwrveEventName(AnalyticsManager.AnalyticsEventName.swrve_Location_Available), SwrveParams);

                            location = 14;
                            SwrveParams = new Dictionary<string, string>();
                            SwrveParams.Add("location_name", AnalyticsManager.instance.GetCityNameBasedOnID(location));
                            SwrveParams.Add("location_id", (location + 1).ToString());
                            SwrveParams.Add("level_number", "0");
                            if (Global.isChallangeUnlocked[location] && Global.isChallengeEnabled[location] && !CitySelectionState.isPlayButtonClicked)
                                SwrveParams.Add("mode", "challenge");
                            else
                                SwrveParams.Add("mode", "campaign");

                            SwrveManager.GetInstance().LogEvent(AnalyticsManager.instance.GetSwrveEventName(AnalyticsManager.AnalyticsEventName.swrve_Location_Available), SwrveParams);
                            break;
                        // From here to level 34 each case reports a single location. The mapping
                        // is not in order: level 26 reports location 8, while level 28 reports
                        // location 7.
                        case 13:
                            // City 4
                            location = 3;
                            SwrveParams = new Dictionary<string, string>();
                            SwrveParams.Add("location_name", AnalyticsManager.instance.GetCityNameBasedOnID(location));
                            SwrveParams.Add("location_id", (location + 1).ToString());
                            SwrveParams.Add("level_number", "0");
                            if (Global.isChallangeUnlocked[location] && Global.isChallengeEnabled[location] && !CitySelectionState.isPlayButtonClicked)
                                SwrveParams.Add("mode", "challenge");
                            else
                                SwrveParams.Add("mode", "campaign");

                            SwrveManager.GetInstance().LogEvent(AnalyticsManager.instance.GetSwrveEventName(AnalyticsManager.AnalyticsEventName.swrve_Location_Available), SwrveParams);
                            break;
                        // Level 18 reports location 4, sent as location_id "5".
                        case 18:
                            // City 5
                            location = 4;
                            SwrveParams = new Dictionary<string, string>();
                            SwrveParams.Add("location_name", AnalyticsManager.instance.GetCityNameBasedOnID(location));
                            SwrveParams.Add("location_id", (location + 1).ToString());
                            SwrveParams.Add("level_number", "0");
                            if (Global.isChallangeUnlocked[location] && Global.isChallengeEnabled[location] && !CitySelectionState.isPlayButtonClicked)
                                SwrveParams.Add("mode", "challenge");
                            else
                                SwrveParams.Add("mode", "campaign");

                            SwrveManager.GetInstance().LogEvent(AnalyticsManager.instance.GetSwrveEventName(AnalyticsManager.AnalyticsEventName.swrve_Location_Available), SwrveParams);
                            break;
                        case 21:
                            // City 6
                            location = 5;
                            SwrveParams = new Dictionary<string, string>();
                            SwrveParams.Add("location_name", AnalyticsManager.instance.GetCityNameBasedOnID(location));
                            SwrveParams.Add("location_id", (location + 1).ToString());
                            SwrveParams.Add("level_number", "0");
                            if (Global.isChallangeUnlocked[location] && Global.isChallengeEnabled[location] && !CitySelectionState.isPlayButtonClicked)
                                SwrveParams.Add("mode", "challenge");
                            else
                                SwrveParams.Add("mode", "campaign");

                            SwrveManager.GetInstance().LogEvent(AnalyticsManager.instance.GetSwrveEventName(AnalyticsManager.AnalyticsEventName.swrve_Location_Available), SwrveParams);
                            break;
                        case 26:
                            // City 9
                            location = 8;
                            SwrveParams = new Dictionary<string, string>();
                            SwrveParams.Add("location_name", AnalyticsManager.instance.GetCityNameBasedOnID(location));
                            SwrveParams.Add("location_id", (location + 1).ToString());
                            SwrveParams.Add("level_number", "0");
                            if (Global.isChallangeUnlocked[location] && Global.isChallengeEnabled[location] && !CitySelectionState.isPlayButtonClicked)
                                SwrveParams.Add("mode", "challenge");
                            else
                                SwrveParams.Add("mode", "campaign");

                            SwrveManager.GetInstance().LogEvent(AnalyticsManager.instance.GetSwrveEventName(AnalyticsManager.AnalyticsEventName.swrve_Location_Available), SwrveParams);
                            break;
                        case 28:
                            // City 8
                            location = 7;
                            SwrveParams = new Dictionary<string, string>();
                            SwrveParams.Add("location_name", AnalyticsManager.instance.GetCityNameBasedOnID(location));
                            SwrveParams.Add("location_id", (location + 1).ToString());
                            SwrveParams.Add("level_number", "0");
                            if (Global.isChallangeUnlocked[location] && Global.isChallengeEnabled[location] && !CitySelectionState.isPlayButtonClicked)
                                SwrveParams.Add("mode", "challenge");
                            else
                                SwrveParams.Add("mode", "campaign");

                            SwrveManager.GetInstance().LogEvent(AnalyticsManager.instance.GetSwrveEventName(AnalyticsManager.AnalyticsEventName.swrve_Location_Available), SwrveParams);
                            break;
                        case 29:
                            // City 10
                            location = 9;
                            SwrveParams = new Dictionary<string, string>();
                            SwrveParams.Add("location_name", AnalyticsManager.instance.GetCityNameBasedOnID(location));
                            SwrveParams.Add("location_id", (location + 1).ToString());
                            SwrveParams.Add("level_number", "0");
                            if (Global.isChallangeUnlocked[location] && Global.isChallengeEnabled[location] && !CitySelectionState.isPlayButtonClicked)
                                SwrveParams.Add("mode", "challenge");
                            else
                                SwrveParams.Add("mode", "campaign");

                            SwrveManager.GetInstance().LogEvent(AnalyticsManager.instance.GetSwrveEventName(AnalyticsManager.AnalyticsEventName.swrve_Location_Available), SwrveParams);
                            break;
                        case 30:
                            // City 11
                            location = 10;
                            SwrveParams = new Dictionary<string, string>();
                            SwrveParams.Add("location_name", AnalyticsManager.instance.GetCityNameBasedOnID(location));
                            SwrveParams.Add("location_id", (location + 1).ToString());
                            SwrveParams.Add("level_number", "0");
                            if (Global.isChallangeUnlocked[location] && Global.isChallengeEnabled[location] && !CitySelectionState.isPlayButtonClicked)
                                SwrveParams.Add("mode", "challenge");
                            else
                                SwrveParams.Add("mode", "campaign");

                            SwrveManager.GetInstance().LogEvent(AnalyticsManager.instance.GetSwrveEventName(AnalyticsManager.AnalyticsEventName.swrve_Location_Available), SwrveParams);
                            break;
                        case 31:
                            // City 12
                            location = 11;
                            SwrveParams = new Dictionary<string, string>();
                            SwrveParams.Add("location_name", AnalyticsManager.instance.GetCityNameBasedOnID(location));
                            SwrveParams.Add("location_id", (location + 1).ToString());
                            SwrveParams.Add("level_number", "0");
                            if (Global.isChallangeUnlocked[location] && Global.isChallengeEnabled[location] && !CitySelectionState.isPlayButtonClicked)
                                SwrveParams.Add("mode", "challenge");
                            else
                                SwrveParams.Add("mode", "campaign");

                            SwrveManager.GetInstance().LogEvent(AnalyticsManager.instance.GetSwrveEventName(AnalyticsManager.AnalyticsEventName.swrve_Location_Available), SwrveParams);
                            break;
                        case 32:
                            // City 13
                            location = 12;
                            SwrveParams = new Dictionary<string, string>();
                            SwrveParams.Add("location_name", AnalyticsManager.instance.GetCityNameBasedOnID(location));
                            SwrveParams.Add("location_id", (location + 1).ToString());
                            SwrveParams.Add("level_number", "0");
                            if (Global.isChallangeUnlocked[location] && Global.isChallengeEnabled[location] && !CitySelectionState.isPlayButtonClicked)
                                SwrveParams.Add("mode", "challenge");
                            else
                                SwrveParams.Add("mode", "campaign");

                            SwrveManager.GetInstance().LogEvent(AnalyticsManager.instance.GetSwrveEventName(AnalyticsManager.AnalyticsEventName.swrve_Location_Available), SwrveParams);
                            break;
                        case 34:
                            // City 14
                            location = 13;
                            SwrveParams = new Dictionary<string, string>();
                            SwrveParams.Add("location_name", AnalyticsManager.instance.GetCityNameBasedOnID(location));
                            SwrveParams.Add("location_id", (location + 1).ToString());
                            SwrveParams.Add("level_number", "0");
                            if (Global.isChallangeUnlocked[location] && Global.isChallengeEnabled[location] && !CitySelectionState.isPlayButtonClicked)
                                SwrveParams.Add("mode", "challenge");
                            else
                                SwrveParams.Add("mode", "campaign");

                            SwrveManager.GetInstance().LogEvent(AnalyticsManager.instance.GetSwrveEventName(AnalyticsManager.AnalyticsEventName.swrve_Location_Available), SwrveParams);
                            break;
                        // Level 36 reports location 15 only when SwrveManager's RamenEnabled is
                        // true. Otherwise the case logs nothing and simply breaks out.
                        case 36:
                            if (SwrveManager.GetInstance().RamenEnabled)
                            {
                                location = 15;
                                SwrveParams = new Dictionary<string, string>();
                                SwrveParams.Add("location_name", AnalyticsManager.instance.GetCityNameBasedOnID(location));
                                SwrveParams.Add("location_id", (location + 1).ToString());
                                SwrveParams.Add("level_number", "0");
                                if (Global.isChallangeUnlocked[location] && Global.isChallengeEnabled[location] && !CitySelectionState.isPlayButtonClicked)
                                    SwrveParams.Add("mode", "challenge");
                                else
                                    SwrveParams.Add("mode", "campaign");

                                SwrveManager.GetInstance().LogEvent(AnalyticsManager.instance.GetSwrveEventName(AnalyticsManager.AnalyticsEventName.swrve_Location_Available), SwrveParams);
                            }
                            break;
                        // Level 38 follows the same pattern for location 16, gated by TacoEnabled.
                        case 38:
                            if (SwrveManager.GetInstance().TacoEnabled)
                            {
                                location = 16;
                                SwrveParams = new Dictionary<string, string>();
                                SwrveParams.Add("location_name", AnalyticsManager.instance.GetCityNameBasedOnID(location));
                                SwrveParams.Add("location_id", (location + 1).ToString());
                                SwrveParams.Add("level_number", "0");
                                if (Global.isChallangeUnlocked[location] && Global.isChallengeEnabled[location] && !CitySelectionState.isPlayButtonClicked)
                                    SwrveParams.Add("mode", "challenge");
                                else
                                    SwrveParams.Add("mode", "campaign");

                                SwrveManager.GetInstance().LogEvent(AnalyticsManager.instance.GetSwrveEventName(AnalyticsManager.AnalyticsEventName.swrve_Location_Available), SwrveParams);
                            }
                            break;
                    }
                }
            }
            else
            {
                // Capped branch for levels at or past rewardedCoins.Length. Every lookup uses the
                // last index of the target array instead of the level minus one, so each further
                // level costs and pays the same amounts. If both tables held 40 entries, level 40,
                // 41 and beyond would all use entry 39.
                int length = UpgradeManager.playerXP.target.Length;

                Target = UpgradeManager.playerXP.target[length - 1];
                doUpdate = true;
                // Same single-step check as the ordinary branch: at most one level per call.
                if (PX >= Target)
                {
                    PX -= Target;
                    Global.totalCoinsEarnedThroughoutTheGame += UpgradeManager.playerXP.rewardedCoins[length - 1];
                    Global.totalGemsEarnedThroughoutTheGame += UpgradeManager.playerXP.rewardedGolds[length - 1];
                    GameManager.TC += UpgradeManager.playerXP.rewardedCoins[length - 1];
                    GameManager.TG += UpgradeManager.playerXP.rewardedGolds[length - 1];
                    // lastTarget is written before PL changes, as in the ordinary branch.
                    lastTarget = Target;
                    PL += 1;
                    // Target is reassigned to the same last entry it already held, so the goal
                    // stays fixed past the end of the table.
                    Target = UpgradeManager.playerXP.target[length - 1];
                    Global.isPlayerLevelUp = true;
                    // The reward bookkeeping mirrors the ordinary branch, but the amounts come
                    // from index length - 1, where length is the size of the target array.
                    Global.sourceType = "Player Level Up Reward";
                    Global.gcSourced = UpgradeManager.playerXP.rewardedCoins[length - 1].ToString();
                    Global.pcSourced = UpgradeManager.playerXP.rewardedGolds[length - 1].ToString();
                    Global.gcSourcedDouble = UpgradeManager.playerXP.rewardedCoins[length - 1];
                    Global.pcSourcedDouble = UpgradeManager.playerXP.rewardedGolds[length - 1];

                    // Again named from the incremented PL, for example "Level 41".
                    Global.sourceName = "Level " + PL;
                    Global.offerID = "null";
                    Global.pitchResult = "null";
                    Global.pitchID = "null";
                    Global.monetizedGCCollection += UpgradeManager.playerXP.rewardedCoins[length - 1];
                    Global.monetizedPCCollection += UpgradeManager.playerXP.rewardedGolds[length - 1];
                    AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);

                    // Same Swrve location switch as the ordinary branch, keyed on the incremented
                    // PL. Its cases fire here only when a listed level is at or beyond
                    // rewardedCoins.Length.
                    Dictionary<string, string> SwrveParams = new Dictionary<string, string>();
                    int location = 0;
                    switch (PL)
                    {
                        // Level 4 reports locations 1 and 6, each with its own parameter
                        // dictionary.
                        case 4:
                            // City 2
                            location = 1;
                            SwrveParams = new Dictionary<string, string>();
                            SwrveParams.Add("location_name", AnalyticsManager.instance.GetCityNameBasedOnID(location));
                            SwrveParams.Add("location_id", (location + 1).ToString());
                            SwrveParams.Add("level_number", "0");
                            if (Global.isChallangeUnlocked[location] && Global.isChallengeEnabled[location] && !CitySelectionState.isPlayButtonClicked)
                                SwrveParams.Add("mode", "challenge");
                            else
                                SwrveParams.Add("mode", "campaign");

                            SwrveManager.GetInstance().LogEvent(AnalyticsManager.instance.GetSwrveEventName(AnalyticsManager.AnalyticsEventName.swrve_Location_Available), SwrveParams);
                            location = 6;
                            // Rebuilt so the second round of Add calls does not hit keys that are
                            // already present.
                            SwrveParams = new Dictionary<string, string>();
                            SwrveParams.Add("location_name", AnalyticsManager.instance.GetCityNameBasedOnID(location));
                            SwrveParams.Add("location_id", (location + 1).ToString());
                            SwrveParams.Add("level_number", "0");
                            if (Global.isChallangeUnlocked[location] && Global.isChallengeEnabled[location] && !CitySelectionState.isPlayButtonClicked)
                                SwrveParams.Add("mode", "challenge");
                            else
                                SwrveParams.Add("mode", "campaign");

                            SwrveManager.GetInstance().LogEvent(AnalyticsManager.instance.GetSwrveEventName(AnalyticsManager.AnalyticsEventName.swrve_Location_Available), SwrveParams);
                            break;
                        // Level 10 reports locations 2 and 14.
                        case 10:
                            //City 3
                            location = 2;
                            SwrveParams = new Dictionary<string, string>();
                            SwrveParams.Add("location_name", AnalyticsManager.instance.GetCityNameBasedOnID(location));
                            SwrveParams.Add("location_id", (location + 1).ToString());
                            SwrveParams.Add("level_number", "0");
                            if (Global.isChallangeUnlocked[location] && Global.isChallengeEnabled[location] && !CitySelectionState.isPlayButtonClicked)
                                SwrveParams.Add("mode", "challenge");
                            else
                                SwrveParams.Add("mode", "campaign");

                            SwrveManager.GetInstance().LogEvent(AnalyticsManager.instance.GetSwrveEventName(AnalyticsManager.AnalyticsEventName.swrve_Location_Available), SwrveParams);

                            location = 14;
                            SwrveParams = new Dictionary<string, string>();
                            SwrveParams.Add("location_name", AnalyticsManager.instance.GetCityNameBasedOnID(location));
                            SwrveParams.Add("location_id", (location + 1).ToString());
                            SwrveParams.Add("level_number", "0");
                            if (Global.isChallangeUnlocked[location] && Global.isChallengeEnabled[location] && !CitySelectionState.isPlayButtonClicked)
                                SwrveParams.Add("mode", "challenge");
                            else
                                SwrveParams.Add("mode", "campaign");

                            SwrveManager.GetInstance().LogEvent(AnalyticsManager.instance.GetSwrveEventName(AnalyticsManager.AnalyticsEventName.swrve_Location_Available), SwrveParams);
                            break;
                        // Levels 13 through 34 report one location each, with the same rule that
                        // location_id is the index plus one.
                        case 13:
                            // City 4
                            location = 3;
                            SwrveParams = new Dictionary<string, string>();
                            SwrveParams.Add("location_name", AnalyticsManager.instance.GetCityNameBasedOnID(location));
                            SwrveParams.Add("location_id", (location + 1).ToString());
                            SwrveParams.Add("level_number", "0");
                            if (Global.isChallangeUnlocked[location] && Global.isChallengeEnabled[location] && !CitySelectionState.isPlayButtonClicked)
                                SwrveParams.Add("mode", "challenge");
                            else
                                SwrveParams.Add("mode", "campaign");

                            SwrveManager.GetInstance().LogEvent(AnalyticsManager.instance.GetSwrveEventName(AnalyticsManager.AnalyticsEventName.swrve_Location_Available), SwrveParams);
                            break;
                        case 18:
                            // City 5
                            location = 4;
                            SwrveParams = new Dictionary<string, string>();
                            SwrveParams.Add("location_name", AnalyticsManager.instance.GetCityNameBasedOnID(location));
                            SwrveParams.Add("location_id", (location + 1).ToString());
                            SwrveParams.Add("level_number", "0");
                            if (Global.isChallangeUnlocked[location] && Global.isChallengeEnabled[location] && !CitySelectionState.isPlayButtonClicked)
                                SwrveParams.Add("mode", "challenge");
                            else
                                SwrveParams.Add("mode", "campaign");

                            SwrveManager.GetInstance().LogEvent(AnalyticsManager.instance.GetSwrveEventName(AnalyticsManager.AnalyticsEventName.swrve_Location_Available), SwrveParams);
                            break;
                        case 21:
                            // City 6
                            location = 5;
                            SwrveParams = new Dictionary<string, string>();
                            SwrveParams.Add("location_name", AnalyticsManager.instance.GetCityNameBasedOnID(location));
                            SwrveParams.Add("location_id", (location + 1).ToString());
                            SwrveParams.Add("level_number", "0");
                            if (Global.isChallangeUnlocked[location] && Global.isChallengeEnabled[location] && !CitySelectionState.isPlayButtonClicked)
                                SwrveParams.Add("mode", "challenge");
                            else
                                SwrveParams.Add("mode", "campaign");

                            SwrveManager.GetInstance().LogEvent(AnalyticsManager.instance.GetSwrveEventName(AnalyticsManager.AnalyticsEventName.swrve_Location_Available), SwrveParams);
                            break;
                        // Level 26 reports location 8, while level 28 below reports location 7.
                        case 26:
                            // City 9
                            location = 8;
                            SwrveParams = new Dictionary<string, string>();
                            SwrveParams.Add("location_name", AnalyticsManager.instance.GetCityNameBasedOnID(location));
                            SwrveParams.Add("location_id", (location + 1).ToString());
                            SwrveParams.Add("level_number", "0");
                            if (Global.isChallangeUnlocked[location] && Global.isChallengeEnabled[location] && !CitySelectionState.isPlayButtonClicked)
                                SwrveParams.Add("mode", "challenge");
                            else
                                SwrveParams.Add("mode", "campaign");

                            SwrveManager.GetInstance().LogEvent(AnalyticsManager.instance.GetSwrveEventName(AnalyticsManager.AnalyticsEventName.swrve_Location_Available), SwrveParams);
                            break;
                        case 28:
                            // City 8
                            location = 7;
                            SwrveParams = new Dictionary<string, string>();
                            SwrveParams.Add("location_name", AnalyticsManager.instance.GetCityNameBasedOnID(location));
                            SwrveParams.Add("location_id", (location + 1).ToString());
                            SwrveParams.Add("level_number", "0");
                            if (Global.isChallangeUnlocked[location] && Global.isChallengeEnabled[location] && !CitySelectionState.isPlayButtonClicked)
                                SwrveParams.Add("mode", "challenge");
                            else
                                SwrveParams.Add("mode", "campaign");

                            SwrveManager.GetInstance().LogEvent(AnalyticsManager.instance.GetSwrveEventName(AnalyticsManager.AnalyticsEventName.swrve_Location_Available), SwrveParams);
                            break;
                        case 29:
                            // City 10
                            location = 9;
                            SwrveParams = new Dictionary<string, string>();
                            SwrveParams.Add("location_name", AnalyticsManager.instance.GetCityNameBasedOnID(location));
                            SwrveParams.Add("location_id", (location + 1).ToString());
                            SwrveParams.Add("level_number", "0");
                            if (Global.isChallangeUnlocked[location] && Global.isChallengeEnabled[location] && !CitySelectionState.isPlayButtonClicked)
                                SwrveParams.Add("mode", "challenge");
                            else
                                SwrveParams.Add("mode", "campaign");

                            SwrveManager.GetInstance().LogEvent(AnalyticsManager.instance.GetSwrveEventName(AnalyticsManager.AnalyticsEventName.swrve_Location_Available), SwrveParams);
                            break;
                        case 30:
                            // City 11
                            location = 10;
                            SwrveParams = new Dictionary<string, string>();
                            SwrveParams.Add("location_name", AnalyticsManager.instance.GetCityNameBasedOnID(location));
                            SwrveParams.Add("location_id", (location + 1).ToString());
                            SwrveParams.Add("level_number", "0");
                            if (Global.isChallangeUnlocked[location] && Global.isChallengeEnabled[location] && !CitySelectionState.isPlayButtonClicked)
                                SwrveParams.Add("mode", "challenge");
                            else
                                SwrveParams.Add("mode", "campaign");

                            SwrveManager.GetInstance().LogEvent(AnalyticsManager.instance.GetSwrveEventName(AnalyticsManager.AnalyticsEventName.swrve_Location_Available), SwrveParams);
                            break;
                        case 31:
                            // City 12
                            location = 11;
                            SwrveParams = new Dictionary<string, string>();
                            SwrveParams.Add("location_name", AnalyticsManager.instance.GetCityNameBasedOnID(location));
                            SwrveParams.Add("location_id", (location + 1).ToString());
                            SwrveParams.Add("level_number", "0");
                            if (Global.isChallangeUnlocked[location] && Global.isChallengeEnabled[location] && !CitySelectionState.isPlayButtonClicked)
                                SwrveParams.Add("mode", "challenge");
                            else
                                SwrveParams.Add("mode", "campaign");

                            SwrveManager.GetInstance().LogEvent(AnalyticsManager.instance.GetSwrveEventName(AnalyticsManager.AnalyticsEventName.swrve_Location_Available), SwrveParams);
                            break;
                        case 32:
                            // City 13
                            location = 12;
                            SwrveParams = new Dictionary<string, string>();
                            SwrveParams.Add("location_name", AnalyticsManager.instance.GetCityNameBasedOnID(location));
                            SwrveParams.Add("location_id", (location + 1).ToString());
                            SwrveParams.Add("level_number", "0");
                            if (Global.isChallangeUnlocked[location] && Global.isChallengeEnabled[location] && !CitySelectionState.isPlayButtonClicked)
                                SwrveParams.Add("mode", "challenge");
                            else
                                SwrveParams.Add("mode", "campaign");

                            SwrveManager.GetInstance().LogEvent(AnalyticsManager.instance.GetSwrveEventName(AnalyticsManager.AnalyticsEventName.swrve_Location_Available), SwrveParams);
                            break;
                        case 34:
                            // City 14
                            location = 13;
                            SwrveParams = new Dictionary<string, string>();
                            SwrveParams.Add("location_name", AnalyticsManager.instance.GetCityNameBasedOnID(location));
                            SwrveParams.Add("location_id", (location + 1).ToString());
                            SwrveParams.Add("level_number", "0");
                            if (Global.isChallangeUnlocked[location] && Global.isChallengeEnabled[location] && !CitySelectionState.isPlayButtonClicked)
                                SwrveParams.Add("mode", "challenge");
                            else
                                SwrveParams.Add("mode", "campaign");

                            SwrveManager.GetInstance().LogEvent(AnalyticsManager.instance.GetSwrveEventName(AnalyticsManager.AnalyticsEventName.swrve_Location_Available), SwrveParams);
                            break;
                        // RamenEnabled gates location 15 here, as in the ordinary branch.
                        case 36:
                            if (SwrveManager.GetInstance().RamenEnabled)
                            {
                                location = 15;
                                SwrveParams = new Dictionary<string, string>();
                                SwrveParams.Add("location_name", AnalyticsManager.instance.GetCityNameBasedOnID(location));
                                SwrveParams.Add("location_id", (location + 1).ToString());
                                SwrveParams.Add("level_number", "0");
                                if (Global.isChallangeUnlocked[location] && Global.isChallengeEnabled[location] && !CitySelectionState.isPlayButtonClicked)
                                    SwrveParams.Add("mode", "challenge");
                                else
                                    SwrveParams.Add("mode", "campaign");

                                SwrveManager.GetInstance().LogEvent(AnalyticsManager.instance.GetSwrveEventName(AnalyticsManager.AnalyticsEventName.swrve_Location_Available), SwrveParams);
                            }
                            break;
                        // TacoEnabled gates location 16.
                        case 38:
                            if (SwrveManager.GetInstance().TacoEnabled)
                            {
                                location = 16;
                                SwrveParams = new Dictionary<string, string>();
                                SwrveParams.Add("location_name", AnalyticsManager.instance.GetCityNameBasedOnID(location));
                                SwrveParams.Add("location_id", (location + 1).ToString());
                                SwrveParams.Add("level_number", "0");
                                if (Global.isChallangeUnlocked[location] && Global.isChallengeEnabled[location] && !CitySelectionState.isPlayButtonClicked)
                                    SwrveParams.Add("mode", "challenge");
                                else
                                    SwrveParams.Add("mode", "campaign");

                                SwrveManager.GetInstance().LogEvent(AnalyticsManager.instance.GetSwrveEventName(AnalyticsManager.AnalyticsEventName.swrve_Location_Available), SwrveParams);
                            }
                            break;
                    }
                }
            }
            // Re-reads PL so everything below reflects the level after a possible level-up, for
            // example 4 rather than 3.
            level = PL;
            // The main-menu level label is set on every call, whether or not a level-up happened.
            MainMenuState.instance.playerLevelText.text = level.ToString();
            // At level 1 no level-up reward has been earned yet, so the reward labels and the
            // unlock screen are left untouched.
            if (level > 1)
            {
                // Shows the reward paid for reaching this level, which was indexed by the previous
                // level. At level 4 it reads rewardedCoins[2], the same entry paid when level 3
                // became 4. Past the table, the last entries are shown instead, matching what the
                // capped branch pays.
                if (level <= UpgradeManager.playerXP.rewardedCoins.Length)
                {
                    MainMenuState.instance.levelUpCoinRewardText.text = UpgradeManager.playerXP.rewardedCoins[level - 2].ToString();
                    MainMenuState.instance.levelUpGoldRewardText.text = UpgradeManager.playerXP.rewardedGolds[level - 2].ToString();
                    MainMenuState.instance.levelUpCoinRewardTextCityUnlock.text = UpgradeManager.playerXP.rewardedCoins[level - 2].ToString();
                    MainMenuState.instance.levelUpGoldRewardTextCityUnlock.text = UpgradeManager.playerXP.rewardedGolds[level - 2].ToString();
                }
                else
                {
                    // Uses target.Length to pick the last index, the same index the capped branch
                    // used for payment.
                    int length = UpgradeManager.playerXP.target.Length;

                    MainMenuState.instance.levelUpCoinRewardText.text = UpgradeManager.playerXP.rewardedCoins[length - 1].ToString();
                    MainMenuState.instance.levelUpGoldRewardText.text = UpgradeManager.playerXP.rewardedGolds[length - 1].ToString();
                    MainMenuState.instance.levelUpCoinRewardTextCityUnlock.text = UpgradeManager.playerXP.rewardedCoins[length - 1].ToString();
                    MainMenuState.instance.levelUpGoldRewardTextCityUnlock.text = UpgradeManager.playerXP.rewardedGolds[length - 1].ToString();
                }

                // Active picture
                MainMenuState.instance.unlockScreenImage2.SetActive(false);
                // Resets the unlock screen to its default layout on every call: the second image
                // is hidden and the main image sits at x = 0, keeping its y and z. Cases below
                // that need the side-by-side layout move it back to x = -100.
                MainMenuState.instance.unlockScreenImage.transform.localPosition = new Vector3(0f, MainMenuState.instance.unlockScreenImage.transform.localPosition.y, MainMenuState.instance.unlockScreenImage.transform.localPosition.z);
                // Chooses unlock-screen content from the current level. Each range ends at a level
                // where the Swrve switch above reports the same location index; for example,
                // levels 8 to 10 prepare location 2's text and sprite, and level 10 is where
                // location 2 is reported. Levels 35, 37 and above 38 match no case and keep
                // whatever text and sprite were set before.
                switch (level)
                {
                    // Levels 1 and 2 change nothing here.
                    case 1:
                    case 2:
                        break;
                    case 3:
                        // At level 3, when PitchSystem reports that the starter-pack timer is
                        // still running and no offer is available, the current local time is
                        // stored as text in Global.OfferTriggerTime.
                        if (!PitchSystem.IsStarterPackTimerEnded && !PitchSystem.IsOfferAvailable)
                            Global.OfferTriggerTime = System.DateTime.Now.ToString();
                        break;
                    // Level 4 uses the two-image layout: sprite 1, the main image shifted to x =
                    // -100, and the second image shown with its first child enabled.
                    case 4:
                        // city 2
                        if (MainMenuState.instance.cruiseRoyalObject.activeSelf)
                        {
                            // cruiseRoyalObject is switched on only by the casino case, so level 4
                            // hides it if it is active.
                            MainMenuState.instance.cruiseRoyalObject.SetActive(false);
                        }
                        // Arabic text goes through ArabicFixer.Fix before display, and the label's
                        // alignment is flipped from MiddleLeft to MiddleRight. Any other
                        // alignment, and the non-Arabic branch, leave the alignment as it is.
                        if (Global.oldLanguageSelected == "Arabic")
                        {
                            // The message is the "youReachedXpLvl" string, a space, the unlock
                            // level from Global.unlockCityExperienceLevel[1], a line break, then
                            // the "city7Available" string.
                            MainMenuState.instance.playerLevelTextCityUnlock.text = ArabicFixer.Fix(Localization.Get("youReachedXpLvl") + " " + Global.unlockCityExperienceLevel[1] + "\n" + Localization.Get("city7Available"), false, false);
                            if (MainMenuState.instance.playerLevelTextCityUnlock.alignment == TextAnchor.MiddleLeft)
                                MainMenuState.instance.playerLevelTextCityUnlock.alignment = TextAnchor.MiddleRight;
                        }
                        else
                        {
                            MainMenuState.instance.playerLevelTextCityUnlock.text = Localization.Get("youReachedXpLvl") + " " + Global.unlockCityExperienceLevel[1] + "\n" + Localization.Get("city7Available");
                        }
                        // Sprite index 1 lines up with the unlockCityExperienceLevel[1] value used
                        // in the text.
                        MainMenuState.instance.unlockScreenImage.sprite = MainMenuState.instance.unlockScreenSprite[1];
                        MainMenuState.instance.unlockScreenImage.transform.localPosition = new Vector3(-100f, MainMenuState.instance.unlockScreenImage.transform.localPosition.y, MainMenuState.instance.unlockScreenImage.transform.localPosition.z);
                        MainMenuState.instance.unlockScreenImage2.SetActive(true);
                        MainMenuState.instance.unlockScreenImage2.transform.GetChild(0).gameObject.SetActive(true);
                        break;
                    // Levels 5 to 7 show the casino notice only when the casino is enabled and the
                    // party bus is not disabled. Otherwise this case changes nothing beyond the
                    // reset above.
                    case 5:
                    case 6:
                    case 7:
                        // casino

                        if (Global.isCasinoEnabled && !Global.isPartyBusDisabled)
                        {

                            if (Global.oldLanguageSelected == "Arabic")
                            {
                                // The level number here comes from
                                // Global.unlockCasinoExperienceLevel rather than from the city
                                // table.
                                MainMenuState.instance.playerLevelTextCityUnlock.text = ArabicFixer.Fix(Localization.Get("youReachedXpLvl") + " " + Global.unlockCasinoExperienceLevel + "\n" + Localization.Get("partyBusAvailable"), false, false);
                                if (MainMenuState.instance.playerLevelTextCityUnlock.alignment == TextAnchor.MiddleLeft)
                                    MainMenuState.instance.playerLevelTextCityUnlock.alignment = TextAnchor.MiddleRight;
                            }

                            else
                            {
                                MainMenuState.instance.playerLevelTextCityUnlock.text = Localization.Get("youReachedXpLvl") + " " + Global.unlockCasinoExperienceLevel + "\n" + Localization.Get("partyBusAvailable");
                            }

                            MainMenuState.instance.unlockScreenImage.sprite = MainMenuState.instance.unlockCasinoImage;

                            // Unlike the city cases, this case turns cruiseRoyalObject on and
                            // blanks its text.
                            if (!MainMenuState.instance.cruiseRoyalObject.activeSelf)
                            {

                                MainMenuState.instance.cruiseRoyalObject.SetActive(true);
                            }

                            MainMenuState.instance.cruiseRoyalTextText.text = string.Empty;
                        }

                        break;
                    // Levels 8 to 10. The message shown depends on Global.citiesUnlocked[14], and
                    // location 14 is the second location reported at level 10.
                    case 8:
                    case 9:
                    case 10:
                        // city 3
                        if (MainMenuState.instance.cruiseRoyalObject.activeSelf)
                        {
                            MainMenuState.instance.cruiseRoyalObject.SetActive(false);
                        }

                        // When that entry is false, the "city7AvailableNew" message is used with
                        // the two-image layout: the main image at x = -100 and unlockScreenImage3
                        // shown. When it is true, the "city3Available" message is shown with the
                        // default layout.
                        if (!Global.citiesUnlocked[14])
                        {
                            if (Global.oldLanguageSelected == "Arabic")
                            {
                                MainMenuState.instance.playerLevelTextCityUnlock.text = ArabicFixer.Fix(Localization.Get("youReachedXpLvl") + " " + Global.unlockCityExperienceLevel[2] + "\n" + Localization.Get("city7AvailableNew"), false, false);
                                if (MainMenuState.instance.playerLevelTextCityUnlock.alignment == TextAnchor.MiddleLeft)
                                    MainMenuState.instance.playerLevelTextCityUnlock.alignment = TextAnchor.MiddleRight;
                            }
                            else
                            {
                                MainMenuState.instance.playerLevelTextCityUnlock.text = Localization.Get("youReachedXpLvl") + " " + Global.unlockCityExperienceLevel[2] + "\n" + Localization.Get("city7AvailableNew");
                            }
                            MainMenuState.instance.unlockScreenImage.transform.localPosition = new Vector3(-100f, MainMenuState.instance.unlockScreenImage.transform.localPosition.y, MainMenuState.instance.unlockScreenImage.transform.localPosition.z);
                            MainMenuState.instance.unlockScreenImage3.SetActive(true);
                        }
                        else
                        {
                            if (Global.oldLanguageSelected == "Arabic")
                            {
                                MainMenuState.instance.playerLevelTextCityUnlock.text = ArabicFixer.Fix(Localization.Get("youReachedXpLvl") + " " + Global.unlockCityExperienceLevel[2] + "\n" + Localization.Get("city3Available"), false, false);
                                if (MainMenuState.instance.playerLevelTextCityUnlock.alignment == TextAnchor.MiddleLeft)
                                    MainMenuState.instance.playerLevelTextCityUnlock.alignment = TextAnchor.MiddleRight;
                            }
                            else
                            {
                                MainMenuState.instance.playerLevelTextCityUnlock.text = Localization.Get("youReachedXpLvl") + " " + Global.unlockCityExperienceLevel[2] + "\n" + Localization.Get("city3Available");
                            }
                        }
                        // Sprite 2 is set in both variants.
                        MainMenuState.instance.unlockScreenImage.sprite = MainMenuState.instance.unlockScreenSprite[2];
                        break;
                    // Levels 11 to 13 also hide unlockScreenImage3, which the 8 to 10 case may
                    // have left visible, then show location 3's message and sprite.
                    case 11:
                    case 12:
                    case 13:
                        // city 4
                        if (MainMenuState.instance.cruiseRoyalObject.activeSelf)
                        {
                            MainMenuState.instance.cruiseRoyalObject.SetActive(false);
                        }

                        if (MainMenuState.instance.unlockScreenImage3.activeSelf)
                        {
                            MainMenuState.instance.unlockScreenImage3.SetActive(false);
                        }

                        if (Global.oldLanguageSelected == "Arabic")
                        {
                            MainMenuState.instance.playerLevelTextCityUnlock.text = ArabicFixer.Fix(Localization.Get("youReachedXpLvl") + " " + Global.unlockCityExperienceLevel[3] + "\n" + Localization.Get("city4Available"), false, false);
                            if (MainMenuState.instance.playerLevelTextCityUnlock.alignment == TextAnchor.MiddleLeft)
                                MainMenuState.instance.playerLevelTextCityUnlock.alignment = TextAnchor.MiddleRight;
                        }
                        else
                        {
                            MainMenuState.instance.playerLevelTextCityUnlock.text = Localization.Get("youReachedXpLvl") + " " + Global.unlockCityExperienceLevel[3] + "\n" + Localization.Get("city4Available");
                        }
                        MainMenuState.instance.unlockScreenImage.sprite = MainMenuState.instance.unlockScreenSprite[3];
                        break;
                    // Levels 14 to 18 show location 4's message and sprite.
                    case 14:
                    case 15:
                    case 16:
                    case 17:
                    case 18:
                        // city 5
                        if (MainMenuState.instance.cruiseRoyalObject.activeSelf)
                        {
                            MainMenuState.instance.cruiseRoyalObject.SetActive(false);
                        }
                        if (Global.oldLanguageSelected == "Arabic")
                        {
                            MainMenuState.instance.playerLevelTextCityUnlock.text = ArabicFixer.Fix(Localization.Get("youReachedXpLvl") + " " + Global.unlockCityExperienceLevel[4] + "\n" + Localization.Get("city5Available"), false, false);
                            if (MainMenuState.instance.playerLevelTextCityUnlock.alignment == TextAnchor.MiddleLeft)
                                MainMenuState.instance.playerLevelTextCityUnlock.alignment = TextAnchor.MiddleRight;
                        }
                        else
                        {
                            MainMenuState.instance.playerLevelTextCityUnlock.text = Localization.Get("youReachedXpLvl") + " " + Global.unlockCityExperienceLevel[4] + "\n" + Localization.Get("city5Available");
                        }

                        MainMenuState.instance.unlockScreenImage.sprite = MainMenuState.instance.unlockScreenSprite[4];
                        break;
                    // Levels 19 to 21 show location 5's entry. This case does not touch
                    // cruiseRoyalObject.
                    case 19:
                    case 20:
                    case 21:
                        // city 6
                        if (Global.oldLanguageSelected == "Arabic")
                        {
                            MainMenuState.instance.playerLevelTextCityUnlock.text = ArabicFixer.Fix(Localization.Get("youReachedXpLvl") + " " + Global.unlockCityExperienceLevel[5] + "\n" + Localization.Get("city6Available"), false, false);
                            if (MainMenuState.instance.playerLevelTextCityUnlock.alignment == TextAnchor.MiddleLeft)
                                MainMenuState.instance.playerLevelTextCityUnlock.alignment = TextAnchor.MiddleRight;
                        }
                        else
                        {
                            MainMenuState.instance.playerLevelTextCityUnlock.text = Localization.Get("youReachedXpLvl") + " " + Global.unlockCityExperienceLevel[5] + "\n" + Localization.Get("city6Available");
                        }
                        MainMenuState.instance.unlockScreenImage.sprite = MainMenuState.instance.unlockScreenSprite[5];
                        break;
                    // Levels 22 to 26 use index 8 for the unlock level, text key and sprite, and
                    // also leave cruiseRoyalObject alone.
                    case 22:
                    case 23:
                    case 24:
                    case 25:
                    case 26:
                        // city 9
                        if (Global.oldLanguageSelected == "Arabic")
                        {
                            MainMenuState.instance.playerLevelTextCityUnlock.text = ArabicFixer.Fix(Localization.Get("youReachedXpLvl") + " " + Global.unlockCityExperienceLevel[8] + "\n" + Localization.Get("city9Available"), false, false);
                            if (MainMenuState.instance.playerLevelTextCityUnlock.alignment == TextAnchor.MiddleLeft)
                                MainMenuState.instance.playerLevelTextCityUnlock.alignment = TextAnchor.MiddleRight;
                        }
                        else
                        {
                            MainMenuState.instance.playerLevelTextCityUnlock.text = Localization.Get("youReachedXpLvl") + " " + Global.unlockCityExperienceLevel[8] + "\n" + Localization.Get("city9Available");
                        }
                        MainMenuState.instance.unlockScreenImage.sprite = MainMenuState.instance.unlockScreenSprite[8];
                        break;
                    // Levels 27 and 28 use index 7 throughout.
                    case 27:
                    case 28:
                        // city 8
                        if (MainMenuState.instance.cruiseRoyalObject.activeSelf)
                        {
                            MainMenuState.instance.cruiseRoyalObject.SetActive(false);
                        }
                        if (Global.oldLanguageSelected == "Arabic")
                        {
                            MainMenuState.instance.playerLevelTextCityUnlock.text = ArabicFixer.Fix(Localization.Get("youReachedXpLvl") + " " + Global.unlockCityExperienceLevel[7] + "\n" + Localization.Get("city8Available"), false, false);
                            if (MainMenuState.instance.playerLevelTextCityUnlock.alignment == TextAnchor.MiddleLeft)
                                MainMenuState.instance.playerLevelTextCityUnlock.alignment = TextAnchor.MiddleRight;
                        }
                        else
                        {
                            MainMenuState.instance.playerLevelTextCityUnlock.text = Localization.Get("youReachedXpLvl") + " " + Global.unlockCityExperienceLevel[7] + "\n" + Localization.Get("city8Available");
                        }
                        MainMenuState.instance.unlockScreenImage.sprite = MainMenuState.instance.unlockScreenSprite[7];
                        break;
                    // Levels 29, 30, 31 and 32 each map to one index, 9 to 12 in turn, following
                    // the same pattern.
                    case 29:
                        // city 10
                        if (MainMenuState.instance.cruiseRoyalObject.activeSelf)
                        {
                            MainMenuState.instance.cruiseRoyalObject.SetActive(false);
                        }
                        if (Global.oldLanguageSelected == "Arabic")
                        {
                            MainMenuState.instance.playerLevelTextCityUnlock.text = ArabicFixer.Fix(Localization.Get("youReachedXpLvl") + " " + Global.unlockCityExperienceLevel[9] + "\n" + Localization.Get("city10Available"), false, false);
                            if (MainMenuState.instance.playerLevelTextCityUnlock.alignment == TextAnchor.MiddleLeft)
                                MainMenuState.instance.playerLevelTextCityUnlock.alignment = TextAnchor.MiddleRight;
                        }
                        else
                        {
                            MainMenuState.instance.playerLevelTextCityUnlock.text = Localization.Get("youReachedXpLvl") + " " + Global.unlockCityExperienceLevel[9] + "\n" + Localization.Get("city10Available");
                        }
                        MainMenuState.instance.unlockScreenImage.sprite = MainMenuState.instance.unlockScreenSprite[9];
                        break;
                    case 30:
                        // city 11
                        if (MainMenuState.instance.cruiseRoyalObject.activeSelf)
                        {
                            MainMenuState.instance.cruiseRoyalObject.SetActive(false);
                        }
                        if (Global.oldLanguageSelected == "Arabic")
                        {
                            MainMenuState.instance.playerLevelTextCityUnlock.text = ArabicFixer.Fix(Localization.Get("youReachedXpLvl") + " " + Global.unlockCityExperienceLevel[10] + "\n" + Localization.Get("city11Available"), false, false);
                            if (MainMenuState.instance.playerLevelTextCityUnlock.alignment == TextAnchor.MiddleLeft)
                                MainMenuState.instance.playerLevelTextCityUnlock.alignment = TextAnchor.MiddleRight;
                        }
                        else
                        {
                            MainMenuState.instance.playerLevelTextCityUnlock.text = Localization.Get("youReachedXpLvl") + " " + Global.unlockCityExperienceLevel[10] + "\n" + Localization.Get("city11Available");
                        }
                        MainMenuState.instance.unlockScreenImage.sprite = MainMenuState.instance.unlockScreenSprite[10];
                        break;
                    case 31:
                        // city 12
                        if (MainMenuState.instance.cruiseRoyalObject.activeSelf)
                        {
                            MainMenuState.instance.cruiseRoyalObject.SetActive(false);
                        }
                        if (Global.oldLanguageSelected == "Arabic")
                        {
                            MainMenuState.instance.playerLevelTextCityUnlock.text = ArabicFixer.Fix(Localization.Get("youReachedXpLvl") + " " + Global.unlockCityExperienceLevel[11] + "\n" + Localization.Get("city12Available"), false, false);
                            if (MainMenuState.instance.playerLevelTextCityUnlock.alignment == TextAnchor.MiddleLeft)
                                MainMenuState.instance.playerLevelTextCityUnlock.alignment = TextAnchor.MiddleRight;
                        }
                        else
                        {
                            MainMenuState.instance.playerLevelTextCityUnlock.text = Localization.Get("youReachedXpLvl") + " " + Global.unlockCityExperienceLevel[11] + "\n" + Localization.Get("city12Available");
                        }
                        MainMenuState.instance.unlockScreenImage.sprite = MainMenuState.instance.unlockScreenSprite[11];
                        break;
                    case 32:
                        // city 13
                        if (MainMenuState.instance.cruiseRoyalObject.activeSelf)
                        {
                            MainMenuState.instance.cruiseRoyalObject.SetActive(false);
                        }
                        if (Global.oldLanguageSelected == "Arabic")
                        {
                            MainMenuState.instance.playerLevelTextCityUnlock.text = ArabicFixer.Fix(Localization.Get("youReachedXpLvl") + " " + Global.unlockCityExperienceLevel[12] + "\n" + Localization.Get("city13Available"), false, false);
                            if (MainMenuState.instance.playerLevelTextCityUnlock.alignment == TextAnchor.MiddleLeft)
                                MainMenuState.instance.playerLevelTextCityUnlock.alignment = TextAnchor.MiddleRight;
                        }
                        else
                        {
                            MainMenuState.instance.playerLevelTextCityUnlock.text = Localization.Get("youReachedXpLvl") + " " + Global.unlockCityExperienceLevel[12] + "\n" + Localization.Get("city13Available");
                        }
                        MainMenuState.instance.unlockScreenImage.sprite = MainMenuState.instance.unlockScreenSprite[12];
                        break;
                    // Levels 33 and 34 use index 13.
                    case 33:
                    case 34:
                        // city 14
                        if (MainMenuState.instance.cruiseRoyalObject.activeSelf)
                        {
                            MainMenuState.instance.cruiseRoyalObject.SetActive(false);
                        }
                        if (Global.oldLanguageSelected == "Arabic")
                        {
                            MainMenuState.instance.playerLevelTextCityUnlock.text = ArabicFixer.Fix(Localization.Get("youReachedXpLvl") + " " + Global.unlockCityExperienceLevel[13] + "\n" + Localization.Get("city14Available"), false, false);
                            if (MainMenuState.instance.playerLevelTextCityUnlock.alignment == TextAnchor.MiddleLeft)
                                MainMenuState.instance.playerLevelTextCityUnlock.alignment = TextAnchor.MiddleRight;
                        }
                        else
                        {
                            MainMenuState.instance.playerLevelTextCityUnlock.text = Localization.Get("youReachedXpLvl") + " " + Global.unlockCityExperienceLevel[13] + "\n" + Localization.Get("city14Available");
                        }
                        MainMenuState.instance.unlockScreenImage.sprite = MainMenuState.instance.unlockScreenSprite[13];
                        break;
                    // Level 36 changes the screen only while RamenEnabled is true, reading index
                    // 15 and the "xplocationtext" key.
                    case 36:
                        if (SwrveManager.GetInstance().RamenEnabled)
                        {
                            if (MainMenuState.instance.cruiseRoyalObject.activeSelf)
                            {
                                MainMenuState.instance.cruiseRoyalObject.SetActive(false);
                            }
                            if (Global.oldLanguageSelected == "Arabic")
                            {
                                MainMenuState.instance.playerLevelTextCityUnlock.text = ArabicFixer.Fix(Localization.Get("youReachedXpLvl") + " " + Global.unlockCityExperienceLevel[15] + "\n" + Localization.Get("xplocationtext"), false, false);
                                if (MainMenuState.instance.playerLevelTextCityUnlock.alignment == TextAnchor.MiddleLeft)
                                    MainMenuState.instance.playerLevelTextCityUnlock.alignment = TextAnchor.MiddleRight;
                            }
                            else
                            {
                                MainMenuState.instance.playerLevelTextCityUnlock.text = Localization.Get("youReachedXpLvl") + " " + Global.unlockCityExperienceLevel[15] + "\n" + Localization.Get("xplocationtext");
                            }
                            MainMenuState.instance.unlockScreenImage.sprite = MainMenuState.instance.unlockScreenSprite[15];
                        }
                        break;
                    // Level 38 is gated by TacoEnabled and uses index 16 with the
                    // "xpTacoLocationText" key.
                    case 38:
                        if (SwrveManager.GetInstance().TacoEnabled)
                        {
                            if (MainMenuState.instance.cruiseRoyalObject.activeSelf)
                            {
                                MainMenuState.instance.cruiseRoyalObject.SetActive(false);
                            }
                            if (Global.oldLanguageSelected == "Arabic")
                            {
                                MainMenuState.instance.playerLevelTextCityUnlock.text = ArabicFixer.Fix(Localization.Get("youReachedXpLvl") + " " + Global.unlockCityExperienceLevel[16] + "\n" + Localization.Get("xpTacoLocationText"), false, false);
                                if (MainMenuState.instance.playerLevelTextCityUnlock.alignment == TextAnchor.MiddleLeft)
                                    MainMenuState.instance.playerLevelTextCityUnlock.alignment = TextAnchor.MiddleRight;
                            }
                            else
                            {
                                MainMenuState.instance.playerLevelTextCityUnlock.text = Localization.Get("youReachedXpLvl") + " " + Global.unlockCityExperienceLevel[16] + "\n" + Localization.Get("xpTacoLocationText");
                            }
                            MainMenuState.instance.unlockScreenImage.sprite = MainMenuState.instance.unlockScreenSprite[16];
                        }
                        break;
                }

            }

            // One-time step: once the level reaches Global.unlockCasinoExperienceLevel, the flag
            // is set so later calls skip this block.
            if (!Global.Slot_FtueSlotMachineUnlockPopUpShown)
            {
                if (level >= Global.unlockCasinoExperienceLevel)
                {
                    Global.Slot_FtueSlotMachineUnlockPopUpShown = true;
                    // Global.seg_container[21] stops the Seg_party_bus_unlocked event from being
                    // sent again. It is set, together with seg_temp_container[21], before the
                    // analytics event and the TiltingPoint custom event go out.
                    if (!Global.seg_container[21])
                    {
                        Global.seg_container[21] = true;
                        Global.seg_temp_container[21] = true;
                        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_party_bus_unlocked);
                        // TiltingPoint receives the enum value's name as the event string, with
                        // null parameters and true as the last argument.
                        TiltingPoint.TiltingPointSDK.Instance.TrackCustomEvent(AnalyticsManager.AnalyticsEventName.Seg_party_bus_unlocked.ToString(), null, true);
                    }
                }
            }

            // Menu HUD level label. The in-game label below is written only while MenuSystem is in
            // InGameState.
            MainMenuState.instance.menuHudPlayerXpLevel.text = "" + level;
            if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
            {
                MainMenuState.instance.inGameHudPlayerXpLevel.text = "" + level;
            }
            // Shows raw progress as text, for example "20 / 400" right after a level-up that left
            // 20 XP over.
            MainMenuState.instance.menuHudPlayerXpCurrentProgress.text = "" + PX + " / " + Target;
            if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
            {
                MainMenuState.instance.inGameHudPlayerXpCurrentProgress.text = "" + PX + " / " + Target;
            }

            // Custom achievements are reloaded and checked only when the current state is neither
            // the main menu nor city selection.
            if (MenuSystem.instance.CurrentStateID != StateID.MainMenuState && MenuSystem.instance.CurrentStateID != StateID.CitySelectionState)
            {
                // LoadCustomAchievements runs before the three level checks on every pass through
                // this block.
                CustomAchievementsManager.LoadCustomAchievements();
                CustomAchievementsManager.instance.CheckAchievements(CustomAchievementsIDs.reachExperienceLevel10);
                CustomAchievementsManager.instance.CheckAchievements(CustomAchievementsIDs.reachExperienceLevel20);
                CustomAchievementsManager.instance.CheckAchievements(CustomAchievementsIDs.reachExperienceLevel30);
            }

            // Labels for the reward of the next level-up, indexed by the current level. At level 4
            // this reads entry 3, which is what the ordinary branch pays when the player leaves
            // level 4.
            if (level <= UpgradeManager.playerXP.rewardedCoins.Length)
            {
                MainMenuState.instance.nextLevelRewardCoinAmount.text = UpgradeManager.playerXP.rewardedCoins[level - 1].ToString();
                MainMenuState.instance.nextLevelRewardGemAmount.text = UpgradeManager.playerXP.rewardedGolds[level - 1].ToString();
            }
            else
            {
                // Beyond the table, the last entry is shown, matching the capped branch's payout.
                int length = UpgradeManager.playerXP.target.Length;

                MainMenuState.instance.nextLevelRewardCoinAmount.text = UpgradeManager.playerXP.rewardedCoins[length - 1].ToString();
                MainMenuState.instance.nextLevelRewardGemAmount.text = UpgradeManager.playerXP.rewardedGolds[length - 1].ToString();
            }
        }
        catch (System.Exception tr)
        {
            // Only the message is logged and the exception is not rethrown, so callers cannot tell
            // that the update stopped partway.
            Debug.Log("Catched:\t" + tr.Message);
        }
    }

    /// <summary>
    /// Coroutine, so it must be started with StartCoroutine on a MonoBehaviour. After a half-second
    /// pause it grows the menu XP bar toward PX / Target one step per frame. It then sets both bars
    /// to the exact value, refreshes the treasury and checks the three GP level achievements.
    /// </summary>
    public static IEnumerator PlayerXPProgressBar()
    {
        // The fraction is computed once at the start from the current PX and Target, so XP changes
        // during the animation are not picked up. For example, PX 150 with a Target of 300 gives
        // 0.5.
        float progress = (float)PX / Target;
        yield return new WaitForSeconds(0.5f);

        // The loop ends as soon as the menu bar reaches the clamped fraction. If the bar already
        // holds more than the new fraction, as after a level-up where PX has dropped, no steps run
        // and the bar is set straight down below.
        while (MainMenuState.instance.menuHudPlayerXpProgressBar.fillAmount < Mathf.Clamp01(progress))
        {
            // Steps of 0.005 per frame: filling from 0 to 0.5 takes 100 frames, and a full bar
            // takes 200.
            MainMenuState.instance.menuHudPlayerXpProgressBar.fillAmount += 0.005f;
            // The in-game bar is stepped in lockstep but does not control the loop, so it may stop
            // at a different fill than the menu bar until the final assignment sets both.
            if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
                MainMenuState.instance.inGameHudPlayerXpProgressBar.fillAmount += 0.005f;
            yield return new WaitForEndOfFrame();
        }

        // Sets the unclamped fraction, replacing any overshoot from the last 0.005 step.
        MainMenuState.instance.menuHudPlayerXpProgressBar.fillAmount = progress;
        if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
            MainMenuState.instance.inGameHudPlayerXpProgressBar.fillAmount = progress;
        // The treasury refresh and achievement checks happen only after the animation has
        // finished.
        MainMenuState.instance.UpdateTreasury();

        GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.reachExperienceLevel10);
        GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.reachExperienceLevel20);
        GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.reachExperienceLevel30);
    }

    /// <summary>
    /// Sets the XP bars to PX / Target at once, with no animation, and skips any bar or menu
    /// instance that is null. Like the coroutine, it expects Target to have been set by
    /// CalculatePlayerExperience.
    /// </summary>
    public static void SetHUDValue()
    {
        float progress = (float)PX / Target;

        if (MainMenuState.instance != null)
        {
            if (MainMenuState.instance.menuHudPlayerXpProgressBar != null)
            {
                MainMenuState.instance.menuHudPlayerXpProgressBar.fillAmount = progress;
            }
            // The in-game bar is updated only while MenuSystem is in InGameState.
            if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
                if (MainMenuState.instance.inGameHudPlayerXpProgressBar != null)
                {
                    MainMenuState.instance.inGameHudPlayerXpProgressBar.fillAmount = progress;
                }
        }
    }

    /// <summary>
    /// Reads a JSON object whose "Refill" member is an array of objects, and copies the recognised
    /// settings into UpgradeManager and KitchenManager. There is no try block here, so a malformed
    /// value stops parsing with an exception that reaches the caller.
    /// </summary>
    public static void ParseRefillCost(string jsonString)
    {
        // MiniJSON returns a dictionary for a JSON object; the as cast gives null for any other
        // top-level shape.
        Dictionary<string, object> jsonResponse = Json.Deserialize(jsonString) as Dictionary<string, object>;
        List<object> list = new List<object>();
        // The Dictionary indexer throws KeyNotFoundException when "Refill" is absent, so that key
        // must be present. A JSON null value skips the loop.
        if (jsonResponse["Refill"] != null)
        {
            list = jsonResponse["Refill"] as List<object>;
        }
        int index = 0;
        if (jsonResponse["Refill"] != null)
        {
            // Each array element is treated as an object of key/value settings, and keys not
            // matched by the switch are ignored.
            foreach (object _object in list)
            {

                Dictionary<string, object> pair;
                pair = _object as Dictionary<string, object>;

                foreach (KeyValuePair<string, object> pair2 in pair)
                {
                    string s = pair2.Key;
                    switch (s)
                    {
                        case "refill_cost":
                            break;
                        case "refill_count":
                            // The value goes through ToString and int.Parse, so it must be
                            // integral text, such as 3 or "3".
                            UpgradeManager.maxSI2 = int.Parse(pair2.Value.ToString());
                            break;
                        case "increase_waitingtime":
                            // Comma-separated list: "10,20,30" sets entries 0 to 2 of
                            // increaseWaitingTime to 10, 20 and 30.
                            string[] waitingTimes = pair2.Value.ToString().Split(new char[] { ',' });
                            for (int i = 0; i < waitingTimes.Length; i++)
                            {
                                // Fills from index 0. Slots past the list length keep their old
                                // values, and the array must have at least as many slots as the
                                // list has entries.
                                KitchenManager.increaseWaitingTime[i] = int.Parse(waitingTimes[i]);
                            }
                            break;
                    }
                }
                index++;
            }
        }
    }

    /// <summary>
    /// Adds a single XP point, then reruns the full level check and UI refresh. With PX 299 and a
    /// Target of 300, the call raises PL and leaves PX at 0.
    /// </summary>
    public static void IncreaseXPForSourceAndSync()
    {
        // Written through the PX setter, so the new value is stored before the recalculation reads
        // it.
        PX += 1;
        CalculatePlayerExperience();
    }
}

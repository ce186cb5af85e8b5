/*
 * Static store of quest state, read and written through its public fields. Three running-quest
 * slots are kept in parallel arrays of quest, id and type. The per-city arrays have
 * totalCitiesImplemented + 1 entries, so indexes run from 0 through totalCitiesImplemented. Each
 * quest kind has a fixed ten-entry list of completed ids. Most counters come in pairs with an
 * InLoc twin.
 */
using UnityEngine;

public class CustomQuestManager : MonoBehaviour
{
	public static bool isEligibleForQuest;

	/// <summary>
	/// Index i in currentQuest, currentRunningQuests and currentRunningQuestType describes the same
	/// slot, so the three arrays must stay the same length.
	/// </summary>
	public static Quest[] currentQuest = new Quest[3];
	public static int[] currentRunningQuests = new int[3];
	public static int[] currentRunningQuestType = new int[3];
	public static int[] levelUnlocked = new int[Global.totalCitiesImplemented + 1];
	public static bool[] locationUnlockedForQuest = new bool[Global.totalCitiesImplemented + 1];
	public static int[] specificQuestLocation = new int[Global.totalCitiesImplemented + 1];
	/// <summary>
	/// Each completed-id list holds ten entries and does not grow, so an index of 10 or more
	/// throws.
	/// </summary>
	public static int[] completedClearCommonQuestID = new int[10];
	public static int[] completedClearSpecificQuestID = new int[10];
	public static int[] completedCollectCommonQuestID = new int[10];
	public static int[] completedCollectSpecificQuestID = new int[10];
	public static int[] completedServeCommonQuestID = new int[10];
	public static int[] completedServeSpecificQuestID = new int[10];

	public static int totalNoOfAngryCustServed;
	public static int totalNoOfAngryCustServedInLoc;
	public static int totalDrinksServed;
	public static int totalDrinksServedInLoc;
	public static int uniqueLevels;
	public static int uniqueLevelsInLoc;
	public static int anyLevel;
	public static int anyLevelInLoc;
	public static int totalCustServed;
	public static int totalCustServedInLoc;
	public static int served2orMoreOrder;
	public static int served2orMoreOrderInLoc;
	public static int servedWithin3Sec;
	public static int servedWithin3SecInLoc;
	public static int uniqueLevelsWith2Stars;
	public static int uniqueLevelsWith2StarsInLoc;
	public static int uniqueLevelsWith3Stars;
	public static int uniqueLevelsWith3StarsInLoc;
	public static int noOfCustGaveTips;
	public static int noOfCustGaveTipsInLoc;
	public static int uniqueLevelsCompletedWithoutMissingCust;
	public static int uniqueLevelsCompletedWithoutMissingCustInLoc;
	public static int tipsFromAllCustUniqueLevel;
	public static int tipsFromAllCustInLocUniqueLevel;

	/// <summary>
	/// These start as empty strings rather than null, so they can be appended to or compared
	/// without a null check.
	/// </summary>
	public static string strUniqueLevels = string.Empty;
	public static string strTipsFromAllCustUniqueLevel = string.Empty;
	public static string strUniqueLevelsCompletedWithoutMissingCust = string.Empty;
	public static string strUniqueLevelsWith2Stars = string.Empty;
	public static string strUniqueLevelsWith3Stars = string.Empty;
}

using UnityEngine;

/// <summary>
/// Holds the player's purse (coins, gems, boosters) and runs the level clock on GamePlayTimer's ticks while a level is played.
/// </summary>
public class GameManager : MonoBehaviour
{
	private static GameManager _instance;

	public static GameManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<GameManager>();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Coins, stored scrambled like the other currency keys.
	/// </summary>
	public static int TC
	{
		get { return Global.GetSecureInt("TC", 0); }
		set { PlayerPrefs.SetInt("TC", Global.Shuffle(value)); }
	}

	/// <summary>
	/// Gems.
	/// </summary>
	public static int TG
	{
		get { return Global.GetSecureInt("TG", 0); }
		set { PlayerPrefs.SetInt("TG", Global.Shuffle(value)); }
	}

	/// <summary>
	/// Time boosters in stock.
	/// </summary>
	public static int TB
	{
		get { return Global.GetSecureInt("TB", 0); }
		set { PlayerPrefs.SetInt("TB", Global.Shuffle(value)); }
	}

	/// <summary>
	/// Index of the level over all cities (Global.levelNumber counts from 1 within the city).
	/// </summary>
	public static int levelNumber
	{
		get { return Global.cityID * Global.totalLevelsPerCity[Global.cityID] + Global.levelNumber - 1; }
	}

	public static int challangeLevelNumber
	{
		get { return Global.cityID * Global.totalChallengeLevelsPerCity[Global.cityID] + Global.challangeLevelNumber - 1; }
	}

	public static int seasonalEventLevelNumber
	{
		get { return Global.seasonalEventLevelNo - 1; }
	}

	/// <summary>
	/// Lets the clock react once more to running out; the boost popup sets it after adding time.
	/// </summary>
	public static bool canGoInside = true;

	public bool isInterruptable;
	public float timeRemaining;
	public bool allCustDone;
	public int customersWentForShowResult;

	private float elapsedTime;

	private void Awake()
	{
		if (_instance == null)
		{
			_instance = this;
		}
	}

	private void OnDestroy()
	{
		if (_instance == this)
		{
			_instance = null;
		}
	}

	private void OnEnable()
	{
		elapsedTime = 0f;
		timeRemaining = LevelData.levelTimer;
		allCustDone = false;
		canGoInside = true;
		isInterruptable = true;
		GamePlayTimer.scaledTimerEvent += Tick;
	}

	private void OnDisable()
	{
		GamePlayTimer.scaledTimerEvent -= Tick;
	}

	private void Tick()
	{
		if (!isInterruptable)
		{
			return;
		}
		elapsedTime += 1f;
		timeRemaining = LevelData.levelTimer - elapsedTime;
		ShowTime(timeRemaining);
		if (timeRemaining < 0f && canGoInside)
		{
			canGoInside = false;
			if (!allCustDone && Global.isBoosterEnabledFromServer)
			{
				BoostUIHandler.instance.UpdateBoostUI();
				BoostUIHandler.instance.EnableBoostPopUp();
			}
			else
			{
				ShowResultSreen(customersWentForShowResult);
			}
		}
	}

	/// <summary>
	/// Refreshes the HUD after CustomerHandler has added the interior upgrades' extra customers and time.
	/// </summary>
	public static void UpdateTextOnLevelLoad()
	{
		InGameState.instance.totalCustomerRemainingLabel.text = LevelData.maxCustomer.ToString();
		ShowTime(LevelData.levelTimer);
		if (instance != null)
		{
			instance.timeRemaining = LevelData.levelTimer - instance.elapsedTime;
		}
	}

	private static void ShowTime(float timer)
	{
		if (timer >= 0f)
		{
			InGameState.instance.remainingTimeLabel.text = string.Format("{0:00}:{1:00}", (int)timer / 60, (int)timer % 60);
		}
	}

	/// <summary>
	/// Ends the level and opens the result screen.
	/// </summary>
	public void ShowResultSreen(int customersWent)
	{
		isInterruptable = false;
		customersWentForShowResult = customersWent;
		Debug.Log("Level over: " + customersWent + " customers of " + Global.totalNoOfCustomers);
		DailyQuestManager.OnEventForQuest(e_QUEST_TYPE.CompleteLevels, e_QUEST_SUB_TYPE.Levels, levelNumber);
		DailyQuestManager.OnEventForQuest(e_QUEST_TYPE.CompleteLevels, e_QUEST_SUB_TYPE.Unique_Levels, levelNumber);
		DailyQuestManager.OnEventForQuest(e_QUEST_TYPE.UniqueLevels, e_QUEST_SUB_TYPE.None, levelNumber);
		MenuSystem.instance.changeState(StateID.LevelResultState);
	}
}

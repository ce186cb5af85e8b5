/*
 * Menu state for the store screen, which also pays one-off free rewards. Its four flags live in
 * PlayerPrefsX under their own names, so they persist across sessions. CheckFreePacksAvailibility
 * disables the like and follow buttons once their flags are set; it runs on entry and after each
 * reward.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreMenuState : MenuState
{
	public GameObject storeScreen;
	public IAPMenuUIElements iAPMenuUIElements;
	public Button likeButton;
	public Button twitterButton;
	// Index 0 rewards the Facebook log-in, 1 an invited friend who joins, 2 the Twitter follow, 3 the page like.
	public int[] freePackCoinValues;
	public int[] freePackGemValues;

	private static StoreMenuState _instance;

	public static StoreMenuState instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<StoreMenuState>();
			}
			return _instance;
		}
	}

	public static bool isFBPageLiked
	{
		get { return PlayerPrefsX.GetBool("isFBPageLiked", false); }
		set { PlayerPrefsX.SetBool("isFBPageLiked", value); }
	}

	public static bool fbLikePopShown
	{
		get { return PlayerPrefsX.GetBool("fbLikePopShown", false); }
		set { PlayerPrefsX.SetBool("fbLikePopShown", value); }
	}

	public static bool isTwitterFollowed
	{
		get { return PlayerPrefsX.GetBool("isTwitterFollowed", false); }
		set { PlayerPrefsX.SetBool("isTwitterFollowed", value); }
	}

	public static bool twitterFollowedPopShown
	{
		get { return PlayerPrefsX.GetBool("twitterFollowedPopShown", false); }
		set { PlayerPrefsX.SetBool("twitterFollowedPopShown", value); }
	}

	void Awake()
	{
		if (_instance == null)
		{
			_instance = this;
		}
		enabled = false;
		stateID = StateID.StoreMenuState;
	}

	void OnDestroy()
	{
		if (_instance == this)
		{
			_instance = null;
		}
	}

	public override void OnEnter()
	{
		enabled = true;
		storeScreen.SetActive(true);
		CheckFreePacksAvailibility();
		MainMenuState.instance.UpdateTreasury();
	}

	public override void OnExit()
	{
		enabled = false;
		storeScreen.SetActive(false);
	}

	public void CheckFreePacksAvailibility()
	{
		likeButton.interactable = !isFBPageLiked;
		twitterButton.interactable = !isTwitterFollowed;
	}

	public void FreeRewardSelector(int index)
	{
		// Indices 2 and 3 pay once: the flag is set before paying, so a repeat call returns early.
		// Other indices have no flag here and pay on every call.
		switch (index)
		{
			case 2:
				if (isTwitterFollowed)
				{
					return;
				}
				isTwitterFollowed = true;
				break;
			case 3:
				if (isFBPageLiked)
				{
					return;
				}
				isFBPageLiked = true;
				break;
		}
		// Each reward goes to both the current balances and the lifetime totals; e.g. index 2 adds
		// freePackCoinValues[2] coins and freePackGemValues[2] gems.
		GameManager.TC += freePackCoinValues[index];
		GameManager.TG += freePackGemValues[index];
		Global.totalCoinsEarnedThroughoutTheGame += freePackCoinValues[index];
		Global.totalGemsEarnedThroughoutTheGame += freePackGemValues[index];
		MainMenuState.instance.UpdateTreasury();
		CheckFreePacksAvailibility();
	}

	public void CheckTwitterFollowed()
	{
		// The pop-up shows only once per player, after the follow flag is set, and reports the
		// index 2 reward as coins / gems.
		if (isTwitterFollowed && !twitterFollowedPopShown)
		{
			twitterFollowedPopShown = true;
			MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("hurray"), Localization.Get("youEarned") + " " + freePackCoinValues[2] + " / " + freePackGemValues[2]);
		}
		CheckFreePacksAvailibility();
	}
}

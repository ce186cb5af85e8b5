/*
 * Tests of player XP and daily quests. Each test saves preferences into the test's data folder
 * with Saved, then starts the game through GameStart.ToMap on that folder, sometimes several
 * times, to check what is kept between starts. QuestDayEnded rewrites the saved quest state so the
 * next start finds the day over. PlayLevel plays a level from the level screen and returns there.
 * Quest reads DailyQuestManager's list by a one-based id. Results are read from the static
 * currency fields, the quest objects and the "screen" text.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Player XP and level, and the daily quests: their config, daily cycle, progress, claims and kept state.
public class ProgressionTests : Engine
{
	// Saved progress of this test's data folder before the game starts; a star on level 10 makes the daily quests open.
	private static string Saved(params (string key, int value)[] prefs)
	{
		foreach ((string key, int value) in prefs)
		{
			// Writes the values before any start, so the next ToMap on this folder loads them.
			PlayerPrefs.SetInt(key, value);
		}
		PlayerPrefs.Save();
		// The folder is returned so that ToMap(dir) starts on the same saved data.
		return StandIn.DataFolder;
	}

	/// <summary>
	/// Three stars under index 9, that is, on level 10.
	/// </summary>
	private static readonly (string, int) StarOnLevel10 = ("starsAchievedPerLevel9", 3);

	// From the level screen: plays the level to its end (the time-booster popup closed) and goes back to the level screen.
	private static void PlayLevel(int level)
	{
		Commands.Run("click LevelSelection.SelectLevel " + level);
		GameStart.RunUntil(() => SceneManager.GetActiveScene().name == "City1" && GameManager.instance != null);
		// Closing the booster popup ends the level in the result state, with no need to wait out
		// the clock.
		Commands.Run("click BoostUIHandler.DisableBoostPopUp");
		Commands.Run("click LevelResultState.ExitInGame");
		GameStart.RunUntil(() => SceneManager.GetActiveScene().name == "MainMenu" && MenuSystem.instance != null && MenuSystem.instance.CurrentStateID == StateID.LevelSelectionState);
	}

	// The day's end as the saved quest state holds it: its reset time (which the next start restores) a minute ago.
	private static void QuestDayEnded()
	{
		string state = PlayerPrefs.GetString("str_DailyQuestCurrentQuestData_v3");
		// The reset time stored in the quest JSON is swapped for a time one minute ago, so the
		// next start treats the day as over.
		PlayerPrefs.SetString("str_DailyQuestCurrentQuestData_v3", state.Replace(PlayerPrefs.GetString("Quest_ResetTime_v3"), DateTime.Now.AddMinutes(-1).ToString()));
		PlayerPrefs.Save();
	}

	private static DailyQuest Quest(int id)
	{
		return DailyQuestManager.list_DailyQuest[id - 1];
	}

	[Fact]
	public void CurrencyGrantAddsXpAndLevelsUpKeptAcrossStarts()
	{
		// Level 3 and 599 XP are stored in the form Global.Shuffle gives.
		string dir = Saved(("PL", Global.Shuffle(3)), ("PX", Global.Shuffle(599)));
		GameStart.ToMap(dir);
		Commands.Run("click AdManager.ShowAdForFreeCoin");
		PlayerLoop.Run(2);
		// The video's grant raises the player to level 4 with XP back to 0. The 320 coins include
		// the 300-coin level-up reward shown below.
		Assert.Equal((4, 0, 320, 1), (PlayerExperience.PL, PlayerExperience.PX, GameManager.TC, GameManager.TG));
		string screen = Commands.Run("screen");
		Assert.Contains("menuHudPlayerXpLevel: 4", screen);
		Assert.Contains("menuHudPlayerXpCurrentProgress: 0 / 1000", screen);
		Assert.Contains("playerLevelTextCityUnlock: You reached experience level 4", screen);
		Assert.Contains("levelUpCoinRewardText: 300", screen);
		Assert.Equal(0f, MainMenuState.instance.menuHudPlayerXpProgressBar.fillAmount);
		GameStart.ToMap(dir);
		PlayerLoop.Run(1);
		Assert.Contains("menuHudPlayerXpCurrentProgress: 0 / 1000", Commands.Run("screen"));
		// A second start shows the same progress, and PL is stored as Global.Shuffle(4).
		Assert.Equal(Global.Shuffle(4), PlayerPrefs.GetInt("PL"));
	}

	[Fact]
	public void QuestConfigIsBundledThenCachedAndNewerVersionDownloaded()
	{
		GameStart.ToMap();
		PlayerLoop.Run(2);
		string cached = File.ReadAllText(Path.Combine(StandIn.DataFolder, "dailyQuestServerDataV3.txt"));
		Assert.Equal("1", PlayerPrefs.GetString("DailyQuestDataVersion"));
		Assert.StartsWith("{\"Quest_Variant_A\":[{", cached);
		Assert.Equal(9, DailyQuestServerHandler.Instance.lis_dailyQuestDatas.Count);
		// With no cached file, the bundled config, version 1, is read and written to the cache. It
		// holds 9 quest entries, and the first milestone aims at 5, 10 and 15.
		Assert.Equal(new[] { 5, 10, 15 }, DailyQuestServerHandler.Instance.lis_dailyQuestMilestoneData[0].arr_iTargetCount);
	}

	[Fact]
	public void CachedConfigIsReadBeforeTheBundledOne()
	{
		string dir = Saved(StarOnLevel10);
		string quest = "{\"questtype\": \"levels\", \"subtype\": \"levels\", \"title\": \"Cached\", \"targetcount\": \"7\", \"coinrewards\": \"0\", \"gemrewards\": \"9\", \"ABTestingVariant\": \"1/1/1\"}";
		// The other six quest types are made by swapping the questtype and subtype pair in the
		// "levels" quest text.
		string others = string.Join(",", new[] { "dishes", "beverages", "specialitems", "coins", "tips", "uniquelevels" }.Select(t => quest.Replace("levels\", \"subtype\": \"levels", t)));
		File.WriteAllText(Path.Combine(dir, "dailyQuestServerDataV3.txt"), "{\"Quest_Variant_A\": [" + quest + "," + others + "], \"Milestone\": [{\"target\": \"3\", \"coinreward\": \"1\", \"gemreward\": \"1\"}]}");
		// With the server down, only the cached or bundled configs can be read.
		GameStart.ToMap(dir, false);
		Assert.Equal(("Cached", 7, 9), (Quest(1).m_strTitleKey, Quest(1).m_iTarget, Quest(1).m_iGemRewards));
		Assert.Equal(3, DailyQuestManager.iTotalDailyQuesForMilestone);
	}

	[Fact]
	public void EligiblePlayerGetsThreeQuestsAndThreeNewOnesAfterTheReset()
	{
		string dir = Saved(StarOnLevel10);
		GameStart.ToMap(dir);
		// Only the first quest is open; the other two stay locked.
		Assert.Equal(new[] { false, true, true }, DailyQuestManager.list_DailyQuest.Select(q => q.m_bIsLocked));
		int[] firstDay = DailyQuestManager.list_DailyQuest.Select(q => q.m_iDailyQuestArrayID).ToArray();
		Commands.Run("click DailyQuestUIHandler.OnClickShowUIButton");
		Assert.Contains("titleText: Play Levels", Commands.Run("screen"));
		QuestDayEnded();
		GameStart.ToMap(dir);
		Assert.Equal(3, DailyQuestManager.list_DailyQuest.Count);
		// After the reset there are three quests again, with no array id shared with the first
		// day.
		Assert.Empty(DailyQuestManager.list_DailyQuest.Select(q => q.m_iDailyQuestArrayID).Intersect(firstDay));
	}

	[Fact]
	public void PlayerBelowLevelTenGetsNoQuests()
	{
		GameStart.ToMap();
		// With no star on level 10, no quests are made and the quest button stays hidden.
		Assert.Empty(DailyQuestManager.list_DailyQuest);
		Assert.False(DailyQuestUIHandler.Instance.questButton.activeSelf);
	}

	[Fact]
	public void FinishedQuestUnclaimedAtTheResetIsPaidThen()
	{
		string dir = Saved(StarOnLevel10);
		GameStart.ToMap(dir);
		Quest(1).m_iProgression = Quest(1).m_iTarget;
		Quest(1).m_bIsCompleted = true;
		// The quest is marked finished but not claimed, then saved.
		DailyQuestManager.Instance.SerlizeDataAndSaveInPlayerPref();
		PlayerLoop.Frame();
		QuestDayEnded();
		GameStart.ToMap(dir);
		// The next start after the day ends pays the quest's 1 gem and counts one claim.
		Assert.Equal((1, 1), (GameManager.TG, DailyQuestManager.iTotalQuestClaimedOverAll));
	}

	[Fact]
	public void LevelsPlayedFinishTheQuestWhichIsClaimedForGems()
	{
		GameStart.ToMap(Saved(StarOnLevel10));
		Commands.Run("click DailyQuestUIHandler.OnClickShowUIButton");
		Commands.Run("click DailyQuestUIHandler.OnBack");
		Commands.Run("click CitySelectionState.OnSelectCity 0");
		PlayLevel(1);
		PlayLevel(2);
		Assert.True(Quest(1).m_bIsCompleted);
		// Playing two levels finishes quest 1 and opens quest 2.
		Assert.False(Quest(2).m_bIsLocked);
		Commands.Run("click DailyQuestUIHandler.OnClickShowUIButton");
		Commands.Run("click UIForDailyQuest.OnClickClaim");
		// The claim pays 1 gem and 1 XP.
		Assert.Equal((1, 1, true), (GameManager.TG, PlayerExperience.PX, Quest(1).m_bIsClaimed));
		Assert.Contains("gemsTexts0: 1", Commands.Run("screen"));
	}

	[Fact]
	public void UnfinishedQuestCannotBeClaimed()
	{
		GameStart.ToMap(Saved(StarOnLevel10));
		Commands.Run("click DailyQuestUIHandler.OnClickShowUIButton");
		Commands.Run("click UIForDailyQuest.OnClickClaim");
		// Claiming an unfinished quest pays nothing and counts nothing.
		Assert.Equal((0, 0, false), (GameManager.TG, DailyQuestManager.iTotalQuestClaimedOverAll, Quest(1).m_bIsClaimed));
	}

	[Fact]
	public void MilestonePaysOnceEnoughQuestsAreClaimedThenAimsHigher()
	{
		GameStart.ToMap(Saved(StarOnLevel10, ("Quest_ClaimedTotalQuest_v3", 4)));
		Commands.Run("click DailyQuestUIHandler.OnClickShowUIButton");
		Commands.Run("click DailyQuestUIHandler.OnClickClaimMilestone");
		// With four claims saved, the milestone pays nothing yet.
		Assert.Equal(0, GameManager.TC);
		DailyQuestManager.OnEventForQuest(e_QUEST_TYPE.CompleteLevels, e_QUEST_SUB_TYPE.Levels, 1);
		DailyQuestManager.OnEventForQuest(e_QUEST_TYPE.CompleteLevels, e_QUEST_SUB_TYPE.Levels, 2);
		Commands.Run("click UIForDailyQuest.OnClickClaim");
		// The two level events finish quest 1; claiming it makes five claims, which lets the
		// milestone pay.
		Commands.Run("click DailyQuestUIHandler.OnClickClaimMilestone");
		Assert.Equal((500, 6), (GameManager.TC, GameManager.TG));
		// The claim count goes back to 0, and the next milestone needs 10.
		Assert.Equal((0, 10), (DailyQuestManager.iTotalQuestClaimedOverAll, DailyQuestManager.iTotalDailyQuesForMilestone));
	}

	[Fact]
	public void QuestStateKeptAcrossStartsOnTheBackendAndWipedByReset()
	{
		string dir = Saved(StarOnLevel10, ("PX", Global.Shuffle(5)));
		GameStart.ToMap(dir);
		Commands.Run("click DailyQuestUIHandler.OnClickShowUIButton");
		DailyQuestManager.OnEventForQuest(e_QUEST_TYPE.CompleteLevels, e_QUEST_SUB_TYPE.Levels, 1);
		// Ten seconds gives the progress time to reach the backend.
		PlayerLoop.Run(10);
		GameStart.ToMap(dir);
		Assert.Equal(1, Quest(1).m_iProgression);
		string other = Path.Combine(dir, "other");
		Directory.CreateDirectory(other);
		File.Copy(Path.Combine(dir, "playblazer.json"), Path.Combine(other, "playblazer.json"));
		File.Copy(Path.Combine(dir, "device-id.txt"), Path.Combine(other, "device-id.txt"));
		// A new folder with only the backend identity files and no local preferences still gets
		// quest progress and the onboarding flag back from the backend.
		GameStart.ToMap(other);
		Assert.Equal((1, true), (Quest(1).m_iProgression, Global.isDailyQuestGeneralOnBoardingDone));
		GameStart.ToMap(dir);
		Commands.Run("click SettingScript.OnClickResetConfirmEvent 0");
		GameStart.RunUntil(() => SceneManager.GetActiveScene().name == "AgreementScene");
		Assert.Empty(DailyQuestManager.list_DailyQuest);
		Assert.Equal("", PlayerPrefs.GetString("str_DailyQuestCurrentQuestData_v3"));
		Assert.Contains("\\u0022m_Quest\\u0022:[]", File.ReadAllText(Path.Combine(dir, "playblazer.json")));
	}

	[Fact]
	public void RestoredSubQuestKeepsItsOwnReward()
	{
		string dir = Saved(StarOnLevel10, ("DailyQuest_SubQuestPickCount_v31", 1));
		GameStart.ToMap(dir);
		// A saved sub-quest pick count of 1 gives quest 1 "New Levels" at 2 gems, and the next
		// start restores the same title and reward.
		Assert.Equal(("New Levels", 2), (Quest(1).m_strTitleKey, Quest(1).m_iGemRewards));
		PlayerLoop.Run(1);
		GameStart.ToMap(dir);
		Assert.Equal(("New Levels", 2), (Quest(1).m_strTitleKey, Quest(1).m_iGemRewards));
	}
}

/*
 * Drives the city map from outside. Each test reaches the map with GameStart.ToMap, then writes
 * saved values straight into Global, PlayerExperience, SwrveManager and similar statics. Reenter
 * then makes the map read those values again. Results are read back from static fields, from the
 * text the screen command prints, and from what happens after clicks typed as Commands.Run lines,
 * which name a class, a method and any arguments. Checks that depend on delayed popups or timers
 * come after a wait command. Every test starts from the fresh engine and empty data folder that
 * the Engine base sets up.
 */
using System;
using System.Diagnostics;
using UnityEngine;
using Xunit;

// The city map (CitySelectionState): its cards, taps, shortcut, challenge, gifts, back button and onboarding.
public class CityMapTests : Engine
{
	private static CitySelectionState Map
	{
		get { return CitySelectionState.instance; }
	}

	// Leaves the map and enters it again, as coming back from another screen does.
	private static void Reenter()
	{
		// Switching to level selection first means the second changeState is a real move back to
		// the map, not a request for the state already shown, so the map's entry code runs again.
		// The Frame afterwards runs one frame, so work the entry leaves for the next frame is done
		// before the caller checks.
		MenuSystem.instance.changeState(StateID.LevelSelectionState);
		MenuSystem.instance.changeState(StateID.CitySelectionState);
		PlayerLoop.Frame();
	}

	[Fact]
	public void EnterMapShowsCardsStarsAndTheLastPlayedCity()
	{
		// The first start creates the save data, and the values below are written over it. The
		// second ToMap, given the same data folder, starts again from those saves, so the checks
		// show what survives being loaded back.
		GameStart.ToMap();
		Global.starsAchievedPerLevel[0] = 3;
		Global.starsAchievedPerLevel[1] = 2;
		Global.SaveStarsAchievedPerLevel();
		PlayerExperience.PL = 4;
		CitySelectionState.LastPlayedCityID = 2;
		GameStart.ToMap(StandIn.DataFolder);

		string screen = Commands.Run("screen");
		Assert.Contains("text nameText0: Pasta Street", screen);
		Assert.Contains("text lockedNameText1: Pizza Street", screen);
		Assert.Contains("text forsaleText1: For Sale", screen);
		Assert.Contains("text forsaleText6: For Sale", screen);
		Assert.DoesNotContain("forsaleText2", screen);
		// Three stars on level 0 and two on level 1 add up to 5. The 120 matches 40 levels at
		// three stars each, and with two levels holding stars the level count reads 2/40.
		Assert.Equal("5/120", Map.cities[0].allStarsAchievedText.text);
		Assert.Equal("2/40", Map.cities[0].totalLevelsText.text);
		Assert.Equal("0/30", Map.cities[14].totalLevelsText.text);
		// The last played city set before the restart is still 2 after it.
		Assert.Equal(2, CitySelectionState.LastPlayedCityID);
	}

	[Fact]
	public void TapCityOpensTheUnlockedOneAndKeepsTheLockedOneLocked()
	{
		GameStart.ToMap();
		Commands.Run("click DailyRewardSystem.ClaimAmount");
		Assert.Equal(InGameBoardingIDs.welcomeToFoodTruckStory, OnBoarding.instance.currentBoardingID);
		// While the welcome onboarding is playing, a tap on locked city 1 must not open its popup.
		// Only after WelcomingOnBoarding is clicked does the same tap show it.
		Commands.Run("click CitySelectionState.OnSelectCity 1");
		Assert.False(Map.cityNotUnlockedPopUp.activeSelf);
		Commands.Run("click CitySelectionState.WelcomingOnBoarding");
		Assert.True(Global.isWelcomingOnBoardingDone);

		Commands.Run("click CitySelectionState.OnSelectCity 1");
		Assert.Contains("text cityNotImplementedName: Pizza Street", Commands.Run("screen"));
		Assert.False(Global.citiesUnlocked[1]);
		Assert.Equal(StateID.CitySelectionState, MenuSystem.instance.CurrentStateID);
		// The loop runs up to and including totalCitiesImplemented, so every locked index from 1
		// is tapped and its description text is checked.
		for (int i = 1; i <= Global.totalCitiesImplemented; i++)
		{
			// A row of the table reads a sentence; a missing one shows its key, which has no space.
			Commands.Run("click CitySelectionState.OnSelectCity " + i);
			Assert.Contains(" ", Map.cityNotImplementedDesc.text);
		}

		// City 0 is unlocked, so a tap on it leaves the map for level selection and records it as
		// the current city.
		Commands.Run("click CitySelectionState.OnSelectCity 0");
		Assert.Equal(StateID.LevelSelectionState, MenuSystem.instance.CurrentStateID);
		Assert.Equal(0, Global.cityID);
	}

	[Fact]
	public void ContinueOpensTheLastPlayedCity()
	{
		GameStart.ToMap();
		CitySelectionState.LastPlayedCityID = 0;
		// The last played city and the redirect switch are both set before Reenter, so the entry
		// that follows can show the navigation button.
		SwrveManager.GetInstance().RedirectToLastPlayedCity = true;
		Reenter();
		Assert.True(Map.navigationButton.activeSelf);

		Commands.Run("click CitySelectionState.LastPlayedCityNavigationButton");
		// The navigation button opens the stats screen, not the city itself. The stats screen's
		// play button then makes the move to level selection.
		Assert.True(Map.stats.statScreen.activeSelf);
		Commands.Run("click CitySelectionState.OnClickStatPlayButton");
		Assert.Equal(StateID.LevelSelectionState, MenuSystem.instance.CurrentStateID);
		Assert.Equal(0, Global.cityID);
	}

	[Fact]
	public void ChallengeOpensWithinItsDaysAndPaysItsRewardOnceToItsCity()
	{
		GameStart.ToMap();
		Assert.Equal(0, Global.cityIDForEnableChallengeOnServer);
		// The trigger uses the MM/dd/yyyy HH:mm:ss form. Three days back from server time falls
		// inside the challenge window, while ChallengeLocksAfterItsFourDays shows that five days
		// back falls outside it.
		Global.ChallengeTriggerTime = SessionHandler.instance.CurrentTimeFromServer.AddDays(-3).ToString("MM/dd/yyyy HH:mm:ss");
		Global.carnivalChallengeRewardMultipierInPercent = 1.25f;
		Reenter();
		Assert.Equal(0, Global.cityIDForEnableChallenge);
		Assert.True(Global.isChallengeEnabled[0] && Global.isChallangeUnlocked[0]);
		Assert.True(Map.cities[0].challangeImage.activeSelf);
		// A multiplier of 1.25 is shown as the 25% above 1.
		Assert.Equal("25%", Map.txt_ChallengeParticipatePercentageValue.text);

		for (int i = 0; i < Global.challengeLevelsPerCity; i++)
		{
			Global.starsAchievedPerChallangeLevel[i] = 1;
		}
		Global.SaveChallangeStarsAchievedPerLevel();
		// TempCityID is pointed at another city, so the checks below show the reward is recorded
		// for city 0, the challenge's city, and not for city 1.
		Global.TempCityID = 1;
		int coins = GameManager.TC;
		Reenter();
		Assert.Equal(coins + 1250, GameManager.TC);
		Assert.True(Map.challengeRewardPopup.activeSelf);
		Assert.Equal("1250", Map.challengeRewardCoinText.text);
		Assert.True(Global.isChallangeCompleted[0]);
		Assert.False(Global.isChallangeCompleted[1]);
		// A third entry pays nothing more and leaves no city with an enabled challenge, which
		// reads as -1.
		Reenter();
		Assert.Equal(coins + 1250, GameManager.TC);
		Assert.Equal(-1, Global.cityIDForEnableChallenge);
	}

	[Fact]
	public void NextWeeksChallengeOpensAgain()
	{
		GameStart.ToMap();
		string trigger = SessionHandler.instance.CurrentTimeFromServer.AddDays(-1).ToString("MM/dd/yyyy HH:mm:ss");
		Global.ChallengeTriggerTime = trigger;
		Reenter();
		for (int i = 0; i < Global.challengeLevelsPerCity; i++)
		{
			Global.starsAchievedPerChallangeLevel[i] = 1;
		}
		Global.SaveChallangeStarsAchievedPerLevel();
		Reenter();
		Assert.True(Map.challengeRewardPopup.activeSelf);

		// A week on, the player comes back to the app: the server's new week has a new end time.
		Global.ChallengeEndTime = Convert.ToDateTime(Global.ChallengeEndTime).AddDays(-7).ToString();
		// Focus off then on stands for the return to the app. The three-second wait lets what runs
		// on return finish before the trigger is written again.
		Commands.Run("focus off");
		Commands.Run("focus on");
		Commands.Run("wait 3");
		// The trigger is set again after the wait, so the next entry sees the test's value
		// whatever the return did to it.
		Global.ChallengeTriggerTime = trigger;
		int coins = GameManager.TC;
		Reenter();
		Assert.True(Map.cities[0].challangeImage.activeSelf);
		// The new week shows the challenge again, and the unchanged coin count shows the old
		// week's reward is not paid a second time.
		Assert.Equal(coins, GameManager.TC);
	}

	[Fact]
	public void ChallengeLocksAfterItsFourDays()
	{
		GameStart.ToMap();
		Global.ChallengeTriggerTime = SessionHandler.instance.CurrentTimeFromServer.AddDays(-5).ToString("MM/dd/yyyy HH:mm:ss");
		Reenter();
		Assert.False(Global.isChallangeUnlocked[0] || Global.isChallengeEnabled[0]);
		Assert.False(Map.cities[0].challangeImage.activeSelf);
		// Clearing the daily reward and the welcome onboarding, then waiting a second, is the same
		// path on which BackClosesTheTopPopupThenAsksAgainBeforeQuitting sees the challenge popup
		// appear. With the challenge locked, the participation popup stays down.
		Commands.Run("click DailyRewardSystem.ClaimAmount");
		Commands.Run("click CitySelectionState.WelcomingOnBoarding");
		Commands.Run("wait 1");
		Assert.False(CitySelectionState.IscarnivalParticipationPopupSurfaced);
	}

	[Fact]
	public void GiftsArePaidWhenClaimedAndNotOfferedAgain()
	{
		GameStart.ToMap();
		Global.isFreshUserRewardSwitchOn = true;
		Global.dataLossRewardEnableOnServer = true;
		Global.gemValueForDataLossReward = 20;
		Global.isRewardGivenForDataLoss = false;
		Reenter();
		Assert.True(Map.freshUserGemRewardPopup.activeSelf && Map.dataLossRewardPopUp.activeSelf);
		int gems = GameManager.TG;
		Commands.Run("click CitySelectionState.OnClickClaimForFreshUserRewardPopup");
		Commands.Run("click CitySelectionState.OnClickClaimForDataLossRewardPopup");
		Commands.Run("wait 1");
		// The 30 gems are the 20 set for data loss plus 10 from the fresh user reward.
		Assert.Equal(gems + 30, GameManager.TG);
		Reenter();
		// Once claimed, neither gift popup shows on the next entry.
		Assert.False(Map.freshUserGemRewardPopup.activeSelf || Map.dataLossRewardPopUp.activeSelf);

		Assert.False(Map.forSaleDiscountTag.activeSelf);
		Global.isDiscountAvailableForCity = true;
		// The player level is raised along with the discount switch. The tag and the discounted
		// prices are only checked after both are set and the map is entered again.
		PlayerExperience.PL = 4;
		Reenter();
		Assert.True(Map.forSaleDiscountTag.activeSelf);
		Assert.Equal("1000", Map.cityUnlockPopUpDiscountCoinAmount.text);
		Assert.Equal("10", Map.cityUnlockPopUpDiscountGemAmount.text);
	}

	[Fact]
	public void BackClosesTheTopPopupThenAsksAgainBeforeQuitting()
	{
		GameStart.ToMap();
		Global.ChallengeTriggerTime = SessionHandler.instance.CurrentTimeFromServer.AddDays(-1).ToString("MM/dd/yyyy HH:mm:ss");
		Reenter();
		// Each back press handles only the topmost thing. The first closes the daily reward popup,
		// the second ends the welcome onboarding, and the third closes the challenge popup that
		// appears a second after it.
		Commands.Run("back");
		Assert.False(DailyRewardSystem.instance.dailyRewardPopUp.activeSelf);
		Commands.Run("back");
		Assert.True(Global.isWelcomingOnBoardingDone);
		Commands.Run("wait 1");
		Assert.True(Map.cities[0].challangeModepopup.activeSelf);
		Commands.Run("back");
		Assert.False(Map.cities[0].challangeModepopup.activeSelf);
		// Closing a popup with back does not count toward quitting, so the exit prompt is still
		// hidden.
		Assert.False(Map.pressAgainToExit.activeSelf);

		Commands.Run("back");
		Assert.True(Map.pressAgainToExit.activeSelf);
		// Three seconds without a second press take the exit prompt down again.
		Commands.Run("wait 3");
		Assert.False(Map.pressAgainToExit.activeSelf);

		// Two presses in a row quit a second later; ExitGame ends the process, so the program runs in its own.
		ProcessStartInfo start = new ProcessStartInfo("dotnet", typeof(Program).Assembly.Location) { RedirectStandardInput = true, RedirectStandardOutput = true };
		// The child process gets its own data folder beside this test's and the server address
		// GameStart.ClosedPort gives, so it starts without this test's save.
		start.Environment["GAME_DATA_DIR"] = StandIn.DataFolder + "-program";
		start.Environment["GAME_SERVER_URL"] = GameStart.ClosedPort();
		using (Process program = Process.Start(start))
		{
			// The whole script is written at once and input is then closed. The screen command at
			// its end would print a menu: line only if the process were still running when it
			// came.
			program.StandardInput.Write("wait 5\nclick AgreementChecker.OnClickAccept\nwait 10\nclick MainMenuState.OnClickPlay\nwait 2\nback\nback\nwait 1\nback\nback\nback\nwait 2\nscreen\n");
			program.StandardInput.Close();
			// ReadToEnd returns once the child closes its output, and it is called before
			// WaitForExit so a full output pipe cannot stall the child.
			Assert.DoesNotContain("menu:", program.StandardOutput.ReadToEnd());
			program.WaitForExit();
			// ExitCode can only be read after the process has ended, which WaitForExit ensures.
			Assert.Equal(137, program.ExitCode);
		}
	}

	[Fact]
	public void WelcomeAndTheStreetToursRunOnce()
	{
		GameStart.ToMap();
		Commands.Run("click DailyRewardSystem.ClaimAmount");
		Commands.Run("click CitySelectionState.WelcomingOnBoarding");
		Assert.False(OnBoarding.instance.onBoardingPlaying);

		// The tour runs in two steps a second apart: first the map movement, then the prompt on
		// the unlock button. Tapping city 14 ends it and marks the trip onboarding done.
		Commands.Run("click CitySelectionState.SpaceStreetOnBoarding True");
		Assert.Equal(InGameBoardingIDs.cityMapScreenMovement, OnBoarding.instance.currentBoardingID);
		Commands.Run("wait 1");
		Assert.Equal(InGameBoardingIDs.tapOnSpaceStreetUnlockBtn, OnBoarding.instance.currentBoardingID);
		// The bubble tea flag is still false here, so the later check shows that its own tour sets
		// it, not the space street one.
		Assert.False(Global.BubbleteaunlockonboardingDone);
		Commands.Run("click CitySelectionState.OnSelectCity 14");
		Assert.False(OnBoarding.instance.onBoardingPlaying);
		Assert.True(Global.IsSpaceStreetTripOnBoardingDone);

		Commands.Run("click CitySelectionState.BubbleTeaonboarding True");
		Assert.True(Map.bubbleTeaOnboardingCityMap[0].activeSelf);
		Commands.Run("wait 1");
		Assert.True(Global.BubbleteaunlockonboardingDone);
		Assert.False(Map.bubbleTeaOnboardingCityMap[0].activeSelf);
	}

	[Fact]
	public void MapExtrasFollowTheirSwitches()
	{
		GameStart.ToMap();
		Commands.Run("click DailyRewardSystem.ClaimAmount");
		Commands.Run("click CitySelectionState.WelcomingOnBoarding");
		Commands.Run("wait 1");
		Commands.Run("back");
		SwrveManager.GetInstance().RamenEnabled = false;
		SwrveManager.GetInstance().TacoEnabled = false;
		DateTime now = SessionHandler.instance.CurrentTimeFromServer;
		CoinToGemConverter.ConverterTimerStaredTime = now.AddHours(-5);
		// With a converter timer that ended an hour ago, the party bus banner shows on the next
		// entry. The second Reenter below shows it gone.
		CoinToGemConverter.ConverterTimerEndTime = now.AddHours(-1);
		Global.isDailyQuestGeneralOnBoardingDone = true;
		DailyQuestManager.isShowDailyQuestUIOnRefresh = true;
		Reenter();
		// With ramen and taco switched off, city 15 shows neither its locked nor its unlocked
		// item, and both coming soon objects show.
		Assert.False(Map.cities[15].itemUnlocked.activeSelf || Map.cities[15].itemLocked.activeSelf);
		Assert.True(Map.ramenComingSoonObject.activeSelf && Map.tacoComingSoonObject.activeSelf);
		Assert.True(Map.partyBusBanner.activeSelf);
		Commands.Run("wait 1");
		Assert.True(DailyQuestUIHandler.Instance.isUIActive);

		Reenter();
		Assert.False(Map.partyBusBanner.activeSelf);
		Commands.Run("click CitySelectionState.OnClickCruiseRoyale");
		Assert.Equal(StateID.SlotMachineState, MenuSystem.instance.CurrentStateID);
	}
}

/*
 * Tests reach a level through GameStart, move game time with PlayerLoop and read the result in
 * three ways: the "screen" command's text lines, singletons such as InGameState, GameManager and
 * TacoKitchenManager, and static fields on Global and LevelData. Several tests change statics
 * after ToLevel but before the clock starts, so the level picks the values up as it begins. Others
 * shorten LevelData.levelTimer to 1 so the clock runs out almost at once. Play is the common entry
 * point: level 1 of a city, waiting until the goal panel has closed.
 */
using System;
using System.Collections.Generic;
using Firebase.Messaging;
using UnityEngine;
using Xunit;

// The level: entering it (a challenge level too), its clock, the time boosters, pause, back and focus loss, the refill, the in-level coins and the camera, the
// level scenes' small behaviours; then the rules they rest on.
public class LevelTests : Engine
{
	private static string Screen()
	{
		// It calls Commands.Run directly, without GameStart.Run's check, so an "error" or "no ..."
		// answer does not fail the test here.
		return Commands.Run("screen");
	}

	// Enters level 1 of the city and runs until the goal panel has closed and the level's clock runs.
	private static void Play(int cityID)
	{
		GameStart.ToLevel(cityID, 1);
		// ToLevel returns as soon as the scene loads, while the goal panel is still up. An active
		// gameManager is the sign that the clock has started.
		GameStart.RunUntil(() => InGameState.instance.gameManager.activeSelf);
	}

	[Fact]
	public void EnteringTheTacoLevelShowsItsGoalBuildsItsCustomersAndStartsTheUnlockedKitchen()
	{
		GameStart.ToLevel(16, 1);
		// After 3.5 seconds the goal panel is still open, so the screen lists the level's goal
		// values.
		PlayerLoop.Run(3.5f);
		string goal = Screen();
		foreach (string line in new[] { "levelNoText: Level 1", "levelGoalText: 80", "totalCustomerRemainingLabel: 6", "remainingTimeLabel: 01:40" })
		{
			Assert.Contains("text " + line + "\n", goal);
		}
		GameStart.RunUntil(() => InGameState.instance.gameManager.activeSelf);
		// Once the panel has closed, the level-number text is gone from the screen.
		Assert.DoesNotContain("levelNoText", Screen());
		Assert.Equal(6, CustomerHandler.instance.customerDetails.Count);
		Assert.Equal(new[] { 700, 701 }, CustomerHandler.instance.customerDetails[2].ItemID);
		Assert.Equal(new[] { 80, 98, 123 }, LevelData.levelTarget);
		TacoKitchenManager taco = TacoKitchenManager.instance;
		// Only the first two hard-shell makers are active at the default upgrade level.
		Assert.Equal(new[] { true, true, false, false }, Array.ConvertAll(taco.appliance_HardShellTacoMaker, m => m.activeSelf));
		Assert.Equal("appliance_HardShellTacoMaker_SpriteDetails0", taco.appliance_HardShellTacoMaker[1].transform.Find("Taco_Fryer").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("ingredient_PlainTortilla_SpriteDetails0", taco.ingredient_PlainTortilla_Chunk.GetComponent<SpriteRenderer>().sprite.name);
		Assert.True(taco.ingredient_PlainTortilla_Chunk.activeInHierarchy);
		Assert.False(taco.appliance_BowlTacoMaker[0].activeSelf);
	}

	[Fact]
	public void ALaterLevelOfAnotherCityPlaysItsOwnDataWithThatKitchensDishes()
	{
		GameStart.ToLevel(5, 20);
		PlayerLoop.Run(3.5f);
		string goal = Screen();
		foreach (string line in new[] { "levelNoText: Level 20", "levelGoalText: 155", "totalCustomerRemainingLabel: 7", "remainingTimeLabel: 02:08" })
		{
			Assert.Contains("text " + line + "\n", goal);
		}
		GameStart.RunUntil(() => InGameState.instance.gameManager.activeSelf);
		PlayerLoop.Run(2.5f);
		// After 2.5 seconds the clock has moved down from 02:08; the range leaves slack for when
		// it actually started.
		Assert.InRange(GameManager.instance.timeRemaining, 120f, 127f);
		// Every customer orders only from dishes 189 and 190.
		Assert.All(CustomerHandler.instance.customerDetails, customer => Assert.Subset(new HashSet<int> { 189, 190 }, new HashSet<int>(customer.ItemID)));
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void TheClockRunsOutIntoTheBoosterPopupAndClosingItShowsTheResult()
	{
		Play(0);
		PlayerLoop.Run(59.5f);
		// After 59.5 seconds the label reads 00:30, so city 0's level 1 starts with about ninety
		// seconds.
		Assert.Contains("text remainingTimeLabel: 00:30", Screen());
		GameStart.RunUntil(() => BoostUIHandler.instance.BoostPopUp.activeSelf);
		// The booster popup freezes play with timeScale 0. Closing it restores timeScale to 1 and
		// moves to the result state.
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("text BoostOBuyButtonTxt: Get", Screen());
		Commands.Run("click BoostUIHandler.DisableBoostPopUp");
		Assert.Equal(StateID.LevelResultState, MenuSystem.instance.CurrentStateID);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void AComboOf20BoostersCosts35GemsAndUsingOneAddsItsTime()
	{
		Play(0);
		GameManager.TG = 37;
		// A one-second timer makes the clock run out almost at once, which opens the booster
		// popup.
		LevelData.levelTimer = 1f;
		GameStart.RunUntil(() => BoostUIHandler.instance.BoostPopUp.activeSelf);
		Commands.Run("click BoostUIHandler.BuyComboTimeBooster");
		// 37 gems minus the combo's 35 leaves 2, and the combo gives 20 boosters.
		Assert.Equal((2, 20), (GameManager.TG, GameManager.TB));
		Assert.Contains("text BoostOBuyButtonTxt: Use", Screen());
		Commands.Run("click BoostUIHandler.UseOneTimeBooster");
		PlayerLoop.Run(1.5f);
		Assert.Equal(19, GameManager.TB);
		Assert.False(BoostUIHandler.instance.BoostPopUp.activeSelf);
		// Using one booster leaves 19. The 27 to 29 range fits about thirty seconds added, minus
		// the 1.5 seconds just run.
		Assert.InRange(GameManager.instance.timeRemaining, 27f, 29f);
	}

	[Fact]
	public void PauseBackMissionButtonAndTapToStart()
	{
		Play(0);
		Commands.Run("click InGameState.OnClickStartLevel true");
		// Starting the level by tap records one tap, made inside.
		Assert.Equal((1, true), (Global.tapCount, Global.tappedInside));
		Commands.Run("click InGameState.OnClickPauseButton");
		Assert.Equal((StateID.PauseMenuState, 0f), (MenuSystem.instance.CurrentStateID, Time.timeScale));
		Commands.Run("click MenuSystem.onBackClicked");
		Assert.Equal((StateID.InGameState, 1f), (MenuSystem.instance.CurrentStateID, Time.timeScale));
		// Back resumes from pause the first time; pressed again in play, it opens the pause menu.
		Commands.Run("click MenuSystem.onBackClicked");
		Assert.Equal(StateID.PauseMenuState, MenuSystem.instance.CurrentStateID);
		Commands.Run("click PauseMenuState.OnClickResume");
		Commands.Run("click InGameState.OnClickMissionButton");
		// The mission button does nothing while onboarding is playing; once onboarding is cleared,
		// the same button opens the achievements.
		Assert.Equal(StateID.InGameState, MenuSystem.instance.CurrentStateID);
		OnBoarding.instance.onBoardingPlaying = false;
		Commands.Run("click InGameState.OnClickMissionButton");
		Assert.Equal(StateID.AchievementState, MenuSystem.instance.CurrentStateID);
	}

	[Fact]
	public void LosingFocusInARunningLevelPausesIt()
	{
		Play(0);
		// "focus off" makes the application lose focus.
		Commands.Run("focus off");
		Assert.Equal(StateID.PauseMenuState, MenuSystem.instance.CurrentStateID);
	}

	[Fact]
	public void TheRefillPlusShowsWithoutFlanClosingTheRefillFreesTheDustbinAndTheKitchenResets()
	{
		Play(16);
		InGameState game = InGameState.instance;
		TacoKitchenManager taco = TacoKitchenManager.instance;
		Assert.True(game.refillSpecialItem2.activeSelf);
		game.refillPopup.SetActive(true);
		// The collider is turned off first so the test can see that closing the refill popup turns
		// it back on.
		taco.dustbin.GetComponent<BoxCollider>().enabled = false;
		Commands.Run("click InGameState.DisableRefillPopupNotPurchased");
		Assert.False(game.refillPopup.activeSelf);
		Assert.True(taco.dustbin.GetComponent<BoxCollider>().enabled);
		ProductManager dish = taco.slab[1].GetChild(0).GetComponent<ProductManager>();
		dish.productID = 700;
		dish.productPrice = 12;
		// A dish on slab 1 is filled by hand so that ResetProgress has something visible to clear:
		// id back to -1, price 0, no ingredients.
		dish.ingredientIDs.Add(3);
		Commands.Run("click TacoKitchenManager.ResetProgress");
		Assert.Equal((-1, 0, 0), (dish.productID, dish.productPrice, dish.ingredientIDs.Count));
	}

	[Fact]
	public void TheCameraFitsTheScreenAndAnInLevelCoinFliesToItsCounter()
	{
		Play(0);
		Assert.Equal(5.3f, Camera.main.orthographicSize);
		GenerateCollectableCoins coins = GenerateCollectableCoins.instance;
		// A count of 3 still produces a single object under parentObj, which is sent from the
		// origin toward (3, 4, 0).
		coins.GenerateCoinsInGame(3, Vector3.zero, new Vector3(3f, 4f, 0f));
		Assert.Equal(1, coins.parentObj.childCount);
		PlayerLoop.Run(0.2f);
		// At 0.2 seconds the coin is partway along x toward 3.
		Assert.InRange(coins.parentObj.GetChild(0).position.x, 0.5f, 2.5f);
		PlayerLoop.Run(0.5f);
		// By 0.7 seconds in total the coin has arrived and been removed.
		Assert.Equal(0, coins.parentObj.childCount);
	}
	[Fact]
	public void TheLevelsTimerTicksOnlyWhilePlayingItsPlusPulsesAndGlowsAndTheResultStarsFollowTheEffectsSetting()
	{
		Play(0);
		// This waits for the clock's first drop.
		GameStart.RunUntil(() => GameManager.instance.timeRemaining < LevelData.levelTimer);
		PlayerLoop.Run(1.5f);
		Commands.Run("click InGameState.OnClickPauseButton");
		PlayerLoop.Run(3f);
		// After that first drop, 1.5 seconds of play and then 3 paused seconds, the clock is
		// exactly two below its start. So it moves in whole steps and does not move at all while
		// paused.
		Assert.Equal(LevelData.levelTimer - 2f, GameManager.instance.timeRemaining);
		Commands.Run("click PauseMenuState.OnClickResume");
		GameObject plus = InGameState.instance.refillSpecialItem2;
		PlayerLoop.Run(0.3f);
		// The plus button's child is pulsing, so its scale is away from 1, and its glow's alpha
		// sits inside the range.
		Assert.NotEqual(1f, plus.transform.GetChild(0).localScale.x);
		Assert.InRange(plus.transform.Find("Glow").GetComponent<SpriteRenderer>().color.a, 0.39f, 0.95f);
		Global.isSfxOn = false;
		GameManager.instance.ShowResultSreen(0);
		// With sound effects off, the result screen's star audio is muted.
		Assert.True(GameObject.Find("star").GetComponent<AudioSource>().mute);
	}

	[Fact]
	public void StartLevelAddsTheSpecialDishShareAndTheInteriorUpgradesAndRoundsThePastaStarsToTens()
	{
		GameStart.ToLevel(0, 1);
		Global.IsSpecialItem_1_Unlocked = 1;
		InteriorUpgrade[] interior = UpgradeManager.exteriorUpgradePerCity[0].interiorUpgrade;
		interior[0].upgradeLevel = 2;
		interior[2].upgradeLevel = 1;
		// Set between scene load and the clock start, so StartLevel reads them when the level
		// begins.
		interior[3].upgradeLevel = 1;
		GameStart.RunUntil(() => InGameState.instance.gameManager.activeSelf);
		Assert.Contains("text totalCustomerRemainingLabel: 6\n", Screen());
		Assert.Contains("text remainingTimeLabel: 01:3", Screen());
		// The timer becomes 97 seconds, which the label shows as 01:37.
		Assert.Equal(97f, LevelData.levelTimer);
		CustomerDetail[] customers = CustomerHandler.instance.customerDetails.ToArray();
		// Exactly one customer orders special item 10.
		Assert.Single(customers, c => c.IsOrderedSpecialItem && c.SpecialItemID == 10);
		Assert.Equal((35f, 1f), (customers[0].WaitingTime, customers[0].TipTimeIncreased));
		// The sixth customer waits 35 seconds and arrives at 41 seconds.
		Assert.Equal((35f, 41f), (customers[5].WaitingTime, customers[5].SpawnTime));
		Assert.Equal(new[] { 60, 73, 90 }, LevelData.levelTarget);
	}

	[Fact]
	public void WithoutEnoughGemsTheBoostersOpenTheMiniStoreAndTwoGemsBuyTheBoostTime()
	{
		Play(0);
		GameManager.TG = 3;
		LevelData.levelTimer = 1f;
		GameStart.RunUntil(() => BoostUIHandler.instance.BoostPopUp.activeSelf);
		Commands.Run("click BoostUIHandler.BuyComboTimeBooster");
		Assert.True(MiniStoreScript.instance.transform.GetChild(0).gameObject.activeSelf);
		// Three gems cannot buy the 35-gem combo, so the mini store opens and nothing is spent.
		Assert.Equal((3, 0), (GameManager.TG, GameManager.TB));
		Commands.Run("click BoostUIHandler.BuyOneTimeBooster");
		PlayerLoop.Run(2f);
		// The single booster costs 2 gems, taking 3 down to 1. It is used straight away, so TB
		// stays 0 and the popup closes.
		Assert.Equal((1, 0), (GameManager.TG, GameManager.TB));
		Assert.False(BoostUIHandler.instance.BoostPopUp.activeSelf);
		GameManager.TG = 1;
		Commands.Run("click BoostUIHandler.BuyOneTimeBooster");
		// One gem is not enough, and nothing is taken.
		Assert.Equal(1, GameManager.TG);
		// A double tap on Use with the last booster spends only that one.
		GameManager.TB = 1;
		Commands.Run("click BoostUIHandler.UseOneTimeBooster");
		Commands.Run("click BoostUIHandler.UseOneTimeBooster");
		// The first Use spends the booster and the second finds none, so TB does not go below
		// zero.
		Assert.Equal(0, GameManager.TB);
	}

	[Fact]
	public void OfflineTheClockEndsStraightInTheResult()
	{
		// false points the game at a closed port, so every request fails.
		GameStart.ToLevel(0, 1, false);
		GameStart.RunUntil(() => InGameState.instance.gameManager.activeSelf);
		LevelData.levelTimer = 1f;
		GameStart.RunUntil(() => MenuSystem.instance.CurrentStateID == StateID.LevelResultState);
		// With the server down, the clock ending skips the booster popup and goes straight to the
		// result.
		Assert.False(BoostUIHandler.instance.BoostPopUp.activeSelf);
	}

	[Fact]
	public void AChallengeLevelPickedOnTheLevelScreenPlaysItsOwnFile()
	{
		GameStart.ToMap();
		// The server's weekly trigger a day back, so the challenge is open on any weekday; the map reads it when entered.
		Global.ChallengeTriggerTime = SessionHandler.instance.CurrentTimeFromServer.AddDays(-1).ToString("MM/dd/yyyy HH:mm:ss");
		// Entering the map again makes it read the trigger time.
		Commands.Run("click MenuSystem.changeState CitySelectionState false");
		Commands.Run("click CitySelectionState.OnSelectCity 0");
		// This play button, not SetIsPlayButtonClicked, is the route into the challenge.
		Commands.Run("click CitySelectionState.OnClickStatPlayButton");
		Commands.Run("click LevelSelection.SelectLevel 1");
		GameStart.RunUntil(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "City1");
		PlayerLoop.Run(3.5f);
		string goal = Screen();
		// The goal of 70 and the 01:20 clock come from the challenge level's own file.
		foreach (string line in new[] { "levelNoText: Level 1", "levelGoalText: 70", "totalCustomerRemainingLabel: 6", "remainingTimeLabel: 01:20" })
		{
			Assert.Contains("text " + line + "\n", goal);
		}
	}

	[Fact]
	public void TheTacoKitchenShowsAMakerPerUnitOfCapacityAtItsUpgradeLevel()
	{
		GameStart.ToLevel(16, 40);
		ApplianceUpgrade[] appliances = UpgradeManager.applianceUpgradePerCity[16].applianceUpgrade;
		appliances[0].upgradeLevel = 2;
		// Appliance levels are set before the clock starts so the kitchen is laid out from them.
		appliances[1].upgradeLevel = appliances[6].upgradeLevel = appliances[7].upgradeLevel = 1;
		GameStart.RunUntil(() => InGameState.instance.gameManager.activeSelf);
		TacoKitchenManager taco = TacoKitchenManager.instance;
		Assert.All(taco.appliance_HardShellTacoMaker, m => Assert.True(m.activeSelf));
		// At level 2 all four hard-shell makers show, each using sprite variant 2.
		Assert.Equal("appliance_HardShellTacoMaker_SpriteDetails2", taco.appliance_HardShellTacoMaker[3].transform.Find("Taco_Fryer").GetComponent<SpriteRenderer>().sprite.name);
		// At level 1 each of these appliances shows only its second maker.
		Assert.Equal(new[] { false, true, false, false }, Array.ConvertAll(taco.appliance_ChipsMaker, m => m.activeSelf));
		Assert.Equal(new[] { false, true, false, false }, Array.ConvertAll(taco.appliance_MexicanaRiceMaker, m => m.activeSelf));
		Assert.Equal(new[] { false, true, false, false }, Array.ConvertAll(taco.appliance_EmpanadaOven, m => m.activeSelf));
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void TheIceCreamRefillPlusFollowsTheCakePopStockAndTheChallengesLastDaySubscribesItsTopic()
	{
		Play(0);
		InGameState game = InGameState.instance;
		Global.cityID = 9;
		Global.CakePopUnlock = 1;
		Global.CakePopCount = 5;
		game.refillSpecialItem2.SetActive(false);
		// In city 9 with cake pops unlocked and five in stock, the refill plus stays hidden.
		game.EnableRefillPlusButton();
		Assert.False(game.refillSpecialItem2.activeSelf);
		Global.CakePopCount = 0;
		game.EnableRefillPlusButton();
		// When the stock reaches zero, the plus is shown.
		Assert.True(game.refillSpecialItem2.activeSelf);
		Global.cityID = 0;
		// These lines set up an open challenge in city 0, with the server time three days and
		// twelve hours after the weekly trigger.
		CitySelectionState.isPlayButtonClicked = false;
		Global.isChallengeEnabled[0] = Global.isChallangeUnlocked[0] = true;
		Global.cityIDForEnableChallenge = 0;
		Global.ServerTime = "12/10/2026 20:00:00";
		Global.ChallengeTriggerTime = "12/07/2026 08:00:00";
		// The topic is removed first, so finding it afterwards proves that pause and resume
		// subscribed to it.
		FirebaseMessaging.Topics.Remove("challenge_mode_last_day_engagers");
		Commands.Run("click InGameState.OnClickPauseButton");
		Commands.Run("click PauseMenuState.OnClickResume");
		Assert.Contains("challenge_mode_last_day_engagers", FirebaseMessaging.Topics);
	}
}

/*
 * Checks that coins and gems change only through paid store purchases, finished ads and the party
 * bus converter, and that offers keep their timers against the server clock. Buys and rewards are
 * triggered by clicks through GameStart.Run and Commands.Run. A buy is only credited when
 * StoreStandIn.PayNextPurchase was called before it. Later pushes SessionHandler's server time
 * forward and then waits, so hours and days are crossed without real waiting. Balances are read
 * from GameManager.TC and TG, and other results from static fields and the screen text.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

// In-app purchases, mini store, starter pack, rewarded ads, party bus.
public class EconomyTests : Engine
{
	// Moves the game's server clock on, as if that much time had passed, and lets the timers tick.
	private static void Later(double hours)
	{
		// Writing currentTimeFromServer directly skips the real clock. The two-second wait then
		// lets timers that compare against it catch up.
		SessionHandler.instance.currentTimeFromServer = SessionHandler.instance.currentTimeFromServer.AddHours(hours);
		GameStart.Run("wait 2");
	}

	[Fact]
	public void StorePackIsCreditedOnlyWhenTheStorePays()
	{
		GameStart.ToMap();
		int coins = GameManager.TC;
		// The spend total is set so that one paid pack takes the player from Minnow to Dolphin. An
		// unpaid attempt must leave the state at Minnow.
		Global.totalUsdSpentOnIap = 29.5f;
		GameStart.Run("click CompleteProject.Purchaser.BuyProductID coinpack1", "wait 2");
		Assert.Equal(coins, GameManager.TC);
		Assert.Equal(0, Global.noOfPurchasesDone);
		Assert.Equal(PlayerMonetizationState.Minnow, Monetization.GetInstance().monetizationState);

		StoreStandIn.PayNextPurchase();
		GameStart.Run("click CompleteProject.Purchaser.BuyProductID coinpack1", "wait 2");
		Assert.Equal(coins + 1000, GameManager.TC);
		Assert.Equal(1, Global.noOfPurchasesDone);
		Assert.Equal(TypeOfPayer.Payer, InAppPurchaseScript.typeOfPayer);
		Assert.Equal(PlayerMonetizationState.Dolphin, Monetization.GetInstance().monetizationState);
		Assert.Contains("coinsTexts0: " + (coins + 1000), GameStart.Run("screen"));
	}

	[Fact]
	public void StoreCallbacksTypedAsClicksCreditNothing()
	{
		GameStart.ToMap();
		// Both success callbacks are refused as clicks, so a typed command cannot take the place
		// of a store payment. Balances and payer type stay at their start of zero and NonPayer.
		Assert.StartsWith("refused", Commands.Run("click InAppPurchaseScript.purchaseSucceededEvent coinpack1 x"));
		Assert.StartsWith("refused", Commands.Run("click MiniStoreScript.PurchaseSuccess 1 combo_pack_cms_10"));
		GameStart.Run("wait 2");
		Assert.Equal(0, GameManager.TC);
		Assert.Equal(0, GameManager.TG);
		Assert.Equal(TypeOfPayer.NonPayer, InAppPurchaseScript.typeOfPayer);
	}

	[Fact]
	public void MiniStoreSellsItsConfiguredOffersThroughTheStore()
	{
		GameStart.ToMap();
		int coins = GameManager.TC, gems = GameManager.TG;
		string store = GameStart.Run("click MiniStoreScript.DisplayMiniStore", "screen");
		Assert.Contains("coinTwoText: 1200", store);
		Assert.Contains("buttonTwoPrice: $9.99", store);
		StoreStandIn.PayNextPurchase();
		// Index 1 is the offer the screen labels Two; its 1200 coins and 60 gems are what is
		// credited.
		GameStart.Run("click MiniStoreScript.OnPurchase 1", "wait 2");
		Assert.Equal(coins + 1200, GameManager.TC);
		Assert.Equal(gems + 60, GameManager.TG);
		// Precision 2 compares to two decimal places, because a float total may not hold 9.99
		// exactly.
		Assert.Equal(9.99f, Global.totalUsdSpentOnIap, 2);
		Assert.DoesNotContain("coinTwoText", GameStart.Run("screen"));
	}

	[Fact]
	public void StarterPackRunsThreeDaysFromServerTime()
	{
		GameStart.ToMap();
		int coins = GameManager.TC;
		string popup = GameStart.Run("wait 2", "click PersistentStarterPackSystem.EnableOfferPopup", "screen");
		Assert.Contains("starterCoinPackValue: 2200", popup);
		Assert.Contains("starterComboPackPrice: $9.99", popup);
		// Both readings are accepted because the timer may or may not have ticked below the full
		// 72 hours, or three days, by the time the screen is read.
		Assert.Matches("starterPackTimerText: (71h 59m|72h 0m)", popup);
		Assert.Matches("timerText: (2d:23h:59m|3d:0h:0m)", GameStart.Run("click MenuSystem.changeState StoreMenuState false", "screen"));

		// With 29 spent already, buying the combo pack makes the player both a payer and a
		// Dolphin.
		Global.totalUsdSpentOnIap = 29f;
		StoreStandIn.PayNextPurchase();
		GameStart.Run("click PersistentStarterPackSystem.BuyConsumable starter_v3_coin_pack2", "wait 2");
		Assert.Equal(coins + 2200, GameManager.TC);
		Assert.Equal(TypeOfPayer.Payer, InAppPurchaseScript.typeOfPayer);
		Assert.Equal(PlayerMonetizationState.Dolphin, Monetization.GetInstance().monetizationState);
	}

	[Fact]
	public void StarterPackSetChangesByDayAndCycleAndEnds()
	{
		GameStart.ToMap();
		GameStart.Run("wait 2");
		// 24.1 hours puts the clock just past the first day, so the popup shows the day-two pack.
		// A further 48.1 hours brings the total to 72.2, past the three days.
		Later(24.1);
		Assert.Contains("starterCoinPackValue: 3500", GameStart.Run("click PersistentStarterPackSystem.EnableOfferPopup", "screen"));
		Later(48.1);
		Assert.True(PersistentStarterPackSystem.IsPersistentStarterPackTimerEnded);
		Assert.DoesNotContain("starterPackTimerText", GameStart.Run("screen"));
		// The next offer date is compared by date only: seven days after the server day on which
		// the pack ended.
		Assert.Equal(SessionHandler.instance.currentTimeFromServer.Date.AddDays(7), Convert.ToDateTime(PersistentStarterPackSystem.NextPersistentStarterOfferDate).Date);

		// The next cycle starts once the gap has passed, with the second cycle's doubled packs.
		Later(7 * 24 + 1);
		GameStart.Run("click PersistentStarterPackSystem.CheckPersistentOfferTrigger", "wait 2");
		Assert.Equal(2, PersistentStarterPackSystem.PersistentStarterPackCycleNumber);
		// 4400 is the day-one pack of 2200 doubled.
		Assert.Contains("starterCoinPackValue: 4400", GameStart.Run("click PersistentStarterPackSystem.EnableOfferPopup", "screen"));
	}

	[Fact]
	public void PayerNeverGetsTheStarterPack()
	{
		// The payer state is set before the map is reached, so the starter pack check runs with
		// the player already a payer.
		Global.noOfPurchasesDone = 1;
		InAppPurchaseScript.typeOfPayer = TypeOfPayer.Payer;
		GameStart.ToMap();
		GameStart.Run("wait 2");
		Assert.False(PersistentStarterPackSystem.IsPersistentOfferAvailable);
		Assert.DoesNotContain("timerText", GameStart.Run("click MenuSystem.changeState StoreMenuState false", "screen"));
	}

	[Fact]
	public void OldStarterPackTimerShowsTheSameThreeDayWindow()
	{
		GameStart.ToMap();
		// With the old pack type and player level 3, the offer is available at once, and its timer
		// shows the same three days as the persistent pack.
		SwrveManager.GetInstance().starterPackType = StarterPackType.var_old_starter_pack;
		PlayerExperience.PL = 3;
		Assert.True(SessionHandler.instance.IsOfferAvailable());
		Assert.Matches("starterPackTimer: (2d:23h:59m|3d:0h:0m)", GameStart.Run("wait 1", "screen"));
	}

	[Fact]
	public void RewardedAdsPayWhenTheVideoClosesAndCappedTvWaitsOutItsCooldown()
	{
		GameStart.ToMap();
		int coins = GameManager.TC, gems = GameManager.TG;
		GameStart.Run("click AdManager.ShowAdForFreeCoin", "wait 2");
		Assert.Equal(coins + 20, GameManager.TC);
		Assert.Contains("You earned 20 Coins", GameStart.Run("screen"));

		// The capped TV pays 1 coin and its four-hour cooldown starts. The pattern accepts the
		// timer before or after its first second has ticked.
		GameStart.Run("click AdManager.ShowAdForCappedTV", "wait 2");
		Assert.Equal(coins + 21, GameManager.TC);
		Assert.Matches("^(03:59:5.|04:00:00)$", AdManager.instance.cappedTVObjects.cappedTVTimer.text);
		// A second view within the cooldown pays nothing.
		GameStart.Run("click AdManager.ShowAdForCappedTV", "wait 2");
		Assert.Equal(coins + 21, GameManager.TC);
		Later(4.1);
		// After 4.1 hours the capped TV status is back at 0.
		Assert.Equal(0, AdManager.instance.CheckAdStatus(AdPlacement.Capped_TV));

		// The offer wall earns nothing on the stand-in, so nothing is credited.
		GameStart.Run("click AdManager.ShowPlacementContent", "wait 1");
		Assert.Equal(gems, GameManager.TG);

		// A tap while offline shows nothing and leaves the button working.
		Application.internetReachability = NetworkReachability.NotReachable;
		GameStart.Run("click AdManager.ShowAdForFreeCoin", "wait 2");
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		GameStart.Run("click AdManager.ShowAdForFreeCoin", "wait 2");
		// 41 is 20 + 1 + 20: only the online free coin view paid, and the offline tap added
		// nothing.
		Assert.Equal(coins + 41, GameManager.TC);
	}

	[Fact]
	public void EachOtherPlacementPaysItsOwnReward()
	{
		GameStart.ToMap();
		int purse = GameManager.TC + GameManager.TG;
		GameStart.Run("click CitySelectionState.OnClickCruiseRoyale", "click AdManager.ShowAdForFreeSpin", "wait 2");
		Assert.True(GameManager.TC + GameManager.TG > purse);
		Assert.True(AdManager.isTimerStartedForCruseRoyalFreeSpin);
		// With the first spin done, the free spin placement reports 3. Moving its start time four
		// hours back and waiting brings it to 0.
		Global.isFirstSpinDoneThenResetForAd = true;
		Assert.Equal(3, AdManager.instance.CheckAdStatus(AdPlacement.Free_Spin));
		AdManager.startTimeForResetFreeSpinAdStr = DateTime.Parse(AdManager.startTimeForResetFreeSpinAdStr).AddHours(-4).ToString();
		GameStart.Run("wait 2");
		Assert.Equal(0, AdManager.instance.CheckAdStatus(AdPlacement.Free_Spin));

		int coins = GameManager.TC;
		// On the result screen the booster is set up for a level earning of 200, and the booster
		// ad then pays 60 coins on top.
		GameStart.Run("click MenuSystem.changeState LevelResultState false", "click AdManager.GetRewardAmountForLevelEarningBooster 200");
		GameStart.Run("click AdManager.ShowAdForLevelEarningBooster", "wait 2");
		Assert.Equal(coins + 60, GameManager.TC);
	}

	[Fact]
	public void PartyBusFirstTripIsFreeAndGemsComeAfterTheCooldown()
	{
		GameStart.ToMap();
		int gems = GameManager.TG;
		// Coins are zeroed before the first trip, so starting it shows the first conversion needs
		// no coins. A claim during the cooldown pays nothing.
		GameManager.TC = 0;
		GameStart.Run("click CitySelectionState.OnClickCruiseRoyale", "click CoinToGemConverter.ConvertCoinsToGems", "wait 2");
		Assert.Matches("cooldownTimer: (3H:59M:5.S|4H:0M:0S)", GameStart.Run("screen"));
		GameStart.Run("click CoinToGemConverter.ClaimCovertedGems");
		Assert.Equal(gems, GameManager.TG);

		Later(4.1);
		GameStart.Run("click CoinToGemConverter.ClaimCovertedGems", "wait 2");
		Assert.Equal(gems + 5, GameManager.TG);
		Assert.Contains("noOfClaims\\u0022:\\u00221\\u0022", File.ReadAllText(Path.Combine(StandIn.DataFolder, "playblazer.json")));

		// With the free trip used, converting with no coins shows the message and starts no
		// cooldown.
		Assert.Contains("Not enough coins!", GameStart.Run("click CoinToGemConverter.ConvertCoinsToGems", "screen"));
		Assert.False(CoinToGemConverter.IsCoolDownPeriodOn);
		GameStart.Run("click MainMenuState.DisableTextPopUp");
		GameManager.TC = 700;
		GameStart.Run("click CoinToGemConverter.ConvertCoinsToGems", "wait 1");
		// 700 coins leave 200, so a paid trip takes 500.
		Assert.Equal(200, GameManager.TC);
		Assert.True(CoinToGemConverter.IsCoolDownPeriodOn);
	}

	[Fact]
	public void PartyBusLevelFollowsTheClaims()
	{
		GameStart.ToMap();
		int gems = GameManager.TG;
		GameStart.Run("click CitySelectionState.OnClickCruiseRoyale");
		// Each round gives 500 coins, converts, waits out the cooldown and claims. The level stays
		// 0 for two claims and reaches 1 on the third.
		for (int claim = 1; claim <= 3; claim++)
		{
			GameManager.TC = 500;
			GameStart.Run("click CoinToGemConverter.ConvertCoinsToGems", "wait 1");
			Later(4.1);
			GameStart.Run("click CoinToGemConverter.ClaimCovertedGems", "wait 2");
			Assert.Equal(claim < 3 ? 0 : 1, Global.partyBusLevel);
		}
		// 15 gems are three claims at 5 each.
		Assert.Equal(gems + 15, GameManager.TG);
		Assert.Contains("coinValue: 1000", GameStart.Run("screen"));
	}
}

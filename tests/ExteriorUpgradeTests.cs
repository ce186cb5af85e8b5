/*
 * Tests drive the exterior upgrade screen through typed commands, then read its text, the static
 * coin count GameManager.TC and city 0's InteriorUpgrade records held by UpgradeManager.
 * StartUpgrade is the shared setup: it reaches the map, sets the coins, opens the screen and taps
 * item 3, then hands back that item's record so a test can read its level and started flag. Game
 * time is then moved on with "wait", either to let the install finish or to see the rewarded video
 * halve what remains.
 */
using UnityEngine;
using Xunit;

// The exterior upgrade screen; choose an item, start its upgrade, see it install, speed it up by a video.
public class ExteriorUpgradeTests : Engine
{
	// On the map with the coins saved, opens the screen and taps the upgrade button of item 3 (extra customers).
	private static InteriorUpgrade StartUpgrade(int coins)
	{
		GameStart.ToMap();
		// The coins are set after ToMap because ToMap begins a new run, which puts the game's
		// static fields back to their first values.
		GameManager.TC = coins;
		GameStart.Run("click MenuSystem.changeState ExteriorUpgradeState true", "click ExteriorUpgradeState.OnClickUpgradeItem 3");
		// Index 0 is city 0, and 3 is the same item that was tapped on the line above.
		return UpgradeManager.exteriorUpgradePerCity[0].interiorUpgrade[3];
	}

	[Fact]
	public void OpenShowsEachItemsLevelAndNextLevelOrItsMaxedOutMark()
	{
		GameStart.ToMap();
		UpgradeManager.exteriorUpgradePerCity[0].interiorUpgrade[0].upgradeLevel = 1;
		UpgradeManager.exteriorUpgradePerCity[0].interiorUpgrade[1].upgradeLevel = 3;
		string screen = GameStart.Run("click MenuSystem.changeState ExteriorUpgradeState true", "screen");
		// The shown data covers three cases. Item 0 at level 1 has one star line plus the next
		// level's price and time. Item 1 at level 3 has three stars and a maxed-out mark in place
		// of price and time. Item 2 at level 0 has no star line.
		Assert.Contains("text exteriorName0: Benches\ntext exteriorLevel0_1: *\ntext exteriorCoins0: 1500\ntext exteriorInstallTime0: 00h:30m:00s\n", screen);
		Assert.Contains("text exteriorName1: Tip Jar\ntext exteriorLevel1_1: *\ntext exteriorLevel1_2: *\ntext exteriorLevel1_3: *\ntext exteriorMaxedOut1: Maxed out\n", screen);
		Assert.Contains("text exteriorName2: Speakers\ntext exteriorCoins2: 500\ntext exteriorInstallTime2: 00h:10m:00s\n", screen);
	}

	[Fact]
	public void UpgradeStartsOnlyWithItsCoinsAndCountsDown()
	{
		InteriorUpgrade upgrade = StartUpgrade(400);
		// With 400 coins the tap is refused: a popup appears, the coins stay as they were and the
		// upgrade does not start.
		Assert.Contains("popupText: Not enough coins!", GameStart.Run("screen"));
		Assert.Equal((400, false), (GameManager.TC, upgrade.isUpgradeStarted));
		GameStart.Run("click MainMenuState.DisableTextPopUp");
		GameManager.TC = 600;
		GameStart.Run("click ExteriorUpgradeState.OnClickUpgradeItem 3", "wait 60");
		// The 500-coin price is taken from 600, leaving 100. The ad manager also records item 3,
		// which is the item the speed-up video works on.
		Assert.Equal((100, 3), (GameManager.TC, AdManager.itemSelectedForExterior));
		// The pattern accepts both 9m:00 and 8m:59 because after 60 seconds of a ten-minute
		// install the display may sit one second on either side.
		Assert.Matches("exteriorInstallTime3: 00h:0(9m:00|8m:59)s", GameStart.Run("screen"));
		// The started flag is saved as JSON under the key for city 0, item 3.
		Assert.Contains("\"isUpgradeStarted\":true", PlayerPrefs.GetString("InteriorUpgrade0_3"));
	}

	[Fact]
	public void FinishedInstallRaisesTheLevelAndTheNextLevelPlayedHasTheExtraCustomer()
	{
		InteriorUpgrade upgrade = StartUpgrade(500);
		// 601 seconds is one second past the ten-minute install.
		GameStart.Run("wait 601");
		Assert.Equal((1, false), (upgrade.upgradeLevel, upgrade.isUpgradeStarted));
		Assert.Contains("text exteriorLevel3_1: *\ntext exteriorCoins3: 1500\n", GameStart.Run("screen"));
		GameStart.ToLevel(0, 1);
		GameStart.RunUntil(() => InGameState.instance.gameManager.activeSelf);
		// Six customers includes the extra customer that level 1 of item 3 adds.
		Assert.Contains("text totalCustomerRemainingLabel: 6\n", GameStart.Run("screen"));
	}

	[Fact]
	public void SpeedUpVideoHalvesTheRemainingTime()
	{
		StartUpgrade(500);
		Assert.Contains("rewardInfoTextForEnableButton: Watch a video to speed up", GameStart.Run("screen"));
		int left = UpgradeManager.CalculateUpgradeRemainingTime(0, 3);
		GameStart.Run("click AdManager.ShowAdForExteriorUpgradeSpeedUp", "wait 2");
		// The 2-second wait and integer halving are why the range has slack; for example, left =
		// 600 accepts 297 to 300.
		Assert.InRange(UpgradeManager.CalculateUpgradeRemainingTime(0, 3), left / 2 - 3, left / 2);
	}
}

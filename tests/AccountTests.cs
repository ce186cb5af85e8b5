using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using Facebook.Unity;
using Playblazer;
using UnityEngine;
using Xunit;

// Facebook, cloud save and conflicts, customer-support restores, the backend's error paths and AWS analytics.
public class AccountTests : Engine
{
	/// <summary>
	/// A module initializer runs when the test assembly loads, before any test, so the variable is
	/// already set when the game first starts; Support encrypts with the same string by default.
	/// </summary>
	[ModuleInitializer]
	internal static void SupportKey()
	{
		Environment.SetEnvironmentVariable("GAME_AES_KEY", "account-test-key");
	}

	private static string Store
	{
		get { return Path.Combine(StandIn.DataFolder, "playblazer.json"); }
	}

	private static string Screen()
	{
		return Commands.Run("screen");
	}

	private static void Click(string what)
	{
		Commands.Run("click " + what);
	}

	private static void FacebookLogIn(int service)
	{
		Click("FacebookManager.CallFBLogin " + service);
		PlayerLoop.Run(10);
	}

	// Queues the game-wide save as a screen change does and lets the background push send it.
	private static void Push()
	{
		Global.listOfKeysToBePushedtoCloud.Add(-1);
		PlayerLoop.Run(4);
	}

	private static void Restart(string dataDir)
	{
		// Starts a fresh server and launches the game on dataDir; passing the current folder keeps
		// the saved progress and the backend file, while another folder starts from whatever was
		// copied there.
		GameStart.Launch(dataDir, GameStart.StartServer());
	}

	private static void UntilMenu()
	{
		// Returns once the menu exists and has entered a state other than NullStateID, which is
		// the earliest point at which menu handlers can be clicked.
		GameStart.RunUntil(() => MenuSystem.instance != null && MenuSystem.instance.CurrentStateID != StateID.NullStateID);
	}

	// A fetch from the map while nothing was fetched from the cloud yet, up to MenuSystem's conflict popup.
	private static void MenuConflict()
	{
		Global.isDataFetchedFromCloud = false;
		MenuSystem.instance.StartFetchingData(false, 0, true);
		GameStart.RunUntil(() => MenuSystem.instance.resetSyncPopUp.activeSelf);
	}

	/// <summary>
	/// Picks the first profile whose mode matches, for example "guest" or "fb"; it gives null when
	/// there is none, so indexing the result then throws.
	/// </summary>
	private static JsonNode State(string mode)
	{
		foreach (JsonNode profile in JsonNode.Parse(File.ReadAllText(Store))["profiles"].AsArray())
		{
			if ((string)profile["mode"] == mode)
			{
				return profile["state"];
			}
		}
		return null;
	}

	// The game-wide save that the backend stand-in holds for the profile, read back as the game reads it.
	private static PBGameData Cloud(string mode)
	{
		// GAME_DATA holds the bytes as decimal numbers joined by '|', for example "0|1|255" gives
		// {0, 1, 255}; these bytes are a BinaryFormatter stream.
		byte[] bytes = Array.ConvertAll(((string)State(mode)["GAME_DATA"]).Split('|'), byte.Parse);
#pragma warning disable SYSLIB0011
		// BinaryFormatter is obsolete in current .NET, so its SYSLIB0011 warning is turned off
		// just around this call.
		return (PBGameData)new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Deserialize(new MemoryStream(bytes));
#pragma warning restore SYSLIB0011
	}

	// A support agent's payload, encrypted as the support tool does, put into the player's backend state.
	private static void Support(string key, string payload, string cipherKey = "account-test-key")
	{
		JsonNode root = JsonNode.Parse(File.ReadAllText(Store));
		using (Aes aes = Aes.Create())
		{
			// SHA-256 turns the passphrase into a 32-byte AES-256 key; Aes.Create supplies a
			// random 16-byte IV, and EncryptCbc pads with PKCS7.
			aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(cipherKey));
			byte[] cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(payload), aes.IV);
			// The stored value is the IV followed by the ciphertext, in base64; for example, a
			// 20-byte payload pads to 32 bytes, giving 48 bytes and 64 base64 characters.
			byte[] data = new byte[aes.IV.Length + cipher.Length];
			aes.IV.CopyTo(data, 0);
			cipher.CopyTo(data, aes.IV.Length);
			// Only profiles[0] is written; the support tests call this before any login, and
			// SupportRestoreIsAppliedOnce reads the key back from the guest profile.
			root["profiles"][0]["state"][key] = Convert.ToBase64String(data);
		}
		File.WriteAllText(Store, root.ToJsonString());
	}

	[Fact]
	public void SplashLogInMovesTheGuestProgressToTheFacebookProfile()
	{
		GameStart.ToMap();
		GameManager.TC = 250;
		Push();
		Restart(StandIn.DataFolder);
		Click("FacebookManager.CallFBLoginForPB");
		UntilMenu();
		Click("MainMenuState.OnClickPlay");
		PlayerLoop.Run(4);
		Assert.Equal("fb", PBManager.User.mode);
		// 250 is the guest's pushed coins and 500 the login reward shown in
		// InGameLogInPaysItsRewardOnce, so 750 means the guest progress was carried over and then
		// rewarded.
		Assert.Equal(250 + 500, GameManager.TC);
		Assert.Equal(250 + 500, Cloud("fb").coins);
		Assert.Equal("empty", (string)State("guest")["CITY0_DATA"]);
	}

	[Fact]
	public void InGameLogInPaysItsRewardOnce()
	{
		GameStart.ToMap();
		FacebookLogIn(0);
		Assert.Contains("You earned 500 Coins, 1 Gem", Screen());
		// Claiming the reward again leaves 500 coins and 1 gem, which shows the second claim paid
		// nothing.
		Click("FacebookManager.CheckFBLoginReward");
		Assert.Equal(500, GameManager.TC);
		Assert.Equal(1, GameManager.TG);
	}

	[Fact]
	public void CancelledLogInChangesNothingAndAnotherAccountWipesTheProgress()
	{
		GameStart.ToMap();
		FB.StandInCancelNextLogin();
		FacebookLogIn(0);
		Assert.False(FB.IsLoggedIn);
		Assert.Equal(0, GameManager.TC);
		Assert.Contains("Facebook login was cancelled.", Screen());
		GameManager.TC = 300;
		// A stored previous user that differs from the next login makes that login drop the 300
		// local coins, and the stored id then follows the new user.
		FacebookManager.PreviousUserID = "another-fb-user";
		Restart(StandIn.DataFolder);
		Click("FacebookManager.CallFBLoginForPB");
		UntilMenu();
		Assert.Equal(0, GameManager.TC);
		Assert.Equal(FacebookManager.userId, FacebookManager.PreviousUserID);
	}

	[Fact]
	public void InviteRecordsTheIdsAndTheLikeIsThankedOnce()
	{
		GameStart.ToMap();
		FB.StandInPickNextRecipients("friend-1", "friend-2");
		Click("FacebookManager.SendAppInvite true");
		PlayerLoop.Run(10);
		// Each recipient id is followed by a '|', so two friends give a trailing separator.
		Assert.Equal("friend-1|friend-2|", FacebookManager.InvitationIDs);
		Click("FacebookManager.GetFriends");
		PlayerLoop.Run(1);
		Assert.Equal(500, GameManager.TC);
		Click("DailyRewardSystem.ClaimAmount");
		Click("StoreMenuState.FreeRewardSelector 3");
		Click("FacebookManager.CheckFacebookLikedPopup");
		Assert.Contains("Thank you for liking us!", Screen());
		Click("MainMenuState.DisableNotificationPopUp");
		// The second check after the thank-you shows no popup, so the like is thanked only once.
		Click("FacebookManager.CheckFacebookLikedPopup");
		Assert.DoesNotContain("liking", Screen());
	}

	[Fact]
	public void LogOutSavesFirstThenResetsToAGuest()
	{
		GameStart.ToMap();
		FacebookLogIn(0);
		Click("FacebookManager.ShowFBLogoutPopUp");
		Click("FacebookManager.OnClickCancelFBLogout");
		Assert.True(FB.IsLoggedIn);
		Click("FacebookManager.ShowFBLogoutPopUp");
		Click("FacebookManager.OnClickConfirmFBLogout");
		UntilMenu();
		Assert.False(FB.IsLoggedIn);
		Assert.Equal("guest", PBManager.User.mode);
		Assert.Equal(0, GameManager.TC);
		// Local coins are back to 0, but the fb save still holds 500, which shows the save was
		// sent before the reset.
		Assert.Equal(500, Cloud("fb").coins);
		Push();
		Assert.Equal(1, Cloud("guest").playerLevel);
	}

	[Fact]
	public void CloudSaveComesBackOnAnotherPhone()
	{
		GameStart.ToMap();
		InAppPurchaseScript.typeOfPayer = TypeOfPayer.Payer;
		FacebookLogIn(0);
		string phone = StandIn.DataFolder + "-phone";
		Directory.CreateDirectory(phone);
		File.Copy(Store, Path.Combine(phone, "playblazer.json"));
		Restart(phone);
		Click("FacebookManager.CallFBLoginForPB");
		UntilMenu();
		Assert.Equal(500, GameManager.TC);
		Assert.True(FacebookManager.launchedOnce);
		// The payer type and the launched flag come back only through the cloud save, because the
		// copied folder holds nothing but playblazer.json.
		Assert.Equal(TypeOfPayer.Payer, InAppPurchaseScript.typeOfPayer);
		Assert.True(Global.isCityDataLoadedFromCloud[0]);
	}

	[Fact]
	public void SplashConflictShowsBothSidesAndAsksBeforeTakingTheSideBehind()
	{
		GameStart.ToMap();
		GameManager.TC = 250;
		Push();
		GameManager.TC = 400;
		Restart(StandIn.DataFolder);
		GameStart.RunUntil(() => GoogleCloudSave.instance.resetSyncPopUp.activeSelf);
		Assert.Contains("phoneCoins: 400", Screen());
		Assert.Contains("cloudCoins: 250", Screen());
		// Option 1 is the cloud side, here the one with fewer coins (250 against 400), so
		// confirming it opens the confirmation popup; option 2 keeps the phone and confirms
		// straight away.
		Click("GoogleCloudSave.OnClickSelectSyncOption 1");
		Click("GoogleCloudSave.OnClickConfirm");
		Assert.True(GoogleCloudSave.instance.cloudConfirmationPopUp.activeSelf);
		Click("GoogleCloudSave.OnClickCancel");
		Click("GoogleCloudSave.OnClickSelectSyncOption 2");
		Click("GoogleCloudSave.OnClickConfirm");
		UntilMenu();
		PlayerLoop.Run(4);
		Assert.Equal(400, Cloud("guest").coins);
	}

	[Fact]
	public void SplashConflictKeepingTheCloudAppliesItsCoinsAndGems()
	{
		GameStart.ToMap();
		GameManager.TC = 250;
		GameManager.TG = 2;
		Push();
		GameManager.TC = 400;
		GameManager.TG = 5;
		Restart(StandIn.DataFolder);
		GameStart.RunUntil(() => GoogleCloudSave.instance.resetSyncPopUp.activeSelf);
		Click("GoogleCloudSave.OnClickSelectSyncOption 1");
		Click("GoogleCloudSave.OnClickConfirm");
		// Apply after the confirmation takes the cloud values, 250 coins and 2 gems, in place of
		// the phone's 400 and 5.
		Click("GoogleCloudSave.OnClickApply");
		UntilMenu();
		Assert.Equal(250, GameManager.TC);
		Assert.Equal(2, GameManager.TG);
		Assert.DoesNotContain("cloudConfirmationPopUpText", Screen());
	}

	[Fact]
	public void MenuConflictAsksBeforeKeepingThePhoneWithFewerCoins()
	{
		GameStart.ToMap();
		GameManager.TC = 250;
		Push();
		GameManager.TC = 100;
		MenuConflict();
		// Here the phone has fewer coins than the cloud (100 against 250), so option 2, the phone,
		// asks for confirmation, and option 1 restores 250.
		Click("MenuSystem.OnClickSelectSyncOption 2");
		Click("MenuSystem.OnClickConfirm");
		Assert.True(MenuSystem.instance.cloudConfirmationPopUp.activeSelf);
		Click("MenuSystem.OnClickCancel");
		Click("MenuSystem.OnClickSelectSyncOption 1");
		Click("MenuSystem.OnClickConfirm");
		UntilMenu();
		Assert.Equal(250, GameManager.TC);
	}

	[Fact]
	public void ASecondMenuConflictInTheSessionAsksBeforeKeepingTheCloudWithFewerGems()
	{
		GameStart.ToMap();
		GameManager.TC = 250;
		Push();
		GameManager.TC = 100;
		MenuConflict();
		Click("MenuSystem.OnClickSelectSyncOption 2");
		// The first conflict keeps the phone's 100 coins; adding 3 gems afterwards gives the phone
		// more gems than the cloud, so choosing the cloud in the second conflict warns about gems.
		Click("MenuSystem.OnClickApply");
		PlayerLoop.Run(4);
		GameManager.TG += 3;
		MenuConflict();
		Click("MenuSystem.OnClickSelectSyncOption 1");
		Click("MenuSystem.OnClickConfirm");
		Assert.True(MenuSystem.instance.cloudConfirmationPopUp.activeSelf);
		Assert.Contains("more gems", Screen());
	}

	[Fact]
	public void SupportRestoreIsAppliedOnce()
	{
		GameStart.ToMap();
		// The payload has three '|'-separated parts: values, a CLEAR marker and an achievements
		// map. Expected results: gc gives 1000 coins, pc 20 gems, location 1 at level 10 gives
		// latestLevelUnlocked[1] = 11, and achievement 2 is unlocked.
		Support("CUSTOMER_SUPPORT", "{\"gc\":1000,\"pc\":20,\"xp\":50,\"playerLevel\":3,\"progressLocation\":[1],\"progressLevel\":[10]}|CLEAR|{\"Achievement\":\"2\"}");
		Support("CUSTOMER_SUPPORT_ENABLE", "{\"AutoCooker\":[13]}");
		GameStart.ToMap(StandIn.DataFolder);
		// The second launch must not apply the restore again; after the first launch the backend
		// key reads "empty".
		GameStart.ToMap(StandIn.DataFolder);
		Assert.Equal(1000, GameManager.TC);
		Assert.Equal(20, GameManager.TG);
		Assert.Equal(3, PlayerExperience.PL);
		Assert.True(Global.citiesUnlocked[1]);
		Assert.Equal(11, Global.latestLevelUnlocked[1]);
		Assert.True(Global.isAutoCookerEnabledForTapas);
		Assert.True(CustomAchievementsManager.customAchievements[2].isUnlocked);
		Assert.Equal("empty", (string)State("guest")["CUSTOMER_SUPPORT"]);
	}

	[Fact]
	public void SupportPayloadThatDoesNotDecryptChangesNothing()
	{
		GameStart.ToMap();
		Support("CUSTOMER_SUPPORT", "{\"gc\":1000,\"progressLocation\":[1],\"progressLevel\":[10]}", "another-key");
		GameStart.ToMap(StandIn.DataFolder);
		// A payload encrypted with another key leaves coins at 0, city 1 locked and its latest
		// level at 1.
		Assert.Equal(0, GameManager.TC);
		Assert.False(Global.citiesUnlocked[1]);
		Assert.Equal(1, Global.latestLevelUnlocked[1]);
	}

	[Fact]
	public void BackendErrorsShowConnectionLostAndTheSplashTimesOut()
	{
		GameStart.ToMap();
		FacebookLogIn(0);
		PBDispatcher.StandInOutage("network");
		Click("FacebookManager.ShowFBLogoutPopUp");
		Click("FacebookManager.OnClickConfirmFBLogout");
		PlayerLoop.Run(2);
		// With the network outage the logout cannot go through: the connection-lost popup shows
		// and the player stays logged in.
		Assert.True(MenuSystem.instance.connectionLostPopUp.activeSelf);
		Assert.True(FB.IsLoggedIn);
		Restart(StandIn.DataFolder);
		PBDispatcher.StandInOutage("silent");
		// With a silent outage the splash is still showing after 9 frames, and by 3 frames later
		// it has given up, reached the menu and set the timeout flag.
		PlayerLoop.Run(9);
		Assert.Equal("Splash", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		PlayerLoop.Run(3);
		Assert.NotNull(MenuSystem.instance);
		Assert.True(Global.isPBServerTimedOut);
	}

	[Fact]
	public void AmazonSessionFollowsTheAppAndRecordsEvents()
	{
		StringWriter console = new StringWriter();
		TextWriter standard = Console.Out;
		Console.SetOut(console);
		try
		{
			GameStart.ToMap();
			Commands.Run("focus off");
			// Turning focus off and then on should produce the session pause and resume lines
			// asserted below.
			Commands.Run("focus on");
		}
		finally
		{
			Console.SetOut(standard);
		}
		Assert.Contains("[Amazon] session start", console.ToString());
		Assert.Contains("[Amazon] app_launch", console.ToString());
		Assert.Contains("[Amazon] session pause", console.ToString());
		Assert.Contains("[Amazon] session resume", console.ToString());
	}
}

/*
 * Starts the program from its first scene against a backend store in StandIn.DataFolder and a game
 * server, then checks scenes, menu states, HUD texts, globals and the saved profiles.
 * GameStart.ToMap and ToMainMenu run the start; passing StandIn.DataFolder restarts on the folder
 * a previous start used, which is how persistence is tested. Profiles reads the backend's JSON
 * store directly. StartWithClock runs a separate game server whose clock settings are edited, for
 * the update and parse-failure paths.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using Playblazer;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// From the first scene to the city map, on the backend and game-server stand-ins.
public class StartTests : Engine
{
	// The Playblazer stand-in's store in the data folder: each profile with its attributes and saved state.
	private static JsonElement[] Profiles()
	{
		string store = File.ReadAllText(Path.Combine(StandIn.DataFolder, "playblazer.json"));
		// GetProperty throws if profiles is missing, which fails the test instead of returning an
		// empty array.
		return JsonDocument.Parse(store).RootElement.GetProperty("profiles").EnumerateArray().ToArray();
	}

	// Starts the program on its own game-server stand-in whose clock reply has these values, for that many seconds.
	private static void StartWithClock(float seconds, params (string key, JsonNode value)[] clock)
	{
		// Starts from the settings.json next to the test binaries and overwrites only the given
		// keys of its clock object; a null value sets that key to JSON null.
		JsonNode settings = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "GameServer", "settings.json")));
		foreach ((string key, JsonNode value) in clock)
		{
			settings["clock"][key] = value;
		}
		string file = Path.Combine(StandIn.DataFolder, "settings.json");
		File.WriteAllText(file, settings.ToJsonString());
		string url = GameStart.ClosedPort();
		// The server is stopped in finally even if the run throws, so it never outlives the test.
		GameServerStandIn.GameServer server = GameServerStandIn.GameServer.Start(url, file);
		try
		{
			GameStart.Launch(null, url);
			// Runs for a fixed time without waiting for a scene, so callers check wherever the
			// start has stopped.
			PlayerLoop.Run(seconds);
		}
		finally
		{
			server.Stop();
		}
	}

	[Fact]
	public void NewDataFolderStartsThroughSplashToTheCityMap()
	{
		GameStart.ToMap();
		// Three more seconds let the save reach the backend, which the GAME_DATA assertion below
		// reads.
		PlayerLoop.Run(3);

		string screen = Commands.Run("screen");
		Assert.Contains("menu: CitySelectionState", screen);
		Assert.Contains("text menuHudPlayerXpLevel: 1", screen);
		Assert.Contains("text coinsTexts0: 0", screen);
		Assert.Contains("text gemsTexts0: 0", screen);
		Assert.True(SessionHandler.isServerTimeFetched);
		// Server time must parse and fall within two minutes of the local clock.
		Assert.InRange((Convert.ToDateTime(Global.ServerTime) - DateTime.Now).TotalMinutes, -2, 2);
		JsonElement profile = Assert.Single(Profiles());
		Assert.Equal("guest", profile.GetProperty("mode").GetString());
		Assert.Equal(PBManager.GetDeviceUniqueID(), profile.GetProperty("attributes").GetProperty("deviceID").GetString());
		Assert.True(profile.GetProperty("state").TryGetProperty("GAME_DATA", out _), "the push loop saved the game");
	}

	[Fact]
	public void SameDataFolderLogsInAgainAndKeepsTheProgress()
	{
		GameStart.ToMap();
		// Claiming the daily reward gives a coin total to compare after the restart; entering a
		// city and running three seconds lets it be saved.
		Commands.Run("click DailyRewardSystem.ClaimAmount");
		int coins = GameManager.TC;
		Assert.True(coins > 0);
		Commands.Run("click CitySelectionState.OnSelectCity 0");
		Commands.Run("click CitySelectionState.OnClickStatPlayButton");
		PlayerLoop.Run(3);

		GameStart.ToMap(StandIn.DataFolder);

		// The restart must log into the same profile rather than create a second one.
		Assert.Single(Profiles());
		Assert.True(PBManager.doesDataExistOnPB);
		Assert.Contains(PBManager.appStateSavedInCloud.entries, e => e.key == "GAME_DATA");
		Assert.Contains("text coinsTexts0: " + coins, Commands.Run("screen"));
	}

	[Fact]
	public void ServerDownOpensTheMapOfflineOnTheBundledDefaults()
	{
		GameStart.ToMap(serverUp: false);

		// With the server down the map still opens offline, with no server time, five party bus
		// configs and no connection-lost popup.
		Assert.False(MenuSystem.isOnlinePlayer);
		Assert.Equal(string.Empty, Global.ServerTime);
		Assert.Equal(5, SessionHandler.instance.serverDataConfigHandler.partyBusConfig.Length);
		Assert.False(MenuSystem.instance.connectionLostPopUp.activeSelf);
		Assert.Equal(StateID.CitySelectionState, MenuSystem.instance.CurrentStateID);
	}

	[Fact]
	public void ScreensChangeGoBackAndLoadTheirScenes()
	{
		GameStart.ToMap();
		CitySelectionState map = CitySelectionState.instance;
		LevelSelection levels = MenuSystem.instance.GetComponent<LevelSelection>();
		Commands.Run("click CitySelectionState.OnSelectCity 0");
		Commands.Run("click CitySelectionState.OnClickStatPlayButton");
		Assert.Equal(StateID.LevelSelectionState, MenuSystem.instance.CurrentStateID);
		Assert.False(map.enabled);
		Assert.True(levels.enabled && levels.menuHUD.activeSelf);

		// While colliderObjectForIAM holds an object, back does nothing; it works again once that
		// object is destroyed and a frame has run.
		SwrveManager.GetInstance().colliderObjectForIAM = new GameObject("InAppMessage");
		Commands.Run("click MenuSystem.onBackClicked");
		Assert.Equal(StateID.LevelSelectionState, MenuSystem.instance.CurrentStateID);
		UnityEngine.Object.Destroy(SwrveManager.GetInstance().colliderObjectForIAM);
		PlayerLoop.Frame();
		Commands.Run("click MenuSystem.onBackClicked");
		Assert.Equal(StateID.CitySelectionState, MenuSystem.instance.CurrentStateID);
		Assert.True(map.enabled && !levels.enabled);

		// StartStateTransition stays in MainMenu and moves to level selection; SelectLevel 1 then
		// loads City1 in InGameState.
		Commands.Run("click MenuSystem.StartStateTransition");
		PlayerLoop.Run(2);
		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
		Assert.Equal(StateID.LevelSelectionState, MenuSystem.instance.CurrentStateID);
		Commands.Run("click LevelSelection.SelectLevel 1");
		PlayerLoop.Run(3);
		Assert.Equal("City1", SceneManager.GetActiveScene().name);
		Assert.Equal(StateID.InGameState, MenuSystem.instance.CurrentStateID);
	}

	[Fact]
	public void PauseFocusAndQuitReachTheScene()
	{
		GameStart.ToMap();
		AudioSource music = SoundManager.instance.bgMusicSource;
		Assert.True(music.isPlaying);
		Commands.Run("pause");
		PlayerLoop.Run(1);
		Assert.False(music.isPlaying);
		Commands.Run("resume");
		Assert.True(music.isPlaying);

		// ServerTime is cleared so that only a fetch after focus returns can fill it again.
		Global.ServerTime = string.Empty;
		Commands.Run("focus off");
		Commands.Run("focus on");
		PlayerLoop.Run(2);
		Assert.NotEqual(string.Empty, Global.ServerTime);

		PlayerLoop.Run(10);
		// Quitting after more than ten seconds records the session; the next start carries it into
		// LifeTimeSessionTime and resets CurrentSessionTime to 0.
		Commands.Run("quit");
		Assert.True(Application.hasQuit);
		float session = Global.CurrentSessionTime;
		Assert.True(session > 10f);
		GameStart.ToMainMenu(StandIn.DataFolder);
		Assert.Equal(session, Global.LifeTimeSessionTime);
		Assert.Equal(0f, Global.CurrentSessionTime);
	}

	[Fact]
	public void AnUpdateOnTheServerHoldsTheSplashOnTheUpdatePopUp()
	{
		// With an update flagged at build code 2, the start stays on Splash with the update popup
		// and never logs in, so PBManager.User stays null.
		StartWithClock(5, ("android_isGameUpdateAvailable", true), ("currentBuildVersionCode_android", 2));

		Assert.Equal("Splash", SceneManager.GetActiveScene().name);
		Assert.True(ServerDataHandler.instance.updatePopUp.activeSelf);
		Assert.Null(PBManager.User);
	}

	[Fact]
	public void ADayFirstPhoneKeepsTheServerClock()
	{
		CultureInfo phone = CultureInfo.CurrentCulture;
		// en-GB writes dates day first; the server time must still be read within two minutes of
		// now, with no errors logged.
		CultureInfo.CurrentCulture = new CultureInfo("en-GB");
		try
		{
			GameStart.ToMap();
			PlayerLoop.Run(3);
			Assert.InRange((SessionHandler.instance.currentTimeFromServer - DateTime.Now).TotalMinutes, -2, 2);
			Assert.Empty(PlayerLoop.Errors);
		}
		finally
		{
			CultureInfo.CurrentCulture = phone;
		}
	}

	[Fact]
	public void AClockReplyThatDoesNotParseFallsBackToTheBundledDefaults()
	{
		// Nulling android_iapOperationTimeOut makes the clock reply fail to parse; the start still
		// reaches MainMenu online, but with empty server time and the five bundled configs.
		StartWithClock(5, ("android_iapOperationTimeOut", null));

		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
		Assert.True(MenuSystem.isOnlinePlayer);
		Assert.Equal(string.Empty, Global.ServerTime);
		Assert.Equal(5, SessionHandler.instance.serverDataConfigHandler.partyBusConfig.Length);
	}
}

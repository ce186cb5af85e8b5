using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Shared helper of the tests: starts the game as the program does, from the first scene to the city map, on the game-server stand-in.
public static class GameStart
{
	private static GameServerStandIn.GameServer server;
	private static string serverUrl;
	private static readonly Dictionary<FieldInfo, object> firstValues = new Dictionary<FieldInfo, object>();

	// The game-server stand-in on a free loopback port (started once for all tests); GAME_SERVER_URL points the code's hosts at it.
	public static string StartServer()
	{
		if (server == null)
		{
			serverUrl = ClosedPort();
			server = GameServerStandIn.GameServer.Start(serverUrl);
		}
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", serverUrl);
		return serverUrl;
	}

	public static void StopServer()
	{
		if (server != null)
		{
			server.Stop();
			server = null;
		}
	}

	// A loopback address where nothing listens: every request to it fails at once.
	public static string ClosedPort()
	{
		return "http://127.0.0.1:" + FreePort();
	}

	// A new run of the program: a fresh engine and the game's static fields back to their first values; dataDir (when given) is kept.
	// A type with static readonly fields keeps its type initializer's objects and gets its other fields from the first run.
	public static void NewRun(string dataDir = null)
	{
		PlayerLoop.Reset();
		foreach (Type type in typeof(MenuSystem).Assembly.GetTypes())
		{
			if (type.IsGenericTypeDefinition)
			{
				continue;
			}
			FieldInfo[] fields = type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
			bool keep = Array.Exists(fields, f => f.IsInitOnly);
			foreach (FieldInfo field in fields)
			{
				if (field.IsLiteral || field.IsInitOnly)
				{
					continue;
				}
				if (keep && !firstValues.ContainsKey(field))
				{
					firstValues[field] = field.GetValue(null);
				}
				field.SetValue(null, keep ? firstValues[field] : field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
			}
			if (!keep && type.TypeInitializer != null)
			{
				// ConstructorInfo.Invoke does not run a type initializer twice; a call from IL does.
				DynamicMethod rerun = new DynamicMethod("Rerun", null, Type.EmptyTypes, type.Module, true);
				ILGenerator il = rerun.GetILGenerator();
				il.Emit(OpCodes.Call, type.TypeInitializer);
				il.Emit(OpCodes.Ret);
				rerun.Invoke(null, null);
			}
		}
		// The backend's, Facebook's and AWS's SDKs live in the process too: their stand-ins start a new run empty.
		foreach (Type type in typeof(Playblazer.PBUser).Assembly.GetTypes())
		{
			if (type.Namespace == null || !(type.Namespace.StartsWith("Playblazer") || type.Namespace.StartsWith("Facebook") || type.Namespace.StartsWith("Amazon")) || type.IsGenericTypeDefinition)
			{
				continue;
			}
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (field.IsInitOnly)
				{
					(field.GetValue(null) as System.Collections.IList)?.Clear();
					(field.GetValue(null) as System.Collections.IDictionary)?.Clear();
				}
				else if (!field.IsLiteral)
				{
					field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
				}
			}
		}
		if (dataDir != null)
		{
			StandIn.DataFolder = dataDir;
		}
		ClearSdkEvents();
		Scenes.RegisterAll();
	}

	// The SDK stand-ins' static events drop the handlers of the last run's (now destroyed) components, as a new process would.
	private static void ClearSdkEvents()
	{
		foreach (Type type in typeof(IronSourceEvents).Assembly.GetTypes())
		{
			foreach (EventInfo sdkEvent in type.GetEvents(BindingFlags.Static | BindingFlags.Public))
			{
				type.GetField(sdkEvent.Name, BindingFlags.Static | BindingFlags.NonPublic)?.SetValue(null, null);
			}
		}
	}

	// Starts the program on the data folder (the test's own when null) with the server up or down, accepts the agreement when
	// it is asked, waits for Splash to hand over to MainMenu and taps Play: returns on the city map.
	public static void ToMap(string dataDir = null, bool serverUp = true)
	{
		ToMainMenu(dataDir, serverUp);
		string played = Commands.Run("click MainMenuState.OnClickPlay");
		if (played.StartsWith("error") || MenuSystem.instance.CurrentStateID != StateID.CitySelectionState)
		{
			throw new InvalidOperationException(played + "\n" + Commands.Run("screen"));
		}
	}

	// As ToMap, then taps the city (a locked one's level screen opens through changeState), taps Play and the level,
	// and returns when the scene "City" + (cityID + 1) has loaded.
	public static void ToLevel(int cityID, int level, bool serverUp = true)
	{
		ToMap(null, serverUp);
		Commands.Run("click CitySelectionState.OnSelectCity " + cityID);
		if (MenuSystem.instance.CurrentStateID != StateID.LevelSelectionState)
		{
			Commands.Run("click MenuSystem.changeState LevelSelectionState false");
		}
		Commands.Run("click CitySelectionState.SetIsPlayButtonClicked true");
		Commands.Run("click LevelSelection.SelectLevel " + level);
		RunUntil(() => SceneManager.GetActiveScene().name == "City" + (cityID + 1));
	}

	// As ToMap, up to the MainMenu scene's first screen.
	public static void ToMainMenu(string dataDir = null, bool serverUp = true)
	{
		Launch(dataDir, serverUp ? StartServer() : ClosedPort());
		RunUntil(() => MenuSystem.instance != null && MenuSystem.instance.CurrentStateID != StateID.NullStateID);
	}

	// A new run on the data folder with the code's hosts at serverUrl: loads the first scene and accepts the agreement when it
	// is asked; returns once Splash has loaded.
	public static void Launch(string dataDir, string serverUrl)
	{
		NewRun(dataDir);
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", serverUrl);
		SceneManager.LoadScene(Scenes.First);
		PlayerLoop.Frame();
		RunUntil(() => SceneManager.GetActiveScene().name != "AgreementScene" || UnityEngine.Object.FindObjectOfType<AgreementChecker>().agreementPopUp.activeSelf);
		if (SceneManager.GetActiveScene().name == "AgreementScene")
		{
			Commands.Run("click AgreementChecker.OnClickAccept");
		}
	}

	// Runs the typed commands; each must be taken (no "error ..." or "no ..." answer). Returns the last answer.
	public static string Run(params string[] commands)
	{
		string result = null;
		foreach (string command in commands)
		{
			result = Commands.Run(command);
			Assert.False(result.StartsWith("error") || result.StartsWith("no "), command + ": " + result);
		}
		return result;
	}

	// Runs frames until the condition holds (at most a minute of game time).
	public static void RunUntil(Func<bool> condition)
	{
		for (int frame = 0; !condition(); frame++)
		{
			if (frame > 60 * 30)
			{
				throw new TimeoutException("still waiting after a minute:\n" + Commands.Run("screen") + "\n" + string.Join("\n", PlayerLoop.Errors));
			}
			PlayerLoop.Frame();
		}
	}

	private static int FreePort()
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}
}

using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using UnityEngine.SceneManagement;

// Shared helper of the tests: starts the game as the program does, from the first scene to the city map, on the game-server stand-in.
public static class GameStart
{
	private static GameServerStandIn.GameServer server;
	private static string serverUrl;
	private static readonly Dictionary<FieldInfo, object> firstValues = new Dictionary<FieldInfo, object>();

	// The game-server stand-in on a free loopback port (started once); GAME_SERVER_URL points the code's hosts at it.
	public static string StartServer()
	{
		if (server == null)
		{
			serverUrl = "http://127.0.0.1:" + FreePort();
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

	// Points the code's hosts at a loopback port where nothing listens: every server request fails at once.
	public static void ServerDown()
	{
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:" + FreePort());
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
		if (dataDir != null)
		{
			StandIn.DataFolder = dataDir;
		}
		Scenes.RegisterAll();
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

	// As ToMap, up to the MainMenu scene's first screen.
	public static void ToMainMenu(string dataDir = null, bool serverUp = true)
	{
		NewRun(dataDir);
		if (serverUp)
		{
			StartServer();
		}
		else
		{
			ServerDown();
		}
		SceneManager.LoadScene(Scenes.First);
		PlayerLoop.Frame();
		RunUntil(() => SceneManager.GetActiveScene().name != "AgreementScene" || UnityEngine.Object.FindObjectOfType<AgreementChecker>().agreementPopUp.activeSelf);
		if (SceneManager.GetActiveScene().name == "AgreementScene")
		{
			Commands.Run("click AgreementChecker.OnClickAccept");
		}
		RunUntil(() => MenuSystem.instance != null && MenuSystem.instance.CurrentStateID != StateID.NullStateID);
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

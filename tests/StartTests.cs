using System;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class StartTests : Engine
{
	private readonly ITestOutputHelper output;

	public StartTests(ITestOutputHelper output)
	{
		this.output = output;
	}

	[Fact]
	public void ScratchMap()
	{
		GameStart.ToMap();
		output.WriteLine(Commands.Run("screen"));
		foreach (Exception e in PlayerLoop.Errors) output.WriteLine("EXC: " + e);
		GameManager.TC += 250;
		Debug.unityLogger.logEnabled = true;
		output.WriteLine("keys " + string.Join(",", Global.listOfKeysToBePushedtoCloud) + " fetched " + Global.isDataFetchedFromCloud + " pushed " + Global.IsAllDataPushedToPB + " saveCalled " + Playblazer.PBManager.saveDataCalled + " checked " + AgreementChecker.isInternetConnectionChecked + " fbrun " + FacebookManager.isDataFetchCoroutineFacebookRunning + " gcs " + (GoogleCloudSave.instance != null) + " pberr " + Playblazer.PBManager.isPBError + " co " + typeof(GoogleCloudSave).GetField("coroutine", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(GoogleCloudSave.instance) + " gcsActive " + GoogleCloudSave.instance.isActiveAndEnabled);
		PlayerLoop.Run(5);
		output.WriteLine("keys " + string.Join(",", Global.listOfKeysToBePushedtoCloud) + " fetched " + Global.isDataFetchedFromCloud + " pushed " + Global.IsAllDataPushedToPB + " saveCalled " + Playblazer.PBManager.saveDataCalled);
		foreach (Exception e in PlayerLoop.Errors) output.WriteLine("EXC: " + e);
		output.WriteLine(System.IO.File.ReadAllText(System.IO.Path.Combine(StandIn.DataFolder, "playblazer.json")));
		Debug.unityLogger.logEnabled = true;
		GameStart.ToMainMenu(StandIn.DataFolder);
		try { typeof(MainMenuState).GetMethod("OnClickPlay").Invoke(MainMenuState.instance, null); } catch (Exception e) { output.WriteLine("RAW " + e.InnerException); }
		output.WriteLine(Commands.Run("screen"));
		foreach (Exception e in PlayerLoop.Errors) output.WriteLine("EXC: " + e);
	}

	[Fact]
	public void Scratch()
	{
		GameServerStandIn.GameServer server = GameServerStandIn.GameServer.Start("http://127.0.0.1:8801");
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:8801");
		try
		{
			foreach (string line in System.IO.File.ReadAllLines("/tmp/start/cmds.txt"))
			{
				if (line == "log")
				{
					Debug.unityLogger.logEnabled = true;
				}
				else if (line.StartsWith("raw "))
				{
					string[] w = line.Split(' ');
					int dot = w[1].LastIndexOf('.');
					Type t = typeof(MenuSystem).Assembly.GetType(w[1].Substring(0, dot));
					object c = UnityEngine.Object.FindObjectOfType(t);
					try
					{
						System.Reflection.MethodInfo m = t.GetMethod(w[1].Substring(dot + 1));
						object[] a = new object[m.GetParameters().Length];
						for (int i = 0; i < a.Length; i++) a[i] = Convert.ChangeType(w[2 + i], m.GetParameters()[i].ParameterType);
						m.Invoke(c, a);
						PlayerLoop.Frame();
					}
					catch (Exception e)
					{
						output.WriteLine("RAW EXC: " + (e.InnerException ?? e));
					}
				}
				else if (line.StartsWith("load "))
				{
					Load(line.Substring(5));
					output.WriteLine("loaded");
				}
				else
				{
					output.WriteLine("> " + line + "\n" + Commands.Run(line));
				}
				foreach (Exception e in PlayerLoop.Errors)
				{
					output.WriteLine("EXC: " + e);
				}
				PlayerLoop.Errors.Clear();
			}
		}
		finally
		{
			server.Stop();
		}
	}
}

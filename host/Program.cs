using System;
using UnityEngine;
using UnityEngine.SceneManagement;

// Loads the first scene, then reads commands from standard input, one a line; end of input quits.
public static class Program
{
	public static int Main(string[] args)
	{
		GameServerStandIn.GameServer gameServer = null;
		if (StandIn.GameServer != null && new Uri(StandIn.GameServer).IsLoopback)
		{
			gameServer = GameServerStandIn.GameServer.Start(StandIn.GameServer);
		}
		Scenes.RegisterAll();
		SceneManager.LoadScene(args.Length > 0 ? args[0] : Scenes.First);
		PlayerLoop.Frame();
		string line;
		while (!Application.hasQuit && (line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length > 0)
			{
				Console.WriteLine(Commands.Run(line));
			}
		}
		if (!Application.hasQuit)
		{
			Console.WriteLine(Commands.Run("quit"));
		}
		if (gameServer != null)
		{
			gameServer.Stop();
		}
		return 0;
	}
}

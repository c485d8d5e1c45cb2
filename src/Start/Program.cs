// The start: reads the options, registers the scenes and the Resources paths, and runs the player.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	// The game server's URL and the Photon server's address: options, else the environment, else this machine.
	public static string GameServerUrl = "http://127.0.0.1:5080/";
	public static string PhotonServer = "127.0.0.1:5055";

	public static void Main(string[] args)
	{
		string scene = "MainMenu", prefs = "playerprefs.txt", script = null;
		GameServerUrl = Environment.GetEnvironmentVariable("GAME_SERVER_URL") ?? GameServerUrl;
		PhotonServer = Environment.GetEnvironmentVariable("PHOTON_SERVER") ?? PhotonServer;
		int? seed = null;
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			switch (args[i])
			{
				case "--scene": scene = args[i + 1]; break;
				case "--prefs": prefs = args[i + 1]; break;
				case "--script": script = args[i + 1]; break;
				case "--seed": seed = int.Parse(args[i + 1]); break;
				case "--game-server": GameServerUrl = args[i + 1]; break;
				case "--photon-server": PhotonServer = args[i + 1]; break;
				default: Console.Error.WriteLine("unknown option " + args[i]); return;
			}
		}
		Run(scene, prefs, script == null ? Console.In : new StreamReader(script), seed);
	}

	// Also the tests' way in: one run of the player over a script.
	public static void Run(string scene, string prefsFile, TextReader script, int? seed = null)
	{
		PlayerPrefs.Open(prefsFile);
		FirstStart();
		PhotonNetwork.ServerAddress = PhotonServer;
		if (seed.HasValue) UnityEngine.Random.InitState(seed.Value);
		Scenes.Register();
		Player.Run(scene, script);
	}

	// The first start saves the starting values that the game reads: full volumes, the free hero (FatMale) in the
	// first slot and the second slot empty.
	static void FirstStart()
	{
		if (PlayerPrefs.HasKey(Keys.GameFirstStart))
			return;
		UserData.SetInt(Keys.FXVolume, 100);
		UserData.SetInt(Keys.MusicVolume, 100);
		UserData.SetInt(Keys.HeroInUseOne, 0);
		UserData.SetInt(Keys.HeroInUseTwo, -1);
		UserData.SetInt(Keys.GameFirstStart, 1);
	}
}

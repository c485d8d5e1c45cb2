using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs a scene through the player with a script, as a player would, and returns what it printed.
public static class Play
{
	// Given prefs are a returning player's (the first start is behind them); none, a first start.
	public static string Run(string scene, string script, params string[] prefs)
	{
		string file = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");
		File.WriteAllLines(file, prefs.Concat(prefs.Length > 0 ? new[] { "GameFirstStart=1" } : new string[0]).Select(p => p.Replace('=', '\t')));
		var output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try { Program.Run(scene, file, new StringReader(script), 1); }
		finally { Console.SetOut(console); }
		LastPrefs = File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]);
		File.Delete(file);
		return output.ToString();
	}

	public static System.Collections.Generic.Dictionary<string, string> LastPrefs;

	// Prefs that mark the encyclopedia pop-ups (first cannon, each new enemy) as seen, so they do not pause a level.
	public static readonly string[] TipsSeen = Enum.GetNames(typeof(UnitValues.UnitType)).Select(t => "NewEnemysTip" + t + "=1")
		.Concat(new[] { "WikiHintCannon=1" }).ToArray();

	// Points PlayerPrefs at a fresh file, for the rules read through UserData.
	public static void FreshPrefs(params string[] prefs)
	{
		string file = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");
		File.WriteAllLines(file, prefs.Select(p => p.Replace('=', '\t')));
		PlayerPrefs.Open(file);
		File.Delete(file);
	}
}

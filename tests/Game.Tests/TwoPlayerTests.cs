using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Two players (job 26): this test's game and a second game run as a child process, meeting in a private room on the
// room server started in-process. In a room both games run their frames in real time.
public class TwoPlayerTests : IDisposable
{
	static readonly string[] Prefs = Play.TipsSeen;
	const string Cannon = "tap \"Tower Place 1\"\nwait 0.3\nclick \"ButtonPrefab(Clone)[2]\"\n"
		+ "click \"ButtonPrefab(Clone)[2]\"\n";
	// Online, the private room "duel", then Ready once the level of the room's map is there.
	static string Join(string name, float wait)
	{
		return "wait 1\nclick \"Button - Online\"\nwait 1\nclick \"Button - PlayPrivate\"\ntype \"InputField - RoomName\" " + name
			+ "\nclick \"Button - JoinOrCreate\"\nwait " + wait + "\nclick \"Button - Ready\"\n";
	}

	readonly RoomServer _Server = RoomServer.Start(0);
	readonly string _OldServer = Program.PhotonServer;
	readonly string _PrefsA = Path.GetTempFileName(), _PrefsB = Path.GetTempFileName(), _ScriptB = Path.GetTempFileName();
	Process _B;

	public TwoPlayerTests() { Program.PhotonServer = "127.0.0.1:" + _Server.Port; }

	public void Dispose()
	{
		if (_B != null && !_B.HasExited) _B.Kill();
		MultiplayerHandler.SetIsMultiplayer = MultiplayerHandler.SetIsBot = false;
		if (PhotonNetwork.connected) PhotonNetwork.Disconnect();
		PhotonOnlinePanel.WebGLIsConnected = false;
		Time.timeScale = 1;
		_Server.Dispose();
		Program.PhotonServer = _OldServer;
		foreach (string file in new[] { _PrefsA, _PrefsB, _ScriptB }) File.Delete(file);
	}

	class Hooked : StringReader
	{
		readonly Action _Hook;
		public Hooked(string script, Action hook) : base(script) { _Hook = hook; }
		public override string ReadLine() { string line = base.ReadLine(); if (line == "# hook") _Hook(); return line; }
	}

	[Fact]
	public void Job26_TwoGamesMeetInAPrivateRoomSyncTheirHalvesAndTheLoserEndsTheMatch()
	{
		foreach (string file in new[] { _PrefsA, _PrefsB }) File.WriteAllLines(file, Prefs.Select(p => p.Replace('=', '\t')));
		// B: joins "Duel" (the same room: names are lower-cased), ready, a cannon after the countdown, then reads the end.
		File.WriteAllText(_ScriptB, Join("Duel", 2) + "wait 17\n" + Cannon + "wait 30\nscreen\nquit\n");
		var startInfo = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, UseShellExecute = false };
		foreach (string arg in new[] { Path.Combine(AppContext.BaseDirectory, "Game.dll"), "--prefs", _PrefsB, "--script", _ScriptB,
			"--photon-server", Program.PhotonServer })
			startInfo.ArgumentList.Add(arg);
		var outputB = new System.Text.StringBuilder();
		Process b = _B = Process.Start(startInfo);
		b.OutputDataReceived += (sender, e) => { lock (outputB) outputB.AppendLine(e.Data); };
		b.BeginOutputReadLine();

		bool received = false, acknowledged = false, units = false;
		TowerBase[] clones = null;
		// A gives B's process 12 s in the room to start and join before it is ready; B builds once the match is on.
		// A: waits in the room for B, ready, a cannon and a monster sent with coins given, then its lives run out.
		string script = Join("duel", 12) + "wait 7\n" + Cannon + "wait 4\n# hook\nclick \"Button - MedEnemyOne\"\nwait 0.1\n# hook\n"
			+ "wait 3\n# hook\nwait 1\nscreen\nquit\n";
		int step = 0;
		Action hook = () =>
		{
			if (step == 0) MultiplayerSendEnemys.instance.Set("_MultiCoin", 10);
			if (step == 1) received = MultiplayerSendEnemys.instance.GetMonsterDatasToSend() != "";
			if (step == 2)
			{
				acknowledged = MultiplayerSendEnemys.instance.GetMonsterDatasToSend() == "";
				clones = UnityEngine.Object.FindObjectsOfType<TowerBase>().Where(t => t.BelongToEnemy && t.TowerType == TowerValues.TowerType.Cannon).ToArray();
				units = SyncUnits.instance.EnemyUnits.Count > 0;
				GameHandler.instance.Lives = 0;
			}
			step++;
		};
		var output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try { Program.Run("MainMenu", _PrefsA, new Hooked(script, hook), 1); }
		finally { Console.SetOut(console); }
		Assert.True(b.WaitForExit(40000));
		b.WaitForExit();
		string a = output.ToString(), last = outputB.ToString().Split("[screen]").Last();

		// Both met, both ready: the countdown ran and the match started on both sides.
		Assert.Equal(3, step);
		Assert.True(received);
		// B spawned the monster on its half and said so: A's list of monsters to send is empty again.
		Assert.True(acknowledged);
		// B's cannon and B's units show on A's other half.
		Assert.NotEmpty(clones);
		Assert.True(units);
		// A's lives ran out: A lost; B read the loss and won, not "Opponent disconnected".
		Assert.Contains("Text - Lost: Defeat", a.Split("[screen]").Last());
		Assert.Contains("Text - GameOverTitle: Game Won", last);
		Assert.Contains("Text - GameOverHint: You won in - 00:", last);
	}
}

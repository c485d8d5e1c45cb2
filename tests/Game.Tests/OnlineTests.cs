using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Online matches against the bot (jobs 25, 27), played through the player from the main menu's online panel, with the
// room server (stubs/Servers) started in-process and nobody else on it.
public class OnlineTests : IDisposable
{
	static readonly string[] Prefs = Play.TipsSeen;
	// Online, a random match, the 10-s wait with no opponent, then the bot match's level; Ready.
	const string ToBotMatch = "wait 1\nclick \"Button - Online\"\nwait 1\nclick \"Button - PlayRandom\"\nwait 1\nscreen\nwait 11\nscreen\n"
		+ "click \"Button - Ready\"\n";

	readonly RoomServer _Server = RoomServer.Start(0);
	readonly string _OldServer = Program.PhotonServer;

	public OnlineTests() { Program.PhotonServer = "127.0.0.1:" + _Server.Port; }

	// What the match leaves behind: the panel's flags, the connection, a stopped clock.
	public void Dispose()
	{
		MultiplayerHandler.SetIsMultiplayer = MultiplayerHandler.SetIsBot = false;
		if (PhotonNetwork.connected) PhotonNetwork.Disconnect();
		PhotonOnlinePanel.WebGLIsConnected = false;
		Time.timeScale = 1;
		_Server.Dispose();
		Program.PhotonServer = _OldServer;
	}

	// A script line "# hook" runs the next hook as the player reads it, between frames.
	class Hooked : StringReader
	{
		readonly Action[] _Hooks;
		int _Next;
		public Hooked(string script, Action[] hooks) : base(script) { _Hooks = hooks; }
		public override string ReadLine()
		{
			string line = base.ReadLine();
			if (line == "# hook") _Hooks[_Next++]();
			return line;
		}
	}

	static string[] BotMatch(string script, params Action[] hooks)
	{
		string prefs = Path.GetTempFileName();
		File.WriteAllLines(prefs, Prefs.Select(p => p.Replace('=', '\t')));
		var output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try { Program.Run("MainMenu", prefs, new Hooked(ToBotMatch + script + "quit\n", hooks), 1); }
		finally { Console.SetOut(console); File.Delete(prefs); }
		return output.ToString().Split("[screen]").Skip(1).ToArray();
	}

	// A cannon on the spot (the tower menu's third button, tapped to select and to confirm).
	static string Build(int spot)
	{
		string click = "click \"ButtonPrefab(Clone)[2]\"\n";
		return "tap \"Tower Place " + spot + "\"\nwait 0.3\n" + click + click + "wait 1.5\n";
	}

	static UnitEnemy[] Sent(bool toBot)
	{
		return UnityEngine.Object.FindObjectsOfType<UnitEnemy>().Where(e => e.BelongToBot == toBot && e.MultiplayerEnemyCreate && e.IsAlive()).ToArray();
	}

	[Fact]
	public void Job25_WithNobodyOnlineABotMatchStartsTheBotBuildsAndSendsAndLosingEndsIt()
	{
		UnitEnemy[] sent = null;
		string[] screens = BotMatch("wait 13\nscreen\n# hook\nwait 2.5\n# hook\nwait 80\nscreen\n",
			() => MultiplayerSendEnemys.instance.MultiCoinBot = 40, () => sent = Sent(false));
		Assert.Contains("Text - Status: status - connected", screens[0]);
		Assert.Contains("Text - Loading: Searching for game", screens[0]);
		// No opponent came in 10 s: the level of the room's map, against the bot.
		Assert.StartsWith(" GameLevel", screens[1]);
		Assert.Contains("Text - Ready: Ready", screens[1]);
		Assert.True(MultiplayerHandler.instance.IsBot());
		// Both ready (the bot within 7 s), five seconds' countdown, then the match with the bot's lives shown.
		Assert.Contains("Text - OpponentLives: 20", screens[2]);
		Assert.DoesNotContain("Text - Ready", screens[2]);
		// The bot built and upgraded on its half, has its two heroes, and sent a wave once it had the coins.
		TowerBase[] bot = UnityEngine.Object.FindObjectsOfType<TowerBase>().Where(t => t.BelongToBot).ToArray();
		Assert.Contains(bot, t => t.TowerType != TowerValues.TowerType.Flag);
		Assert.Contains(bot, t => t.TowerUpgradeLevel > 0);
		Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<UnitHero>().Count(h => h.BelongToBot));
		Assert.NotEmpty(sent);
		// With no towers of the player's, its lives ran out: the match is lost.
		Assert.Contains("Text - Lives: 0", screens[3]);
		Assert.Contains("Text - Lost: Defeat", screens[3]);
	}

	[Fact]
	public void Job25_TheBotsLastLifeRunningOutWinsTheMatch()
	{
		// The bot down to its last life and its defence gone (towers and heroes put away): its next leak ends it.
		string[] screens = BotMatch(Build(1) + Build(2) + "wait 10\n# hook\nwait 40\nscreen\n", () =>
		{
			MultiplayerBot.instance.Lives = 1;
			foreach (TowerBase tower in UnityEngine.Object.FindObjectsOfType<TowerBase>().Where(t => t.BelongToBot)) tower.gameObject.SetActive(false);
			foreach (UnitHero hero in UnityEngine.Object.FindObjectsOfType<UnitHero>().Where(h => h.BelongToBot)) hero.gameObject.SetActive(false);
		});
		Assert.Contains("Text - GameOverTitle: Game Won", screens[2]);
		Assert.Contains("Text - GameOverHint: You won in - 00:", screens[2]);
		Assert.Contains("Text - OpponentLives: 0", screens[2]);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void Job25_26_CancellingTheWaitForAnOpponentStaysInTheMenu()
	{
		// A private room left by its cancel, then a random wait cancelled (its button is never shown: the panel's handler).
		string[] screens = Play.Run("MainMenu", "wait 1\nclick \"Button - Online\"\nwait 1\nclick \"Button - PlayPrivate\"\n"
			+ "type \"InputField - RoomName\" duel\nclick \"Button - JoinOrCreate\"\nwait 2\nclick \"Button - PrivateCancel\"\nwait 1\nscreen\n"
			+ "click \"Button - PlayRandom\"\nwait 2\npress PhotonOnlinePanel.CancleWaitingButton\nwait 1\nscreen\nquit\n", Prefs).Split("[screen]");
		Assert.DoesNotContain("Exception", screens[0]);
		Assert.DoesNotContain("Text - Error", screens[1]);
		// No bot match: still the menu, the search gone.
		Assert.StartsWith(" MainMenu", screens[2]);
		Assert.DoesNotContain("Text - Loading", screens[2]);
		Assert.False(MultiplayerHandler.SetIsBot);
	}

	// Three of each tower type on the bot's half, its soldier spot full, free spots left: every type keeps level.
	[Fact]
	public void Job25_TheBotKeepsBuildingWithThreeTowersOfEachType()
	{
		var bot = new GameObject("Bot", typeof(MultiplayerBot)).GetComponent<MultiplayerBot>();
		var towers = (System.Collections.Generic.List<BotTower>)SceneKit.Get(bot, "Towers");
		foreach (TowerValues.TowerType type in new[] { TowerValues.TowerType.Cannon, TowerValues.TowerType.Railgun, TowerValues.TowerType.Tesla })
			for (int i = 0; i < 3; i++) towers.Add(new BotTower { Type = type });
		towers.Add(new BotTower { Type = TowerValues.TowerType.Soliders, Soliders = true });
		towers.Add(new BotTower());
		bot.Set("_SolidersTowers", 1);
		Assert.True(bot.CanBuildByRate(TowerValues.TowerType.Cannon));
		Assert.True(bot.CanBuildByRate(TowerValues.TowerType.Tesla));
		Assert.False(bot.CanBuildByRate(TowerValues.TowerType.Soliders));
	}

	[Fact]
	public void Job26_TheRoomServerGoingAwayShowsTheDisconnectPanelAndItsMenuLeaves()
	{
		string[] screens = BotMatch("wait 8\n# hook\nwait 2\nscreen\nclick \"Button - Menu\"\nwait 1\nscreen\n", () => _Server.Dispose());
		Assert.Contains("Text - MultiplayerGameOver: Disconnected: Game Over", screens[2]);
		Assert.StartsWith(" MainMenu", screens[3]);
	}

	[Fact]
	public void Job27_SendingAMonsterSpendsCoinsAndItWalksTheBotsHalf()
	{
		UnitEnemy monster = null;
		Vector3 from = Vector3.zero;
		string[] screens = BotMatch(Build(1) + Build(2) + "wait 22\nscreen\nclick \"Button - MedEnemyOne\"\nwait 0.5\nscreen\n# hook\nwait 2\n# hook\n",
			() => { monster = Sent(true).Single(); from = monster.transform.position; },
			() => Assert.True(Vector3.Distance(from, monster.transform.position) > 1));
		int coins = int.Parse(screens[2].Split("Text - MultiCoins: ")[1].Split('\n')[0]);
		Assert.True(coins >= 2);
		Assert.Contains("Text - MultiCoins: " + (coins - 2), screens[3]);
		Assert.Equal(UnitValues.UnitType.MedEnemyOne, monster.UnitType);
		Assert.True(monster.GetComponent<EnemyMovement>().PathIndex >= PathsHandler.instance.Edges.Count / 2);
	}
}

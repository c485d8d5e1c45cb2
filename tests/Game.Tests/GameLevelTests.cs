using System.Linq;
using UnityEngine;
using Xunit;

// Playing a level (jobs 11, 12, 16, 17, 18), each run in the GameLevel scene through the player with a script,
// and the rules they rest on.
public class GameLevelTests
{
	// Every enemy's encyclopedia page already seen, so no new-enemy page pauses the level.
	static readonly string[] Seen = Play.TipsSeen;

	// Opens a spot's menu and taps a button twice (select, then confirm): 0 railgun, 1 tesla, 2 cannon, 3 soldiers.
	static string Build(int spot, int button = 2)
	{
		return "tap \"Tower Place " + spot + "\"\nwait 0.3\n" + Menu(button) + "wait 1.5\n";
	}

	static string Menu(int button)
	{
		string click = "click \"ButtonPrefab(Clone)[" + button + "]\"\n";
		return click + click;
	}

	static string Tap(string name, int times)
	{
		return string.Concat(Enumerable.Repeat("tap \"" + name + "\"\n", times));
	}

	static string[] Prefs(int level, params string[] more)
	{
		return new[] { "CurrentLevel=" + level, "CurrentDifficulty=Easy" }.Concat(Seen).Concat(more).ToArray();
	}

	// Loads a made level of one tower spot, one wave of one entry and one straight path in the editor, and test-plays it.
	static string TestPlay(string spot, string entry, string script)
	{
		string level = "{\"ids\":{\"n\":\"Made\",\"c\":800,\"m\":4},\"prop\":{\"0\":[[" + spot + "]]},\"waves\":[[[" + entry + "]]],"
			+ "\"path\":[[[50,0],[40,0],[30,0],[20,0],[10,0],[0,0],[-10,0],[-20,0],[-30,0],[-40,0],[-50,0],[-60,0]]]}";
		return Play.Run("LevelBuilder", "wait 0.5\nclick \"Button - Load\"\nwait 0.5\nclick \"Button - TestPlay\"\nwait 1\n" + script,
			Seen.Concat(new[] { "editorLevel=" + level }).ToArray());
	}

	// The screens a script printed, in order.
	static string[] Screens(string output)
	{
		return output.Split("[screen]").Skip(1).ToArray();
	}

	[Fact]
	public void Job11_WavesComeByTheCountdownAndLeaksCostLives()
	{
		string[] screens = Screens(Play.Run("GameLevel", "wait 1\nscreen\nclick \"Button - Wave\"\nwait 60\nscreen\nquit\n", Prefs(1)));
		Assert.Contains("Text - Waves: 5/0", screens[0]);
		Assert.Contains("Text - Lives: 20", screens[0]);
		// The first wave was called; the countdown called the second; the first three enemies walked the path out.
		Assert.Contains("Text - Waves: 5/2", screens[1]);
		Assert.DoesNotContain("Text - Lives: 20", screens[1]);
		Assert.True(GameHandler.instance.Lives < 20);
	}

	[Fact]
	public void Job11_AnEarlyCallPaysItsBonusOnce()
	{
		// Wave 1 is called at once (no bonus); its last enemy comes at 2 s, then the button shows again, and two
		// quick clicks call one wave and pay one bonus.
		string[] screens = Screens(Play.Run("GameLevel", "wait 1\nclick \"Button - Wave\"\nwait 4\nscreen\n"
			+ "click \"Button - Wave\"\nclick \"Button - Wave\"\nwait 0.1\nscreen\nquit\n", Prefs(1)));
		Assert.Contains("Text - BuildBox: 500", screens[0]);
		Assert.Contains("Text - Waves: 5/2", screens[1]);
		int buildBox = int.Parse(screens[1].Split('\n').First(l => l.Contains("Text - BuildBox")).Split(':')[1]);
		Assert.InRange(buildBox, 550, 560);
	}

	[Fact]
	public void Job12_TheFourTowersAreBuiltOnSpotsAndShootTheWave()
	{
		string script = "wait 1\n" + Build(1, 0) + Build(2, 1) + Build(3, 2) + Build(4, 3) + "screen\nclick \"Button - Wave\"\nwait 40\nscreen\nquit\n";
		string[] screens = Screens(Play.Run("GameLevel", script, Prefs(1, "WikiHintRailgun=1", "WikiHintTesla=1", "WikiHintSoliders=1")));
		// 500 - (railgun 100 + tesla 90 + cannon 120 + soldiers 100).
		Assert.Contains("Text - BuildBox: 90", screens[0]);
		// The three enemies of wave 1 were killed (8 each) before they reached the end.
		Assert.Contains("Text - BuildBox: 114", screens[1]);
		Assert.Contains("Text - Lives: 20", screens[1]);
		var types = Object.FindObjectsOfType<TowerBase>().Select(t => t.TowerType).Where(t => t != TowerValues.TowerType.Flag);
		Assert.Equal(new[] { "Cannon", "Railgun", "Soliders", "Tesla" }, types.Select(t => t.ToString()).OrderBy(t => t));
	}

	[Fact]
	public void Job12_ATowerIsUpgradedUpToTheShopLevelAndSoldForSeventyPercent()
	{
		string script = "wait 1\n" + Build(1) + Tap("CannonTower0(Clone)", 2) + "wait 0.5\nscreen\n" + Menu(0) + "wait 1.5\n"
			+ Tap("CannonTower1(Clone)", 2) + "wait 0.5\nscreen\nclick \"ButtonPrefab(Clone)[0]\"\nscreen\nclick \"Button - NeverShow\"\n"
			+ Menu(1) + "wait 1.5\nscreen\nquit\n";
		string[] screens = Screens(Play.Run("GameLevel", script, Prefs(1, "MaxLevelCannon=1")));
		// Level 0 cannon: upgrade 160, sell 120 * 0.7.
		Assert.Contains("Text - Price: 160", screens[0]);
		Assert.Contains("Text - Price: 84", screens[0]);
		// Level 1: the shop's level 1 locks the next upgrade; sell (120 + 160) * 0.7.
		Assert.Contains("Text - BuildBox: 220", screens[1]);
		Assert.Contains("Text - Price: 196", screens[1]);
		Assert.DoesNotContain("Text - Price: 220", screens[1]);
		// The locked upgrade's help stops the level until it is closed for good.
		Assert.Contains("Text - Help: Upgrade locked", screens[2]);
		Assert.Equal("1", Play.LastPrefs["ShowTowerUpgradeHelp"]);
		Assert.Contains("Text - BuildBox: 416", screens[3]);
		Assert.Empty(Object.FindObjectsOfType<TowerCannon>());
	}

	[Fact]
	public void Job12_TheLevelsMaxTowerLevelLeavesOnlySell()
	{
		// Level 1 on Extreme allows level 0 only.
		string script = "wait 1\n" + Build(1) + Tap("CannonTower0(Clone)", 2) + "wait 0.5\nscreen\nquit\n";
		string screen = Screens(Play.Run("GameLevel", script, Prefs(1, "MaxLevelCannon=5", "CurrentDifficulty=Extreme")))[0];
		Assert.Equal(1, GameHandler.instance.MaxTowerLevel);
		Assert.Contains("Text - Price: 84", screen);
		Assert.DoesNotContain("Text - Price: 160", screen);
	}

	[Fact]
	public void Job16_AFreezingEnemyBlocksATowerAndTapsFreeIt()
	{
		// Level 11 opens with MechEnemyOrange on both paths; the one cannon by the paths' start gets frozen.
		string script = "wait 1\n" + Build(1) + "click \"Button - Wave\"\nwait 12\nscreen\n" + Tap("CannonTower0(Clone)", 6) + "wait 1\nscreen\nquit\n";
		string[] screens = Screens(Play.Run("GameLevel", script, Prefs(11)));
		Assert.Contains("Text - Hint: Tap the frozen tower to free it", screens[0]);
		Assert.DoesNotContain("Text - Hint: Tap the frozen tower", screens[1]);
		Assert.Equal("1", Play.LastPrefs["FreezeTip"]);
		Assert.False(Object.FindObjectOfType<TowerCannon>().IsBlocked);
	}

	[Fact]
	public void Job17_ClearingTheLastWaveWinsAndSavesTheStars()
	{
		// From the menu's level 1 card, and back to the menu by the won panel's button.
		string script = "wait 1\nclick \"Button - Campaign\"\nwait 1\nclick Item1\nwait 1\nclick \"Button - Easy\"\nclick \"Button - Play\"\n"
			+ "wait 1\n" + Build(1) + Build(2) + Build(3) + Build(4) + string.Concat(Enumerable.Repeat("click \"Button - Wave\"\nwait 20\n", 5))
			+ "wait 5\nscreen\nclick \"Button - Menu\"\nwait 1\nscreen\nquit\n";
		string[] screens = Screens(Play.Run("MainMenu", script, Seen));
		string screen = screens[0];
		Assert.StartsWith(" MainMenu", screens[1]);
		Assert.Contains("Text - Waves: 5/5", screen);
		Assert.Contains("Text - Won: Victory", screen);
		Assert.Equal("3", Play.LastPrefs["LevelCompletedStars1"]);
		Assert.Equal("Easy", Play.LastPrefs["LevelCompletedDifficulty1"]);
		Assert.Equal("1", Play.LastPrefs["MaxLevelCompleted"]);
		// Level 1 pays 1000 coins, ±10%, counted up in the seconds after the panel shows.
		Assert.InRange(int.Parse(Play.LastPrefs["CoinsPrefs"]), 900, 1100);
	}

	[Fact]
	public void Job17_OutOfLivesGivesUpToTheLostPanelAndRetries()
	{
		string script = "wait 1\nclick \"Button - Wave\"\nwait 60\nscreen\nclick \"Button - GiveUp\"\nwait 1\nscreen\nclick \"Button - Retry\"\nwait 1\nscreen\nquit\n";
		string[] screens = Screens(Play.Run("GameLevel", script, Prefs(11)));
		Assert.Contains("Text - Lives: 0", screens[0]);
		Assert.Contains("Text - NoLives: Out of lives", screens[0]);
		Assert.Contains("Text - Lost: Defeat", screens[1]);
		// The level starts again, and runs: the loss had stopped time.
		Assert.Contains("Text - Lives: 20", screens[2]);
		Assert.Contains("Text - Waves: 7/0", screens[2]);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void Job17_BuyingLivesGoesOnAndTheMenuButtonLeaves()
	{
		string script = "wait 1\nclick \"Button - Wave\"\nwait 60\nclick \"Button - BuyLives\"\nwait 0.5\nscreen\n"
			+ "wait 30\nclick \"Button - GiveUp\"\nwait 1\nclick \"Button - Menu\"\nwait 1\nscreen\nquit\n";
		string[] screens = Screens(Play.Run("GameLevel", script, Prefs(11, "DiamondsPrefs=100")));
		// 5 lives for 50 diamonds, and the level goes on.
		Assert.DoesNotContain("Out of lives", screens[0]);
		Assert.DoesNotContain("Text - Lives: 0", screens[0]);
		Assert.StartsWith(" MainMenu", screens[1]);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void Job18_TheSpeedButtonTogglesAndEndlessSavesTheTopWave()
	{
		string script = "wait 1\nclick \"Button - Speed\"\nwait 1\nscreen\nclick \"Button - Speed\"\nwait 1\nscreen\n"
			+ "click \"Button - Wave\"\nwait 200\nscreen\nclick \"Button - GiveUp\"\nwait 1\nquit\n";
		string[] screens = Screens(Play.Run("GameLevel", script, Prefs(0)));
		Assert.Contains("Text - Speed: Slow", screens[0]);
		Assert.Contains("Text - Speed: Fast", screens[1]);
		Assert.Contains("Text - NoLives: Out of lives", screens[2]);
		int top = int.Parse(Play.LastPrefs["MaxWaveEndlessMode"]);
		Assert.True(top >= 2);
		Assert.Contains("Text - Waves: " + top, screens[2]);
	}

	[Theory]
	[InlineData(18, 3)]
	[InlineData(9, 2)]
	[InlineData(8, 1)]
	public void StarsByLivesLeft(int lives, int stars)
	{
		Play.FreshPrefs();
		var game = new GameObject("GameHandler", typeof(GameHandler)).GetComponent<GameHandler>();
		GameHandler.instance = game;
		SceneKit.Set(game, "_Lives", lives);
		var finish = new GameObject("GameFinish", typeof(GameFinish)).GetComponent<GameFinish>();
		var count = typeof(GameFinish).GetMethod("GetStarsCount", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
		Assert.Equal(stars, (int)count.Invoke(finish, null));
	}

	[Fact]
	public void Job14_AHeroPickedWhileATowersValuesShowIsMarked()
	{
		// The cannon's values are up, with no unit marked; the hero's button then shows the hero's values and marks it.
		Play.Run("GameLevel", "wait 1\n" + Build(1) + Tap("CannonTower0(Clone)", 2) + "wait 0.5\nclick \"Button - Hero1\"\nwait 0.5\nquit\n", Prefs(1));
		Transform mark = GameObject.Find("UnitSelectionIndication(Clone)").transform;
		Assert.NotNull(mark.parent.GetComponentInParent<UnitHero>());
		Assert.Equal(1.5f, mark.localScale.x);
	}

	[Fact]
	public void Job11_ALastWaveWhoseMonsterComesAtOnceShowsNoButton()
	{
		// A made level of one wave of one Slacker, which comes at once when the wave is called; no next wave's button
		// is looked for past the last wave.
		string output = TestPlay("0,10,0,0,0", "3,1,1", "click \"Button - Wave\"\nwait 1\nscreen\nquit\n");
		Assert.Contains("Text - Waves: 1/1", output);
		Assert.DoesNotContain("Exception", output);
	}

	[Fact]
	public void Job16_ADestroyMarkLeftAloneSellsTheTowerWithTwoBlasts()
	{
		// A made level: a cannon by the path's start, and one MechGreyBlueBoss (type 15) that marks it; nobody taps it
		// free. The countdown sells it with two blasts, and runs no second time while the tower sinks.
		TestPlay("40,10,0,0,0", "15,1,1", "tap \"Tower Place(Clone)\"\nwait 0.3\n" + Menu(2) + "wait 1.5\nclick \"Button - Wave\"\nwait 25\nquit\n");
		Assert.Empty(Object.FindObjectsOfType<TowerCannon>());
		var pool = (System.Collections.Generic.Dictionary<GameObject, System.Collections.Generic.List<GameObject>>)SceneKit.Get(ReferanceHandler.instance, "_Pool");
		Assert.Equal(2, pool[ReferanceHandler.instance.MissleBoostEffect].Count);
	}
}

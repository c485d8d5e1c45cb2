using System.Linq;
using Xunit;

// The level editor (jobs 20-22), driven as a player from the LevelBuilder scene. The editor's camera looks straight
// down: world (x, z) shows at screen (640 + 6x, 360 + 6z). The edge ring runs at x = ±50, z = ±40.
public class EditorTests
{
	// The hints a first game shows (they pause it) are taken as seen.
	static readonly string[] Seen = Play.TipsSeen;

	static string Taps(string name, int times)
	{
		return string.Concat(Enumerable.Repeat("tap " + name + "\n", times));
	}

	// A path from the right edge (50, 0) straight to the left one, ended there; a tower spot at (0, 10); one wave of
	// two Slackers and a one-second gap; start currency 800 and top tower level 4.
	const string Path = "click \"Button - Paths\"\nwait 0.5\nclick \"Button - CreatePath\"\ntap 940 360\n";
	static readonly string Map = "wait 0.5\n" + Path + Taps("ArrowLeft", 9) + "click \"Button - EndPath1\"\n"
		+ "click \"Button - Props\"\nwait 0.5\nclick \"Button - Prop TowerSpot\"\n"
		// The first tap after picking a prop counts as the pick's own touch (EditorPropHandler._PropClicked).
		+ "tap 640 420\ntap 640 420\nclick \"Button - Props\"\n"
		+ "click \"Button - Waves\"\nwait 0.5\nclick \"Button - AddMonster\"\nclick \"Button - AddGap\"\n"
		+ "click \"Button - CountUp\"\nclick \"Button - Waves\"\n"
		+ "click \"Button - CurrencyUp\"\nclick \"Button - TowerLevelDown\"\ntype \"Input - LevelName\" \"My Map\"\n";

	const string Saved = "{\"ids\":{\"n\":\"My Map\",\"c\":800,\"m\":4},\"prop\":{\"0\":[[0,10,0,0,0]]},\"waves\":[[[3,2,1],[0,1,1]]],"
		+ "\"path\":[[[50,0],[40,0],[30,0],[20,0],[10,0],[0,0],[-10,0],[-20,0],[-30,0],[-40,0],[-50,0],[-60,0],[-70,0],[-80,0]]]}";

	static string[] Screens(string output)
	{
		return output.Split("[screen] ").Skip(1).ToArray();
	}

	[Fact]
	public void Job20_AMapIsBuiltWithAPathASpotAndAWaveAndIncompleteMapsAreRefused()
	{
		string script = "wait 0.5\nclick \"Button - TestPlay\"\nscreen\nclick \"Button - OK\"\n"
			+ Path + Taps("ArrowLeft", 3) + "click \"Button - EndPath1\"\nscreen\nclick \"Button - OK\"\n"
			+ "click \"Button - Save\"\nscreen\nclick \"Button - OK\"\n"
			// Undo one step (back onto the previous cube), then on to the left edge.
			+ "tap ArrowRight\n" + Taps("ArrowLeft", 7) + "click \"Button - EndPath1\"\n"
			+ "click \"Button - Waves\"\nwait 0.5\nclick \"Button - AddGap\"\nclick \"Button - Waves\"\n"
			+ "click \"Button - TestPlay\"\nscreen\nclick \"Button - OK\"\n"
			// A second path from the top edge (0, 40); path 1 goes, so the new one becomes path 1 and runs on down.
			+ "click \"Button - Paths\"\nwait 0.5\nclick \"Button - CreatePath\"\ntap 640 600\nclick \"Button - SelectPath1\"\n"
			+ "click \"Button - DeletePath1\"\nclick \"Button - SelectPath1\"\n" + Taps("ArrowDown", 7)
			+ "click \"Button - EndPath1\"\nclick \"Button - Save\"\nscreen\nquit\n";
		string[] screens = Screens(Play.Run("LevelBuilder", script));
		Assert.Contains("Text - Message: Create a path first", screens[0]);
		Assert.Contains("Text - Message: Path Ending must be near edge mark", screens[1]);
		Assert.Contains("Text - Message: Every path must be ended", screens[2]);
		Assert.Contains("Text - Message: Add monsters to a wave first", screens[3]);
		Assert.Contains("Text - Message: Level saved", screens[4]);
		Assert.EndsWith("\"waves\":[[[0,1,1]]],\"path\":[[[0,40],[0,30],[0,20],[0,10],[0,0],[0,-10],[0,-20],[0,-30],[0,-40],"
			+ "[0,-50],[0,-60],[0,-70]]]}", Play.LastPrefs["editorLevel"]);

		string output = Play.Run("LevelBuilder", Map + "click \"Button - Save\"\nscreen\nquit\n");
		string screen = Screens(output)[0];
		Assert.DoesNotContain("Error", output);
		Assert.Contains("Text - Message: Level saved", screen);
		Assert.Contains("Text - StartCurrency: 800", screen);
		Assert.Contains("Text - MaxTowerLevel: 4", screen);
		Assert.Contains("Text - Count: 2\n  Text - Name: Slacker\n  Text - Time: 0\n  Text - Path: 1", screen);
		Assert.Contains("Text - Count: 1\n  Text - Name: Gap\n  Text - Time: 1", screen);
		Assert.Equal(Saved, Play.LastPrefs["editorLevel"]);

		// Two paths; wave 1's first entry gets one more monster and the second path, its third entry goes; wave 2
		// gets an entry, wave 1 is selected again and wave 2 goes.
		script = "wait 0.5\n" + Path + Taps("ArrowLeft", 9) + "click \"Button - EndPath1\"\nclick \"Button - CreatePath\"\ntap 640 600\n"
			+ Taps("ArrowDown", 7) + "click \"Button - EndPath2\"\nclick \"Button - Waves\"\nwait 0.5\n"
			+ "click \"Button - AddMonster\"\nclick \"Button - AddGap\"\nclick \"Button - AddMonster\"\nclick \"Button - CountUp\"\n"
			+ "click \"Button - ChangePath\"\nclick \"Button - DeleteEntry[2]\"\nclick \"Button - AddWave\"\nclick \"Button - AddMonster\"\n"
			+ "click \"Button - SelectWave\"\nscreen\nclick \"Button - DeleteWave\"\nclick \"Button - Save\"\nquit\n";
		output = Play.Run("LevelBuilder", script);
		Assert.DoesNotContain("Error", output);
		Assert.Contains("Text - Count: 2\n  Text - Name: Slacker\n  Text - Time: 0\n  Text - Path: 2", output);
		Assert.Contains("\"waves\":[[[3,2,2],[0,1,1]]]", Play.LastPrefs["editorLevel"]);
	}

	[Fact]
	public void Job21_TestPlayEndsInTestModeRetriesAndGoesBackToTheEditor()
	{
		string script = Map + "click \"Button - TestPlay\"\nwait 1\nscreen\nclick \"Button - Wave\"\nwait 60\nscreen\n"
			+ "click \"Button - Retry\"\nwait 1\nscreen\nclick \"Button - BackToEditor\"\nwait 1\nscreen\nquit\n";
		string output = Play.Run("LevelBuilder", script, Seen);
		string[] screens = Screens(output);
		Assert.DoesNotContain("Error", output);
		Assert.StartsWith("LevelBuilderPlay", screens[0]);
		Assert.Contains("Text - BuildBox: 800", screens[0]);
		Assert.Contains("Text - Waves: 1/0", screens[0]);
		Assert.Contains("Text - BackToEditor: Back to editor", screens[0]);
		// The wave walked the path: the level is won; no rating in test play.
		Assert.Contains("Text - Status: Level Won", screens[1]);
		Assert.Contains("Text - LevelName: My Map", screens[1]);
		Assert.DoesNotContain("Text - Trash", screens[1]);
		// Retry plays the level again, still a test play.
		Assert.StartsWith("LevelBuilderPlay", screens[2]);
		Assert.Contains("Text - Waves: 1/0", screens[2]);
		Assert.Contains("Text - BackToEditor: Back to editor", screens[2]);
		// Back in the editor, the tested map is open.
		Assert.StartsWith("LevelBuilder\n", screens[3]);
		Assert.Contains("Text - StartCurrency: 800", screens[3]);
		Assert.Contains("Text - Count: 2\n  Text - Name: Slacker", screens[3]);
		Assert.Contains("Text - Path: Path 1", screens[3]);
	}

	[Fact]
	public void Job22_ASavedMapLoadsAgainAsTheSameMap()
	{
		Play.Run("LevelBuilder", Map + "click \"Button - Save\"\nquit\n");
		Assert.Equal(Saved, Play.LastPrefs["editorLevel"]);

		// A fresh editor: loading replaces its start values with the saved map, which saves as the same text.
		string script = "wait 0.5\nclick \"Button - CurrencyUp\"\nclick \"Button - CurrencyUp\"\nclick \"Button - Load\"\nwait 0.5\nscreen\n"
			+ "click \"Button - Save\"\nquit\n";
		string output = Play.Run("LevelBuilder", script, "editorLevel=" + Saved);
		string screen = Screens(output)[0];
		Assert.DoesNotContain("Error", output);
		Assert.Contains("Text - StartCurrency: 800", screen);
		Assert.Contains("Text - MaxTowerLevel: 4", screen);
		Assert.Contains("Text - Path: Path 1", screen);
		Assert.Contains("Text - Count: 2\n  Text - Name: Slacker\n  Text - Time: 0\n  Text - Path: 1", screen);
		Assert.Equal(Saved, Play.LastPrefs["editorLevel"]);

		// Nothing saved yet: the editor says so.
		Assert.Contains("Text - Message: No saved level", Play.Run("LevelBuilder", "wait 0.5\nclick \"Button - Load\"\nscreen\nquit\n"));
	}
}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using Xunit;

// The custom levels and the start reports against the game's web server (stubs/Servers), started in-process on a
// free port; Program.GameServerUrl points at it during a test.
public class ServerTests : IDisposable
{
	readonly string dataFile = Path.Combine(Path.GetTempPath(), "web-" + Guid.NewGuid().ToString("N") + ".json");
	readonly string oldUrl = Program.GameServerUrl;
	readonly GameWebServer server;

	// A level as the editor saves it: start currency 800, top tower level 3, two tower spots and a tree, two waves of
	// one Slacker each, one straight path across the editor's build range (its end is the fourth entry from the tail).
	const string LevelJson = "{\"ids\":{\"n\":\"Straight\",\"c\":\"800\",\"m\":\"3\"},\"prop\":{\"0\":[[-20,10,0,0,0],[10,-10,0,0,0]],\"1\":[[30,20,0,0,0]]},"
		+ "\"waves\":[[[3,1,1]],[[0,1,1],[3,1,1]]],\"path\":[[[-50,0],[-40,0],[-30,0],[-20,0],[-10,0],[0,0],[10,0],[20,0],[30,0],[40,0],[50,0],[60,0],[70,0],[80,0]]]}";

	public ServerTests()
	{
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		server = GameWebServer.Start(port, dataFile);
		Program.GameServerUrl = server.Url;
		CustomLevelMenu.ClearData();
	}

	public void Dispose()
	{
		server.Dispose();
		Program.GameServerUrl = oldUrl;
		File.Delete(dataFile);
	}

	string Send(string path, params string[] fields)
	{
		var form = new Dictionary<string, string>();
		for (int i = 0; i < fields.Length; i += 2) form[fields[i]] = fields[i + 1];
		using (var client = new HttpClient())
			return client.PostAsync(server.Url + path, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
	}

	const string OpenLevels = "wait 1\nclick \"Button - CustomLevels\"\nwait 1\n";

	// Job 23: the published levels by category and page; the rows show results, ratings and played status.
	[Fact]
	public void Job23_BrowsesThePublishedLevelsByCategoryAndPage()
	{
		for (int i = 1; i <= 7; i++) Assert.Equal(i.ToString(), Send("levels/upload", "name", "Map " + i, "creator", "Ann", "data", LevelJson));
		Send("levels/result", "id", "2", "rating", "5", "win", "1", "trash", "0");
		Send("levels/result", "id", "2", "rating", "4", "win", "0", "trash", "0");
		string screen = Play.Run("MainMenu", OpenLevels + "screen\nclick \"Button - New\"\nwait 1\nscreen\nclick \"Button - Next\"\nwait 1\nscreen\n",
			"playedLevels=2:1");
		string[] pages = screen.Split("[screen]");
		// Top rated: map 2 first, rated 4.5, won once, lost once, and won here before.
		Assert.Contains("Name: Map 2\n", pages[1]);
		Assert.True(pages[1].IndexOf("Name: Map 2\n") < pages[1].IndexOf("Name: Map 7\n"));
		Assert.Contains("Rating : 4.5", pages[1]);
		Assert.Contains("Win : 1", pages[1]);
		Assert.Contains("Lost : 1", pages[1]);
		Assert.Contains("Played: Won", pages[1]);
		// New: the newest five, then the last two on page 2.
		Assert.Contains("Name: Map 7\n", pages[2]);
		Assert.Contains("Name: Map 3\n", pages[2]);
		Assert.DoesNotContain("Name: Map 2\n", pages[2]);
		Assert.Contains("Text - Page: 2", pages[3]);
		Assert.Contains("Name: Map 1\n", pages[3]);
		Assert.DoesNotContain("Name: Map 3\n", pages[3]);
	}

	// Job 23 on a device whose culture writes a decimal comma: the server's "4.5" still reads as four and a half.
	[Fact]
	public void Job23_RatingsReadUnderADecimalCommaCulture()
	{
		Send("levels/upload", "name", "Map", "creator", "Ann", "data", LevelJson);
		Send("levels/result", "id", "1", "rating", "5", "win", "1", "trash", "0");
		Send("levels/result", "id", "1", "rating", "4", "win", "1", "trash", "0");
		CultureInfo culture = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		string screen;
		try { screen = Play.Run("MainMenu", OpenLevels + "screen\n"); }
		finally { CultureInfo.CurrentCulture = culture; }
		Assert.Contains("Rating : 4,5", screen);
	}

	// Job 23 with the level server out of reach: the page request fails, the menu says so, and the categories still
	// take a click to try again.
	[Fact]
	public void Job23_AFailedPageRequestLeavesTheCategoriesUsable()
	{
		Program.GameServerUrl = "http://127.0.0.1:1/";
		string screen = Play.Run("MainMenu", OpenLevels + "click \"Button - New\"\nwait 1\nscreen\n");
		Assert.DoesNotContain("not interactable", screen);
		Assert.Contains("Text - LevelsError: The level server cannot be reached", screen);
	}

	// Job 23: the preview shows the level's counts and builds its map; the level is played and won, rated 4 stars and
	// marked as trash from the end panel; the result reaches the server and the row shows it as won.
	[Fact]
	public void Job23_PreviewsPlaysRatesAndReportsALevel()
	{
		Send("levels/upload", "name", "Straight", "creator", "Ann", "data", LevelJson);
		string screen = Play.Run("MainMenu", OpenLevels + "click \"LevelRow(Clone)\"\nwait 1\nscreen\nclick \"Button - PlayCustomLevel\"\nwait 2\n"
			+ "click \"Button - Wave\"\nwait 90\nscreen\nclick \"Button - Star4\"\nclick \"Button - Trash\"\nclick \"Button - Menu\"\nwait 2\n"
			+ OpenLevels + "screen\n", "NewEnemysTipSmallEnemyOne=1");
		string[] screens = screen.Split("[screen]");
		Assert.Contains("Creator: Created by : Ann", screens[1]);
		Assert.Contains("Waves: Waves : 2", screens[1]);
		Assert.Contains("Paths: Paths : 1", screens[1]);
		Assert.Contains("Currency: Start Currency : 800", screens[1]);
		Assert.Contains("MaxTower: Max Tower Level : 3", screens[1]);
		Assert.Contains("TowerCount: Towers Count : 2", screens[1]);
		Assert.Contains(" LevelBuilderPlay", screens[2]);
		Assert.Contains("Text - Status: Level Won", screens[2]);
		Assert.Contains(" MainMenu", screens[3]);
		Assert.Contains("Played: Won", screens[3]);
		GameWebServer.Level level = GameWebServer.Load(dataFile).Levels.Single();
		Assert.Equal((1, 0, 4.0, 1, 1), (level.Win, level.Lose, level.TotalRating, level.Votes, level.Trash));
		Assert.Equal("1:1", Play.LastPrefs["playedLevels"]);
	}

	// Job 24: the start reports reach the server; the DRM data is refused and asked for again every second.
	[Fact]
	public void Job24_StartReportsArriveAndTheDrmDataIsRefused()
	{
		typeof(GPAnalytics).GetField("sendOnStart", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		string screen = Play.Run("MainMenu", "wait 3.5\nclick \"Button - Campaign\"\nwait 1\nscreen\n");
		GameWebServer.WebData data = GameWebServer.Load(dataFile);
		Assert.Equal(1, data.GpOpens);
		Assert.Equal(1, data.GpFirstOpens);
		Assert.Equal(1, data.DrmFirstOpens);
		Assert.True(data.DrmRefused >= 3, "DRM requests: " + data.DrmRefused);
		Assert.Equal(data.DrmRefused, data.DrmOpens);
		Assert.Equal("1", Play.LastPrefs["GPI"]);
		Assert.Equal("1", Play.LastPrefs["DRMI"]);
		// The game plays on: the menu still works.
		Assert.Contains("Text - Name: Level 1", screen);
	}
}

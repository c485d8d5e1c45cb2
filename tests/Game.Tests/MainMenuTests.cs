using Xunit;

public class MainMenuTests
{
	[Fact]
	public void TheMenuOpensOnTheFirstLevelsWithTheSavedProgress()
	{
		string screen = Play.Run("MainMenu", "wait 1\nscreen\n", "MaxLevelCompleted=1", "LevelCompletedDifficulty1=Hard", "CoinsPrefs=250");
		Assert.Contains("Text - Name: Level 1", screen);
		Assert.Contains("_DiffuciltyText: Hard", screen);
		Assert.Contains("_DiffuciltyText: Unfinish", screen);
		Assert.Contains("Text - sum Coin: 250", screen);
	}

	[Fact]
	public void TheCarouselMovesToTheNextGroupOfLevels()
	{
		string screen = Play.Run("MainMenu", "wait 1\npress InMenuItemController.LeftRight false\nwait 2\nscreen\n");
		Assert.Contains("Text - Name: Level 4", screen);
		Assert.DoesNotContain("Text - Name: Level 1", screen);
	}
}

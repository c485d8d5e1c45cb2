using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests
{
	const string Campaign = "wait 1\nclick \"Button - Campaign\"\nwait 1\n";

	[Fact]
	public void TheCarouselMovesToTheNextGroupOfLevels()
	{
		string screen = Play.Run("MainMenu", Campaign + "click \"Button - Right\"\nwait 2\nscreen\n");
		Assert.Contains("Text - Name: Level 4", screen);
		Assert.DoesNotContain("Text - Name: Level 1", screen);
	}

	// Job 1: a first start saves the defaults (full volumes, the free hero alone in use) and counts the menu load;
	// enemies walk the menu's paths; below level 2 the block over the shop button takes its click. A later start keeps
	// what the player changed; cards past the next level are locked, open ones show the saved difficulty (or Unfinish)
	// and stars up to the saved count; the saved coins show.
	[Fact]
	public void Job1_FirstStartGivesDefaultsAndCardsShowTheSavedProgress()
	{
		string screen = Play.Run("MainMenu", "wait 5\nclick \"Button - Shop\"\nwait 1\nclick \"Button - Settings\"\nwait 1\n"
			+ "click \"Button - SettingsBack\"\nwait 1\nclick \"Button - Heroes\"\nwait 1\n");
		Assert.Contains("(Button - Shop is covered by MenuLevelBlock)", screen);
		Assert.DoesNotContain("Text - Tile", screen);
		Transform sound = GameObject.Find("Panels - Parent").transform.Find("SoundMenu");
		Assert.Equal(1f, sound.Find("Slider - FX").GetComponent<Slider>().value);
		Assert.Equal(1f, sound.Find("Slider - Music").GetComponent<Slider>().value);
		Transform heroes = Object.FindObjectOfType<HeroShop>().transform;
		Assert.Equal(new[] { Color.green, Color.white, Color.white, Color.white },
			Enumerable.Range(1, 4).Select(i => heroes.Find("Item" + i).Find("Image - BackGlow").GetComponent<Image>().color));
		Assert.NotEmpty(Object.FindObjectsOfType<UnitEnemy>());
		Assert.Equal("1", Play.LastPrefs["MainMenuTimes"]);

		screen = Play.Run("MainMenu", "wait 1\nclick \"Button - Campaign\"\nwait 1\nscreen\n", "LevelCompletedStars1=2",
			"MaxLevelCompleted=1", "LevelCompletedDifficulty1=Hard", "CoinsPrefs=250", "FXVolume=40");
		Assert.Equal("40", Play.LastPrefs["FXVolume"]);
		Assert.Contains("Text - Name: Level 1", screen);
		Assert.Contains("Text - Lock: Locked", screen);
		Assert.Contains("_DiffuciltyText: Hard", screen);
		Assert.Contains("_DiffuciltyText: Unfinish", screen);
		Assert.Contains("Text - sum Coin: 250", screen);
		Transform card = Object.FindObjectsOfType<LevelItem>().First(i => i.name == "Item1").transform;
		Assert.Equal(1f, card.Find("Star2").GetComponent<Image>().color.a);
		Assert.Equal(0.3f, card.Find("Star3").GetComponent<Image>().color.a, 3);
	}

	// Job 2: a card opens the level's details; the difficulty changes heroes and tower level; Back, then Play.
	[Fact]
	public void Job2_CampaignPicksADifficultyAndPlaysTheLevel()
	{
		string screen = Play.Run("MainMenu", Campaign + "click Item1\nwait 1\nclick \"Button - Extreme\"\nscreen\n"
			+ "click \"Button - LevelBack\"\nwait 1\nclick Item1\nwait 1\nclick \"Button - Play\"\nwait 1\nscreen\n");
		Assert.Contains("_MapName: Level 1", screen);
		Assert.Contains("_Heroes: No Heroes", screen);
		Assert.Contains("_TowerLvl: Tower Lvl 1", screen);
		Assert.Contains("[screen] GameLevel", screen);
		Assert.Equal("Extreme", Play.LastPrefs["CurrentDifficulty"]);
		Assert.Equal("1", Play.LastPrefs["CurrentLevel"]);
	}

	// Job 3: the endless panel shows the top wave; its card starts level 0.
	[Fact]
	public void Job3_EndlessShowsTheTopWaveAndStartsLevelZero()
	{
		string screen = Play.Run("MainMenu", "wait 1\nclick \"Button - Endless\"\nwait 1\nscreen\nclick \"Button - PlayEndless\"\nwait 1\nscreen\n",
			"MaxWaveEndlessMode=12", "CurrentLevel=5");
		Assert.Contains("_TopWaveText: Top Wave - 12", screen);
		Assert.Contains("[screen] GameLevel", screen);
		Assert.Equal("0", Play.LastPrefs["CurrentLevel"]);
	}

	// Job 4: sliders and mute are saved (a refresh after muting keeps the volume); restore finds nothing.
	[Fact]
	public void Job4_SettingsSaveVolumesAndMuteAndRestoreFindsNothing()
	{
		string screen = Play.Run("MainMenu", "wait 1\nclick \"Button - Settings\"\nwait 1\nslide \"Slider - FX\" 0.4\nslide \"Slider - Music\" 0.7\n"
			+ "click \"Button - Music\"\nclick \"Button - Restore\"\nwait 1\nclick \"Button - SettingsBack\"\nwait 1\n");
		Assert.Contains("Restored purchases: 0", screen);
		Assert.Equal("40", Play.LastPrefs["FXVolume"]);
		Assert.Equal("70", Play.LastPrefs["MusicVolume"]);
		Assert.Equal("1", Play.LastPrefs["MusicMute"]);
		Assert.False(Play.LastPrefs.ContainsKey("HeroAvailableGirl"));
		// The scene's click sound played at the effects' volume.
		AudioSource click = GameObject.Find("Sound - Click").GetComponent<AudioSource>();
		Assert.True(click.isPlaying);
		Assert.Equal(0.4f, click.volume, 3);
	}

	// Job 5: the encyclopedia's categories, stepping through them with the arrows.
	[Fact]
	public void Job5_EncyclopediaShowsEnemiesTowersAndHeroes()
	{
		string screen = Play.Run("MainMenu", "wait 1\nclick \"Button - Encyclopedia\"\nwait 1\nclick \"Button - Enemies\"\nscreen\n"
			+ "click \"Button - WikiRight\"\nscreen\nclick \"Button - WikiItemBack\"\nclick \"Button - Towers\"\nclick \"Button - WikiLeft\"\nscreen\n"
			+ "click \"Button - WikiItemBack\"\nclick \"Button - Heroes\"\nscreen\n");
		Assert.Contains("_Name: Slacker", screen);
		Assert.Contains("_Health: 80", screen);
		Assert.Contains("_Name: Whipos", screen);
		Assert.Contains("_Title: Towers", screen);
		Assert.Contains("_Name: Soliders Tower", screen);
		Assert.Contains("_Name: Willy", screen);
	}

	// Job 6: buying the cannon's next level with gold; then too little gold opens the diamond shop.
	[Fact]
	public void Job6_UpgradeShopBuysWithGoldThenOpensTheDiamondShop()
	{
		string screen = Play.Run("MainMenu", "wait 1\nscreen\nclick \"Button - Shop\"\nwait 1\nclick \"Button - ShopRight\"\nwait 2\nclick \"Button - Cannon\"\nwait 1\n"
			+ "click \"Button - Upgrade\"\nwait 1\nscreen\nclick \"Button - Upgrade\"\nwait 1\nscreen\n", "CoinsPrefs=1000", "MaxLevelCompleted=2");
		Assert.Contains("Text - ShopMark: !", screen);
		Assert.Contains("_TowerLevel: LVL 2", screen);
		Assert.Contains("_Price: 1600", screen);
		Assert.Contains("Text - Shop: Diamond shop", screen);
		Assert.Equal("1", Play.LastPrefs["MaxLevelCannon"]);
		Assert.Equal("200", Play.LastPrefs["CoinsPrefs"]);
	}

	// Job 7: train the free hero with diamonds, use and unuse it; a locked hero goes to the store and stays locked, with
	// no Use button.
	[Fact]
	public void Job7_HeroesTrainUseAndStayLockedWhenUnpaid()
	{
		string screen = Play.Run("MainMenu", "wait 1\nclick \"Button - Heroes\"\nwait 1\nclick Item1\nwait 1\nclick \"Button - LevelUp\"\nwait 1\n"
			+ "click \"Button - Use\"\nscreen\nclick \"Button - TrainBack\"\nwait 1\nclick Item4\nwait 1\nclick \"Button - LevelUp\"\nwait 1\nscreen\n"
			+ "click \"Button - Use\"\n",
			"DiamondsPrefs=150", "HeroInUseOne=-1", "HeroInUseTwo=-1");
		Assert.Contains("_Level: Level 2", screen);
		Assert.Contains("Text - Use: UnUse", screen);
		Assert.Contains("Purchase of hero_male failed", screen);
		Assert.Contains("Text - LevelUp: GET", screen);
		Assert.Equal("30", Play.LastPrefs["DiamondsPrefs"]);
		Assert.Equal("2", Play.LastPrefs["HeroLevel0"]);
		Assert.Equal("0", Play.LastPrefs["HeroInUseOne"]);
		Assert.Equal("-1", Play.LastPrefs["HeroInUseTwo"]);
		Assert.Contains("no active object Button - Use", screen);
		Assert.False(Play.LastPrefs.ContainsKey("HeroAvailableMale"));
	}

	// Training costs 120 diamonds times the hero's level; too few diamonds open the diamond shop.
	[Fact]
	public void TrainingCosts120TimesTheLevel()
	{
		string screen = Play.Run("MainMenu", "wait 1\nclick \"Button - Heroes\"\nwait 1\nclick Item1\nwait 1\nscreen\nclick \"Button - LevelUp\"\nwait 1\nscreen\n",
			"DiamondsPrefs=300", "HeroLevel0=3");
		Assert.Contains("Text - LevelUpCost: 360", screen);
		Assert.Contains("Text - Shop: Diamond shop", screen);
		Assert.Equal("300", Play.LastPrefs["DiamondsPrefs"]);
	}

	// Two slots: the first empty one is filled; with both full, a third hero replaces slot one.
	[Fact]
	public void TwoHeroSlots()
	{
		string use = "click \"Button - Use\"\nclick \"Button - TrainBack\"\nwait 1\n";
		Play.Run("MainMenu", "wait 1\nclick \"Button - Heroes\"\nwait 1\nclick Item1\nwait 1\n" + use + "click Item2\nwait 1\n" + use
			+ "click Item3\nwait 1\n" + use, "HeroInUseOne=-1", "HeroInUseTwo=-1", "HeroAvailableGirl=1", "HeroAvailableFlying=1");
		Assert.Equal("2", Play.LastPrefs["HeroInUseOne"]);
		Assert.Equal("1", Play.LastPrefs["HeroInUseTwo"]);
	}

	// Job 8: the shop opens on heroes and diamonds, the first arrow brings the boosts and towers; a boost pack bought
	// with diamonds, then too few diamonds.
	[Fact]
	public void Job8_GeneralShopSwitchesPanelsAndBuysBoosts()
	{
		string screen = Play.Run("MainMenu", "wait 1\nclick \"Button - Shop\"\nwait 1\nscreen\nclick \"Button - ShopRight\"\nwait 2\n"
			+ "click \"Button - Buildbox\"\nwait 1\nscreen\nclick \"Button - Buy\"\nwait 1\n"
			+ "click \"Button - Shop\"\nwait 1\nclick \"Button - AirStrike\"\nwait 1\nclick \"Button - Buy\"\nwait 1\nscreen\n", "DiamondsPrefs=100", "MaxLevelCompleted=2");
		string opened = screen.Split("[screen]")[1];
		Assert.Contains("Text - Tile: Diamonds", opened);
		Assert.DoesNotContain("Text - Tile: Boosts", opened);
		Assert.Contains("_Name: 3 x Build Box", screen);
		Assert.Contains("Text - Shop: Diamond shop", screen);
		Assert.Equal("3", Play.LastPrefs["BuildBoxPrefs"]);
		Assert.Equal("40", Play.LastPrefs["DiamondsPrefs"]);
		Assert.False(Play.LastPrefs.ContainsKey("AirStrikePrefs"));
	}

	// Job 9: a watched video gives 100 diamonds; the 4th menu load shows an interstitial; the 2nd the rate-us prompt.
	[Fact]
	public void Job9_RewardedVideoInterstitialAndRateUs()
	{
		string screen = Play.Run("MainMenu", "wait 1\nclick \"Button - Video\"\nwait 1\nscreen\n", "DiamondsPrefs=5", "MainMenuTimes=3", "MaxLevelCompleted=3");
		Assert.Contains("Chartboost: interstitial", screen);
		Assert.Contains("Text - sum Diamond: 105", screen);
		Assert.DoesNotContain("Rate us", screen);
		screen = Play.Run("MainMenu", "wait 1\nscreen\nclick \"Button - Rate\"\n", "MainMenuTimes=1", "MaxLevelCompleted=3");
		Assert.Contains("Rate us!", screen);
		Assert.Contains("OpenURL https://play.google.com/", screen);
		Assert.Equal("1", Play.LastPrefs["RatedGame"]);
	}

	// Job 10: Exit asks first; No closes the question, Yes quits.
	[Fact]
	public void Job10_ExitAsksForConfirmation()
	{
		string screen = Play.Run("MainMenu", "wait 1\nclick \"Button - Exit\"\nwait 1\nscreen\nclick \"Button - No\"\nwait 1\nscreen\n"
			+ "click \"Button - Exit\"\nwait 1\nclick \"Button - Yes\"\nscreen\n");
		string[] screens = screen.Split("[screen]");
		Assert.Equal(3, screens.Length);
		Assert.Contains("Exit the game?", screens[1]);
		Assert.DoesNotContain("Exit the game?", screens[2]);
	}

	// The level's details opened three times: one click on a difficulty raises one change.
	[Fact]
	public void OneDifficultyClickChangesOnceAfterThePanelOpensAgain()
	{
		string again = "click Item1\nwait 1\nclick \"Button - LevelBack\"\nwait 1\n";
		Play.Run("MainMenu", Campaign + again + again + "click Item1\nwait 1\n");
		int changes = 0;
		Object.FindObjectOfType<DifficultyController>().OnDifficultyChange += () => changes++;
		GameObject.Find("Button - Hard").GetComponent<Button>().onClick.Invoke();
		Assert.Equal(1, changes);
	}

	// The campaign closed while the carousel slides back: opened again, it shows Level 1 to 3 and Right works.
	[Fact]
	public void TheCarouselRecoversFromASlideStoppedByClosing()
	{
		string[] screens = Play.Run("MainMenu", Campaign + "click \"Button - Right\"\nwait 2\nclick \"Button - Left\"\nwait 0.2\n"
			+ "click \"Button - LevelsBack\"\nwait 1\nclick \"Button - Campaign\"\nwait 2\nscreen\nclick \"Button - Right\"\nwait 2\nscreen\n").Split("[screen]");
		Assert.Contains("Text - Name: Level 1", screens[1]);
		Assert.DoesNotContain("Text - Name: Level 4", screens[1]);
		Assert.Contains("Text - Name: Level 4", screens[2]);
	}

	class Card : MonoBehaviour, IMovableItem
	{
		public void OnEnterView() { }
		public void OnExitView() { }
		public void ShowHideData(bool show, int index) { }
	}

	// An upgrade carousel of six cards whose saved maximum is the last card opens on Item4 to Item6.
	[Fact]
	public void AnUpgradeCarouselAtItsLastCardOpensOnTheLastGroup()
	{
		SceneManager.RegisterScene("UpgradeCarousel", () =>
		{
			GameObject panel = SceneKit.Inactive("Upgrades");
			Transform mask = SceneKit.Obj("Image - BackMask", panel.transform, typeof(RectTransform)).transform;
			for (int i = 1; i <= 6; i++) SceneKit.Inactive("Item" + i, mask, typeof(RectTransform), typeof(Card));
			panel.AddComponent<InMenuItemController>().Set("_Left", SceneKit.Button("Left", panel.transform)).Set("_Right", SceneKit.Button("Right", panel.transform))
				.Set("_Type", System.Enum.ToObject(typeof(InMenuItemController).GetNestedType("PanelType", BindingFlags.NonPublic), 1));
			panel.SetActive(true);
		});
		Play.FreshPrefs("MaxLevelPlasma=6");
		Player.Run("UpgradeCarousel", new StringReader("wait 1"));
		Transform cards = GameObject.Find("Upgrades").transform.Find("Image - BackMask");
		Assert.Equal(new[] { false, false, false, true, true, true }, Enumerable.Range(1, 6).Select(i => cards.Find("Item" + i).gameObject.activeSelf));
	}
}

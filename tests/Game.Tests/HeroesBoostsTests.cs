using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// Jobs 13, 14, 15 and 19 in level 1, played through the device, and the rules they rest on.
public class HeroesBoostsTests
{
	// The path on screen: at (0, 0, -4), beside tower spot 9, and at (-16, 0, 5).
	const string Path = "tap 640 331\n", PathFar = "tap 501 400\n";
	const string NoNewEnemies = "NewEnemysTipSmallEnemyOne=1";
	const string BuildSoldiers = "wait 1.5\ntap \"Tower Place 9\"\nwait 0.5\nclick \"ButtonPrefab(Clone)[3]\"\n"
		+ "wait 0.3\nclick \"ButtonPrefab(Clone)[3]\"\nwait 1\nclick \"Button - WikiItemBack\"\n";
	const string Wave = "click \"Button - Wave\"\n";

	static string Boost(string button)
	{
		return "click \"BuildBox - Parent\"\nwait 0.5\nclick \"Button - " + button + "\"\n" + Path + "wait 0.5\n";
	}

	static string Wait(int seconds)
	{
		return string.Concat(Enumerable.Repeat("wait 1\n", seconds));
	}

	// Job 13: the soldiers go where the tower menu sends them, kill the wave's enemies, die and revive there.
	[Fact]
	public void Job13_SoldiersMoveToTheRallyPointFightDieAndRevive()
	{
		UnitValues.SoliderLevel = null;
		string screen = Play.Run("GameLevel", BuildSoldiers + "tap \"SoliderTower0(Clone)\"\ntap \"SoliderTower0(Clone)\"\nwait 0.5\n"
			+ "click \"ButtonPrefab(Clone)[0]\"\nwait 0.3\nclick \"ButtonPrefab(Clone)[0]\"\n"
			+ Path + Wave + Wait(45) + "screen\n", "CurrentLevel=1", "CurrentDifficulty=Extreme", "HeroInUseOne=-1", "HeroInUseTwo=-1", NoNewEnemies);
		Assert.Contains("Text - BuildBox: 424", screen);
		UnitFriendly[] soldiers = Object.FindObjectsOfType<UnitFriendly>();
		Assert.Equal(3, soldiers.Length);
		Assert.All(soldiers, s => Assert.True(s.IsAlive() && Vector3.Distance(s.transform.position, new Vector3(0, 0, -4)) < 3));
		// Built at 2 s; a later enable is a revive.
		Assert.Contains(soldiers, s => s.EnableTime > 10);
	}

	// Job 14: the heroes in use appear; a button selects one and the next ground tap sends it along the path;
	// it fights, its special attack comes after 12 s, the fat hero lays its 4 mines, and experience is saved.
	[Fact]
	public void Job14_HeroesAppearWalkWhereSentFightAndSaveExperience()
	{
		string screen = Play.Run("GameLevel", "wait 1.5\nscreen\nclick \"Button - Hero2\"\nscreen\n" + PathFar + "wait 4\nscreen\n"
			+ Wave + Wait(40), "CurrentLevel=1", "HeroInUseOne=1", "HeroInUseTwo=0", "HeroExp1=70", NoNewEnemies);
		string[] screens = screen.Split("[screen]");
		Assert.Contains("Text - Hero: Hero 2", screens[1]);
		Assert.Contains("Selected: tap the path", screens[2]);
		Assert.DoesNotContain("Selected", screens[3]);
		UnitHero girl = Object.FindObjectsOfType<UnitHero>().Single(h => h.heroType == UnitHero.HeroType.Girl);
		Assert.True(Vector3.Distance(girl.transform.position, new Vector3(-16, 0, 5)) < 1.5f);
		object special = girl.GetComponent<UnitFriendlyAttack>().SpecialAttackBase;
		float lastSpecial = (float)typeof(SpecialAttackBase).GetField("_LastAttackTime", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(special);
		Assert.InRange(lastSpecial, 12f, 45f);
		Assert.Equal(4, Object.FindObjectsOfType<Mine>().Length);
		Assert.Equal("2", Play.LastPrefs["HeroLevel1"]);
		Assert.True(int.Parse(Play.LastPrefs["HeroExp1"]) > 0);
	}

	// Job 15: each boost spends one saved count and does its effect; at 0 the buy panel opens.
	[Fact]
	public void Job15_BoostsSpendTheirCountsAndOpenTheBuyPanelAtZero()
	{
		string screen = Play.Run("GameLevel", "wait 1.5\nclick \"BuildBox - Parent\"\nwait 0.5\nscreen\nclick \"Button - Buildbox\"\n" + Path
			+ "wait 1\nscreen\n" + Boost("Soliders") + "wait 3\n" + Boost("Heal") + Wave + "wait 16\n" + Boost("Airstrike") + "wait 2\nscreen\n"
			+ Boost("Buildbox") + "screen\n", "CurrentLevel=1", "HeroInUseOne=-1", "HeroInUseTwo=-1", NoNewEnemies,
			"BuildBoxPrefs=1", "AirStrikePrefs=1", "SolidersCallPrefs=1", "HealUnitsPrefs=1");
		string[] screens = screen.Split("[screen]");
		Assert.Contains("Text - Airstrike Count: 1", screens[1]);
		Assert.Contains("Text - BuildBox: 1000", screens[2]);
		Assert.Contains("_Name: 3 x Build Box", screens[4]);
		Assert.Contains("_Owned: You have 0", screens[4]);
		Assert.Equal(2, Object.FindObjectsOfType<UnitFriendly>().Length);
		Assert.All(Object.FindObjectsOfType<UnitEnemy>(), e => Assert.False(e.IsAlive()));
		foreach (string key in new[] { "BuildBoxPrefs", "AirStrikePrefs", "SolidersCallPrefs", "HealUnitsPrefs" })
			Assert.Equal("0", Play.LastPrefs[key]);
	}

	// Job 15: the heal also revives the soldiers who died, at once instead of after their revive time.
	[Fact]
	public void Job15_HealRevivesTheDeadSoldiersAtOnce()
	{
		UnitValues.SoliderLevel = null;
		Play.Run("GameLevel", BuildSoldiers + Wave + "wait 28\n" + Boost("Heal") + "wait 1\n", "CurrentLevel=1", "CurrentDifficulty=Extreme",
			"HeroInUseOne=-1", "HeroInUseTwo=-1", NoNewEnemies, "HealUnitsPrefs=1");
		// The first died at 27 s: its own revive would come at 37 s.
		UnitFriendly[] soldiers = Object.FindObjectsOfType<UnitFriendly>();
		Assert.Equal(3, soldiers.Count(s => s.IsAlive()));
		Assert.Contains(soldiers, s => s.EnableTime > 30);
		Assert.Equal("0", Play.LastPrefs["HealUnitsPrefs"]);
	}

	// Job 19: the build hint until three towers are built, the hero-walk hint until a hero walks, and the new
	// enemy's page on its first coming.
	[Fact]
	public void Job19_HintsShowWhileTheirCountersSaySo()
	{
		string screen = Play.Run("GameLevel", "wait 1.5\nscreen\ntap \"HeroGirl(Clone)\"\n" + PathFar + BuildSoldiers + "wait 1\nscreen\n"
			+ Wave + "wait 1\nscreen\n", "CurrentLevel=1", "HeroInUseOne=1", "HeroInUseTwo=-1", "TowerBuilt=2");
		string[] screens = screen.Split("[screen]");
		Assert.Contains("Tap a tower spot to build a tower", screens[1]);
		Assert.Contains("Tap a hero's button, then the path", screens[1]);
		Assert.DoesNotContain("Tap a tower spot", screens[2]);
		Assert.DoesNotContain("Tap a hero's button", screens[2]);
		Assert.Contains("_Name: Slacker", screens[3]);
		Assert.Equal("3", Play.LastPrefs["TowerBuilt"]);
		Assert.Equal("1", Play.LastPrefs["HeroWalked"]);
		Assert.Equal("1", Play.LastPrefs["NewEnemysTipSmallEnemyOne"]);
		// With the counters done, none comes back.
		screen = Play.Run("GameLevel", "wait 1.5\nscreen\n", "CurrentLevel=1", "HeroInUseOne=1", "TowerBuilt=3", "HeroWalked=1");
		Assert.DoesNotContain("Text - Hint", screen);
	}

	// Hero stats grow with the saved level; 80 experience per level.
	[Fact]
	public void HeroDamageHealthAndExperienceByLevel()
	{
		Play.FreshPrefs("HeroLevel0=5", "HeroLevel1=3");
		Assert.Equal(8, UnitHero.GetHeroDamage(UnitHero.HeroType.FatMale));
		Assert.Equal(7, UnitHero.GetHeroDamage(UnitHero.HeroType.Girl));
		Assert.Equal(220, UnitHero.GetHeroHealth(UnitHero.HeroType.FatMale));
		Assert.Equal(116, UnitHero.GetHeroHealth(UnitHero.HeroType.Girl));
		Assert.Equal(173, UnitHero.GetHeroHealth(UnitHero.HeroType.Male));
		Assert.Equal(160, UnitHero.GetHeroExpMax(2));
	}

	// Soldiers revive after 8 s, after 6 s once the soldier upgrade reaches level 4.
	[Theory]
	[InlineData(3, 8f)]
	[InlineData(4, 6f)]
	public void SoldierReviveTimeByUpgrade(int upgrade, float revive)
	{
		Play.FreshPrefs("MaxLevelSoliders=" + upgrade);
		UnitValues.SoliderLevel = null;
		float time = 8;
		UnitValues.SetRevive(ref time);
		UnitValues.SoliderLevel = null;
		Assert.Equal(revive, time);
	}

	// Job 14: the fat hero lays its mines, is sent away along the path, and each mine the wave sets off is laid
	// again at that mine's corner around the hero, never on a corner another mine holds.
	[Fact]
	public void Job14_UsedMinesAreLaidAgainAtTheirOwnCorners()
	{
		Play.Run("GameLevel", "wait 6.5\nclick \"Button - Hero1\"\ntap 900 331\n" + Wave + Wait(30), "CurrentLevel=1",
			"HeroInUseOne=-1", "HeroInUseTwo=0", NoNewEnemies);
		Mine[] mines = Object.FindObjectsOfType<Mine>();
		Assert.Equal(4, mines.Length);
		Assert.Contains(mines, m => m.transform.position.x > 20);
		Assert.All(mines, m => Assert.Single(mines, n => Vector3.Distance(m.transform.position, n.transform.position) < 1));
	}

	// Job 14: the girl's and the male hero's special shots fly nose first, so each lands pointing down.
	[Fact]
	public void Job14_SpecialShotsLandNoseFirst()
	{
		Play.Run("GameLevel", "wait 1.5\n" + Wave + Wait(35), "CurrentLevel=1", "HeroInUseOne=1", "HeroInUseTwo=3", NoNewEnemies);
		var pool = (System.Collections.Generic.Dictionary<GameObject, System.Collections.Generic.List<GameObject>>)SceneKit.Get(ReferanceHandler.instance, "_Pool");
		foreach (GameObject shot in new[] { ReferanceHandler.instance.GirlHeroBulletBlue, ReferanceHandler.instance.MaleHeroGranade })
		{
			GameObject[] landed = pool[shot].Where(g => !g.activeSelf).ToArray();
			Assert.NotEmpty(landed);
			Assert.All(landed, g => Assert.True(g.transform.forward.y < 0));
		}
	}
}

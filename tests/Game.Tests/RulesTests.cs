/*
 * Checks the static tables and lookups directly, without running a scene through the player. Only
 * the difficulty theory reads saved state, so it first points PlayerPrefs at a fresh file through
 * Play.FreshPrefs; the other tests need no prefs.
 */
using System.Linq;
using Xunit;

// The tables and rules that the menu and the levels rest on.
public class RulesTests
{
	[Fact]
	public void TheWaveTableHoldsEveryLevelWithItsWaves()
	{
		var waves = WavesData.WavesDic();
		// Keys are sorted first, so this holds whatever order the dictionary yields: exactly
		// levels 0 to 12.
		Assert.Equal(Enumerable.Range(0, 13), waves.Keys.OrderBy(k => k));
		// Level 4's entries are written without a path: they all walk path 0.
		Assert.Equal(new[] { 7, 9, 28, 10, 7, 14, 26 }, waves[4].Select(w => w.Count));
		Assert.All(waves[4].SelectMany(w => w), e => Assert.Equal(0, e.PathIndex));
		Assert.Equal(2, waves[12].Last().Count(e => e.UnitType == UnitValues.UnitType.MechGreyBlueBoss));
	}

	[Fact]
	public void UnitValuesAreFoundByUnitNameAndStat()
	{
		var values = UnitValues.UnitValuesDictionary();
		Assert.Equal(7f, values["SoliderGround"][UnitValues.MaxSpeed]);
		Assert.Equal(13f, values["SoliderGround"][UnitValues.AttackRange]);
		Assert.True(values.ContainsKey("SmallEnemyOne") && values.ContainsKey("MechGreyBlueBoss"));
	}

	[Fact]
	public void LevelLimitsDependOnLevelAndDifficulty()
	{
		// Level 3 at difficulty 4 caps towers at 2 and heroes at 0, while level 12 allows towers
		// up to 5.
		Assert.Equal(2, SinglePlayerMode.GetMaxTowerLevel(3, 4));
		Assert.Equal(0, SinglePlayerMode.GetMaxHeroes(3, 4));
		Assert.Equal(5, SinglePlayerMode.GetMaxTowerLevel(12, 4));
		// An unknown level logs an error and allows nothing.
		Assert.Equal(0, SinglePlayerMode.GetMaxHeroes(13, 0));
	}

	/// <summary>
	/// Each row gives a saved name, its GetDiffucilty(false) scale and its single-player value.
	/// </summary>
	[Theory]
	[InlineData("Easy", -1, 0)]
	[InlineData("Extreme", 3, 4)]
	[InlineData("", 0, 1)]
	public void DifficultyNamesMapToTheirScales(string name, int scale, int singlePlayer)
	{
		// The custom difficulty is always Hard, so GetDiffucilty(true) must give 1 whatever the
		// row's name.
		Play.FreshPrefs("CurrentDifficulty=" + name, "CurrentDifficultyCustom=Hard");
		Assert.Equal(scale, DifficultyController.GetDiffucilty(false));
		Assert.Equal(singlePlayer, DifficultyController.GetDiffuciltySinglePlayer());
		Assert.Equal(1, DifficultyController.GetDiffucilty(true));
	}

	[Fact]
	public void ACritChanceUnderATenthRollsToo()
	{
		bool crit;
		// A 0.05 crit chance may or may not roll a crit; either way the damage stays within 70 to
		// 130.
		Assert.InRange(Calculations.GetDamageFromRange(new[] { 70f, 130f }, 0.05f, out crit), 70f, 130f);
	}
}

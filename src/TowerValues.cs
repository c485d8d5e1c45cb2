using System.Collections.Generic;

/// <summary>
/// Balance table for the towers: build and upgrade prices, damage per upgrade level, and attack
/// rate and range per tower type.
/// </summary>
public static class TowerValues
{
	/// <summary>
	/// Unity stores serialized enums by value. SyncTowers sends (int)TowerType * 10 + level, so
	/// Cannon to Soliders must stay 1 to 4; None (0) is an empty spot.
	/// </summary>
	public enum TowerType
	{
		None, Cannon, Railgun, Tesla, Soliders, Flag, MissleLauncher
	}

	/// <summary>
	/// Cast to int into TowerBase.FrozenType and sent as is by SyncTowers, whose clone shows the
	/// freeze block for 2.
	/// </summary>
	public enum FrozenTypes
	{
		None, Destroy, Block
	}

	/// <summary>
	/// Index 0 is the build price and index k the cost of upgrading to level k. Towers have five
	/// levels, soldiers four.
	/// </summary>
	public static int[] CannonPrice = { 120, 160, 220, 300, 400 };
	public static int[] RailgunPrice = { 100, 150, 210, 290, 390 };
	public static int[] TeslaPrice = { 90, 130, 190, 260, 350 };
	public static int[] SolidersPrice = { 100, 150, 200, 260 };

	/// <summary>
	/// Base damage per upgrade level (the shop's model index reads the same tables). Soldiers
	/// index theirs by UnitFriendlyAttack.Level, like UnitValues.SolidersHealth.
	/// </summary>
	public static int[] CannonUpgradeDamage = { 50, 65, 85, 110, 140 };
	public static int[] RailgunUpgradeDamage = { 45, 60, 80, 105, 135 };
	public static int[] TeslaUpgradeDamage = { 20, 28, 38, 50, 65 };
	public static int[] SolidersUpgradeDamage = { 10, 14, 18, 22 };

	private static Dictionary<string, Dictionary<string, object>> _TowerValuesDictionary;

	/// <summary>
	/// Keyed by TowerType name, then by UnitValues.AttackRate (seconds between shots) and
	/// UnitValues.AttackRange. The values are boxed floats. Built on the first call and kept.
	/// </summary>
	public static Dictionary<string, Dictionary<string, object>> TowerValuesDictionary()
	{
		if (_TowerValuesDictionary == null)
		{
			_TowerValuesDictionary = new Dictionary<string, Dictionary<string, object>>();
			AddTowerValues(TowerType.Cannon, 2f, 15f);
			AddTowerValues(TowerType.Railgun, 1.5f, 20f);
			AddTowerValues(TowerType.Tesla, 1f, 18f);
			AddTowerValues(TowerType.Soliders, 1f, 18f);
		}
		return _TowerValuesDictionary;
	}

	private static void AddTowerValues(TowerType type, float attackRate, float attackRange)
	{
		Dictionary<string, object> values = new Dictionary<string, object>();
		values.Add(UnitValues.AttackRate, attackRate);
		values.Add(UnitValues.AttackRange, attackRange);
		_TowerValuesDictionary.Add(type.ToString(), values);
	}
}

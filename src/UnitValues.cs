/*
 * Holds base stats for every unit type and the soldier upgrade multipliers. Stats are public
 * constants named Value_, then a UnitType name, then a stat suffix such as Health or Damage. On
 * its first call, UnitValuesDictionary builds a lookup from unit name to stat suffix to boxed
 * value by reflecting over those fields. The string constants give the suffixes callers use as
 * keys. The upgrade helpers adjust a caller's variable by ref, according to a soldier upgrade
 * level read once from UserData and then cached.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Reflection;


public static class UnitValues
{

    private const string FieldsStart = "Value_";

    /// <summary>
    /// These are the stat keys inside each unit's entry. They equal the suffixes after the unit
    /// name in the Value_ fields; for example, Value_SniperEnemyDamage is stored under Damage.
    /// </summary>
    public const string MaxHealth = "Health";
    public const string Armor = "Armor";
    public const string Resistance = "Resistance";
    public const string MaxSpeed = "Speed";
    public const string Damage = "Damage";
    public const string AttackRate = "AttackRate";
    public const string AttackRange = "AttackRange";

    /// <summary>
    /// CreateDictionary matches field names against these enum names, so a new unit type needs
    /// constants named Value_ plus its name plus a stat to get an entry.
    /// </summary>
    public enum UnitType
    {
        SoliderGround, SoliderFly, Hero, SmallEnemyOne, 
        MedEnemyOne, SniperEnemy, BigEnemyOne, SmallEnemyFly, 
        MedEnemyFly, MechEnemyGreen, MechEnemyOrange, MechEnemyYellow, 
        MechEnemyBig, YellowHornBoss, GreyRobotBoss, MechGreyBlueBoss
    }
    /// <summary>
    /// As many names as UnitType has members, listed in the same order.
    /// </summary>
    public static string[] UnitNames ={ "SoliderGround", "SoliderFly", "Hero", "Slacker", "Whipos", "Sniffer", "Grunt", "SlackJet", "GH88", "Scorpanos", "Fridge", "Porter", "Kring", "Frier", "Gervol", "Dome" };
    public static string[] EnemyDescriptions ={
        "the weakest enemy\navrage speed\nlow health",
        "medium enemy\navrage speed\nmedium health",
        "medium enemy\nlargest attack range\navrage speed and high damage",
        "big tank enemy\navrage attack damage\navrage speed and high health",
        "small flying enemy\ndoesnt stop for ground units\nfast speed",
        "medium flying enemy\nincrease speed on first hit\nfast speed",
        "medium enemy\nfast speed\nmedium health",
        "medium enemy\nfreeze and block towers\nslow speed high health",
        "medium enemy\nteleport on hit\nmedium speed", "big enemy\nsummon space ships support\nslow speed and high health",
        "boss enemy\navrage speed\nhigh damage and high health",
        "boss enemy\navrage speed\nhigh damage and high health",
        "boss enemy\ndestroy towers\nslow speed\nhigh damage and high health" 
    };

    #region values
    /// <summary>
    /// SoliderGround and SoliderFly have no Health or Armor constants, so their dictionary entries
    /// lack those keys. SolidersHealth and SolidersArmor below hold four values each.
    /// </summary>
    public const float Value_SoliderGroundResistance = 0;
    public const float Value_SoliderGroundSpeed = 7;
    public const float Value_SoliderGroundDamage = 1;
    public const float Value_SoliderGroundAttackRate = 0.5f;
    public const float Value_SoliderGroundAttackRange = 13;
    // upgraded solider values
    public static int[] SolidersHealth = { 50, 70, 90, 110 };
    public static int[] SolidersArmor = { 0, 1, 2, 3 };

    public const float Value_SoliderFlyResistance = 0;
    public const float Value_SoliderFlySpeed = 10;
    public const float Value_SoliderFlyDamage = 1;
    public const float Value_SoliderFlyAttackRate = 0.5f;
    public const float Value_SoliderFlyAttackRange = 13;

    public const float Value_HeroHealth = 50;
    public const float Value_HeroArmor = 0;
    public const float Value_HeroResistance = 0;
    public const float Value_HeroSpeed = 7;
    public const float Value_HeroDamage = 1;
    public const float Value_HeroAttackRate = 0.5f;
    public const float Value_HeroAttackRange = 13;

    public const float Value_SmallEnemyOneHealth = 80;
    public const float Value_SmallEnemyOneArmor = 0;
    public const float Value_SmallEnemyOneResistance = 0;
    public const float Value_SmallEnemyOneSpeed = 3;
    public const float Value_SmallEnemyOneDamage = 5;
    public const float Value_SmallEnemyOneAttackRate = 0.5f;
    public const float Value_SmallEnemyOneAttackRange = 10;

    public const float Value_MedEnemyOneHealth = 170;
    public const float Value_MedEnemyOneArmor = 0;
    public const float Value_MedEnemyOneResistance = 0;
    public const float Value_MedEnemyOneSpeed = 3;
    public const float Value_MedEnemyOneDamage = 10;
    public const float Value_MedEnemyOneAttackRate = 0.5f;
    public const float Value_MedEnemyOneAttackRange = 10;

    public const float Value_SniperEnemyHealth = 150;
    public const float Value_SniperEnemyArmor = 5;
    public const float Value_SniperEnemyResistance = 1;
    public const float Value_SniperEnemySpeed = 3;
    public const float Value_SniperEnemyDamage = 45;
    public const float Value_SniperEnemyAttackRate = 0.5f;
    public const float Value_SniperEnemyAttackRange = 20;

    public const float Value_BigEnemyOneHealth = 320;
    public const float Value_BigEnemyOneArmor = 5;
    public const float Value_BigEnemyOneResistance = 0;
    public const float Value_BigEnemyOneSpeed = 3;
    public const float Value_BigEnemyOneDamage = 18;
    public const float Value_BigEnemyOneAttackRate = 0.5f;
    public const float Value_BigEnemyOneAttackRange = 8;

    public const float Value_SmallEnemyFlyHealth = 50;
    public const float Value_SmallEnemyFlyArmor = 0;
    public const float Value_SmallEnemyFlyResistance = 0;
    public const float Value_SmallEnemyFlySpeed = 5;
    public const float Value_SmallEnemyFlyDamage = 5;
    public const float Value_SmallEnemyFlyAttackRate = 0.5f;
    public const float Value_SmallEnemyFlyAttackRange = 10;

    public const float Value_MedEnemyFlyHealth = 100;
    public const float Value_MedEnemyFlyArmor = 0;
    public const float Value_MedEnemyFlyResistance = 0;
    public const float Value_MedEnemyFlySpeed = 5;
    public const float Value_MedEnemyFlyDamage = 38;
    public const float Value_MedEnemyFlyAttackRate = 0.5f;
    public const float Value_MedEnemyFlyAttackRange = 15;

    public const float Value_MechEnemyGreenHealth = 120;
    public const float Value_MechEnemyGreenArmor = 3;
    public const float Value_MechEnemyGreenResistance = 0;
    public const float Value_MechEnemyGreenSpeed = 5;
    public const float Value_MechEnemyGreenDamage = 5;
    public const float Value_MechEnemyGreenAttackRate = 0.5f;
    public const float Value_MechEnemyGreenAttackRange = 10;

    public const float Value_MechEnemyOrangeHealth = 650;
    public const float Value_MechEnemyOrangeArmor = 5;
    public const float Value_MechEnemyOrangeResistance = 0;
    public const float Value_MechEnemyOrangeSpeed = 2;
    public const float Value_MechEnemyOrangeDamage = 20;
    public const float Value_MechEnemyOrangeAttackRate = 8;
    public const float Value_MechEnemyOrangeAttackRange = 15;

    public const float Value_MechEnemyYellowHealth = 250;
    public const float Value_MechEnemyYellowArmor = 3;
    public const float Value_MechEnemyYellowResistance = 1;
    public const float Value_MechEnemyYellowSpeed = 5;
    public const float Value_MechEnemyYellowDamage = 5;
    public const float Value_MechEnemyYellowAttackRate = 0.5f;
    public const float Value_MechEnemyYellowAttackRange = 10;

    public const float Value_MechEnemyBigHealth = 550;
    public const float Value_MechEnemyBigArmor = 3;
    public const float Value_MechEnemyBigResistance = 0;
    public const float Value_MechEnemyBigSpeed = 2;
    public const float Value_MechEnemyBigDamage = 22;
    public const float Value_MechEnemyBigAttackRate = 0.5f;
    public const float Value_MechEnemyBigAttackRange = 12;

    public const float Value_YellowHornBossHealth = 1700;
    public const float Value_YellowHornBossArmor = 3;
    public const float Value_YellowHornBossResistance = 0;
    public const float Value_YellowHornBossSpeed = 3;
    public const float Value_YellowHornBossDamage = 65;
    public const float Value_YellowHornBossAttackRate = 0.5f;
    public const float Value_YellowHornBossAttackRange = 17;

    public const float Value_GreyRobotBossHealth = 2550;
    public const float Value_GreyRobotBossArmor = 3;
    public const float Value_GreyRobotBossResistance = 0;
    public const float Value_GreyRobotBossSpeed = 3;
    public const float Value_GreyRobotBossDamage = 88;
    public const float Value_GreyRobotBossAttackRate = 0.5f;
    public const float Value_GreyRobotBossAttackRange = 10;

    public const float Value_MechGreyBlueBossHealth = 1550;
    public const float Value_MechGreyBlueBossArmor = 3;
    public const float Value_MechGreyBlueBossResistance = 0;
    public const float Value_MechGreyBlueBossSpeed = 2;
    public const float Value_MechGreyBlueBossDamage = 120;
    public const float Value_MechGreyBlueBossAttackRate = 15;
    public const float Value_MechGreyBlueBossAttackRange = 12;

    #endregion

    /// <summary>
    /// Maps a unit name, for example SniperEnemy, to its stat suffixes and values, for example
    /// Damage to 45.
    /// </summary>
    private static Dictionary<string, Dictionary<string, object>> _UnitValuesDictionary;

    public static Dictionary<string, Dictionary<string, object>> UnitValuesDictionary()
    {
        // Built once and then reused; only CreateDictionary assigns it.
        if(_UnitValuesDictionary == null)
        {
            CreateDictionary();
        }
        return _UnitValuesDictionary;
    }

   private static void CreateDictionary()
    {

        _UnitValuesDictionary = new Dictionary<string, Dictionary<string, object>>();

        List<string> unitTypesList = new List<string>();
        // Enum.GetValues yields every UnitType member, and their names become the keys of the
        // outer dictionary.
        Array unitValues = Enum.GetValues(typeof(UnitType));
        for (int i = 0; i < unitValues.Length; i++)
        {
            unitTypesList.Add(unitValues.GetValue(i).ToString());
        }

        // GetFields with no arguments returns only public fields, so the private FieldsStart is
        // skipped. Public fields such as UnitNames or SoliderLevel are filtered out because their
        // names lack Value_.
        FieldInfo[] allFields = typeof(UnitValues).GetFields();
        foreach (var field in allFields)
        {
            if (field.Name.Contains(FieldsStart))
            {
                // Strips the prefix: Value_SniperEnemyDamage becomes SniperEnemyDamage, and the
                // matching below leaves Damage.
                string fieldName = field.Name.Replace(FieldsStart, string.Empty);

                foreach (string unitName in unitTypesList)
                {
                    // Matching uses Contains, and after a match the unit name is removed, so later
                    // unit names are tested against the stat suffix alone. No current unit name
                    // contains another, so each field lands under exactly one unit.
                    if (fieldName.Contains(unitName))
                    {
                        fieldName = fieldName.Replace(unitName, string.Empty);
                        if (!_UnitValuesDictionary.ContainsKey(unitName))
                        {
                            // Each unit's inner dictionary is created on its first matching field.
                            _UnitValuesDictionary.Add(unitName, new Dictionary<string, object>());
                        }
                        // Dictionary.Add throws on a repeated key, so two constants for the same
                        // unit and stat suffix would stop the build. For a static field, GetValue
                        // returns the value boxed as object, here a float.
                        _UnitValuesDictionary[unitName].Add(fieldName, field.GetValue(typeof(UnitValues)));
                    }
                }
            }
        }


    }

    #region upgradables

    /// <summary>
    /// Cached upgrade level. Setting it back to null makes the next helper call read
    /// MaxLevelSoliders from UserData again.
    /// </summary>
    public static int? SoliderLevel;

    /// <summary>
    /// All upgrade helpers read the level through GetSolidersUpgradeLevels and change the caller's
    /// variable in place through ref.
    /// </summary>
    public static void SetDamageMultiply(ref float damage)
    {
        if(GetSolidersUpgradeLevels() >= 3)
        {
            // The two boosts stack: at level 7 or above, a damage of 10 becomes 10 * 1.3 * 1.3 =
            // 16.9.
            damage = damage * 1.3f;
        }
        if (GetSolidersUpgradeLevels() >= 7)
        {
            damage = damage *1.3f;
        }
    }

    public static void SetHealthMultiply(ref float health)
    {
        if (GetSolidersUpgradeLevels() >= 1)
        {
            health = health * 1.3f;
        }
        if (GetSolidersUpgradeLevels() >= 6)
        {
            health = health*1.3f;
        }
        // Health is truncated after scaling: 50 at level 6 gives 50 * 1.3 * 1.3 = 84.5, stored as
        // 84.
        health = (int)health;
    }

    public static void SetRevive(ref float reviveTime)
    {
        if (GetSolidersUpgradeLevels() >= 4)
        {
            // From level 4 the revive time is set to 6 whatever the caller passed; below that it
            // is left unchanged.
            reviveTime = 6;
        }
    }

    private static int GetSolidersUpgradeLevels()
    {
        if (!SoliderLevel.HasValue)
        {
            SoliderLevel = UserData.GetInt("MaxLevelSoliders");
        }
        return SoliderLevel.Value;
    }
    #endregion
}

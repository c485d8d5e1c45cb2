using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Tesla tower: electric damage (type 9, which slows enemies, see UnitEnemy) to its target and up
/// to three more enemies in its range, so it hits 1 to 4 enemies a shot. There are no tesla effect
/// prefabs.
/// </summary>
public class TowerTesla : TowerRailgun
{
    private const int _TeslaHit = 9;
    private const int _MaxEnemiesHit = 4;

    protected override void Awake()
    {
        Create(TowerValues.TeslaPrice, "MaxLevelTesla", ReferanceHandler.instance.TeslaTower);
    }

    protected override void HandleAttack(UnitBase target)
    {
        if (SyncTowers.instance != null)
        {
            SyncTowers.instance.TowerAttack(this, target);
        }

        // Towers owned by the enemy show the shot but deal no damage here.
        if (BelongToEnemy)
        {
            return;
        }

        var enemysToHit = new List<UnitBase> { target };
        List<UnitBase> enemysInRange;
        if (!BelongToBot)
        {
            enemysInRange = DistanceObserver.instance.GetUnitsInArea(true, AttackRange, transform.position, _MaxEnemiesHit);
        }
        else
        {
            enemysInRange = DistanceObserverBot.instance.GetUnitsInArea(true, AttackRange, transform.position, _MaxEnemiesHit);
        }

        if (enemysInRange != null)
        {
            foreach (var enemy in enemysInRange)
            {
                if (enemysToHit.Count < _MaxEnemiesHit && !enemysToHit.Contains(enemy))
                {
                    enemysToHit.Add(enemy);
                }
            }
        }

        foreach (var enemy in enemysToHit)
        {
            bool criticalDamageMade;
            enemy.ChangeHealth(Calculations.GetDamageFromRange(DamageRange, _CriticalChance, out criticalDamageMade), _TeslaHit);
            if (criticalDamageMade)
            {
                GeneralHelper.instance.OnCriticalDamageMade(enemy.transform.position, DamageRange[1], this);
            }
        }
    }

    protected override void ChangeValuesByTowerLevel()
    {
        _Damage = TowerValues.TeslaUpgradeDamage[TowerUpgradeLevel];
    }
}

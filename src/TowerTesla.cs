using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Tesla tower: electric damage (type 9, which slows enemies, see UnitEnemy) to its target and up
/// to three more enemies in its range, so it hits 1 to 4 enemies a shot. There are no tesla effect
/// prefabs.
/// </summary>
public class TowerTesla : TowerBase
{
    private const int _TeslaHit = 9;
    private const int _MaxEnemiesHit = 4;

    private void Awake()
    {
        // As in TowerCannon, these must be set before SetValues.
        _UpgradesCosts = TowerValues.TeslaPrice;
        _UpgradeTowerModelLevels = new[] { 1, 3, 5, 8 };
        _MaxUpgradedLevel = UserData.GetInt("MaxLevelTesla");

        _TowerUpgradeForms = ReferanceHandler.instance.TeslaTower;

        SetValues(TowerType);

        Attack += HandleAttack;
    }

    private void HandleAttack(UnitBase target)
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

    private void OnEnable()
    {
        if (!BelongToBot)
        {
            DistanceObserver.instance.Register(DistanceObserver.ListType.Tower, true, this);
        }
        else
        {
            DistanceObserverBot.instance.Register(DistanceObserver.ListType.Tower, true, this);
        }
    }
    private void OnDisable()
    {
        if (!BelongToBot)
        {
            DistanceObserver.instance.Register(DistanceObserver.ListType.Tower, false, this);
        }
        else
        {
            DistanceObserverBot.instance.Register(DistanceObserver.ListType.Tower, false, this);
        }
    }
    protected override void ChangeValuesByTowerLevel()
    {
        _Damage = TowerValues.TeslaUpgradeDamage[TowerUpgradeLevel];
    }

    /// <summary>
    /// The tesla steps of UpgradeTowerShop: range +10% from saved level 2, damage +10% from 4 and
    /// again from 7, critical chance +0.2 from 6.
    /// </summary>
    protected override void ChangeValuesByUpgrades()
    {
        float rangeMultiple = 1;
        float damageMultiple = 1;
        float criticalMultiple = 0;

        if (_MaxUpgradedLevel >= 2)
        {
            rangeMultiple += 0.1f;
        }

        if (_MaxUpgradedLevel >= 4)
        {
            damageMultiple += 0.1f;
        }

        if (_MaxUpgradedLevel >= 6)
        {
            criticalMultiple += 0.2f;
        }

        if (_MaxUpgradedLevel >= 7)
        {
            damageMultiple += 0.1f;
        }

        _Damage *= damageMultiple;
        AttackRange *= rangeMultiple;
        _CriticalChance += criticalMultiple;

        DamageRange = Calculations.GetDamageRange(_Damage);
    }
}

using UnityEngine;

/// <summary>
/// Railgun ("plasma tower" in the menus and shop): fast, long-range shots at a single target, hit
/// at once with railgun damage (type 7). There are no railgun bullet or effect prefabs.
/// </summary>
public class TowerRailgun : TowerBase
{
    private const int _RailgunHit = 7;

    protected virtual void Awake()
    {
        Create(TowerValues.RailgunPrice, "MaxLevelPlasma", ReferanceHandler.instance.RailgunTower);
    }

    /// <summary>
    /// Shared with the tesla tower. As in TowerCannon, the tables must be set before SetValues.
    /// </summary>
    protected void Create(int[] prices, string shopKey, GameObject[] upgradeForms)
    {
        _UpgradesCosts = prices;
        _UpgradeTowerModelLevels = new[] { 1, 3, 5, 8 };
        _MaxUpgradedLevel = UserData.GetInt(shopKey);

        _TowerUpgradeForms = upgradeForms;

        SetValues(TowerType);

        Attack += HandleAttack;
    }

    protected virtual void HandleAttack(UnitBase target)
    {
        if (SyncTowers.instance != null)
        {
            SyncTowers.instance.TowerAttack(this, target);
        }

        SoundHandler.Play(gameObject, SoundHandler.SoundId.PlasmaShoot);

        // Towers owned by the enemy show the shot but deal no damage here.
        if (BelongToEnemy)
        {
            return;
        }

        bool criticalDamageMade;
        target.ChangeHealth(Calculations.GetDamageFromRange(DamageRange, _CriticalChance, out criticalDamageMade), _RailgunHit);
        if (criticalDamageMade)
        {
            GeneralHelper.instance.OnCriticalDamageMade(target.transform.position, DamageRange[1], this);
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
        _Damage = TowerValues.RailgunUpgradeDamage[TowerUpgradeLevel];
    }

    /// <summary>
    /// The plasma and tesla steps of UpgradeTowerShop: range +10% from saved level 2, damage +10% from 4 and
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

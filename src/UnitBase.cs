using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Base of friendly units and enemies: type and side flags, health (UnitHealth), death and revive,
/// the unit's progress along the paths, and its report to SyncUnits in multiplayer.
/// </summary>
public class UnitBase : MonoBehaviour
{
    /// <summary>
    /// Damage type that heals instead of hurting (UnitFriendly.HealOverTime, BoostsHeal).
    /// </summary>
    protected const int _HealAttackType = 10;

    // Sync ids start at 1, because an id of 0 means "no target" to SyncUnits and SyncTowers.
    private static int _LastMultiplayerId;

    public UnitValues.UnitType UnitType;
    public bool IsFlying;
    [HideInInspector]
    public bool BelongToEnemy;
    [HideInInspector]
    public bool BelongToBot;

    [HideInInspector]
    public int MultiplayerId;
    [HideInInspector]
    public int EnemyMultiplayerId;
    [HideInInspector]
    public bool MultiplayerEnemyCreate;
    [HideInInspector]
    public float EnableTime;

    public UnitHealth UnitHealth;

    /// <summary>
    /// Path index to point index; a larger sum means further along (CalculatedPosition).
    /// </summary>
    public Dictionary<int, int> PositionsInPaths;

    public event Action OnDeath;
    public event Action OnRevive;

    protected void CreateClasses(UnitValues.UnitType unitType)
    {
        MultiplayerId = ++_LastMultiplayerId;
        UnitHealth = new UnitHealth(unitType, transform, this);
        UnitHealth.OnDeathEvent += HandleHealthDeath;
    }

    private void HandleHealthDeath()
    {
        // UnitHealth.OnDeath can also come from outside (SyncUnits removes a remote unit), so the
        // health is emptied here as well.
        UnitHealth.Health = 0;

        if (SyncUnits.instance != null)
            SyncUnits.instance.UnitDead(this);

        if (OnDeath != null)
            OnDeath();
    }

    /// <summary>
    /// Brings the unit back with full health, activating it if it was put away.
    /// </summary>
    public virtual void Revive()
    {
        if (!gameObject.activeSelf)
            gameObject.SetActive(true);

        UnitHealth.OnRevive();

        if (OnRevive != null)
            OnRevive();
    }

    public bool IsAlive()
    {
        return UnitHealth != null && UnitHealth.Health > 0 && gameObject.activeInHierarchy;
    }

    public virtual void GetPathPoints()
    {
        PositionsInPaths = PathsHandler.instance.PositionInPaths(transform.position);
    }

    public void PathPointChanged(Dictionary<int, int> positionsInPaths)
    {
        PositionsInPaths = positionsInPaths;
    }

    /// <summary>
    /// Sums every path position of the unit, as TowerBase does for its targets: {3, 7} gives 10.
    /// </summary>
    public int CalculatedPosition(UnitBase unit)
    {
        int calculatedPosition = 0;
        if (unit.PositionsInPaths == null)
        {
            unit.GetPathPoints();
        }
        foreach (int key in unit.PositionsInPaths.Keys)
        {
            calculatedPosition += unit.PositionsInPaths[key];
        }

        return calculatedPosition;
    }

    public virtual void SetInfoPanelValues()
    {
        float damage = (float)UnitValues.UnitValuesDictionary()[UnitType.ToString()][UnitValues.Damage];
        GeneralHelper.instance.InsertInfoPanelData(Calculations.GetDamageRange(damage), UnitHealth.Health, UnitHealth.Armor, true, this);
    }

    /// <summary>
    /// Damage by attack type (1 unit shot, 7 railgun, 8 cannon, 9 tesla, 11 girl hero special);
    /// type 10 heals by that amount instead. A dead unit is not healed.
    /// </summary>
    public virtual void ChangeHealth(float damage, int attackType = 0)
    {
        if (attackType == _HealAttackType)
        {
            if (UnitHealth.Health > 0)
                UnitHealth.Heal(damage);
            return;
        }

        UnitHealth.TakeDamage(damage, attackType);
    }

    /// <summary>
    /// Called as the unit is enabled: stamps EnableTime and reports the unit to SyncUnits. The
    /// synced type is UnitType * 10 plus the hero type for heroes (SyncUnits.UnitData).
    /// </summary>
    public void MultiplayerChange()
    {
        EnableTime = Time.time;

        if (SyncUnits.instance == null)
            return;

        UnitHero hero = this as UnitHero;
        SyncUnits.instance.UnitChange(this, hero != null ? (int)hero.heroType : 0);
    }
}

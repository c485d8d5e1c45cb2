/*
 * A tower-attacking behaviour that claims a tower by writing its own GameObject into
 * FreezeAttacker, hands itself to the tower through SetDestroyTower, and reports the target to
 * SyncUnits. OnAttackStart and OnFinishClickingOrDestroyTower return early for units marked
 * BelongToEnemy. The finish method clears the movement target and reports no tower.
 */
using UnityEngine;

public class UnitAttackTowerDestroy : UnitEnemyAttackTowerBase
{
    protected override void Start()
    {
        base.Start();
        _UnitEnemy = GetComponent<UnitEnemy>();
        _EnemyMovement = GetComponent<EnemyMovement>();
        SetValues(_UnitEnemy.UnitType);

        // Assigned after SetValues, so this is the rate in effect once Start finishes.
        AttackRate = 0.5f;
    }
    protected override void OnAttackStart(TowerBase target)
    {
        if (_UnitEnemy.BelongToEnemy)
        {
            return;
        }
        // A tower already claimed by any attacker, this one included, is skipped.
        if (target.FreezeAttacker != null)
        {
            return;
        }

        // The previous claim is released only while that tower is not blocked; a blocked tower
        // keeps this unit as its attacker.
        if ((_ClaimedTower != null) && (_ClaimedTower.FreezeAttacker == this.gameObject) && (!_ClaimedTower.IsBlocked))
        {
            _ClaimedTower.FreezeAttacker = null;
        }

        target.FreezeAttacker = this.gameObject;
        _ClaimedTower = target;
        _ClaimedTower.SetDestroyTower(this);

        if (SyncUnits.instance != null)
        {
            SyncUnits.instance.UnitAttackTower(_UnitEnemy, target);

        }
        Debug.Log("start " + target.transform.position);
    }

    public void OnFinishClickingOrDestroyTower()
    {
        if (_UnitEnemy.BelongToEnemy)
        {
            return;
        }
        _EnemyMovement.OnHaveTargetChanged(false);
        // Sets the last attack time 15 seconds after the current time rather than at it.
        _LastAttackTime = Time.time + 15;
        if (SyncUnits.instance != null)
        {
            SyncUnits.instance.UnitAttackTower(_UnitEnemy, null);

        }
        Debug.Log("end ");

    }
    protected override void OnAttackEnd(TowerBase target)
    {
        
    }
    protected override void SetShootEffectDefaultImplementation()
    {
        MuzzFlash = ReferanceHandler.instance.FreezerBulletMuzz;
        Bullet = ReferanceHandler.instance.FreezerBullet;
        HitEffect = ReferanceHandler.instance.FreezerBulletHitEffect;
        Debug.Log("end 2");

    }

    /// <summary>
    /// Keeps this unit on its last tower while that tower is blocked and still claimed by this
    /// unit; otherwise returns null.
    /// </summary>
    protected override TowerBase SpecificTowerToAttack()
    {
        if ((!_UnitEnemy.BelongToEnemy) && (_LastTowerAttacked != null) && (_LastTowerAttacked.IsBlocked) && (_LastTowerAttacked.FreezeAttacker == this.gameObject))
        {
            return _LastTowerAttacked;
        }
        return null;
    }
}

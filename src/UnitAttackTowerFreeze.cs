/*
 * A tower-attacking behaviour that claims a tower through FreezeAttacker when an attack starts
 * and, when the attack ends, blocks that tower with TowerFreezeBlock. Units marked BelongToEnemy
 * neither claim nor block. Each claim and release is reported to SyncUnits, and a null tower is
 * stored as target id -1.
 */
using UnityEngine;

public class UnitAttackTowerFreeze : UnitEnemyAttackTowerBase
{
    protected override void Start()
    {
        base.Start();
        _UnitEnemy = GetComponent<UnitEnemy>();
        _EnemyMovement = GetComponent<EnemyMovement>();
        SetValues(_UnitEnemy.UnitType);
    }
    protected override void OnAttackStart(TowerBase target)
    {
        if (_UnitEnemy.BelongToEnemy)
        {
            return;
        }
        if (target.FreezeAttacker != null)
        {
            return;
        }

        // The earlier claim is released only if that tower is not blocked, so a frozen tower stays
        // attributed to this unit.
        if ((_ClaimedTower != null) && (_ClaimedTower.FreezeAttacker == this.gameObject) && (!_ClaimedTower.IsBlocked))
        {
            _ClaimedTower.FreezeAttacker = null;
        }

        target.FreezeAttacker = this.gameObject;
        _ClaimedTower = target;
        if (SyncUnits.instance != null)
        {
            SyncUnits.instance.UnitAttackTower(_UnitEnemy, target);

        }
    }
    protected override void OnAttackEnd(TowerBase target)
    {
        if (_UnitEnemy.BelongToEnemy)
        {
            return;
        }
        target.SetBlockTower(ReferanceHandler.instance.TowerFreezeBlock);
        _EnemyMovement.OnHaveTargetChanged(false);
        if (SyncUnits.instance != null)
        {
            SyncUnits.instance.UnitAttackTower(_UnitEnemy, null);

        }
    }
    protected override void SetShootEffectDefaultImplementation()
    {
        MuzzFlash = ReferanceHandler.instance.FreezerBulletMuzz;
        Bullet = ReferanceHandler.instance.FreezerBullet;
        HitEffect = ReferanceHandler.instance.FreezerBulletHitEffect;
    }
}

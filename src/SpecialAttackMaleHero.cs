/*
 * Fires an arcing area attack. BoostStart plays a sound if the attacker is visible, records
 * whether the target is a bot's, then aims, registers and seeds a last-position slot for each
 * projectile. BoostRun places every projectile on the straight line to the target position, raised
 * by a sine-shaped arc, and turns it along its motion. BoostFinish plays a hit sound and damages
 * the units within 5 units of the landing point. _Target must be non-null when BoostStart runs.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpecialAttackMaleHero : SpecialAttackBase
{
    #region Definitions

    private const float Damage = 50f;
    private bool _SkipOnce = false; //Skip update projectile position on first time
    private float _LongRange;
    private Vector3 bending = Vector3.up; // Unity x y z
    private const float _BendingAmount = 10f;
    /// <summary>
    /// Previous position of projectile i, used to find its direction of travel on the next step.
    /// </summary>
    private List<Vector3> _LastProjectilePosition = new List<Vector3>();
    private bool _TargetBelongToBot;

    #endregion

    #region Starting Methods

    public SpecialAttackMaleHero(GameObject muzzFlash, GameObject bullet, GameObject hitEffect, UnitAttackBase unitAttackBase, float longRange)
    {
        _Damage = Damage;
        bending *= _BendingAmount;
        _ProjetileHitTime = 0.8f;
        _LongRange = longRange;
        OnCreate(muzzFlash, bullet, hitEffect, unitAttackBase);
    }

    #endregion

    #region Overrides

    protected override void BoostStart()
    {
        if (_UnitAttackBase._GraphicRenderer.isVisible)
        {
            SoundHandler.Play(_UnitAttackBase.gameObject, SoundHandler.SoundId.ProjectileShoot);
        }

        base.BoostStart();
        // The target's side is kept from the launch: a unit put away in flight is reset to the
        // player's own (UnitEnemy.OnDisable).
        _TargetBelongToBot = _Target.BelongToBot;
        for (int i = 0; i < _UnitAttackBase.BulletSourceTransforms.Length; ++i)
        {
            _Projectiles[i].LookAt(_TargetPosition);
            _UnitAttackBase.UsedProjectiles.Add(_Projectiles[i].gameObject);
            _LastProjectilePosition.Add(Vector3.zero); //Init Vector3.zero for every projectile
        }
        // The first BoostRun would otherwise face projectiles away from the zero or stale values
        // in the slots.
        _SkipOnce = true;
    }

    protected override void BoostRun(float normalizeTime)
    {
        float distance = Vector3.Distance(_TargetPosition, _UnitAttackBase.transform.position);
        // Arc height is 10 times the attacker's current distance over the long range. For example,
        // 30 units with a long range of 60 gives a 5-unit peak.
        bending = Vector3.up * (_BendingAmount * (distance / _LongRange));

        for (int i = 0; i < _UnitAttackBase.BulletSourceTransforms.Length; ++i)
        {
            Vector3 position = Vector3.Lerp(_ProjectileStartPositions[i], _TargetPosition, normalizeTime);
            // The sine factor rises from 0 at launch to 1 at half time and falls back to 0 at
            // impact.
            position.x += bending.x * Mathf.Sin(Mathf.Clamp01(normalizeTime) * Mathf.PI);
            position.y += bending.y * Mathf.Sin(Mathf.Clamp01(normalizeTime) * Mathf.PI);
            position.z += bending.z * Mathf.Sin(Mathf.Clamp01(normalizeTime) * Mathf.PI);
            _Projectiles[i].position = position;
            if (!_SkipOnce)
            {
                Vector3 subPosition = position - _LastProjectilePosition[i];
                // Facing position plus the last step points the projectile along its current
                // direction of travel.
                _Projectiles[i].LookAt(position + subPosition);
            }
            _LastProjectilePosition[i] = position;
        }
        // Cleared after the first step, so every later step turns the projectiles.
        _SkipOnce = false;
    }

    protected override void BoostFinish()
    {
        if (_UnitAttackBase._GraphicRenderer.isVisible)
        {
            SoundHandler.Play(_UnitAttackBase.gameObject, SoundHandler.SoundId.ProjectileHit);
        }

        base.BoostFinish();

        List<UnitBase> units = null;
        // Only bot and non-bot targets are told apart, so enemy targets also use DistanceObserver.
        if (!_TargetBelongToBot)
        {
            // Searches a 5-unit radius around the landing point, not around the target's current
            // position.
            units = DistanceObserver.instance.GetUnitsInArea(true, 5f, _TargetPosition, 5);
        }
        else
        {
            units = DistanceObserverBot.instance.GetUnitsInArea(true, 5f, _TargetPosition, 5);
        }
        
        if (units != null)
        {
            foreach (UnitBase unit in units)
            {
                if (unit != null)
                {
                    // Each non-null unit found loses the fixed 50; if no list comes back, no
                    // damage is dealt.
                    unit.ChangeHealth(Damage, 1);
                }
            }
        }
    }

    #endregion
}

/*
 * Fires an arcing area attack. BoostStart plays a sound if the attacker is visible, records
 * whether the target is a bot's, then aims, registers and seeds a last-position slot for each
 * projectile. BoostRun moves every projectile along a straight line to the target position, lifted
 * by a sine arc, and turns it to face its motion. BoostFinish plays a hit sound and damages the
 * units near the landing point, found through the observer that matches the target's side. _Target
 * is read at start and at finish, so it must be non-null both times.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpecialAttackGirlHero : SpecialAttackBase
{
    #region Definitions

    private const float Damage = 30f;
    private bool _SkipOnce = false; //Skip update projectile position on first time
    private float _LongRange;
    private Vector3 bending = Vector3.up; // Unity x y z
    private const float _BendingAmount = 10f;
    /// <summary>
    /// Keeps each projectile's previous position by index, so BoostRun can face it along its path.
    /// </summary>
    private List<Vector3> _LastProjectilePosition = new List<Vector3>();
    private bool _TargetBelongToBot;

    #endregion

    #region Starting Methods

    public SpecialAttackGirlHero(GameObject muzzFlash, GameObject bullet, GameObject hitEffect, UnitAttackBase unitAttackBase, float longRange)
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
        // The slots still hold zero or points from an earlier flight, so the first BoostRun must
        // not turn the projectiles from them.
        _SkipOnce = true;
    }

    protected override void BoostRun(float normalizeTime)
    {
        float distance = Vector3.Distance(_TargetPosition, _UnitAttackBase.transform.position);
        // Arc height grows with the attacker's current distance to the target. At 20 units with a
        // long range of 40, the peak is 10 * 0.5 = 5 units up.
        bending = Vector3.up * (_BendingAmount * (distance / _LongRange));

        for (int i = 0; i < _UnitAttackBase.BulletSourceTransforms.Length; ++i)
        {
            Vector3 position = Vector3.Lerp(_ProjectileStartPositions[i], _TargetPosition, normalizeTime);
            // Sin of the clamped time is 0 at both ends and 1 at the midpoint. Projectiles
            // therefore leave and land on the straight path and reach the full height halfway
            // through.
            position.x += bending.x * Mathf.Sin(Mathf.Clamp01(normalizeTime) * Mathf.PI);
            position.y += bending.y * Mathf.Sin(Mathf.Clamp01(normalizeTime) * Mathf.PI);
            position.z += bending.z * Mathf.Sin(Mathf.Clamp01(normalizeTime) * Mathf.PI);
            _Projectiles[i].position = position;
            if (!_SkipOnce)
            {
                Vector3 subPosition = position - _LastProjectilePosition[i];
                // Looking at the point one more step along the last movement makes the projectile
                // face along its curve.
                _Projectiles[i].LookAt(position + subPosition);
            }
            _LastProjectilePosition[i] = position;
        }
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
        // Enemy targets use the multiplayer query. Otherwise the bot flag saved at launch chooses
        // the bot or player observer. Every branch searches a 4-unit radius around the landing
        // point.
        if (_Target.BelongToEnemy)
        {
            units = DistanceObserver.instance.GetUnitsInAreaMultiplayer(true, 4f, _TargetPosition, 5);
        }
        else if (!_TargetBelongToBot)
        {
            units = DistanceObserver.instance.GetUnitsInArea(true, 4f, _TargetPosition, 5);
        }
        else
        {
            units = DistanceObserverBot.instance.GetUnitsInArea(true, 4f, _TargetPosition, 5);
        }
        if (units != null)
        {
            foreach (UnitBase unit in units)
            {
                if (unit != null)
                {
                    // Each non-null unit found takes the fixed 30 damage; if no list comes back,
                    // nobody is hurt.
                    unit.ChangeHealth(Damage, 11);
                }
            }
        }
    }

    #endregion
}

/*
 * Runs a single-target special attack. BoostStart plays a launch sound if the attacker is visible,
 * then aims each projectile at the target position and registers it with the attacker. BoostRun
 * moves the projectiles in a straight line toward a point that follows the target until the target
 * jumps away. BoostFinish plays a hit sound and deals fixed damage.
 */
using UnityEngine;

public class SpecialAttackFlyHero : SpecialAttackBase
{
    #region Definitions

    private const float Damage = 300f;
    /// <summary>
    /// BoostRun sets this on every step and BoostStart clears it; BoostFinish skips damage while it
    /// is true.
    /// </summary>
    private bool _TargetTeleported = false;

    #endregion

    #region Starting Methods

    public SpecialAttackFlyHero(GameObject muzzFlash, GameObject bullet, GameObject hitEffect, UnitAttackBase unitAttackBase)
    {
        _Damage = Damage;
        OnCreate(muzzFlash, bullet, hitEffect, unitAttackBase);
    }

    #endregion

    #region Overrides

    protected override void BoostStart()
    {        
        if (_UnitAttackBase._GraphicRenderer.isVisible)
        {
            SoundHandler.Play(_UnitAttackBase.gameObject, SoundHandler.SoundId.AttackAShoot);
        }

        base.BoostStart();
        for (int i = 0; i < _UnitAttackBase.BulletSourceTransforms.Length; ++i)
        {
            _Projectiles[i].LookAt(_TargetPosition);
            _UnitAttackBase.UsedProjectiles.Add(_Projectiles[i].gameObject);
        }
        _TargetTeleported = false;
    }

    protected override void BoostRun(float normalizeTime)
    {
        if (_Target != null)
        {
            // A gap of more than 2 units from the last tracked point counts as a jump. Moving 0.5
            // per step keeps tracking, but a 5-unit jump freezes the aim point, and the aim stays
            // frozen while the target remains more than 2 units from that point.
            _TargetTeleported = Vector3.Distance(_TargetPosition, _Target.transform.position) > 2.0f;
        }
        _TargetPosition = (_Target == null || _TargetTeleported ? _TargetPosition : _Target.transform.position);
        
        for (int i = 0; i < _UnitAttackBase.BulletSourceTransforms.Length; ++i)
        {
            // Vector3.Lerp clamps the time to 0..1, so a time past 1 leaves projectiles at the aim
            // point. The loop count comes from the bullet sources, so _Projectiles needs at least
            // that many entries.
            _Projectiles[i].position = Vector3.Lerp(_ProjectileStartPositions[i], _TargetPosition, normalizeTime);
        }
    }

    protected override void BoostFinish()
    {
        if (_UnitAttackBase._GraphicRenderer.isVisible)
        {
            SoundHandler.Play(_UnitAttackBase.gameObject, SoundHandler.SoundId.AttackAHit);
        }

        base.BoostFinish();
        if ((_Target != null) && !_TargetTeleported) //If target not null and not teleported
        {
            _Target.ChangeHealth(_Damage, 1);
        }
    }

    #endregion
}

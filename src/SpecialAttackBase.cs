/*
 * Shared timing and effect spawning for heroes' special attacks. A subclass calls OnCreate to
 * supply its effect prefabs and attacker, and IsReady gates use on a cooldown. Attack records the
 * target and hands BoostStart, the subclass's BoostRun and BoostFinish to the attacker's
 * RunMethods, with a duration scaled by distance. BoostStart spawns one projectile per bullet
 * source. BoostFinish explodes at the stored target position and clears the projectile lists for
 * the next attack.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class SpecialAttackBase
{
    /// <summary>
    /// Seconds between special attacks. _LastAttackTime starts at the time the attack is made (with
    /// its hero), so IsReady stays false for the first 12 s.
    /// </summary>
    protected float _AttackRate = 12;
    protected float _ProjetileHitTime = 0.6f;

    private float _LastAttackTime = Time.time;
    protected float _Damage;

    protected UnitBase _Target;
    protected UnitAttackBase _UnitAttackBase;

    protected Vector3 _TargetPosition;

    protected List<Transform> _Projectiles = new List<Transform>();
    protected List<Vector3> _ProjectileStartPositions = new List<Vector3>();

    private GameObject MuzzFlash;
    private GameObject Bullet;
    private GameObject HitEffect;

    protected SpecialAttackBase()
    {
 
    }

    protected void OnCreate(GameObject muzzFlash, GameObject bullet, GameObject hitEffect, UnitAttackBase unitAttackBase)
    {
        MuzzFlash = muzzFlash;
        Bullet = bullet;
        HitEffect = hitEffect;
        _UnitAttackBase = unitAttackBase;
    }

    public bool IsReady()
    {
        if (Time.time - _LastAttackTime < _AttackRate)
        {
            return false;
        }
        return true;
    }

    public void Attack(UnitBase target, float range)
    {
        if (target == null) return;
        _LastAttackTime = Time.time;

        _Target = target;
        _TargetPosition = target.transform.position;

        // Faces the target on the horizontal plane only, keeping the attacker's own height.
        _UnitAttackBase.transform.LookAt(new Vector3(_TargetPosition.x , _UnitAttackBase.transform.position.y, _TargetPosition.z));
        float animationDuration = _ProjetileHitTime;

        float distance = Vector3.Distance(_UnitAttackBase.transform.position, _TargetPosition);
        // Flight time scales with distance over range: with range 20 and the target 10 away, 0.6 *
        // (10 / 20) = 0.3 s.
        _UnitAttackBase.RunMethods(BoostStart, BoostRun, BoostFinish, animationDuration * (distance / range));

    }


    protected abstract void BoostRun(float normalizeTime);

    protected virtual void BoostStart()
    {
        for (int i = 0; i < _UnitAttackBase.BulletSourceTransforms.Length; i++)
        {
            CreateMuzzleFlash(_UnitAttackBase.BulletSourceTransforms[i]);
            _Projectiles.Add(CreateProjectile(_UnitAttackBase.BulletSourceTransforms[i]));
            // Indexing _Projectiles by i assumes both lists start empty, which BoostFinish ensures
            // by clearing them; otherwise i would point at an older projectile.
            _ProjectileStartPositions.Add(_Projectiles[i].position);
        }
    }

    protected virtual void BoostFinish()
    {
        // Uses the position saved in Attack, not the target's current one, so the explosion lands
        // where the target stood when the attack began.
        CreateHitExplosion(_TargetPosition);

        for (int i = 0; i < _Projectiles.Count; i++)
        {
            _Projectiles[i].gameObject.SetActive(false);
        }
        _Projectiles.Clear();
        _ProjectileStartPositions.Clear();
    }

    public void CreateMuzzleFlash(Transform bulletSourceTransform)
    {
        // Each Create method fetches an object for its prefab from ReferanceHandler, places it and
        // activates it. CreateProjectile also returns the transform, so BoostStart can keep it in
        // _Projectiles.
        GameObject obj = ReferanceHandler.instance.Get(MuzzFlash);

        obj.transform.position = bulletSourceTransform.position;
        obj.transform.rotation = bulletSourceTransform.rotation;
        obj.SetActive(true);
    }

    public Transform CreateProjectile(Transform bulletSourceTransform)
    {
        GameObject obj = ReferanceHandler.instance.Get(Bullet);

        obj.transform.position = bulletSourceTransform.position;
        obj.transform.rotation = bulletSourceTransform.rotation;
        obj.SetActive(true);
        return obj.transform;
    }

    public void CreateHitExplosion(Vector3 position)
    {
        GameObject obj = ReferanceHandler.instance.Get(HitEffect);

        obj.transform.position = position;
        obj.SetActive(true);

    }
}

/*
 * Drives an enemy unit's ranged attacks on towers. Each frame Update asks CanAttack, which
 * enforces the AttackRate cooldown and a liveness check, then fills _LastTowerAttacked from
 * MultiplayerTargetTower for units owned by a human opponent or from GetTowerToAttack for others.
 * Update then starts one AttackTarget coroutine per bullet source. AttackTarget plays the shot and
 * flies a projectile for a time scaled by distance, arched when _CircleMotion is set, and calls
 * the OnAttackStart and OnAttackEnd hooks, which are empty here for subclasses to fill.
 * _EnemyMovement and _UnitEnemy are not assigned in this class and must be set before Update first
 * runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UnitEnemyAttackTowerBase : UnitAttackBase
{
    protected EnemyMovement _EnemyMovement;
    protected UnitEnemy _UnitEnemy;
    /// <summary>
    /// Tower chosen by the latest CanAttack call; GetTowerToAttack skips it while scanning so a
    /// different tower is preferred, then falls back to it when nothing else qualifies.
    /// </summary>
    protected TowerBase _LastTowerAttacked;
    [SerializeField]
    protected float _ProjectileDuration = 2.0f;
    [SerializeField]
    protected bool _CircleMotion = true;

    /// <summary>
    /// OnDisable releases this tower's FreezeAttacker slot if this unit still holds it.
    /// </summary>
    protected TowerBase _ClaimedTower;

    /// <summary>
    /// Target used instead of the local search when the unit belongs to a human opponent; CanAttack
    /// copies it into _LastTowerAttacked.
    /// </summary>
    public TowerBase MultiplayerTargetTower; //bot
    //Target Management

    public void SetValues(UnitValues.UnitType unitType)
    {
        // Reads damage, attack rate and range from the UnitValues table under the type's name;
        // DamageRange is derived from the Damage just read, so Damage must be assigned first.
        Damage = (float)UnitValues.UnitValuesDictionary()[unitType.ToString()][UnitValues.Damage];
        AttackRate = (float)UnitValues.UnitValuesDictionary()[unitType.ToString()][UnitValues.AttackRate];
        _AttackRange = (float)UnitValues.UnitValuesDictionary()[unitType.ToString()][UnitValues.AttackRange];
        DamageRange = Calculations.GetDamageRange(Damage);
    }

    void Update()
    {
        if (CanAttack())
        {
            if (_LastTowerAttacked == null && _UnitEnemy.BelongToEnemy)
                return;

            // The cooldown is stamped once per volley, so all bullet sources share one AttackRate
            // interval; visibility is sampled here and decides whether each coroutine shows the
            // shot or only waits.
            _LastAttackTime = Time.time;
            for (int i = 0; i < BulletSourceTransforms.Length; i++)
                StartCoroutine(AttackTarget(_LastTowerAttacked, BulletSourceTransforms[i], _GraphicRenderer.isVisible));
        }
    }
    
    private bool CanAttack()
    {
        // With AttackRate 1.5 and the last attack at 10.0, attacks resume once Time.time reaches
        // 11.5.
        if (Time.time - _LastAttackTime < AttackRate)
            return false;

        if (!_UnitEnemy.IsAlive())
            return false;

        if (_UnitEnemy.BelongToEnemy)//Human player enemy - Multiplayator
        {
            // Opponent-owned units skip the local search; AnimEventReady is forced true so
            // AttackTarget fires without waiting for an animation event.
            _LastTowerAttacked = MultiplayerTargetTower;
            AnimEventReady = true;
            return MultiplayerTargetTower != null;
        }
        else //Bot or Normal Game
            _LastTowerAttacked = GetTowerToAttack();

        if (_LastTowerAttacked == null)
            return false;

        return true;
    }

    //Some Enemies have to attack a sceific tower
    protected virtual TowerBase SpecificTowerToAttack()
    {
        return null;
    }

    //Search for closest tower
    private TowerBase GetTowerToAttack()
    {
        TowerBase target = null;
        // An override of SpecificTowerToAttack wins outright; it is called twice and the second
        // call's result is what is returned.
        if (SpecificTowerToAttack() != null)
            return SpecificTowerToAttack();

        //Loop all towers
        if (!_UnitEnemy.BelongToBot)
        {
            // Normal units scan DistanceObserver's towers. A tower qualifies if it is within
            // _AttackRange, is not a soldier tower, is not blocked, has no FreezeAttacker and is
            // not the tower attacked last; the last qualifying tower in list order wins, not the
            // closest.
            for (int i = 0; i < DistanceObserver.instance.TowerBases.Count; i++)
            {
                TowerBase tower = DistanceObserver.instance.TowerBases[i];
                if (Calculations.IsObjectNear(tower.transform.position, transform.position, _AttackRange) && tower.TowerType != TowerValues.TowerType.Soliders && !tower.IsBlocked
                    && tower.FreezeAttacker == null && tower != _LastTowerAttacked)
                    target = tower;
            }
        }
        else
        {//Loop All blue towers
            // Bot units run the same test against DistanceObserverBot's towers.
            for (int i = 0; i < DistanceObserverBot.instance.TowerBases.Count; i++)
            {
                TowerBase tower = DistanceObserverBot.instance.TowerBases[i];
                if (Calculations.IsObjectNear(tower.transform.position, transform.position, _AttackRange) && tower.TowerType != TowerValues.TowerType.Soliders && !tower.IsBlocked
                    && tower.FreezeAttacker == null && tower != _LastTowerAttacked)
                    target = tower;
            }
        }

        //If toewers are far and a solider have been attacked it will look up a solider to attack(if exist) - Keep old attacked
        if (target == null && _LastTowerAttacked != null && Calculations.IsObjectNear(_LastTowerAttacked.transform.position, transform.position, _AttackRange))
            target = _LastTowerAttacked.IsBlocked ? target : _LastTowerAttacked;

        //if target is still null and last time the enemy attacked stop circling (enabled after because of arch animation)
        if (!_CircleMotion && _LastTowerAttacked != null && target == null && Calculations.IsObjectNear(_LastTowerAttacked.transform.position, transform.position, _AttackRange))
            target = _LastTowerAttacked;

        // May be null, which makes CanAttack skip this frame. The first fallback above keeps the
        // previous tower only while it is in range and unblocked; the second, only when
        // _CircleMotion is false, keeps it while in range even if blocked.
        return target;
    }

    private IEnumerator AttackTarget(TowerBase target, Transform bulletSourceTransform, bool isVisible)
    {
        // Tells movement the unit has a target; OnDisable sends false.
        _EnemyMovement.OnHaveTargetChanged(true);
        // Aim point taken at launch; during flight it is refreshed only while the tower still
        // exists.
        Vector3 targetPosition = target.transform.position;

        OnAttackStart(target);
        // At 6 units with _AttackRange 10 the ratio is 0.6, so a 2.0 s _ProjectileDuration becomes
        // 1.2 s; the same time is waited when the unit is off-screen.
        float distanceToRangeRatio = Vector3.Distance(targetPosition, transform.position) / _AttackRange;

        if (isVisible)
        {
            // Starts the shot animation; firing waits until AnimEventReady is set, then one frame
            // more.
            _UnitAnimatorController.RunShoot(false, true);
            transform.LookAt(new Vector3(targetPosition.x, transform.position.y, targetPosition.z));
            while (!AnimEventReady)
                yield return null;

            yield return null;

            if (_CircleMotion)
                SoundHandler.Play(this.gameObject, SoundHandler.SoundId.CannonShoot);
            else
                SoundHandler.Play(this.gameObject, SoundHandler.SoundId.PlasmaShoot);
            //Projetile crate
            CreateMuzzleFlash(bulletSourceTransform); //Muzzle Flash
            var projectile = CreateProjectile(bulletSourceTransform); //Projectile Create
            projectile.LookAt(targetPosition);
            UsedProjectiles.Add(projectile.gameObject);
            
            float startTime = Time.time;
            float normalizeTime = 0;
            var startPosition = projectile.position;
            // Arc height equals the launch-to-target distance: 8 units apart gives a peak 8 units
            // above the straight line at mid-flight, where sin(0.5π) is 1, and sin is 0 at both
            // ends so the projectile starts and lands on the line.
            Vector3 bending = Vector3.up * Vector3.Distance(startPosition, targetPosition);
            // Cleared after launch so the next volley waits for a fresh animation event;
            // opponent-owned units are re-armed by CanAttack.
            AnimEventReady = false;
            // Each flight keeps its own last point; its first frame has none and looks up.
            Vector3 lastProjectilePosition = startPosition;
            bool skipLookOnce = true;

            //Projectile Motion
            while (normalizeTime < 1)
            {
                transform.LookAt(new Vector3(targetPosition.x, transform.position.y, targetPosition.z));
                projectile.LookAt(targetPosition);

                // Progress is capped at 1 so the final frame lands exactly on the aim point and
                // ends the loop.
                normalizeTime = (Time.time - startTime) / (_ProjectileDuration * distanceToRangeRatio) > 1 ? 1 : (Time.time - startTime) / (_ProjectileDuration * distanceToRangeRatio);
                // If the tower is destroyed mid-flight, the projectile keeps heading for its last
                // known position.
                targetPosition = target == null ? targetPosition : target.transform.position;

                Vector3 currentPos = Vector3.Lerp(startPosition, targetPosition, normalizeTime);

                if (_CircleMotion)
                {
                    currentPos.x += bending.x * Mathf.Sin(Mathf.Clamp01(normalizeTime) * Mathf.PI);
                    currentPos.y += bending.y * Mathf.Sin(Mathf.Clamp01(normalizeTime) * Mathf.PI);
                    currentPos.z += bending.z * Mathf.Sin(Mathf.Clamp01(normalizeTime) * Mathf.PI);
                }

                projectile.position = currentPos;
                if (_CircleMotion)
                {
                    //Bending Effect
                    if (!skipLookOnce)
                    {
                        Vector3 diff = currentPos - lastProjectilePosition;
                        // Facing follows this frame's movement so the projectile tilts along the
                        // arc.
                        projectile.LookAt(currentPos + diff);
                    }
                    else //Skip with Look Up Vector
                        projectile.LookAt(currentPos + Vector3.up);
                }

                lastProjectilePosition = currentPos;
                skipLookOnce = false;
                yield return null;
            }
            // The projectile is dropped from UsedProjectiles and deactivated rather than
            // destroyed; the explosion appears one unit above the final aim point.
            UsedProjectiles.Remove(projectile.gameObject);
            projectile.gameObject.SetActive(false);
            CreateHitExplosion(targetPosition + Vector3.up); //Create Explosion Effect
        }
        else //if not virible animation hit effect can be lost, add wait for second to fix
            yield return new WaitForSeconds(_ProjectileDuration * distanceToRangeRatio);

        // Unity's null check also treats a destroyed tower as null, so OnAttackEnd is skipped if
        // the tower was removed during flight.
        if (target != null)
            OnAttackEnd(target);
    }

    protected virtual void OnAttackStart(TowerBase target)
    {

    }

    protected virtual void OnAttackEnd(TowerBase target)
    {

    }

    /// <summary>
    /// Clears the remembered tower, so the next search neither skips it nor falls back to it.
    /// </summary>
    private void OnDeath()
    {
        _LastTowerAttacked = null;
    }

    //If no effects are set valid effect will be assigned
    protected override void SetShootEffectDefault()
    {
        // Routes the base hook to a virtual method that does nothing here, letting subclasses
        // supply default effects.
        SetShootEffectDefaultImplementation();
    }

    protected virtual void SetShootEffectDefaultImplementation()
    {

    }

    protected override void OnDisable()
    {
        // After the base cleanup, _ClaimedTower's FreezeAttacker slot is cleared only when this
        // object still holds it and the tower is not blocked, so another unit's claim is left
        // alone.
        base.OnDisable();
        //If unit was freezed before dead freeze reference has to be removed, the Unit that was freezed will be refreshed after 2 sec freeze
        if (_ClaimedTower != null && _ClaimedTower.FreezeAttacker == this.gameObject && !_ClaimedTower.IsBlocked)
            _ClaimedTower.FreezeAttacker = null;

        // Tells movement the target is gone, so _EnemyMovement must still be valid when the unit
        // is disabled.
        _EnemyMovement.OnHaveTargetChanged(false);
    }
}

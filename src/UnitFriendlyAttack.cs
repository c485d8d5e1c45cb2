/*
 * Runs a friendly unit's attacks. Start wires it to UnitFriendly's attacker and revive events and
 * loads damage and rate; each frame Update checks cooldown, liveness and movement, then fires
 * either a special attack when a target is within AttackRangeLarge or a normal projectile when one
 * is within the small range, both through the AttackTarget coroutine. LastTargetAttacked holds the
 * current target and IsTargetValid refills it from UnitFriendly.GetTargetToAttack. Units mirrored
 * from a human opponent (BelongToEnemy) play only the visuals, with special attacks driven by
 * ActSpecialAttack, and apply no damage; target changes are reported to SyncUnits whenever an
 * instance exists.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class UnitFriendlyAttack : UnitAttackBase
{
    /// <summary>
    /// Raised at most once per Update in which a hero starts an attack.
    /// </summary>
    public event System.Action AddExpEvent;

    private FriendlyMovement _FriendlyMovement;
    private UnitFriendly _UnitFriendly;
    /// <summary>
    /// Current target; filled by IsTargetValid, switched by HandleOnAttackerChange, and cleared by
    /// UnitFriendly.ForceAttack(null) or OnRevive.
    /// </summary>
    public UnitBase LastTargetAttacked;
    public SpecialAttackBase SpecialAttackBase;

    [HideInInspector]
    public int LastSpecialAttackId;
    [HideInInspector]
    public int LastSpecialAttackCount;

    [HideInInspector]
    public int RecivedLastSpecialAttackId;
    [HideInInspector]
    public bool ActSpecialAttack;

    /// <summary>
    /// Indexes the soldier damage table in SetValues; UnitHealth also reads it for soldier health
    /// and armor, so it must be within those tables' range.
    /// </summary>
    public int Level; //Special attack of some soliders will have upgrade

    //Upgrade for hero
    private bool addExpHero;

    protected override void Start()
    {
        base.Start(); //Start believes to be awake
        
        _UnitFriendly = GetComponent<UnitFriendly>();
        _FriendlyMovement = GetComponent<FriendlyMovement>();
        _UnitFriendly.OnAttackerChange += HandleOnAttackerChange;
        _UnitFriendly.OnRevive += OnRevive;
        // SetValues reads AttackRangeSmall, which UnitFriendly.Awake has set by the time Start
        // runs.
        SetValues(_UnitFriendly.UnitType);
    }

	private void OnRevive()
	{
		// Clears an attack interrupted by death so the next AttackTarget is not refused.
		IsAttackRunnig = false;
		LastTargetAttacked = null;
		SetAttackAnimation(false);
	}

    public void SetValues(UnitValues.UnitType unitType)
    {
        // Damage comes from the soldier upgrade table at Level for every unit type, and unitType
        // only selects AttackRate; DamageRange is derived after the difficulty multiplier.
        Damage = TowerValues.SolidersUpgradeDamage[Level];
        //Diffuclity change
        UnitValues.SetDamageMultiply(ref Damage);
        AttackRate = (float)UnitValues.UnitValuesDictionary()[unitType.ToString()][UnitValues.AttackRate];
        _AttackRange = _UnitFriendly.AttackRangeSmall;

        DamageRange = Calculations.GetDamageRange(Damage);
    }

    //Used if no effects were set
    protected override void SetShootEffectDefault()
    {
        MuzzFlash = ReferanceHandler.instance.SoliderBulletMuzz;
        Bullet = ReferanceHandler.instance.SoliderBullet;
        HitEffect = ReferanceHandler.instance.SoliderBulletHitEffect;
    }

    //Recive attacker if its valid
    void HandleOnAttackerChange(UnitBase attacker)
    {
        // Retaliates: switches to the new attacker only if it is alive and within the small attack
        // range.
        if (LastTargetAttacked != attacker && attacker.IsAlive() && Calculations.IsObjectNear(attacker.transform.position, transform.position, _AttackRange))
            LastTargetAttacked = attacker;
    }

    void Update()
    {
        if (CanAttack())
        {
            if (!_UnitFriendly.BelongToEnemy)
            {
                // The special attack is tried first; its range check may fill LastTargetAttacked
                // using AttackRangeLarge before the normal check uses the small range.
                if (CheckSpecialAttack())
                {
                    _LastAttackTime = Time.time;
                    // StartCoroutine runs each coroutine up to its first yield, and AttackTarget
                    // sets IsAttackRunnig before yielding, so with several bullet sources only the
                    // first starts an attack and the rest exit at once.
                    for (int i = 0; i < BulletSourceTransforms.Length; i++)
                    {
                        StartCoroutine(AttackTarget(LastTargetAttacked, _GraphicRenderer.isVisible, true, BulletSourceTransforms[i]));
                        // Set for each started coroutine even if it exits early; reset below when
                        // the event fires.
                        if (_UnitFriendly.UnitType == UnitValues.UnitType.Hero)
                            addExpHero = true;
                    }
                }
                else if (IsTargetValid(_AttackRange))
                {
                    _LastAttackTime = Time.time;
                    for (int i = 0; i < BulletSourceTransforms.Length; i++)
                    {
                        StartCoroutine(AttackTarget(LastTargetAttacked, _GraphicRenderer.isVisible, false, BulletSourceTransforms[i]));
                        if (_UnitFriendly.UnitType == UnitValues.UnitType.Hero)
                            addExpHero = true;
                    }
                }

                if (addExpHero && AddExpEvent != null)
                {
                    addExpHero = false;
                    AddExpEvent();
                }
            }
            else//MultiplayerFriendly - Check for revived can attack
            {
                // Mirrored units fire a special attack only when ActSpecialAttack was set for
                // them.
                if (ActSpecialAttack && IsTargetValid(_UnitFriendly.AttackRangeLarge))
                {
                    _LastAttackTime = Time.time;
                    for (int i = 0; i < BulletSourceTransforms.Length; i++)
                        StartCoroutine(AttackTarget(LastTargetAttacked, _GraphicRenderer.isVisible, true, BulletSourceTransforms[i]));
                }
                else if (IsTargetValid(_AttackRange))
                {
                    _LastAttackTime = Time.time;
                    for (int i = 0; i < BulletSourceTransforms.Length; i++)
                        StartCoroutine(AttackTarget(LastTargetAttacked, _GraphicRenderer.isVisible, false, BulletSourceTransforms[i]));
                }
            }
        }
    }

    private bool CheckSpecialAttack()
    {
        if (SpecialAttackBase == null) //If no special attack dont run
            return false;

        if (!SpecialAttackBase.IsReady())//If not calculation on special attack is not ready
            return false;

        if (!IsTargetValid(_UnitFriendly.AttackRangeLarge))
            return false;

        return true;
    }

    private bool CanAttack()
    {
        // Three gates: AttackRate cooldown, alive, not moving; a dead unit also reports a null
        // target to SyncUnits when an instance exists.
        if (Time.time - _LastAttackTime < AttackRate)
            return false;

        //if unit can be attacked (Not moving or taking damage)
        if (!_UnitFriendly.IsAlive())
        {
            //In case of a bugg make sure that the unit not keep the target
            if (SyncUnits.instance != null)
                SyncUnits.instance.UnitAttack(_UnitFriendly, null);
            return false;
        }

        if (_FriendlyMovement.IsMoving())//if unit is moving dont attack
            return false;

        return true;
    }

    //Find new target if target died or got out of range
    private bool IsTargetValid(float range)
    {
        // An empty slot is refilled from UnitFriendly; a call with AttackRangeLarge also prunes
        // that unit's target list.
        if (LastTargetAttacked == null)
            LastTargetAttacked = _UnitFriendly.GetTargetToAttack(range);
        else if (!LastTargetAttacked.IsAlive() || !Calculations.IsObjectNear(LastTargetAttacked.transform.position, transform.position, range))
        {
            // A dead or out-of-range target is dropped but not replaced in this call; the next
            // call picks a new one.
            LastTargetAttacked = null;
            SetAttackAnimation(false); //If unit dead stop shoot animation
        }

        if (LastTargetAttacked == null)
        {
            if (SyncUnits.instance != null)
            {
                // The null target is reported, and the animation stopped, only when a SyncUnits
                // instance exists.
                SyncUnits.instance.UnitAttack(_UnitFriendly, null);
                SetAttackAnimation(false); //Stop animation if only target is null - Not all the time first fix revive time freez
            }
            return false;
        }

        return true;
    }

    //Sometime shoot will not stop
    private void SetAttackAnimation(bool shoot)
    {
        _UnitAnimatorController.Shoot(shoot);
    }

    //Don't start another attack untill the last one is finished
    private IEnumerator AttackTarget(UnitBase target, bool isVisible, bool specialAttack, Transform bulletSourceTransform)
    {
        // One attack at a time per unit; each return path below clears the flag, and OnRevive
        // clears it too.
        if (IsAttackRunnig)
            yield break;

        IsAttackRunnig = true;

        if (SyncUnits.instance != null)
            SyncUnits.instance.UnitAttack(_UnitFriendly, target);

        Vector3 targetPosition = target.transform.position;
        // Ratio clamped to 0.1–1: at range 8, 2 units gives 0.25, 0.3 units gives 0.1 and 12 units
        // gives 1; flight or wait time is _ProjetileHitTime times this.
        float distanceToRangeRatio = Vector3.Distance(targetPosition, transform.position) / _AttackRange;
        distanceToRangeRatio = distanceToRangeRatio > 1 ? 1 : distanceToRangeRatio;
        distanceToRangeRatio = distanceToRangeRatio < 0.1f ? 0.1f : distanceToRangeRatio;

        // Off-screen normal attacks skip the visuals and only wait; special attacks always play
        // the animation.
        if (isVisible || specialAttack) //Logic call will be from attack trigger event
        {
            SetAttackAnimation(true);
            transform.LookAt(new Vector3(targetPosition.x, transform.position.y, targetPosition.z));
            while (!AnimEventReady)
                yield return null;

            // If the unit started moving while waiting for the animation event, the attack is
            // abandoned with no damage.
            if (_FriendlyMovement.IsMoving())//if unit is moving dont attack
            {
                IsAttackRunnig = false;
                yield break;
            }

            if (specialAttack)//If Special attack is enabled
            {
                // The target and AttackRangeLarge go to SpecialAttackBase.Attack; after waiting
                // the flight time the coroutine returns without the normal damage below.
                if (LastTargetAttacked != null)
                {
                    LastSpecialAttackId = LastTargetAttacked.MultiplayerId;
                    LastSpecialAttackCount += 1;
                    SpecialAttackBase.Attack(LastTargetAttacked, _UnitFriendly.AttackRangeLarge);
                }

                ActSpecialAttack = false;
                yield return new WaitForSeconds(_ProjetileHitTime * distanceToRangeRatio);
                IsAttackRunnig = false;
                yield break;
            }
            //Projectile spawn
            if (IsAreaDamage)
                SoundHandler.Play(this.gameObject, SoundHandler.SoundId.ProjectileShootNuck);
            else
                SoundHandler.Play(this.gameObject, SoundHandler.SoundId.ProjectileShoot);

            CreateMuzzleFlash(bulletSourceTransform); //Muzzle Flash
            var projectile = CreateProjectile(bulletSourceTransform); //Projectile Create
            projectile.LookAt(targetPosition);
            UsedProjectiles.Add(projectile.gameObject);
            
            float startTime = Time.time;
            float normalizeTime = 0;
            var startPosition = projectile.position;

            // Flight ends early if the tracked target leaves _AttackRange; mirrored units never
            // end early, since isNear is always true for them.
            while (normalizeTime < 1 && isNear(targetPosition))
            {
                //Projectile head will change accourding to the target changed position
                transform.LookAt(new Vector3(targetPosition.x, transform.position.y, targetPosition.z));
                projectile.LookAt(targetPosition);

                normalizeTime = (Time.time - startTime) / (_ProjetileHitTime * distanceToRangeRatio) > 1 ? 1 : (Time.time - startTime) / (_ProjetileHitTime * distanceToRangeRatio);
                // Keeps the last known position once the target is destroyed.
                targetPosition = target == null ? targetPosition : target.transform.position;

                projectile.position = Vector3.Lerp(startPosition, targetPosition, normalizeTime);
                yield return null;
            }
            UsedProjectiles.Remove(projectile.gameObject);
            projectile.gameObject.SetActive(false);
            CreateHitExplosion(targetPosition + Vector3.up); //Create Explosion Effect

            if (IsAreaDamage)
                SoundHandler.Play(this.gameObject, SoundHandler.SoundId.ProjectileHit);
        }
        else //if target is not visible wait around the time with the distance rate, it will recude damage of enemy unit and adding some delay
            yield return new WaitForSeconds(_ProjetileHitTime * distanceToRangeRatio);

        //Client not need to recive damage info from host
        IsAttackRunnig = false;
        if (_UnitFriendly.BelongToEnemy)//No damage will be apply foe enemy human Multiplayer
            yield break;

        if (!IsAreaDamage)
        {
            // Single-target damage applies the flat Damage with type 1, only if the target still
            // exists and is within range.
            if (target != null && isNear(target.transform.position))
            {
                target.ChangeHealth(Damage, 1);
            }
        }
        else
        {
            targetPosition = target == null ? targetPosition : target.transform.position;
            if (!isNear(targetPosition))
                yield break;
            // Area damage hits the units the normal or bot observer returns around the target,
            // adding the target if missing; each gets its own roll from DamageRange, and a
            // critical roll shows an effect through GeneralHelper.
            var unitsInArea = !_UnitFriendly.BelongToBot ? DistanceObserver.instance.GetUnitsInArea(true, 4, targetPosition, 4) : DistanceObserverBot.instance.GetUnitsInArea(true, 4, targetPosition, 4);
            if (unitsInArea != null)
            {
                if (target != null && !unitsInArea.Contains(target))
                    unitsInArea.Add(target);

                foreach (var unit in unitsInArea)
                {
                    if (unit != null)
                    {
                        bool criticalDamageMade = false;
                        unit.ChangeHealth(Calculations.GetDamageFromRange(DamageRange, 0, out criticalDamageMade), 1);
                        if (criticalDamageMade)
                            GeneralHelper.instance.OnCriticalDamageMade(unit.transform.position, DamageRange[1], this);
                    }
                }
            }
        }
    }

    private bool isNear(Vector3 target)
    {
        // Mirrored units treat every point as in range.
        if (_UnitFriendly.BelongToEnemy)
            return true;

        return Calculations.IsObjectNear(target, transform.position, _AttackRange);
    }
}

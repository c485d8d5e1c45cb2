using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// An enemy walking its path (EnemyMovement). It stops to fight friendly units in its range, costs
/// lives when it leaks and pays build box when killed. Tesla hits slow it for a while; MedEnemyFly
/// speeds up on its first hit, MechEnemyYellow teleports ahead when hit and MechEnemyBig calls
/// space ships that drop SmallEnemyOnes on its path.
/// </summary>
public class UnitEnemy : UnitBase
{
    private const int _TeslaAttackType = 9;
    private const float _FreezeDuration = 2f;
    private const float _TeleportCoolDown = 4f;
    private const float _SummonDelay = 10f;
    private const int _BossLivesCost = 5;

    [HideInInspector]
    public int LivesCost;
    [HideInInspector]
    public float AttackRange;

    private float _Damage;
    private float _AttackRate;
    private float _LastAttackTime;
    private int _BuildboxValue;
    private UnitFriendly _Target;

    private bool _IsFrozen;
    private float _FreezeEndTime;
    private bool _WasHit;
    private float _NextTeleportTime;
    // Set while this enemy is counted in WavesHandler.EnemysCurrentlyInGame.
    private bool _CountedInGame;

    private EnemyMovement _EnemyMovement;
    private UnitAnimatorController _UnitAnimatorController;

    private void Awake()
    {
        CreateClasses(UnitType);
        OnDeath += HandleOnDeath;

        _EnemyMovement = GetComponent<EnemyMovement>();
        _EnemyMovement.PathPointChanged += PathPointChanged;
        _UnitAnimatorController = GetComponentsInChildren<UnitAnimatorController>(true)[0];

        var values = UnitValues.UnitValuesDictionary()[UnitType.ToString()];
        _EnemyMovement.SetMaxSpeed((float)values[UnitValues.MaxSpeed]);
        _Damage = (float)values[UnitValues.Damage];
        _AttackRate = (float)values[UnitValues.AttackRate];
        AttackRange = (float)values[UnitValues.AttackRange];

        // The reward grows with the enemy's base health: 80 gives 8.
        _BuildboxValue = (int)((float)values[UnitValues.MaxHealth] / 10);
        LivesCost = IsBoss() ? _BossLivesCost : 1;
    }

    private void OnEnable()
    {
        MultiplayerChange();
        // A pooled enemy reads its progress again from its new path.
        PositionsInPaths = null;

        if (!BelongToBot)
            DistanceObserver.instance.Register(DistanceObserver.ListType.Enemy, true, this);
        else
            DistanceObserverBot.instance.Register(DistanceObserver.ListType.Enemy, true, this);

        // A remote player's enemy is only a copy and is not counted.
        if (!BelongToEnemy)
        {
            _CountedInGame = true;
            WavesHandler.instance.EnemysCurrentlyInGame++;
        }

        if (UnitType == UnitValues.UnitType.MechEnemyBig && !BelongToEnemy && !BelongToBot)
            StartCoroutine(SummonSpaceShips());
    }

    private void OnDisable()
    {
        if (!BelongToBot)
            DistanceObserver.instance.Register(DistanceObserver.ListType.Enemy, false, this);
        else
            DistanceObserverBot.instance.Register(DistanceObserver.ListType.Enemy, false, this);

        // Leaked or put away after death.
        LeaveGame();

        // Back in the pool the enemy is the player's own again (a space ship may drop it);
        // ReferanceHandler.CreateEnemy sets the flags for its next use.
        BelongToBot = false;
        MultiplayerEnemyCreate = false;
    }

    private void LeaveGame()
    {
        if (!_CountedInGame)
            return;

        _CountedInGame = false;
        WavesHandler.instance.EnemysCurrentlyInGame--;
    }

    private bool IsBoss()
    {
        return UnitType == UnitValues.UnitType.YellowHornBoss || UnitType == UnitValues.UnitType.GreyRobotBoss || UnitType == UnitValues.UnitType.MechGreyBlueBoss;
    }

    public int BuildboxValue()
    {
        return _BuildboxValue;
    }

    private void HandleOnDeath()
    {
        _EnemyMovement.IsAliveStatusChanged(true);
        SetTarget(null);
        LeaveGame();
        // Runs on GameHandler, which puts this enemy away after the death animation.
        GameHandler.instance.StartCoroutine(GameHandler.instance.EnemyDead(this));
    }

    public override void Revive()
    {
        base.Revive();
        _EnemyMovement.IsAliveStatusChanged(false);
        SetTarget(null);
        // Also drops a stop left by a tower attack cut short by death.
        _EnemyMovement.OnHaveTargetChanged(false);
        SetFrozen(false);
        _WasHit = false;
        _NextTeleportTime = 0;
    }

    public override void GetPathPoints()
    {
        PositionsInPaths = _EnemyMovement.GetCurrentPathPoints();
    }

    #region Attack
    private void Update()
    {
        if (_IsFrozen && !BelongToEnemy && Time.time >= _FreezeEndTime)
            SetFrozen(false);

        if (!IsAlive())
            return;

        if (!IsTargetValid(_Target))
        {
            // A destroyed target compares equal to null, so the reference itself is checked.
            if (!ReferenceEquals(_Target, null))
                SetTarget(null);
            return;
        }

        Vector3 targetPosition = _Target.transform.position;
        transform.LookAt(new Vector3(targetPosition.x, transform.position.y, targetPosition.z));

        if (Time.time - _LastAttackTime < _AttackRate)
            return;

        _LastAttackTime = Time.time;
        _UnitAnimatorController.RunShoot(false, true);
        _Target.ChangeAttacker(this);
        // A remote player's enemy only shows its attacks; its owner deals the damage.
        if (!BelongToEnemy)
            _Target.ChangeHealth(_Damage, 1);
    }

    private bool IsTargetValid(UnitFriendly target)
    {
        return target != null && target.IsAlive() && Calculations.IsObjectNear(target.transform.position, transform.position, AttackRange);
    }

    /// <summary>
    /// A friendly unit in range (DistanceObserver). The enemy keeps fighting its current target
    /// while that one is valid. It only fights units of its own fly type, so a flying enemy does
    /// not stop for ground units.
    /// </summary>
    public void ReciveTarget(UnitFriendly friendly)
    {
        if (!IsAlive())
            return;

        if (IsFlying != friendly.IsFlying)
            return;

        if (IsTargetValid(_Target))
            return;

        SetTarget(friendly);
    }

    /// <summary>
    /// Sets the target as the other player's side reports it; null drops it.
    /// </summary>
    public void ForceAttack(UnitFriendly friendly)
    {
        SetTarget(friendly);
    }

    private void SetTarget(UnitFriendly friendly)
    {
        if (ReferenceEquals(_Target, friendly))
            return;

        _Target = friendly;
        _EnemyMovement.OnHaveTargetChanged(friendly != null);
        if (friendly == null)
            _UnitAnimatorController.Shoot(false);

        if (SyncUnits.instance != null)
            SyncUnits.instance.UnitAttack(this, friendly);
    }
    #endregion

    #region Hits
    public override void ChangeHealth(float damage, int attackType = 0)
    {
        base.ChangeHealth(damage, attackType);

        if (attackType == _HealAttackType || !IsAlive())
            return;

        if (attackType == _TeslaAttackType)
        {
            _FreezeEndTime = Time.time + _FreezeDuration;
            if (!_IsFrozen)
                SetFrozen(true);
        }

        switch (UnitType)
        {
            case UnitValues.UnitType.MedEnemyFly:
                // Runs above its max speed until a freeze or revive resets it.
                if (!_WasHit)
                    _EnemyMovement.FixedMaxSpeed = _EnemyMovement.MaxSpeed * 2f;
                break;

            case UnitValues.UnitType.MechEnemyYellow:
                if (Time.time >= _NextTeleportTime)
                {
                    _NextTeleportTime = Time.time + _TeleportCoolDown;
                    _EnemyMovement.Teleport();
                }
                break;
        }

        _WasHit = true;
    }

    private void SetFrozen(bool frozen)
    {
        _IsFrozen = frozen;
        _EnemyMovement.SetFreeze(frozen);
    }

    public bool IsFrozen()
    {
        return _IsFrozen;
    }

    public void SetMultiplayerFrozenStatus(bool frozen)
    {
        if (_IsFrozen != frozen)
            SetFrozen(frozen);
    }
    #endregion

    private IEnumerator SummonSpaceShips()
    {
        while (true)
        {
            yield return new WaitForSeconds(_SummonDelay);

            // Not before the first path point nor close to the end.
            if (IsAlive() && !_EnemyMovement.IsNearEndOfPath())
            {
                if (PositionsInPaths == null)
                    GetPathPoints();

                GameObject ship = ReferanceHandler.instance.Get(ReferanceHandler.instance.SpaceShip);
                ship.GetComponent<SpaceShipSummonEnemy>().Summon(transform.position, PositionsInPaths);
            }
        }
    }
}

/*
 * Manages a friendly soldier unit's life cycle and its list of candidate enemies. Awake reads
 * speed and attack range from UnitValues and hooks the death and first-arrival events; on death
 * the revive wait runs on GameHandler, and Revive clears state and sends the unit back to
 * LastRecivedPosition. Enemies are pushed in through ReciveTarget or ForceAttack,
 * UnitFriendlyAttack pulls one out with GetTargetToAttack, and ChangeAttacker publishes who is
 * hitting this unit. OnEnable starts a heal loop for when the unit has not been hurt for a while
 * and registers the unit with the normal or bot distance observer, which OnDisable undoes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class UnitFriendly : UnitBase
{
    /// <summary>
    /// Raised by ChangeAttacker; UnitFriendlyAttack subscribes to retaliate.
    /// </summary>
    public event System.Action<UnitBase> OnAttackerChange;

    protected FriendlyMovement _FriendlyMovement;

    /// <summary>
    /// Last ordered position, kept so a revived unit walks back to it.
    /// </summary>
    public Vector3 LastRecivedPosition;
    protected bool _ArivedFirstPosition;
    public TowerSoliders TowerCreated;
    //Take Damage From Attacker
    [HideInInspector]
    public UnitEnemy Attacker;
    /// <summary>
    /// Both ranges start equal to the table's attack range; GetTargetToAttack prunes its list only
    /// when called with exactly AttackRangeLarge.
    /// </summary>
    public float AttackRangeLarge
    {
        get;
        protected set;
    }
    public float AttackRangeSmall
    {
        get;
        protected set;
    }


    private float _LastAttackedTime;
    /// <summary>
    /// Seconds without damage before HealOverTime starts restoring health.
    /// </summary>
    private float _HealTimeDelay = 6.0f;

    protected float _ReviveTime = 8.0f;
    private UnitFriendlyAttack _UnitFriendlyAttack; //For clearing targets external
    /// <summary>
    /// Candidate enemies filled by ReciveTarget and ForceAttack and emptied on revive.
    /// </summary>
    private List<UnitBase> _TargetsToAttack = new List<UnitBase>();

    private void Awake()
    {
        //Revive Time faster if insane is selected
        UnitValues.SetRevive(ref _ReviveTime);

        CreateClasses(UnitType);
        // Subscribed once in Awake, so HandleOnDeath runs on every death.
        OnDeath += HandleOnDeath;

        _FriendlyMovement = GetComponent<FriendlyMovement>();
        // The arrival handler unsubscribes itself on first arrival and Revive adds it again, so it
        // fires once per life.
        _FriendlyMovement.ArrivedFirstPosition += HandleArrivedFirstPosition;

        _FriendlyMovement.SetMaxSpeed((float)UnitValues.UnitValuesDictionary()[UnitType.ToString()][UnitValues.MaxSpeed]);
        AttackRangeLarge = (float)UnitValues.UnitValuesDictionary()[UnitType.ToString()][UnitValues.AttackRange];
        AttackRangeSmall = AttackRangeLarge;
    }

    private void HandleArrivedFirstPosition()
    {
        _ArivedFirstPosition = true;
        _FriendlyMovement.ArrivedFirstPosition -= HandleArrivedFirstPosition;
    }

    public void GoToPosition(Vector3 position, Dictionary<int, int> positionsInPaths)
    {
        PathPointChanged(positionsInPaths);
        LastRecivedPosition = position;
        _FriendlyMovement.GoToPosition(LastRecivedPosition);
    }

    //If a player send a solider he will be avriable after some time
    private void HandleOnDeath()
    {
        _FriendlyMovement.IsAliveStatusChanged(true);
        _ArivedFirstPosition = false;
        // The revive wait runs as a coroutine on GameHandler, so deactivating this unit does not
        // stop it.
        GameHandler.instance.StartCoroutine(GameHandler.instance.FriendlyDead(this, _ReviveTime));
    }

    public override void Revive()
    {
        Attacker = null;
        _FriendlyMovement.ArrivedFirstPosition += HandleArrivedFirstPosition;
        // The move back to LastRecivedPosition is deferred 0.1 s and invoked by method name, so
        // renaming DelayPositionOnRevive silently stops it.
        Invoke("DelayPositionOnRevive", 0.1f);
        _TargetsToAttack.Clear();
        _FriendlyMovement.IsAliveStatusChanged(false);
        base.Revive();
    }

    void DelayPositionOnRevive()
    {
        _FriendlyMovement.GoToPosition(LastRecivedPosition);
    }

    public bool CanBeAttacked()
    {
        //Should be able to attack first position it arrives
        if (!_FriendlyMovement.ArrivedFirstPositionCheck)
            return false;

        //If the unit is Not Alive regurds of the infomation is recieved or no
        if (!IsAlive())
            return false;

        return true;
    }

    public void ReciveTarget(UnitBase enemy)
    {
        // Ground units ignore flying enemies while flying units accept both; an enemy already
        // queued is not added twice.
        if(!IsFlying && enemy.IsFlying)//If Unit is flying it has to attack units with same fly type
            return;

        if (!_TargetsToAttack.Contains(enemy))
            _TargetsToAttack.Add(enemy);
    }

    public void ForceAttack(UnitBase enemy)
    {
        // Replaces every queued target. A null enemy also clears UnitFriendlyAttack's current
        // target, fetching that component on first need.
        _TargetsToAttack.Clear();
        if (enemy == null)
        {
            _UnitFriendlyAttack = _UnitFriendlyAttack == null ? GetComponent<UnitFriendlyAttack>() : _UnitFriendlyAttack;
            _UnitFriendlyAttack.LastTargetAttacked = null;
            return;
        }

        _TargetsToAttack.Add(enemy);
    }

    public override void GetPathPoints()
    {
        PositionsInPaths = PathsHandler.instance.PositionInPaths(transform.position);
    }
    
    //Sets the attack bresture - Search units in units in range
    public UnitBase GetTargetToAttack(float range)
    {
        // Exact float comparison: only a call passing AttackRangeLarge itself prunes the list.
        bool isLargeRange = range == AttackRangeLarge;
        UnitBase target = null;
        // Starting at int.MinValue lets any in-range target with a higher CalculatedPosition
        // replace it.
        int lastPositionInPath = int.MinValue;
        int calculatedPositionInPath;

        // Walks backward so RemoveAt does not skip entries. Destroyed entries are always removed;
        // dead or out-of-range ones only on a large-range call. Among live in-range targets the
        // highest CalculatedPosition wins, so values 3, 7, 5 pick the 7; on a tie the entry nearer
        // the list's end stays, since it is met first.
        for (int i = _TargetsToAttack.Count - 1; i >= 0; i--)
        {
            if (_TargetsToAttack[i] == null)
            {
                _TargetsToAttack.RemoveAt(i);
                continue;
            }

            if (Calculations.IsObjectNear(_TargetsToAttack[i].transform.position, transform.position, range) && _TargetsToAttack[i].IsAlive())
            {
                calculatedPositionInPath = CalculatedPosition(_TargetsToAttack[i]);
                if (calculatedPositionInPath > lastPositionInPath)
                {
                    target = _TargetsToAttack[i];
                    lastPositionInPath = calculatedPositionInPath;
                }
            }
            else if (isLargeRange)//Remove units that are not in Large Range
                _TargetsToAttack.RemoveAt(i);
        }

        return target;
    }

    public bool IsAttackerValid()
    {
        // Valid only while the attacker exists, is alive and is within its own AttackRange of this
        // unit.
        if (Attacker != null && Attacker.IsAlive() && Calculations.IsObjectNear(Attacker.transform.position, transform.position, Attacker.AttackRange))
            return true;

        return false; 
    }

    public void ChangeAttacker(UnitEnemy enemy)
    {
        Attacker = enemy;
        if (OnAttackerChange != null)
            OnAttackerChange(enemy);
    }

    public override void SetInfoPanelValues()
    {
        GeneralHelper.instance.InsertInfoPanelData(GetComponent<UnitAttackBase>().DamageRange, UnitHealth.Health, UnitHealth.Armor, true, this);
    }

    public override void ChangeHealth(float damage, int attackType)
    {
        // Every call through this override restamps the time, heals included.
        _LastAttackedTime = Time.time;
        base.ChangeHealth(damage, attackType);
    }

    IEnumerator HealOverTime()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            // Checked once a second: after more than six quiet seconds, 20% of MaxHealth goes to
            // ChangeHealth with _HealAttackType. That call restamps _LastAttackedTime, so heals
            // come about seven seconds apart.
            if (Time.time - _LastAttackedTime > _HealTimeDelay)
                ChangeHealth(UnitHealth.MaxHealth * 0.2f, _HealAttackType);
        }
    }


    void OnEnable()
    {
        MultiplayerChange();
        // Registers in the friendly list of the observer matching BelongToBot; OnDisable removes
        // it from the same one.
        if (!BelongToBot)
            DistanceObserver.instance.Register(DistanceObserver.ListType.Friendly, true, this);
        else
            DistanceObserverBot.instance.Register(DistanceObserver.ListType.Friendly, true, this);

        // A new heal loop is started on every enable.
        StartCoroutine(HealOverTime());
    }

    void OnDisable()
    {
        if (!BelongToBot)
            DistanceObserver.instance.Register(DistanceObserver.ListType.Friendly, false, this);
        else
            DistanceObserverBot.instance.Register(DistanceObserver.ListType.Friendly, false, this);
    }
}

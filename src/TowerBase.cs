/*
 * Shared behaviour for placed towers. It reads attack rate and range from the tower value table,
 * picks the in-range enemy that is furthest along its paths, and raises the Attack event at that
 * rate for subclasses to handle. A tower rises out of the ground when it starts. On upgrade or
 * sell it sinks and destroys itself, and a replacement object (the next upgrade form or an empty
 * build place) is spawned in the same spot and reported to SyncTowers with the old multiplayer id.
 * Two freeze states share IsBlocked and _BlockCount: a block that hides after clicks or a timeout,
 * and a destroy mark that sells the tower unless it is clicked off in time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class TowerBase : MonoBehaviour
{
    /// <summary>
    /// Seconds the rise or sink in MoveUpDown takes.
    /// </summary>
    public const float _AnimationUpDownTime = 0.5f;

    /// <summary>
    /// The block hides on its own after this many seconds, checked in WaitForBlockTimeEnd.
    /// </summary>
    private const int _SecondsToHideBlock = 10;
    /// <summary>
    /// Clicks that hide a block; a destroy mark needs twice as many because SetDestroyTower starts
    /// the counter at minus this value.
    /// </summary>
    private const int _ClicksToHideBlock = 5;

    /// <summary>
    /// Length of the block's grow animation, split 80/20 between its two phases in ShowHideBlock.
    /// </summary>
    private const float _BlockAnimationDuration = 0.35f;

    /// <summary>
    /// Seconds a destroy mark lasts before the tower is sold without refund; half of it is also the
    /// delay before a bot tower may click itself free.
    /// </summary>
    private const int _SecondsToDestroyTower = 5;

    public TowerValues.TowerType TowerType;

    /// <summary>
    /// OnTowerChange copies this onto the replacement object, so the id survives upgrades and
    /// sells.
    /// </summary>
    public int MultiplayerTowerId = 0;

    [SerializeField]
    public int TowerUpgradeLevel = 0;

    public float AttackRange = 0;

    /// <summary>
    /// Prefabs indexed by upgrade level; Upgrade instantiates entry TowerUpgradeLevel + 1.
    /// </summary>
    protected GameObject[] _TowerUpgradeForms;

    protected float  _Damage = 0;
    private float _AttackRate = 0;

    /// <summary>
    /// Raised from Update with the chosen target once CanAttack passes; TargetExitRange fires when
    /// the kept target dies or leaves range.
    /// </summary>
    protected event Action<UnitBase> Attack;
    protected event Action TargetExitRange;
    protected event Action OnFinishMovingUp;

    private float _LastAttackTime = 0;

    /// <summary>
    /// Filled by ReciveInDistanceEnemy and pruned of destroyed, dead, inactive or out-of-range
    /// units during each target search.
    /// </summary>
    private List<UnitBase> _EnemysInRange = new List<UnitBase>();
    /// <summary>
    /// Minimum and maximum hit damage, set by subclasses from their damage value.
    /// </summary>
    public float[] DamageRange = new float[2];

    protected float _CriticalChance = 0.1f;

    public Renderer GraphicRenderer { private set; get; }
    private UnitBase _TargetToAttack;

    /// <summary>
    /// True while MoveUpDown runs; it stops attacks, upgrades and sells.
    /// </summary>
    private bool _CreateDestoryAnimActive = false;

    public bool BelongToEnemy;

    public bool BelongToBot;

    protected int _MaxUpgradedLevel;
    protected int[] _UpgradeTowerModelLevels;
    protected int[] _UpgradesCosts;

    public bool IsBlocked;

    /// <summary>
    /// Projectiles in flight, kept so a subclass can deactivate them when it is disabled.
    /// </summary>
    protected List<GameObject> _UsedProjectiles = new List<GameObject>();

    public int FrozenType = 0;

    /// <summary>
    /// Clicks on the current block or mark; ReciveClickOnBlock acts only when it equals
    /// _ClicksToHideBlock exactly.
    /// </summary>
    private int _ClicksMade = 0;

    /// <summary>
    /// Incremented for each new block or mark; timers keep the value they started with and stop
    /// once it changes, so an old timer cannot end a newer freeze.
    /// </summary>
    private int _BlockCount = 0;

    /// <summary>
    /// Subclasses call this after setting their cost, unlock and form tables. Level values are
    /// applied before upgrade multipliers, so the multipliers scale that level's base damage. In
    /// the main menu no build bar is created.
    /// </summary>
    protected void SetValues(TowerValues.TowerType towerType)
    {
        if (!GameHandler.instance.MainMenu)
        {
            CreateBuildBar();
        }

        GraphicRenderer = GetComponentInChildren<Renderer>();
        _AttackRate = (float)TowerValues.TowerValuesDictionary()[towerType.ToString()][UnitValues.AttackRate];
        AttackRange = (float)TowerValues.TowerValuesDictionary()[towerType.ToString()][UnitValues.AttackRange];

        ChangeValuesByTowerLevel();
        ChangeValuesByUpgrades();
    }

    protected virtual void ChangeValuesByTowerLevel() { }
    protected virtual void ChangeValuesByUpgrades() { }

    

    /// <summary>
    /// A flag tower runs the new-item check. Any other tower shows its wiki page once per tower
    /// type, only for the local player's towers placed more than one second into a level, and
    /// records that in UserData so the page does not open again.
    /// </summary>
    private void Start()
    {
        if (TowerType == TowerValues.TowerType.Flag)
        {
            GeneralHelper.instance.CheckIsNew(this);
        }
        else if (!GameHandler.instance.MainMenu && !DidSeeTowerHint() && Time.timeSinceLevelLoad > 1 && !BelongToEnemy && !BelongToBot)
        {
            WikiItem.instance.ShowSpecific(1,(int)TowerType - 1);
            UserData.SetInt("WikiHint" + TowerType.ToString(), 1);          
        }


        // Rises from y = -8 at the current x and z.
        StartCoroutine(MoveUpDown(true, transform.position));

        OnTowerChange(gameObject, this);
    }
    private void CreateBuildBar()
    {
        var buildBar = ReferanceHandler.instance.Get(ReferanceHandler.instance.BuildBar);
        buildBar.transform.SetParent(ReferanceHandler.instance.BuildBar.transform.parent, false);
        buildBar.transform.position = new Vector3(transform.position.x, 0, transform.position.z);
        buildBar.SetActive(true);
    }
    /// <summary>
    /// CanAttack already finds a target and stores it. The second search here returns that stored
    /// target because it is still alive and in range. The timestamp is set before the event is
    /// raised.
    /// </summary>
    private void Update()
    {
        if (CanAttack() && Attack != null)
        {
            _LastAttackTime = Time.time;
            Attack(GetTargetToAttack());
        }
    }
    /// <summary>
    /// The current target is kept while it is alive and in range; otherwise TargetExitRange is
    /// raised and the list is rescanned. The scan runs backwards so RemoveAt does not skip entries.
    /// For example, a unit with path positions {3, 4} (sum 7) wins over one with sum 5.
    /// </summary>
    private UnitBase GetTargetToAttack()
    {
        UnitBase unitToReturn = null;

        if(_TargetToAttack != null)
        {
            if (Calculations.IsObjectNear(_TargetToAttack.transform.position, transform.position, AttackRange) && _TargetToAttack.IsAlive())
            {
                return _TargetToAttack;
            }
            if (TargetExitRange != null)
            {
                TargetExitRange();
            }
        }

        // Starting at int.MinValue means any surviving unit, even one with sum 0, becomes a
        // candidate.
        int furthestPosition = int.MinValue;

        for (int i = _EnemysInRange.Count - 1; i >= 0; i--)
        {
            bool remove = false;

            if (_EnemysInRange[i] == null)
            {
                _EnemysInRange.RemoveAt(i);

                continue;
            }

            if (!_EnemysInRange[i].IsAlive())
            {
                remove = true;
            }
            if (!_EnemysInRange[i].gameObject.activeSelf)
            {
                remove = true;
            }
            if(!Calculations.IsObjectNear(_EnemysInRange[i].transform.position, transform.position, AttackRange))
            {
                remove = true;
            }

            if (remove)
            {
                _EnemysInRange.RemoveAt(i);

                continue;
            }       
            if (CalculatedPositionOfEnemy(_EnemysInRange[i]) > furthestPosition)                  
            {
                _TargetToAttack = _EnemysInRange[i];

                unitToReturn = _EnemysInRange[i];
                furthestPosition = CalculatedPositionOfEnemy(_EnemysInRange[i]);       
            }
        }

        // Every full rescan is reported for non-bot towers when multiplayer sync exists, including
        // a null result.
        if(SyncTowers.instance != null && !BelongToBot)
        {
            SyncTowers.instance.TowerAttack(this, unitToReturn);
        }

        return unitToReturn;
    }
    protected bool isNear(Vector3 target)
    {
        return Calculations.IsObjectNear(target, transform.position, AttackRange);
    }
    /// <summary>
    /// Sums the unit's progress over all its path entries and fills PositionsInPaths through
    /// GetPathPoints first if it is null.
    /// </summary>
    private int CalculatedPositionOfEnemy(UnitBase unit)
    {
        int calculatedPosition = 0;
        if (unit.PositionsInPaths == null)
        {
            unit.GetPathPoints();
        }
        foreach (int key in unit.PositionsInPaths.Keys)
        {
            calculatedPosition += unit.PositionsInPaths[key];
        }

        return calculatedPosition;
    }
    public void ReciveInDistanceEnemy(UnitBase unitEnemy)
    {
        // Duplicates are ignored, so repeated distance reports for one unit keep a single entry.
        if (!_EnemysInRange.Contains(unitEnemy))
        {
            _EnemysInRange.Add(unitEnemy);
        }
    }
    /// <summary>
    /// Cheap flag and timer checks come first; the target search runs last and only when the list
    /// is not empty.
    /// </summary>
    private bool CanAttack()
    {
        if (IsBlocked)
        {
            return false;
        }
        if (_CreateDestoryAnimActive)
        {
            return false;
        }
        // Example: with an attack rate of 1.5 and the last attack at 10.0, no attack happens
        // before 11.5.
        if (Time.time - _LastAttackTime < _AttackRate)
        {
            return false;
        }

        if (_EnemysInRange.Count == 0)
        {
            return false;
        }

        if (GetTargetToAttack() == null)
        {          
            return false;
        }

        return true;
    }
    public void SetInfoPanelValues()
    {
        if (TowerType == TowerValues.TowerType.Flag)
        {
            return;
        }

        GeneralHelper.instance.InsertInfoPanelData(DamageRange, _AttackRate, 0, false, null);
    }


    /// <summary>
    /// False one level below the game's MaxTowerLevel or at the last upgrade form. For example,
    /// with MaxTowerLevel 4, level 3 cannot be upgraded.
    /// </summary>
    public bool CanBeUpgraded()
    {
        if (TowerUpgradeLevel >= GameHandler.instance.MaxTowerLevel -1)
        {
            return false;
        }

        return TowerUpgradeLevel != _TowerUpgradeForms.Length - 1;
    }
    /// <summary>
    /// The player's best upgrade level must reach the unlock entry for the current tower level; the
    /// cannon's table { 1, 3, 5, 8 } needs 1 to leave level 0.
    /// </summary>
    public bool IsUpgradeUnlocked()
    {
        return _MaxUpgradedLevel >= _UpgradeTowerModelLevels[TowerUpgradeLevel];
    }
    public int UpgradeCost()
    {
        return _UpgradesCosts[TowerUpgradeLevel + 1];
    }
    /// <summary>
    /// Refunds 70% of every cost paid up to the current level, truncated. Example: costs {100, 150,
    /// 200} at level 1 give (100 + 150) × 0.7 = 175.
    /// </summary>
    public int SellPrice()
    {
        int price = 0;
     
        for(int i = TowerUpgradeLevel; i >= 0; i--)
        {
            price += _UpgradesCosts[i];
        }

        return (int)(price * 0.7f);
    }

    /// <summary>
    /// Refused during the rise or sink animation or while a freeze attacker is set. The old tower
    /// sinks from the given position and destroys itself, and the next form appears at this
    /// transform. The multiplayer id is passed on before the clone is activated.
    /// </summary>
    public virtual void Upgrade(Vector3 position)
    {
        if(_CreateDestoryAnimActive || FreezeAttacker != null)
        {
            return;
        }
        StartCoroutine(MoveUpDown(false, position));
        var towerClone = Instantiate(_TowerUpgradeForms[TowerUpgradeLevel + 1]);
        towerClone.transform.rotation = this.transform.rotation;
        towerClone.transform.position = this.transform.position;

        OnTowerChange(towerClone, this);

        towerClone.SetActive(true);
        // TowerUpgradeLevel is still the old tower's here, so UpgradeCost charges the level being
        // built.
        GameHandler.instance.Buildbox -= UpgradeCost();

        if(TowerType == TowerValues.TowerType.Soliders)
        {
            towerClone.GetComponent<TowerSoliders>().SoldiersPosition = GetComponent<TowerSoliders>().SoldiersPosition;
        }
    }
    /// <summary>
    /// With addSellPrice false (used when a destroy mark expires) a freeze attacker does not block
    /// the sell and nothing is refunded. The tower is replaced by an empty build place.
    /// </summary>
    public virtual void Sell(bool addSellPrice)
    {
        if (_CreateDestoryAnimActive || (FreezeAttacker != null && addSellPrice))
        {
            return;
        }

        StartCoroutine(MoveUpDown(false, transform.position));
        var towerClone = Instantiate(ReferanceHandler.instance.BuildTowerPlace);
        towerClone.transform.rotation = this.transform.rotation;
        towerClone.transform.position = this.transform.position;

        OnTowerChange(towerClone, this);

        towerClone.SetActive(true);

        if (addSellPrice)
        {
            GameHandler.instance.Buildbox += SellPrice();
        }
    }

    /// <summary>
    /// Does nothing offline or for bot towers. Otherwise the new object's TowerBase gets the old id
    /// and the change is sent to SyncTowers.
    /// </summary>
    public static void OnTowerChange(GameObject newTowerObj, TowerBase oldTower)
    {
        if(SyncTowers.instance == null || oldTower.BelongToBot)
        {
            return;
        }

        var tower = newTowerObj.GetComponent<TowerBase>();
        tower.MultiplayerTowerId = oldTower.MultiplayerTowerId;
        SyncTowers.instance.TowerChange(tower);
    }
    public virtual void MoveDown()
    {
        StartCoroutine(MoveUpDown(false, transform.position));
    }

    /// <summary>
    /// Moves between y = -8 and y = 0 at the given x and z over _AnimationUpDownTime. For example,
    /// 0.25 s into a rise the tower is at y = -4. Rising first turns the tower toward the nearest
    /// path point at its own height. A sink ends by destroying the object; a rise ends by raising
    /// OnFinishMovingUp.
    /// </summary>
    private IEnumerator MoveUpDown(bool up, Vector3 position)
    {
        if(!up)
        {
            SoundHandler.Play(gameObject, SoundHandler.SoundId.TowerDestroyed);
        }

        _CreateDestoryAnimActive = true;
        float startTime = Time.time;
        float normalizeTime = 0;

        Vector3 startPosition = position;
           startPosition.y = up ? -8 : 0;

        Vector3 targetPosition = startPosition;
            targetPosition.y = up ? 0 : -8;

        if(up)
        {
            transform.position = startPosition;

            var lookAt = PathsHandler.instance.GetClosestPathPosition(transform.position);
            lookAt.y = startPosition.y;
            transform.LookAt(lookAt);
        }

        while (normalizeTime < 1)
        {
            // Clamped to 1 so the last frame lands exactly on the target height.
            normalizeTime = (Time.time - startTime) / _AnimationUpDownTime > 1 ? 1 : (Time.time - startTime) / _AnimationUpDownTime;

            transform.position = Vector3.Lerp(startPosition, targetPosition, normalizeTime);
            yield return true;
        }

        _CreateDestoryAnimActive = false;

        if (!up)
        {
            Destroy(gameObject);
        }
        else if(OnFinishMovingUp != null)
        {
            OnFinishMovingUp();
        }
    }
    /// <summary>
    /// Shows or hides the block visual for a freeze reported through multiplayer. It does not
    /// change IsBlocked or start a timer, and a show is ignored while a block already exists.
    /// </summary>
    public void MultiplayerFrozenBlock(bool show)
    {
        if (show)
        {
            if(_CurrentActiveBlock != null)
            {
                return;
            }

            _CurrentActiveBlock = ReferanceHandler.instance.Get(ReferanceHandler.instance.TowerFreezeBlock);
            _CurrentActiveBlock.transform.position = transform.position;
            _CurrentActiveBlock.transform.SetParent(transform);
            _CurrentActiveBlock.SetActive(true);

            StartCoroutine(ShowHideBlock(true, _BlockCount));
        }
        else
        {
            if (_CurrentActiveBlock == null)
            {
                return;
            }
            StartCoroutine(ShowHideBlock(false, _BlockCount));
        }
    }
    /// <summary>
    /// The unit behind the current freeze. It is cleared two seconds after a block hides or a mark
    /// is cleared, and while it is set, upgrades and refunded sells are refused.
    /// </summary>
    [HideInInspector]
    public GameObject FreezeAttacker;

    private GameObject _CurrentActiveBlock;

    /// <summary>
    /// True during a hide animation; it stops clicks and the timeout from starting a second hide.
    /// </summary>
    private bool _IsHiding = false;

    /// <summary>
    /// Ignored if the tower is already blocked. Spawns the given block as a child and starts the
    /// timeout and grow animation, both tied to the new _BlockCount.
    /// </summary>
    public void SetBlockTower(GameObject blockObj)
    {
        if (IsBlocked)
        {
            return;
        }

        IsBlocked = true;

        SoundHandler.Play(gameObject, SoundHandler.SoundId.TowerFrozen);

        GeneralHelper.instance.OnFreeze(this);

        FrozenType = (int)TowerValues.FrozenTypes.Block;

        _ClicksMade = 0;

        _BlockCount++;
        _CurrentActiveBlock = ReferanceHandler.instance.Get(blockObj);
        _CurrentActiveBlock.transform.position = transform.position;
        _CurrentActiveBlock.transform.SetParent(transform);
        _CurrentActiveBlock.SetActive(true);

        StartCoroutine(WaitForBlockTimeEnd(_BlockCount));
        StartCoroutine(ShowHideBlock(true, _BlockCount));
    }
    /// <summary>
    /// Every click is counted, but only reaching the threshold exactly acts. A visible block starts
    /// hiding; with no block (a destroy mark) the mark is cleared. Tip counters are kept only for
    /// the local player outside the main menu.
    /// </summary>
    public void ReciveClickOnBlock(Vector3 hitPosition)
    {
        _ClicksMade++;

        if (_ClicksMade == _ClicksToHideBlock && !_IsHiding)
        {  
            if(_CurrentActiveBlock != null)
            {
                StartCoroutine(ShowHideBlock(false, _BlockCount));

                if (!BelongToBot && !BelongToEnemy && !GameHandler.instance.MainMenu)
                {
                    UserData.SetInt("FreezeTip", UserData.GetInt("FreezeTip") + 1);
                }
            }
            else
            {
                StartCoroutine(ClearDestroyMark());
                
                if (!BelongToBot && !BelongToEnemy && !GameHandler.instance.MainMenu)
                {
                    UserData.SetInt("FreezeDestroyTip", UserData.GetInt("FreezeDestroyTip") + 1);
                }

            }
           
        }

        if (!BelongToBot)
        {
            var hitEffect = ReferanceHandler.instance.Get(ReferanceHandler.instance.FreezerBulletHitEffect);

            hitEffect.transform.position = hitPosition;

            hitEffect.SetActive(true);
           
        }

        SoundHandler.Play(gameObject, SoundHandler.SoundId.ClickOnTower);
    }

    /// <summary>
    /// Scales the block through a 1.1 overshoot. Showing goes 0 to 1.1 in 0.28 s, then to 1 in 0.07
    /// s; hiding goes 1 to 1.1 in 0.07 s, then to 0 in 0.28 s. After a hide it clears the freeze
    /// flags, detaches and deactivates the block, and clears FreezeAttacker two seconds later.
    /// </summary>
    private IEnumerator ShowHideBlock(bool show, int blockCount)
    {
        float startTime = Time.time;
        float normalize = 0;

        Vector3 startSize = Vector3.zero;
        Vector3 endSize = Vector3.one;
        var midSize = endSize * 1.1f;

        float firstPhaseDuration = _BlockAnimationDuration * 0.8f;
        float secondPhaseDuration = _BlockAnimationDuration * 0.2f;

        if (!show)
        {
            firstPhaseDuration = 0.07f;
            secondPhaseDuration = 0.28f;

            startSize = endSize;
            endSize = Vector3.zero;

            _IsHiding = true;

        }

        while (normalize < 1)
        {
            normalize = (Time.time - startTime) / firstPhaseDuration > 1 ? 1 : (Time.time - startTime) / firstPhaseDuration;

            _CurrentActiveBlock.transform.localScale = Vector3.Lerp(startSize, midSize, normalize);

            yield return null;
        }

        normalize = 0;
        startTime = Time.time;

        while (normalize < 1)
        {
            normalize = (Time.time - startTime) / secondPhaseDuration > 1 ? 1 : (Time.time - startTime) / secondPhaseDuration;

            _CurrentActiveBlock.transform.localScale = Vector3.Lerp(midSize, endSize, normalize);

            yield return null;
        }
        if (!show)
        {
            _IsHiding = false;
            IsBlocked = false;
            FrozenType = (int)TowerValues.FrozenTypes.None;

            _CurrentActiveBlock.transform.SetParent(null, false);
            _CurrentActiveBlock.SetActive(false);

            _CurrentActiveBlock = null;

            yield return new WaitForSeconds(2);

            FreezeAttacker = null;
        }
    }
    private IEnumerator WaitForBlockTimeEnd(int blockCount)
    {
        var startTime = Time.time;

        // Range(0, 5) gives 0 to 4, so one bot tower in five clicks itself free; player towers
        // never do.
        var botClicksFree = UnityEngine.Random.Range(0, 5) == 0;
            botClicksFree = BelongToBot ? botClicksFree : false;

       // Once a bot's self-click condition holds, a click is counted on every frame, so the
       // threshold is reached within a few frames.
       while (_BlockCount == blockCount && !_IsHiding)
       {
            if(((Time.time - startTime) / _SecondsToDestroyTower) > 0.5f && botClicksFree)
            {
                ReciveClickOnBlock(Vector3.zero);
            }

            // After ten seconds without enough clicks, the block starts hiding by itself.
            if (Time.time - startTime >= _SecondsToHideBlock)
            {
                if (!_IsHiding)
                {
                    StartCoroutine(ShowHideBlock(false, _BlockCount));
                }
                else
                {
                    yield break;
                }
            }

            yield return null;
       }
    }
    /// <summary>
    /// Marks the tower for destruction without a block visual. The click counter starts at -5, so
    /// ten clicks reach the threshold, and they clear the mark through ClearDestroyMark.
    /// </summary>
    public void SetDestroyTower(UnitAttackTowerDestroy destroyer)
    {
        if (IsBlocked)
        {
            return;
        }

        IsBlocked = true;

        SoundHandler.Play(gameObject, SoundHandler.SoundId.TowerFrozen);

        FrozenType = (int)TowerValues.FrozenTypes.Destroy;

        _ClicksMade = -_ClicksToHideBlock;

        _BlockCount++;

        GeneralHelper.instance.OnFreezeDestroy(this);

        StartCoroutine(WaitForDestroyTimeEnd(_BlockCount));
    }
    /// <summary>
    /// Runs while the same mark is active. After five seconds it notifies the attacker, plays an
    /// explosion, sells the tower without refund and plays a second explosion 0.4 s later.
    /// </summary>
    private IEnumerator WaitForDestroyTimeEnd(int blockCount)
    {
        float startTime = Time.time;
        // Starting half a second back makes the first freeze effect appear 0.5 s in and then once
        // per second.
        var lastEffectTime = startTime - 0.5f;

        var botClicksFree = UnityEngine.Random.Range(0, 5) == 0;
            botClicksFree = BelongToBot ? botClicksFree : false;

        while (_BlockCount == blockCount && !_IsHiding && IsBlocked)
        {
            if (((Time.time - startTime) / _SecondsToDestroyTower) > 0.5f && botClicksFree)
            {
                ReciveClickOnBlock(Vector3.zero);
            }

            if (Time.time - startTime >= _SecondsToDestroyTower)
            {
                if (FreezeAttacker != null)
                {
                    FreezeAttacker.GetComponent<UnitAttackTowerDestroy>().OnFinishClickingOrDestroyTower();
                }

                // Saved because Sell starts sinking the tower, so the second effect uses the
                // original spot.
                var position = transform.position;
                var clone = ReferanceHandler.instance.Get(ReferanceHandler.instance.MissleBoostEffect);
                clone.transform.position = position;
                clone.SetActive(true);

                Sell(false);

                yield return new WaitForSeconds(0.4f);

                clone = ReferanceHandler.instance.Get(ReferanceHandler.instance.MissleBoostEffect);
                clone.transform.position = position;
                clone.SetActive(true);
                yield break;
            }
            else if ((Time.time - lastEffectTime) >= 1f && !BelongToBot)
            {
                lastEffectTime = Time.time;

                var position = transform.position;
                var clone = ReferanceHandler.instance.Get(ReferanceHandler.instance.FreezeBoostEffect);
                clone.transform.position = position;
                clone.SetActive(true);
            }

            yield return null;
        }
    }
    /// <summary>
    /// Lifts a destroy mark; there is no block to hide, so the flags are reset at once.
    /// </summary>
    private IEnumerator ClearDestroyMark()
    {
        if (FreezeAttacker != null)
        {
            FreezeAttacker.GetComponent<UnitAttackTowerDestroy>().OnFinishClickingOrDestroyTower();
        }
        _IsHiding = false;
        IsBlocked = false;
        FrozenType = (int)TowerValues.FrozenTypes.None;

        yield return new WaitForSeconds(2);

        FreezeAttacker = null;
    }



    private bool DidSeeTowerHint()
    {
        return UserData.GetInt("WikiHint" + TowerType.ToString()) == 1 ;
    }
}

using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Soldier tower. It does not shoot: it puts three soldiers on the path (ReferanceHandler's
/// SoliderCall1/2/3 and SoliderCallFly, by upgrade level, with UnitFriendlyAttack.Level set to
/// that level) and sends them to SoldiersPosition, the nearest path point until the player moves
/// them. Dead soldiers revive at the tower through GameHandler.FriendlyDead while it stands; once
/// it is sold, upgraded or removed, SoldOrUpgraded is set and its living soldiers go.
/// </summary>
public class TowerSoliders : TowerBase
{
    private const int _SolidersCount = 3;

    /// <summary>
    /// Each soldier's place around SoldiersPosition.
    /// </summary>
    private static readonly Vector3[] _SoliderOffsets = { new Vector3(-1.5f, 0, -1), new Vector3(1.5f, 0, -1), new Vector3(0, 0, 1.5f) };

    [HideInInspector]
    public List<UnitFriendly> Soliders = new List<UnitFriendly>();

    [HideInInspector]
    public bool SoldOrUpgraded;

    private Vector3 _SoldiersPosition;

    /// <summary>
    /// While false the tower is still rising, and TowerBase refuses to sell or upgrade it.
    /// </summary>
    private bool _IsUp;

    /// <summary>
    /// Setting it sends the soldiers there (an upgrade passes the old tower's point on).
    /// </summary>
    public Vector3 SoldiersPosition
    {
        get { return _SoldiersPosition; }
        set { GoToPosition(value); }
    }

    private void Awake()
    {
        // As in TowerCannon, these must be set before SetValues.
        _UpgradesCosts = TowerValues.SolidersPrice;
        // Saved shop levels at which the next soldier kind is bought (UpgradeTowerShop's thresholds).
        _UpgradeTowerModelLevels = new[] { 2, 5, 8 };
        _MaxUpgradedLevel = UserData.GetInt("MaxLevelSoliders");

        _TowerUpgradeForms = ReferanceHandler.instance.SoliderTower;

        SetValues(TowerType);

        OnFinishMovingUp += () => _IsUp = true;

        // Created here so that TowerBase.Start reports their ids to SyncTowers.
        CreateSoliders();
    }

    private void CreateSoliders()
    {
        GameObject prefab = GetSoliderPrefab();
        for (int i = 0; i < _SolidersCount; i++)
        {
            GameObject clone = Instantiate(prefab);
            clone.transform.position = transform.position;

            UnitFriendly solider = clone.GetComponent<UnitFriendly>();
            // Set before activation: the soldier's Awake reads its level and OnEnable its side.
            solider.TowerCreated = this;
            solider.BelongToEnemy = BelongToEnemy;
            solider.BelongToBot = BelongToBot;
            clone.GetComponent<UnitFriendlyAttack>().Level = TowerUpgradeLevel;

            clone.SetActive(true);
            Soliders.Add(solider);
        }

        GoToPosition(PathsHandler.instance.GetClosestPathPosition(transform.position));
    }

    private GameObject GetSoliderPrefab()
    {
        switch (TowerUpgradeLevel)
        {
            case 0:
                return ReferanceHandler.instance.SoliderCall1;
            case 1:
                return ReferanceHandler.instance.SoliderCall2;
            case 2:
                return ReferanceHandler.instance.SoliderCall3;
            default:
                return ReferanceHandler.instance.SoliderCallFly;
        }
    }

    /// <summary>
    /// A dead soldier keeps the point and walks there when it revives.
    /// </summary>
    public void GoToPosition(Vector3 position)
    {
        _SoldiersPosition = position;
        Dictionary<int, int> positionsInPaths = PathsHandler.instance.PositionInPaths(position);

        for (int i = 0; i < Soliders.Count; i++)
        {
            Vector3 soliderPosition = position + _SoliderOffsets[i];
            if (Soliders[i].IsAlive())
            {
                Soliders[i].GoToPosition(soliderPosition, positionsInPaths);
            }
            else
            {
                Soliders[i].LastRecivedPosition = soliderPosition;
            }
        }
    }

    /// <summary>
    /// TowerBase refuses an upgrade while the tower rises or sinks or a freeze attacker holds it.
    /// </summary>
    public override void Upgrade(Vector3 position)
    {
        bool upgrades = _IsUp && !SoldOrUpgraded && FreezeAttacker == null;
        base.Upgrade(position);
        if (upgrades)
        {
            RemoveSoliders();
        }
    }

    /// <summary>
    /// TowerBase refuses a sale while the tower rises or sinks, and a paid one while a freeze
    /// attacker holds it.
    /// </summary>
    public override void Sell(bool addSellPrice)
    {
        bool sells = _IsUp && !SoldOrUpgraded && (FreezeAttacker == null || !addSellPrice);
        base.Sell(addSellPrice);
        if (sells)
        {
            RemoveSoliders();
        }
    }

    public override void MoveDown()
    {
        base.MoveDown();
        RemoveSoliders();
    }

    /// <summary>
    /// The dead ones are left to GameHandler.FriendlyDead, which destroys them instead of reviving.
    /// </summary>
    private void RemoveSoliders()
    {
        SoldOrUpgraded = true;
        foreach (UnitFriendly solider in Soliders)
        {
            if (solider != null && solider.IsAlive())
            {
                Destroy(solider.gameObject);
            }
        }
    }

    protected override void ChangeValuesByTowerLevel()
    {
        // What each soldier deals (UnitFriendlyAttack.SetValues), for the tower's info panel.
        _Damage = TowerValues.SolidersUpgradeDamage[TowerUpgradeLevel];
        UnitValues.SetDamageMultiply(ref _Damage);
        DamageRange = Calculations.GetDamageRange(_Damage);
    }

    /// <summary>
    /// Listed with the towers, as TowerCannon is, so enemies that attack towers see it and pass it
    /// by.
    /// </summary>
    private void OnEnable()
    {
        if (!BelongToBot)
        {
            DistanceObserver.instance.Register(DistanceObserver.ListType.Tower, true, this);
        }
        else
        {
            DistanceObserverBot.instance.Register(DistanceObserver.ListType.Tower, true, this);
        }
    }

    private void OnDisable()
    {
        if (!BelongToBot)
        {
            DistanceObserver.instance.Register(DistanceObserver.ListType.Tower, false, this);
        }
        else
        {
            DistanceObserverBot.instance.Register(DistanceObserver.ListType.Tower, false, this);
        }
    }
}

/*
 * Runs a computer opponent for multiplayer games. One second after Awake, and only when
 * MultiplayerHandler reports a bot game, it starts three parts. A coroutine builds or upgrades
 * towers on the registered spots and spends Coin. A second coroutine waits for
 * MultiplayerSendEnemys' bot coin pool to reach a threshold, then spends it on a scripted batch of
 * enemies. Two heroes are spawned once and are sent toward soldier towers as they get built.
 * BotTower holds each spot's type, level, position and live TowerBase. Soldier spots are trimmed
 * only among spots registered through RegisterTowerClone before StartPlay runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using static UnitValues;
using static TowerValues;


public class MultiplayerBot : MonoBehaviour 
{
    //setting:
    public int Coin = 0;
    public int Lives = 20;

    /// <summary>
    /// Set in Awake and read by BotTower.GetUpgradePrice, so the most recently awakened bot is the
    /// one every BotTower prices against.
    /// </summary>
    public static MultiplayerBot instance;
    /// <summary>
    /// One entry per spot registered by RegisterTowerClone; an entry whose Type is TowerType.None
    /// is an empty spot.
    /// </summary>
    private List<BotTower> Towers = new List<BotTower>();
    /// <summary>
    /// Heroes that can still be sent somewhere; SolidersTowerCreated removes a hero once it is
    /// dispatched, unless only one soldier spot is kept.
    /// </summary>
    private List<UnitHero> _Heroes = new List<UnitHero>();
    /// <summary>
    /// Number of soldier spots kept by SetSolidersTowersLocation; CanBuildByRate also uses it as
    /// the cap on soldier towers.
    /// </summary>
    private int _SolidersTowers;
    /// <summary>
    /// Counts new towers placed by BuildTower; upgrades are not counted.
    /// </summary>
    private int _BuildCount;
    /// <summary>
    /// Value of _BuildCount when the last soldier tower was built, so the difference is the number
    /// of regular builds made since then.
    /// </summary>
    private int _SolidersBuildCount;
    /// <summary>
    /// Price of the boss batch. SendEnemys also compares _WaitForCoin against it to pick the boss
    /// batch, so it must stay different from 40 and 60.
    /// </summary>
    private int _SendBigBossNeeded = 53;
    /// <summary>
    /// Coins the send loop is waiting for. Its value also picks the batch tier: 40 is mid, this
    /// field's value is boss, and anything else is high.
    /// </summary>
    private int _WaitForCoin;

    //functions:
    #region builtInFuncs
    void Awake()
    {
        instance = this;

        // Invoke looks the method up by its string name, so renaming StartPlay without changing
        // this string stops the bot silently.
        Invoke("StartPlay", 1f);
    }
    #endregion

    public void StartPlay()
    {
        if (!MultiplayerHandler.instance.IsBot())
            return;

        // BuildTowers waits 2 to 6 seconds before its first step, so SetSolidersTowersLocation on
        // the next line finishes trimming soldier spots before any build happens.
        StartCoroutine( BuildTowers() );
        SetSolidersTowersLocation();
        CreateHeroes();

        StartCoroutine( SendEnemysToPlayers() );
    }
    private void SetWaitForCoin()
    {
        // True during the first 180 seconds after the game start time that MultiplayerHandler
        // reports.
        bool beforeMinute = (Time.timeSinceLevelLoad - MultiplayerHandler.instance.GetGameStartTime()) < 180;
        // The integer Range excludes 4, so it gives 0 to 3, and a boss is chosen 1 time in 4. At
        // 200 seconds, for example, the threshold is 53 with a 25% chance and 60 otherwise.
        bool bigBoss = (!beforeMinute) && (Random.Range(0, 4) == 3);

        if (beforeMinute)
            _WaitForCoin = 40;
        else
            _WaitForCoin = (bigBoss)? _SendBigBossNeeded : 60;
    }
    /// <summary>
    /// Polls every 2 seconds and pauses another 4 seconds after each send. The threshold is fixed
    /// before the coins arrive, so a boss choice stays in place until it has been paid for.
    /// </summary>
    private IEnumerator SendEnemysToPlayers()
    {
        SetWaitForCoin();
        while (true)
        {
            yield return new WaitForSeconds(2f);
            if (MultiplayerSendEnemys.instance.MultiCoinBot >= _WaitForCoin)
            {
                // The cost is taken before spawning, and SendEnemys still reads the old
                // _WaitForCoin to choose the tier. SetWaitForCoin must therefore stay after
                // SendEnemys.
                MultiplayerSendEnemys.instance.MultiCoinBot -= _WaitForCoin;
                SendEnemys();
                SetWaitForCoin();
                yield return new WaitForSeconds(4f);
            }
        }
    }
    private void SendEnemys()
    {
        // The integer Range excludes 5, giving 0 to 4, one value for each batch of a tier.
        int index = Random.Range(0, 5);
        if(_WaitForCoin == _SendBigBossNeeded)
        {
            // Each batch runs as its own coroutine, so its internal waits never hold up the send
            // loop. A long batch, such as mid5 with 4.5 seconds of waits, can overlap the next
            // one.
            StartCoroutine(boss());
        }
        else if(_WaitForCoin == 40)
        {
            if (index == 0)
                StartCoroutine(mid1());
            else if (index == 1)
                StartCoroutine(mid2());
            else if (index == 2)
                StartCoroutine(mid3());
            else if (index == 3)
                StartCoroutine(mid4());
            else if (index == 4)
                StartCoroutine(mid5());
        }
        else
        {
            if (index == 0)
                StartCoroutine(high1());
            else if (index == 1)
                StartCoroutine(high2());
            else if (index == 2)
                StartCoroutine(high3());
            else if (index == 3)
                StartCoroutine(high4());
            else if (index == 4)
                StartCoroutine(high5());
        }
    }

    #region unitsBatches

    /// <summary>
    /// Mid tier, cost 40: units in each group spawn at once, with timed gaps between groups. Each
    /// unit goes through CreateSendSummonedEnemey and gets a random path.
    /// </summary>
    private IEnumerator mid1()//cost:40
    {
        CreateSendSummonedEnemey(UnitType.SniperEnemy);
        CreateSendSummonedEnemey(UnitType.SniperEnemy);
        CreateSendSummonedEnemey(UnitType.SniperEnemy);

        yield return new WaitForSeconds(3f);

        CreateSendSummonedEnemey(UnitType.BigEnemyOne);

        yield return new WaitForSeconds(2f);

        CreateSendSummonedEnemey(UnitType.MedEnemyOne);
        CreateSendSummonedEnemey(UnitType.MedEnemyOne);
        CreateSendSummonedEnemey(UnitType.MedEnemyOne);
    }
    private IEnumerator mid2()//cost:40
    {
        CreateSendSummonedEnemey(UnitType.MedEnemyFly);
        CreateSendSummonedEnemey(UnitType.MedEnemyFly);
        CreateSendSummonedEnemey(UnitType.MedEnemyFly);

        yield return new WaitForSeconds(0.5f);

        CreateSendSummonedEnemey(UnitType.MedEnemyFly);
        CreateSendSummonedEnemey(UnitType.MedEnemyFly);

        yield return new WaitForSeconds(2f);

        CreateSendSummonedEnemey(UnitType.MechEnemyYellow);
        CreateSendSummonedEnemey(UnitType.MechEnemyYellow);
        CreateSendSummonedEnemey(UnitType.MechEnemyYellow);

        yield return new WaitForSeconds(0.5f);

        CreateSendSummonedEnemey(UnitType.MechEnemyYellow);
    }
    private IEnumerator mid3()//cost:40
    {
        CreateSendSummonedEnemey(UnitType.BigEnemyOne);
        CreateSendSummonedEnemey(UnitType.BigEnemyOne);

        yield return new WaitForSeconds(0.5f);

        CreateSendSummonedEnemey(UnitType.BigEnemyOne);
        CreateSendSummonedEnemey(UnitType.BigEnemyOne);
    }
    private IEnumerator mid4()//cost:40
    {
        CreateSendSummonedEnemey(UnitType.MechEnemyOrange);
        CreateSendSummonedEnemey(UnitType.MechEnemyOrange);

        yield return new WaitForSeconds(3f);

        CreateSendSummonedEnemey(UnitType.BigEnemyOne);

        yield return new WaitForSeconds(2f);

        CreateSendSummonedEnemey(UnitType.MedEnemyOne);
        CreateSendSummonedEnemey(UnitType.MedEnemyOne);
        CreateSendSummonedEnemey(UnitType.MedEnemyOne);
    }
    private IEnumerator mid5()//cost:40
    {
        CreateSendSummonedEnemey(UnitType.SniperEnemy);
        CreateSendSummonedEnemey(UnitType.SniperEnemy);

        yield return new WaitForSeconds(3f);

        CreateSendSummonedEnemey(UnitType.MedEnemyOne);
        CreateSendSummonedEnemey(UnitType.MedEnemyOne);
        CreateSendSummonedEnemey(UnitType.MedEnemyOne);

        yield return new WaitForSeconds(0.5f);

        CreateSendSummonedEnemey(UnitType.MedEnemyOne);
        CreateSendSummonedEnemey(UnitType.MedEnemyOne);
        CreateSendSummonedEnemey(UnitType.MedEnemyOne);

        yield return new WaitForSeconds(0.5f);

        CreateSendSummonedEnemey(UnitType.MedEnemyOne);
        CreateSendSummonedEnemey(UnitType.MedEnemyOne);
        CreateSendSummonedEnemey(UnitType.MedEnemyOne);

        yield return new WaitForSeconds(0.5f);

        CreateSendSummonedEnemey(UnitType.MedEnemyOne);
        CreateSendSummonedEnemey(UnitType.MedEnemyOne);
        CreateSendSummonedEnemey(UnitType.MedEnemyOne);
    }
    
    /// <summary>
    /// High tier, cost 60, chosen only after the first 180 seconds.
    /// </summary>
    private IEnumerator high1()//cost:60
    {
        CreateSendSummonedEnemey(UnitType.BigEnemyOne);
        CreateSendSummonedEnemey(UnitType.BigEnemyOne);
        CreateSendSummonedEnemey(UnitType.BigEnemyOne);

        yield return new WaitForSeconds(0.5f);

        CreateSendSummonedEnemey(UnitType.BigEnemyOne);
        CreateSendSummonedEnemey(UnitType.BigEnemyOne);
        CreateSendSummonedEnemey(UnitType.BigEnemyOne);

        yield return new WaitForSeconds(0.5f);

        CreateSendSummonedEnemey(UnitType.MechEnemyYellow);
    }
    private IEnumerator high2()//cost:60
    {
        CreateSendSummonedEnemey(UnitType.MechEnemyOrange);

        yield return new WaitForSeconds(0.5f);

        CreateSendSummonedEnemey(UnitType.MechEnemyOrange);

        yield return new WaitForSeconds(0.5f);

        CreateSendSummonedEnemey(UnitType.MechEnemyOrange);

        yield return new WaitForSeconds(0.5f);

        CreateSendSummonedEnemey(UnitType.MechEnemyOrange);

        yield return new WaitForSeconds(0.5f);

        CreateSendSummonedEnemey(UnitType.MechEnemyOrange);
    }
    private IEnumerator high3()//cost:60
    {
        CreateSendSummonedEnemey(UnitType.MedEnemyFly);
        CreateSendSummonedEnemey(UnitType.MedEnemyFly);
        CreateSendSummonedEnemey(UnitType.MedEnemyFly);

        yield return new WaitForSeconds(0.5f);

        CreateSendSummonedEnemey(UnitType.MedEnemyFly);
        CreateSendSummonedEnemey(UnitType.MedEnemyFly);
        CreateSendSummonedEnemey(UnitType.MedEnemyFly);

        yield return new WaitForSeconds(0.5f);

        CreateSendSummonedEnemey(UnitType.MedEnemyFly);
        CreateSendSummonedEnemey(UnitType.MedEnemyFly);
        CreateSendSummonedEnemey(UnitType.MedEnemyFly);

        yield return new WaitForSeconds(0.5f);

        CreateSendSummonedEnemey(UnitType.MedEnemyFly);

        CreateSendSummonedEnemey(UnitType.MechEnemyYellow);
        CreateSendSummonedEnemey(UnitType.MechEnemyYellow);

        yield return new WaitForSeconds(0.5f);

        CreateSendSummonedEnemey(UnitType.MechEnemyYellow);
        CreateSendSummonedEnemey(UnitType.MechEnemyYellow);
        CreateSendSummonedEnemey(UnitType.MechEnemyYellow);
    }
    private IEnumerator high4()//cost:60
    {
        CreateSendSummonedEnemey(UnitType.MechEnemyOrange);
        CreateSendSummonedEnemey(UnitType.MechEnemyOrange);

        CreateSendSummonedEnemey(UnitType.MedEnemyFly);

        yield return new WaitForSeconds(0.5f);

        CreateSendSummonedEnemey(UnitType.MedEnemyFly);
        CreateSendSummonedEnemey(UnitType.MedEnemyFly);
        CreateSendSummonedEnemey(UnitType.MedEnemyFly);

        yield return new WaitForSeconds(0.5f);

        CreateSendSummonedEnemey(UnitType.MedEnemyFly);
        CreateSendSummonedEnemey(UnitType.MedEnemyFly);
        CreateSendSummonedEnemey(UnitType.MedEnemyFly);

        yield return new WaitForSeconds(0.5f);

        CreateSendSummonedEnemey(UnitType.MedEnemyFly);

        CreateSendSummonedEnemey(UnitType.MechEnemyYellow);
        CreateSendSummonedEnemey(UnitType.MedEnemyOne);
    }
    private IEnumerator high5()//cost:60
    {
        CreateSendSummonedEnemey(UnitType.MedEnemyFly);
        CreateSendSummonedEnemey(UnitType.MedEnemyFly);
        CreateSendSummonedEnemey(UnitType.MedEnemyFly);

        yield return new WaitForSeconds(0.5f);

        CreateSendSummonedEnemey(UnitType.MedEnemyFly);
        CreateSendSummonedEnemey(UnitType.MedEnemyFly);
        CreateSendSummonedEnemey(UnitType.YellowHornBoss);
    }
    
    /// <summary>
    /// Spawns a single unit; the yield exists only so that it fits the same StartCoroutine call as
    /// the other batches.
    /// </summary>
    private IEnumerator boss()//cost:53
    {
        CreateSendSummonedEnemey(UnitType.MechGreyBlueBoss);

        yield return null;
    }
    
    #endregion

    /// <summary>
    /// Chooses a random path in the first half of the path count, using integer division. With 5
    /// paths, for example, 5 / 2 = 2, so the path is 0 or 1. This method differs from
    /// CreateSendSummonedEnemey only in the last argument passed to CreateEnemy.
    /// </summary>
    public void CreateReciveSummonedEnemey(UnitType type)
    {
        int multiplayerPaths = (MultiplayerUnitsController.instance.GetPathCount() / 2);
        int path = Random.Range(0, multiplayerPaths);

        StartCoroutine(ReferanceHandler.instance.CreateEnemy(type, 0f, path, false, true, true));
    }
    /// <summary>
    /// Used for every unit of the bot's own batches, with the same path choice as
    /// CreateReciveSummonedEnemey.
    /// </summary>
    public void CreateSendSummonedEnemey(UnitType type)
    {
        int multiplayerPaths = (MultiplayerUnitsController.instance.GetPathCount() / 2);
        int path = Random.Range(0, multiplayerPaths);

        StartCoroutine(ReferanceHandler.instance.CreateEnemy(type, 0f, path, false, true, false));
    }

    #region heroAndSoliders

    private void CreateHeroes()
    {
        // Reads positions[0] and positions[1], so HeroCreatePositions must return at least two
        // entries.
        Vector3[] positions = PathsHandler.instance.HeroCreatePositions(MultiplayerUnitsController.instance.GetPathCount() / 2);

        int index = Random.Range(0, GameHandler.instance.HerosPrefabs.Length);
        int index2 = 0;
        // Draws again until the second prefab differs from the first; the loop can only end if
        // HerosPrefabs holds at least two prefabs.
        do
        {
            index2 = Random.Range(0, GameHandler.instance.HerosPrefabs.Length);
        }
        while (index == index2);

        CreateHero(index, positions[0]);
        CreateHero(index2, positions[1]);
    } 
    private void CreateHero(int index, Vector3 position)
    {
        GameObject hero = Instantiate( GameHandler.instance.HerosPrefabs[index] );
        UnitHero unit = hero.GetComponent<UnitHero>();

        unit.BelongToBot = true;
        _Heroes.Add(unit);

        // Keeps the prefab's own height and takes only the x and z values from the spawn position.
        position.y = hero.transform.position.y;
        unit.transform.position = position;

        // Activated only after ownership and position are set.
        unit.gameObject.SetActive(true);
    }
    private IEnumerator SolidersTowerCreated(Vector3 Position)
    {
        // The integer Range gives 2 to 5 whole seconds.
        yield return new WaitForSeconds(Random.Range(2, 6));

        // Checked after the wait, since an earlier soldier tower's wait may have taken the last hero.
        if (_Heroes.Count == 0)
            yield break;

        // With a single soldier spot, both heroes go to it and stay in the list. Otherwise each
        // soldier tower takes the first remaining hero and removes it, so the third soldier tower
        // finds the list empty. This relies on CreateHeroes always adding two heroes.
        if (_SolidersTowers == 1)
        {
            _Heroes[0].GoToPosition(PathsHandler.instance.GetClosestPathPosition(Position));
            _Heroes[1].GoToPosition(PathsHandler.instance.GetClosestPathPosition(Position));
        }
        else
        {
            _Heroes[0].GoToPosition(PathsHandler.instance.GetClosestPathPosition(Position));
            _Heroes.RemoveAt(0);
        }
    }

    #endregion

    #region buildingTowers

    /// <summary>
    /// Clears the soldier flag on a random subset of soldier spots. Those spots then count as
    /// regular free spots in BuildTower.
    /// </summary>
    private void SetSolidersTowersLocation()
    {
        List<BotTower> solidersTowers = new List<BotTower>();
        for (int i = 0; i < this.Towers.Count; i++)
        {
            if (Towers[i].Soliders)
                solidersTowers.Add(Towers[i]);
        }

        // The integer Range excludes its maximum, so 4 soldier spots keep 1 to 3 of them. Once
        // there are two or more, at least one spot is always turned into a regular spot.
        _SolidersTowers = Random.Range(1, solidersTowers.Count);

        while (solidersTowers.Count > _SolidersTowers)
        {
            int rand = Random.Range(0, solidersTowers.Count);

            solidersTowers[rand].Soliders = false;

            solidersTowers.RemoveAt(rand);
        }
    }
    /// <summary>
    /// On each tick, after a random 2 to 6 second wait, a coin flip picks building or upgrading. A
    /// failed build falls back to an upgrade. A build is retried only when upgrading was the first
    /// choice and the upgrade failed, so a tick that already tried to build does not build twice.
    /// Each attempt sets succses to true only on success and never resets it.
    /// </summary>
    private IEnumerator BuildTowers()
    {
        float delayMax = 6f;
        float delayMin = 2f;

        int lastBuildTry = 0;
        int count = 0;
        while (true)
        {
            count++;
            yield return new WaitForSeconds( Random.Range(delayMin, delayMax) );
            bool succses = false;
            bool build = (Random.Range(0, 2) == 0);

            if (build)
            {
                BuildTower(ref succses);
                lastBuildTry = count;
            }

            if(!build || !succses)
            {
                UpgradeTower(ref succses);
            }

            if ((!succses && (count - lastBuildTry) > 1) || (!build && !succses))
            {
                lastBuildTry = count;
                BuildTower(ref succses);
            }
        }
    }
    
    /// <summary>
    /// Picks a random affordable upgrade and replaces the tower with its next-level prefab.
    /// CreateNewTower then deducts the next-level price.
    /// </summary>
    private void UpgradeTower(ref bool succses)
    {
        List<BotTower> buyable = UpgradeableTowers();

        if (buyable.Count == 0)
            return;

        int random = Random.Range(0, buyable.Count);

        CreateNewTower(buyable[random], buyable[random].Position, buyable[random].Type, buyable[random].Level + 1);

        succses = true;
    }
    /// <summary>
    /// Builds a level-0 tower of a random buyable type. Soldier spots are used only for soldier
    /// towers, and regular spots only for the other types.
    /// </summary>
    private void BuildTower(ref bool succses)
    {
        List<TowerType> buyable = Buyable();

        if (buyable.Count == 0)
            return;

        int random = Random.Range(0, buyable.Count);
        TowerType towerType = buyable[random];

        // Forces a soldier tower once more than two regular builds have happened since the last
        // soldier build, if one is buyable. With _BuildCount 5 and _SolidersBuildCount 2, for
        // example, 5 - 2 = 3 > 2.
        if (buyable.Contains(TowerType.Soliders) && (_BuildCount - _SolidersBuildCount) > 2)
            towerType = TowerType.Soliders;

        List<BotTower> free = new List<BotTower>();
        List<BotTower> solidersTowers = new List<BotTower>();
        // Only empty spots are collected, split by their soldier flag.
        for (int i = 0; i < Towers.Count; i++)
        {
            if (Towers[i].Type == TowerType.None && Towers[i].Soliders == false)
                free.Add(Towers[i]);

            if (Towers[i].Type == TowerType.None && Towers[i].Soliders == true)
                solidersTowers.Add(Towers[i]);
        }

        // No empty soldier spot is left, so another type is drawn from the remaining buyable ones.
        if(solidersTowers.Count == 0 && towerType == TowerType.Soliders)
        {
            buyable.Remove(towerType);
            if (buyable.Count == 0)
                return;

            random = Random.Range(0, buyable.Count);
            towerType = buyable[random];
        }
        else if (towerType == TowerType.Soliders)
        {
            int randSolider = Random.Range(0, solidersTowers.Count);

            CreateNewTower(solidersTowers[randSolider], solidersTowers[randSolider].Position, towerType, 0);

            succses = true;

            _BuildCount++;
            _SolidersBuildCount = _BuildCount;

            // Passes the spot so that a hero is sent to the nearest path point after a random
            // delay.
            StartCoroutine(SolidersTowerCreated(solidersTowers[randSolider].Position));

            return;
        }

        // Buyable only checks that some spot is empty, soldier spots included. So this list can be
        // empty when only soldier spots remain, which leads to the logged branch with succses left
        // false.
        if (free.Count > 0)
        {
            int randFree = Random.Range(0, free.Count);

            CreateNewTower(free[randFree], free[randFree].Position, towerType, 0);

            succses = true;

            _BuildCount++;
        }
        else
        {
            Debug.LogError("ERROR : multiplayer bot build tower algrothim error - no free towers but still trying to make new ones");
            return;
        }
    }

    #region buyingAlgrothim
    /// <summary>
    /// Lists the tower types that are affordable at level 0 and allowed by CanBuildByRate. It
    /// returns an empty list when Coin is below the Tesla level-0 price or when no spot is empty.
    /// </summary>
    private List<TowerType> Buyable()
    {
        List<TowerType> buyable = new List<TowerType>();

        if (Coin < TowerValues.TeslaPrice[0])
            return buyable;

        bool freeTower = false;
        for (int i = 0; i < Towers.Count; i++)
        {
            if(Towers[i].Type == TowerType.None)
            {
                freeTower = true;
                break;
            }
        }
        if (freeTower == false)
            return buyable;

        if (Coin >= GetTowerPrice(TowerType.Cannon, 0) && CanBuildByRate(TowerType.Cannon))
            buyable.Add(TowerType.Cannon);

        if (Coin >= GetTowerPrice(TowerType.Railgun, 0) && CanBuildByRate(TowerType.Railgun))
            buyable.Add(TowerType.Railgun);

        if (Coin >= GetTowerPrice(TowerType.Tesla, 0) && CanBuildByRate(TowerType.Tesla))
            buyable.Add(TowerType.Tesla);

        if (Coin >= GetTowerPrice(TowerType.Soliders, 0) && CanBuildByRate(TowerType.Soliders))
            buyable.Add(TowerType.Soliders);

        return buyable;
    }
    /// <summary>
    /// Lists occupied towers whose next-level price is within Coin. Towers at the top level are
    /// priced at int.MaxValue, so they are never listed.
    /// </summary>
    private List<BotTower> UpgradeableTowers()
    {
        List<BotTower> buyable = new List<BotTower>();

        for (int i = 0; i < Towers.Count; i++)
        {
            if (Towers[i].Type == TowerType.None)
                continue;

            if (Towers[i].GetUpgradePrice() <= Coin)
                buyable.Add(Towers[i]);
        }

        return buyable;
    }

    /// <summary>
    /// Keeps type counts level: a type may be built if it is below the highest count or the spread
    /// is under 2. E.g. 3 Cannons and nothing else: max 3, min 0, so Railgun is allowed and Cannon
    /// is not.
    /// </summary>
    public bool CanBuildByRate(TowerType type)
    {
        Dictionary<TowerType, int> towerCounts = new Dictionary<TowerType, int>();
        towerCounts.Add(TowerType.Cannon, 0);
        towerCounts.Add(TowerType.Railgun, 0);
        towerCounts.Add(TowerType.Tesla, 0);
        towerCounts.Add(TowerType.Soliders, 0);

        // With no towers, max stays int.MinValue, so max - min is negative and every type passes.
        int min = int.MaxValue;
        int max = int.MinValue;
        for (int i = 0; i < Towers.Count; i++)
        {
            if (Towers[i].Type == TowerType.None)
                continue;

            // Every non-None Type must be one of the four keys, or the dictionary indexer throws.
            towerCounts[Towers[i].Type]++;

            if (towerCounts[Towers[i].Type] > max)
            {                
                max = towerCounts[Towers[i].Type];
            }
        }

        // min is the lowest final count, types with no towers included.
        foreach (KeyValuePair<TowerType, int> count in towerCounts)
        {
            // A soldier count that has reached its cap is left out of min, so it cannot block the
            // others. For example, with a cap of 1, soldier count 1 and every other type at 3, min
            // is 3 instead of 1, and the other types can still grow.
            if (count.Key == TowerType.Soliders && count.Value >= _SolidersTowers)
                continue;
            if (count.Value < min)
                min = count.Value;
        }

        // Soldier towers are capped at the number of kept soldier spots, whatever the spread.
        if (type == TowerType.Soliders && towerCounts[type] >= _SolidersTowers)
            return false;

        // For example, with Cannon 2, Railgun 1, Tesla 0 and Soliders 0 under a cap of 2, max is 2
        // and min is 0. Cannon is refused because it is not below 2 and the spread is 2, while
        // Railgun (1 < 2) is allowed.
        return towerCounts[type] < max || (max - min) < 2;
    }

    public int GetTowerPrice(TowerType type, int level)
    {
        // Levels 0 to 4 are valid, or 0 to 3 for soldier towers. Levels above that cost
        // int.MaxValue, so Coin never covers them.
        if (level > 4 || (type == TowerType.Soliders && level > 3))
            return int.MaxValue;

        switch (type)
        {
            case TowerType.Cannon:
                return TowerValues.CannonPrice[level];
            case TowerType.Railgun:
                return TowerValues.RailgunPrice[level];
            case TowerType.Tesla:
                return TowerValues.TeslaPrice[level];
            case TowerType.Soliders:
                return TowerValues.SolidersPrice[level];
            default:
                return int.MaxValue;
        }
    }
    #endregion

    /// <summary>
    /// Adds the spot with Type left at the enum's default value. The spot's soldier flag comes from
    /// the scene object and may later be cleared by SetSolidersTowersLocation.
    /// </summary>
    public void RegisterTowerClone(TowerCloneSpot tower)
    {
        BotTower t = new BotTower();
        this.Towers.Add(t);
        t.Position = tower.transform.position;
        t.Soliders = tower.BotSoliders;
    }

    /// <summary>
    /// Serves both new builds (level 0) and upgrades (level + 1). It tells the spot's previous
    /// TowerBase to MoveDown before storing the new one. It then deducts the full price of the new
    /// level, not the difference from the old one.
    /// </summary>
    public void CreateNewTower(BotTower towerData, Vector3 position, TowerType towerType, int towerLevel)
    {
        GameObject prefab;
        switch (towerType)
        {
            case TowerType.Cannon:
                prefab = ReferanceHandler.instance.CannonTower[towerLevel];
                break;
            case TowerType.Tesla:
                prefab = ReferanceHandler.instance.TeslaTower[towerLevel];
                break;
            case TowerType.Railgun:
                prefab = ReferanceHandler.instance.RailgunTower[towerLevel];
                break;
            case TowerType.Soliders:
                prefab = ReferanceHandler.instance.SoliderTower[towerLevel];
                break;            
            default:
                Debug.LogError("ERROR : flag created another flag");
                prefab = ReferanceHandler.instance.BuildTowerPlace;
                break;
        }
        // Reuses the variable, so from here on it holds the spawned instance rather than the
        // prefab asset.
        prefab = GameObject.Instantiate(prefab);
        prefab.transform.position = position;

        TowerBase tower = prefab.GetComponent<TowerBase>();

        tower.BelongToBot = true;

        if (towerData.CurrentTower != null)
            towerData.CurrentTower.MoveDown();
        towerData.CurrentTower = tower;
        towerData.Type = towerType;
        towerData.Level = towerLevel;

        // Activated only after the instance is marked as the bot's and the spot record points to
        // it.
        prefab.SetActive(true);

        Coin -= GetTowerPrice(towerType, towerLevel);
    }
    #endregion
}

/// <summary>
/// Bookkeeping for one tower spot: what is built there, its level, its position, whether it is
/// reserved for soldiers, and the live TowerBase, which is null until the first build.
/// </summary>
public class BotTower
{
    public TowerType Type;
    public int Level;
    public Vector3 Position;
    public bool Soliders;

    public TowerBase CurrentTower;

    /// <summary>
    /// Returns the next level's price through the MultiplayerBot singleton, which is int.MaxValue
    /// once the tower is at its top level.
    /// </summary>
    public int GetUpgradePrice()
    {
        return MultiplayerBot.instance.GetTowerPrice(Type, Level + 1);
    }
}

/*
 * Matches units and towers that are within attack range of each other and hands them targets. A
 * singleton set in Awake holds lists of towers, friendly units and enemy units that Register fills
 * and empties. Start launches three coroutines: towers and friendly units each receive the enemies
 * in their range, and enemies receive the friendly units in theirs. Each pass spreads its outer
 * loop across frames, then waits LoopListTime and starts a fresh copy of itself. GetUnitsInArea
 * and GetUnitsInAreaMultiplayer answer one-off radius queries, on the local lists or on the units
 * kept by SyncUnits.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class DistanceObserver : MonoBehaviour {

    public enum ListType{ Tower, Enemy, Friendly}
    /// <summary>
    /// Target time for one pass over a list, and also the pause between passes, so a pass repeats
    /// about every LoopListTime plus the frames it took.
    /// </summary>
    private const float LoopListTime = 0.5f;

    /// <summary>
    /// Assigned in Awake; a later Awake on another instance overwrites it.
    /// </summary>
    public static DistanceObserver instance;

    [HideInInspector]
    public List<TowerBase> TowerBases = new List<TowerBase>();

    [HideInInspector]
    public List<UnitFriendly> UnitFriendly = new List<UnitFriendly>();

    [HideInInspector]
    public List<UnitEnemy> UnitEnemys = new List<UnitEnemy>();

	// Use this for initialization
	void Awake () {
        instance = this;
	}

    void Start(){
        StartCoroutine(SetTargetsForTowers());
        StartCoroutine(SetTargetsForSoliders());
        StartCoroutine(SetTargetsForEnemys());
    }

    /// <summary>
    /// Towers observed the enemys in a distance and give them the target
    /// </summary>
    IEnumerator SetTargetsForTowers(){

        if (UnitEnemys.Count > 0)
        {
            // The loop counts down from the last index and yields a frame each time it reaches
            // yieldAt, which then moves down by a freshly computed step.
            int yieldAt = UnitEnemys.Count - 1 - LoopEachFrame(UnitEnemys.Count);
            int ei = UnitEnemys.Count - 1;

            for (; ei >= 0; ei--)
            {
                if (ei == yieldAt)
                {
                    yieldAt -= LoopEachFrame(UnitEnemys.Count);
                    yield return null;
                }

                // The list can shrink during a yield, so an index may now be out of range; it is
                // skipped rather than throwing.
                if (UnitEnemys.Count <= ei) { continue; }
                if (UnitEnemys[ei] == null) { continue; }
                if (!UnitEnemys[ei].IsAlive()) { continue; } // not yet spawned or already died
                // With no towers there is nothing to match, so the pass ends and the wait begins.
                if (TowerBases.Count == 0) { break; } // break loop else will call it at every loop

                // Each tower whose AttackRange covers this enemy is told about it, so one enemy
                // can be passed to many towers in the same pass.
                int ti = TowerBases.Count - 1;
                while(ti >= 0)
                {            
                    // distance calc
                    if (Calculations.IsObjectNear(UnitEnemys[ei].transform.position, TowerBases[ti].transform.position, TowerBases[ti].AttackRange))
                        TowerBases[ti].ReciveInDistanceEnemy(UnitEnemys[ei]);

                    ti--;
                }
            }
        }

        yield return new WaitForSeconds(LoopListTime);
        StartCoroutine(SetTargetsForTowers()); // loop
    }

    /// <summary>
    /// Soliders observed the enemy in a distance and give them the target
    /// </summary>
    IEnumerator SetTargetsForSoliders()
    {
        if (UnitEnemys.Count > 0)
        {
            int yieldAt = UnitEnemys.Count - 1 - LoopEachFrame(UnitEnemys.Count);
            int ei = UnitEnemys.Count - 1;

            for (; ei >= 0; ei--)
            {
                if (ei == yieldAt)
                {
                    yieldAt -= LoopEachFrame(UnitEnemys.Count);
                    yield return null;
                }

                if (UnitEnemys.Count <= ei) { continue; }
                if (UnitEnemys[ei] == null) { continue; }
                if (!UnitEnemys[ei].IsAlive()) { continue; } // not yet spawned or already died
                if (UnitFriendly.Count == 0) { break; } // break loop else will call it at every loop

                // Friendly units use AttackRangeLarge here, and null entries are also skipped in
                // the inner loop.
                int ti = UnitFriendly.Count - 1;
                while (ti >= 0)
                {
                    // distance calc
                    if (UnitFriendly[ti] != null && Calculations.IsObjectNear(UnitEnemys[ei].transform.position, UnitFriendly[ti].transform.position, UnitFriendly[ti].AttackRangeLarge))
                        UnitFriendly[ti].ReciveTarget(UnitEnemys[ei]);

                    ti--;
                }
            }
        }

        yield return new WaitForSeconds(LoopListTime);
        StartCoroutine(SetTargetsForSoliders()); // loop
    }


    /// <summary>
    /// Enemys will observed the friendly soliders in a distance and give them the target
    /// </summary>
    IEnumerator SetTargetsForEnemys()
    {
        // Roles are reversed: the outer loop walks friendly units, and each enemy whose own
        // AttackRange covers that unit receives it as a target.
        if (UnitFriendly.Count > 0)
        {
            int yieldAt = UnitFriendly.Count - 1 - LoopEachFrame(UnitFriendly.Count);
            int fi = UnitFriendly.Count - 1;
            for (; fi >= 0; fi--)
            {
                if (fi == yieldAt)
                {
                    yieldAt -= LoopEachFrame(UnitFriendly.Count);
                    yield return null;
                }

                if (UnitFriendly.Count <= fi) { continue; }
                if (UnitFriendly[fi] == null) { continue; }
                // Friendly units for which CanBeAttacked is false are offered to no enemy this
                // pass.
                if (!UnitFriendly[fi].CanBeAttacked()) { continue; } // reserve a spot
                if (UnitEnemys.Count == 0) { break; } // break loop else will call it at every loop

                int ti = UnitEnemys.Count - 1;
                while (ti >= 0)
                {
                    // distance calc
                    if (UnitEnemys[ti] != null && Calculations.IsObjectNear(UnitFriendly[fi].transform.position, UnitEnemys[ti].transform.position, UnitEnemys[ti].AttackRange))
                        UnitEnemys[ti].ReciveTarget(UnitFriendly[fi]);

                    ti--;
                }
            }
        }

        yield return new WaitForSeconds(LoopListTime);
        StartCoroutine(SetTargetsForEnemys()); // loop
    }

    /// <summary>
    /// Step per frame is listCount / (LoopListTime / deltaTime). Example: 60 units at deltaTime
    /// 0.02 gives 0.5 / 0.02 = 25 frames and 60 / 25 = 2.4, rounded up to 3 entries per frame. It
    /// uses the current frame time, so the step changes with frame rate.
    /// </summary>
    int LoopEachFrame(int listCount){

        float listXTimes = listCount / (LoopListTime / Time.deltaTime);
        return Mathf.CeilToInt(listXTimes);
    }

    /// <summary>
    /// Returns null, not an empty list, when the requested side has no registered units; otherwise
    /// the hits found walking the list backwards, at most maxUnits of them, with no cap when
    /// maxUnits is null. Only the enemy side skips units that are not alive.
    /// </summary>
    public List<UnitBase> GetUnitsInArea(bool enemy, float radius, Vector3 center, int? maxUnits = null)
    {
        if (enemy && UnitEnemys.Count == 0)
        {
            return null;
        }
        else if (!enemy && UnitFriendly.Count == 0)
        {
            return null;
        }

        List<UnitBase> units = new List<UnitBase>();
        int maxCount = maxUnits.HasValue ? maxUnits.Value : int.MaxValue;

        if (enemy)
        {
            for (int ei = UnitEnemys.Count - 1; ei >= 0; ei--)
            {
                // distance calc
                if (UnitEnemys[ei] != null && Calculations.IsObjectNear(UnitEnemys[ei].transform.position, center, radius))
                {
                    if (!UnitEnemys[ei].IsAlive())
                        continue;   

                    units.Add(UnitEnemys[ei]);
                    if (maxCount <= units.Count)
                        break;
                }
            }
        }
        else
        {
            for (int fi = UnitFriendly.Count - 1; fi >= 0; fi-- )
            {
                // distance calc
                if (UnitFriendly[fi] != null && Calculations.IsObjectNear(UnitFriendly[fi].transform.position, center, radius))
                {
                    units.Add(UnitFriendly[fi]);
                    if (maxCount <= units.Count)
                        break;
                }
            }
        }

        return units;
    }

    /// <summary>
    /// Searches SyncUnits.instance.EnemyUnits for both sides and splits the entries by UnitType: 30
    /// and above for enemy, below 30 otherwise. Unlike GetUnitsInArea it always returns a list,
    /// possibly empty, and only the enemy side checks IsAlive. Dictionary order decides which units
    /// are kept when maxUnits cuts the result short.
    /// </summary>
    public List<UnitBase> GetUnitsInAreaMultiplayer(bool enemy, float radius, Vector3 center, int? maxUnits)
    {
        List<UnitBase> units = new List<UnitBase>();
        int maxCount = maxUnits.HasValue ? maxUnits.Value : int.MaxValue;

        if (enemy)
        {
            foreach (int index in SyncUnits.instance.EnemyUnits.Keys)
            {
                if (SyncUnits.instance.EnemyUnits[index].UnitType < 30)
                    continue;

                // distance calc
                if (Calculations.IsObjectNear(SyncUnits.instance.EnemyUnits[index].Unit.transform.position, center, radius))
                {
                    if (!SyncUnits.instance.EnemyUnits[index].Unit.IsAlive())
                        continue;

                    units.Add(SyncUnits.instance.EnemyUnits[index].Unit);
                    if (maxCount <= units.Count)
                        break;
                }
            }
        }
        else
        {
            foreach (int index in SyncUnits.instance.EnemyUnits.Keys)
            {
                if (SyncUnits.instance.EnemyUnits[index].UnitType >= 30)
                    continue;

                // distance calc
                if (Calculations.IsObjectNear(SyncUnits.instance.EnemyUnits[index].Unit.transform.position, center, radius))
                {
                    units.Add(SyncUnits.instance.EnemyUnits[index].Unit);
                    if (maxCount <= units.Count)
                        break;
                }
            }
        }

        return units;
    }


    /// <summary>
    /// Registers an tower to be in the list of distance observer (or removes it)
    /// </summary>
    /// <param name="type">Which list</param>
    /// <param name="obj">The unit</param>
    public void Register(ListType type, bool add, object obj)
    {
        // obj is cast to the class that matches type, so a mismatched object throws
        // InvalidCastException. Objects whose BelongToEnemy is true are ignored. Adding does not
        // check for an existing entry, and removing an absent one has no effect.
        switch (type)
        {
            case ListType.Enemy: 

                // Do not depende on this classe because PlayerStatistics will use this
                if (((UnitEnemy)obj).BelongToEnemy)
                    return; 

                if (add)
                    UnitEnemys.Add((UnitEnemy)obj);
                else
                    UnitEnemys.Remove((UnitEnemy)obj);

                break;

            case ListType.Friendly:

                // Do not depende on this classe because PlayerStatistics will use this
                if (((UnitFriendly)obj).BelongToEnemy)
                    return; 

                if (add)
                    UnitFriendly.Add((UnitFriendly)obj);
                else
                    UnitFriendly.Remove((UnitFriendly)obj);
                break;

            case ListType.Tower:

                // Do not depende on this classe because PlayerStatistics will use this
                if (((TowerBase)obj).BelongToEnemy)
                    return; 

                if (add)
                    TowerBases.Add((TowerBase)obj);
                else
                    TowerBases.Remove((TowerBase)obj);
                break;

            default: break;
        }
    }
}

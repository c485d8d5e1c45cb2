/*
 * Pairs registered towers, friendly units and enemy units by distance so each side learns what it
 * can reach. Three coroutines each walk one list from its end every half second, spread the walk
 * over about that many frames, and hand every in-range pair to a tower's ReciveInDistanceEnemy or
 * a unit's ReciveTarget. Register fills and empties the three lists that the coroutines and
 * GetUnitsInArea read. GetUnitsInAreaMultiplayer answers the same radius query from
 * SyncUnits.instance.EnemyUnits instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DistanceObserverBot : MonoBehaviour
{
    public enum ListType
    {
        Tower,
        Enemy,
        Friendly
    }

    /// <summary>
    /// Set in Awake, so it stays null until an instance wakes, and a later instance replaces an
    /// earlier one.
    /// </summary>
    public static DistanceObserverBot instance;

    /// <summary>
    /// Used twice: as the pause between passes, and as the window over which LoopEachFrame spreads
    /// one pass.
    /// </summary>
    private const float LoopListTime = 0.5f;

    /// <summary>
    /// Changed by Register; the coroutines walk these lists backwards and allow them to shrink
    /// while a pass is paused.
    /// </summary>
    [HideInInspector]
    public List<TowerBase> TowerBases = new List<TowerBase>();
	[HideInInspector]
    public List<UnitFriendly> UnitFriendly = new List<UnitFriendly>();
	[HideInInspector]
    public List<UnitEnemy> UnitEnemys = new List<UnitEnemy>();

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // Each coroutine starts a fresh copy of itself after waiting, so a new pass starts half a
        // second after each one ends, for the object's lifetime.
        StartCoroutine(SetTargetsForTowers());
        StartCoroutine(SetTargetsForSoliders());
        StartCoroutine(SetTargetsForEnemys());
    }

    /// <summary>
    /// Offers every alive enemy to each tower whose AttackRange reaches it; the enemy count sets
    /// the pace, so with no enemies the pass only waits.
    /// </summary>
    private IEnumerator SetTargetsForTowers()
    {
        if (UnitEnemys.Count > 0)
        {
            // yieldAt is the index at which the pass pauses for a frame. Example: 100 enemies at
            // 50 frames a second give a step of 4, so indexes 99 to 96 are checked, the pass
            // yields on reaching 95, and the next pause moves to 91 by a step recomputed from the
            // current count and frame time.
            int yieldAt = UnitEnemys.Count - 1 - LoopEachFrame(UnitEnemys.Count);
            for (int ai = UnitEnemys.Count - 1; ai >= 0; ai--)
            {
                if (ai == yieldAt)
                {
                    yieldAt -= LoopEachFrame(UnitEnemys.Count);
                    yield return null;
                }
                // Entries can be unregistered during a pause, so an index past the shrunken list
                // is skipped instead of read.
                if(UnitEnemys.Count <= ai)
                {
                    continue;
                }
                if (UnitEnemys[ai] == null)
                {
                    continue;
                }
                if (!UnitEnemys[ai].IsAlive())
                {
                    continue;
                }
                // With no towers nothing can be assigned, so the rest of the pass is dropped and
                // the method goes straight to the wait.
                if(TowerBases.Count == 0)
                {
                    break;
                }
                for (int ti = TowerBases.Count - 1; ti >= 0; ti--)
                {
                    if (Calculations.IsObjectNear(UnitEnemys[ai].transform.position, TowerBases[ti].transform.position, TowerBases[ti].AttackRange))
                    {
                        TowerBases[ti].ReciveInDistanceEnemy(UnitEnemys[ai]);
                    }
                }
            }
        }

        yield return new WaitForSeconds(LoopListTime);
        StartCoroutine(SetTargetsForTowers());
    }

    /// <summary>
    /// Same paced walk over the enemies, but each one is offered to every non-null friendly unit
    /// whose AttackRangeLarge reaches it.
    /// </summary>
    private IEnumerator SetTargetsForSoliders()
    {
        if (UnitEnemys.Count > 0)
        {
            int yieldAt = UnitEnemys.Count - 1 - LoopEachFrame(UnitEnemys.Count);
            for (int ai = UnitEnemys.Count - 1; ai >= 0; ai--)
            {
                if (ai == yieldAt)
                {
                    yieldAt -= LoopEachFrame(UnitEnemys.Count);
                    yield return null;
                }
                if (UnitEnemys.Count <= ai)
                {
                    continue;
                }
                if (UnitEnemys[ai] == null)
                {
                    continue;
                }
                if (!UnitEnemys[ai].IsAlive())
                {
                    continue;
                }
                if (UnitFriendly.Count == 0)
                {
                    break;
                }
                for (int ti = UnitFriendly.Count - 1; ti >= 0; ti--)
                {
                    if (UnitFriendly[ti] != null && Calculations.IsObjectNear(UnitEnemys[ai].transform.position, UnitFriendly[ti].transform.position, UnitFriendly[ti].AttackRangeLarge))
                    {
                        UnitFriendly[ti].ReciveTarget(UnitEnemys[ai]);
                    }
                }
            }
        }

        yield return new WaitForSeconds(LoopListTime);
        StartCoroutine(SetTargetsForSoliders());
    }

    /// <summary>
    /// Reverse direction: walks friendly units that CanBeAttacked, paced by the friendly count, and
    /// offers each to every enemy whose AttackRange reaches it.
    /// </summary>
    private IEnumerator SetTargetsForEnemys()
    {

        if (UnitFriendly.Count > 0)
        {
            int yieldAt = UnitFriendly.Count - 1 - LoopEachFrame(UnitFriendly.Count);
            for (int ai = UnitFriendly.Count - 1; ai >= 0; ai--)
            {
                if (ai == yieldAt)
                {
                    yieldAt -= LoopEachFrame(UnitFriendly.Count);
                    yield return null;
                }
                if (UnitFriendly.Count <= ai)
                {
                    continue;
                }
                if (UnitFriendly[ai] == null)
                {
                    continue;
                }
                if (!UnitFriendly[ai].CanBeAttacked())
                {
                    continue;
                }
                if (UnitEnemys.Count == 0)
                {
                    break;
                }
                for (int ti = UnitEnemys.Count - 1; ti >= 0; ti--)
                {
                    if (UnitEnemys[ti] != null && Calculations.IsObjectNear(UnitFriendly[ai].transform.position, UnitEnemys[ti].transform.position, UnitEnemys[ti].AttackRange))
                    {
                        UnitEnemys[ti].ReciveTarget(UnitFriendly[ai]);
                    }
                }
            }
        }

        yield return new WaitForSeconds(LoopListTime);
        StartCoroutine(SetTargetsForEnemys());
    }

    /// <summary>
    /// Entries to check per frame so one pass spans about LoopListTime: 0.5 / deltaTime is the
    /// frame count in that window, and the list count divided by it is rounded up, so a non-empty
    /// list gets at least one per frame. Example: 30 entries at deltaTime 0.05 give 30 / 10 = 3.
    /// </summary>
    private int LoopEachFrame(int listCount)
    {
        return Mathf.CeilToInt(listCount/(LoopListTime/Time.deltaTime));
    }

    /// <summary>
    /// Returns null when the chosen list is empty, but an empty list when it only lacks a match. A
    /// null maxUnits means no cap; the cap is tested after adding, so 0 or less still returns one
    /// match. Dead enemies are skipped, friendly units are not checked for being alive.
    /// </summary>
    public List<UnitBase> GetUnitsInArea(bool enemy, float radius, Vector3 center, int? maxUnits)
    {
        if (enemy && UnitEnemys.Count == 0)
        {
            return null;
        }
        if (!enemy && UnitFriendly.Count == 0)
        {
            return null;
        }
        List<UnitBase> units = new List<UnitBase>();
        int unitsCap = maxUnits.HasValue ? maxUnits.Value : int.MaxValue;
        if (enemy)
        {
            for (int ai = UnitEnemys.Count - 1; ai >= 0; ai--)
            {
                if (UnitEnemys[ai] != null && Calculations.IsObjectNear(UnitEnemys[ai].transform.position, center, radius))
                {
                    if (!UnitEnemys[ai].IsAlive())
                    {
                        continue;
                    }
                    units.Add(UnitEnemys[ai]);
                    if (unitsCap <= units.Count)
                    {
                        break;
                    }
                }
            }
        }
        else
        {
            for (int ai = UnitFriendly.Count - 1; ai >= 0; ai--)
            {
                if (UnitFriendly[ai] != null && Calculations.IsObjectNear(UnitFriendly[ai].transform.position, center, radius))
                {
                    units.Add(UnitFriendly[ai]);
                    if (unitsCap <= units.Count)
                    {
                        break;
                    }
                }
            }
        }
        return units;
    }

    /// <summary>
    /// Both sides come from EnemyUnits: with enemy set it keeps alive entries whose UnitType is 30
    /// or more, otherwise entries below 30 with no alive check. It never returns null.
    /// </summary>
    public List<UnitBase> GetUnitsInAreaMultiplayer(bool enemy, float radius, Vector3 center, int? maxUnits)
    {
        List<UnitBase> units = new List<UnitBase>();
        int unitsCap = maxUnits.HasValue ? maxUnits.Value : int.MaxValue;
        if (enemy)
        {
            foreach (int key in SyncUnits.instance.EnemyUnits.Keys)
            {
                if (SyncUnits.instance.EnemyUnits[key].UnitType < 30)
                {
                    continue;
                }
                if (Calculations.IsObjectNear(SyncUnits.instance.EnemyUnits[key].Unit.transform.position, center, radius))
                {
                    if (!SyncUnits.instance.EnemyUnits[key].Unit.IsAlive())
                    {
                        continue;
                    }
                    units.Add(SyncUnits.instance.EnemyUnits[key].Unit);
                    if (unitsCap <= units.Count)
                    {
                        break;
                    }
                }
            }
        }
        else
        {
            foreach (int key in SyncUnits.instance.EnemyUnits.Keys)
            {
                if (SyncUnits.instance.EnemyUnits[key].UnitType >= 30)
                {
                    continue;
                }
                if (Calculations.IsObjectNear(SyncUnits.instance.EnemyUnits[key].Unit.transform.position, center, radius))
                {
                    units.Add(SyncUnits.instance.EnemyUnits[key].Unit);
                    if (unitsCap <= units.Count)
                    {
                        break;
                    }
                }
            }
        }
        return units;
    }

    /// <summary>
    /// obj must match the class of its case or the cast throws. Objects with BelongToEnemy set are
    /// never added or removed. Adding one object twice stores it twice, and removal drops only the
    /// first copy.
    /// </summary>
    public void Register(DistanceObserver.ListType type, bool add, object obj)
    {
        switch (type)
        {
            case DistanceObserver.ListType.Enemy:
                if (((UnitEnemy)obj).BelongToEnemy)
                {
                    return;
                }
                if (add)
                {
                    UnitEnemys.Add(((UnitEnemy)obj));
                }
                else
                {
                    UnitEnemys.Remove(((UnitEnemy)obj));
                }
                break;
            case DistanceObserver.ListType.Friendly:
                if (((UnitFriendly)obj).BelongToEnemy)
                {
                    return;
                }
                if (add)
                {
                    UnitFriendly.Add(((UnitFriendly)obj));
                }
                else
                {
                    UnitFriendly.Remove(((UnitFriendly)obj));
                }
                break;
            case DistanceObserver.ListType.Tower:
                if (((TowerBase)obj).BelongToEnemy)
                {
                    return;
                }
                if (add)
                {
                    TowerBases.Add(((TowerBase)obj));
                }
                else
                {
                    TowerBases.Remove(((TowerBase)obj));
                }
                break;
        }
    }
}

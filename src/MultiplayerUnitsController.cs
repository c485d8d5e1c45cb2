/*
 * Builds local copies of the opponent's units and tracks the monsters the opponent has sent.
 * ReciveSentMonsters checks the opponent's "type:id" list against ids already spawned, spawning
 * new ones and forgetting ids no longer listed. GetAllRecivedSummonedIndexs returns the spawned
 * ids so the sender can drop acknowledged entries. CreateOtherPlayerUnit decodes a numeric unit
 * type into a hero or a pooled enemy prefab. ForceUnitMovment glides a unit to a target over half
 * a second, and a newer call for the same unit ends an older glide.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MultiplayerUnitsController : MonoBehaviour
{
    public static MultiplayerUnitsController instance;
    /// <summary>
    /// Filled on the first GetPathCount call and reused afterwards.
    /// </summary>
    int? _PathsCount;
    Dictionary<string, List<GameObject>> PoolDictionary = new Dictionary<string, List<GameObject>>();
    /// <summary>
    /// Latest call number per unit; a glide keeps running only while its own number is still stored
    /// here.
    /// </summary>
    Dictionary<SyncUnits.UnitData, int> ForceUnitMovmentCounter = new Dictionary<SyncUnits.UnitData, int>();
    /// <summary>
    /// Ids of sent monsters already spawned here, so a resent entry does not spawn twice.
    /// </summary>
    List<int> AllRecivedSummonedEnemys = new List<int>();
    public void Create()
    {
        instance = this;
    }
    public string GetAllRecivedSummonedIndexs()
    {
        string result = string.Empty;
        for (int i = 0; i < AllRecivedSummonedEnemys.Count; i++)
        {
            result += i == 0 ? string.Empty : ",";
            result += AllRecivedSummonedEnemys[i].ToString();
        }
        return result;
    }
    public void ReciveSentMonsters(string rawData)
    {
        string[] entries = !string.IsNullOrEmpty(rawData) ? rawData.Split(',') : new string[0];
        List<int> allMonsterIndex = new List<int>();
        for (int i = 0; i < entries.Length; i++)
        {
            string[] data = entries[i].Split(':');
            if (data.Length < 2)
                continue;
            int countIndex;
            int typeInt;
            if (!int.TryParse(data[1], out countIndex) || !int.TryParse(data[0], out typeInt))
                continue;
            // Unknown type values are neither spawned nor acknowledged.
            if (!Enum.IsDefined(typeof(UnitValues.UnitType), typeInt))
                continue;
            allMonsterIndex.Add(countIndex); //Exist on server
            if (!AllRecivedSummonedEnemys.Contains(countIndex)) //Not exist Create it
                CreateRecivedSummonedEnemey(typeInt, countIndex);
        }
        // The sender drops an entry once it sees its id here, so the id stops arriving and is
        // forgotten; ids only grow, so a forgotten id does not return.
        for (int i = AllRecivedSummonedEnemys.Count - 1; i >= 0; i--) //Delete removed Monsters from player (removed from __UnConsumedDatas too)
        {
            if (!allMonsterIndex.Contains(AllRecivedSummonedEnemys[i])) //upper list from server doesn't contain ->Remove it
                AllRecivedSummonedEnemys.RemoveAt(i);
        }
    }
    public void CreateRecivedSummonedEnemey(int typeInt, int countIndex)
    {
        AllRecivedSummonedEnemys.Add(countIndex);
        // Random.Range with integers excludes the maximum, so with 6 path edges it picks path 0, 1
        // or 2.
        int path = UnityEngine.Random.Range(0, GetPathCount() / 2);
        UnitValues.UnitType type = (UnitValues.UnitType)typeInt;
        StartCoroutine(ReferanceHandler.instance.CreateEnemy(type, 0, path, false, true));
    }
    public void CreateOtherPlayerUnit(SyncUnits.UnitData unitData , bool createdFromEnemy)
    {
        // Types 20 to 29 are heroes and 30 or more are enemies; lower types create nothing.
        if (unitData.UnitType >= 30)
            CreateOtherEnemy(unitData, createdFromEnemy);
        else if (unitData.UnitType >= 20 && unitData.UnitType < 30)
            CreateOtherHero(unitData);
    }
    void CreateOtherHero(SyncUnits.UnitData unitData)
    {
        // The second digit picks the hero prefab, e.g. 23 gives index 3.
        int heroIndex = int.Parse(unitData.UnitType.ToString().Substring(1, 1));
        GameObject hero = Instantiate(GameHandler.instance.HerosPrefabs[heroIndex]);
        UnitHero unit = hero.GetComponent<UnitHero>();
        unit.BelongToEnemy = true;
        unit.EnemyMultiplayerId = unitData.UnitId;
        unitData.Unit = unit;
        unitData.UnitHeroRef = unit;
        unitData.FriendlyAttackRef = hero.GetComponent<UnitFriendlyAttack>();
    }
    void CreateOtherEnemy(SyncUnits.UnitData unitData, bool createdFromEnemy)
    {
        // When the type has more than two digits, its first two digits give the enemy type, e.g.
        // 305 gives 30.
        string unitTypeString = unitData.UnitType.ToString().Length > 2 ? unitData.UnitType.ToString().Substring(0, 2) : unitData.UnitType.ToString().Substring(0, 1);
        UnitValues.UnitType unitTypeEnum = (UnitValues.UnitType)int.Parse(unitTypeString);
        // The prefab is read by reflection from the ReferanceHandler field named after the enum
        // member.
        GameObject prefab = (GameObject)typeof(ReferanceHandler).GetField(unitTypeEnum.ToString()).GetValue(ReferanceHandler.instance);
        GameObject enemy = Get(prefab);
        unitData.EnemyMovement = enemy.GetComponent<EnemyMovement>();
        unitData.EnemyMovement.PathIndex = unitData.PathIndex;
        unitData.EnemyMovement.PathType = (UnitPath.PathOffSet)unitData.PathOffset;
        UnitEnemy unit = enemy.GetComponent<UnitEnemy>();
        unit.MultiplayerEnemyCreate = createdFromEnemy;
        unit.BelongToEnemy = true;
        unit.EnemyMultiplayerId = unitData.UnitId;
        unitData.Unit = unit;
    }
    public int GetPathCount()
    {
        if (_PathsCount == null)
            _PathsCount = PathsHandler.instance.Edges.Count;
        return _PathsCount.Value;
    }
    /// <summary>
    /// Pools objects by prefab name. It returns an inactive object found by scanning from the end,
    /// removes destroyed entries along the way, and otherwise instantiates and adds a new one. It
    /// does not change the returned object's active state.
    /// </summary>
    public GameObject Get(GameObject prefab)
    {
        string name = prefab.name;
        if (PoolDictionary.ContainsKey(name))
        {
            List<GameObject> pool = PoolDictionary[name];
            for (int i = pool.Count - 1; i >= 0; i--)
            {
                if (pool[i] != null)
                {
                    if (!pool[i].activeSelf)
                        return pool[i];
                }
                else
                    pool.Remove(pool[i]);
            }
            GameObject newObject = Instantiate(prefab);
            pool.Add(newObject);
            return newObject;
        }
        List<GameObject> newPool = new List<GameObject>();
        GameObject firstObject = Instantiate(prefab);
        PoolDictionary.Add(name, newPool);
        newPool.Add(firstObject);
        return firstObject;
    }
    public void ForceUnitMovment(SyncUnits.UnitData unitData, Vector3 target, int count)
    {
        if (!ForceUnitMovmentCounter.ContainsKey(unitData))
            ForceUnitMovmentCounter.Add(unitData, count);
        // Recording the newest count before starting makes any earlier glide for the same unit end
        // on its next frame.
        ForceUnitMovmentCounter[unitData] = count;
        StartCoroutine(ForceUnitMovmentC(unitData, target, count));
    }
    IEnumerator ForceUnitMovmentC(SyncUnits.UnitData unitData, Vector3 target, int count)
    {
        float speed = 0.5f;
        float startTime = Time.time;
        float normalize = 0;
        Transform unit = unitData.Unit.transform;
        Vector3 startPos = unit.transform.position;
        // Ends early when a newer call replaces the count, leaving the unit where the newer glide
        // takes over.
        while (normalize < 1 && ForceUnitMovmentCounter[unitData] == count)
        {
            normalize = (Time.time - startTime) / speed;
            normalize = normalize > 1 ? 1 : normalize;
            unit.position = Vector3.Lerp(startPos, target, normalize);
            yield return null;
        }
    }
}

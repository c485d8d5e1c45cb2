/*
 * Mirrors towers between players as text. TowerChange and TowerAttack record the local player's
 * towers in _MyTowers, and GetTowersData packs them into comma-separated records of
 * colon-separated fields. ReadTowerData parses such a string into the EnemyTowers entries that
 * RegisterTowerClone set up, and each entry applies it through TowerData.SyncDataClone, which
 * builds, replaces or removes the mirrored tower via CreateNewTower, aims it and links its
 * soldiers to units tracked by SyncUnits. Tower type is coded as category * 10 + upgrade level,
 * with 0 meaning no tower. Create must run first, since the nested class reaches this object
 * through the static instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SyncTowers : MonoBehaviour
{
    /// <summary>
    /// One tower's sync state, used for local towers and mirrored enemy towers alike; startPosition
    /// and _LastTowerType matter only for mirrored ones.
    /// </summary>
    public class TowerData
    {
        public TowerBase tower;
        public int TowerId;
        /// <summary>
        /// category * 10 + upgrade level, e.g. 32 for category 3 level 2; 0 means no tower.
        /// Decoding takes the first and second digits, so both must be single digits.
        /// </summary>
        public int TowerType;
        public int TargetId;
        public int IsFrozen; // 0 no - 1 block - 2 freeze
        //Soliders
        private int _LastTowerType;
        /// <summary>
        /// Where a mirrored tower is placed; copied from its clone spot in RegisterTowerClone.
        /// </summary>
        public Vector3 startPosition;
        public List<int> SolidersIds = new List<int>();

        //sync 
        public void SyncDataClone()
        {
            // Only a change of type rebuilds the tower; the same type arriving again just
            // refreshes target, freeze state and soldiers.
            if (TowerType != _LastTowerType) // sync tower
            {
                if (TowerType == 0) // die
                {
                    DestroyTower();
                }
                else
                {
                    // Also covers upgrades: CreateTower moves the old tower down before placing
                    // the new one.
                    CreateTower();
                }
            }
            _LastTowerType = TowerType;
            if (tower == null)
                return;

            // Targets that SyncUnits does not know are ignored.
            if (TargetId != 0)
            {
                if (SyncUnits.instance.EnemyUnits.ContainsKey(TargetId))
                {
                    tower.ReciveInDistanceEnemy(SyncUnits.instance.EnemyUnits[TargetId].Unit);
                }
            }

            // 1 blocks the tower; 2 blocks it and also switches on the frozen state.
            tower.IsBlocked = IsFrozen > 0;
            tower.MultiplayerFrozenBlock(IsFrozen == 2);

            // ReadTowerData passes null for records of categories other than 4.
            if (SolidersIds == null)
                return;
            //soliders
            int category = int.Parse(TowerType.ToString().Substring(0, 1));
            if (category == 4)
            {
                TowerSoliders TS = tower.GetComponent<TowerSoliders>();
                for (int i = 0; i < TS.Soliders.Count; i++)
                {
                    // Soldiers beyond the number of received ids keep their current ids.
                    if (SolidersIds.Count - 1 < i)
                        continue;
                    if (TS.Soliders[i].EnemyMultiplayerId != SolidersIds[i])
                    {
                        TS.Soliders[i].EnemyMultiplayerId = SolidersIds[i];
                    }
                    if (SyncUnits.instance.EnemyUnits.ContainsKey(SolidersIds[i]))
                        if (SyncUnits.instance.EnemyUnits[SolidersIds[i]].Unit != TS.Soliders[i])
                        {
                            // Repoints the tracked enemy unit at the local soldier object, so
                            // anything aimed at that id reaches this soldier.
                            SyncUnits.instance.EnemyUnits[SolidersIds[i]].Unit = TS.Soliders[i];
                            SyncUnits.instance.EnemyUnits[SolidersIds[i]].UnitFriendlyRef = TS.Soliders[i];
                        }
                }
            }
            else if (SolidersIds != null)
            {
                SolidersIds.Clear();
            }
        }
        void CreateTower()
        {
            Vector3 position = startPosition;

            DestroyTower();

            // Splits the type into its digits, e.g. 41 gives category 4 and upgrade level 1.
            int category = int.Parse(TowerType.ToString().Substring(0, 1));
            int upgradeLevel = int.Parse(TowerType.ToString().Substring(1, 1));


            SyncTowers.instance.CreateNewTower(this, position, category, upgradeLevel);
        }
        void DestroyTower()
        {
            if (tower == null)
                return;

            // Removal is left to MoveDown; the reference is kept.
            tower.MoveDown();
        }

        //init
        public string GetData()
        {
            int category = int.Parse(TowerType.ToString().Substring(0, 1));
            // Refreshed from the live tower before sending; 0 when no tower exists.
            IsFrozen = tower == null ? 0 : tower.FrozenType;

            //soliders
            string SolidersString = string.Empty;
            if (category == 4)
                foreach (int id in SolidersIds)
                    SolidersString += ":" + id;

            // E.g. tower 7, type 41, target 12, not frozen, soldiers 3, 4 and 5 give
            // "7:41:12:0:3:4:5".
            return TowerId + ":" + TowerType + ":" + TargetId + ":" + IsFrozen + SolidersString;
        }
        
    }


    public static SyncTowers instance;
    /// <summary>
    /// Mirrored towers keyed by tower id; filled by RegisterTowerClone and updated by
    /// ReadTowerData.
    /// </summary>
    public Dictionary<int, TowerData> EnemyTowers = new Dictionary<int, TowerData>();
    Dictionary<int, TowerData> _MyTowers = new Dictionary<int, TowerData>();

    //====================================================
    public void Create()
    {
        // Sets the static instance that TowerData.CreateTower uses; must run before any record is
        // applied.
        instance = this;
    }
    void Start()
    {
    }
    public void TowerChange(TowerBase tower)
    {
        // Mirrored towers are marked as enemy by CreateNewTower, so they never enter the local
        // table.
        if (tower.BelongToEnemy)
            return;
        if (!_MyTowers.ContainsKey(tower.MultiplayerTowerId)) //new tower
        {
            TowerData newTowerData = new TowerData();
            newTowerData.tower = tower;
            newTowerData.TowerId = tower.MultiplayerTowerId;
            newTowerData.TowerType = (int)tower.TowerType * 10 + tower.TowerUpgradeLevel;
            _MyTowers.Add(tower.MultiplayerTowerId, newTowerData);
            if (tower.TowerType == TowerValues.TowerType.Soliders)
            {
                newTowerData.SolidersIds.Clear();
                TowerSoliders TS = tower.GetComponent<TowerSoliders>();
                for (int i = 0; i < TS.Soliders.Count; i++)
                {
                    newTowerData.SolidersIds.Add(TS.Soliders[i].MultiplayerId);
                }
            }
        }
        else
        {
            int towerId = tower.MultiplayerTowerId;
            _MyTowers[towerId].tower = tower;
            _MyTowers[towerId].TowerType = (int)tower.TowerType * 10 + tower.TowerUpgradeLevel;
            // A rebuilt or upgraded tower starts with no target until TowerAttack reports one.
            _MyTowers[towerId].TargetId = 0;
            _MyTowers[towerId].SolidersIds.Clear();
            if (tower.TowerType == TowerValues.TowerType.Soliders)
            {
                TowerSoliders TS = tower.GetComponent<TowerSoliders>();
                for (int i = 0; i < TS.Soliders.Count; i++)
                {
                    _MyTowers[towerId].SolidersIds.Add(TS.Soliders[i].MultiplayerId);
                }
            }
        }
    }
    public void TowerAttack(TowerBase tower, UnitBase target)
    {
        int towerId = tower.MultiplayerTowerId;
        if (_MyTowers.ContainsKey(towerId))
        {
            // 0 means no target; towers not yet recorded by TowerChange are ignored.
            _MyTowers[towerId].TargetId = target == null ? 0 : target.MultiplayerId;
        }
    }
    //==========================================
    public string GetTowersData()
    {

        string allTowersData = string.Empty;
        foreach (int towerId in _MyTowers.Keys)
        {
            allTowersData += _MyTowers[towerId].GetData() + ",";
        }
        // Each record ends with a comma that CleanString strips, e.g. "1:11:0:0,2:41:5:0:3:4:5,"
        // ends as "1:11:0:0,2:41:5:0:3:4:5".
        return CleanString(allTowersData);
    }
    IEnumerator SendData()
    {
        while (true)
        {
            string data = GetTowersData();
            ReadTowerData(data);  //temp sync self
            // Repeats every half second for as long as the coroutine runs.
            yield return new WaitForSeconds(0.5f);
        }
    }
    public void RegisterTowerClone(TowerCloneSpot tower)
    {
        TowerData td = new TowerData();
        td.TowerId = tower.MultiplayerTowerId;
        // Add throws on a repeated id; every id must be registered here before ReadTowerData
        // receives it.
        EnemyTowers.Add(tower.MultiplayerTowerId, td);
        td.startPosition = tower.transform.position;
        // The spot is hidden; the mirrored tower is instantiated separately at its position.
        tower.gameObject.SetActive(false);
    }
    //==========================================
    public void ReadTowerData(string rawData)
    {
        if (string.IsNullOrEmpty(rawData))
            return;

        string[] towersRaw = rawData.Split(',');
        for (int i = 0; i < towersRaw.Length; i++)
        {
            string[] towerRaw = towersRaw[i].Split(':');
            //soliders
            List<int> solidersIds = null;
            // Only category 4 records carry soldier ids; other records pass null.
            if (int.Parse(towerRaw[1].Substring(0, 1)) == 4)
            {
                solidersIds = new List<int>();
                // Ids are read only when there are more than six fields, so fewer than three ids
                // are dropped and any beyond three are ignored.
                if (towerRaw.Length > 6)
                {
                    solidersIds.Add(int.Parse(towerRaw[4]));
                    solidersIds.Add(int.Parse(towerRaw[5]));
                    solidersIds.Add(int.Parse(towerRaw[6]));
                }
            }
            RecivedTowerDataById(int.Parse(towerRaw[0]), int.Parse(towerRaw[1]), int.Parse(towerRaw[2]), int.Parse(towerRaw[3]), solidersIds);
        }
    }
    void RecivedTowerDataById(int towerId, int towerType, int targetId, int isFrozen, List<int> solidersIds)
    {
        // Indexes without a check, so an id never passed to RegisterTowerClone throws
        // KeyNotFoundException.
        EnemyTowers[towerId].TowerType = towerType;
        EnemyTowers[towerId].TargetId = targetId;
        EnemyTowers[towerId].IsFrozen = isFrozen;
        EnemyTowers[towerId].SolidersIds = solidersIds;
        EnemyTowers[towerId].SyncDataClone();
    }
    public void CreateNewTower(TowerData towerData, Vector3 position, int towerType, int towerLevel)
    {
        GameObject towerPrefab;
        // towerType here is the category digit, and towerLevel indexes that category's prefab
        // array.
        switch ((TowerValues.TowerType)towerType)
        {
            case TowerValues.TowerType.Cannon: towerPrefab = ReferanceHandler.instance.CannonTower[towerLevel]; break;
            case TowerValues.TowerType.Tesla: towerPrefab = ReferanceHandler.instance.TeslaTower[towerLevel]; break;
            case TowerValues.TowerType.Railgun: towerPrefab = ReferanceHandler.instance.RailgunTower[towerLevel]; break;
            case TowerValues.TowerType.Soliders: towerPrefab = ReferanceHandler.instance.SoliderTower[towerLevel]; break;
            // An unknown category logs an error and places the build-spot prefab instead.
            default: Debug.LogError("ERROR : flag created another flag"); towerPrefab = ReferanceHandler.instance.BuildTowerPlace;  break;
        }
        towerPrefab = Instantiate(towerPrefab);
        towerPrefab.transform.position = position;
        TowerBase towerBase = towerPrefab.GetComponent<TowerBase>();
        // Marked as enemy so TowerChange never records it as a local tower.
        towerBase.BelongToEnemy = true;
        towerData.tower = towerBase;
        towerPrefab.SetActive(true);
    }
    //==========================================
    string CleanString(string data)
    {
        if (string.IsNullOrEmpty(data))
            return string.Empty;
        // Strips every trailing space, comma or colon, e.g. "5:41:0:0, " becomes "5:41:0:0".
        while (IsTrailingSeparator(data.Substring(data.Length - 1, 1)))
        {
            data = data.Remove(data.Length - 1, 1);
        }
        return data;
    }
    bool IsTrailingSeparator(string subString)
    {
        return (subString == " " || subString == "," || subString == ":");
    }
}

/*
 * Keeps two tables of units for multiplayer. MyUnits holds this side's units, fed by UnitChange,
 * UnitAttack, UnitAttackTower and UnitDead. EnemyUnits holds clones of the other side's units.
 * GetUnitsData serializes MyUnits into comma-separated records of colon-separated fields, and
 * ReadUnitsData parses such a string, creating or updating clones through UnitData.SyncDataClone.
 * An id present in one batch but missing from the next counts as gone, and its clone is killed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class SyncUnits : MonoBehaviour
{
    /// <summary>
    /// Per-unit sync record used both for this side's units, where GetData serializes it, and for
    /// clones, where SyncDataClone applies received values. Type codes 20–29 are heroes, codes
    /// below 30 use the friendly components, and codes of 30 or above use the enemy ones.
    /// </summary>
    public class UnitData
    {
        public UnitBase Unit;

        public UnitEnemy UnitEnemyRef;
        public EnemyMovement EnemyMovement;
        UnitEnemyAttackTowerBase _AttackTowerBase;

        public UnitFriendly UnitFriendlyRef;
        public UnitHero UnitHeroRef;
        public UnitFriendlyAttack FriendlyAttackRef;
        TowerSoliders _TowerSoliders;

        public int UnitId;
        public int UnitType;
        /// <summary>
        /// 0 means no unit target and -1 means no tower target, as set by UnitAttack and
        /// UnitAttackTower.
        /// </summary>
        public int TargetId;

        public string Status;

        public int RelativePointX;
        public int RelativePointZ;

        public int CustomActionId;
        public int CustonActionCount;
        /// <summary>
        /// Last special-attack count acted on; a change in CustonActionCount is what triggers a
        /// replay.
        /// </summary>
        int _LastCustonActionCount;


        public Vector3 Position;
        /// <summary>
        /// Incremented on each forced correction and passed to ForceUnitMovment.
        /// </summary>
        int _LastPositionForce;
        public int PathIndex;
        public int PathOffset;

        /// <summary>
        /// On the first call with a unit bound, heroes snap to their position, the object is
        /// activated and revived, and the enemy or friendly component is picked by type code. Every
        /// call then steers movement and targets for each kind.
        /// </summary>
        public void SyncDataClone(bool isNew)
        {
            if (isNew && Unit != null)
            {

                if ((UnitType >= 20) && (UnitType < 30))
                {
                    SetHeroPosition(true);
                }


                Unit.gameObject.SetActive(true);
                Unit.Revive();

                UnitEnemyRef = (UnitType >= 30) ? Unit.GetComponent<UnitEnemy>() : null;
                UnitFriendlyRef = (UnitType < 30) ? Unit.GetComponent<UnitFriendly>() : null;

            }
            // Soldiers (codes below 20) are steered only when their EnemyMultiplayerId matches
            // this record's UnitId.
            if ((UnitType < 20) && (UnitFriendlyRef != null) && (UnitFriendlyRef.EnemyMultiplayerId == UnitId))
            {
                SetSoliderPosition();
            }

            bool recivedSpecialAttack = false;
            if (((UnitType >= 20) && (UnitType < 30) && UnitHeroRef != null))
            {
                SetHeroPosition(false);
                // Code 20 skips the special-attack check; codes 21–29 may replay one.
                if (UnitType != 20)
                {
                    CheckHeroSpecialAttack(ref recivedSpecialAttack);
                }
            }


            if ((UnitType >= 30) && (UnitEnemyRef != null))
            {
                UnitEnemyRef.SetMultiplayerFrozenStatus(Status == "F");

                SetEnemeyPosition();


                // Codes 100 and 150 take their target from SyncTowers instead of from units.
                if (!IsExcludeType())
                {
                    // An unknown target id clears the attack, while a known id whose clone has no
                    // friendly component leaves the current target unchanged.
                    if (SyncUnits.instance.EnemyUnits.ContainsKey(TargetId))
                    {
                        if (SyncUnits.instance.EnemyUnits[TargetId].UnitFriendlyRef != null)
                        {
                            UnitEnemyRef.ForceAttack(SyncUnits.instance.EnemyUnits[TargetId].UnitFriendlyRef);
                        }
                    }
                    else {
                        UnitEnemyRef.ForceAttack(null);
                    }
                }
                else {
                    _AttackTowerBase = _AttackTowerBase == null ? Unit.GetComponent<UnitEnemyAttackTowerBase>() : _AttackTowerBase;
                    if (SyncTowers.instance.EnemyTowers.ContainsKey(TargetId))
                    {
                        _AttackTowerBase.MultiplayerTargetTower = SyncTowers.instance.EnemyTowers[TargetId].tower;
                    }
                    else {
                        _AttackTowerBase.MultiplayerTargetTower =null;
                    }

                    EnemyMovement.OnHaveTargetChanged(_AttackTowerBase.MultiplayerTargetTower != null);
                }


            }
            // A special attack replayed during this call takes priority, so the regular target is
            // not applied over it.
            if ((UnitType < 30) && (UnitFriendlyRef != null) && (recivedSpecialAttack == false))
            {
                if (SyncUnits.instance.EnemyUnits.ContainsKey(TargetId))
                {
                    if (SyncUnits.instance.EnemyUnits[TargetId].UnitEnemyRef != null)
                    {
                        UnitFriendlyRef.ForceAttack(SyncUnits.instance.EnemyUnits[TargetId].UnitEnemyRef);
                    }
                }
                else {
                    UnitFriendlyRef.ForceAttack(null);
                }
            }
        }

        /// <summary>
        /// Fires once per change in the received count. For example, last seen 2 and received 3
        /// sets ActSpecialAttack and attacks the CustomActionId clone, while receiving 3 again does
        /// nothing.
        /// </summary>
        void CheckHeroSpecialAttack(ref bool recivedSpecialAttack)
        {
            if (_LastCustonActionCount != CustonActionCount)
            {
                _LastCustonActionCount = CustonActionCount;
                recivedSpecialAttack = true;
                FriendlyAttackRef.ActSpecialAttack = true;
                if (SyncUnits.instance.EnemyUnits.ContainsKey(CustomActionId))
                {
                    if (SyncUnits.instance.EnemyUnits[CustomActionId].UnitEnemyRef != null)
                    {
                        UnitFriendlyRef.ForceAttack(SyncUnits.instance.EnemyUnits[CustomActionId].UnitEnemyRef);
                    }
                }
            }

        }
 
        /// <summary>
        /// Corrects the clone only when it has drifted between 5 and 40 units horizontally, is
        /// alive, and was enabled more than a second ago. A drift of 20 teleports it and then
        /// forces movement, 8 only forces movement, and 3 or 50 do nothing.
        /// </summary>
        void SetEnemeyPosition()
        {

            Vector3 centerOfPath = PathsHandler.instance.GetCenterOfPath(MultiplayerUnitsController.instance.GetPathCount() / 2);
            // The received offset is subtracted from the middle path's center, so a positive
            // offset lands on the negative side of that center.
            Vector3 posGo = (centerOfPath - Position);
            Vector3 posCurrent = Unit.transform.position;
            // Using the current height makes the distance check horizontal.
            posGo.y = posCurrent.y;
            float distanceNow = Vector3.Distance(posCurrent, posGo);
            if ((distanceNow < 40) && (distanceNow > 5) && (Unit.IsAlive()) && (Time.time - Unit.EnableTime > 1))
            {
                if (distanceNow > 15)
                {
                    Unit.transform.position = posGo;
                }
                _LastPositionForce++;
                MultiplayerUnitsController.instance.ForceUnitMovment(this, posGo, _LastPositionForce);

                EnemyMovement.MultiplayerPositionChange(posGo);

            }
        }

        /// <summary>
        /// setExact places the hero directly, as on creation. Otherwise the hero walks there only
        /// when more than 2 units away; the target height is copied so that only horizontal drift
        /// counts.
        /// </summary>
        void SetHeroPosition(bool setExact)
        {
            Vector3 centerOfPath = PathsHandler.instance.GetCenterOfPath(MultiplayerUnitsController.instance.GetPathCount() / 2);
            Vector3 posGo = (centerOfPath - Position);
            Vector3 posCurrent = Unit.transform.position;
            posCurrent.y = posGo.y;
            if (setExact)
            {
                UnitHeroRef.transform.position = posGo;
            }
            else {
                if (Vector3.Distance(posCurrent, posGo) > 2)
                {
                    UnitHeroRef.GoToPosition(posGo);
                }
            }
        }
        /// <summary>
        /// Soldiers walk to the point, passing its PositionInPaths result, once they are more than
        /// 1 unit away; height is part of this distance.
        /// </summary>
        void SetSoliderPosition()
        {
            Vector3 centerOfPath = PathsHandler.instance.GetCenterOfPath(MultiplayerUnitsController.instance.GetPathCount() / 2);
            Vector3 posGo = (centerOfPath - Position);
            Vector3 posCurrent = Unit.transform.position;

            if (Vector3.Distance(posCurrent, posGo) > 1)
            {
                var pos = PathsHandler.instance.PositionInPaths(posGo);
                UnitFriendlyRef.GoToPosition(posGo,pos);
            }
        }
        /// <summary>
        /// Drops the clone from EnemyUnits, marks UnitId as -100, and triggers the unit's death
        /// only if a unit is bound.
        /// </summary>
        public void OnRemoved()
        {
            if (SyncUnits.instance.EnemyUnits.ContainsKey(UnitId))
            {
                SyncUnits.instance.EnemyUnits.Remove(UnitId);
            }
            UnitId = -100;
            if (Unit == null)
            {
                return;
            }
            Unit.UnitHealth.OnDeath();
        }

        /// <summary>
        /// Builds one record as id:created:type:target:status:x:z, followed by
        /// :pathIndex:pathOffset for codes 30 and up, or :specialId:specialCount for heroes with an
        /// attack component. For example, unit 5, type 31, target 12, not frozen, offset (3,-4),
        /// path 1, type 0 gives 5:0:31:12:Q:3:-4:1:0.
        /// </summary>
        public string GetData()
        {
            string createdEnemy = Unit.MultiplayerEnemyCreate ? "1" : "0";
            string pathData = string.Empty;
            string customEvent = string.Empty;
            string status = GetStatus();
            int relativePointX = 0;
            int relativePointZ = 0;
            SetPostionRelativeToCenter(ref relativePointX, ref relativePointZ);

            if (UnitType >= 30)
            {
                SetPathIndex(ref pathData);
            }
            if ((UnitType >= 20) && (UnitType < 30))
            {
                SetSpecialAttackHero(ref customEvent);
            }

            return UnitId.ToString() + ":" + createdEnemy + ":" + UnitType.ToString() + ":" + TargetId.ToString() + ":" + status + ":" + relativePointX + ":" + relativePointZ + string.Empty + pathData + string.Empty + customEvent;
        }

        /// <summary>
        /// Looks up EnemyMovement on first use, then copies its current path index and path type
        /// into the record.
        /// </summary>
        void SetPathIndex(ref string pathData)
        {
            if (EnemyMovement == null)
            {
                EnemyMovement = Unit.GetComponent<EnemyMovement>();
            }
            if ((PathIndex != EnemyMovement.PathIndex) || (PathOffset != (int)EnemyMovement.PathType))
            {
                PathIndex = EnemyMovement.PathIndex;
                PathOffset = (int)EnemyMovement.PathType;
            }
            pathData = ":" + PathIndex.ToString() + ":" + PathOffset.ToString() ;
        }

        void SetSpecialAttackHero(ref string customEvent)
        {
            if (FriendlyAttackRef == null)
            {
                return;
            }
            string customEventId = FriendlyAttackRef.LastSpecialAttackId.ToString();
            string customEventCount = FriendlyAttackRef.LastSpecialAttackCount.ToString();

            customEvent = ":" + customEventId + ":" + customEventCount;
        }


        /// <summary>
        /// The cast truncates toward zero, so 3.7 becomes 3 and -2.9 becomes -2.
        /// </summary>
        void SetPostionRelativeToCenter(ref int x, ref int z)
        {
            Vector3 relativePoss = PathsHandler.instance.GetRelativeToCenter(Unit.transform.position);
            x = (int)relativePoss.x;
            z = (int)relativePoss.z;
        }

        /// <summary>
        /// Q is the default; only a frozen unit with code 30 or above reports F, which the
        /// receiving clone applies through SetMultiplayerFrozenStatus.
        /// </summary>
        string GetStatus()
        {
            string customStatus = "Q";
            if ((UnitType >= 30) && (UnitEnemyRef != null) && UnitEnemyRef.IsFrozen())
            {
                customStatus = "F";
            }

            return customStatus;
        }
        bool IsExcludeType()
        {
            if (UnitType == 100)
            {
                return true;
            }
            if (UnitType == 150)
            {
                return true;
            }

            return false;
        }
    }

    public static SyncUnits instance;
    /// <summary>
    /// Ids from the previous ReadUnitsData batch, compared against the next batch to find removed
    /// units.
    /// </summary>
    List<int> _LastRecivedIds = new List<int>();
    public Dictionary<int, UnitData> EnemyUnits = new Dictionary<int, UnitData>();
    /// <summary>
    /// Units marked BelongToEnemy never enter this table.
    /// </summary>
    public Dictionary<int, UnitData> MyUnits = new Dictionary<int, UnitData>();

    public void Create()
    {
        instance = this;
    }
    void Start()
    {

    }

    /// <summary>
    /// Registers a local unit the first time it is seen, with type code UnitType * 10 + subType
    /// (for example, 2 and 3 give 23, a hero). A unit already known only gets the new code, and its
    /// target is reset to 0.
    /// </summary>
    public void UnitChange(UnitBase unit, int subType)
    {
        if (unit.BelongToEnemy)
        {
            return;
        }
        if (MyUnits.ContainsKey(unit.MultiplayerId) == false)
        {
            UnitData newUnit = new UnitData();
            newUnit.UnitId = unit.MultiplayerId;
            newUnit.UnitType = (int)unit.UnitType * 10 + subType;

            newUnit.Unit = unit;
            newUnit.UnitEnemyRef = newUnit.UnitType >= 30 ? unit.GetComponent<UnitEnemy>() : null;
            newUnit.UnitFriendlyRef = newUnit.UnitType < 30 ? unit.GetComponent<UnitFriendly>() : null;
            newUnit.FriendlyAttackRef = newUnit.UnitType < 30 ? unit.GetComponent<UnitFriendlyAttack>() : null;

            newUnit.UnitHeroRef = isHero(newUnit.UnitType) ? unit.GetComponent<UnitHero>() : null;


            MyUnits.Add(unit.MultiplayerId, newUnit);

        }
        else {
            int unitId = unit.MultiplayerId;
            MyUnits[unitId].UnitType = (int)unit.UnitType * 10 + subType;
            MyUnits[unitId].TargetId = 0;
        }
    }
    /// <summary>
    /// A null target is stored as 0, otherwise as the target's MultiplayerId; units not yet
    /// registered are ignored.
    /// </summary>
    public void UnitAttack(UnitBase unit, UnitBase target)
    {
        if (unit.BelongToEnemy)
        {
            return;
        }
        int unitId = unit.MultiplayerId;
        if (MyUnits.ContainsKey(unitId))
        {
            MyUnits[unitId].TargetId = (target == null) ? 0 : target.MultiplayerId;
        }
    }
    /// <summary>
    /// Tower targets are stored as MultiplayerTowerId, with -1 for none, which the receiving clone
    /// looks up in SyncTowers.
    /// </summary>
    public void UnitAttackTower(UnitBase unit, TowerBase target)
    {
        if (unit.BelongToEnemy)
        {
            return;
        }
        int unitId = unit.MultiplayerId;
        if (MyUnits.ContainsKey(unitId) == true)
        {
            MyUnits[unitId].TargetId = (target == null) ? -1 : target.MultiplayerTowerId;
        }
    }

    public void UnitDead(UnitBase unit)
    {
        if (unit.BelongToEnemy)
        {
            return;
        }
        int unitId = unit.MultiplayerId;
        if (MyUnits.ContainsKey(unitId) == true)
        {
            MyUnits.Remove(unitId);
        }
    }


    /// <summary>
    /// Each record gets a trailing comma, which CleanString then strips; an empty table gives an
    /// empty string.
    /// </summary>
    public string GetUnitsData()
    {
        string data = string.Empty;
        foreach (int unitKey in MyUnits.Keys)
        {
            data += MyUnits[unitKey].GetData() + ",";
        }

        return CleanString(data);
    }
    IEnumerator SendData()
    {
        while (true)
        {
            string data = GetUnitsData();
            ReadUnitsData(data);
            yield return new WaitForSeconds(.5f);
        }
    }

    /// <summary>
    /// Dictionary.Add throws if EnemyMultiplayerId is already a key.
    /// </summary>
    public void RegisterUnitClone(UnitBase unit)
    {
        UnitData newUnit = new UnitData();
        newUnit.UnitId = unit.EnemyMultiplayerId;
        EnemyUnits.Add(unit.EnemyMultiplayerId, newUnit);
    }
    /// <summary>
    /// A record whose id does not parse is skipped and its id is not kept, so that unit counts as
    /// removed if it was seen before. A record with a good id but a bad later field is also
    /// skipped, yet its id still counts as present. Codes 30 and up require path fields 7 and 8,
    /// while heroes read those fields optionally as special-attack id and count, defaulting to 0.
    /// </summary>
    public void ReadUnitsData(string rawData)
    {
        string[] records = string.IsNullOrEmpty(rawData) ? new string[0] : rawData.Split(',');
        List<int> newIds = new List<int>();
        for (int a = 0; a < records.Length; a++)
        {
            var fields = records[a].Split(':');
            int unitId;
            if (!TryReadInt(fields, 0, out unitId))
            {
                continue;
            }
            newIds.Add(unitId);
            int createdValue;
            int unitType;
            int targetId;
            int positionX;
            int positionZ;
            if (!TryReadInt(fields, 1, out createdValue) || !TryReadInt(fields, 2, out unitType) || !TryReadInt(fields, 3, out targetId)
                || fields.Length < 5 || !TryReadInt(fields, 5, out positionX) || !TryReadInt(fields, 6, out positionZ))
            {
                continue;
            }
            bool createdFromEnemy = createdValue == 1;
            string status = fields[4];
            // Both coordinates already parsed successfully above, and the height is always 0.
            Vector3 unitPosition = ReadPosition(fields[5], fields[6]);

            int pathId = 0;
            int pathOffSet = 0;
            if (unitType >= 30 && (!TryReadInt(fields, 7, out pathId) || !TryReadInt(fields, 8, out pathOffSet)))
            {
                continue;
            }

            int customActionId = 0;
            int customActionCount = 0;
            if (isHero(unitType))
            {
                TryReadInt(fields, 7, out customActionId);
                TryReadInt(fields, 8, out customActionCount);
            }

            RecivedUnitDataById(unitId, createdFromEnemy, unitType, targetId, status, unitPosition, pathId, pathOffSet, customActionId, customActionCount);
        }

        CheckRemovedIds(newIds);
    }

    /// <summary>
    /// The path index is shifted by half the path count; for example, 6 paths and a received 1 give
    /// 4. A new clone is created through MultiplayerUnitsController before it is stored, and
    /// SyncDataClone gets isNew true only on that first record.
    /// </summary>
    void RecivedUnitDataById(int unitId, bool createdFromEnemy, int unitType, int targetId, string status, Vector3 unitPosition, int pathId, int pathOffSet, int customActionId, int customActionCount)
    {
        bool newUnit = !EnemyUnits.ContainsKey(unitId);
        UnitData currentData = newUnit ? new UnitData() : EnemyUnits[unitId];
        currentData.UnitId = unitId;
        currentData.UnitType = unitType;
        currentData.TargetId = targetId;
        currentData.Status = status;
        currentData.Position = unitPosition;
        currentData.PathIndex = MultiplayerUnitsController.instance.GetPathCount() / 2 + pathId;
        currentData.PathOffset = pathOffSet;

        currentData.CustomActionId = customActionId;
        currentData.CustonActionCount = customActionCount;


        if (newUnit)
        {
            MultiplayerUnitsController.instance.CreateOtherPlayerUnit(currentData, createdFromEnemy);
            EnemyUnits.Add(unitId, currentData);
        }
        currentData.SyncDataClone(newUnit);
    }
    /// <summary>
    /// Ids seen last time but absent now are removed. For example, last [1,2,3] and now [2,3,4]
    /// kills clone 1, and [2,3,4] becomes the list compared next time.
    /// </summary>
    void CheckRemovedIds(List<int> newIds)
    {
        foreach (int idCurrent in newIds)
        {
            if (_LastRecivedIds.Contains(idCurrent))
            {
                _LastRecivedIds.Remove(idCurrent);
            }
        }

        foreach (int deletedId in _LastRecivedIds)
        {
            if (EnemyUnits.ContainsKey(deletedId))
            {
                EnemyUnits[deletedId].OnRemoved();
            }
        }

        _LastRecivedIds = newIds;
    }
    /// <summary>
    /// Fails when the index is past the end or the text is not an int, leaving value at 0.
    /// </summary>
    bool TryReadInt(string[] parts, int index, out int value)
    {
        value = 0;
        return index < parts.Length && int.TryParse(parts[index], out value);
    }
    Vector3 ReadPosition(string dataX, string dataZ)
    {
        return new Vector3(int.Parse(dataX), 0, int.Parse(dataZ));
    }
    /// <summary>
    /// Strips trailing spaces, commas and colons one character at a time, so "a,b,," becomes "a,b".
    /// </summary>
    string CleanString(string data)
    {
        if (string.IsNullOrEmpty(data))
        {
            return string.Empty;
        }
        while (IsTrailingSeparator(data.Substring(data.Length - 1, 1)))
        {
            data = data.Remove(data.Length - 1, 1);
        }
        return data;
    }
    bool IsTrailingSeparator(string subString)
    {
        return (subString == " ") || (subString == ",") || (subString == ":");
    }

    bool isHero(int type)
    {
        return type >= 20 && type < 30;
    }
}

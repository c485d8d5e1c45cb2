/*
 * Builds the enemy roster for level 8 as a list of eight waves. Each wave is a list of EnemyData
 * entries that pair a unit type with a float second argument and a third argument that is always 0
 * or 1. The single method, Level8, fills one list per wave, appends it to the outer list and then
 * starts a new list for the next wave, so a wave's index in the result is the order in which it
 * was added. Level8 is private, so only members of the partial WavesData class can reach it. Every
 * value is a fixed literal except the third argument of the boss in the last wave, which is drawn
 * at random on each call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class WavesData 
{
    #region Level8

    /// <summary>
    /// Returns a fresh outer list on every call, holding eight inner lists in the order the waves
    /// are added below. Every list and EnemyData object is created inside this call, so a caller
    /// that changes a returned wave does not affect what the next call returns. The only part that
    /// can differ between two calls is the boss's third argument in the last wave.
    /// </summary>
    private static List<List<EnemyData>> Level8()
    {
        // Outer list whose index is the wave's position: the block ending at the first waves.Add
        // becomes index 0 and the last block becomes index 7.
        List<List<EnemyData>> waves = new List<List<EnemyData>>();

        // The one local reused to build every wave; after each waves.Add it is pointed at a new
        // list, never cleared.
        List<EnemyData> prototypeList = new List<EnemyData>();

        // First wave (index 0), 26 entries. It opens with three MechEnemyGreen at second argument
        // 0, 0.5 and 1 with third argument 1; many groups in this method space their values 0.5
        // apart like this.
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 0f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 0.5f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 1f, 1));
        // The same three values again with third argument 0. Every entry in this method except the
        // last wave's boss has a twin with the same type and second argument and the other
        // third-argument value, so an edit to one side usually needs a matching edit to the other.
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 0f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 0.5f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 1f, 0));

        // A SniperEnemy pair sharing second argument 0 with the first MechEnemyGreen group, one
        // per third-argument value.
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 0, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 0, 0));

        // A second MechEnemyGreen group repeats the 0, 0.5, 1 pattern shifted by 6, giving 6, 6.5
        // and 7 on each side.
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 6f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 6.5f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 7f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 6f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 6.5f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 7f, 0));

        // Twelve SmallEnemyOne entries from 6 to 8.5 in 0.5 steps on each third-argument value,
        // overlapping the 6 to 7 range of the MechEnemyGreen group above. Counting 6 + 2 + 6 + 12
        // gives 26 entries, with 8.5 as the largest second argument in this wave.
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 6f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 6.5f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 7f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 7.5f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 8f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 8.5f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 6f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 6.5f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 7f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 7.5f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 8f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 8.5f, 0));
        // Wave index 0 is stored here. From this point waves holds this list object, so any
        // further Add on it would change the stored wave.
        waves.Add(prototypeList);

        // A fresh list is needed because waves already holds a reference to the previous
        // one. Calling Clear, or adding to the same object, would change the wave already stored,
        // and every slot would end up pointing at one shared list.
        prototypeList = new List<EnemyData>();

        // Second wave (index 1), 32 entries. A BigEnemyOne pair at 0, one per third-argument
        // value, comes ahead of the MedEnemyOne groups.
        prototypeList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 0f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 0f, 0));

        // Five MedEnemyOne groups follow, each with six entries at start, start + 0.5 and start +
        // 1 on both third-argument values. The starts step by 3 (6, 9, 12, 15, 18), so the last
        // group ends at 19, the largest second argument in this wave. Five groups of six plus the
        // BigEnemyOne pair gives the 32.
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 6f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 6.5f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 7f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 6f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 6.5f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 7f, 0));

        // Second group, start 9; values 9 to 10 leave a gap of 2 after the first group ends at 7.
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 9f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 9.5f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 10f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 9f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 9.5f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 10f, 0));

        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 12f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 12.5f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 13f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 12f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 12.5f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 13f, 0));

        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 15f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 15.5f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 16f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 15f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 15.5f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 16f, 0));

        // Last group, start 18; removing it would drop this wave's largest second argument from 19
        // to 16.
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 18f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 18.5f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 19f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 18f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 18.5f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 19f, 0));

        // Wave index 1 is stored.
        waves.Add(prototypeList);

        prototypeList = new List<EnemyData>();

        // Third wave (index 2), 14 entries. A MechEnemyBig pair at 0 is written with third
        // argument 0 before 1; list order is insertion order and is not sorted by either argument.
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyBig, 0, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyBig, 0, 1));

        // Two MedEnemyOne groups of six at 9 to 10 and 15 to 16, the same values as the second and
        // fourth groups of the previous wave. With the two MechEnemyBig this gives 2 + 6 + 6 = 14
        // entries.
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 9f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 9.5f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 10f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 9f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 9.5f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 10f, 0));

        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 15f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 15.5f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 16f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 15f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 15.5f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 16f, 0));
        // Wave index 2 is stored.
        waves.Add(prototypeList);

        prototypeList = new List<EnemyData>();

        // Fourth wave (index 3), 48 entries: 36 MechEnemyGreen and 12 SmallEnemyFly. The first 18
        // MechEnemyGreen have third argument 1, split into three groups starting at 0, 6 and 12.
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 0f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 0.5f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 1f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 1.5f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 2f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 2.5f, 1));

        // Second group, 6 to 8.5; the first and second groups each hold six values 0.5 apart.
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 6f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 6.5f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 7f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 7.5f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 8f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 8.5f, 1));

        // Three copies each of 12 and 12.5. A List keeps duplicates, so these six lines add six
        // separate EnemyData objects with only two distinct second arguments. Changing how many
        // there are means adding or removing identical lines.
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12.5f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12.5f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12.5f, 1));

        // The third-argument-0 half mirrors the 18 entries above value for value, including the
        // repeated 12 and 12.5.
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 0f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 0.5f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 1f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 1.5f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 2f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 2.5f, 0));

        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 6f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 6.5f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 7f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 7.5f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 8f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 8.5f, 0));

        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12.5f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12.5f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12.5f, 0));

        // Twelve SmallEnemyFly, again three copies each of 12 and 12.5 on each third-argument
        // value. Together with the 12 repeated MechEnemyGreen, 24 of this wave's 48 entries have
        // second argument 12 or 12.5.
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12.5f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12.5f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12.5f, 0));

        // Third-argument-1 side of the SmallEnemyFly block, matching the six lines above.
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12.5f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12.5f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12.5f, 1));

        // Wave index 3 is stored.
        waves.Add(prototypeList);

        prototypeList = new List<EnemyData>();

        // Fifth wave (index 4), 24 entries. Two BigEnemyOne at 0 and 1 with third argument 0 come
        // first, then the same two values with third argument 1.
        prototypeList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 0, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 1, 0));

        prototypeList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 0, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 1, 1));

        // MedEnemyOne from 7 to 10 in 0.5 steps gives seven entries per third-argument value, 14
        // in all. This is more than half of the wave.
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 7f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 7.5f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 8f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 8.5f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 9f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 9.5f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 10f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 7f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 7.5f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 8f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 8.5f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 9f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 9.5f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 10f, 0));

        // SniperEnemy pair at 12, one per third-argument value.
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 12, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 12, 0));

        // A second BigEnemyOne pair at 15, listed with 0 before 1, which brings BigEnemyOne to six
        // entries in this wave.
        prototypeList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 15, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 15, 1));

        // MechEnemyBig pair at 16, the largest second argument in this wave. The totals are 4 + 14
        // + 2 + 2 + 2 = 24.
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyBig, 16, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyBig, 16, 1));

        // Wave index 4 is stored.
        waves.Add(prototypeList);

        prototypeList = new List<EnemyData>();

        // Sixth wave (index 5), 32 entries. Eight BigEnemyOne sit at 0, 4, 8 and 12, one per
        // third-argument value at each point.
        prototypeList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 0, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 0, 1));

        prototypeList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 4, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 4, 1));

        prototypeList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 8, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 8, 1));

        prototypeList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 12, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 12, 1));

        // MedEnemyFly values step by 1 rather than 0.5. This first block covers 0 to 3, four
        // values on each side.
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 0f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 1f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 2f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 3f, 1));

        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 0f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 1f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 2f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 3f, 0));

        // Second MedEnemyFly block, 5 to 8, leaving 4 unused after the first block ends at 3.
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 5f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 6f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 7f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 8f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 5f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 6f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 7f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 8f, 0));

        // Third block, 10 to 13. The block starts are 0, 5 and 10, and the three blocks hold 24
        // entries; with the eight BigEnemyOne that gives 32.
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 10f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 11f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 12f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 13f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 10f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 11f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 12f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 13f, 0));

        // Wave index 5 is stored.
        waves.Add(prototypeList);

        prototypeList = new List<EnemyData>();

        // Seventh wave (index 6), 68 entries, the largest wave here. It reuses the eight
        // BigEnemyOne of the sixth wave and the 36 MechEnemyGreen and 12 SmallEnemyFly of the
        // fourth wave. It then adds the last MedEnemyFly block of the sixth wave and four
        // SniperEnemy: 8 + 36 + 12 + 8 + 4 = 68.
        prototypeList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 0, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 0, 1));

        prototypeList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 4, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 4, 1));

        prototypeList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 8, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 8, 1));

        prototypeList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 12, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 12, 1));

        // Each third-argument side is written here as one unbroken 18-line run covering 0 to 2.5,
        // 6 to 8.5 and the repeated 12 and 12.5, matching the fourth wave's values.
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 0f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 0.5f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 1f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 1.5f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 2f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 2.5f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 6f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 6.5f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 7f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 7.5f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 8f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 8.5f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12.5f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12.5f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12.5f, 1));

        // The third-argument-0 run, the same 18 values as the run above.
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 0f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 0.5f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 1f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 1.5f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 2f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 2.5f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 6f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 6.5f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 7f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 7.5f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 8f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 8.5f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12.5f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12.5f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12.5f, 0));

        // The same twelve SmallEnemyFly as the fourth wave, three copies each of 12 and 12.5 per
        // side.
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12.5f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12.5f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12.5f, 0));

        prototypeList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12.5f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12.5f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12.5f, 1));

        // The 10 to 13 MedEnemyFly block from the sixth wave, eight entries.
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 10f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 11f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 12f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 13f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 10f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 11f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 12f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 13f, 0));

        // SniperEnemy pairs at 5 and 10 are added last even though many earlier entries have
        // larger second arguments. Position in the list does not follow the second argument
        // anywhere in this method.
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 5, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 5, 0));

        prototypeList.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 10, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 10, 0));

        // Wave index 6 is stored.
        waves.Add(prototypeList);

        prototypeList = new List<EnemyData>();

        // Eighth and final wave (index 7), 49 entries. The boss is added first, yet its 15 is this
        // wave's largest second argument, and it is the only entry here without a twin.
        // UnityEngine.Random is written out because System and UnityEngine both define a Random
        // type, so a bare Random would be ambiguous. The int overload of Range excludes its upper
        // bound, so Range(0, 2) gives 0 or 1, the same two values every other entry uses. It is
        // evaluated once per call of Level8.
        prototypeList.Add(new EnemyData(UnitValues.UnitType.GreyRobotBoss, 15, UnityEngine.Random.Range(0,2)));

        // The 36 MechEnemyGreen that follow repeat the fourth wave's values exactly, first the 18
        // with third argument 1.
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 0f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 0.5f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 1f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 1.5f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 2f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 2.5f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 6f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 6.5f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 7f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 7.5f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 8f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 8.5f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12.5f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12.5f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12.5f, 1));

        // Third-argument-0 run of 18, mirroring the run above.
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 0f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 0.5f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 1f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 1.5f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 2f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 2.5f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 6f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 6.5f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 7f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 7.5f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 8f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 8.5f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12.5f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12.5f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12.5f, 0));

        // Twelve SmallEnemyFly as in the fourth wave; 1 + 36 + 12 gives this wave's 49 entries.
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12.5f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12.5f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12f, 0));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12.5f, 0));

        prototypeList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12.5f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12.5f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12f, 1));
        prototypeList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12.5f, 1));
        // Wave index 7 is stored; no new list is started after it.
        waves.Add(prototypeList);

        // The outer list now holds eight waves, indices 0 to 7, all built during this call.
        return waves;
    }

    #endregion 
}

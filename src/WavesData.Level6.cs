/*
 * Level6 assembles seven waves, each a List<EnemyData>, and returns them in an outer list. The
 * index order of that outer list is the order in which the waves are added here. Every entry is
 * built from a UnitValues.UnitType, a float and an int; across this method the int is only ever 0
 * or 1, and the float runs from 0 up to 24.5 within a wave. One local list, currentWave, is
 * filled, appended to the result and then replaced by a new list before the next wave starts, so
 * no two waves share a list. The method keeps no state between calls, and each call allocates new
 * lists and EnemyData objects.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public static partial class WavesData
{
    /// <summary>
    /// Being private and static in a static partial class, this is reachable only from WavesData's
    /// own members; it takes no input, so every call builds the same seven lists of entries in the
    /// same order.
    /// </summary>
    private static List<List<EnemyData>> Level6()
    {
        // Outer list: element i is the i-th wave added below, so moving a block of Add calls
        // reorders the level's waves.
        List<List<EnemyData>> waves = new List<List<EnemyData>>();

        // Reused for every wave. It has to be reassigned to a new list after each waves.Add,
        // because waves holds a reference to this list, and further Add calls would otherwise keep
        // growing the wave already stored.
        List<EnemyData> currentWave = new List<EnemyData>();

        // start

        // just try to hurt u and run
        currentWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 0f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 0f, 0));

        // Medium units step by 0.5 in the float from 3 to 4.5 (four entries); small units then
        // continue the same 0.5 step from 6 to 8.5 (six entries).
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 3f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 3.5f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 4f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 4.5f, 0));

        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 6f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 6.5f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 7f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 7.5f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 8f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 8.5f, 0));

        // The first wave is stored with 12 entries: 2 BigEnemyOne, 4 MedEnemyOne and 6
        // SmallEnemyOne.
        waves.Add(currentWave);

        // run and try to hurt u from afar
        currentWave = new List<EnemyData>();

        // Every entry of this second wave uses int 1, the counterpart of the first wave's int 0.
        // It repeats the first wave's medium and small floats, with a SniperEnemy at 0 where the
        // first wave had two big units.
        currentWave.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 0f, 1));

        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 3f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 3.5f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 4f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 4.5f, 1));

        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 6f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 6.5f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 7f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 7.5f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 8f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 8.5f, 1));

        // This SniperEnemy at 10 is added before flyers at 8.5 to 10, so list position within a
        // wave does not follow the float value.
        currentWave.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 10f, 1));

        // Nine SmallEnemyFly entries run from 8.5 to 12.5 in 0.5 steps, starting at the same 8.5
        // as the last small ground unit and giving the wave 21 entries in total.
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 8.5f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 9f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 9.5f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 10f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 10.5f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 11f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 11.5f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12.5f, 1));

        waves.Add(currentWave);

        // they come in double waves
        currentWave = new List<EnemyData>();

        // Each int group here (int 0 first, then int 1 further down) holds the same 11 entries:
        // one BigEnemyOne at 0, five MedEnemyOne and five SmallEnemyFly.
        currentWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 0f, 0));

        // Medium entries come in pairs at the same float (3, 3, 4, 4) plus a single one at 5;
        // equal values coexist in the list and are not merged.
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 3f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 3f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 4f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 4f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 5f, 0));

        // Flyers start at 9, four after the last medium entry at 5, with a pair at 9 followed by
        // 9.5, 10 and 10.5.
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 9f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 9f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 9.5f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 10f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 10.5f, 0));

        // Same block as the int 0 group above with only the int changed; editing one group without
        // the other makes the two sides of the wave differ.
        currentWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 0f, 1));

        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 3f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 3f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 4f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 4f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 5f, 1));

        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 9f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 9f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 9.5f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 10f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 10.5f, 1));

        // Third wave stored with 22 entries, 11 for each int value.
        waves.Add(currentWave);

        // The fourth wave mixes both int values and reaches 18.5, the largest float in any wave so
        // far.
        currentWave = new List<EnemyData>();

        // This SniperEnemy and every SmallEnemyOne below use int 0, while the flyers use int 1, so
        // this wave splits unit types across the two int values.
        currentWave.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 0f, 0));

        // The fourteen SmallEnemyOne floats form runs at 0.5 spacing separated by gaps: 0 to 1,
        // 2.5 to 4, 6 to 8.5, then a single entry at 9. For example, the step from 1 to 2.5 leaves
        // a gap of 1.5.
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 0f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 0.5f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 1f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 2.5f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 3f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 3.5f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 4f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 6f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 6.5f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 7f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 7.5f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 8f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 8.5f, 0));

        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 9f, 0));

        // Thirteen SmallEnemyFly entries with int 1 run from 10 to 15.5; the values 10, 14 and
        // 14.5 each appear twice.
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 10f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 10f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 10.5f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 11.5f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12.5f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 13f, 1));

        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 14f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 14f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 14.5f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 14.5f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 15f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 15.5f, 1));

        // One BigEnemyOne for each int value, both at 15, which falls inside the flyers' range of
        // 10 to 15.5.
        currentWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 15f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 15f, 0));

        // Four MedEnemyOne per int value, written as 18, 18.5, 18, 18.5, so each int value gets
        // two entries at 18 and two at 18.5.
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 18f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 18.5f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 18f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 18.5f, 0));

        // Exact copy of the four int 0 medium entries above, with int 1; the wave ends with 38
        // entries.
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 18f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 18.5f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 18f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 18.5f, 1));

        waves.Add(currentWave);

        // send 2 waves
        currentWave = new List<EnemyData>();

        // Fifth wave: each int value gets one BigEnemyOne at 0 and four MedEnemyOne from 3 to 4.5,
        // the same medium floats as the first wave.
        currentWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 0f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 3f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 3.5f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 4f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 4.5f, 0));

        currentWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 0f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 3f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 3.5f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 4f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 4.5f, 1));

        // Eleven SmallEnemyFly entries per int value, written as two runs. The float 14 closes the
        // first run and opens the second, so 14 appears twice, as do 10 and 14.5.
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 10f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 10f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 10.5f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 11.5f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12.5f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 14f, 1));

        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 14f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 14.5f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 14.5f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 15f, 1));

        // Same eleven flyer floats as the int 1 runs above, now with int 0, bringing the wave to
        // 32 entries.
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 10f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 10f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 10.5f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 11.5f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12.5f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 14f, 0));

        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 14f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 14.5f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 14.5f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 15f, 0));

        waves.Add(currentWave);
        // Reassigned right after the fifth wave is stored; without this, the sixth wave's entries
        // would be appended to the fifth wave's list.
        currentWave = new List<EnemyData>();

        // Twenty-eight MedEnemyOne entries, all int 0, in seven groups whose base floats are four
        // apart (0, 4, 8 and so on up to 24). Each group holds two entries at the base value and
        // two at base plus 0.5, for example 8, 8.5, 8, 8.5.
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 0f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 0.5f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 0f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 0.5f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 4f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 4.5f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 4f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 4.5f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 8f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 8.5f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 8f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 8.5f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 12f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 12.5f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 12f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 12.5f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 16f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 16.5f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 16f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 16.5f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 20f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 20.5f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 20f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 20.5f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 24f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 24.5f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 24f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 24.5f, 0));

        // Seven BigEnemyOne entries, all int 1, one at each group base from 0 to 24, so every
        // medium group on int 0 has a big unit with the same base float on int 1. The wave totals
        // 35 entries.
        currentWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 0f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 4f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 8f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 12f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 16f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 20f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 24f, 1));

        // Sixth wave stored; every int 0 entry in it is MedEnemyOne and every int 1 entry is
        // BigEnemyOne.
        waves.Add(currentWave);

        // end (2 strong waves)
        currentWave = new List<EnemyData>();

        // Last wave: each int value gets nine BigEnemyOne, three at 0, two at 5, two at 10 and two
        // at 20, so the spacing jumps from 5 to 10 before the final pair.
        currentWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 0f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 0f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 0f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 5f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 5f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 10f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 10f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 20f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 20f, 0));

        // Same nine BigEnemyOne floats as the int 0 block above, with int 1.
        currentWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 0f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 0f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 0f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 5f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 5f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 10f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 10f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 20f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 20f, 1));

        // Six SmallEnemyFly per int value from 10 to 12.5, with a pair at 10 and no entry at 11;
        // together with the big units the wave has 30 entries.
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 10f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 10f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 10.5f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 11.5f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12f, 0));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12.5f, 0));

        // Identical floats to the int 0 flyers above.
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 10f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 10f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 10.5f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 11.5f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12f, 1));
        currentWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12.5f, 1));

        // Seventh and final wave added; waves now holds seven lists in the order built above.
        waves.Add(currentWave);

        // The caller receives the lists built here; this method makes no copy of them.
        return waves;
    }
}

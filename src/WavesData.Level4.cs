/*
 * Builds the enemy roster for one level as a list of waves, where each wave is a list of EnemyData
 * entries that pair a unit type with a float second argument. Level4 allocates every list fresh on
 * each call and fills seven waves one after another. A wave's position in the outer list is the
 * order in which it was added. The method takes no parameters and touches no shared state. It is
 * private by default, so only code inside the WavesData partial class can call it.
 */
using System.Collections.Generic;
using UnityEngine;

public static partial class WavesData {

    /// <summary>
    /// Returns seven waves holding 7, 9, 28, 10, 7, 14 and 26 entries in that order. Nothing is
    /// cached, so each call yields new lists that a caller can change without affecting later
    /// calls.
    /// </summary>
    static List<List<EnemyData>> Level4()
    {
        // Outer list of waves; index 0 is the first wave added below.
        List<List<EnemyData>> waves = new List<List<EnemyData>>();

        // First wave: one SniperEnemy at 1 among MedEnemyOne and SmallEnemyOne entries, with
        // second arguments running from 0 to 8.5 and two entries sharing 7.
        List<EnemyData> enemyWave = new List<EnemyData>();
        enemyWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 0f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 1f));        
        enemyWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 7f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 7f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 7.5f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 8f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 8.5f));

        // The wave is stored by reference, so enemyWave must point at a new list before the next
        // wave is filled; otherwise the next Add calls would also grow the wave already stored.
        waves.Add(enemyWave);
        enemyWave = new List<EnemyData>();
        // Second wave: four MedEnemyOne entries in pairs that share a value (0, 0, .5, .5), then
        // five SmallEnemyOne entries spaced .5 apart from 6 to 8.
        enemyWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 0f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 0f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, .5f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, .5f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 6f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 6.5f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 7f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 7.5f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 8f));


        waves.Add(enemyWave);
        enemyWave = new List<EnemyData>();
        // Third wave, the largest so far: a SniperEnemy and a SmallEnemyOne both at 0, then small
        // units every .5 with a gap between 1 and 2.5.
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 0f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 0f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, .5f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 1f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 2.5f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 3f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 3.5f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 4f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 4.5f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 5f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 5.5f));

        // This block restarts the second argument at .5 after the block above reached 5.5, so the
        // list is not in ascending order of that value. Every value from .5 to 5 here also appears
        // above; for example, 3.5 occurs twice in this wave.
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, .5f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 1f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 2.5f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 3f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 3.5f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 4f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 4.5f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 5f));
        // After a jump from 5 to 9.5, the remaining entries rise by .5 up to 13, with 9.5 listed
        // twice.
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 9.5f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 9.5f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 10f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 10.5f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 11f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 11.5f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 12f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 12.5f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 13f));


        waves.Add(enemyWave);
        enemyWave = new List<EnemyData>();
        // Fourth wave uses only MedEnemyOne. In this first group of five, the value 4 comes before
        // 3 and 3.5 repeat, so 3 and 3.5 each appear twice.
        enemyWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 3f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 3.5f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 4f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 3f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 3.5f));

        // Second group of five from 6 to 7, with 6 and 7 each used twice.
        enemyWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 6f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 6f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 6.5f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 7f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 7f));


        waves.Add(enemyWave);
        enemyWave = new List<EnemyData>();
        // Fifth wave: a SniperEnemy at 0 and another at 5 around the same five MedEnemyOne values
        // used in the fourth wave's first group.
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 0f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 3f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 3.5f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 4f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 3f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 3.5f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 5f));


        waves.Add(enemyWave);
        enemyWave = new List<EnemyData>();
        // Sixth wave: two pairs of MedEnemyOne at 0 and at 1.
        enemyWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 0f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 0f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 1f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 1f));

        // Five SmallEnemyOne entries from 3 to 4, with 3.5 and 4 each doubled.
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 3f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 3.5f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 3.5f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 4f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 4f));

        // A last SmallEnemyOne at 4.5, then MedEnemyOne pairs at 6 and at 7.
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 4.5f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 6f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 6f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 7f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 7f));



        waves.Add(enemyWave);

        enemyWave = new List<EnemyData>();
        // Seventh wave, 26 entries, opens with the same medium pairs at 0 and 1 as the sixth wave.
        enemyWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 0f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 0f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 1f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 1f));

        // Seven SmallEnemyOne entries every .5 from 2.5 to 5.5.
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 2.5f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 3f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 3.5f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 4f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 4.5f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 5f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 5.5f));

        // Repeats the values 2.5 through 5 without 5.5, so each of those six values appears twice
        // among the small units.
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 2.5f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 3f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 3.5f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 4f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 4.5f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 5f));

        // Medium pairs at 6.5 and 7, then more medium pairs at 11 and 11.5 after a gap.
        enemyWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 6.5f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 6.5f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 7f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 7f));

        enemyWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 11f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 11f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 11.5f));
        enemyWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 11.5f));

        // One SniperEnemy at 13, the highest second argument in this wave.
        enemyWave.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 13f));


        waves.Add(enemyWave);

        // The caller receives all seven waves in the order they were added.
        return waves;
    }
}

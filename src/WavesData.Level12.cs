/*
 * Builds the Level12 enemy roster as a list of eight waves. Each wave is a list of EnemyData
 * values, and each value is made from a UnitValues.UnitType member and two integers. The method
 * fills one wave list with Add calls, appends that list to the outer list, then starts a new list
 * for the next wave, so the outer list keeps the order in which waves are appended. Nothing
 * outside is read except the UnitType members. No state survives between calls, because every call
 * builds and returns new lists. The method is private, so only code inside the WavesData partial
 * class can reach it.
 */
using System.Collections.Generic;

public static partial class WavesData
{



    /// <summary>
    /// The returned outer list holds the eight waves at indexes 0 through 7, in append order, so
    /// the first wave built is at index 0. The waves hold 36, 38, 40, 28, 40, 82, 68 and 30
    /// entries, 362 in all. In every entry the third EnemyData argument is 0 or 1, and the second
    /// argument lies between 0 and 40. Nothing here checks those ranges, so any limit on them must
    /// be enforced by whatever reads EnemyData.
    /// </summary>
    private static List<List<EnemyData>> Level12()
    {
        // The outer list stores references to the wave lists, not copies. Once a wave is appended
        // it must not be modified through the waves variable, or the stored wave would change too.
        List<List<EnemyData>> allWaves = new List<List<EnemyData>>();
        // One variable is reused for every wave; it holds only the wave currently being filled,
        // despite its plural name.
        List<EnemyData> waves = new List<EnemyData>();
        // Wave one opens with four BigEnemyOne entries, all with second argument 0. Two have third
        // argument 0 and two have 1; the blank line between them does not split them into separate
        // groups.
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 0, 0));

        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 0, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 0, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 0, 1));

        // MedEnemyOne run with third argument 0: the second argument goes 1, 1, 2, 3 and so on up
        // to 10. That is eleven entries, because 1 is listed twice.
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 1, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 1, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 2, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 3, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 4, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 5, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 6, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 7, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 8, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 9, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 10, 0));

        // The same eleven-entry sequence as the block above, with third argument 1. Changing one
        // block without the other breaks the match between the 0 and 1 variants.
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 1, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 1, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 2, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 3, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 4, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 5, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 6, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 7, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 8, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 9, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 10, 1));

        // Four MedEnemyFly entries with third argument 0, two at second value 16 and two at 17.
        // The block that follows repeats them with third argument 1.
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 16, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 16, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 17, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 17, 0));

        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 16, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 16, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 17, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 17, 1));

        // The wave ends with one SniperEnemy for each third-argument value, both at second value
        // 11. This pair lists the 1 variant first.
        waves.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 11, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 11, 0));



        // Appends wave one, which lands at index 0. The append must happen before the variable is
        // pointed at a new list, or this wave's list is lost.
        allWaves.Add(waves);

        // A new list is needed here; calling Clear on the old one would not work. Clear would
        // empty the wave just stored in allWaves, and the next Adds would write into that same
        // stored object.
        waves = new List<EnemyData>();

        // Wave two begins with a MechEnemyBig pair at second value 0, one entry for each
        // third-argument value.
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyBig, 0, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyBig, 0, 1));

        // MechEnemyGreen with third argument 0: an eleven-entry run from 0 to 10, then a second
        // run from 6 to 10. Values 6 through 10 therefore appear twice and 0 through 5 once,
        // sixteen entries in all.
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 0, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 1, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 2, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 3, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 4, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 5, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 6, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 7, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 8, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 9, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 10, 0));

        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 6, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 7, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 8, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 9, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 10, 0));

        // The same sixteen MechEnemyGreen entries with third argument 1, again split into a
        // 0-to-10 run and a 6-to-10 run.
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 0, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 1, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 2, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 3, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 4, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 5, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 6, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 7, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 8, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 9, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 10, 1));

        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 6, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 7, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 8, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 9, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 10, 1));

        // Four MechEnemyYellow entries at second value 20, two for each third-argument value. At
        // 20, this is the highest second value in wave two.
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 20, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 20, 0));

        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 20, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 20, 1));

        // Appends wave two, which lands at index 1.
        allWaves.Add(waves);

        waves = new List<EnemyData>();

        // Wave three opens with a MechEnemyOrange pair at 0, then eight MechEnemyYellow entries:
        // two per third-argument value at second value 0, and the same again at 4.
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyOrange, 0, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyOrange, 0, 1));

        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 0, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 0, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 0, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 0, 1));

        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 4, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 4, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 4, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 4, 1));

        // Fourteen BigEnemyOne entries on the odd second values 1, 3, 5 and so on up to 13. Each
        // value gets one entry with third argument 0 followed by one with 1.
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 1, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 1, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 3, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 3, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 5, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 5, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 7, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 7, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 9, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 9, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 11, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 11, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 13, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 13, 1));

        // MedEnemyFly uses exactly the same fourteen second and third argument pairs as the
        // BigEnemyOne block above. Each position therefore has one entry of each unit type.
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 1, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 1, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 3, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 3, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 5, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 5, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 7, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 7, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 9, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 9, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 11, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 11, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 13, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 13, 1));

        // A SniperEnemy pair at second value 18, one per third-argument value. At 18, this is the
        // largest second value in wave three.
        waves.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 18, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 18, 1));

        // Appends wave three, which lands at index 2; the next statement again starts a new list
        // for the following wave.
        allWaves.Add(waves);

        waves = new List<EnemyData>();

        // Wave four starts with four BigEnemyOne entries at second value 1, alternating third
        // argument 0, 1, 0, 1. The repeated pairs stay as separate entries, because List keeps
        // duplicates.
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 1, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 1, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 1, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 1, 1));

        // A SniperEnemy pair at second value 2 and MechEnemyBig entries at 3 and 5. All four use
        // third argument 0, so none is listed with 1.
        waves.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 2, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 2, 0));

        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyBig, 3, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyBig, 5, 0));

        // Ten MedEnemyFly entries covering second values 11 through 15. Each value has one entry
        // with third argument 0 and one with 1.
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 11, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 11, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 12, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 12, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 13, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 13, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 14, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 14, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 15, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 15, 1));

        // Five MechEnemyYellow entries with third argument 1, at second values 9, 10, 10, 11, 11:
        // value 9 appears once, 10 and 11 twice. The next block repeats the same five with third
        // argument 0.
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 9, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 10, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 10, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 11, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 11, 1));

        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 9, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 10, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 10, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 11, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 11, 0));

        // Appends wave four, which lands at index 3. With 28 entries it is the smallest wave in
        // the list.
        allWaves.Add(waves);

        waves = new List<EnemyData>();


        // Wave five opens with six MechEnemyOrange entries at second values 0, 3 and 6, one per
        // third-argument value at each.
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyOrange, 0, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyOrange, 0, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyOrange, 3, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyOrange, 3, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyOrange, 6, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyOrange, 6, 1));

        // This part of wave five repeats one unit three times: four BigEnemyOne entries at a
        // value, then two SniperEnemy entries with third argument 0 at that value plus 2. The
        // units sit at 15, 20 and 25, so the snipers sit at 17, 22 and 27.
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 15, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 15, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 15, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 15, 1));

        waves.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 17, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 17, 0));

        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 20, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 20, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 20, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 20, 1));

        waves.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 22, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 22, 0));

        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 25, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 25, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 25, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 25, 1));

        waves.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 27, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 27, 0));

        // Sixteen MechEnemyGreen entries, two at each second value from 33 to 36. The first eight
        // use third argument 1 and the last eight use 0.
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 33, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 33, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 34, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 34, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 35, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 35, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 36, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 36, 1));

        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 33, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 33, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 34, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 34, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 35, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 35, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 36, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 36, 0));

        // Appends wave five, which lands at index 4.
        allWaves.Add(waves);

        waves = new List<EnemyData>();


        // Wave six, the largest at 82 entries, opens like wave four with four BigEnemyOne at 1.
        // Unlike wave four, its snipers at 1 and 2 and its MechEnemyBig entries at 3 and 5 each
        // appear with both third-argument values.
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 1, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 1, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 1, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 1, 1));

        waves.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 1, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 1, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 2, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 2, 1));

        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyBig, 3, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyBig, 3, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyBig, 5, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyBig, 5, 1));



        // Sixteen MedEnemyFly entries covering second values 11 through 18, one entry per
        // third-argument value at each.
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 11, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 11, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 12, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 12, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 13, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 13, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 14, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 14, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 15, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 15, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 16, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 16, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 17, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 17, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 18, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 18, 1));

        // MechEnemyYellow puts two entries at each second value from 8 to 11: eight with third
        // argument 1, then eight with 0.
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 8, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 8, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 9, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 9, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 10, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 10, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 11, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 11, 1));

        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 8, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 8, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 9, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 9, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 10, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 10, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 11, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 11, 0));

        // Six MechEnemyOrange entries that are all identical, at second value 25 with third
        // argument 0. Each Add makes its own EnemyData, so all six stay in the wave as separate
        // entries.
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyOrange, 25, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyOrange, 25, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyOrange, 25, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyOrange, 25, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyOrange, 25, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyOrange, 25, 0));

        // MechEnemyGreen puts two entries at each second value from 33 to 40, 16 entries with
        // third argument 1. The following block has the same 16 with third argument 0, and 40 is
        // the largest second value in the whole method.
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 33, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 33, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 34, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 34, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 35, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 35, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 36, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 36, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 37, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 37, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 38, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 38, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 39, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 39, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 40, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 40, 1));

        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 33, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 33, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 34, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 34, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 35, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 35, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 36, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 36, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 37, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 37, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 38, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 38, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 39, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 39, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 40, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 40, 0));

        // Appends wave six, which lands at index 5.
        allWaves.Add(waves);

        waves = new List<EnemyData>();


        // Wave seven alternates six groups of four BigEnemyOne, at 0, 4, 8, 10, 14 and 18, with
        // six SniperEnemy pairs that use only third argument 0. The sniper pairs sit at 2, 6, 9,
        // 12, 16 and 19, so a pair follows its group by 2, except after 8 and 18, where the step
        // is 1.
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 0, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 0, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 0, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 0, 1));

        waves.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 2, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 2, 0));

        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 4, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 4, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 4, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 4, 1));

        waves.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 6, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 6, 0));

        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 8, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 8, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 8, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 8, 1));

        waves.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 9, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 9, 0));

        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 10, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 10, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 10, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 10, 1));

        waves.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 12, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 12, 0));

        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 14, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 14, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 14, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 14, 1));

        waves.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 16, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 16, 0));

        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 18, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 18, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 18, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 18, 1));

        waves.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 19, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 19, 0));

        // Sixteen MedEnemyFly entries covering 11 through 18 with both third-argument values. The
        // next block adds the identical sixteen again, so every combination in that range appears
        // twice, 32 fly entries in total.
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 11, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 11, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 12, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 12, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 13, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 13, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 14, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 14, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 15, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 15, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 16, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 16, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 17, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 17, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 18, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 18, 1));

        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 11, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 11, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 12, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 12, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 13, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 13, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 14, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 14, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 15, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 15, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 16, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 16, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 17, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 17, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 18, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 18, 1));

        // Appends wave seven, which lands at index 6.
        allWaves.Add(waves);

        waves = new List<EnemyData>();

        // Wave eight opens with a MechGreyBlueBoss pair at 0, one for each third-argument value.
        // The 28 entries after it match wave four entry for entry and in the same order. The two
        // blocks are written out separately, so a change to one does not carry over to the other.
        waves.Add(new EnemyData(UnitValues.UnitType.MechGreyBlueBoss, 0, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechGreyBlueBoss, 0, 1));

        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 1, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 1, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 1, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 1, 1));


        // A SniperEnemy pair at 2 and MechEnemyBig at 3 and 5, all with third argument 0, exactly
        // as in wave four.
        waves.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 2, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 2, 0));


        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyBig, 3, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyBig, 5, 0));



        // Ten MedEnemyFly entries covering 11 through 15 with both third-argument values, the same
        // set as in wave four.
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 11, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 11, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 12, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 12, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 13, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 13, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 14, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 14, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 15, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 15, 1));



        // MechEnemyYellow at 9 once and at 10 and 11 twice each, first with third argument 1, then
        // with 0: ten entries, as in wave four.
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 9, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 10, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 10, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 11, 1));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 11, 1));

        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 9, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 10, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 10, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 11, 0));
        waves.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 11, 0));

        // Appends wave eight, which lands at index 7 and is the last wave in the returned list.
        allWaves.Add(waves);

        waves = new List<EnemyData>();

        // Returns the outer list with its eight waves. A new set of lists is built on every call,
        // so a caller can change what it receives without affecting later calls.
        return allWaves;
    }
}

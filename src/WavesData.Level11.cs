/*
 * Builds the waves that Level11 returns, each wave being a list of EnemyData entries. Level11
 * fills one list at a time, appends it to the outer list and then starts a new list, so the outer
 * list ends up with seven waves in the order they are written. Every entry passes a unit type, a
 * float and an int, and that int is 0 or 1 in all entries here. Within a wave the entries are not
 * sorted by the float. The method is private and keeps no state between calls, so only code inside
 * WavesData can call it.
 */
using System.Collections.Generic; 


public static partial class WavesData 
{

       

    /// <summary>
    /// Returns a newly built outer list of seven waves. Nothing is cached, so each call allocates
    /// fresh lists and EnemyData objects, and a caller that edits the result does not change what
    /// the next call returns. In order, the waves hold 44, 16, 44, 48, 22, 38 and 26 entries.
    /// </summary>
    private static List <List<EnemyData>> Level11()
    {
        // The position of each wave in this outer list follows the order of the waves.Add calls
        // below, so moving a block of lines moves its wave.
        List<List<EnemyData>> waves = new List<List<EnemyData>>();

        // First wave, 44 entries: four MechEnemyOrange, sixteen SmallEnemyFly, eight MedEnemyFly
        // and sixteen more SmallEnemyFly.
        List<EnemyData> curList = new List<EnemyData>();
        // Two MechEnemyOrange at float 0 and two at float 10, with one of each 0/1 value at each
        // float. The same four entries open the fourth wave as well.
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyOrange, 0, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyOrange, 0, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyOrange, 10, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyOrange, 10, 0));

        // Sixteen entries in pairs, where both entries of a pair share the float and the 0/1
        // value. The float rises by 0.5 per pair from 10 to 13.5, and the 0/1 value alternates 1,
        // 0, 1, 0, so the first four pairs are (10,1), (10.5,0), (11,1) and (11.5,0).
        curList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 10, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 10, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 10.5f, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 10.5f, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 11, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 11, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 11.5f, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 11.5f, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12.5f, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12.5f, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 13, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 13, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 13.5f, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 13.5f, 0));

        // The same pairing scheme with MedEnemyFly over floats 18 to 19.5, eight entries. No entry
        // in this wave has a float between 13.5 and 18.
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 18, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 18, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 18.5f, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 18.5f, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 19, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 19, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 19.5f, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 19.5f, 0));

        // This repeats the SmallEnemyFly block above shifted by 11. The first pair moves from 10
        // to 21 and the last from 13.5 to 24.5, and the 0/1 values keep the same order.
        curList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 21, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 21, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 21.5f, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 21.5f, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 22, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 22, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 22.5f, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 22.5f, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 23, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 23, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 23.5f, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 23.5f, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 24, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 24, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 24.5f, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 24.5f, 0));

        waves.Add(curList);


        // waves still holds a reference to the list just added. That is why each wave starts from
        // a new list instead of calling Clear, which would empty the stored wave.
        curList = new List<EnemyData>();
        // Second wave, 16 entries. It opens with MechEnemyBig at floats 0 and 3, each appearing
        // once with 1 and once with 0.
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyBig, 0, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyBig, 0, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyBig, 3, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyBig, 3, 0));

        // Eight MechEnemyGreen: floats 10 and 10.5 twice each with 1, then 11 and 11.5 twice each
        // with 0. The lines interleave 10, 10.5, 10, 10.5, so the order of the list does not
        // follow the float.
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 10, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 10.5f, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 10, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 10.5f, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 11, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 11.5f, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 11, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 11.5f, 0));

        // Four MechEnemyYellow close the wave: two at 15 with 0 and two at 15.5 with 1.
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 15, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 15, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 15.5f, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 15.5f, 1));

        waves.Add(curList);

        curList = new List<EnemyData>();

        // Third wave, 44 entries. It opens with a pair of SniperEnemy at float 0, both with 1.
        curList.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 0, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 0, 1));

        // Twenty-four MechEnemyGreen in blocks of four, where each block holds a float f and f +
        // 0.5, twice each. f runs 6, 7, 8, 9, 10, 11, and the 0/1 value alternates per block
        // starting at 1. For example, the block for f = 8 uses 1 and the block for f = 9 uses 0.
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 6, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 6.5f, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 6, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 6.5f, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 7, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 7.5f, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 7, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 7.5f, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 8, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 8.5f, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 8, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 8.5f, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 9, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 9.5f, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 9, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 9.5f, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 10, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 10.5f, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 10, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 10.5f, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 11, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 11.5f, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 11, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 11.5f, 0));

        // A second sniper pair at 14, again both with 1. No other entry in this wave has a float
        // between 11.5 and 18.
        curList.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 14, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 14, 1));
        // Sixteen more MechEnemyGreen using the same block scheme for f = 18 to 21, starting again
        // at 1. The blocks at 18 and 20 use 1, and those at 19 and 21 use 0.
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 18, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 18.5f, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 18, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 18.5f, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 19, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 19.5f, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 19, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 19.5f, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 20, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 20.5f, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 20, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 20.5f, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 21, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 21.5f, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 21, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 21.5f, 0));
        
        
        waves.Add(curList);
        
        curList = new List<EnemyData>();

        // Fourth wave, 48 entries. Its first four lines match the opening MechEnemyOrange group of
        // the first wave exactly.
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyOrange, 0, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyOrange, 0, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyOrange, 10, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyOrange, 10, 0));


        // Four BigEnemyOne: two at 5 with 0 and two at 6 with 1. The same shape repeats ten float
        // units later, at 15 and 16.
        curList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 5, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 5, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 6, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 6, 1));

        // Eighteen MedEnemyOne covering the nine floats from 8 to 12 in steps of 0.5. They first
        // appear with 0 and then again with 1, so every float in that range has exactly one entry
        // of each 0/1 value.
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 8, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 8.5f, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 9, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 9.5f, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 10, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 10.5f, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 11, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 11.5f, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 12, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 8, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 8.5f, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 9, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 9.5f, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 10, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 10.5f, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 11, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 11.5f, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 12, 1));

        curList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 15, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 15, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 16, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 16, 1));


        // This MedEnemyOne group is the 8-to-12 group above shifted by 10, to 18 to 22. It keeps
        // the same split of nine entries with 0 followed by nine with 1.
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 18, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 18.5f, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 19, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 19.5f, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 20, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 20.5f, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 21, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 21.5f, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 22, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 18, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 18.5f, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 19, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 19.5f, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 20, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 20.5f, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 21, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 21.5f, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 22, 1));
        

        waves.Add(curList);


        curList = new List<EnemyData>();

        // Fifth wave, 22 entries. The MechEnemyYellow pairs sit at floats 5, 5.5, 11, 16.5 and
        // then at 15, 15.5, 21, 26.5. The second group is therefore the first shifted by 10, with
        // the same 0/1 values (0, 1, 0, 1).
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyOrange, 0, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyOrange, 0, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 5, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 5, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 5.5f, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 5.5f, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 11, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 11, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 16.5f, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 16.5f, 1));
        // The float drops back to 10 after the 16.5 above, so this wave is not in float order
        // either. The MechEnemyBig pair below shares float 10 with this MechEnemyOrange pair, with
        // one entry of each 0/1 value.
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyOrange, 10, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyOrange, 10, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 15, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 15, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyBig, 10, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyBig, 10, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 15.5f, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 15.5f, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 21, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 21, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 26.5f, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 26.5f, 1));

        waves.Add(curList);

        curList = new List<EnemyData>();

        // Sixth wave, 38 entries. Its MechEnemyOrange, MechEnemyYellow and MechEnemyBig lines are
        // the fifth wave's 22 entries in the same order, and the MedEnemyFly and SniperEnemy lines
        // are the only additions. A change meant for both waves therefore has to be made in both
        // places.
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyOrange, 0, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyOrange, 0, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 5, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 5, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 5.5f, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 5.5f, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 11, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 11, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 16.5f, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 16.5f, 1));

        // Eight MedEnemyFly that copy the floats and 0/1 values of the four yellow pairs just
        // above: (5,0), (5.5,1), (11,0) and (16.5,1), with two entries each.
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 5, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 5, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 5.5f, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 5.5f, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 11, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 11, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 16.5f, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 16.5f, 1));

        // This block is identical to the second half of the fifth wave: orange and big at 10, and
        // yellow at 15, 15.5, 21 and 26.5.
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyOrange, 10, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyOrange, 10, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 15, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 15, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyBig, 10, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyBig, 10, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 15.5f, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 15.5f, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 21, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 21, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 26.5f, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 26.5f, 1));

        // Six MedEnemyFly mirroring the last three yellow pairs above: (15.5,1), (21,0) and
        // (26.5,1). No MedEnemyFly matches the yellow pair at 15.
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 15.5f, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 15.5f, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 21, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 21, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 26.5f, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 26.5f, 1));

        // A SniperEnemy pair at 26.5, both with 1. That is the largest float in any wave built
        // here, shared with the last yellow and MedEnemyFly pairs.
        curList.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 26.5f, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 26.5f, 1));
        waves.Add(curList);

        curList = new List<EnemyData>();

        // Seventh wave, 26 entries. It opens with a MechEnemyBig pair at 0.5, with one entry of
        // each 0/1 value.
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyBig, 0.5f, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.MechEnemyBig, 0.5f, 0));


        // Twenty-two BigEnemyOne in pairs, where .0f is simply the float 0. The floats step by 1
        // from 0 to 9, and the 0/1 value follows parity: 0 on even floats and 1 on odd ones, so 4
        // gives 0 and 7 gives 1.
        curList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, .0f, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, .0f, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 1, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 1, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 2, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 2, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 3, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 3, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 4, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 4, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 5, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 5, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 6, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 6, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 7, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 7, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 8, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 8, 0));
        curList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 9, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 9, 1));
        // After 9 the floats jump to 11, so no entry in this wave has float 10. The pair at 11
        // still follows the parity rule, since 11 is odd and so takes 1.
        curList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 11, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 11, 1));

        // The sniper pairs in the third and sixth waves both use 1. This pair instead has one
        // entry with 1 and one with 0.
        curList.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 16, 1));
        curList.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 16, 0));

        waves.Add(curList);

        curList = new List<EnemyData>();


        // Index 0 of the returned list is the first wave built above, and index 6 is the last.
        return waves;
    }
}

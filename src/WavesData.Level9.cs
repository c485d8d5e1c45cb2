/*
 * Builds the enemy list for level 9 as six inner lists, one per wave, and returns them in the
 * order they are added. Each wave is a flat list of EnemyData entries, each made from a unit type,
 * a float value and a 0 or 1 flag. Every entry with flag 0 has a twin with flag 1 that has the
 * same type and float. A single local list is filled, added to the outer list, then replaced with
 * a new one for the next wave. Each call builds new lists, so callers never share objects between
 * calls.
 */
using System.Collections.Generic;

public static partial class WavesData
{

	/// <summary>
	/// Returns a new outer list holding six waves each time it is called. Wave order in the result
	/// is the order of the newWaves.Add calls below, so moving a block moves that wave's position
	/// in the level.
	/// </summary>
	private static List<List<EnemyData>> Level9()
    {
        // The outer list that is returned; each element is one finished wave.
        List<List<EnemyData>> newWaves = new List<List<EnemyData>>();
        // One working list is reused for every wave. After each newWaves.Add it must be assigned a
        // new List before more entries go in. Otherwise the same list object would be added again,
        // and every wave would hold the same combined entries.
        List<EnemyData> wavesList = new List<EnemyData>();
        // Wave 1 has 20 entries: two MechEnemyBig at 0.0, sixteen MechEnemyGreen and two
        // MechEnemyYellow at 9.0. Each of these comes once with flag 1 and once with flag 0.
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyBig, 0.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyBig, 0.0f, 0));
        // The green units come in runs of four at steps of 0.5, first 0.0 to 1.5 and then 6.0 to
        // 7.5. Both runs are written for flag 1 here and repeated for flag 0 below.
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 0.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 0.5f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 1.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 1.5f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 6.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 6.5f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 7.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 7.5f, 1));
        // Flag 0 copy of the same eight green floats used just above for flag 1. Editing one side
        // alone breaks the pairing that every wave in this method keeps.
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 0.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 0.5f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 1.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 1.5f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 6.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 6.5f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 7.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 7.5f, 0));
        // These two yellow entries sit at 9.0, after the last green float of 7.5. They come after
        // the greens in the list, but the list is not kept sorted by the float in general.
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 9.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 9.0f, 0));

        // The finished wave 1 list becomes element 0 of the result.
        newWaves.Add(wavesList);
                                        //	WAVE ENDS


        wavesList = new List<EnemyData>();
        // Wave 2 has 56 entries: 48 SmallEnemyFly in runs of eight, then 8 MedEnemyFly. A run of
        // eight at steps of 0.5 spans 0.0 + 7 × 0.5 = 3.5, so this first run covers 0.0 to 3.5.
        wavesList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 0.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 0.5f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 1.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 1.5f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 2.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 2.5f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 3.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 3.5f, 0));

        // The same 0.0 to 3.5 run again, with flag 1.
        wavesList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 0.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 0.5f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 1.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 1.5f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 2.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 2.5f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 3.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 3.5f, 1));

        // The second run starts at 8.0, which leaves a gap of 4.5 after the first run ends at 3.5.
        // It covers 8.0 to 11.5 for flag 0 and then for flag 1.
        wavesList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 8.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 8.5f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 9.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 9.5f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 10.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 10.5f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 11.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 11.5f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 8.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 8.5f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 9.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 9.5f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 10.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 10.5f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 11.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 11.5f, 1));
        // The third run starts another 8.0 later and covers 16.0 to 19.5. The run starts are 0, 8
        // and 16.
        wavesList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 16.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 16.5f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 17.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 17.5f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 18.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 18.5f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 19.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 19.5f, 0));

        // Flag 1 copy of the 16.0 to 19.5 run.
        wavesList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 16.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 16.5f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 17.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 17.5f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 18.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 18.5f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 19.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 19.5f, 1));

        // Four MedEnemyFly per flag close wave 2, at 24.0 to 25.5 in steps of 0.5. They start 8.0
        // after the third run, keeping the same spacing between the starts.
        wavesList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 24.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 24.5f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 25.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 25.5f, 1));

        wavesList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 24.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 24.5f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 25.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 25.5f, 0));
        // The finished wave 2 list becomes element 1 of the result.
        newWaves.Add(wavesList);


        //WAVE ENDS


        wavesList = new List<EnemyData>();
        // Wave 3 has 14 entries and no runs. It has six BigEnemyOne at 0.0, 9.0 and 16.0, one per
        // flag each time, and the entries below.
        wavesList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 0.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 0.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 9.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 9.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 16.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 16.0f, 0));
        // MechEnemyBig appears at only two of the three BigEnemyOne floats, 0.0 and 16.0, two per
        // float.
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyBig, 0.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyBig, 0.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyBig, 16.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyBig, 16.0f, 0));

        // SniperEnemy pairs sit at 5.0 and 20.0, floats no other unit in this wave uses.
        wavesList.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 5.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 5.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 20.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 20.0f, 0));
        // The finished wave 3 list becomes element 2 of the result.
        newWaves.Add(wavesList);



        //WAVE ENDS
        wavesList = new List<EnemyData>();
        // Wave 4 has 66 entries: 48 MechEnemyGreen in six runs of eight and 18 MechEnemyYellow.
        // This first pair of runs covers 0.0 to 3.5 in steps of 0.5, for flag 1 and then for flag
        // 0.
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 0.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 0.5f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 1.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 1.5f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 2.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 2.5f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 3.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 3.5f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 0.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 0.5f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 1.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 1.5f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 2.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 2.5f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 3.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 3.5f, 0));
        // The second green pair of runs covers 10.0 to 13.5.
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 10.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 10.5f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 11.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 11.5f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12.5f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 13.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 13.5f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 10.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 10.5f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 11.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 11.5f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12.5f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 13.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 13.5f, 0));
        // The third green pair of runs covers 20.0 to 23.5. The run starts are 0, 10 and 20.
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 20.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 20.5f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 21.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 21.5f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 22.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 22.5f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 23.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 23.5f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 20.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 20.5f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 21.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 21.5f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 22.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 22.5f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 23.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 23.5f, 0));

        // Yellow units come in groups of three at steps of 0.5, per flag. Each group starts 5.5
        // after a green run start: 0 + 5.5 = 5.5, 10 + 5.5 = 15.5 and 20 + 5.5 = 25.5. The groups
        // fall in the gaps between green runs, except the last, which ends at 26.5.
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 5.5f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 6.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 6.5f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 5.5f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 6.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 6.5f, 1));
        // The second yellow group covers 15.5 to 16.5, first for flag 0 and then for flag 1.
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 15.5f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 16.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 16.5f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 15.5f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 16.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 16.5f, 1));
        // The third yellow group covers 25.5 to 26.5. Its last float, 26.5, is the largest float
        // in wave 4.
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 25.5f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 26.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 26.5f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 25.5f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 26.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 26.5f, 1));

        // The finished wave 4 list becomes element 3 of the result.
        newWaves.Add(wavesList);
                            //  WAVE ENDS


        wavesList = new List<EnemyData>();
        // Wave 5 has 42 entries. It has three groups per flag, each of three BigEnemyOne at steps
        // of 1.0 followed by one SniperEnemy 5.0 after the group start. For the group starting at
        // 0.0, the BigEnemyOne are at 0.0, 1.0 and 2.0 and the sniper is at 5.0.
        wavesList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 0.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 1.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 2.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 5.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 0.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 1.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 2.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 5.0f, 1));

        // The second group starts at 8.0, so its sniper is at 8.0 + 5.0 = 13.0.
        wavesList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 8.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 9.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 10.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 13.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 8.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 9.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 10.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 13.0f, 1));

        // The third group starts at 16.0, so its sniper is at 21.0. The group starts are 0, 8 and
        // 16.
        wavesList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 16.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 17.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 18.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 21.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 16.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 17.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 18.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 21.0f, 1));

        // Eighteen MedEnemyFly, in three runs of three at steps of 1.0, per flag. The first run,
        // 10.0 to 12.0, overlaps the second BigEnemyOne group at 10.0.
        wavesList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 10.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 11.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 12.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 10.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 11.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 12.0f, 0));
        // The second run covers 18.0 to 20.0. The third starts 5.0 later at 23.0, closer than the
        // 8.0 between the first two.
        wavesList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 18.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 19.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 20.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 18.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 19.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 20.0f, 0));
        // The last run covers 23.0 to 25.0, so 25.0 is the largest float in wave 5.
        wavesList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 23.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 24.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 25.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 23.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 24.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 25.0f, 0));

              //  WAVE ENDS

        newWaves.Add(wavesList);
        // New working list for wave 6. Wave 5 was added just above, so nothing from it carries
        // over.
        wavesList = new List<EnemyData>();
        // Wave 6 has 26 entries: ten MechEnemyBig and sixteen MechEnemyYellow. The MechEnemyBig
        // pairs are at 0.0, 6.0, 12.0 and 18.0, 6.0 apart.
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyBig, 0.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyBig, 0.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyBig, 6.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyBig, 6.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyBig, 12.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyBig, 12.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyBig, 18.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyBig, 18.0f, 1));
        // The last MechEnemyBig pair is at 22.0, only 4.0 after 18.0, unlike the 6.0 steps before
        // it.
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyBig, 22.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyBig, 22.0f, 1));

        // Yellow units come in pairs of floats one apart, per flag: 12 and 13, 16 and 17, 20 and
        // 21, 24 and 25. Each pair starts 4.0 after the last, beginning at the third MechEnemyBig
        // float, 12.0.
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 12.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 13.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 12.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 13.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 16.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 17.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 16.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 17.0f, 1));
        // The third yellow pair, 20.0 and 21.0, falls between the MechEnemyBig floats 18.0 and
        // 22.0.
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 20.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 21.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 20.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 21.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 24.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 25.0f, 0));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 24.0f, 1));
        wavesList.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 25.0f, 1));

        // The finished wave 6 list becomes element 5, the last element of the result.
        newWaves.Add(wavesList);
                        //  WAVE ENDS
        wavesList = new List<EnemyData>();
        // The result holds six waves, in the order wave 1 to wave 6 were added.
        return newWaves;
    }

}

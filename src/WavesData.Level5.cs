/*
 * Builds the fixed enemy roster that Level5 returns: eight waves, each a list of EnemyData records
 * created from a unit type, a float and an int. Level5 creates one list per wave, fills it with
 * Add calls and appends it to the outer list. Wave order is the order of the waves.Add calls, and
 * entry order inside a wave is the order of the enemies.Add calls. No state is kept between calls:
 * each call allocates fresh lists and records, so a caller may change the result without affecting
 * later calls. Being private inside a static partial class, the method is reachable only from code
 * in WavesData.
 */
using System.Collections.Generic;
using UnityEngine;

public static partial class WavesData {
	/// <summary>
	/// Returns a new outer list holding eight wave lists, 236 EnemyData entries in all. Nothing is
	/// read from outside the method, so every call yields equal content; within a type only the
	/// float argument varies, and the int argument is 0 in every call here.
	/// </summary>
	private static List<List<EnemyData>> Level5() {
		// Outer list; index 0 is the first wave added below and index 7 the last, so moving a
		// block moves that wave.
		List<List<EnemyData>> waves = new List<List<EnemyData>>();
		// Reused variable for the wave under construction. Each later block reassigns it to a new
		// list before adding, because waves holds a reference to the list rather than a copy:
		// adding to the old list after waves.Add would grow the earlier wave instead.
		List <EnemyData> enemies = new List<EnemyData>();
		// Wave 1: 20 entries. A MedEnemyOne and a SmallEnemyOne share float 0, and entries with
		// equal arguments stay separate records in the list rather than being merged.
		enemies.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 0f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 0f, 0));
		// The SmallEnemyOne floats step by 0.5 from 0 to 1, jump to 2.5, then step by 0.5 up to
		// 5.5: ten entries with a 1.5 gap after the third.
		enemies.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 0.5f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 1f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyOne, 2.5f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyOne, 3f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyOne, 3.5f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyOne, 4f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyOne, 4.5f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyOne, 5f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyOne, 5.5f, 0));
		// Nine SmallEnemyFly entries in three groups of three, each group spanning 1.0 (8.5 to
		// 9.5, 13.5 to 14.5, 18.5 to 19.5) with 5.0 between group starts, so the largest float in
		// wave 1 is 19.5.
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyFly, 8.5f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyFly, 9f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyFly, 9.5f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyFly, 13.5f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyFly, 14f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyFly, 14.5f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 18.5f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 19f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 19.5f, 0));
		// Appends the finished wave 1 list as index 0.
		waves.Add(enemies);

		// Wave 2: 19 entries in two matching halves, each four MedEnemyOne as pairs at t and t+1
		// followed by five SmallEnemyOne stepping by 0.5; the first half starts at t = 0 and the
		// second at t = 12.
		enemies = new List<EnemyData>();
		enemies.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 0f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 0f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 1f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 1f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 6f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 6.5f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 7f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 7.5f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 8f, 0));
		// The only SniperEnemy in wave 2; its float 11 lies after the first SmallEnemyOne run ends
		// at 8 and before the next MedEnemyOne pairs at 12.
		enemies.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 11f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 12f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 12f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 13f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 13f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 14f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 14.5f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 15f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 15.5f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 16f, 0));
		waves.Add(enemies);

		// Wave 3: 32 entries alternating five MedEnemyOne groups (pairs at t and t+1, with t = 0,
		// 4, 8, 13, 18) and four SmallEnemyFly groups of three. Wave 8 repeats this exact sequence
		// with one extra entry.
		enemies = new List<EnemyData>();
		enemies.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 0f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 0f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 1f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 1f, 0));

		// Each SmallEnemyFly group is added as t+0.5, t, t+0.5 (here 2.5, 2, 2.5), so two of its
		// three entries share a float and list order inside the group does not follow the float
		// values.
		enemies.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 2.5f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 2f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 2.5f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 4f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 4f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 5f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 5f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 6.5f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 6f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 6.5f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 8f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 8f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 9f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 9f, 0));

		// From here the MedEnemyOne groups are 5 apart (8, 13, 18) instead of 4, and each fly
		// group still starts 2 after the preceding MedEnemyOne group: 10 after 8, 15 after 13.
		enemies.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 10.5f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 10f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 10.5f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 13f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 13f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 14f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 14f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 15.5f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 15f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 15.5f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 18f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 18f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 19f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 19f, 0));
		// Wave 3 ends with 20 MedEnemyOne and 12 SmallEnemyFly entries.
		waves.Add(enemies);

		// Wave 4: 35 entries. The first phase is this SniperEnemy plus fourteen SmallEnemyOne
		// stepping by 0.5 from 0 to 9, with a 1.5 gap between 1 and 2.5 and a 2.0 gap between 4
		// and 6.
		enemies = new List<EnemyData>();
		enemies.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 0f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyOne, 0f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 0.5f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyOne, 1f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyOne, 2.5f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyOne, 3f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyOne, 3.5f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyOne, 4f, 0));

		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyOne, 6f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyOne, 6.5f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyOne, 7f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyOne, 7.5f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyOne, 8f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyOne, 8.5f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 9f, 0));

		// Second phase, opened by another SniperEnemy at 10: six SmallEnemyFly from 10 to 13.5,
		// seven SmallEnemyOne from 11 to 14, then six SmallEnemyFly from 14 to 15.5. The runs
		// overlap in float, so this part of the list is not sorted by that value.
		enemies.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 10f, 0)); 
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyFly, 10f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyFly, 10f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyFly, 10.5f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyFly, 11.5f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyFly, 13.5f, 0));
		// The float drops from 13.5 back to 11 here; code walking this list in order meets these
		// SmallEnemyOne entries after a fly entry with a larger value.
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyOne, 11f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyOne, 11.5f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyOne, 12f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyOne, 12.5f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyOne, 13f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyOne, 13.5f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyOne, 14f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyFly, 14f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyFly, 14f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyFly, 14.5f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyFly, 14.5f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyFly, 15f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyFly, 15.5f, 0));
		waves.Add(enemies);

		// Wave 5: 33 entries. Twenty-two MedEnemyOne step by 0.5 in three runs, 0 to 2, 4 to 7 and
		// 9 to 13.5, each later run starting 2.0 after the previous one ends.
		enemies = new List<EnemyData>();
		enemies.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 0f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 0.5f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 1f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 1.5f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 2f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 4f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 4.5f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 5f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 5.5f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 6f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 6.5f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 7f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 9f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.MedEnemyOne, 9.5f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.MedEnemyOne, 10f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.MedEnemyOne, 10.5f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.MedEnemyOne, 11f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.MedEnemyOne, 11.5f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.MedEnemyOne, 12f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.MedEnemyOne, 12.5f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.MedEnemyOne, 13f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.MedEnemyOne, 13.5f, 0));

		// Ten SmallEnemyFly from 14 to 17.5; 14 and 14.5 each appear twice and the rest step by
		// 0.5, so this run starts 0.5 after the last MedEnemyOne at 13.5.
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyFly, 14f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyFly, 14f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyFly, 14.5f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyFly, 14.5f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyFly, 15f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyFly, 15.5f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyFly, 16f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyFly, 16.5f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyFly, 17f, 0));
		enemies.Add (new EnemyData(UnitValues.UnitType.SmallEnemyFly, 17.5f, 0));
		// A single SniperEnemy closes wave 5 at 18, the largest float in that wave.
		enemies.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 18f, 0));
		waves.Add(enemies);

		// Wave 6: 22 entries, two runs of ten MedEnemyOne stepping by 0.5 (0 to 4.5 and 7 to 11.5)
		// and two SniperEnemy at 13 and 16 after both runs.
		enemies = new List<EnemyData> ();
		// Integer literals such as 0 and 1 sit where other calls pass 0f and 1f; they convert
		// implicitly to the same parameter type and give the same values.
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 0, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 0.5f, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 1, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 1.5f, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 2, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 2.5f, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 3, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 3.5f, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 4, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 4.5f, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 7, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 7.5f, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 8, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 8.5f, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 9f, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 9.5f, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 10f, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 10.5f, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 11f, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 11.5f, 0));

		enemies.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 13f, 0));
		enemies.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 16f, 0));
		waves.Add(enemies);

		// Wave 7: 42 entries, the largest wave in this method. Its runs overlap in float: eight
		// MedEnemyOne from 0 to 3.5, nine SmallEnemyFly from 3 to 6.5, fifteen MedEnemyOne from 4
		// to 11, nine more SmallEnemyFly from 11 to 15.5, and one SniperEnemy.
		enemies = new List<EnemyData> ();
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 0, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 0.5f, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 1, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 1.5f, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 2, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 2.5f, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 3, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 3.5f, 0));

		// 3.5 appears twice, so this run holds nine entries over eight distinct floats from 3 to
		// 6.5.
		enemies.Add (new EnemyData (UnitValues.UnitType.SmallEnemyFly, 3f, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.SmallEnemyFly, 3.5f, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.SmallEnemyFly, 3.5f, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.SmallEnemyFly, 4, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.SmallEnemyFly, 4.5f, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.SmallEnemyFly, 5, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.SmallEnemyFly, 5.5f, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.SmallEnemyFly, 6, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.SmallEnemyFly, 6.5f, 0));

		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 4, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 4.5f, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 5f, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 5.5f, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 6, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 6.5f, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 7, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 7.5f, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 8f, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 8.5f, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 9f, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 9.5f, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 10f, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 10.5f, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 11f, 0));


		// This run skips 12: the floats go 11, 11.5, then 12.5 in 0.5 steps up to 15.5, nine
		// entries in all.
		enemies.Add (new EnemyData (UnitValues.UnitType.SmallEnemyFly, 11f, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.SmallEnemyFly, 11.5f, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.SmallEnemyFly, 12.5f, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.SmallEnemyFly, 13, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.SmallEnemyFly, 13.5f, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.SmallEnemyFly, 14, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.SmallEnemyFly, 14.5f, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.SmallEnemyFly, 15f, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.SmallEnemyFly, 15.5f, 0));

		// The SniperEnemy is added last, but its float 13 falls inside the fly run above, another
		// place where list order and float order differ.
		enemies.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 13f, 0));
		waves.Add(enemies);

		// Wave 8: the same 32 entries as wave 3, in the same order and with the same floats, plus
		// one YellowHornBoss, giving 33.
		enemies = new List<EnemyData> ();
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 0, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 0, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 1, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 1, 0));

		enemies.Add (new EnemyData (UnitValues.UnitType.SmallEnemyFly, 2.5f, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.SmallEnemyFly, 2f, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.SmallEnemyFly, 2.5f, 0));

		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 4, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 4, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 5, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 5, 0));

		enemies.Add (new EnemyData (UnitValues.UnitType.SmallEnemyFly, 6.5f, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.SmallEnemyFly, 6f, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.SmallEnemyFly, 6.5f, 0));

		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 8, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 8, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 9, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 9, 0));

		// The only YellowHornBoss in this method, at float 10, the same value as the middle entry
		// of the fly group added right after it.
		enemies.Add (new EnemyData (UnitValues.UnitType.YellowHornBoss, 10, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.SmallEnemyFly, 10.5f, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.SmallEnemyFly, 10f, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.SmallEnemyFly, 10.5f, 0));

		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 13, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 13, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 14, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 14, 0));

		enemies.Add (new EnemyData (UnitValues.UnitType.SmallEnemyFly, 15.5f, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.SmallEnemyFly, 15f, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.SmallEnemyFly, 15.5f, 0));

		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 18, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 18, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 19, 0));
		enemies.Add (new EnemyData (UnitValues.UnitType.MedEnemyOne, 19, 0));
		// Appends wave 8 as index 7; waves now holds eight lists.
		waves.Add(enemies);
		// Returns the outer list built during this call; nothing else in the method keeps a
		// reference to it or to any wave list.
		return waves;
	}
}

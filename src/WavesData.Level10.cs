/*
 * Builds a fixed set of seven enemy waves for one level and returns them as a list of lists of
 * EnemyData. Each entry pairs a unit type with a float and an int that is 0 or 1 in every entry.
 * Groups often alternate the int between 0 and 1, or repeat the same floats once for each int
 * value. Each wave is filled completely and then appended, so a wave's index in the result is the
 * order of its waves.Add call. No fields or shared state are used, and each call builds all of its
 * lists anew.
 */
using UnityEngine;
using System.Collections.Generic;

public static partial class WavesData
{
	/// <summary>
	/// Has no access modifier, so it is private to WavesData, and only code in this or another part
	/// of the partial class can call it. It builds and returns seven waves of 42, 34, 18, 30, 28,
	/// 34 and 6 entries.
	/// </summary>
	static List<List<EnemyData>> Level10()
	{
		// Outer list in wave order: index 0 is the first wave appended below and index 6 is the
		// last.
		List<List<EnemyData>> waves = new List<List<EnemyData>>();
		
		//add wave
		List<EnemyData> newWave = new List<EnemyData>();
		
		// First block of int-1 entries: six SmallEnemyFly with floats 0 to 2.5 in steps of 0.5.
		// The blocks at 6 and 12 repeat this spacing 6 units later each time.
		newWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 0, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 0.5f, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 1, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 1.5f, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 2, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 2.5f, 1));
		
		
		newWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 6, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 6.5f, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 7, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 7.5f, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 8, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 8.5f, 1));
		
		
		newWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 12.5f, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 13, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 13.5f, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 14, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 14.5f, 1));
		
		//--
		
		newWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 3, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 3.5f, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 4, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 4.5f, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 5, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 5.5f, 0));
		
		
		// Together with the 3–5.5 group just above and the 15–17.5 group below, these int-0 groups
		// fill the gaps between the int-1 groups. The floats therefore run from 0 to 17.5 in 0.5
		// steps, and the int switches every 3 units. List order does not follow the float, since 3
		// is added after 14.5.
		newWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 9, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 9.5f, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 10, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 10.5f, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 11, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 11.5f, 0));
		
		
		newWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 15, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 15.5f, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 16, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 16.5f, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 17, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyFly, 17.5f, 0));
		
		
		// Three MedEnemyFly pairs at floats 19 to 24, one per unit step, with the int alternating
		// 0, 1, 0, 1, 0, 1. The first float, 19, is above the largest small-unit float of 17.5.
		newWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 19, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 20, 1));
		
		newWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 21, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 22, 1));
		
		newWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 23, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyFly, 24, 1));
		
		// waves holds a reference to this list, not a copy. Each following wave therefore starts
		// from a new list, because calling Clear() and refilling would change a wave already
		// added.
		waves.Add(newWave);
		
		
		//add another wave
		newWave = new List<EnemyData>();
		
		// Second wave uses wave one's layout with MechEnemyGreen, but with five entries per group
		// (0–2, 3–5, and so on). This leaves a gap of 1 between groups instead of 0.5.
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 0, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 0.5f, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 1, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 1.5f, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 2, 1));
		
		
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 6, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 6.5f, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 7, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 7.5f, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 8, 1));
		
		
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12.5f, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 13, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 13.5f, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 14, 1));
		
		//--
		
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 3, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 3.5f, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 4, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 4.5f, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 5, 0));
		
		
		// As in wave one, the int-0 groups at 3–5, 9–11 and 15–17 interleave with the int-1 groups
		// at 0–2, 6–8 and 12–14, and the list places them after all int-1 entries.
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 9, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 9.5f, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 10, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 10.5f, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 11, 0));
		
		
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 15, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 15.5f, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 16, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 16.5f, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 17, 0));
		
		
		// Two MechEnemyYellow pairs at floats 19 to 22 with the int alternating, one pair fewer
		// than wave one's closing group.
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 19, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 20, 1));
		
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 21, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 22, 1));
		
		
		
		// Wave two holds 34 entries: 30 MechEnemyGreen and 4 MechEnemyYellow.
		waves.Add(newWave);
		
		
		//add another wave
		newWave = new List<EnemyData>();
		
		// Third wave: BigEnemyOne at floats 5 and 6 under both int values, giving four entries.
		// The MechEnemyOrange pair at 0 and 1 is added after them even though its floats are
		// smaller.
		newWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 5, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 6, 0));
		
		newWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 5, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 6, 1));
		
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyOrange, 0, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyOrange, 1, 0));
		
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12.5f, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 13, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 13.5f, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 14, 1));
		
		//--
		
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 15, 0));
		// This int-0 group at 15–17 follows the int-1 group at 12–14 directly. No MechEnemyGreen
		// entries fall between floats 6 and 12 in this wave.
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 15.5f, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 16, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 16.5f, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 17, 0));
		
		
		// Closing MechEnemyYellow pair, int 0 at 19 and int 1 at 20, as in wave two but with one
		// pair.
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 19, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 20, 1));
		
		// Wave three holds 18 entries.
		waves.Add(newWave);
		
		
		//add another wave
		newWave = new List<EnemyData>();
		
		// Fourth wave opens with four BigEnemyOne at floats 0 to 3, one unit apart, alternating
		// the int from 0.
		newWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 0, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 1, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 2, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 3, 1));
		
		// MedEnemyOne floats 4 to 6 in 0.5 steps, first for int 0 and then repeated for int 1 in
		// the next group. This gives ten entries over five distinct floats.
		newWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 4, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 4.5f, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 5, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 5.5f, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 6, 0));
		
		newWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 4, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 4.5f, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 5, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 5.5f, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 6, 1));
		
		// SniperEnemy pair at floats 7 and 8. The int runs 1 then 0, the opposite order to the
		// BigEnemyOne group above.
		newWave.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 7, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 8, 0));
		
		//--
		
		newWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 9, 0));
		// Second MedEnemyOne block, floats 9 to 11 for both int values, with the same shape as the
		// block at 4 to 6.
		newWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 9.5f, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 10, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 10.5f, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 11, 0));
		
		newWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 9, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 9.5f, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 10, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 10.5f, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 11, 1));
		
		// Closing BigEnemyOne group at 17 to 20, alternating the int from 0 as the opening group
		// does.
		newWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 17, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 18, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 19, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 20, 1));
		
		
		// Wave four holds 30 entries: 8 BigEnemyOne, 20 MedEnemyOne and 2 SniperEnemy.
		waves.Add(newWave);
		
		
		//add another wave
		newWave = new List<EnemyData>();
		
		// Fifth wave opens with the same MechEnemyOrange pair as wave three, int 1 at float 0 and
		// int 0 at float 1.
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyOrange, 0, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyOrange, 1, 0));
		
		// MechEnemyYellow at floats 5 and 6, each under both int values, added float by float
		// rather than int by int.
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 5, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 5, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 6, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 6, 1));
		
		// Four MechEnemyGreen groups follow. The int-0 groups at 12–14 and 15–17 come first, then
		// the same floats for int 1, so each float from 12 to 17 appears on both int values.
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12.5f, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 13, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 13.5f, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 14, 0));
		
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 15, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 15.5f, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 16, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 16.5f, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 17, 0));
		
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12.5f, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 13, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 13.5f, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 14, 1));
		
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 15, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 15.5f, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 16, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 16.5f, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyGreen, 17, 1));
		
		// Closing MechEnemyYellow pair at 19 and 20, matching the end of wave three.
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 19, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyYellow, 20, 1));
		
		
		
		// Wave five holds 28 entries: 2 MechEnemyOrange, 6 MechEnemyYellow and 20 MechEnemyGreen.
		waves.Add(newWave);
		
		
		//add another wave
		newWave = new List<EnemyData>();
		
		// The first fourteen entries of the sixth wave match wave four's first fourteen in type,
		// float and int: the BigEnemyOne group at 0–3 and the MedEnemyOne block at 4–6.
		newWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 0, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 1, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 2, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 3, 1));
		
		newWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 4, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 4.5f, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 5, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 5.5f, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 6, 0));
		
		newWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 4, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 4.5f, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 5, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 5.5f, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 6, 1));
		
		//--
		
		newWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 10, 0));
		// Where wave four placed snipers and a second MedEnemyOne block, this wave repeats the
		// BigEnemyOne/MedEnemyOne pattern 10 units later: BigEnemyOne at 10 to 13, then
		// MedEnemyOne at 14 to 16.
		newWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 11, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 12, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 13, 1));
		
		newWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 14, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 14.5f, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 15, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 15.5f, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 16, 0));
		
		newWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 14, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 14.5f, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 15, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 15.5f, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 16, 1));
		
		// This group has the same entries as wave four's closing BigEnemyOne group at 17 to 20.
		newWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 17, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 18, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 19, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.BigEnemyOne, 20, 1));
		
		
		// SniperEnemy pair placed after every other entry of this wave by float, at 21 and 22,
		// where wave four used 7 and 8.
		newWave.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 21, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 22, 0));
		
		
		// Wave six holds 34 entries: 12 BigEnemyOne, 20 MedEnemyOne and 2 SniperEnemy.
		waves.Add(newWave);
		
		
		//add another wave
		newWave = new List<EnemyData>();
		
		// Seventh and shortest wave: four MechEnemyBig spaced 3 apart at floats 0, 3, 6 and 9,
		// with the int alternating from 0.
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyBig, 0, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyBig, 3, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyBig, 6, 0));
		newWave.Add(new EnemyData(UnitValues.UnitType.MechEnemyBig, 9, 1));
		
		
		
		
		// SniperEnemy at floats 7 and 8, which by float falls between the MechEnemyBig entries at
		// 6 and 9.
		newWave.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 7, 1));
		newWave.Add(new EnemyData(UnitValues.UnitType.SniperEnemy, 8, 0));
		
		
		
		// Appends the seventh wave of 6 entries, the last list added to waves.
		waves.Add(newWave);
		
		
		newWave = new List<EnemyData>();
		
		// Returns the seven wave lists built during this call. Because each call allocates new
		// lists and entries, changes a caller makes to the result do not carry into the next call.
		return waves;
	}
}

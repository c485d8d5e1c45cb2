/*
 * Builds a static, in-memory table of levels, each level a list of waves and each wave a list of
 * EnemyData entries made from a unit type, a float and an int. WavesDic is the only public entry
 * point: on its first call it runs Create, and every later call returns that same table. Create
 * calls one LevelN builder per key and stores its result under the matching integer, so the key is
 * the level index and each list position is the wave index. Each builder fills wave lists one at a
 * time and appends them in order.
 */
using UnityEngine;
using System.Collections.Generic;

public static partial class WavesData {
	/// <summary>
	/// Stays null until the first WavesDic call and is then filled by Create; nothing here resets
	/// it, so the table is built at most once per run unless that first build fails.
	/// </summary>
	private static Dictionary<int, List<List<EnemyData>>> _WavesDic;
	/// <summary>
	/// Returns the shared dictionary itself rather than a copy, so a caller that edits it or any
	/// inner wave list changes what every later caller sees.
	/// </summary>
	public static Dictionary<int, List<List<EnemyData>>> WavesDic() {
		// The null check is the only guard, so the first call does all the building and later
		// calls are a plain return.
		if (_WavesDic == null) {
			Create();
		}
		return _WavesDic;
	}

	private static void Create() {
		// The field is assigned before any builder runs. If a builder throws, the field is left
		// non-null but only partly filled, and later WavesDic calls return that partial table
		// without retrying. Dictionary.Add throws on a duplicate key, so each key from 0 to 12 can
		// be added only once.
		_WavesDic = new Dictionary<int, List<List<EnemyData>>>();
		_WavesDic.Add(0, Level0());
		_WavesDic.Add(1, Level1());
		_WavesDic.Add(2, Level2());
		_WavesDic.Add(3, Level3());
		_WavesDic.Add(4, Level4());
		_WavesDic.Add(5, Level5());
		_WavesDic.Add(6, Level6());
		_WavesDic.Add(7, Level7());
		_WavesDic.Add(8, Level8());
		_WavesDic.Add(9, Level9());
		_WavesDic.Add(10, Level10());
		_WavesDic.Add(11, Level11());
		_WavesDic.Add(12, Level12());
	}

	/// <summary>
	/// A single wave: the outer list has one inner list.
	/// </summary>
	static List<List<EnemyData>> Level0() {
		List<List<EnemyData>> waves = new List<List<EnemyData>>();
		List<EnemyData> wave0 = new List<EnemyData>();
		// All three entries use MechGreyBlueBoss and the same float, 1000000f, and differ only in
		// the last argument (0, 1 and 2). This is the only builder here that passes a non-zero
		// last argument; every other entry uses 0.
		wave0.Add(new EnemyData(UnitValues.UnitType.MechGreyBlueBoss, 1000000f, 0));
		wave0.Add(new EnemyData(UnitValues.UnitType.MechGreyBlueBoss, 1000000f, 1));
		wave0.Add(new EnemyData(UnitValues.UnitType.MechGreyBlueBoss, 1000000f, 2));
		// The outer list keeps insertion order, so this wave is wave index 0 of level 0.
		waves.Add(wave0);
		return waves;
	}
	
	/// <summary>
	/// Five waves of SmallEnemyOne only, growing from 3 to 5, 6, 8 and 12 entries. Within each wave
	/// the float values never decrease.
	/// </summary>
	static List<List<EnemyData>> Level1() {
		List<List<EnemyData>> waves = new List<List<EnemyData>>();
		//wave0
		List<EnemyData> wave = new List<EnemyData>();
		// In each wave the float values start at 0f.
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 0f, 0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 1f, 0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 2f, 0));
		waves.Add(wave);
		//wave1
		wave = new List<EnemyData>();
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 0f, 0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 1f, 0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 2f, 0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 3f, 0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 4f, 0));
		waves.Add(wave);
		//wave2
		wave = new List<EnemyData>();
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 0f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 1f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 2f,0));
		// Two entries share 8f. Duplicates are kept as separate entries, so this wave yields two
		// SmallEnemyOne entries with identical arguments.
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 8f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 8f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 9f,0));
		waves.Add(wave);
		//wave3
		wave = new List<EnemyData>();
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 0f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 1f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 2f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 3f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 4f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 5f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 9.5f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 10f,0));
		waves.Add(wave);
		//wave4
		wave = new List<EnemyData>();
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 0f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 0.5f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 1f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 1.5f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 2f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 2.5f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 3f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 3.5f,0));
		// The float values step by 0.5 from 0 to 3.5 and then jump to 10.5, running on to 12. That
		// leaves a gap of 7 between the two groups of eight and four entries.
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 10.5f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 11f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 11.5f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 12f,0));
		waves.Add(wave);
		
		return waves;
	}
	
	/// <summary>
	/// Five waves of SmallEnemyOne only, with 5, 7, 9, 12 and 18 entries. Each wave is longer than
	/// the matching wave in Level1.
	/// </summary>
	static List<List<EnemyData>> Level2() {
		List<List<EnemyData>> waves = new List<List<EnemyData>>();
		//wave0
		List<EnemyData> wave = new List<EnemyData>();
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 0f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 1f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 2f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 3f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 4f,0));
		waves.Add(wave);
		//wave1
		wave = new List<EnemyData>();
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 0f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 1f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 2f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 3f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 4f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 5f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 6f,0));
		waves.Add(wave);
		//wave2
		wave = new List<EnemyData>();
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 0f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 1f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 2f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 3f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 4f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 5f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 6f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 7f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 8f,0));
		waves.Add(wave);
		//wave3
		wave = new List<EnemyData>();
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 0f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 1f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 2f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 3f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 4f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 5f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 6f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 7f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 8f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 9f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 9.5f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 10f,0));
		waves.Add(wave);
		//wave4
		wave = new List<EnemyData>();
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 0f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 0.5f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 1f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 1.5f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 2f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 2.5f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 3f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 3.5f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 4f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 4.5f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 5f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 5.5f,0));
		// Same shape as Level1's last wave, but the first run is longer: 12 entries from 0 to 5.5
		// in 0.5 steps, then 6 entries from 10.5 to 13.
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 10.5f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 11f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 11.5f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 12f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 12.5f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 13f,0));
		
		// The blank line before this Add holds nothing; the wave holds all 18 entries added above.
		waves.Add(wave);
		
		return waves;
	}
	
	/// <summary>
	/// The first builder here that mixes MedEnemyOne with SmallEnemyOne. It has six waves of 9, 11,
	/// 18, 11, 14 and 25 entries.
	/// </summary>
	static List<List<EnemyData>> Level3() {
		List<List<EnemyData>> waves = new List<List<EnemyData>>();
		//wave0
		List<EnemyData> wave = new List<EnemyData>();
		// Paired entries with equal floats, such as the two SmallEnemyOne at 1f, stay as separate
		// entries.
		wave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 0f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 1f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 1f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 2f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 7f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 7f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 7.5f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 8f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 8.5f,0));
		waves.Add(wave);
		//wave1
		wave = new List<EnemyData>();
		// The wave opens with two MedEnemyOne at 0f and has another pair at 5.5f. Pairs with equal
		// floats recur throughout this level.
		wave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 0f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 0f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 2f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 2f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 5.5f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 5.5f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 6f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 6.5f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 7f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 7.5f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 8f,0));
		waves.Add(wave);
		//wave2
		wave = new List<EnemyData>();
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 0f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 0.5f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 1f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 2.5f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 3f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 3.5f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 4f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 4.5f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 5f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 5.5f,0));
		// List order is not sorted by the float here. After 5.5 the values restart at 0.5, so a
		// second run from 0.5 to 5 follows the first. Code that walks this list in order meets the
		// floats out of sequence, for example 5.5 and then 0.5.
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 0.5f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 1f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 2.5f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 3f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 3.5f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 4f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 4.5f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 5f,0));
		waves.Add(wave);
		//wave3
		wave = new List<EnemyData>();
		// MedEnemyOne entries bracket a block of SmallEnemyOne: three at 0 to 1, five at 3 to 4,
		// then three more at 6 to 7.
		wave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 0f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 1f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 1f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 3f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 3.5f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 3.5f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 4f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 4f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 6f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 6f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 7f,0));
		waves.Add(wave);
		//wave4
		wave = new List<EnemyData>();
		// Same bracket shape as wave 3, grown to four MedEnemyOne at each end and six
		// SmallEnemyOne in the middle.
		wave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 0f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 0f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 1f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 1f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 3f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 3.5f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 3.5f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 4f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 4f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 4.5f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 6f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 6f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 7f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 7f,0));
		waves.Add(wave);
		//wave5
		wave = new List<EnemyData>();
		wave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 0f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 0f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 1f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 1f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 2.5f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 3f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 3.5f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 4f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 4.5f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 5f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 5.5f,0));
		// As in wave 2, the float values restart partway through the list, here dropping from 5.5
		// back to 2.5. The second SmallEnemyOne run repeats 2.5 to 5 alongside the first.
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 2.5f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 3f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 3.5f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 4f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 4.5f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.SmallEnemyOne, 5f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 6.5f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 6.5f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 7f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 7f,0));
		// After the MedEnemyOne group at 6.5 to 7 comes a gap, and then four more MedEnemyOne at
		// 11 and 11.5, so the wave ends with a separate later group.
		wave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 11f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 11f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 11.5f,0));
		wave.Add(new EnemyData(UnitValues.UnitType.MedEnemyOne, 11.5f,0));
		waves.Add(wave);
		
		// Returns all six waves, with wave index following the order they were added.
		return waves;
	}
}

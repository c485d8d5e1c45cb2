/*
 * Supplies enemy waves for a level by picking, at random, one of the hand-written wave methods in
 * this class and returning the list that method builds. Each WaveLLLNNN method creates a new
 * List<WavesData.EnemyData> from fixed entries; GetWave asks GetListName for a method name and
 * then invokes that method through reflection. GetListName scans the class's public methods once,
 * groups wave names by the three-digit level that GetLevel parses from each name, and records the
 * highest level found. Both results live in static state shared by all calls. A request above the
 * highest level is clamped down to it, and a level with no waves falls back to the nearest lower
 * level that has some.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Reflection;
using System;
using System.Linq;
/// <summary>
/// All state is static and is filled on the first GetWave call. Wave methods are found only by
/// their names, so each one must stay public, static and parameterless, return
/// List&lt;WavesData.EnemyData&gt;, and be named "Wave" plus six digits.
/// </summary>
public static class EnemysPacks {
	/// <summary>
	/// Maps a level number to the names of that level's wave methods. It stays null until the first
	/// GetListName call builds it and is never rebuilt, so the set of known waves is fixed after
	/// the first lookup. Name order within a level follows whatever order reflection returned,
	/// which does not matter because an index is picked at random.
	/// </summary>
	private static Dictionary<int, List<string>> WavesByLevel;
	/// <summary>
	/// Largest level found during the scan. It starts at 0 and only grows while the map is built;
	/// with the waves defined below it ends at 13, so a request for level 20 is served from level
	/// 13.
	/// </summary>
	private static int _HighestLevel;

	/// <summary>
	/// Resolves a level to one wave and returns the list that wave builds. Because GetListName
	/// chooses at random, two calls with the same level can return different waves. Each call runs
	/// a wave method that builds new EnemyData objects in a new list, so changing the returned list
	/// does not affect later calls.
	/// </summary>
	public static List<WavesData.EnemyData> GetWave(int waveLevel){
		// The name is chosen before any reflection lookup, so the first call also pays for the
		// one-time method scan inside GetListName.
		string WaveName = GetListName (waveLevel);
		// GetMethod(string) searches public methods only and throws if two public methods share
		// the name, so wave methods must not be overloaded. The name always comes from the scan,
		// which also sees only public methods, so the lookup finds the method that was registered.
		MethodInfo WaveMethodInfo = typeof(EnemysPacks).GetMethod(WaveName);
		// Invoked with a null target and no arguments, which works only for a static,
		// parameterless method. Invoke returns object, and the cast to the list type fails at run
		// time for any registered method with a different return type.
		return (List<WavesData.EnemyData>)WaveMethodInfo.Invoke(null, null);
	}

	/// <summary>
	/// Returns one wave method name for the requested level and builds the level map on first use.
	/// Example: with levels 1 to 11 and 13 defined, a request for 12 is below the maximum and so is
	/// not clamped. The loop steps down to 11, and one of Wave011001, Wave011002 or Wave011003 is
	/// returned, each with equal chance.
	/// </summary>
	static string GetListName(int waveLevel){
		// The scan runs only while the map is null, and every later call reuses the map built
		// here.
		if (WavesByLevel == null) {
			WavesByLevel = new Dictionary<int, List<string>> ();
			// GetMethods() with no binding flags returns only public methods, static and instance,
			// including those inherited from object. Non-public helpers such as GetListName and
			// GetLevel are therefore never considered, and a wave method made non-public would
			// silently drop out of the map.
			MethodInfo[] methodInfos = typeof(EnemysPacks).GetMethods();
			foreach (var info in methodInfos) {
				// A name counts as a wave only if it is exactly ten characters long (the length of
				// the template string) and contains "Wave" somewhere. GetWave, at seven
				// characters, is skipped, while names like Wave004002 pass.
				if (info.Name.Length == "WaveXXXXXX".Length && info.Name.Contains ("Wave")) {
					// The first wave seen for a level creates that level's list, and later waves
					// of the same level append to it.
					if (!WavesByLevel.ContainsKey (GetLevel (info.Name))) {
						WavesByLevel.Add (GetLevel (info.Name), new List<string> ());
					}
					// Names are stored rather than results, so every wave list is built fresh at
					// the moment GetWave invokes its method.
					WavesByLevel [GetLevel (info.Name)].Add (info.Name);
					// Tracks the maximum level. Because _HighestLevel starts at 0, any wave with
					// level 1 or more raises it.
					if (GetLevel (info.Name) > _HighestLevel) {
						_HighestLevel = GetLevel (info.Name);
					}
				}
			}
		}

		// Clamp: a request above the highest defined level uses that level instead, so 20 becomes
		// 13 and 13 stays 13.
		waveLevel = waveLevel > _HighestLevel ? _HighestLevel : waveLevel;
		// Steps down until a level with waves is found, so a gap in the numbering falls back to
		// the next lower level, as 12 does to 11. The loop has no lower bound of its own, so
		// callers must pass a level of at least 1, the lowest level defined here.
		while(!WavesByLevel.ContainsKey (waveLevel)){
			waveLevel--;
		}

		// UnityEngine.Random.Range with int arguments excludes its upper bound, so the index runs
		// from 0 to Count - 1. Level 1 has a single wave and always yields index 0, while a level
		// with three waves gives each a one-in-three chance.
		int rndNum = UnityEngine.Random.Range (0, WavesByLevel [waveLevel].Count);

		return WavesByLevel [waveLevel] [rndNum];
	}


	/// <summary>
	/// Parses the three characters after the "Wave" prefix as the level. For example, "Wave013002"
	/// gives Substring(4, 3) = "013", which parses to 13. The last three digits are not parsed and
	/// only keep names unique within a level. Any ten-character public method name containing
	/// "Wave" whose characters at positions 4 to 6 are not digits makes int.Parse throw during the
	/// scan.
	/// </summary>
	static int GetLevel(string value){
		return int.Parse (value.Substring ("Wave".Length, 3));
	}

    /// <summary>
    /// The only wave at level 1, so every level-1 request returns it. It repeats the same pattern
    /// of SmallEnemyOne, MedEnemyOne and SmallEnemyOne, with second arguments 0, 1 and 2, once for
    /// each third-argument value 0, 1 and 2.
    /// </summary>
    public static List<WavesData.EnemyData> Wave001001()
    {// 9
        // Entries are appended in source order, so the returned list order matches the order of
        // the Add calls below.
        List<WavesData.EnemyData> enemy = new List<WavesData.EnemyData>();
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SmallEnemyOne, 0.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 1.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SmallEnemyOne, 2.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SmallEnemyOne, 0.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 1.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SmallEnemyOne, 2.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SmallEnemyOne, 0.0f, 2));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 1.0f, 2));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SmallEnemyOne, 2.0f, 2));

        return enemy;
    }

	/// <summary>
	/// One of three level-2 waves: two SmallEnemyOne with third argument 0, three MedEnemyOne with
	/// third argument 1, and two more SmallEnemyOne with third argument 2.
	/// </summary>
	public static List<WavesData.EnemyData> Wave002001()
	{// 7 
		List<WavesData.EnemyData> enemy = new List<WavesData.EnemyData>();
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SmallEnemyOne, 0.0f, 0));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SmallEnemyOne, 1.0f, 0));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 0.0f, 1));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 1.0f, 1));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 2.0f, 1));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SmallEnemyOne, 0.0f, 2));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SmallEnemyOne, 1.0f, 2));

		return enemy;
	}

	/// <summary>
	/// Swaps the level-2 mix around: MedEnemyOne pairs take third arguments 0 and 2, and a
	/// SmallEnemyOne pair with second arguments 0 and 2 takes third argument 1.
	/// </summary>
	public static List<WavesData.EnemyData> Wave002002()
	{// 6
		List<WavesData.EnemyData> enemy = new List<WavesData.EnemyData>();
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 0.0f, 0));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 1.0f, 0));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SmallEnemyOne, 0.0f, 1));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SmallEnemyOne, 2.0f, 1));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 0.0f, 2));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 1.0f, 2));

		return enemy;
	}

	/// <summary>
	/// Four MedEnemyOne entries, all with second argument 0. The two entries with third argument 1
	/// are identical, and List.Add keeps both as separate items.
	/// </summary>
	public static List<WavesData.EnemyData> Wave002003()
	{// 4 
		List<WavesData.EnemyData> enemy = new List<WavesData.EnemyData>();
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 0.0f, 0));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 0.0f, 1));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 0.0f, 1));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 0.0f, 2));

		return enemy;
	}

	/// <summary>
	/// Level 3 is the first level whose waves include SniperEnemy. Here the sniper joins two
	/// MedEnemyOne in the third-argument-0 group, followed by two MedEnemyOne each for third
	/// arguments 1 and 2.
	/// </summary>
	public static List<WavesData.EnemyData> Wave003001()
	{// 7
		List<WavesData.EnemyData> enemy = new List<WavesData.EnemyData>();
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 0.0f, 0));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 1.0f, 0));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SniperEnemy, 0.0f, 0));

		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 0.0f, 1));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 2.0f, 1));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 0.0f, 2));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 1.0f, 2));

		return enemy;
	}

	/// <summary>
	/// Same unit mix as Wave003001, but the sniper moves to the third-argument-1 group. The second
	/// MedEnemyOne of the opening pair uses third argument 2, so three entries use 2, three use 1
	/// and only one uses 0.
	/// </summary>
	public static List<WavesData.EnemyData> Wave003002()
	{// 7
		List<WavesData.EnemyData> enemy = new List<WavesData.EnemyData>();
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 0.0f, 0));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 1.0f, 2));
		
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 0.0f, 1));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 2.0f, 1));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SniperEnemy, 0.0f, 1));
		
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 0.0f, 2));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 1.0f, 2));
		return enemy;
	}

	/// <summary>
	/// Here the sniper is placed last, in the third-argument-2 group. Again one MedEnemyOne of the
	/// opening pair uses 2, so four entries carry third argument 2.
	/// </summary>
	public static List<WavesData.EnemyData> Wave003003()
	{// 7
		List<WavesData.EnemyData> enemy = new List<WavesData.EnemyData>();
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 0.0f, 0));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 1.0f, 2));
		
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 0.0f, 1));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 2.0f, 1));
		
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 0.0f, 2));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 1.0f, 2));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SniperEnemy, 0.0f, 2));
		return enemy;
	}

    /// <summary>
    /// Level 4 is the first to use BigEnemyOne and SmallEnemyFly. One BigEnemyOne joins the
    /// third-argument-0 group, a SniperEnemy sits in group 1, and a SmallEnemyFly closes group 2,
    /// with MedEnemyOne filling the rest.
    /// </summary>
    public static List<WavesData.EnemyData> Wave004001()
    {// 8
        List<WavesData.EnemyData> enemy = new List<WavesData.EnemyData>();
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 0.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 1.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 2.0f, 0));

        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 0.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SniperEnemy, 2.0f, 1));

        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 0.0f, 2));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 1.0f, 2));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SmallEnemyFly, 2.0f, 2));
        return enemy;
    }

    /// <summary>
    /// The sniper moves into group 0 and BigEnemyOne into group 2. The second opening MedEnemyOne
    /// carries third argument 2, so group 2 holds four entries.
    /// </summary>
    public static List<WavesData.EnemyData> Wave004002()
    {// 8
        List<WavesData.EnemyData> enemy = new List<WavesData.EnemyData>();
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 0.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 1.0f, 2));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SniperEnemy, 2.0f, 0));

        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 0.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 2.0f, 1));

        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 0.0f, 2));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 1.0f, 2));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 2.0f, 2));
        return enemy;
    }

    /// <summary>
    /// The smallest pack here: BigEnemyOne, SniperEnemy and BigEnemyOne, one for each
    /// third-argument value, all with second argument 2.
    /// </summary>
    public static List<WavesData.EnemyData> Wave004003()
    {// 3 
        List<WavesData.EnemyData> enemy = new List<WavesData.EnemyData>();
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 2.0f, 0));

        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SniperEnemy, 2.0f, 1));

        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 2.0f, 2));
        return enemy;
    }

    /// <summary>
    /// Four BigEnemyOne, two with third argument 0 and two with 1, plus two SniperEnemy (groups 0
    /// and 2), one SmallEnemyFly and three MedEnemyOne.
    /// </summary>
    public static List<WavesData.EnemyData> Wave005001()
    {// 10
        List<WavesData.EnemyData> enemy = new List<WavesData.EnemyData>();
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SniperEnemy, 0.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 1.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 2.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SmallEnemyFly, 2.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 0.0f, 0));

        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 0.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 2.0f, 1));

        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 0.0f, 2));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 1.0f, 2));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SniperEnemy, 2.0f, 2));
        return enemy;
	}
	
	/// <summary>
	/// Three SniperEnemy, one for each third-argument value. Group 1 also holds one SmallEnemyFly
	/// and one BigEnemyOne, and MedEnemyOne fills the remaining five places.
	/// </summary>
	public static List<WavesData.EnemyData> Wave005002()
	{// 10
		List<WavesData.EnemyData> enemy = new List<WavesData.EnemyData>();
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 0.0f, 0));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 1.0f, 0));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SniperEnemy, 2.0f, 0));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SniperEnemy, 0.0f, 1));
		
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 2.0f, 1));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SmallEnemyFly, 2.0f, 1));
		
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 0.0f, 1));

		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 0.0f, 2));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 1.0f, 2));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SniperEnemy, 2.0f, 2));
		return enemy;
	}
	
	/// <summary>
	/// Ten SmallEnemyFly, three in each group, plus one more in group 1, followed by a single
	/// BigEnemyOne in group 2.
	/// </summary>
	public static List<WavesData.EnemyData> Wave005003()
	{// 11
		List<WavesData.EnemyData> enemy = new List<WavesData.EnemyData>();
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SmallEnemyFly, 0.0f, 0));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SmallEnemyFly, 1.0f, 0));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SmallEnemyFly, 2.0f, 0));
		
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SmallEnemyFly, 0.0f, 1));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SmallEnemyFly, 1.0f, 1));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SmallEnemyFly, 2.0f, 1));
		
		// Same arguments as the SmallEnemyFly just above, so group 1 holds two identical entries.
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SmallEnemyFly, 2.0f, 1));

		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SmallEnemyFly, 0.0f, 2));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SmallEnemyFly, 1.0f, 2));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SmallEnemyFly, 2.0f, 2));
		
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 0.0f, 2));
		return enemy;
	}

    /// <summary>
    /// A sniper opens group 0, followed by four BigEnemyOne split two and two between groups 0 and
    /// 1. The rest are two identical SmallEnemyFly in group 0, two SmallEnemyOne in group 1, and
    /// two MedEnemyOne plus a SmallEnemyFly in group 2.
    /// </summary>
    public static List<WavesData.EnemyData> Wave006001()
    {// 12
        List<WavesData.EnemyData> enemy = new List<WavesData.EnemyData>();
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SniperEnemy, 0.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 1.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SmallEnemyFly, 2.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SmallEnemyFly, 2.0f, 0));
    
	    enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 1.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SmallEnemyOne, 0.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SmallEnemyOne, 2.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 0.0f, 1));

        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 0.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 0.0f, 2));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 1.0f, 2));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SmallEnemyFly, 2.0f, 2));
        return enemy;
    }
	
	/// <summary>
	/// The first wave among these to include MedEnemyFly, with a single one in group 1. Group 0
	/// ends with two identical BigEnemyOne entries.
	/// </summary>
	public static List<WavesData.EnemyData> Wave006002()
	{// 11
		List<WavesData.EnemyData> enemy = new List<WavesData.EnemyData>();
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 0.0f, 0));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 1.0f, 0));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SmallEnemyFly, 2.0f, 0));
		
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 0.0f, 0));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 0.0f, 0));
		
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SniperEnemy, 0.0f, 1));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 1.0f, 1));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 1));

		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 0.0f, 2));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyOne, 1.0f, 2));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SmallEnemyFly, 2.0f, 2));
		return enemy;
	}
	
	/// <summary>
	/// Nine SmallEnemyFly, three per group with second arguments 0, 1 and 2, plus three
	/// BigEnemyOne: one in group 0 and two identical ones that close group 2.
	/// </summary>
	public static List<WavesData.EnemyData> Wave006003()
	{// 12
		List<WavesData.EnemyData> enemy = new List<WavesData.EnemyData>();
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SmallEnemyFly, 0.0f, 0));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SmallEnemyFly, 1.0f, 0));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SmallEnemyFly, 2.0f, 0));
		
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 2.0f, 0));
		
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SmallEnemyFly, 0.0f, 1));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SmallEnemyFly, 1.0f, 1));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SmallEnemyFly, 2.0f, 1));
		
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SmallEnemyFly, 0.0f, 2));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SmallEnemyFly, 1.0f, 2));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SmallEnemyFly, 2.0f, 2));

		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 0.0f, 2));

		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 0.0f, 2));
		return enemy;
	}

    /// <summary>
    /// Same layout as Wave006001, with MedEnemyFly in every SmallEnemyFly and SmallEnemyOne slot.
    /// The two group-2 MedEnemyOne become MechEnemyGreen, the first MechEnemyGreen among these
    /// waves.
    /// </summary>
    public static List<WavesData.EnemyData> Wave007001()
    {// 12 
        List<WavesData.EnemyData> enemy = new List<WavesData.EnemyData>();
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SniperEnemy, 0.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 1.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 0));

        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 1.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 0.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 0.0f, 1));

        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 0.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyGreen, 0.0f, 2));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyGreen, 1.0f, 2));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 2));
        return enemy;
    }

	/// <summary>
	/// Follows the shape of Wave006002: MechEnemyGreen takes every MedEnemyOne slot and MedEnemyFly
	/// every SmallEnemyFly slot, which gives five MechEnemyGreen in all.
	/// </summary>
	public static List<WavesData.EnemyData> Wave007002()
	{// 11 
		List<WavesData.EnemyData> enemy = new List<WavesData.EnemyData>();
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyGreen, 0.0f, 0));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyGreen, 1.0f, 0));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 0));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 0.0f, 0));
		
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 0.0f, 0));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.SniperEnemy, 0.0f, 1));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyGreen, 1.0f, 1));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 1));
		
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyGreen, 0.0f, 2));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyGreen, 1.0f, 2));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 2));
		return enemy;
	}

	/// <summary>
	/// Wave006003 with MedEnemyFly in place of every SmallEnemyFly: nine MedEnemyFly, three per
	/// group, and the same three BigEnemyOne.
	/// </summary>
	public static List<WavesData.EnemyData> Wave007003()
	{// 12 
		List<WavesData.EnemyData> enemy = new List<WavesData.EnemyData>();
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 0.0f, 0));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 1.0f, 0));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 0));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 2.0f, 0));

		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 0.0f, 1));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 1.0f, 1));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 1));
		
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 0.0f, 2));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 1.0f, 2));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 2));
		
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 0.0f, 2));
		
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 0.0f, 2));
		return enemy;
	}

    /// <summary>
    /// Wave007001 with its opening SniperEnemy replaced by MechEnemyYellow and a MechEnemyOrange
    /// added to group 0. These are the first MechEnemyYellow and MechEnemyOrange entries among
    /// these waves.
    /// </summary>
    public static List<WavesData.EnemyData> Wave008001()
    {// 13
        List<WavesData.EnemyData> enemy = new List<WavesData.EnemyData>();
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 0.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 1.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 0));

        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 1.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyOrange, 1.0f, 0));

        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 0.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 0.0f, 1));

        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 0.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyGreen, 0.0f, 2));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyGreen, 1.0f, 2));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 2));
        return enemy;
    }
    
    /// <summary>
    /// Wave007002 with its group-1 SniperEnemy replaced by MechEnemyYellow and a MechEnemyOrange
    /// added to the end of group 1.
    /// </summary>
    public static List<WavesData.EnemyData> Wave008002()
    {// 12 
        List<WavesData.EnemyData> enemy = new List<WavesData.EnemyData>();
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyGreen, 0.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyGreen, 1.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 0.0f, 0));

        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 0.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 0.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyGreen, 1.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyOrange, 1.0f, 1));

        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyGreen, 0.0f, 2));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyGreen, 1.0f, 2));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 2));
        return enemy;
    }

    /// <summary>
    /// Wave007003 with one MechEnemyYellow added to the end of group 1.
    /// </summary>
    public static List<WavesData.EnemyData> Wave008003()
    {// 13 
        List<WavesData.EnemyData> enemy = new List<WavesData.EnemyData>();
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 0.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 1.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 2.0f, 0));

        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 0.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 1.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 0.0f, 1));

        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 0.0f, 2));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 1.0f, 2));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 2));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 0.0f, 2));

        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 0.0f, 2));
        return enemy;
    }

    /// <summary>
    /// Matches Wave008001 entry for entry, except that the two group-2 MechEnemyGreen become
    /// MechEnemyYellow.
    /// </summary>
    public static List<WavesData.EnemyData> Wave009001()
    {// 13 
        List<WavesData.EnemyData> enemy = new List<WavesData.EnemyData>();
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 0.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 1.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 0));

        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 1.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyOrange, 1.0f, 0));

        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 0.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 0.0f, 1));

        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 0.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 0.0f, 2));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 1.0f, 2));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 2));

        return enemy;
    }

    /// <summary>
    /// Wave008002 with every MechEnemyGreen turned into MechEnemyYellow and a YellowHornBoss added
    /// to the end of group 1, the first YellowHornBoss among these waves.
    /// </summary>
    public static List<WavesData.EnemyData> Wave009002()
    {// 13 
        List<WavesData.EnemyData> enemy = new List<WavesData.EnemyData>();
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 0.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 1.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 0.0f, 0));

        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 0.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 0.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 1.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyOrange, 1.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.YellowHornBoss, 2.0f, 1));

        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 0.0f, 2));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 1.0f, 2));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 2));
        return enemy;
    }

    /// <summary>
    /// Wave008003 with a YellowHornBoss and a MechEnemyOrange appended to group 0.
    /// </summary>
    public static List<WavesData.EnemyData> Wave009003()
    {// 15 
        List<WavesData.EnemyData> enemy = new List<WavesData.EnemyData>();
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 0.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 1.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 2.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.YellowHornBoss, 0.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyOrange, 1.0f, 0));

        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 0.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 1.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 0.0f, 1));

        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 0.0f, 2));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 1.0f, 2));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 2));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 0.0f, 2));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 0.0f, 2));
        
        return enemy;
    }


    /// <summary>
    /// Wave009001 with the paired MedEnemyFly of group 0 replaced by MechEnemyYellow. Group 2
    /// becomes a line of five MechEnemyYellow.
    /// </summary>
    public static List<WavesData.EnemyData> Wave010001()
    {// 15 
        List<WavesData.EnemyData> enemy = new List<WavesData.EnemyData>();
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 0.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 1.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 2.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 2.0f, 0));

        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 1.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyOrange, 1.0f, 0));

        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 0.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 0.0f, 1));

        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 0.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 0.0f, 2));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 1.0f, 2));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 2.0f, 2));
        // Second arguments of 3 and 4 first appear at level 10; every earlier wave uses only 0, 1
        // and 2.
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 3.0f, 2));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 4.0f, 2));

        return enemy;
    }


    /// <summary>
    /// Groups 0 and 1 each start with four MechEnemyYellow, two with second argument 0 and two with
    /// 1, in alternating order. Group 1 then adds MechEnemyOrange and YellowHornBoss, and group 2
    /// is five MedEnemyFly with second arguments 0 to 4.
    /// </summary>
    public static List<WavesData.EnemyData> Wave010002()
    {// 19 
        List<WavesData.EnemyData> enemy = new List<WavesData.EnemyData>();
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 0.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 1.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 0.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 1.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 2.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 2.0f, 0));

        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 0.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 1.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 0.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 1.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyOrange, 1.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.YellowHornBoss, 2.0f, 1));

        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 0.0f, 2));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 1.0f, 2));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 2));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 3.0f, 2));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 4.0f, 2));

        return enemy;
    }

    /// <summary>
    /// Wave009003 with the MedEnemyFly run in group 1 (second arguments 0, 1 and 2) written twice
    /// before its MechEnemyYellow.
    /// </summary>
    public static List<WavesData.EnemyData> Wave010003()
    {// 18 
        List<WavesData.EnemyData> enemy = new List<WavesData.EnemyData>();
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 0.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 1.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 2.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.YellowHornBoss, 0.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyOrange, 1.0f, 0));

        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 0.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 1.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 1));
        // Repeats the three MedEnemyFly entries just above with the same arguments, so group 1
        // holds each of them twice.
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 0.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 1.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 0.0f, 1));

        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 0.0f, 2));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 1.0f, 2));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 2));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 0.0f, 2));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 0.0f, 2));

        return enemy;
    }


    /// <summary>
    /// Wave010001 with a YellowHornBoss placed at the head of group 2. Level 12 has no waves, so
    /// level-12 requests also draw from the three level-11 waves.
    /// </summary>
    public static List<WavesData.EnemyData> Wave011001()
	{// 16 
		List<WavesData.EnemyData> enemy = new List<WavesData.EnemyData>();
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 0.0f, 0));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 1.0f, 0));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 2.0f, 0));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 2.0f, 0));

		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 1.0f, 0));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyOrange, 1.0f, 0));

		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 0.0f, 1));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 1));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 0.0f, 1));
		
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 0.0f, 1));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.YellowHornBoss, 0.0f, 2));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 0.0f, 2));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 1.0f, 2));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 2.0f, 2));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 3.0f, 2));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 4.0f, 2));
	
		return enemy;
	}

	/// <summary>
	/// Entry for entry the same list as Wave010002. Only its level key differs, so it is drawn for
	/// levels 11 and 12.
	/// </summary>
	public static List<WavesData.EnemyData> Wave011002()
	{// 19 
		List<WavesData.EnemyData> enemy = new List<WavesData.EnemyData>();
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 0.0f, 0));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 1.0f, 0));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 0.0f, 0));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 1.0f, 0));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 0));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 2.0f, 0));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 2.0f, 0));

		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 0.0f, 1));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 1.0f, 1));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 0.0f, 1));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 1.0f, 1));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 1));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyOrange, 1.0f, 1));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.YellowHornBoss, 2.0f, 1));

		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 0.0f, 2));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 1.0f, 2));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 2));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 3.0f, 2));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 4.0f, 2));
		
		return enemy;
	}
	
	/// <summary>
	/// Wave010003 with the group-0 MechEnemyOrange moved to the end of group 2.
	/// </summary>
	public static List<WavesData.EnemyData> Wave011003()
	{// 18 
		List<WavesData.EnemyData> enemy = new List<WavesData.EnemyData>();
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 0.0f, 0));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 1.0f, 0));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 0));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 2.0f, 0));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.YellowHornBoss, 0.0f, 0));
		
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 0.0f, 1));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 1.0f, 1));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 1));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 0.0f, 1));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 1.0f, 1));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 1));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 0.0f, 1));
		
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 0.0f, 2));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 1.0f, 2));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 2));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 0.0f, 2));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 0.0f, 2));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyOrange, 1.0f, 2));

		return enemy;
	}

    /// <summary>
    /// Level 13 is the highest level defined, so every request at 13 or above draws from this wave
    /// and the next two. This is the only wave here with a random part: nineteen fixed entries,
    /// then possibly one extra boss.
    /// </summary>
    public static List<WavesData.EnemyData> Wave013001()
    {
        List<WavesData.EnemyData> enemy = new List<WavesData.EnemyData>();
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 0.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 0.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 1.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 2.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 2.0f, 0));

        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 1.0f, 0));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyOrange, 1.0f, 0));

        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 0.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 0.0f, 1));

        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 0.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 1.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 1.0f, 1));

            enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.YellowHornBoss, 0.0f, 2));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 0.0f, 2));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 1.0f, 2));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 2.0f, 2));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 3.0f, 2));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 4.0f, 2));

        // Random.Range(0, 3) with int arguments yields 0, 1 or 2, each about one third of the
        // time. 0 adds MechGreyBlueBoss, 1 adds GreyRobotBoss, and 2 adds nothing, so the wave has
        // 20 entries two times in three and 19 otherwise.
        int num = UnityEngine.Random.Range(0, 3);

        if (num == 0) {
            // Unlike the fixed 0 to 2 third arguments elsewhere, this one is drawn from 0 up to
            // but excluding PathsHandler.instance.Edges.Count. PathsHandler.instance is therefore
            // read when the wave is built and must be set by then. Both bosses use second argument
            // 3.
            enemy.Add (new WavesData.EnemyData (UnitValues.UnitType.MechGreyBlueBoss, 3.0f, UnityEngine.Random.Range (0, PathsHandler.instance.Edges.Count)));
        } else if (num == 1) {
            enemy.Add (new WavesData.EnemyData (UnitValues.UnitType.GreyRobotBoss, 3.0f, UnityEngine.Random.Range (0, PathsHandler.instance.Edges.Count)));
        } 

        return enemy;
    }

	/// <summary>
	/// Wave010002 with two more MedEnemyFly appended to group 2, repeating second arguments 3 and
	/// 4.
	/// </summary>
	public static List<WavesData.EnemyData> Wave013002()
	{// 21 
		List<WavesData.EnemyData> enemy = new List<WavesData.EnemyData>();
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 0.0f, 0));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 1.0f, 0));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 0.0f, 0));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 1.0f, 0));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 0));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 2.0f, 0));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 2.0f, 0));
		
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 0.0f, 1));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 1.0f, 1));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 0.0f, 1));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 1.0f, 1));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 1));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyOrange, 1.0f, 1));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.YellowHornBoss, 2.0f, 1));
		
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 0.0f, 2));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 1.0f, 2));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 2));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 3.0f, 2));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 4.0f, 2));
		// These two repeat the arguments of the two entries above, so group 2 has two MedEnemyFly
		// each at second arguments 3 and 4.
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 3.0f, 2));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 4.0f, 2));

		return enemy;
	}
	
	/// <summary>
	/// Wave011003 with two extra MechEnemyYellow, both with second argument 1, closing group 1;
	/// groups 0 and 2 match it entry for entry.
	/// </summary>
	public static List<WavesData.EnemyData> Wave013003()
	{// 20 
		List<WavesData.EnemyData> enemy = new List<WavesData.EnemyData>();
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 0.0f, 0));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 1.0f, 0));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 0));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 2.0f, 0));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.YellowHornBoss, 0.0f, 0));

        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 0.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 1.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 0.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 1.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 0.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 1.0f, 1));
        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyYellow, 1.0f, 1));

        enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 0.0f, 2));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 1.0f, 2));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MedEnemyFly, 2.0f, 2));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 0.0f, 2));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.BigEnemyOne, 0.0f, 2));
		enemy.Add(new WavesData.EnemyData(UnitValues.UnitType.MechEnemyOrange, 1.0f, 2));

		return enemy;
	}
}

// The start: the levels that GameHandler.CreateLevel loads from Resources ("_Levels/Level 0".."12" and
// "_Levels/MultiplayerLevels/Level 1..3 Multiplayer"), plain layouts built in code from a small table of path corners.
using System.Collections.Generic;
using UnityEngine;
using static SceneKit;

public static class Levels
{
	// WavesHandler.HitMask: the "red bar" collider on each path's "Path Start".
	public const int PathStartLayer = 11;
	// InputHandler: taps on layer 8 are ground, on layer 9 towers.
	const int GroundLayer = 8, TowerLayer = 9;
	// Road half-width, distance between waypoint pairs (EnemyMovement.Teleport jumps 20 units once at least 6 points
	// are left, so 6 steps must span more than 20), tower spots' distance from the road's middle, their
	// spacing along it and between each other, and the room around the paths inside UpperRight/BottomLeft.
	const float HalfWidth = 2.5f, PointStep = 4f, SpotOffset = 7f, SpotStep = 8f, SpotGap = 6f, Margin = 8f;

	// The middle lines of the paths, corner by corner as x, z. A level takes the first paths it needs.
	static readonly float[][] SinglePlayer =
	{
		new float[] { -44, 14, -16, 14, -16, -4, 44, -4 },
		new float[] { 16, 28, 16, -4, 44, -4 },
		new float[] { -6, -30, -6, -16, 28, -16, 28, -4, 44, -4 },
	};
	// A multiplayer map's own half (z < 0). The opponent's half is the same turned half a circle around the
	// origin (PathsHandler.GetCenterOfPath), its paths numbered after the own ones in the same order.
	static readonly float[][] OwnHalf =
	{
		new float[] { -40, -6, -22, -6, -22, -30, -10, -30, -10, -60 },
		new float[] { 0, -4, 0, -60 },
		new float[] { 40, -6, 22, -6, 22, -30, 10, -30, 10, -60 },
	};

	public static void Register(Transform root)
	{
		for (int level = 0; level <= 12; level++)
			Resources.Register("_Levels/Level " + level, Build("Level " + level, root, PathCount(level), false));
		// Multiplayer plays level 0's waves and EnemysPacks' (paths 0 to 2) on each half.
		for (int level = 1; level <= 3; level++)
			Resources.Register("_Levels/MultiplayerLevels/Level " + level + " Multiplayer",
				Build("Level " + level + " Multiplayer", root, PathCount(0), true));
	}

	// As many paths as the level's waves use (WavesData: the highest PathIndex + 1).
	static int PathCount(int level)
	{
		int count = 1;
		foreach (List<WavesData.EnemyData> wave in WavesData.WavesDic()[level])
			foreach (WavesData.EnemyData enemy in wave)
				count = Mathf.Max(count, enemy.PathIndex + 1);
		return count;
	}

	static GameObject Build(string name, Transform root, int pathCount, bool multiplayer)
	{
		float[][] table = multiplayer ? OwnHalf : SinglePlayer;
		Transform level = Inactive(name, root).transform;

		var lines = new List<Vector3[]>();
		for (int p = 0; p < pathCount; p++)
			lines.Add(Corners(table[p], 1));
		for (int p = 0; multiplayer && p < pathCount; p++)
			lines.Add(Corners(table[p], -1));
		for (int p = 0; p < lines.Count; p++)
			Path("Points" + p, lines[p], level);

		// The same bounds for every level of a kind: the whole table's paths (around the origin) and some room.
		float minX = 0, minZ = 0, maxX = 0, maxZ = 0;
		foreach (float[] row in table)
			for (int i = 0; i < row.Length; i += 2)
			{
				minX = Mathf.Min(minX, multiplayer ? -Mathf.Abs(row[i]) : row[i]);
				maxX = Mathf.Max(maxX, multiplayer ? Mathf.Abs(row[i]) : row[i]);
				minZ = Mathf.Min(minZ, multiplayer ? -Mathf.Abs(row[i + 1]) : row[i + 1]);
				maxZ = Mathf.Max(maxZ, multiplayer ? Mathf.Abs(row[i + 1]) : row[i + 1]);
			}
		Vector3 min = new Vector3(minX - Margin, 0, minZ - Margin), max = new Vector3(maxX + Margin, 0, maxZ + Margin);
		Obj("BottomLeft", level).transform.position = min;
		Obj("UpperRight", level).transform.position = max;

		// The ground taps land on, larger than any view of the map; its top is at y = 0.
		GameObject ground = Obj("Ground", level, typeof(BoxCollider));
		ground.layer = GroundLayer;
		ground.GetComponent<BoxCollider>().center = new Vector3(0, -0.5f, 0);
		ground.GetComponent<BoxCollider>().size = new Vector3(500, 1, 500);

		Spots(level, lines, pathCount, multiplayer, min, max);
		return level.gameObject;
	}

	static Vector3[] Corners(float[] row, float turn)
	{
		var corners = new Vector3[row.Length / 2];
		for (int i = 0; i < corners.Length; i++)
			corners[i] = new Vector3(row[2 * i], 0, row[2 * i + 1]) * turn;
		return corners;
	}

	// The road's left, seen walking along direction.
	static Vector3 Left(Vector3 direction)
	{
		return new Vector3(-direction.z, 0, direction.x);
	}

	// "Points{n}": "Path Start" at the entrance, then the pairs "{k}a" (left) and "{k}b" (right) every PointStep
	// along the line; at a corner the pair lies across the bend's mitre, so the road keeps its width.
	static void Path(string name, Vector3[] corners, Transform level)
	{
		Transform points = Obj(name, level).transform;
		Vector3 first = (corners[1] - corners[0]).normalized;
		GameObject start = Obj("Path Start", points, typeof(BoxCollider));
		start.transform.position = corners[0];
		start.transform.rotation = Quaternion.LookRotation(first);
		start.layer = PathStartLayer;
		BoxCollider bar = start.GetComponent<BoxCollider>();
		bar.isTrigger = true;
		bar.center = new Vector3(0, 1.5f, 0);
		bar.size = new Vector3(HalfWidth * 2 + 1, 3, 1);

		int k = 0;
		for (int i = 0; i < corners.Length - 1; i++)
		{
			Vector3 direction = (corners[i + 1] - corners[i]).normalized;
			int steps = Mathf.CeilToInt(Vector3.Distance(corners[i], corners[i + 1]) / PointStep);
			bool last = i == corners.Length - 2;
			for (int j = 0; j <= steps; j++)
			{
				if (j == steps && !last)
					break;
				Vector3 side = Left(direction) * HalfWidth;
				if (j == 0 && i > 0)
				{
					Vector3 mitre = (Left((corners[i] - corners[i - 1]).normalized) + Left(direction)).normalized;
					side = mitre * (HalfWidth / Vector3.Dot(mitre, Left(direction)));
				}
				Vector3 point = Vector3.Lerp(corners[i], corners[i + 1], (float)j / steps);
				Obj(k + "a", points).transform.position = point + side;
				Obj(k + "b", points).transform.position = point - side;
				k++;
			}
		}
	}

	// Tower spots beside the own paths every SpotStep, on alternating sides (the other side where the first
	// is taken), clear of every road and spot. A spot is a flag: an empty TowerBase the player builds on
	// (TowerUiMenu, GeneralHelper.CreateNewTower). In multiplayer each flag has a TowerCloneSpot with its id at the
	// turned position, where the opponent's tower of that id shows (SyncTowers); every third is kept for the
	// bot's soldier towers (MultiplayerBot).
	static void Spots(Transform level, List<Vector3[]> lines, int ownPaths, bool multiplayer, Vector3 min, Vector3 max)
	{
		var taken = new List<Vector3>();
		int id = 0;
		float side = 1;
		for (int p = 0; p < ownPaths; p++)
		{
			Vector3[] line = lines[p];
			for (int i = 0; i < line.Length - 1; i++)
			{
				Vector3 direction = (line[i + 1] - line[i]).normalized;
				float length = Vector3.Distance(line[i], line[i + 1]);
				for (float s = SpotStep / 2; s < length; s += SpotStep, side = -side)
				{
					Vector3 centre = line[i] + direction * s;
					Vector3 spot = centre + Left(direction) * SpotOffset * side;
					if (!Free(spot, lines, taken, min, max))
						spot = centre - Left(direction) * SpotOffset * side;
					if (!Free(spot, lines, taken, min, max))
						continue;

					id++;
					GameObject flag = Obj("Tower Place " + id, level, typeof(BoxCollider), typeof(TowerBase));
					flag.transform.position = spot;
					flag.layer = TowerLayer;
					flag.GetComponent<BoxCollider>().center = new Vector3(0, 2, 0);
					flag.GetComponent<BoxCollider>().size = new Vector3(4, 4, 4);
					flag.GetComponent<TowerBase>().TowerType = TowerValues.TowerType.Flag;
					flag.GetComponent<TowerBase>().MultiplayerTowerId = id;
					Obj("Graphic", flag.transform, typeof(Renderer));
					taken.Add(spot);
					if (!multiplayer)
						continue;

					TowerCloneSpot clone = Obj("Tower Clone Spot " + id, level, typeof(TowerCloneSpot)).GetComponent<TowerCloneSpot>();
					clone.transform.position = -spot;
					clone.MultiplayerTowerId = id;
					clone.BotSoliders = id % 3 == 0;
					taken.Add(-spot);
				}
			}
		}
	}

	static bool Free(Vector3 spot, List<Vector3[]> lines, List<Vector3> taken, Vector3 min, Vector3 max)
	{
		if (spot.x < min.x || spot.x > max.x || spot.z < min.z || spot.z > max.z)
			return false;
		foreach (Vector3 other in taken)
			if (Vector3.Distance(spot, other) < SpotGap)
				return false;
		foreach (Vector3[] line in lines)
			for (int i = 0; i < line.Length - 1; i++)
			{
				Vector3 segment = line[i + 1] - line[i];
				float along = Mathf.Clamp01(Vector3.Dot(spot - line[i], segment) / Vector3.Dot(segment, segment));
				if (Vector3.Distance(spot, line[i] + segment * along) < SpotOffset - 0.5f)
					return false;
			}
		return true;
	}
}

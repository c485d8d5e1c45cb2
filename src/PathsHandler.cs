using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Scene singleton holding the level's paths. Each path is read from a scene object "Points{n}"
/// whose waypoint pairs "{k}a"/"{k}b" span the path across at its k-th point
/// (LevelEditorPathCreation.CreatePointsForGame makes the same form). Enemies walk lanes between
/// the two points of each pair (UnitPath).
/// </summary>
public class PathsHandler : MonoBehaviour
{
    public static PathsHandler instance;

    /// <summary>
    /// One entry per path; each maps the point index k to the pair {ka, kb}.
    /// </summary>
    public List<Dictionary<int, List<Vector3>>> Edges = new List<Dictionary<int, List<Vector3>>>();

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Reads Points0, Points1, ... until the first missing one, then creates the player's heroes
    /// on the first path (the bot's heroes start on the first path of its half).
    /// </summary>
    public void Create()
    {
        Edges.Clear();
        for (int n = 0; ; n++)
        {
            GameObject points = GameObject.Find("Points" + n.ToString());
            if (points == null)
                break;

            Dictionary<int, List<Vector3>> edges = new Dictionary<int, List<Vector3>>();
            for (int k = 0; ; k++)
            {
                Transform pointA = points.transform.Find(k.ToString() + "a");
                Transform pointB = points.transform.Find(k.ToString() + "b");
                if (pointA == null || pointB == null)
                    break;

                edges.Add(k, new List<Vector3> { pointA.position, pointB.position });
            }
            Edges.Add(edges);
        }

        GameHandler.instance.CreateHeroes(HeroCreatePositions(0));
    }

    private Vector3 GetEdgeCenter(int pathIndex, int pointIndex)
    {
        List<Vector3> edge = Edges[pathIndex][pointIndex];
        return (edge[0] + edge[1]) / 2;
    }

    private float GetEdgeWidth(int pathIndex, int pointIndex)
    {
        List<Vector3> edge = Edges[pathIndex][pointIndex];
        return Vector3.Distance(new Vector3(edge[0].x, 0, edge[0].z), new Vector3(edge[1].x, 0, edge[1].z));
    }

    /// <summary>
    /// Share (0 to 1) of the way from a to b of the point closest to position, on the ground plane.
    /// </summary>
    private float GetSegmentFactor(Vector3 a, Vector3 b, Vector3 position)
    {
        Vector3 segment = new Vector3(b.x - a.x, 0, b.z - a.z);
        float lengthSquared = Vector3.Dot(segment, segment);
        if (lengthSquared == 0)
            return 0;

        return Mathf.Clamp01(Vector3.Dot(new Vector3(position.x - a.x, 0, position.z - a.z), segment) / lengthSquared);
    }

    private float GroundDistance(Vector3 a, Vector3 b)
    {
        return Vector3.Distance(new Vector3(a.x, 0, a.z), new Vector3(b.x, 0, b.z));
    }

    /// <summary>
    /// The closest point on the middle line of any path; height ignored when measuring.
    /// </summary>
    public Vector3 GetClosestPathPosition(Vector3 position)
    {
        Vector3 closest = position;
        float closestDistance = float.MaxValue;

        for (int p = 0; p < Edges.Count; p++)
        {
            for (int k = 0; k < Edges[p].Count; k++)
            {
                Vector3 a = GetEdgeCenter(p, k);
                Vector3 b = k + 1 < Edges[p].Count ? GetEdgeCenter(p, k + 1) : a;
                Vector3 point = Vector3.Lerp(a, b, GetSegmentFactor(a, b, position));
                float distance = GroundDistance(point, position);
                if (distance < closestDistance)
                {
                    closestDistance = distance;
                    closest = point;
                }
            }
        }

        return closest;
    }

    private bool IsInPath(int pathIndex, Vector3 position)
    {
        for (int k = 0; k < Edges[pathIndex].Count; k++)
        {
            Vector3 a = GetEdgeCenter(pathIndex, k);
            int next = k + 1 < Edges[pathIndex].Count ? k + 1 : k;
            Vector3 b = GetEdgeCenter(pathIndex, next);
            float factor = GetSegmentFactor(a, b, position);
            // The path is as wide as its pairs, changing evenly from one pair to the next.
            float width = GetEdgeWidth(pathIndex, k);
            float halfWidth = (width + (GetEdgeWidth(pathIndex, next) - width) * factor) / 2;
            if (GroundDistance(Vector3.Lerp(a, b, factor), position) <= halfWidth)
                return true;
        }

        return false;
    }

    public bool IsInPath(Vector3 position)
    {
        for (int p = 0; p < Edges.Count; p++)
        {
            if (IsInPath(p, position))
                return true;
        }

        return false;
    }

    /// <summary>
    /// For every path the position lies on, the index of the path point nearest to it (the form
    /// of UnitBase.PositionsInPaths and EnemyMovement's path points).
    /// </summary>
    public Dictionary<int, int> PositionInPaths(Vector3 position)
    {
        Dictionary<int, int> positions = new Dictionary<int, int>();
        for (int p = 0; p < Edges.Count; p++)
        {
            if (!IsInPath(p, position))
                continue;

            int closestPoint = 0;
            float closestDistance = float.MaxValue;
            for (int k = 0; k < Edges[p].Count; k++)
            {
                float distance = GroundDistance(GetEdgeCenter(p, k), position);
                if (distance < closestDistance)
                {
                    closestDistance = distance;
                    closestPoint = k;
                }
            }
            positions.Add(p, closestPoint);
        }

        return positions;
    }

    /// <summary>
    /// The centre of the first pathCount * 2 paths: the mean of their waypoints. Called with half
    /// the paths of a multiplayer map, whose second half is the first half turned half a circle
    /// around a point, it gives that point, around which SyncUnits mirrors the other player's units.
    /// </summary>
    public Vector3 GetCenterOfPath(int pathCount)
    {
        Vector3 sum = Vector3.zero;
        int count = 0;
        for (int p = 0; p < pathCount * 2 && p < Edges.Count; p++)
        {
            foreach (List<Vector3> edge in Edges[p].Values)
            {
                sum += edge[0] + edge[1];
                count += 2;
            }
        }

        return sum / count;
    }

    /// <summary>
    /// The position as an offset from the map's centre (GetCenterOfPath); the other player places
    /// the unit at its centre minus this offset.
    /// </summary>
    public Vector3 GetRelativeToCenter(Vector3 position)
    {
        return position - GetCenterOfPath(Edges.Count / 2);
    }

    /// <summary>
    /// Two start points for heroes, side by side across path pathIndex two thirds of the way
    /// along it.
    /// </summary>
    public Vector3[] HeroCreatePositions(int pathIndex)
    {
        List<Vector3> edge = Edges[pathIndex][Edges[pathIndex].Count * 2 / 3];
        return new Vector3[] { Vector3.Lerp(edge[0], edge[1], 0.25f), Vector3.Lerp(edge[0], edge[1], 0.75f) };
    }
}

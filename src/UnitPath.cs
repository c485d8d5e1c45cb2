/*
 * One lane through a path. The constructor turns each edge into a single point across it, at one
 * of three offsets, which gives an ordered list of waypoints. A counter in CurrentPathsPoints,
 * keyed by the path index, tracks the current waypoint. GetNextPoint advances it,
 * ChangeCurrentPoint sets it with an upper clamp, and Reset zeroes it.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class UnitPath
{
    private int _PathIndex;
    private List<Vector3> _PathPoints = new List<Vector3>();

    public Dictionary<int, int> CurrentPathsPoints { get; private set; }

    public enum PathOffSet
    {
        Up, Center, Down
    }

    public UnitPath(PathOffSet pathOffSet, Dictionary<int, List<Vector3>> edges, int pathIndex)
    {
        _PathIndex = pathIndex;

        CurrentPathsPoints = new Dictionary<int, int>();
        CurrentPathsPoints.Add(_PathIndex, 0);

        // Edges are read by key 0 to Count - 1, so their keys must run consecutively from 0, and
        // each edge needs at least two points.
        for (int i = 0; i < edges.Count; i++)
        {
            Vector3[] edge = edges[i].ToArray();
            int devide = 6;
            _PathPoints.Add(GetRelativePoint(edge, pathOffSet, devide));
        }

        for (int i = 0; i < _PathPoints.Count -1; i++)
        {
            // Draws the lane in red in the Scene view for 999 seconds.
            Debug.DrawLine(_PathPoints[i], _PathPoints[i+1], Color.red, 999);

        }
    }

    Vector3 GetRelativePoint(Vector3[] points, PathOffSet pathOffSet, int devide)
    {
        Vector3 length = points[0] - points[1];

        int division;

        switch (pathOffSet)
        {
            case PathOffSet.Down:
                division = 1;
                break;
            case PathOffSet.Center:
                division = 3;
                break;
            case PathOffSet.Up:
                division = 5;
                break;
            default:
                Debug.LogError("this should never happen, check path creation flow");
                division = 3;
                break;
        }
        // devide : 3 - center value, 6 - offset factor
        return points[0] - ((length / devide) * division);
    }

    public Vector3 GetCurrentPoint()
    {
        return _PathPoints[CurrentPathsPoints[_PathIndex]];
    }

    public int[] GetCurrentAndMaxPointIndex()
    {
        return new int[] { CurrentPathsPoints[_PathIndex], _PathPoints.Count };
    }

    public Vector3? GetPointAt(int index)
    {
        if (_PathPoints.Count > index)
            return _PathPoints[index];

        return null;
    }

    public Vector3? GetNextPoint()
    {
        CurrentPathsPoints[_PathIndex]++;
        // The counter is advanced before the check. After the last point it equals the point
        // count, so GetCurrentPoint must not be called until the counter is moved back.
        if (_PathPoints.Count > CurrentPathsPoints[_PathIndex])
            return _PathPoints[CurrentPathsPoints[_PathIndex]];

        return null;
    }

    public void ChangeCurrentPoint(int index)
    {
        index = (_PathPoints.Count <= index) ? _PathPoints.Count -1 : index;

        CurrentPathsPoints[_PathIndex] = index;
    }

    public int GetClosestNextPoint(Vector3 position)
    {
        float lastDist = float.MaxValue;
        int lastPoint = 0;

        for (int i = 0; i < _PathPoints.Count; i++)
        {
            if (Vector3.Distance(_PathPoints[i], position) < lastDist)
            {
                lastDist = Vector3.Distance(_PathPoints[i], position);
                lastPoint = i;
            }
        }

        // The nearest point has the minimum distance, so the next one is farther except on a tie.
        // With points at x = 0, 10 and 20 and a position at x = 12, the nearest is 1 and 2 is
        // returned.
        if(_PathPoints.Count-1 > lastPoint)
        {
            Vector3 nextPoint = _PathPoints[lastPoint + 1];
            if(Vector3.Distance(nextPoint, position) > lastDist)
            {
                return lastPoint + 1;
            }
        }

        return lastPoint;
    }

    public void Reset()
    {
        Dictionary<int, int> dic = new Dictionary<int, int>();
        foreach (int key in CurrentPathsPoints.Keys)
        {
            dic.Add(key, 0);
        }
        CurrentPathsPoints = dic;
    }

}

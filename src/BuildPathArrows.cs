using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The four arrows around a path's tip, one block away on each side. An arrow shows where the path
/// can go: onto a cube inside the edge ring, or back onto the previous entry, which undoes the last
/// step. A tap on a shown arrow extends the path through LevelEditorPathCreation.AddToPathByArrows.
/// </summary>
public class BuildPathArrows : MonoBehaviour
{
    /// <summary>
    /// Child arrows, in the order of _Directions.
    /// </summary>
    public GameObject[] Arrows;

    public int CurrentPathTypeIndex;
    public int CurrentPathIndex;
    public LevelEditorCube CenterCube;

    private static readonly Vector3[] _Directions = { Vector3.forward, Vector3.right, -Vector3.forward, -Vector3.right };
    private LevelEditorCube[] _ArrowCubes = new LevelEditorCube[4];
    private Vector3 _ClickDownPos;

    /// <summary>
    /// Moves the arrows to the path's latest entry and shows those that lead somewhere.
    /// </summary>
    public void SetData(PathData latest)
    {
        CurrentPathTypeIndex = latest.PathType;
        CurrentPathIndex = latest.Index;
        CenterCube = latest.PathCube;
        transform.position = CenterCube.transform.position;

        // The edge ring surrounds the build range, so the cubes strictly inside the ring's extent
        // are the build range.
        float minX = float.MaxValue, maxX = float.MinValue, minZ = float.MaxValue, maxZ = float.MinValue;
        foreach (LevelEditorCube edge in LevelEditorGrid.instance.Edges)
        {
            Vector3 position = edge.transform.position;
            minX = position.x < minX ? position.x : minX;
            maxX = position.x > maxX ? position.x : maxX;
            minZ = position.z < minZ ? position.z : minZ;
            maxZ = position.z > maxZ ? position.z : maxZ;
        }

        List<PathData> path = LevelEditorPathCreation.instance.PathsDatas[CurrentPathTypeIndex];
        LevelEditorCube previous = path.Count > 1 ? path[path.Count - 2].PathCube : null;

        for (int i = 0; i < Arrows.Length; i++)
        {
            Vector3 target = CenterCube.transform.position + _Directions[i] * LevelEditorGrid.BlockSize;
            Arrows[i].transform.position = target;
            Arrows[i].transform.LookAt(target + _Directions[i]);

            Transform closest = LevelEditorGrid.instance.GetClosestCube(target);
            _ArrowCubes[i] = Vector3.Distance(closest.position, target) < 1 ? closest.GetComponent<LevelEditorCube>() : null;

            bool show = false;
            if (_ArrowCubes[i] != null)
            {
                if (_ArrowCubes[i] == previous)
                {
                    show = true;
                }
                else
                {
                    bool inPath = false;
                    foreach (PathData pathData in path)
                    {
                        inPath |= pathData.PathCube == _ArrowCubes[i];
                    }
                    show = !inPath && target.x > minX && target.x < maxX && target.z > minZ && target.z < maxZ;
                }
            }
            Arrows[i].SetActive(show);
        }
    }

    /// <summary>
    /// The first shown arrow. With only the start entry, it is the one arrow into the build range.
    /// </summary>
    public GameObject GetEnabledArrow()
    {
        foreach (GameObject arrow in Arrows)
        {
            if (arrow.activeSelf)
                return arrow;
        }
        return null;
    }

    private void Update()
    {
        // Taps belong to a dialog or the wave menu while they are open, and to the armed tool
        // (path start, props) while one is.
        if (EditorMessageScript.instance != null && EditorMessageScript.instance.IsActive())
            return;
        if (EditorWaveMenuItem.instance != null && EditorWaveMenuItem.instance.IsShowing)
            return;
        if (LevelEditorInputHandler.instance.ClickBlockAction != null)
            return;

        if (Input.GetMouseButtonDown(0))
            _ClickDownPos = GetMousePosition();

        if (!Input.GetMouseButtonUp(0))
            return;

        Vector3 mousePosition = GetMousePosition();
        // A release more than 5 units from the press was a drag of the map.
        if (Vector3.Distance(_ClickDownPos, mousePosition) > 5)
            return;
        mousePosition.y = 0;
        for (int i = 0; i < Arrows.Length; i++)
        {
            Vector3 arrowPosition = Arrows[i].transform.position;
            arrowPosition.y = 0;
            if (Arrows[i].activeSelf && Vector3.Distance(mousePosition, arrowPosition) < LevelEditorGrid.BlockSize / 2)
            {
                LevelEditorPathCreation.instance.AddToPathByArrows(_ArrowCubes[i], this);
                return;
            }
        }
    }

    /// <summary>
    /// The ground point under the pointer, as LevelEditorInputHandler finds it.
    /// </summary>
    private Vector3 GetMousePosition()
    {
        Vector3 screenPoint = Input.mousePosition;
        screenPoint.z = Camera.main.transform.position.y;
        return Camera.main.ScreenToWorldPoint(screenPoint);
    }
}

/*
 * Builds and edits level editor paths, each an ordered list of PathData cells stored under a
 * numeric id. A path is opened by SetStartingPoints, grows one cell at a time through
 * AddToPathByArrows with a per-path BuildPathArrows helper, and is closed by OnTryEndPath, which
 * appends four cells past a grid edge. Loaded levels arrive through CreatePathByData followed by
 * OnFinishReciveNewData. After each change CreateHistoryVisual redraws every path from its cells,
 * and a coroutine slides PathMovingArrows along the selected path.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelEditorPathCreation : MonoBehaviour
{
    public static LevelEditorPathCreation instance;

    /// <summary>
    /// Helper transforms that CreateHistoryVisual repositions on every use to read the angle at a
    /// cell.
    /// </summary>
    public Transform Feeler;
    public Transform FeelerParent;

    public int currentPathId;

    /// <summary>
    /// Ids start at 1 and OnDeletePath renumbers them to close gaps; each list is in path order
    /// with the entrance at entry 0.
    /// </summary>
    public Dictionary<int, List<PathData>> PathsDatas = new Dictionary<int, List<PathData>>(); //Index by ID and List of Tyles
    /// <summary>
    /// Everything placed by the last redraw, deactivated all at once before the next one.
    /// </summary>
    private List<GameObject> PathsPieces = new List<GameObject>();

    /// <summary>
    /// Seconds the moving arrow takes between two neighbouring cells.
    /// </summary>
    private const float _Speed = 0.5f; //Speed of pathshowing
    private Dictionary<int, BuildPathArrows> BuildPathsArrows = new Dictionary<int, BuildPathArrows>(); //Index by ID and builder
    public GameObject PathMovingArrows;
    /// <summary>
    /// Generation counter: a running showPathArrow ends once this differs from the value it started
    /// with.
    /// </summary>
    private int _CurrentShowing;
    private int _LastPathType;

    // Use this for initialization
    void Awake ()
	{
	    instance = this;
	}

    /// <summary>
    /// Cells are appended in call order, so each path's cells must arrive in order; the cube
    /// nearest position is used, and only index 0 is marked as entrance.
    /// </summary>
    public void CreatePathByData(int pathType, int indexInPath, Vector3 position)
    {
        if (!PathsDatas.ContainsKey(pathType))
        {
            PathsDatas.Add(pathType, new List<PathData>());
        }
        LevelEditorCube pathCube = LevelEditorGrid.instance.GetClosestCube(position).GetComponent<LevelEditorCube>();
        pathCube.IsEntrence = indexInPath == 0;
        PathData pathData = new PathData(pathType,indexInPath,pathCube);
        PathsDatas[pathType].Add(pathData);

    }

    /// <summary>
    /// OnTryEndPath closes a path with four cells, the first flagged as end, so the entry at Count
    /// - 4 is flagged here; e.g. a 10-entry path gets index 6.
    /// </summary>
    public void OnFinishReciveNewData()
    {
        foreach (int key in PathsDatas.Keys)
        {
            for (int i = PathsDatas[key].Count - 1; i >= 0; i--)
            {
                PathsDatas[key][i].isEnd = i == PathsDatas[key].Count - 4;
            }
        }
        CreateHistoryVisual();
        LevelEditorGrid.instance.RefreshPathStartEnd();
        EditorPathMenu.instance.OnPathCountChanged();
        EditorPathMenu.instance.OnSelectedPath(0);
        if (GameHandler.instance != null)
        {
            CreatePointsForGame();
        }
    }

    /// <summary>
    /// Only runs when a GameHandler exists; it regroups each piece's child point pairs for play
    /// under one parent per path.
    /// </summary>
    private void CreatePointsForGame()
    {
        foreach (int key in PathsDatas.Keys)
        {
            int CurrentID = 0;

            GameObject pointsParent = new GameObject();
            // Key 1 gives Points0, key 2 Points1, and so on.
            pointsParent.name = "Points" + (key-1).ToString();

            for (int i = 0; i < PathsDatas[key].Count; i++)
            {
                for (int objIndex = 0; objIndex < PathsDatas[key][i].PathObjs.Count; objIndex++)
                {
                    Transform piece = PathsDatas[key][i].PathObjs[objIndex].transform;
                    for (int j = 1; j <= 2; j++)
                    {
                        Transform pointa = piece.FindChild(j.ToString() + "a");
                        // A pair whose a point is missing is skipped and uses no number, so the
                        // new names stay consecutive.
                        if (pointa == null)
                        {
                            continue;
                        }
                        Transform pointb = piece.FindChild(j.ToString() + "b");

                       
                        // Only the path's very first pair also yields a Path Start object at the
                        // pair's midpoint.
                        if (i == 0 && objIndex == 0 && j == 1)
                        {
                            GameObject start = new GameObject();
                            start.name = "Path Start";
                            start.transform.SetParent(pointsParent.transform);
                            start.transform.position = (pointa.position + pointb.position)/2;
                        }

                        pointa.SetParent(pointsParent.transform);
                        pointb.SetParent(pointsParent.transform);

                        pointa.name = CurrentID.ToString() + "a";
                        pointb.name = CurrentID.ToString() + "b";
                        // Each piece that has a first pair is lowered once by 0.6 units.
                        if (j == 1)
                        {
                            piece.position -= Vector3.up*0.6f;
                        }
                        CurrentID++;
                    }
                }
            }
         
        }
    }

    /// <summary>
    /// Takes the lowest free id from 1 up, e.g. 2 when paths 1 and 3 exist. The builder is set up
    /// before the redraw because CreateStartPointVisual reads its arrow while the path has a single
    /// cell.
    /// </summary>
    public void SetStartingPoints(GameObject pathStart, Vector3 mousePosition)
    {
        //Opening New path
        int index = 1;
        while (PathsDatas.ContainsKey(index))
        {
            ++index;
        }
        PathsDatas.Add(index, new List<PathData>());
        LevelEditorCube startCube = pathStart.GetComponent<LevelEditorCube>();
        startCube.IsEntrence = true;
        PathData pathData = new PathData(index, 0 ,startCube);
        PathsDatas[index].Add(pathData);
        UpdatePathArrowsBuilder(pathData, index);
        CreateHistoryVisual();
        LevelEditorGrid.instance.RefreshPathStartEnd();
    }

    /// <summary>
    /// A cell's piece depends on its neighbours, so the piece for entry i - 1 is placed while
    /// visiting entry i: FeelerParent stands at i - 2 facing i - 1, Feeler turns toward i, and
    /// Feeler's local yaw picks the piece type. Entry 1 has no visit of its own, since i - 2 would
    /// be negative, and the last entry gets no piece.
    /// </summary>
    private void CreateHistoryVisual()
    {
        foreach (GameObject pathsPiece in PathsPieces)
        {
            pathsPiece.SetActive(false);
        }
        PathsPieces.Clear();
        foreach(int pathType in PathsDatas.Keys)
        {
            for (int i = PathsDatas[pathType].Count - 1; i >= 0; i--)
            {
                if (i == 0)
                {
                    CreateStartPointVisual(pathType);
                }
                else if (i != 1)
                {
                    FeelerParent.position = PathsDatas[pathType][i - 2].PathCube.transform.position;
                    FeelerParent.LookAt(PathsDatas[pathType][i - 1].PathCube.transform.position);

                    Feeler.LookAt(PathsDatas[pathType][i].PathCube.transform.position);


                    LevelEditorCube pieceCube = LevelEditorGrid.instance.GetClosestCube(PathsDatas[pathType][i - 1].PathCube.transform.position).GetComponent<LevelEditorCube>();
                    pieceCube.UsedByPath = true;
                    GameObject pathPiece = LevelEditorIO.instance.GetPathPiece(LevelEditorIO.GetTypeByAngle(Feeler.localEulerAngles.y));
                    pathPiece.transform.position = pieceCube.transform.position;
                    pathPiece.transform.LookAt(PathsDatas[pathType][i].PathCube.transform.position);
                    PathsPieces.Add(pathPiece);
                    // The entry keeps only the piece from this redraw.
                    PathsDatas[pathType][i - 1].PathObjs.Clear();
                    PathsDatas[pathType][i - 1].PathObjs.Add(pathPiece);
                    // The end cell becomes an exit and gets the end symbol one unit above it,
                    // turned to the yaw of the piece leading in.
                    if (PathsDatas[pathType][i].isEnd)
                    {
                        PathsDatas[pathType][i].PathCube.IsExit = true;
                        GameObject endPath = LevelEditorIO.instance.GetEndPathSymble();

                        endPath.transform.position = PathsDatas[pathType][i].PathCube.transform.position + Vector3.up;
                        Vector3 rotation = endPath.transform.eulerAngles;
                        rotation.y = pathPiece.transform.eulerAngles.y;
                        endPath.transform.eulerAngles = rotation;
                        PathsPieces.Add(endPath);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Places three straight pieces on the start cell and the two cells behind it, all facing the
    /// direction of travel, which comes from entry 1 or, for a lone start, from the builder's
    /// enabled arrow. Example: start (10,0,0) and entry 1 (20,0,0) use the cubes nearest (-10,0,0),
    /// (0,0,0) and (10,0,0).
    /// </summary>
    private void CreateStartPointVisual(int pathType)
    {
        PathsDatas[pathType][0].PathObjs.Clear();
        Vector3 startPosition = PathsDatas[pathType][0].PathCube.transform.position;
        Vector3 diffStartPoint;
        if (PathsDatas[pathType].Count == 1)
        {
           diffStartPoint = BuildPathsArrows[pathType].GetEnabledArrow().transform.position - startPosition;
        }
        else
        {
            diffStartPoint = PathsDatas[pathType][1].PathCube.transform.position - startPosition;
        }
        for (int i = 2; i >= 0; i--)
        {
            LevelEditorCube pieceCube = LevelEditorGrid.instance.GetClosestCube(startPosition - diffStartPoint*i).GetComponent<LevelEditorCube>();
            pieceCube.UsedByPath = true;
            GameObject pathPiece = LevelEditorIO.instance.GetPathPiece(LevelEditorIO.Paths.Line);
            pathPiece.transform.position = pieceCube.transform.position;
            pathPiece.transform.LookAt(startPosition + diffStartPoint);
            PathsPieces.Add(pathPiece);
            EditorPropHandler.instance.DeletePropsByContains(pieceCube.transform.position);
            PathsDatas[pathType][0].PathObjs.Add(pathPiece);
        }
    }

    /// <summary>
    /// Picking a cube already on the path counts as a step back: IsPathExistInCube drops the last
    /// cell and nothing is added.
    /// </summary>
    public void AddToPathByArrows(LevelEditorCube cube, BuildPathArrows arrows)
    {
        int pathType = arrows.CurrentPathTypeIndex;
        int index = arrows.CurrentPathIndex;
        //Make Sure It's not self trace back
        bool removePath = false;
        IsPathExistInCube(cube,pathType,arrows.CenterCube,ref removePath);
        if (removePath)
        {
            return;
        }
        PathData pathData = new PathData(pathType, index+1, cube);
        PathsDatas[pathType].Add(pathData);
        EditorPropHandler.instance.DeletePropsByContains(cube.transform.position);
        UpdatePathArrowsBuilder(pathData, pathType);
        CreateHistoryVisual();
    }

    /// <summary>
    /// When the cube is found, frees centerCube, removes the path's last entry, moves the builder
    /// to the new last entry and redraws.
    /// </summary>
    private void IsPathExistInCube(LevelEditorCube cube, int pathType, LevelEditorCube centerCube, ref bool removePath)
    {
        foreach (PathData pathData in PathsDatas[pathType])
        {
            if (pathData.PathCube == cube)
            {
                removePath = true;
                break;
            }
        }
        if (removePath)
        {
            centerCube.UsedByPath = false;
            PathsDatas[pathType].Remove(PathsDatas[pathType][PathsDatas[pathType].Count - 1]);
            UpdatePathArrowsBuilder(PathsDatas[pathType][PathsDatas[pathType].Count - 1], pathType);
            CreateHistoryVisual();
        }
    }

    /// <summary>
    /// The builder is created from BuildPathArrowsPrefab on first use per path; selecting the path
    /// afterwards decides whether it stays visible.
    /// </summary>
    private void UpdatePathArrowsBuilder(PathData latestData, int pathType)
    {
        BuildPathArrows bpArrows;
        if (!BuildPathsArrows.ContainsKey(latestData.PathType))
        {
            GameObject arrows = Instantiate<GameObject>(LevelEditorIO.instance.BuildPathArrowsPrefab);
            arrows.SetActive(true);
            bpArrows = arrows.GetComponent<BuildPathArrows>();
            BuildPathsArrows.Add(latestData.PathType, bpArrows);
        }
        else
        {
            bpArrows = BuildPathsArrows[latestData.PathType];
        }
        bpArrows.SetData(latestData);
        OnSelectPath(pathType);
    }

    /// <summary>
    /// A finished path takes no more cells, so its builder is hidden too. Since ids start at 1,
    /// passing 0 hides every builder and stops the moving arrow.
    /// </summary>
    public void OnSelectPath(int pathType)
    {
        //Disable all arrows and show only the selected path
        foreach (int key in BuildPathsArrows.Keys)
        {
            if (pathType == key)
            {
                //Check is it selected path contain exit!
                bool disableArrows = false;
                for (int i = PathsDatas[key].Count - 1; i >= 0; i--)
                {
                    if (PathsDatas[key][i].isEnd)
                    {
                        disableArrows = true;
                    }
                }
                BuildPathsArrows[key].gameObject.SetActive(!disableArrows);
            }
            else
            {
                BuildPathsArrows[key].gameObject.SetActive(false);
            }
        }
        EditorPathMenu.instance.OnSelectedPath(pathType);
        SetShowPathArrows(pathType);
    }

    /// <summary>
    /// Higher paths move down into gaps, carrying their cells, builders and monster items; e.g.
    /// with paths 1, 2 and 3, deleting 1 moves 2 to 1 and then 3 to 2. Only ids 1 to 3 take part.
    /// </summary>
    public void OnDeletePath(int pathType)
    {
        if (BuildPathsArrows.ContainsKey(pathType))
        {
            Destroy(BuildPathsArrows[pathType].gameObject);
            BuildPathsArrows.Remove(pathType);
        }
      
        foreach (PathData pathData in PathsDatas[pathType])
        {
            pathData.PathCube.UsedByPath = false;
            pathData.PathCube.IsEntrence = false;
            pathData.PathCube.IsExit = false;
        }
        PathsDatas.Remove(pathType);
        // Items are grouped by path before renumbering so each can be pointed at its path's new
        // id.
        Dictionary<int, List<EditorMonsterItem>> itemsByPath = new Dictionary<int, List<EditorMonsterItem>>();
        List<int> remainingPaths = new List<int>();
        foreach (int key in PathsDatas.Keys)
        {
            remainingPaths.Add(key);
            itemsByPath.Add(key, new List<EditorMonsterItem>());
        }
        EditorMonsterItem monsItem = null;
        foreach (int key in EditorWaveHandler.instance.MonstersData.Keys)
        {
            foreach (int key1 in EditorWaveHandler.instance.MonstersData[key].Keys)
            {
                monsItem = EditorWaveHandler.instance.MonstersData[key][key1];
                if (remainingPaths.Contains(monsItem.CurrentPath))
                {
                    itemsByPath[monsItem.CurrentPath].Add(monsItem);
                }
            }
        }
        //Reaarange Paths
        for (int i = 1; i < 4; i++)
        {
            bool changed = false;
            if (!PathsDatas.ContainsKey(i))
            {
                for (int j = 2; j < 4; j++)
                {
                    if (changed)
                    {
                        continue;
                    }
                    if (remainingPaths.Contains(j) && j > i)
                    {
                        changed = true;
                        var value = PathsDatas[j];
                        PathsDatas.Remove(j);
                        PathsDatas.Add(i, value);
                        // The path's entries and its arrow builder move to the new id too.
                        foreach (PathData pathData in value)
                        {
                            pathData.PathType = i;
                        }
                        if (BuildPathsArrows.ContainsKey(j))
                        {
                            BuildPathsArrows.Add(i, BuildPathsArrows[j]);
                            BuildPathsArrows.Remove(j);
                            BuildPathsArrows[i].SetData(value[value.Count - 1]);
                        }
                        foreach (EditorMonsterItem monsItm in itemsByPath[j])
                        {
                            monsItm.CurrentPath = i;
                            if (monsItm.PathCount != null)
                            {
                                monsItm.PathCount.text = i.ToString();
                            }
                        }
                   }
                }
            }
        }
        EditorPathMenu.instance.OnPathCountChanged();
        CreateHistoryVisual();
        LevelEditorGrid.instance.RefreshPathStartEnd();
        OnSelectPath(0);
    }

    /// <summary>
    /// Uses the first IsEdge cube in PathStartEndEdges within 11 units of the last cell, else shows
    /// an error and changes nothing. The step to that edge is repeated four times; e.g. last cell
    /// (0,0,0) and edge (10,0,0) add the cubes nearest 10, 20, 30 and 40 on x, the first flagged as
    /// end.
    /// </summary>
    public void OnTryEndPath(int pathType)
    {
        Vector3 lastPos = PathsDatas[pathType][PathsDatas[pathType].Count - 1].PathCube.transform.position;
        //Find Near Possition
        // Check if near edges
        LevelEditorCube endCube = null;
        foreach (LevelEditorCube cube in LevelEditorGrid.instance.PathStartEndEdges)
        {
            if (Vector3.Distance(cube.transform.position, lastPos) < 11f && cube.IsEdge)
            {
                endCube = cube;
                break;
            }
        }
        if (endCube == null)
        {
            EditorSaveLoadHandler.instance.ShowErrorMessage("Path Ending must be near edge mark", null);
            return;
        }
        //EndPath
        Vector3 diffPos = endCube.transform.position - lastPos;
        int index = PathsDatas[pathType][PathsDatas[pathType].Count-1].Index;
        for (int i = 0; i < 4; i++)
        {
            index++;
            LevelEditorCube cube =
                LevelEditorGrid.instance.GetClosestCube(lastPos + diffPos * (i+1)).GetComponent<LevelEditorCube>();
            PathData pathData = new PathData(pathType, index, cube);
            PathsDatas[pathType].Add(pathData);
            pathData.isEnd = i == 0;
        }
        CreateHistoryVisual();
        LevelEditorGrid.instance.RefreshPathStartEnd();
        OnSelectPath(pathType);
    }

    /// <summary>
    /// Reselecting the same path keeps its animation; another path or 0 hides the arrow and ends
    /// the old coroutine, and only a nonzero path starts a new one.
    /// </summary>
    private void SetShowPathArrows(int pathType)
    {
        if(pathType == 0 || _LastPathType != pathType)
        {
            PathMovingArrows.SetActive(false);
            ++_CurrentShowing;
        }
        if (pathType != 0 && _LastPathType != pathType)
        {
            StartCoroutine(showPathArrow(pathType,_CurrentShowing));
        }
        _LastPathType = pathType;
    }

    /// <summary>
    /// Moves PathMovingArrows from each cell to the next, with the segment into the final cell left
    /// out, and shows it only when the path has more than three cells; the list is reread each lap,
    /// so edits appear on the next lap.
    /// </summary>
    IEnumerator showPathArrow(int pathType, int currentShowing)
    {
        while (currentShowing == _CurrentShowing)
        {
            for (int i = 0; i < PathsDatas[pathType].Count - 2; i++)
            {
                Vector3 startPosition = PathsDatas[pathType][i].Position;
                Vector3 targetPosition = PathsDatas[pathType][i + 1].Position;
                if (currentShowing == _CurrentShowing)
                {
                    if (PathsDatas[pathType].Count > 3)
                    {
                        if (!PathMovingArrows.activeSelf)
                        {
                            PathMovingArrows.SetActive(true);
                        }
                    }
                    else
                    {
                        if (PathMovingArrows.activeSelf)
                        {
                            PathMovingArrows.SetActive(false);
                        }
                    }
                }
                else
                {
                    yield break;
                }
                float startTime = Time.time;
                float normalizeValue = 0;
                while (currentShowing == _CurrentShowing && normalizeValue < 1)
                {
                    PathMovingArrows.transform.LookAt(targetPosition);
                    // Elapsed time over _Speed, capped at 1: 0.25 s into a 0.5 s segment puts the
                    // arrow halfway.
                    normalizeValue = (Time.time - startTime) / _Speed;
                    normalizeValue = normalizeValue > 1 ? 1 : normalizeValue;
                    PathMovingArrows.transform.position = Vector3.Lerp(startPosition, targetPosition, normalizeValue);
                    if (normalizeValue < 0.9f)
                    {
                        PathMovingArrows.transform.LookAt(targetPosition);
                    }
                    yield return null;
                }
                // Checked after each segment so a superseded run or a deleted path hides the arrow
                // and ends.
                if (currentShowing != _CurrentShowing || !PathsDatas.ContainsKey(pathType))
                {
                    PathMovingArrows.SetActive(false);
                    yield break;
                }
            }
            yield return null;
        }
    }
}

public class PathData
{
    public int PathType;
    public int Index;
    public Vector3 Position;
    public bool isEnd;
    public LevelEditorCube PathCube;
    public List<GameObject> PathObjs = new List<GameObject>();

    public PathData(int pathType, int index, LevelEditorCube cube)
    {
        PathType = pathType;
        Index = index;
        // The position is copied once, and creating an entry marks its cube as used by a path.
        Position = cube.transform.position;
        PathCube = cube;
        PathCube.UsedByPath = true;
    }
}

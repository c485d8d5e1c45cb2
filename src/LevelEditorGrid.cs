using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds the editor grid of BlockSize cubes. It sorts them into edges, corners and path start/end
/// candidates, and places walls and gates along the four sides.
/// </summary>
public class LevelEditorGrid : MonoBehaviour
{

    /// <summary>
    /// Spacing between block centres. The 11 unit checks below are just above one step (10) and
    /// below a diagonal step (about 14.1), so only straight neighbours match.
    /// </summary>
    public const int BlockSize = 10;
    public static LevelEditorGrid instance;
    public GameObject BlockPrefab;
    public Vector2 GridSize;
    public Transform CubesParent;
    public Material BlockSelected;
    public Material BlockUnselected;
    public List<LevelEditorCube> Blocks = new List<LevelEditorCube>();
    public List<LevelEditorCube> BuildAbleBlocks = new List<LevelEditorCube>();
    public List<LevelEditorCube> Edges = new List<LevelEditorCube>();
    public List<LevelEditorCube> PathStartEndEdges = new List<LevelEditorCube>();
    public List<GameObject> Walls = new List<GameObject>();
    public GameObject[] GameCameraEdges;

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Sets the world.
    /// </summary>
    public void SetWorld(GameObject buildRange, int size)
    {
        // The range must be active while the grid is built, because Unity reports empty bounds for
        // a collider on an inactive object.
        buildRange.SetActive(true);
        DeleteOldData(); // Deletes the old data if it is exit 
        CreateGrid(buildRange); // Creats the game grid based on given transform and times/value
        // Order matters. Edges must exist before corners and candidates are found, and corners
        // must exist before CreateWalls, which builds from them.
        SetPathBuildableEdges();
        CreateWalls(); // Creats the walls based on edge changing
        // Hides every block, edges included; RefreshPathStartEnd and ShowBuildAble turn the needed
        // ones back on.
        HideCubes();

        // size indexes GameCameraEdges directly, so it must be within the array.
        if (GameHandler.instance != null && !GameHandler.instance.MainMenu)
            GameCameraEdges[size].SetActive(true);
    }

    /// <summary>
    /// Deletes the old data.
    /// </summary>
    private void DeleteOldData()
    {
        // Path ids 0 to 4 are checked, highest first.
        for (int a = 4; a >= 0; a--) // Deleting any path is exit
        {
            if (LevelEditorPathCreation.instance.PathsDatas.ContainsKey(a))
            {
                LevelEditorPathCreation.instance.OnDeletePath(a); 
            }
        }

        EditorPropHandler.instance.DeleteProps(Vector3.zero, true); // Deleting all prop data

        EditorWaveHandler.instance.DeleteAllData(); // Deleting all old wave data

        // The null checks skip blocks that are already destroyed.
        foreach (LevelEditorCube c in Blocks) // Deleting all war blocks
        {
            if (c != null)
                Destroy(c.gameObject);
        }

        foreach (LevelEditorCube c in BuildAbleBlocks) // Deleting all buildable blocks
        {
            if (c != null)
                Destroy(c.gameObject);
        }

        foreach (LevelEditorCube c in Edges) // Deleteting old edges 
        {
            if (c != null)
                Destroy(c.gameObject);
        }

        foreach (LevelEditorCube c in PathStartEndEdges) // Deleting old path starts and endedges 
        {
            if (c != null)
                Destroy(c.gameObject);
        }

        // The lists are cleared only after every destroy loop has run, so each stale entry is
        // reached first.
        PathStartEndEdges.Clear(); // Clear data
        Edges.Clear(); // clear data
        Blocks.Clear(); // clear data
        BuildAbleBlocks.Clear(); // clear data
    }

    /// <summary>
    /// Grids the create.
    /// </summary>
    private void CreateGrid(GameObject buildRange)
    {
        BoxCollider buildCollider = buildRange.GetComponent<BoxCollider>(); // Get war collider turn off renderers for movements 

        for (int row = 0; row < GridSize.x; row++)
        {
            for (int colum = 0; colum < GridSize.y; colum++)
            {
                GameObject newBlock = Instantiate(BlockPrefab); // creating world block
                newBlock.transform.SetParent(CubesParent);
                // Centres the grid on the origin using integer division. GridSize.x = 5 gives x =
                // -20 to 20; a size of 4 gives -20 to 10, one block more on the negative side.
                newBlock.transform.position = new Vector3((row - (int)GridSize.x / 2) * BlockSize, 0, (colum - (int)GridSize.y / 2) * BlockSize); // setting the position based on loop
                Blocks.Add(newBlock.GetComponent<LevelEditorCube>());

                // BuildAble is read right after Instantiate, so it is the prefab's value.
                if (newBlock.GetComponent<LevelEditorCube>().BuildAble)
                {
                    BuildAbleBlocks.Add(newBlock.GetComponent<LevelEditorCube>()); // Is Buildable is set add to build able blocks
                }
                newBlock.SetActive(true); // Enable block 
                Vector3 closest = buildCollider.bounds.ClosestPoint(newBlock.transform.position); // Get closed point on war collider

                // A cube is an edge when it lies outside the bounds but within 13 units of them,
                // which gives a ring around the range.
                if (Vector3.Distance(closest, newBlock.transform.position) < 13) // Gets close if collider is within 13 units on the cube
                {
                    if (!buildCollider.bounds.Contains(newBlock.transform.position)) // Checks if cube is inside war edges if not add to edges 
                    {
                        newBlock.GetComponent<LevelEditorCube>().IsEdge = true; // Seting edges
                        Edges.Add(newBlock.GetComponent<LevelEditorCube>()); // add to edges list 
                    }
                }
            }
        }

        // Turned off only after every cube is tested, since its bounds are needed until then.
        buildRange.SetActive(false); // disable range 
    }

    /// <summary>
    /// Sets the path buildable edges.
    /// </summary>
    private void SetPathBuildableEdges()
    {
        // An edge is a corner when two of its straight neighbours are not in line. The corner and
        // those neighbours stop being start/end candidates; every other edge stays one.
        foreach (LevelEditorCube cube in Edges) // all cubes
        {
            LevelEditorCube otherCube = null;
            foreach (LevelEditorCube newCube in Edges) // other cubes 
            {
                if (cube == newCube) // checks for equal if so continue
                    continue;

                if (Vector3.Distance(cube.transform.position, newCube.transform.position) > 11) // Distance is *not* within 11 continue the loop
                    continue;

                // The first neighbour found is kept, and each later neighbour is compared against
                // it only.
                if (otherCube == null)
                {
                    otherCube = newCube; // sets other position 
                }
                else
                {
                    Vector3 dir1 = otherCube.transform.position - cube.transform.position; // gets first direction
                    Vector3 dir2 = newCube.transform.position - cube.transform.position; // gets second Direction
                    float newDirection = Vector3.Angle(dir1, dir2); // gets the angel between the two points 

                    // Vector3.Angle returns 0 to 180, so this is true unless the two neighbours
                    // are in line (0 or 180 degrees, within 1 degree).
                    if (Mathf.Abs(newDirection % 180) > 1) // if is corner sets in path start and entrance
                    {
                        if (!PathStartEndEdges.Contains(cube))  // checks if not contained in list
                            PathStartEndEdges.Add(cube);  // adds to  PathStartEndEdges list 
                        if (!PathStartEndEdges.Contains(otherCube)) // checks contains not so  adds in PathStartEndEdges list
                            PathStartEndEdges.Add(otherCube);
                        if (!PathStartEndEdges.Contains(newCube))  // checks contains not so  adds in PathStartEndEdges list
                            PathStartEndEdges.Add(newCube);

                        // Only the middle cube gets IsCorner; its neighbours just lose IsEdge
                        // below.
                        cube.IsCorner = true;
                    }
                }
            }
        }

        foreach (LevelEditorCube newCube in PathStartEndEdges) // path start is not edge any more clear it up and reset the color 
        {
            // These cubes drop IsEdge, so clicking them cannot start a path, but they stay in
            // Edges for wall building.
            newCube.IsEdge = false; // !!
            newCube.GetComponent<Renderer>().material = BlockUnselected;
        }

        // The list is reused and now holds exactly the edges that kept IsEdge.
        PathStartEndEdges.Clear(); // clear list

        foreach (LevelEditorCube Block in Edges) // from all edges add is Buildable
        {
            if (Block.IsEdge)
            {
                PathStartEndEdges.Add(Block); // add block 
            }
        }
    }

    /// <summary>
    /// Hides the cubes.
    /// </summary>
    public void HideCubes()
    {
        foreach (LevelEditorCube Block in Blocks) // Hide all war cubes
        {
            Block.SetMaterial(BlockUnselected);
            Block.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Refreshes the path start end.
    /// </summary>
    public void RefreshPathStartEnd()
    {
        List<LevelEditorCube> nonEdges = new List<LevelEditorCube>();
        foreach (LevelEditorCube cube in PathStartEndEdges) // refreshing all path start and ends 
        {
            cube.gameObject.SetActive(true); // enable game object
            cube.IsEdge = true; // set edge
            cube.IsGate = false; // set is gate to false
            cube.SetMaterial(BlockSelected); // set material is there is no other path there 

            // A used candidate and every candidate directly next to it go into the list.
            if (cube.UsedByPath) // chekc if the path start is used by path
            {
                foreach (LevelEditorCube otherCube in PathStartEndEdges) // loops other pathstart and ends 
                {
                    if (cube == otherCube) // if is same continue to next checkings
                        continue;
                    if (Vector3.Distance(cube.transform.position, otherCube.transform.position) < 11) // if path start and end are within 11 cunits add to the list 
                    {
                        if (!nonEdges.Contains(cube)) // adds path1
                            nonEdges.Add(cube);
                        if (!nonEdges.Contains(otherCube)) // adds path2
                            nonEdges.Add(otherCube);
                    }
                }
            }
        }

        foreach (LevelEditorCube cube in Edges) // in all edges 
        {
            // Candidates were handled above; this pass covers the corners and their neighbours.
            if (PathStartEndEdges.Contains(cube)) // if path start and ends stop 
                continue;
            cube.IsGate = false;
            foreach (LevelEditorCube otherCube in Edges) // loop edges 
            {
                // Only edges used by a path count. A used edge also matches itself at distance 0.
                if (!otherCube.UsedByPath) // if cube iss used by path continue 
                    continue;

                if (Vector3.Distance(cube.transform.position, otherCube.transform.position) < 11) // if the distance is less 11 add to list 
                {
                    if (!nonEdges.Contains(cube))
                        nonEdges.Add(cube);
                }
            }
        }

        // Cubes here can no longer be clicked as edges. Those not used by a path become gates,
        // which LoopListToBuild uses to leave the wall open beside the path.
        foreach (LevelEditorCube cube in nonEdges) // in list remove unnecesarry walls 
        {
            cube.IsEdge = false; //!
            cube.SetMaterial(BlockUnselected); // set materails 
            if (!cube.UsedByPath) // if path is no yet created create wall
            {
                cube.IsGate = true;
            }
        }

        // Walls are rebuilt from scratch so they follow the new gates.
        CreateWalls(); // create walls 
    }

    /// <summary>
    /// Gets the closest cube.
    /// </summary>
    /// <returns>The closest cube.</returns>
    public Transform GetClosestCube(Vector3 position)
    {
        float minDistance = float.MaxValue;
        GameObject closest = null;

        foreach (LevelEditorCube cube in Blocks) // check all war cubes
        {
            if (Vector3.Distance(position, cube.transform.position) < minDistance) // gets the closedt war cube ogf give position
            {
                closest = cube.gameObject;
                minDistance = Vector3.Distance(position, cube.transform.position);
            }
        }

        // Blocks must hold at least one cube, otherwise closest is still null here.
        return closest.transform;
    }

    /// <summary>
    /// Creates the walls.
    /// </summary>
    public void CreateWalls()
    {
        // Old walls are only deactivated and dropped from the list; new ones come from
        // LevelEditorIO.
        foreach (GameObject Obj in Walls) // all war objects
        {
            Obj.SetActive(false); // disable it 
        }
        Walls.Clear(); // Clear in data 

        List<LevelEditorCube> corners = new List<LevelEditorCube>();
        List<LevelEditorCube> maxXSide = new List<LevelEditorCube>();
        List<LevelEditorCube> maxZSide = new List<LevelEditorCube>();
        List<LevelEditorCube> minXSide = new List<LevelEditorCube>();
        List<LevelEditorCube> minZSide = new List<LevelEditorCube>();

        // At least one edge must be a corner, otherwise these stay null when read below.
        LevelEditorCube maxCorner = null;
        LevelEditorCube minCorner = null;

        foreach (LevelEditorCube cube in Edges) // In all edges 
        {
            if (cube.IsCorner) // if is corner -> add to different lists 
            {
                if (maxCorner == null)
                {
                    maxCorner = cube;
                    minCorner = cube;
                }
                corners.Add(cube);
                // A corner replaces minCorner only if both its x and z are smaller, and replaces
                // maxCorner only if both are larger. On a rectangular ring this ends on the (min x,
                // min z) and (max x, max z) corners.
                if (cube.transform.position.x < minCorner.transform.position.x)
                {
                    if (cube.transform.position.z < minCorner.transform.position.z)
                    {
                        minCorner = cube;
                    }
                }
                if (cube.transform.position.x > maxCorner.transform.position.x)
                {
                    if (cube.transform.position.z > maxCorner.transform.position.z)
                    {
                        maxCorner = cube;
                    }
                }
            }
        }

        foreach (LevelEditorCube cube in Edges) // in all edges
        {
            // Matching against the two corners with a 0.2 tolerance gives the four sides; each
            // corner lands on two sides.
            if (Mathf.Abs(cube.transform.position.x - maxCorner.transform.position.x) < 0.2f) // if the x value are smae add to maxXSide 
            {
                maxXSide.Add(cube);
            }
            if (Mathf.Abs(cube.transform.position.z - maxCorner.transform.position.z) < 0.2f) // if the z value are smae add to maxZSide 
            {
                maxZSide.Add(cube);
            }
            if (Mathf.Abs(cube.transform.position.x - minCorner.transform.position.x) < 0.2f) // if the x value are seme add to minXSide
            {
                minXSide.Add(cube);
            }
            if (Mathf.Abs(cube.transform.position.z - minCorner.transform.position.z) < 0.2f) // if the z value are seme add to minZSide 
            {
                minZSide.Add(cube);
            }
        }

        // VertCompare orders by z and HorzCompare by x, so each side is sorted along its length.
        // LoopListToBuild needs that to pair real neighbours.
        maxXSide.Sort(new VertCompare()); // Sorting by biggest x -> Vertical compere 
        maxZSide.Sort(new HorzCompare()); // Sorting by biggest x -> Horizontal compere 
        minXSide.Sort(new VertCompare()); // Sorting by smallest z -> Vertical compere 
        minZSide.Sort(new HorzCompare()); // Sorting by smallest z -> Horizontal compere 

        // Each direction points outward from its side.
        LoopListToBuild(maxXSide, Vector3.right); // building walls for list one -> direction right
        LoopListToBuild(minXSide, -Vector3.right); // building walls for list one -> direction -right
        LoopListToBuild(maxZSide, Vector3.forward); // building walls for list one -> direction forward 
        LoopListToBuild(minZSide, -Vector3.forward); // building walls for list one -> direction -forward
    }

    /// <summary>
    /// Loops the list to build.
    /// </summary>
    private void LoopListToBuild(List<LevelEditorCube> cubes, Vector3 lookPosition)
    {
        // Pairs each cube with the next one; the last cube is only seen as cubes[i + 1].
        for (int i = 0; i < cubes.Count - 1; i++) // in all given cubes
        {
            if (cubes[i].UsedByPath) // if the block is used by path 
            {
                if (cubes[i].IsEntrence) // if is entrance build gate to enter 
                {
                    // The gate sits on the cube and looks one block inward.
                    BuildWallGate(cubes[i].transform.position, cubes[i].transform.position - lookPosition);
                }
                else if (cubes[i].IsExit) // if is exit wall to have exit 
                {
                    // dir is one block step along the side. Walls start one block to either side
                    // of the exit and run outward at 4, 14 and 24 units, each facing away from the
                    // exit.
                    Vector3 dir = cubes[i].transform.position - cubes[i + 1].transform.position;
                    Vector3 pos1 = cubes[i].transform.position + dir;
                    Vector3 pos2 = cubes[i].transform.position - dir;
                    BuildWallExit(pos1, lookPosition, -dir);
                    BuildWallExit(pos2, lookPosition, dir);
                }
            }
            else
            {
                // No wall is built between a gate and a cube used by a path, which leaves that
                // side open.
                if ((cubes[i].IsGate && cubes[i + 1].UsedByPath) || (cubes[i].UsedByPath && cubes[i + 1].IsGate))
                    continue;

                // The wall goes halfway between neighbours and faces outward. Cubes at z = 10 and
                // 20 give z = 15.
                Vector3 position = (cubes[i].transform.position + cubes[i + 1].transform.position) / 2; // get half of the distance between the block 

                BuildWall(position, position + lookPosition); // build the wall 
            }
        }
    }

    /// <summary>
    /// Builds the wall exit.
    /// </summary>
    private void BuildWallExit(Vector3 position, Vector3 BuildDirection, Vector3 lookPosition)
    {
        // BuildDirection is the outward side direction; the third argument only sets facing.
        for (int j = 0; j < 3; j++)
        {
            GameObject Wall = LevelEditorIO.instance.GetWall(); // Get wall
            Wall.transform.position = position + BuildDirection * BlockSize * j + BuildDirection * BlockSize * 0.4f;
            Wall.transform.LookAt(Wall.transform.position - lookPosition);
            Walls.Add(Wall);
        }
    }

    /// <summary>
    /// Builds the wall gate.
    /// </summary>
    private void BuildWallGate(Vector3 position, Vector3 lookPosition)
    {
        GameObject wall = LevelEditorIO.instance.GetWallGate();
        wall.transform.position = position;
        wall.transform.LookAt(lookPosition);
        Walls.Add(wall);
    }

    /// <summary>
    /// Builds the wall.
    /// </summary>
    private void BuildWall(Vector3 position, Vector3 lookPosition)
    {
        GameObject Wall = LevelEditorIO.instance.GetWall();
        Wall.transform.position = position;
        Wall.transform.LookAt(lookPosition);
        Walls.Add(Wall);
    }

    /// <summary>
    /// Shows the build able.
    /// </summary>
    public void ShowBuildAble()
    {
        // Only buildable cubes not on a path are switched on; the rest just get the unselected
        // material and keep their active state.
        foreach (LevelEditorCube cube in Blocks) // in all war cubes
        {
            if (cube.BuildAble && !cube.UsedByPath) // if it is buildable and not used by path 
            {
                cube.gameObject.SetActive(true); // enable game object
                cube.SetMaterial(BlockSelected); // set as selected -> green
            }
            else
            {
                cube.SetMaterial(BlockUnselected); // set material 
            }
        }
    }

    /// <summary>
    /// Comparer for sorting. Compers the horizontal value 
    /// </summary>
    public class HorzCompare : IComparer<LevelEditorCube>
    {
        /// <summary>
        /// Positions are whole multiples of BlockSize, so truncating y to int does not change the
        /// order.
        /// </summary>
        public int Compare(LevelEditorCube x, LevelEditorCube y)
        {
            return x.transform.position.x.CompareTo((int)y.transform.position.x);
        }
    }

    /// <summary>
    /// Comparer for sorting. Compers the vertical value 
    /// </summary>
    public class VertCompare : IComparer<LevelEditorCube>
    {
        public int Compare(LevelEditorCube x, LevelEditorCube y)
        {
            return x.transform.position.z.CompareTo((int)y.transform.position.z);
        }
    }
}

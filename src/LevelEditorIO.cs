using UnityEngine;

public class LevelEditorIO : MonoBehaviour
{
    public static LevelEditorIO instance;

    /// <summary>
    /// Path piece types taken by GetPathPiece: Line is the straight piece.
    /// </summary>
    public static class Paths
    {
        public const int Line = 0;
    }

    public GameObject PathPrefab0;
    public GameObject PathPrefab901;
    public GameObject PathPrefab902;

    public GameObject ShieldMetal;
    public GameObject BuildPathArrowsPrefab;

    public GameObject Wall;
    public GameObject WallGate;

    public GameObject[] PropsPrefabs;

    public Transform Parent;

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Gets the wall.
    /// </summary>
    /// <returns>The wall.</returns>
    public GameObject GetWall()
    {
        GameObject wall = ReferanceHandler.instance.Get(Wall);
        wall.SetActive(true);
        wall.transform.SetParent(Parent);
        return wall;
    }

    /// <summary>
    /// Gets the wall gate.
    /// </summary>
    /// <returns>The wall gate.</returns>
    public GameObject GetWallGate()
    {
        GameObject wall = ReferanceHandler.instance.Get(WallGate);
        wall.SetActive(true);
        wall.transform.SetParent(Parent);
        return wall;
    }

    /// <summary>
    /// Gets the end path symble.
    /// </summary>
    /// <returns>The end path symble.</returns>
    public GameObject GetEndPathSymble()
    {
        GameObject shield = ReferanceHandler.instance.Get(ShieldMetal);
        shield.SetActive(true);
        shield.transform.SetParent(Parent);
        return shield;
    }

    /// <summary>
    /// Gets the path piece.
    /// </summary>
    /// <returns>The path piece.</returns>
    public GameObject GetPathPiece(int type)
    {
        // 0 and 1 pick their own prefab; any other value, negatives included, gives PathPrefab902.
        GameObject prefab;
        switch (type)
        {
            case 0:
                prefab = PathPrefab0;
                break;
            case 1:
                prefab = PathPrefab901;
                break;
            default:
                prefab = PathPrefab902;
                break;
        }

        // From here prefab holds the object returned by Get, not the asset.
        prefab = ReferanceHandler.instance.Get(prefab);
        prefab.SetActive(true);
        prefab.transform.SetParent(Parent);
        return prefab;
    }

    /// <summary>
    /// Below 40 gives 0, 40 up to 300 gives 2, and 300 or more gives 1. For example 0 gives 0, 90
    /// and 270 give 2, 320 gives 1.
    /// </summary>
    public static int GetTypeByAngle(float angle){
        if(angle < 40) {
            return 0;
        } else if (angle < 300) {
            return 2;   
        } else {
            return 1;
        }
    }
}

using UnityEngine;

/// <summary>
/// The editor camera's limits: after a drag pan, the camera is kept over the grid.
/// </summary>
public class EditorCameraController : MonoBehaviour
{
    /// <summary>
    /// Clamps x and z to the extent of the grid's cubes; y is left unchanged.
    /// </summary>
    public void ResetPositionOnEdge()
    {
        if (LevelEditorGrid.instance.Blocks.Count == 0)
            return;

        float minX = float.MaxValue, maxX = float.MinValue, minZ = float.MaxValue, maxZ = float.MinValue;
        foreach (LevelEditorCube cube in LevelEditorGrid.instance.Blocks)
        {
            Vector3 position = cube.transform.position;
            minX = position.x < minX ? position.x : minX;
            maxX = position.x > maxX ? position.x : maxX;
            minZ = position.z < minZ ? position.z : minZ;
            maxZ = position.z > maxZ ? position.z : maxZ;
        }

        Vector3 cameraPosition = transform.position;
        cameraPosition.x = Mathf.Clamp(cameraPosition.x, minX, maxX);
        cameraPosition.z = Mathf.Clamp(cameraPosition.z, minZ, maxZ);
        transform.position = cameraPosition;
    }
}

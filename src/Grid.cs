using UnityEngine;
using System.Collections.Generic;

namespace A_pathfinding
{
    /// <summary>
    /// Scene singleton, set in Awake. Create lays square nodes of _NodeSize over the area the
    /// level's paths span (PathsHandler.Edges), one node more on every side; a node is walkable when
    /// its centre lies on a path (PathsHandler.IsInPath). Heroes find their way over it.
    /// </summary>
    public class Grid : MonoBehaviour
    {
        public static Grid instance;

        [SerializeField]
        private float _NodeSize = 1f;

        private Node[,] _Nodes;
        private int _SizeX;
        private int _SizeZ;
        /// <summary>
        /// The centre of node [0, 0].
        /// </summary>
        private Vector3 _Origin;

        private void Awake()
        {
            instance = this;
        }

        /// <summary>
        /// Needs PathsHandler.Create to have run.
        /// </summary>
        public void Create()
        {
            float minX = float.MaxValue, minZ = float.MaxValue;
            float maxX = float.MinValue, maxZ = float.MinValue;

            for (int p = 0; p < PathsHandler.instance.Edges.Count; p++)
            {
                foreach (List<Vector3> edge in PathsHandler.instance.Edges[p].Values)
                {
                    foreach (Vector3 point in edge)
                    {
                        minX = point.x < minX ? point.x : minX;
                        minZ = point.z < minZ ? point.z : minZ;
                        maxX = point.x > maxX ? point.x : maxX;
                        maxZ = point.z > maxZ ? point.z : maxZ;
                    }
                }
            }

            _Origin = new Vector3(minX - _NodeSize, 0, minZ - _NodeSize);
            _SizeX = Mathf.CeilToInt((maxX - minX) / _NodeSize) + 3;
            _SizeZ = Mathf.CeilToInt((maxZ - minZ) / _NodeSize) + 3;

            _Nodes = new Node[_SizeX, _SizeZ];
            for (int x = 0; x < _SizeX; x++)
            {
                for (int z = 0; z < _SizeZ; z++)
                {
                    Vector3 position = _Origin + new Vector3(x * _NodeSize, 0, z * _NodeSize);
                    _Nodes[x, z] = new Node(PathsHandler.instance.IsInPath(position), position, x, z);
                }
            }
        }

        /// <summary>
        /// The node whose cell holds the point; points outside the grid give the nearest border
        /// node.
        /// </summary>
        public Node NodeFromWorldPoint(Vector3 position)
        {
            int x = (int)Mathf.Clamp((position.x - _Origin.x) / _NodeSize + 0.5f, 0, _SizeX - 1);
            int z = (int)Mathf.Clamp((position.z - _Origin.z) / _NodeSize + 0.5f, 0, _SizeZ - 1);
            return _Nodes[x, z];
        }

        /// <summary>
        /// The up to eight nodes around node, diagonals included.
        /// </summary>
        public List<Node> GetNeighbours(Node node)
        {
            List<Node> neighbours = new List<Node>();
            for (int x = node.gridX - 1; x <= node.gridX + 1; x++)
            {
                for (int z = node.gridZ - 1; z <= node.gridZ + 1; z++)
                {
                    if ((x == node.gridX && z == node.gridZ) || x < 0 || z < 0 || x >= _SizeX || z >= _SizeZ)
                    {
                        continue;
                    }
                    neighbours.Add(_Nodes[x, z]);
                }
            }
            return neighbours;
        }
    }
}

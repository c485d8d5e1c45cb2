using UnityEngine;
using System.Collections.Generic;
using A_pathfinding;

/// <summary>
/// On a hero: finds the way to a point over A_pathfinding.Grid with A* (eight directions, straight
/// steps cost 10 and diagonal ones 14) and hands it to UnitHero.SetPath. The last step is the
/// point itself rather than its node's centre. With no way over walkable nodes, the hero goes
/// straight to the point.
/// </summary>
public class UnitPathFinding : MonoBehaviour
{
    private UnitHero _UnitHero;

    private void Awake()
    {
        _UnitHero = GetComponent<UnitHero>();
    }

    public void FindPath(Vector3 startPosition, Vector3 targetPosition)
    {
        Node startNode = A_pathfinding.Grid.instance.NodeFromWorldPoint(startPosition);
        Node targetNode = A_pathfinding.Grid.instance.NodeFromWorldPoint(targetPosition);

        List<Node> path = targetNode.walkable ? Search(startNode, targetNode) : null;
        if (path == null)
        {
            path = new List<Node>();
        }

        if (path.Count > 0)
        {
            path.RemoveAt(path.Count - 1);
        }
        path.Add(new Node(true, targetPosition, targetNode.gridX, targetNode.gridZ));

        _UnitHero.SetPath(path);
    }

    /// <summary>
    /// The nodes after startNode up to targetNode, or null when targetNode cannot be reached. The
    /// start itself need not be walkable.
    /// </summary>
    private List<Node> Search(Node startNode, Node targetNode)
    {
        List<Node> open = new List<Node>();
        HashSet<Node> inOpen = new HashSet<Node>();
        HashSet<Node> closed = new HashSet<Node>();

        startNode.gCost = 0;
        startNode.hCost = GetDistance(startNode, targetNode);
        startNode.parent = null;
        open.Add(startNode);
        inOpen.Add(startNode);

        while (open.Count > 0)
        {
            // The lowest f, then the lowest h, is searched next.
            int currentIndex = 0;
            for (int i = 1; i < open.Count; i++)
            {
                if (open[i].fCost < open[currentIndex].fCost || (open[i].fCost == open[currentIndex].fCost && open[i].hCost < open[currentIndex].hCost))
                {
                    currentIndex = i;
                }
            }
            Node current = open[currentIndex];
            open.RemoveAt(currentIndex);
            inOpen.Remove(current);
            closed.Add(current);

            if (current == targetNode)
            {
                return Retrace(startNode, targetNode);
            }

            foreach (Node neighbour in A_pathfinding.Grid.instance.GetNeighbours(current))
            {
                if (!neighbour.walkable || closed.Contains(neighbour))
                {
                    continue;
                }

                int cost = current.gCost + GetDistance(current, neighbour);
                if (!inOpen.Contains(neighbour) || cost < neighbour.gCost)
                {
                    // Costs left on a node by an earlier search are overwritten before use.
                    neighbour.gCost = cost;
                    neighbour.hCost = GetDistance(neighbour, targetNode);
                    neighbour.parent = current;
                    if (!inOpen.Contains(neighbour))
                    {
                        open.Add(neighbour);
                        inOpen.Add(neighbour);
                    }
                }
            }
        }

        return null;
    }

    private List<Node> Retrace(Node startNode, Node endNode)
    {
        List<Node> path = new List<Node>();
        for (Node node = endNode; node != startNode; node = node.parent)
        {
            path.Add(node);
        }
        path.Reverse();
        return path;
    }

    /// <summary>
    /// Steps on an open grid: diagonals first, then straight. 3 across and 1 up gives 14 + 2 * 10.
    /// </summary>
    private int GetDistance(Node a, Node b)
    {
        int x = Mathf.Abs(a.gridX - b.gridX);
        int z = Mathf.Abs(a.gridZ - b.gridZ);
        return x > z ? 14 * z + 10 * (x - z) : 14 * x + 10 * (z - x);
    }
}

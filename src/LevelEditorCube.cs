/*
 * Grid cell whose flags are set by other editor code. Awake marks it buildable when any collider
 * in buildableMask lies within radius 1 of its position, and SetMaterial swaps its renderer's
 * material.
 */
using UnityEngine;

public class LevelEditorCube : MonoBehaviour 
{
    public bool UsedByPath = false;
    public bool IsEntrence = false;
    public bool IsExit = false;
    public bool UsedByBlocker = false;
    public LayerMask buildableMask;
    public bool BuildAble = false;
    private Renderer rend;
    public bool IsEdge = false;
    public bool IsCorner = false;
    public bool IsGate = false;
    void Awake()
    {
        rend = GetComponent<Renderer>();
        if (Physics.CheckSphere(transform.position, 1f, buildableMask))
            BuildAble = true;
    }

    public void SetMaterial(Material material)
    {
        rend.material = material;
    }
}

/*
 * On enable, stops and clears every child particle system, then a coroutine restarts them all one
 * frame later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CFX_ShurikenThreadFix : MonoBehaviour
{
    ParticleSystem[] systems;

    void OnEnable()
    {
        systems = GetComponentsInChildren<ParticleSystem>();
        foreach (ParticleSystem ps in systems)
        {
            ps.Stop(true);
            ps.Clear(true);
        }
        StartCoroutine("WaitFrame");
    }

    IEnumerator WaitFrame()
    {
        // Waiting one frame separates the clear from the replay.
        yield return null;
        foreach (ParticleSystem ps in systems)
        {
            ps.Play(true);
        }
    }

}

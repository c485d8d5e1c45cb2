/*
 * Once per app session, on the first Start of any instance, calls GetSetData.SetGPOpen with
 * whether the stored GPI flag is unset, and sets the flag to 1 only inside the passed callback.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine.Networking;

public class GPAnalytics : MonoBehaviour
    {
    /// <summary>
    /// Static, so all instances share it across scene loads, and later Start calls return early.
    /// </summary>
    static bool sendOnStart = false;
    
        void Start()
        {
        if (sendOnStart)
        {
            return;
        }
        else
        {
            sendOnStart = true;
        }
        if (UserData.GetInt("GPI") != 1)
        {
            GetSetData.instance.SetGPOpen(true, (string arg) => { UserData.SetInt("GPI", 1); }, null);
        }
        else
        {
            GetSetData.instance.SetGPOpen(false, null, null);
        }
        }
    
}

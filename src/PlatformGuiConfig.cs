/*
 * EnableBuyCurrency stays false until an instance of this runs Awake.
 */
using UnityEngine;

public class PlatformGuiConfig : MonoBehaviour
{
    public static bool EnableBuyCurrency = false;

    void Awake()
    {
        EnableBuyCurrency = true;
    }
}

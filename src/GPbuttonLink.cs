/*
 * Hides its own GameObject on Start and offers two click handlers that open the same store page,
 * one through evaluated JavaScript, one through a native openWindow function.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine.Networking;

public class GPbuttonLink : MonoBehaviour
{
    [DllImport("__Internal")]
    private static extern void openWindow(string url);
    void Start()
    {
        // The button stays hidden unless other code re-enables it.
        gameObject.SetActive(false);
    }
    public void OnClick()
    {
        Application.ExternalEval("window.open(\"https://play.google.com/store/apps/details?id=invasion.tower.defense.alien.td\")");
    }
    public void OpenLinkJSPlugin()
    {
        openWindow("https://play.google.com/store/apps/details?id=invasion.tower.defense.alien.td");
    }
}

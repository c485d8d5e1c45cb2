/*
 * Applies switches fetched through GetSetData when the scene starts: a quit switch, turning off
 * the PVP and UGC buttons, and store links shown as buttons. A failed fetch re-runs Start one
 * second later, which repeats both the DRM-open report and the fetch.
 */
using UnityEngine;
using UnityEngine.UI;

public class DRM_Controller : MonoBehaviour
{
    public Button PVP;
    public Button[] UGC;
    public GameObject SteamButton;
    public GameObject GoogleButton;
    public GameObject AppleButton;

    string googlePlayUrl;
    string appleUrl;
    string steamUrl;

    // Use this for initialization
    void Start()
    {

        // Until DRMI is 1 the open is reported with true, and the delegate handed to SetDrmOpen is
        // what sets DRMI to 1.
        if (UserData.GetInt("DRMI") != 1)
        {
            GetSetData.instance.SetDrmOpen(true, delegate (string hj) { UserData.SetInt("DRMI", 1); });
        }
        else {
            GetSetData.instance.SetDrmOpen(false);
        }


        GetSetData.instance.GetDRMfreeData(OnRecivedData, OnError);
    }
    void OnError()
    {
        Invoke("Start", 1);
    }
    void OnRecivedData(string data)
    {
        // Fields are read by fixed position, so the payload needs at least six '|'-separated
        // parts. A store URL counts only if it is longer than 10 characters; otherwise its button
        // is left untouched.
        string[] recivedData = data.Split('|');
        if(recivedData[0].Equals("1"))
        {
            CrashGame();
        }
        if (recivedData[1].Equals("1"))
        {
            DisablePVP();
        }
        if (recivedData[2].Equals("1"))
        {
            DisableUGC();
        }
        if (recivedData[3].Length>10)
        {
            GoogleButton.SetActive(true);
            googlePlayUrl = recivedData[3];
        }
        if (recivedData[4].Length > 10)
        {
            AppleButton.SetActive(true);
            appleUrl= recivedData[4];
        }
        if (recivedData[5].Length > 10)
        {
            SteamButton.SetActive(true);
            steamUrl = recivedData[5];
        }

    }

    void CrashGame()
    {
        while (true)
        {
            Application.Quit();
        }


        
    }
    void DisablePVP()
    {
        PVP.interactable = false;
    }
    void DisableUGC()
    {
        foreach (Button button in UGC)
        {
            button.interactable = false;
        }
    }
    public void ShowGooglePlayAdress()
    {
        Application.OpenURL(googlePlayUrl);
    }
    public void ShowAppleAdress()
    {
        Application.OpenURL(appleUrl);
    }
    public void ShowSteamAdress()
    {
        Application.OpenURL(steamUrl);
    }
}

/*
 * Shows one selected custom level's details and map preview, and starts it. SetData fills the
 * labels from a LevelDate and reads counts from the level's JSON. EditorReader builds that same
 * JSON into World, which is then placed under MapPos. LevelDate turns one server record into
 * fields and also keeps a per-device record of played levels as comma-joined "id:status" pairs in
 * UserData.
 */
using ExitGames.Client.Photon;
using SimpleJSON;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public class CustomLevelPlayMenu : MonoBehaviour
{

    [SerializeField]
    private Text Name;
    [SerializeField]
    private Text Creator;
    [SerializeField]
    private Text Win;
    [SerializeField]
    private Text Lost;
    [SerializeField]
    private Text Rating;

    [SerializeField]
    private Text Waves;
    [SerializeField]
    private Text Paths;
    [SerializeField]
    private Text Trash;

    [SerializeField]
    private Text Currency;
    [SerializeField]
    private Text MaxTower;
    [SerializeField]
    private Text TowerCount;

    private LevelDate _Data;

    [SerializeField]
    private GameObject[] ShowItems;
    [SerializeField]
    private GameObject ErrorMessage;

    public Transform MapPos;
    public Transform World;

    public void SetData(LevelDate data)
    {
        _Data = data;
        Name.text = _Data.LevelName;
        Win.text = "Win : " + _Data.Win;
        Lost.text = "Lost : " + _Data.Lost;
        // "#.##" prints nothing for 0, so that case shows "0"; 3.456 shows 3.46.
        string rating = _Data.Rating.ToString("#.##") == string.Empty ? "0" : data.Rating.ToString("#.##");
        Rating.text = "Rating : " + rating;
        Creator.text = "Created by : " + _Data.Creator;
        Trash.text = "Marked as Trash : " + _Data.Trash;
        GetDataFromJson(data.Json);
        gameObject.SetActive(true);
    }

    private void SetTextWithValues(int startCurrency, int maxTowerLevel , int towerCount, int wavesCount, int pathCount)
    {
        Currency.text = "Start Currency : " + startCurrency;
        MaxTower.text = "Max Tower Level : " + maxTowerLevel;
        TowerCount.text = "Towers Count : " + towerCount;
        Waves.text = "Waves : " + wavesCount;
        Paths.text = "Paths : " + pathCount;
    }

    /// <summary>
    /// Leaves the Photon session if the WebGL flag says one is open. It then hands the level to the
    /// play scene through GloabalCustomMapId and the "playEditorLevel" entry before switching
    /// scenes.
    /// </summary>
    public void Play()
    {

        if (PhotonOnlinePanel.WebGLIsConnected)
        {
            PhotonNetwork.Disconnect();
        }

        PhotonOnlinePanel.WebGLIsConnected = false;

        GameHandler.GloabalCustomMapId = _Data.LevelID;
        UserData.SetString("playEditorLevel", _Data.Json);
        SceneChanger.ChangeScene("LevelBuilderPlay");

        Close();
    }

    public void Close()
    {
        SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Makes the labels visible first. A parse failure reports the level ID, shows the error, hides
    /// the labels again and leaves the preview unbuilt.
    /// </summary>
    private void GetDataFromJson(string json)
    {

        ErrorMessage.SetActive(false);
        foreach (GameObject show in ShowItems)
        {
            show.SetActive(true);
        }

        var n = JSONNode.Parse(json);

        if (n == null)
        {
            GetSetData.instance.SendJsonParseError(_Data.LevelID);
            ErrorMessage.SetActive(true);
            foreach (GameObject show in ShowItems)
            {
                show.SetActive(false);
            }
            return;
        }

        JSONClass jsonClass = n.AsObject;
        JSONClass idField = jsonClass["ids"].AsObject;

        // "ids" must hold integer fields "c" and "m", or int.Parse throws.
        int StartCurrency = int.Parse(idField["c"].Value);
        int MaxTowerLevel = int.Parse(idField["m"].Value);

        JSONClass propFiled = jsonClass["prop"].AsObject;

        // Keys of "prop" are numbers, and only entries under key "0" are counted. For example, 3
        // entries under "0" and 5 under "1" give 3 towers. A key is parsed only if it has entries.
        int towerCount = 0;
        foreach (string keys in propFiled.Keys)
        {
            for (int i = 0; i < propFiled[keys].Count; i++)
            {
                int type = int.Parse(keys);
                if (type == 0)
                {
                    towerCount++;
                }
            }
        }

        int wavesCount = jsonClass["waves"].Count;
        int pathCount = jsonClass["path"].Count;

        SetTextWithValues(StartCurrency, MaxTowerLevel, towerCount, wavesCount, pathCount);
        // World is read into at the origin with no rotation and unit scale. It is then placed
        // under MapPos with an identity local transform so the preview appears there.
        World.transform.SetParent(null);

        World.transform.position = Vector3.zero;
        World.transform.eulerAngles = Vector3.zero;
        World.transform.localScale = Vector3.one;

        EditorReader.ReadJsonAsEditor(json);

        World.transform.SetParent(MapPos);
        World.transform.localPosition = Vector3.zero;
        World.transform.localEulerAngles = Vector3.zero;
        World.transform.localScale = Vector3.one;

        // Runs only after the level has been built into World.
        LevelEditorGrid.instance.HideCubes();

    }
}

public class LevelDate
{
    public int LevelID;
    public string LevelName;
    public string Creator;
    public int Win;
    public int Lost;
    public int Trash;
    public float Rating;
    public float AllRating;
    public float AllVotes;

    public string Json;

    /// <summary>
    /// Keys must match exactly. Unknown keys and CREATEDSTAMP are ignored, and a missing key leaves
    /// its field at the default. Integer fields throw on non-numeric text.
    /// </summary>
    public LevelDate(JSONClass json)
    {
        foreach (string key in json.Keys)
        {
            switch (key)
            {
                case "ID":
                    LevelID = int.Parse(json[key].Value);
                    break;

                case "DATA":
                    Json = json[key].Value;
                    break;

                // The server writes decimals with a dot, whatever the device's culture.
                case "RATING":
                    Rating = float.Parse(json[key].Value, CultureInfo.InvariantCulture);
                    break;

                case "TOTALRATING":
                    AllRating = float.Parse(json[key].Value, CultureInfo.InvariantCulture);
                    break;

                case "VOTES":
                    AllVotes = float.Parse(json[key].Value, CultureInfo.InvariantCulture);
                    break;

                case "TRASH":
                    Trash = int.Parse(json[key].Value);
                    break;

                case "WIN":
                    Win = int.Parse(json[key].Value);
                    break;

                case "LOSE":
                    Lost = int.Parse(json[key].Value);
                    break;

                case "NAME":
                    LevelName = json[key].Value;
                    break;

                case "CREATOR":
                    Creator = json[key].Value;
                    break;

                case "CREATEDSTAMP":
                    break;
            }
        }
    }

    public int PlayedStatus
    {
        get
        {
            return GetPlayedLevelStatus(LevelID.ToString());
        }
    }

    private void GetDataPlayedStatus()
    {

    }

    /// <summary>
    /// Returns the number after the colon of the first entry whose ID matches exactly, or 0 if
    /// there is none.
    /// </summary>
    public static int GetPlayedLevelStatus(string id)
    {
        string[] playedLevels = GetPlayedLevels().ToArray();
        for (int i = 0; i < playedLevels.Length; i++)
        {
            string[] checking = playedLevels[i].Split(':');
            if (checking[0].Equals(id))
            {
                return int.Parse(checking[1]);
            }
        }
        return 0;
    }

    /// <summary>
    /// Rebuilds the record with this level's entry moved to the front. A stored status of 1 is
    /// kept; any other status, including a new entry's, becomes setWinLose. Example: on "5:1,7:2",
    /// ("7", 1) gives "7:1,5:1", while ("5", 2) leaves "5:1,7:2".
    /// </summary>
    public static void ModifyPlayedLevelStatus(string id, int setWinLose)
    {
        string[] playedLevels = GetPlayedLevels().ToArray();
        string newList = string.Empty;
        string[] foundPlaceAndValue = new string[2] { id, "0" };
        for (int i = 0; i < playedLevels.Length; i++)
        {
            string[] checking = playedLevels[i].Split(':');
            if (checking[0].Equals(id))
            {
                foundPlaceAndValue[0] = checking[0];
                foundPlaceAndValue[1] = checking[1];
            }
            else
            {
                newList += "," + playedLevels[i];
            }
        }

        if (int.Parse(foundPlaceAndValue[1]) != 1)
        {
            foundPlaceAndValue[1] = setWinLose.ToString();
        }

        newList = foundPlaceAndValue[0] + ":" + foundPlaceAndValue[1] + newList;

        UserData.SetString("playedLevels", newList);
    }

    /// <summary>
    /// Splits on commas and drops empty pieces, so stray commas add no entries.
    /// </summary>
    public static List<string> GetPlayedLevels()
    {
        string levelList = UserData.GetString("playedLevels");
        string[] entries = levelList.Split(',');

        List<string> list = new List<string>();
        for (int i = 0; i < entries.Length; i++)
        {
            if (!string.IsNullOrEmpty(entries[i]))
            {
                list.Add(entries[i]);
            }
        }

        return list;
    }
}

using System.Collections;
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Opens the editor on a new level (or on the level just test played), writes the editor's level
/// as the JSON EditorReader reads, keeps one saved level in UserData, and publishes the level to
/// the level server.
/// </summary>
public class EditorSaveLoadHandler : MonoBehaviour
{
    public static EditorSaveLoadHandler instance;

    private const string _SavedLevelKey = "editorLevel";

    public InputField LevelNameInput;
    public InputField CreatorInput;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        StartCoroutine(OpenLevel());
    }

    /// <summary>
    /// Waits a frame so every editor part has run its Start (EditorWaveHandler adds its first wave
    /// there) before the world is built.
    /// </summary>
    private IEnumerator OpenLevel()
    {
        yield return null;
        if (EditorTestPlaySetter.ReturnToEditor)
        {
            EditorTestPlaySetter.ReturnToEditor = false;
            ReadLevel(UserData.GetString("playEditorLevel"));
        }
        else
        {
            EditorReader.SetWorld();
            // The new world dropped the waves; a new level starts with one.
            EditorWaveHandler.instance.AddWave();
        }
    }

    public void ShowErrorMessage(string message, System.Action onConfirm)
    {
        EditorMessageScript.instance.ShowMessage(message, onConfirm);
    }

    public void Save()
    {
        SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
        if (!CheckLevel(false))
            return;
        UserData.SetString(_SavedLevelKey, GetLevelJson());
        ShowErrorMessage("Level saved", null);
    }

    public void Load()
    {
        SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
        string json = UserData.GetString(_SavedLevelKey);
        if (json == string.Empty)
        {
            ShowErrorMessage("No saved level", null);
            return;
        }
        ReadLevel(json);
    }

    public void Publish()
    {
        SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
        if (!CheckLevel(true))
            return;
        if (LevelNameInput.text == string.Empty)
        {
            ShowErrorMessage("Level must have a name", null);
            return;
        }
        GetSetData.instance.UploadMap(LevelNameInput.text, CreatorInput.text, GetLevelJson(),
            id => ShowErrorMessage("Level published", null),
            () => ShowErrorMessage("Publishing failed, try again later", null));
    }

    private void ReadLevel(string json)
    {
        EditorReader.ReadJsonAsEditor(json);
        LevelNameInput.text = EditorReader.LevelName;
    }

    /// <summary>
    /// Shows what stops the level from being saved and returns false. Paths must be ended, because
    /// EditorReader takes every saved path as ended. To be played, a level also needs a path and a
    /// monster.
    /// </summary>
    public bool CheckLevel(bool toPlay)
    {
        Dictionary<int, List<PathData>> paths = LevelEditorPathCreation.instance.PathsDatas;
        if (toPlay && paths.Count == 0)
        {
            ShowErrorMessage("Create a path first", null);
            return false;
        }
        foreach (int pathType in paths.Keys)
        {
            bool ended = false;
            foreach (PathData pathData in paths[pathType])
            {
                ended |= pathData.isEnd;
            }
            if (!ended)
            {
                ShowErrorMessage("Every path must be ended", null);
                return false;
            }
        }
        if (toPlay)
        {
            bool hasMonster = false;
            foreach (Dictionary<int, EditorMonsterItem> wave in EditorWaveHandler.instance.MonstersData.Values)
            {
                foreach (EditorMonsterItem item in wave.Values)
                {
                    hasMonster |= !item.isGap;
                }
            }
            if (!hasMonster)
            {
                ShowErrorMessage("Add monsters to a wave first", null);
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// The editor's level in the format EditorReader describes. Empty waves are left out.
    /// </summary>
    public string GetLevelJson()
    {
        JSONClass level = new JSONClass();

        JSONClass ids = new JSONClass();
        ids.Add("n", new JSONData(LevelNameInput.text));
        ids.Add("c", new JSONData(LevelEditorHandler.instance.StartCurrency));
        ids.Add("m", new JSONData(LevelEditorHandler.instance.MaxTowerLevel));
        level.Add("ids", ids);

        JSONClass props = new JSONClass();
        foreach (int type in EditorPropHandler.instance.CreatedProps.Keys)
        {
            if (EditorPropHandler.instance.CreatedProps[type].Count == 0)
                continue;
            JSONArray typeProps = new JSONArray();
            foreach (GameObject prop in EditorPropHandler.instance.CreatedProps[type])
            {
                Vector3 position = prop.transform.position;
                Vector3 angle = prop.transform.eulerAngles;
                typeProps.Add(Numbers(position.x, position.z, angle.x, angle.y, angle.z));
            }
            props.Add(type.ToString(), typeProps);
        }
        level.Add("prop", props);

        // Path ids in order; path i of the file gets id i + 1 when read.
        List<int> pathIds = new List<int>(LevelEditorPathCreation.instance.PathsDatas.Keys);
        pathIds.Sort(new IntSort());

        EditorWaveHandler waveHandler = EditorWaveHandler.instance;
        JSONArray waves = new JSONArray();
        for (int w = 0; w < waveHandler.WaveItems.Count; w++)
        {
            if (!waveHandler.MonstersData.ContainsKey(w) || waveHandler.MonstersData[w].Count == 0)
                continue;
            JSONArray wave = new JSONArray();
            for (int i = 0; i < waveHandler.MonstersData[w].Count; i++)
            {
                EditorMonsterItem item = waveHandler.MonstersData[w][i];
                // A path that no longer exists goes to the first path, as EditorMonsterItem.ChangePath does.
                int path = pathIds.IndexOf(item.CurrentPath) + 1;
                path = path == 0 ? 1 : path;
                JSONArray entry = new JSONArray();
                entry.Add(new JSONData(item.isGap ? 0 : (int)item.MonsterType));
                entry.Add(new JSONData(item.unitAmount));
                entry.Add(new JSONData(path));
                wave.Add(entry);
            }
            waves.Add(wave);
        }
        level.Add("waves", waves);

        JSONArray paths = new JSONArray();
        foreach (int pathType in pathIds)
        {
            JSONArray path = new JSONArray();
            foreach (PathData pathData in LevelEditorPathCreation.instance.PathsDatas[pathType])
            {
                path.Add(Numbers(pathData.Position.x, pathData.Position.z));
            }
            paths.Add(path);
        }
        level.Add("path", paths);

        return level.ToString();
    }

    private static JSONArray Numbers(params float[] values)
    {
        JSONArray array = new JSONArray();
        foreach (float value in values)
        {
            array.Add(new JSONData(value));
        }
        return array;
    }
}

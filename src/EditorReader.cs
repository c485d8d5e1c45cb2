using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;

/// <summary>
/// Reads a level made in the editor and builds it: the grid on the world's build range, the paths,
/// the props and the waves. The level JSON, as EditorSaveLoadHandler writes it:
///   "ids":   { "n": level name, "c": start currency, "m": max tower level }
///   "prop":  { "type": [ [x, z, rotX, rotY, rotZ], ... ], ... }   prop type as text; 0 are tower spots
///   "waves": [ [ [itemType, itemCount, path], ... ], ... ]        itemType 0 is a gap; path is a path id
///   "path":  [ [ [x, z], ... ], ... ]                             path i has id i + 1; entries in path order
/// Every saved path is ended, so its end is the fourth entry from its tail.
/// The statics keep the last level read; the play scene reads them after ReadJsonAsGame.
/// </summary>
public class EditorReader : MonoBehaviour
{
    public static EditorReader instance;

    public static string LevelName = "";
    public static int StartCurrency;
    public static int MaxTowerLevel;

    /// <summary>
    /// The world's build range, with a BoxCollider. There is one world, size 0, which picks
    /// LevelEditorGrid.GameCameraEdges[0] in a game.
    /// </summary>
    public GameObject BuildRange;

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Builds the level for editing: the waves become wave items and entries.
    /// </summary>
    public static void ReadJsonAsEditor(string json)
    {
        JSONClass level = ReadLevel(json);

        JSONNode waves = level["waves"];
        for (int w = 0; w < waves.Count; w++)
        {
            EditorWaveHandler.instance.AddWave();
            for (int i = 0; i < waves[w].Count; i++)
            {
                JSONNode item = waves[w][i];
                EditorWaveHandler.instance.AddToWaveByData(w, item[0].AsInt, item[1].AsInt, item[2].AsInt);
            }
        }
        // A level without waves still gets the first wave, as a new editor has.
        if (waves.Count == 0)
        {
            EditorWaveHandler.instance.AddWave();
        }
        EditorWaveHandler.instance.OnFinishCreateNewData();

        if (LevelEditorHandler.instance != null)
        {
            LevelEditorHandler.instance.StartCurrency = StartCurrency;
            LevelEditorHandler.instance.MaxTowerLevel = MaxTowerLevel;
            LevelEditorHandler.instance.StartCurrencyText.text = StartCurrency.ToString();
            LevelEditorHandler.instance.MaxTowerLevelText.text = MaxTowerLevel.ToString();
        }
    }

    /// <summary>
    /// Builds the level to play: the paths become the "Points" waypoints, and the waves fill
    /// WavesHandler.LevelWaves.
    /// </summary>
    public static void ReadJsonAsGame(string json)
    {
        JSONClass level = ReadLevel(json);

        List<List<WavesData.EnemyData>> levelWaves = new List<List<WavesData.EnemyData>>();
        JSONNode waves = level["waves"];
        for (int w = 0; w < waves.Count; w++)
        {
            List<WavesData.EnemyData> wave = new List<WavesData.EnemyData>();
            // Show times run as the editor shows them (EditorMonsterItem.OnShowTimeChanged): a gap
            // adds one second per unit, and an entry's units come two a second.
            float showTime = 0;
            for (int i = 0; i < waves[w].Count; i++)
            {
                JSONNode item = waves[w][i];
                int itemType = item[0].AsInt;
                int itemCount = item[1].AsInt;
                if (itemType == 0)
                {
                    showTime += itemCount;
                    continue;
                }
                for (int unit = 0; unit < itemCount; unit++)
                {
                    // Path id n is walked along "Points" n-1.
                    wave.Add(new WavesData.EnemyData((UnitValues.UnitType)itemType, showTime + unit * 0.5f, item[2].AsInt - 1));
                }
                showTime += Mathf.CeilToInt(itemCount / 2.0f);
            }
            levelWaves.Add(wave);
        }
        WavesHandler.instance.LevelWaves = levelWaves;
    }

    /// <summary>
    /// Builds an empty world on the build range, which also clears the paths, props and waves.
    /// </summary>
    public static void SetWorld()
    {
        LevelEditorGrid.instance.SetWorld(instance.BuildRange, 0);
    }

    /// <summary>
    /// Reads the level values and builds the world, paths and props, which editor and game share.
    /// </summary>
    private static JSONClass ReadLevel(string json)
    {
        JSONClass level = JSONNode.Parse(json).AsObject;

        JSONNode ids = level["ids"];
        LevelName = ids["n"].Value;
        StartCurrency = ids["c"].AsInt;
        MaxTowerLevel = ids["m"].AsInt;

        SetWorld();

        JSONNode paths = level["path"];
        for (int p = 0; p < paths.Count; p++)
        {
            for (int i = 0; i < paths[p].Count; i++)
            {
                JSONNode entry = paths[p][i];
                LevelEditorPathCreation.instance.CreatePathByData(p + 1, i, new Vector3(entry[0].AsFloat, 0, entry[1].AsFloat));
            }
        }
        LevelEditorPathCreation.instance.OnFinishReciveNewData();

        JSONClass props = level["prop"].AsObject;
        foreach (string type in props.Keys)
        {
            for (int i = 0; i < props[type].Count; i++)
            {
                JSONNode prop = props[type][i];
                Vector3 position = new Vector3(prop[0].AsFloat, 0, prop[1].AsFloat);
                Vector3 angle = new Vector3(prop[2].AsFloat, prop[3].AsFloat, prop[4].AsFloat);
                EditorPropHandler.instance.CreatePropByData(int.Parse(type), position, angle);
            }
        }

        return level;
    }
}

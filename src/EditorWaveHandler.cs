/*
 * Drives the wave editor's UI: a list of wave rows and, for the selected wave, a list of monster
 * and gap entries cloned from hidden template objects. MonstersData maps a wave index to a map
 * from position to entry. Keys are kept as 0..n-1, so sorted keys give the display order and
 * SetSiblingIndex mirrors it in the layout. Selecting a wave hides the entries of every other wave
 * and sets CurrentWave. After each change, show times are recomputed. Awake publishes the static
 * instance that wave rows and the menu panel call back through.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class EditorWaveHandler : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; EditorWaveItem and EditorWaveMenuItem reach the handler through it.
    /// </summary>
    public static EditorWaveHandler instance;
    /// <summary>
    /// Picker index; Start's first ClickLeftRight(false) turns 10000 into 10001, which is above 15
    /// and so wraps to 3.
    /// </summary>
    public int Current = 10000;
    public UnitValues.UnitType MonsterType;
    public GameObject MonsterItemObj;
    public GameObject GapItemObj;
    public GameObject WaveItemObj;
    public List<EditorWaveItem> WaveItems = new List<EditorWaveItem>();
    /// <summary>
    /// Outer key is the wave index, matching an EditorWaveItem's zero-based WaveId; inner key is
    /// the entry's position in that wave, so the inner Count is the next free position.
    /// </summary>
    public Dictionary<int, Dictionary<int,EditorMonsterItem>> MonstersData = new Dictionary<int,Dictionary<int,EditorMonsterItem>>();
    public int CurrentWave;
    public GameObject[] Monsters;
    public UnityEngine.UI.Text Name;
    public UnityEngine.UI.Text Damage;
    public UnityEngine.UI.Text Health;
    public UnityEngine.UI.Text Armor;
    public Sprite SelectedWaveSprite;
    public Sprite NotSelectedWaveSprite;
    public Color SelectedMonsterItemColor;
    public GameObject ChangeIndexArrowsWaves;
    public GameObject ChangeIndexArrowsMonsters;
    private EditorWaveItem currentSelectedWave;
    private EditorMonsterItem currentSelectedMonster;
    public bool IsEditorScene = false;

	void Awake () 
    {
        instance = this;
	}

    void Start()
    {
        CurrentWave = 1;
        // Stepping right once loads the picker's model and stats and pulls Current into its range.
        ClickLeftRight(false);
        // The three objects are templates: they stay hidden, and each clone is activated and
        // placed under the template's parent.
        MonsterItemObj.SetActive(false);
        GapItemObj.SetActive(false);
        WaveItemObj.SetActive(false);
        
        // Creates the first row; RefreshWavesScrollView selects it, and that selection creates its
        // entry map.
        AddWave();
    }

    public void ClickLeftRight(bool left)
    {
        // Stays silent during the first second after level load, so setup calls play no click.
        if (Time.timeSinceLevelLoad > 1)
            SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
        Current = left ? Current - 1 : Current + 1;
        // The picker cycles through 3..15: stepping left from 3 gives 15, and stepping right from
        // 15 gives 3.
        if (Current < 3)
            Current = 15;
        if (Current > 15)
            Current = 3;   
        
        MonsterType = (UnitValues.UnitType)Current;
        for (var i=0; i < Monsters.Length; i++)
        {
            // The Monsters array is offset by 3, so element 0 is shown when Current is 3.
            Monsters[i].SetActive(i+3 == Current);
        }

        float damage = (float)UnitValues.UnitValuesDictionary()[MonsterType.ToString()]["Damage"];
        // Damage is shown as the range from Calculations.GetDamageRange, with both ends truncated
        // to ints.
        float[] damageRange = Calculations.GetDamageRange(damage);
        float health = (float)UnitValues.UnitValuesDictionary()[MonsterType.ToString()]["Health"];
        float armor = (float)UnitValues.UnitValuesDictionary()[MonsterType.ToString()]["Armor"];
        Damage.text = ((int)damageRange[0]).ToString() + "-" + ((int)damageRange[1]).ToString();
        Health.text = ((int)health).ToString();
        Armor.text = ((int)armor).ToString();
        Name.text = UnitValues.UnitNames[Current];
    }

    public void AddToWave()
    {
        SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
        // If wave 1 has no entry map yet, a row is added; selecting the new row creates its map
        // and updates CurrentWave.
        if (CurrentWave == 1 && !MonstersData.ContainsKey(1))
        {
            AddWave();
        }

        // The check itself shows the error message, so a refused add just returns.
        if (UnitCapacityRestriction())
            return;

        GameObject go = Instantiate(MonsterItemObj);
        go.SetActive(true);
        go.transform.SetParent(MonsterItemObj.transform.parent, false);
        EditorMonsterItem item = go.GetComponent<EditorMonsterItem>();
        item.OnCreate(MonsterType, CurrentWave);   
        // Using Count as the key keeps positions contiguous and puts the new entry last.
        MonstersData[CurrentWave].Add(MonstersData[CurrentWave].Count, item);
        UpdateShowTime();
    }

    private bool UnitCapacityRestriction()
    {
        // A wave holds at most 25 entries, gaps included.
        if (MonstersData[CurrentWave].Count >= 25)
        {
            ShowErrorMessage("max monsters items reached", null);
            return true;
        }

        int bigCount = 0;
        foreach (int itemIndex in MonstersData[CurrentWave].Keys)
        {
            // Big mechs are counted only when the picker's type is also MechEnemyBig, so with
            // three in the wave a fourth is refused. This compares the picker's MonsterType even
            // when called from AddGap.
            if (MonstersData[CurrentWave][itemIndex].MonsterType == UnitValues.UnitType.MechEnemyBig && MonsterType == UnitValues.UnitType.MechEnemyBig)
            {
                bigCount++;
            }
        }

        if (bigCount >= 3)
        {
            ShowErrorMessage("cannot add more from that type", null);
            return true;
        }
            
        return false;
    }

    public void ShowErrorMessage(string message, Action onConfirm)
    {
        EditorMessageScript.instance.ShowMessage(message, onConfirm);
    }

    public void AddGap()
    {
        SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
        if (CurrentWave == 1 && !MonstersData.ContainsKey(1))
        {
            AddWave();
        }   

        if (UnitCapacityRestriction())
            return;

        GameObject go = Instantiate(GapItemObj);
        go.SetActive(true);
        go.transform.SetParent(GapItemObj.transform.parent, false);
        EditorMonsterItem item = go.GetComponent<EditorMonsterItem>();
        // Gaps use the wave-only OnCreate overload.
        item.OnCreate(CurrentWave);
        MonstersData[CurrentWave].Add(MonstersData[CurrentWave].Count, item);
        UpdateShowTime();
    }

    /// <summary>
    /// Rebuilds an entry from saved data: itemType 0 is a gap, and any other value is cast to
    /// UnitType. It skips sound, capacity checks and show-time updates; OnFinishCreateNewData
    /// refreshes after a batch.
    /// </summary>
    public void AddToWaveByData(int wave, int itemType, int itemCount, int path)
    {
        if (!MonstersData.ContainsKey(wave))
        {
            MonstersData.Add(wave, new Dictionary<int, EditorMonsterItem>());
        }

        GameObject go = Instantiate(itemType == 0 ? GapItemObj : MonsterItemObj);
        go.SetActive(true);
        // Both kinds are parented under the monster template's parent.
        go.transform.SetParent(MonsterItemObj.transform.parent, false);
        EditorMonsterItem item = go.GetComponent<EditorMonsterItem>();
        if (itemType == 0)
        {
            item.OnCreate(wave);
        }
        else
        {
            item.OnCreate((UnitValues.UnitType)itemType, wave);
        }
        item.unitAmount = itemCount;
        item.CurrentPath = path;
        // The path label is optional and is written only when assigned.
        if (item.PathCount != null)
        {
            item.PathCount.text = path.ToString();
        }
        MonstersData[wave].Add(MonstersData[wave].Count, item);
    }

    /// <summary>
    /// Walks the rows from last to first, destroying each wave's entry objects and its row, and
    /// leaves CurrentWave at 1.
    /// </summary>
    public void DeleteAllData()
    {
       
        for (int i=WaveItems.Count-1;i >= 0;i--)
        {
            EditorWaveItem waveItem = WaveItems[i];
            WaveItems.Remove(waveItem);  
            if (MonstersData.ContainsKey(waveItem.WaveId))
            {
                foreach(int itemIndex in MonstersData[waveItem.WaveId].Keys)
                {
                    Destroy(MonstersData[waveItem.WaveId][itemIndex].gameObject);
                }
            }
            for (int j = 0; j < MonstersData.Count; j++)
            {
                if (j > waveItem.WaveId)
                {
                    MonstersData[j - 1] = MonstersData[j]; 
                }
            }
            MonstersData.Remove(MonstersData.Count - 1);
            Destroy(waveItem.gameObject);
        }
        CurrentWave = 1;
    }

    /// <summary>
    /// Call after loading with AddToWaveByData: it renumbers rows, selects the last one, then
    /// recomputes show times.
    /// </summary>
    public void OnFinishCreateNewData()
    {
        RefreshWavesScrollView();
        UpdateShowTime();
    }

    public void OnSelectWave(EditorWaveItem item)
    {
        // A row that has no entries gets an empty map on first selection.
        if (!MonstersData.ContainsKey(item.WaveId))
        {
            MonstersData.Add(item.WaveId, new Dictionary<int, EditorMonsterItem>());
        }

        foreach (int waveId in MonstersData.Keys)
        {
            foreach(int itemIndex in MonstersData[waveId].Keys)
            {
                MonstersData[waveId][itemIndex].gameObject.SetActive(waveId == item.WaveId);
                if (waveId == item.WaveId)
                {
                    MonstersData[waveId][itemIndex].transform.SetSiblingIndex(itemIndex);
                    // Wave lists change keys when waves move or go, so the shown entries take the key.
                    MonstersData[waveId][itemIndex].WaveId = waveId;
                }
            }
        }

        foreach (var waveItem in WaveItems)
        {
            // Only the chosen row gets SelectedWaveSprite.
            waveItem.BackImage.sprite = waveItem == item ? SelectedWaveSprite : NotSelectedWaveSprite;
            waveItem.IsSelected = waveItem == item;
        }

        CurrentWave = item.WaveId;
        // The selected monster may belong to the previous wave, so its arrows are hidden.
        ChangeIndexArrowsMonsters.SetActive(false);
        UpdateShowTime();
    }

    /// <summary>
    /// Finds the entry's position and bubbles it to the last key by shifting later entries down
    /// one. It then destroys and removes that last key, so the keys stay contiguous. E.g. keys 0..3
    /// with the item at 1: the entries at 2 and 3 move to 1 and 2, and key 3 is dropped.
    /// </summary>
    public void OnDeleteMonsterItem(EditorMonsterItem item)
    {
        List<int> itemsIndex = new List<int>();
        foreach (int index in MonstersData[CurrentWave].Keys)
        {
            itemsIndex.Add(index);
        }

        itemsIndex.Sort(new IntSort());
        int itemToDeleteIndex = 0;
        for (var i = 0; i < itemsIndex.Count; i++)
        {
            if (MonstersData[CurrentWave][i] == item)
            {
                itemToDeleteIndex = i;
                break;
            }
        }

       
        for (var i = itemToDeleteIndex; i < itemsIndex.Count-1; i++)
        {
            MonstersData[CurrentWave][i] = MonstersData[CurrentWave][i+1];
            MonstersData[CurrentWave][i + 1] = item;
        }

        // Hides the arrows when the removed entry was the selected one.
        if (currentSelectedMonster == MonstersData[CurrentWave][itemsIndex.Count - 1])
            ChangeIndexArrowsMonsters.SetActive(false);

        Destroy(MonstersData[CurrentWave][itemsIndex.Count-1].gameObject);
        MonstersData[CurrentWave].Remove(itemsIndex.Count - 1);
        for (var i =0;i < itemsIndex.Count-1;i++)
            MonstersData[CurrentWave][i].transform.SetSiblingIndex(i);
        UpdateShowTime();
    }

    public void OnDeleteWaveItem(EditorWaveItem item)
    {
        WaveItems.Remove(item);
        if (MonstersData.ContainsKey(item.WaveId))
        {
            foreach (int itemIndex in MonstersData[item.WaveId].Keys)
            {
                Destroy(MonstersData[item.WaveId][itemIndex].gameObject);
            }
        }
        for (int j = 0; j < MonstersData.Count; j++)
        {
            if (j > item.WaveId)
            {
                MonstersData[j - 1] = MonstersData[j];
            }
        }
        MonstersData.Remove(MonstersData.Count - 1);
        Destroy(item.gameObject);
        // Renumbers the remaining rows from their list positions and selects the last one.
        RefreshWavesScrollView();
        UpdateShowTime();
    }

    public void AddWave()
    {
        if (Time.timeSinceLevelLoad > 1)
            SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
        // At most 15 waves.
        if (WaveItems.Count >= 15)
        {
            ShowErrorMessage("max waves reached", null);
            return;
        }

        GameObject go = Instantiate(WaveItemObj);
        go.SetActive(true);
        go.transform.SetParent(WaveItemObj.transform.parent, false);
        EditorWaveItem item = go.GetComponent<EditorWaveItem>();  
        // The row's WaveId is assigned by RefreshWavesScrollView from its list position.
        WaveItems.Add(item); 
        RefreshWavesScrollView();      
    }

    private void RefreshWavesScrollView()
    {
        // Renumbers each row from its list index; selecting the last row inside the loop means
        // adding or deleting a wave leaves the last row selected.
        for (var i =0; i < WaveItems.Count;i++)
        {
            WaveItems[i].RefreshWaveText(i);
            if (i == WaveItems.Count - 1)
                WaveItems[i].Select();
            WaveItems[i].IsSelected = i == CurrentWave;
        }
    }

    /// <summary>
    /// Called each LateUpdate by the selected row: the arrows keep their x and follow the row's y
    /// and z. The row is remembered as the target for MoveUpDownWave.
    /// </summary>
    public void UpdateWaveArrows(bool show, EditorWaveItem item, Vector3 position)
    {
        currentSelectedWave = item;
        ChangeIndexArrowsWaves.transform.position = new Vector3(ChangeIndexArrowsWaves.transform.position.x, position.y, position.z);
        ChangeIndexArrowsWaves.SetActive(show);
    }

    /// <summary>
    /// Rows stay in place; only their entry maps swap between index i and its neighbour. The first
    /// row can't move up, and the last can't move down.
    /// </summary>
    public void MoveUpDownWave(bool up)
    {
        SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
        for (var i=0;i < WaveItems.Count;i++)
        {
            if (WaveItems[i] == currentSelectedWave)
            {
                if (i == 0 && up || i == WaveItems.Count - 1 && !up)
                    return;

                Dictionary<int, EditorMonsterItem> tempData = MonstersData[i];
                EditorWaveItem itemToSelect;
                if (up)
                {
                    MonstersData[i] = MonstersData[i - 1];
                    MonstersData[i-1] = tempData;
                    itemToSelect = WaveItems[i - 1];                    
                }
                else
                {
                    MonstersData[i] = MonstersData[i + 1];
                    MonstersData[i + 1] = tempData;
                    itemToSelect = WaveItems[i + 1];
                }
                // Selecting the neighbour row shows the moved wave's entries there, so the
                // selection follows the moved wave.
                itemToSelect.Select();
            }   
        }
    }

    /// <summary>
    /// Single selection: the previous entry goes back to its own not-selected colour.
    /// </summary>
    public void OnSelectMonsterItem(EditorMonsterItem item)
    {
        if (currentSelectedMonster != null)
        {
            currentSelectedMonster.IndicationImage.color = currentSelectedMonster.NotSelectedMonsterItemColor;
            currentSelectedMonster.IsSelected = false;
        }

        currentSelectedMonster = item;
        currentSelectedMonster.IndicationImage.color = SelectedMonsterItemColor;
        currentSelectedMonster.IsSelected = true;
    }

    public void UpdateMonstersArrows(bool show, Vector3 position)
    {
        ChangeIndexArrowsMonsters.transform.position = new Vector3(ChangeIndexArrowsMonsters.transform.position.x, position.y, position.z);
        ChangeIndexArrowsMonsters.SetActive(show);
    }

    /// <summary>
    /// Swaps the selected entry with the neighbouring key. E.g. at key 2 moving up, it takes key 1
    /// and the old key-1 entry takes key 2. Sibling order and show times are then reapplied.
    /// </summary>
    public void MoveUpDownMonsters(bool up)
    {
        SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
        List<int> monstersIndexes = new List<int>();
        foreach (int monsterIndex in MonstersData[CurrentWave].Keys)
        {
            monstersIndexes.Add(monsterIndex);
        }
        monstersIndexes.Sort(new IntSort());
        for (var i=0; i < monstersIndexes.Count; i++)
        {
            if (MonstersData[CurrentWave][i] == currentSelectedMonster)
            {
                if (i == 0 && up || i == monstersIndexes.Count - 1 && !up)
                    return;
                if (up)
                {
                    MonstersData[CurrentWave][i] = MonstersData[CurrentWave][i - 1];
                    MonstersData[CurrentWave][i - 1] = currentSelectedMonster;                   
                }
                else
                {
                    MonstersData[CurrentWave][i] = MonstersData[CurrentWave][i + 1];
                    MonstersData[CurrentWave][i + 1] = currentSelectedMonster;               
                }
                break;
            }
        }

        for (var i = 0; i < monstersIndexes.Count; i++)
            MonstersData[CurrentWave][i].transform.SetSiblingIndex(i);
        UpdateShowTime();
    }

    /// <summary>
    /// Walks the current wave's entries in key order, passing a running lastAdd by ref from 0, so
    /// each entry's time builds on those before it.
    /// </summary>
    public void UpdateShowTime()
    {
        float lastAdd = 0;
        // Nothing to do before any wave map exists.
        if (MonstersData.Count == 0)
            return;
        List<int> monstersIndexes = new List<int>();
        foreach (int monsterIndex in MonstersData[CurrentWave].Keys)
        {
            monstersIndexes.Add(monsterIndex);
        }
        monstersIndexes.Sort(new IntSort());
        for (var i = 0; i < monstersIndexes.Count; i++)
        {
            MonstersData[CurrentWave][i].OnShowTimeChanged(ref lastAdd);
        }
    }
}

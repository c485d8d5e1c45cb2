/*
 * One row of the editor's wave list, holding a monster type, a unit count of 1 to 10, an assigned
 * path and a 3D preview of the monster. OnCreate sets the type and wave and builds the preview.
 * AddReduceUnit changes the count and asks EditorWaveHandler to recompute show times.
 * OnShowTimeChanged takes a running time by ref, shows it and advances it. Each LateUpdate hides
 * the preview outside the scroll view's z range, while a message is open, or while the hint is
 * shown.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class EditorMonsterItem : MonoBehaviour {

	public UnitValues.UnitType MonsterType;

	public Transform MonsterParent;

	public Text unitCount;

	public Text unitName;

	public Text showTime;

	public Text PathCount;

	public int unitAmount;

	public int CurrentPath;

	private int locationInHierarchy;

	public GameObject currentMonster;

	public RectTransform ScrollView;

	public bool isGap; // if true - show spacing between monsters

	public Image IndicationImage;

	public bool IsSelected;

	public int WaveId;

	public Color NotSelectedMonsterItemColor;

    /// <summary>
    /// Rows start with one unit on path 0; Start then corrects the path if path 0 doesn't exist.
    /// </summary>
    void Awake()
    {
		unitAmount = 1;
		CurrentPath = 0;
		unitCount.text = unitAmount.ToString();
    }

	public void Start() {
		if(PathCount != null) {
			ChangePath(false);
		}
		// The bottom-left and top-left world corners are captured once here, and every visibility
		// and arrow check compares against these z values.
		corners = new Vector3[4];
		ScrollView.GetWorldCorners(corners); 
		CheckIfHideMonster();
    }

    public void OnCreate(UnitValues.UnitType monsterType, int wave) {
		WaveId = wave;
		MonsterType = monsterType;
		int cleanMonsterType = (int)MonsterType;
		unitName.text = UnitValues.UnitNames[cleanMonsterType];

		if(currentMonster != null) {
			Destroy(currentMonster);
		}
		// Outside the editor scene only the labels are set and no preview is built.
		if(!EditorWaveHandler.instance.IsEditorScene) { return; }
		// Monsters is offset by 3 from the enum value; for example, type value 5 uses Monsters[2].
		GameObject MonsterPrefab = EditorWaveHandler.instance.Monsters[cleanMonsterType - 3];
		currentMonster = Instantiate(MonsterPrefab);
		currentMonster.SetActive(true);
		currentMonster.transform.SetParent(MonsterParent);
		currentMonster.transform.localScale = Vector3.one * 18;
		currentMonster.transform.localPosition = Vector3.zero;
	}

	public void OnCreate(int wave) {
		WaveId = wave;
	}

	public void AddReduceUnit(bool add) {
		SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
		// MechEnemyBig is capped at one unit.
		if(add && unitAmount >= 1 && MonsterType == UnitValues.UnitType.MechEnemyBig) {
			ShowErrorMessage("cannot increase this type of enemy", null);
			return;
		}
		// Clamped to 1..10, so adding at 10 stays 10 and removing at 1 stays 1.
		unitAmount = add ? unitAmount + 1 : unitAmount - 1;
		unitAmount = unitAmount > 10 ? 10 : unitAmount;
		unitAmount = unitAmount < 1 ? 1 : unitAmount;
		unitCount.text = unitAmount.ToString();
		EditorWaveHandler.instance.UpdateShowTime();
	}

	public void ShowErrorMessage(string message, System.Action onConfirm) {
		EditorMessageScript.instance.ShowMessage(message, onConfirm);
	}

	public void OnShowTimeChanged(ref float showTimeInSeconds) {
		// With isGap the row adds one second per unit; otherwise it adds ceil(units/2). Example: 5
		// units, not a gap, running time 4 shows "4" and passes 7 on.
		int gapByUnit = isGap ? unitAmount : Mathf.CeilToInt(unitAmount / 2.0f);
		if(showTime != null) {
			showTime.text = showTimeInSeconds.ToString();
		}
		unitCount.text = unitAmount.ToString();
		showTimeInSeconds += gapByUnit;
	}

	/// <summary>
	/// Collects existing path keys in ascending order. A button press advances to the next key and
	/// wraps to the first. Any call also moves a missing path to the smallest key, or to 0 when no
	/// paths exist. Example with keys {0,2,5}: from 2 it goes to 5, and from 5 to 0.
	/// </summary>
	public void ChangePath(bool arrivedFromButton) {	
		if(arrivedFromButton) {
			SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
		}
		List<int> CreatedPaths = new List<int>();
		foreach(int path in LevelEditorPathCreation.instance.PathsDatas.Keys) {
			CreatedPaths.Add(path);
		}
		CreatedPaths.Sort(new IntSort());
		if(CreatedPaths.Contains(CurrentPath) && arrivedFromButton) {
			int indexOf =	CreatedPaths.IndexOf(CurrentPath);
			if(indexOf != CreatedPaths.Count - 1) {
				CurrentPath = CreatedPaths[indexOf + 1];
			} else {
				CurrentPath = CreatedPaths.Count > 0 ? CreatedPaths[0] : 0;
			}
		} else if(!CreatedPaths.Contains(CurrentPath)) {
			CurrentPath = CreatedPaths.Count > 0 ? CreatedPaths[0] : 0;
		}
		PathCount.text = CurrentPath.ToString();
	}

	public void Delete() {
		SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
		EditorWaveHandler.instance.OnDeleteMonsterItem(this);
	}

	public void OnClickItem() {
		SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
		EditorWaveHandler.instance.OnSelectMonsterItem(this);
	}

	void LateUpdate() {
		CheckIfHideMonster();
		CheckIfShowArrows();
	}

	private Vector3[] corners;

	private void CheckIfHideMonster() {
		if(currentMonster == null) { return; }
		// Visible only while the row's z lies strictly between the captured corners.
		bool activeStatus = transform.position.z > corners[0].z && transform.position.z < corners[1].z;
		if(EditorMessageScript.instance != null) {
			activeStatus = activeStatus ? !EditorMessageScript.instance.IsActive() : activeStatus;
		}
		if(_Hint.activeSelf) {
			activeStatus = false;
		}
		currentMonster.SetActive(activeStatus);
	}

	public void CheckIfShowArrows() {
		if(!IsSelected) { return; }
		// Arrows show only for the selected row, inside the view, and when its wave has more than
		// one monster.
		if(transform.position.z > corners[0].z && transform.position.z < corners[1].z && EditorWaveHandler.instance.MonstersData[WaveId].Count > 1) {
			EditorWaveHandler.instance.UpdateMonstersArrows(true, transform.position);
		} else {
			EditorWaveHandler.instance.UpdateMonstersArrows(false, transform.position);
		}
	}

	[SerializeField]
	private GameObject _Hint;
}

/// <summary>
/// Plain ascending order, used to sort path keys.
/// </summary>
public class IntSort : IComparer<int>
{
    public int Compare(int x, int y)
    {
        return x.CompareTo(y);
    }
}

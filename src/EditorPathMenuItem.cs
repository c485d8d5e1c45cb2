/*
 * One row of the path menu bound to PathType; its buttons pass select, end and delete to
 * LevelEditorPathCreation. UpdateButtons shows only Select on rows for other paths. The current
 * path's row shows Delete and End, and End is disabled once any of its PathData is marked isEnd.
 */
using UnityEngine;
using UnityEngine.UI;

public class EditorPathMenuItem : MonoBehaviour {

	public Button Select;

	public Button Delete;

	public Button End;

	public int PathType;

	void OnEnable(){
	}

	/// <summary>
	/// Hides the row when its path has no data.
	/// </summary>
	public void CheckData() {
		if(!LevelEditorPathCreation.instance.PathsDatas.ContainsKey(PathType)) {
			gameObject.SetActive(false);
			return;
		}
	}

	public void SelectPath() {
		SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
		LevelEditorPathCreation.instance.OnSelectPath(PathType);
	}

	public void EndPath() {
		SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
		LevelEditorPathCreation.instance.OnTryEndPath(PathType);
	}

	public void DeletePath() {
		SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
		LevelEditorPathCreation.instance.OnDeletePath(PathType);
	}

	public void UpdateButtons(int currentPathType) {
		if(currentPathType != PathType) {
			Select.gameObject.SetActive(true);
			Delete.gameObject.SetActive(false);
			End.gameObject.SetActive(false);
			return;
		}
		Select.gameObject.SetActive(false);
		Delete.gameObject.SetActive(true);
		End.gameObject.SetActive(true);
		bool canEnd = true;
		// A path with an end point already can't be ended again.
		foreach(PathData path in LevelEditorPathCreation.instance.PathsDatas[PathType]) {
			if(path.isEnd) {
				canEnd = false;
				break;
			}
		}
		End.interactable = canEnd;
	}
}

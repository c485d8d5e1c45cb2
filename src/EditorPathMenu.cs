/*
 * Left-side path panel that slides horizontally the same way the items panel slides vertically. It
 * caps paths at 3 through the create button. OnSelectedPath shows one row per existing path and
 * tells each row which path is current. While shown, it listens to ForceCloseEvent, and on opening
 * it asks the grid to refresh path start and end markers.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class EditorPathMenu : MonoBehaviour {

	public static EditorPathMenu instance;

	public Button CreatePathButton;

	public List<EditorPathMenuItem> PathsMenu = new List<EditorPathMenuItem>();

	private Vector3 _InPosition;

	private Vector3 _OutPosition;

	private bool _IsShowing;

	public Transform OpenCloseArrowImage;

	void Awake() {
		instance = this;
	}

	void Start(){
		SetLocationValues();
	}

	/// <summary>
	/// Clicks are ignored while the panel is hidden. At 3 paths the button is disabled instead of
	/// starting a new path.
	/// </summary>
	public void CreatePath() {
		if(_IsShowing == false) { return; }
		SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
		if(LevelEditorPathCreation.instance.PathsDatas.Count >= 3) {
			OnPathCountChanged();
			return;
		}
		LevelEditorInputHandler.instance.OnClickedPathCreate();
	}

	public void OnPathCountChanged() {
		// Interactable only while fewer than 3 paths exist.
		CreatePathButton.interactable = LevelEditorPathCreation.instance.PathsDatas.Count >= 3 ? false : true;
	}

	/// <summary>
	/// Rows whose PathType has no data are hidden; each remaining row updates its buttons against
	/// pathType.
	/// </summary>
	public void OnSelectedPath(int pathType) {
		foreach(EditorPathMenuItem item in PathsMenu) {
			if(!LevelEditorPathCreation.instance.PathsDatas.ContainsKey(item.PathType)) {
				item.gameObject.SetActive(false);
				continue;
			}
			item.gameObject.SetActive(true);
			item.UpdateButtons(pathType);
		}
	}

	/// <summary>
	/// y stays where it is. Example with canvas width 800 and panel width 200: in x = -400 + 100 =
	/// -300, out x = -400 - 86.96 ≈ -486.96.
	/// </summary>
	public void SetLocationValues() {
		Vector2 CanvasSize = GetComponentInParent<Canvas>().GetComponent<RectTransform>().sizeDelta;
		Vector2 PanelSize = GetComponent<RectTransform>().sizeDelta;
		_InPosition = new Vector3(-(CanvasSize.x / 2) + (PanelSize.x / 2), transform.localPosition.y, 0);
		_OutPosition = new Vector3(-(CanvasSize.x / 2) - (PanelSize.x / 2.3f), transform.localPosition.y, 0);
	}

	public void OpenClose(bool forceClose = false) {
		SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
		_IsShowing = forceClose ? false : _IsShowing == false;
		// The arrow turns to 180° when shown and back to 0 when hidden.
		OpenCloseArrowImage.localEulerAngles = _IsShowing ? new Vector3(0, 0, 180) : Vector3.zero;
		if(_IsShowing) {
			// Cancel anything that was in process when opening
			LevelEditorHandler.instance.CancelAll();
		} else {
			LevelEditorGrid.instance.HideCubes();
		}
		StartCoroutine(MoveInOut(_IsShowing));
	}

	private IEnumerator MoveInOut(bool goIn) {
		yield return null;
		float startTime = Time.time;
		float normalizeValue = 0;
		Vector3 startPosition = transform.localPosition;
		Vector3 targetPosition = goIn ? _InPosition : _OutPosition;
		if(goIn) {
			LevelEditorHandler.instance.ForceCloseEvent += ForceClose;
			LevelEditorGrid.instance.RefreshPathStartEnd();
		} else {
			LevelEditorHandler.instance.ForceCloseEvent -= ForceClose;
		}
		// Lerps over 0.3 s and stops early if _IsShowing flips during the move.
		while(normalizeValue < 1 && goIn == _IsShowing) {
			normalizeValue = (Time.time - startTime) / 0.3f;
			normalizeValue = normalizeValue > 1 ? 1 : normalizeValue;
			transform.localPosition = Vector3.Lerp(startPosition, targetPosition, normalizeValue);
			yield return null;
		}
	}

	private void ForceClose() {
		OpenClose(true);
	}

}

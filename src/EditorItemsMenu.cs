/*
 * Slides the level editor's bottom items panel between a shown and a hidden position.
 * SetLocationValues works out both positions from the canvas and panel heights. OpenClose flips
 * IsShowing, turns the arrow, notifies the prop handler and grid, and starts MoveInOut to animate.
 * While shown, the panel listens to the editor's ForceCloseEvent so other code can close it.
 */
using UnityEngine;
using System.Collections;

public class EditorItemsMenu : MonoBehaviour {

	private Vector3 _InPosition;

	private Vector3 _OutPosition;

	public bool IsShowing;

	public Transform OpenCloseArrowImage;

	void Start(){
		SetLocationValues();
	}

	/// <summary>
	/// x stays where it is. Example with canvas height 600 and panel height 200: in y = -300 + 100
	/// = -200, out y = -300 - 200/2.3 ≈ -386.96, so most of the panel drops below the canvas.
	/// </summary>
	public void SetLocationValues() {
		Vector2 CanvasSize = GetComponentInParent<Canvas>().GetComponent<RectTransform>().sizeDelta;
		Vector2 PanelSize = GetComponent<RectTransform>().sizeDelta;
		_InPosition = new Vector3(transform.localPosition.x, -(CanvasSize.y / 2) + (PanelSize.y / 2), 0);
		_OutPosition = new Vector3(transform.localPosition.x, -(CanvasSize.y / 2) - (PanelSize.y / 2.3f), 0);
	}

	public void OpenClose(bool forceClose = false) {
		SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
		// A forced close always ends hidden; otherwise the state flips.
		IsShowing = forceClose ? false : IsShowing == false;
		OpenCloseArrowImage.localEulerAngles = IsShowing ? new Vector3(0, 0, 270) : new Vector3(0, 0, 90);
		if(IsShowing) {
			// Cancel anything that was in process when opening
			LevelEditorHandler.instance.CancelAll();
			EditorPropHandler.instance.OnActiveMenu(true);
		} else {
			EditorPropHandler.instance.OnActiveMenu(false);
			LevelEditorGrid.instance.HideCubes();
		}
		StartCoroutine(MoveInOut(IsShowing));
		
	}

	/// <summary>
	/// Waits one frame, then lerps over 0.3 s; for example, 0.15 s in gives 0.5. The loop stops
	/// early if IsShowing changes, so a newer call takes over the motion.
	/// </summary>
	private IEnumerator MoveInOut(bool goIn) {
		yield return null;
		float startTime = Time.time;
		float normalizeValue = 0;
		Vector3 startPosition = transform.localPosition;
		Vector3 targetPosition = goIn ? _InPosition : _OutPosition;
		if(goIn) {
			// The subscription is added on every open and removed on close, so ForceClose only
			// fires while the panel is shown.
			LevelEditorHandler.instance.ForceCloseEvent += ForceClose;
			LevelEditorGrid.instance.ShowBuildAble();
		} else {
			LevelEditorHandler.instance.ForceCloseEvent -= ForceClose;
		}
		while(normalizeValue < 1 && goIn == IsShowing) {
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

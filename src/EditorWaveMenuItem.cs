/*
 * Slide-in panel for wave editing. SetLocationValues derives the in and out local positions from
 * the canvas and panel widths. OpenClose toggles IsShowing, turns the arrow and starts a
 * 0.3-second slide. Opening cancels other editor actions, re-runs Start on the current wave's
 * entries, and subscribes ForceClose to LevelEditorHandler.ForceCloseEvent. Closing hides the grid
 * cubes and unsubscribes.
 */
using UnityEngine;
using System.Collections;

public class EditorWaveMenuItem : MonoBehaviour 
{
    public static EditorWaveMenuItem instance;
    public bool IsShowing = false;
    private Vector3 _InPosition;
    private Vector3 _OutPosition;
    public Transform OpenCloseArrowImage;
    void Awake()
    {
        instance = this;
    }

	void Start () 
    {
        SetLocationValues();
	}

    public void SetLocationValues()
    {
        Vector2 canvasSize = GetComponentInParent<Canvas>().GetComponent<RectTransform>().sizeDelta;
        Vector2 itemSize = GetComponent<RectTransform>().sizeDelta;
        // E.g. canvas width 1920 and panel width 400 give an in x of 960 - 200 = 760 and an out x
        // of 960 + 400/2.05 ≈ 1155.
        _InPosition = new Vector3(canvasSize.x / 2 - itemSize.x/2, transform.localPosition.y,0);
        _OutPosition = new Vector3(canvasSize.x / 2 + itemSize.x/2.05f, transform.localPosition.y, 0);
    }
	
    public void OpenClose(bool forceClose = false)
    {
        SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
        // forceClose always closes; otherwise the state toggles.
        IsShowing = forceClose ? false : !IsShowing;
        OpenCloseArrowImage.localEulerAngles = !IsShowing ? new Vector3(0, 0, 180) : Vector3.zero;
        if (IsShowing)
        {
            LevelEditorHandler.instance.CancelAll();
            if (EditorWaveHandler.instance.MonstersData.ContainsKey(EditorWaveHandler.instance.CurrentWave))
            {
                foreach (int itemIndex in EditorWaveHandler.instance.MonstersData[EditorWaveHandler.instance.CurrentWave].Keys)
                {
                    EditorWaveHandler.instance.MonstersData[EditorWaveHandler.instance.CurrentWave][itemIndex].Start();
                }
            }
        }
        else
            LevelEditorGrid.instance.HideCubes();
        StartCoroutine(MoveInOut(IsShowing));
    }

    private IEnumerator MoveInOut(bool goIn)
    {
        // Waits one frame before reading the start position.
        yield return null;
        float startTime = Time.time;
        float normalizeValue = 0f;
       Vector3 startPosition = transform.localPosition;
       Vector3 targetPosition = goIn ? _InPosition : _OutPosition;
       if (goIn)
       {
           // Subscribing only while open lets ForceCloseEvent close the panel.
           LevelEditorHandler.instance.ForceCloseEvent += ForceClose;
       }
       else
       {
           LevelEditorHandler.instance.ForceCloseEvent -= ForceClose;
       }
       // The loop stops if IsShowing flips mid-slide, so a newer coroutine takes over from the
       // current position.
       while (normalizeValue < 1 && goIn == IsShowing)
       {
           normalizeValue = (Time.time - startTime) / (0.3f);
           normalizeValue = normalizeValue > 1 ? 1 : normalizeValue;
           transform.localPosition = Vector3.Lerp(startPosition, targetPosition, normalizeValue);
           yield return null;
       }
    }

    private void ForceClose()
    {
        OpenClose(true);
    }
}

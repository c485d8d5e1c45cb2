/*
 * One row in the wave list. RefreshWaveText gives it a zero-based WaveId and a label one higher,
 * and Select and Delete forward to the handler. While selected, it shows the reorder arrows each
 * frame only if its z lies between the scroll view's first two world corners and more than one
 * wave exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class EditorWaveItem : MonoBehaviour 
{
    public int WaveId;
    public GameObject DeleteButton;
    public Text WaveText;
    public Image BackImage;
    public bool IsSelected = false;
    public RectTransform ScrollView;
    private Vector3[] corners;
	// Use this for initialization
	void Start () 
    {
        // The corners are captured once in Start, so later moves of the scroll view aren't seen.
        corners = new Vector3[4];
        ScrollView.GetWorldCorners(corners);       
	}

    public void RefreshWaveText(int waveId)
    {
        WaveId = waveId;
        // True only for WaveId above 0, so the first wave's row shows no delete button.
        DeleteButton.SetActive(WaveId+1 > 1);
        WaveText.text = "Wave " + (WaveId + 1);
    }
	
    public void Select()
    {
        if (Time.timeSinceLevelLoad > 1)
            SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
        EditorWaveHandler.instance.OnSelectWave(this);
    }

    public void Delete()
    {
        SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
        EditorWaveHandler.instance.OnDeleteWaveItem(this);
    }

    public void LateUpdate()
    {
        if (IsSelected)
        {

            if (transform.position.z > corners[0].z && transform.position.z < corners[1].z && EditorWaveHandler.instance.WaveItems.Count > 1)
            {
                EditorWaveHandler.instance.UpdateWaveArrows(true, this, transform.position);
            }
            else
            {
                EditorWaveHandler.instance.UpdateWaveArrows(false, this, transform.position);
            }
        }
    }
	
}

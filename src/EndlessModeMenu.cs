/*
 * Endless-mode panel that opens and closes through PanelsController and, on each enable, shows the
 * top wave saved under "MaxWaveEndlessMode".
 */
using UnityEngine;
using UnityEngine.UI;

public class EndlessModeMenu : MonoBehaviour
{
    [SerializeField]
    private Text _TopWaveText;

    public void Show()
    {
        SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
        PanelsController.instance.ShowHidePanel(gameObject, true, null);
    }

    public void Exit()
    {
        SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
        PanelsController.instance.ShowHidePanel(gameObject, false, null);
    }

    private void OnEnable()
    {
        _TopWaveText.text = GetMaxWavePassed();
    }

    private string GetMaxWavePassed()
    {
        int wave = UserData.GetInt("MaxWaveEndlessMode");
        // A stored value of 0 or below shows "Unplayed".
        return wave > 0 ? "Top Wave - " + wave : "Unplayed";
    }
}

/*
 * Sound settings panel: two sliders set effects and music volume, and two buttons toggle mute, all
 * saved in UserData. SetSlidersAndButtons reads the saved state back into the controls and into
 * SoundHandler; the mute toggles call it after flipping their flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundMenu : MonoBehaviour
{
    [SerializeField]
    Slider _FXSlider;
    [SerializeField]
    Slider _MusicSlider;
    [SerializeField]
    Button _FXButton;
    [SerializeField]
    Button _MusicButton;
    bool _IsMuteFX;
    bool _IsMuteMusic;

    public GameObject ExitButton;

    void Awake ()
    {
        _FXSlider.onValueChanged.AddListener (OnValueChangeFX);
        _MusicSlider.onValueChanged.AddListener (OnValueChangeMusic);
        _FXButton.onClick.AddListener (FXOnClick);
        _MusicButton.onClick.AddListener (MusicOnClick);
    }

    void Start ()
    {
        SetSlidersAndButtons ();
    }

    void OnValueChangeFX (float sliderValue)
    {
        // While muted, slider moves are saved but not applied, so the volume stays 0.
        if (!_IsMuteFX)
            SoundHandler.instance.FxVolume = sliderValue;

        // Slider values 0..1 are stored as whole percents, e.g. 0.374 saves 37. Zero is not saved,
        // so muting keeps the last nonzero volume for unmuting.
        if (sliderValue != 0)
            UserData.SetInt ("FXVolume", Mathf.RoundToInt(sliderValue * 100));

    }
    void OnValueChangeMusic (float sliderValue)
    {
        if (!_IsMuteMusic)
            SoundHandler.instance.MusicVolume = sliderValue;

        if (sliderValue != 0)
            UserData.SetInt ("MusicVolume", Mathf.RoundToInt(sliderValue * 100));
    }


    public void FXOnClick ()
    {
        SoundHandler.Play (this.gameObject, SoundHandler.SoundId.Click);
        bool mute = UserData.GetInt ("FXMute") == 1;
        UserData.SetInt ("FXMute", mute ? 0 : 1);
        SetSlidersAndButtons ();
    }
    public void MusicOnClick ()
    {
        SoundHandler.Play (this.gameObject, SoundHandler.SoundId.Click);
        bool mute = UserData.GetInt ("MusicMute") == 1;
        UserData.SetInt ("MusicMute", mute ? 0 : 1);
        SetSlidersAndButtons ();
    }

    public void SetSlidersAndButtons ()
    {
        _IsMuteFX = UserData.GetInt ("FXMute") == 1;
        _IsMuteMusic = UserData.GetInt ("MusicMute") == 1;
        Color mutedColor = new Color (0.5f, 0.5f, 0.5f, 0.5f);
        _MusicButton.image.color = _IsMuteMusic ? mutedColor : Color.white;
        _FXButton.image.color = _IsMuteFX ? mutedColor : Color.white;

        // Assigning a slider fires onValueChanged if the value changes. The mute flags are already
        // set, so a muted slider's 0 is neither applied nor saved.
        _MusicSlider.value = _IsMuteMusic ? 0 : UserData.GetInt ("MusicVolume") * 0.01f;
        _FXSlider.value = _IsMuteFX ? 0 : UserData.GetInt ("FXVolume") * 0.01f;

        // Applied here as well because the slider callback does not fire when the value is
        // unchanged.
        SoundHandler.instance.FxVolume = _FXSlider.value;
        SoundHandler.instance.MusicVolume = _MusicSlider.value;
    }

    public void RestoreOnClick ()
    {
        IAPMobile.instance.Restore ();
    }
}

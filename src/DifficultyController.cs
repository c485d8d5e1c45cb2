/*
 * Lets the player pick a difficulty with three or five buttons and stores its name in UserData,
 * under a separate key for custom maps. The chosen button shows CurrentStateSprite, the others
 * UnsetStateSprite, and OnDifficultyChange fires on each change. Two static helpers map the stored
 * name onto two different number scales.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class DifficultyController : MonoBehaviour
{
    public event Action OnDifficultyChange;

    public const string Easy = "Easy";
    public const string Normal = "Normal";
    public const string Hard = "Hard";
    public const string Challange = "Challange";
    public const string Extreme = "Extreme";

    [SerializeField]
    private Sprite CurrentStateSprite;

    [SerializeField]
    private Sprite UnsetStateSprite;

    [SerializeField]
    private Button _Easy;

    [SerializeField]
    private Button _Normal;

    [SerializeField]
    private Button _Hard;

    [SerializeField]
    private Button _Challange;

    [SerializeField]
    private Button _Extreme;

    [SerializeField]
    private bool _CustomMaps = false;

    private string _PrefKey;

    private void OnEnable()
    {
        // Resolved on every enable, so ChangeDifficulty writes to the key that matches
        // _CustomMaps.
        _PrefKey = _CustomMaps ? "CurrentDifficultyCustom" : "CurrentDifficulty";

        string currentState = UserData.GetString(_PrefKey);

        // With no stored choice yet, Easy is used and saved.
        if (string.IsNullOrEmpty(currentState))
        {
            currentState = Easy;
            UserData.SetString(_PrefKey, Easy);
        }

        // Listeners from an earlier enable are dropped first, so one tap changes the difficulty once.
        foreach (Button button in new[] { _Easy, _Normal, _Hard, _Challange, _Extreme }) if (button != null) button.onClick.RemoveAllListeners();

        _Easy.onClick.AddListener(() => ChangeDifficulty(Easy));

        _Normal.onClick.AddListener(() => ChangeDifficulty(Normal));

        _Hard.onClick.AddListener(() => ChangeDifficulty(Hard));

        // _Extreme is wired only together with _Challange, so a five-button setup needs both. With
        // three buttons, a stored Challange or Extreme is forced down to Hard, which also plays
        // the click and raises OnDifficultyChange.
        if (_Challange != null)
        {
            _Challange.onClick.AddListener(() => ChangeDifficulty(Challange));
        
            _Extreme.onClick.AddListener(() => ChangeDifficulty(Extreme));
        }
        else if (GetDiffucilty(_CustomMaps) > 1)
        {
            Debug.Log("GetDiffucilty(_CustomMaps) " + GetDiffucilty(_CustomMaps));
            currentState = Hard;
            ChangeDifficulty(Hard);
        }

        SetButtonsSprites(currentState);
    }

    private void ChangeDifficulty(string state)
    {
        SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
        UserData.SetString(_PrefKey, state);
        SetButtonsSprites(state);

        if (OnDifficultyChange != null)
        {
            OnDifficultyChange();
        }
    }

    private void SetButtonsSprites(string state)
    {
        _Easy.image.sprite = StateSprite(state == Easy);
        _Normal.image.sprite = StateSprite(state == Normal);
        _Hard.image.sprite = StateSprite(state == Hard);

        if (_Challange != null)
        {
            _Challange.image.sprite = StateSprite(state == Challange);
            _Extreme.image.sprite = StateSprite(state == Extreme);
        }
    }

    private Sprite StateSprite(bool active)
    {
        return active ? CurrentStateSprite : UnsetStateSprite;
    }

    /// <summary>
    /// Easy maps to -1, up to Extreme at 3; any other stored text counts as Normal (0).
    /// </summary>
    public static int GetDiffucilty(bool customLevel)
    {
        string key = customLevel ? "CurrentDifficultyCustom" : "CurrentDifficulty";
        string state = UserData.GetString(key);
        switch (state)
        {
            case Easy:
                return -1;

            case Normal:
                return 0;

            case Hard:
                return 1;

            case Challange:
                return 2;

            case Extreme:
                return 3;

            default:
                return 0;
        }
    }

    /// <summary>
    /// Always reads the non-custom key and uses a scale one higher: Easy is 0, Extreme is 4, and
    /// unknown text is Normal (1).
    /// </summary>
    public static int GetDiffuciltySinglePlayer()
    {
        string state = UserData.GetString("CurrentDifficulty");

        switch (state)
        {
            case Easy:
                return 0;
            case Normal:
                return 1;
            case Hard:
                return 2;
            case Challange:
                return 3;
            case Extreme:
                return 4;
            default:
                return 1;
        }
    }
}

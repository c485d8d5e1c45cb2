/*
 * Scene controller for the boost buttons: it creates the four boost objects with their count
 * labels and save keys, and runs their timed effects as coroutines. It also slides the button
 * column in and out and routes button presses into InputHandler.PositionBasedAction, so the next
 * world click fires the selected boost. The buildbox button doubles as the toggle that opens the
 * column; a ground click closes it through OnGroundClickCustomAction. A spinning indicator and an
 * info panel mark the selection. In the main menu the component destroys itself before creating
 * anything.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class BoostsHandler : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; the boost classes reach the handler through this.
    /// </summary>
    public static BoostsHandler instance;

    const float _BoostIndicationSpinnigSpeed = 40f;
    const float _AnimDuration = 0.1f;

    [SerializeField]
    Transform _BoostIndication;
    [SerializeField]
    Text[] _BoostCountTexts;
    /// <summary>
    /// Indexed by the numbers passed to SetInfo: 0 heal, 1 soldiers, 2 air strike, 3 buildbox.
    /// </summary>
    readonly string[] _BoostInfoStrings = new string[]
    {
        "heal all units\n" +
        "and revive lost ones\n" +
        "<color=yellow>click any where</color>",

        "call 2 soliders\n" +
        "to help in battle\n" +
        "<color=yellow>click on path</color>",

        "lunch a missle to\n" +
        "attack enemys in range\n" +
        "<color=yellow>click any where</color>",

        "get extra 500 buildbox\n" +
        "to build towers\n" +
        "<color=yellow>click any where</color>"
    };
    BoostsBuildbox _BoostsBuildbox;
    BoostsHeal _BoostsHeal;
    BoostsAirStrike _BoostsAirStrike;
    BoostsSolidersCall _BoostsSolidersCall;
    [SerializeField]
    RectTransform _BoostInfo;
    [SerializeField]
    Text _BoostInfoText;
    [SerializeField]
    Transform[] BoostButtonsTransform;



    /// <summary>
    /// True while the column is shown or sliding in; the slide coroutines compare against it to
    /// cancel themselves.
    /// </summary>
    bool _BoostsIn;
    /// <summary>
    /// Offset the buttons slide out to when hidden.
    /// </summary>
    Vector3 _Right = new Vector3 (100, 0, 0);

    /// <summary>
    /// Raised by UpdateBoostCount; each boost's SetText is subscribed, so every label rereads its
    /// saved count.
    /// </summary>
    public event System.Action UpdateBoostOnPurchase;

    void Awake ()
    {
        instance = this;
    }

    void Start ()
    {
        if (GameHandler.instance.MainMenu)
        {
            Destroy (this);
            return;
        }
        // Label order differs from info string order: labels are buildbox 0, air strike 1,
        // soldiers 2, heal 3.
        _BoostsBuildbox = new BoostsBuildbox (_BoostCountTexts[0], "BuildBoxPrefs");
        _BoostsHeal = new BoostsHeal (_BoostCountTexts[3], "HealUnitsPrefs");
        _BoostsAirStrike = new BoostsAirStrike (_BoostCountTexts[1], "AirStrikePrefs");
        _BoostsSolidersCall = new BoostsSolidersCall (_BoostCountTexts[2], "SolidersCallPrefs");
    }

    public void RunMethods (System.Action start, System.Action<float> run, System.Action finish, float duration)
    {
        StartCoroutine (RunMethodsC (start, run, finish, duration));
    }
    /// <summary>
    /// start runs in the calling frame. run then gets progress clamped to 0..1 once per frame,
    /// starting with 0 in that same frame because Time.time does not advance within a frame. finish
    /// runs on the frame after run received 1. With duration 1.5, a frame 0.75 s in passes 0.5. Any
    /// of the three may be null.
    /// </summary>
    IEnumerator RunMethodsC (System.Action start, System.Action<float> run, System.Action finish, float duration)
    {
        if (start != null)
            start ();

        float startTime = Time.time;
        float normalize = 0;
        while (normalize < 1)
        {
            normalize = (Time.time - startTime) / duration;
            normalize = normalize > 1 ? 1 : normalize;
            if (run != null)
                run (normalize);

            yield return null;
        }
        if (finish != null)
            finish ();
    }

    public void ShowBuyMoreBoosts (BoostBase.BoostType type)
    {
        // Opens the purchase panel only if it is not already shown.
        if (!BuyBoost.instance.gameObject.activeSelf)
            BuyBoost.instance.Show (type);
    }

    public void UpdateBoostCount ()
    {
        if (UpdateBoostOnPurchase != null)
            UpdateBoostOnPurchase ();
    }

    void Update ()
    {
        SpinButtonIndication ();
    }

    /// <summary>
    /// While the column is hidden the first press only opens it; once it is shown, the same button
    /// selects the buildbox boost.
    /// </summary>
    public void BuildBoxOnClick ()
    {
        SoundHandler.Play (this.gameObject, SoundHandler.SoundId.Click);
        if (_BoostsIn)
            ActualBuildBoxOnClick ();
        else
            ShowButtons ();

        InputHandler.instance.RayCastClickSkip = true;

    }
    void ActualBuildBoxOnClick ()
    {
        if (!_BoostsBuildbox.IsAvailableAndReady ())
            return;
        // Delegate equality matches the same boost instance and method, so pressing the selected
        // boost's button again deselects it.
        if (InputHandler.instance.PositionBasedAction == _BoostsBuildbox.BoostClicked)
        {
            UnSelect ();
            return;
        }
        InputHandler.instance.PositionBasedAction = _BoostsBuildbox.BoostClicked;
        // Always true here, since ActualBuildBoxOnClick is reached only while the column is shown.
        if (_BoostsIn)
        {
            InputHandler.instance.RayCastClickSkip = true;
            _BoostIndication.gameObject.SetActive (true);
            RectTransform rect = GameObject.Find ("Button - Buildbox").GetComponent<RectTransform> ();
            _BoostIndication.position = rect.transform.position;
            SetInfo (3, rect);
        }
    }
    public void AirStrikeOnClick ()
    {
        SoundHandler.Play (this.gameObject, SoundHandler.SoundId.Click);
        if (!_BoostsAirStrike.IsAvailableAndReady ())
            return;
        if (InputHandler.instance.PositionBasedAction == _BoostsAirStrike.BoostClicked)
        {
            UnSelect ();
            return;
        }
        // Unlike buildbox, this selects the boost even when the column is hidden; the indicator
        // and info panel appear only while it is shown.
        InputHandler.instance.PositionBasedAction = _BoostsAirStrike.BoostClicked;
        if (_BoostsIn)
        {
            InputHandler.instance.RayCastClickSkip = true;
            _BoostIndication.gameObject.SetActive (true);
            RectTransform rect = GameObject.Find ("Button - Airstrike").GetComponent<RectTransform> ();
            _BoostIndication.position = rect.transform.position;
            SetInfo (2, rect);
        }
    }
    public void SolidersCallOnClick ()
    {
        SoundHandler.Play (this.gameObject, SoundHandler.SoundId.Click);
        if (!_BoostsSolidersCall.IsAvailableAndReady ())
            return;
        if (InputHandler.instance.PositionBasedAction == _BoostsSolidersCall.BoostClicked)
        {
            UnSelect ();
            return;
        }
        InputHandler.instance.PositionBasedAction = _BoostsSolidersCall.BoostClicked;
        if (_BoostsIn)
        {
            InputHandler.instance.RayCastClickSkip = true;
            _BoostIndication.gameObject.SetActive (true);
            RectTransform rect = GameObject.Find ("Button - Soliders").GetComponent<RectTransform> ();
            _BoostIndication.position = rect.transform.position;
            SetInfo (1, rect);
        }
    }
    public void HealUnitsOnClick ()
    {
        SoundHandler.Play (this.gameObject, SoundHandler.SoundId.Click);
        if (!_BoostsHeal.IsAvailableAndReady ())
            return;
        if (InputHandler.instance.PositionBasedAction == _BoostsHeal.BoostClicked)
        {
            UnSelect ();
            return;
        }
        InputHandler.instance.PositionBasedAction = _BoostsHeal.BoostClicked;
        if (_BoostsIn)
        {
            InputHandler.instance.RayCastClickSkip = true;
            _BoostIndication.gameObject.SetActive (true);
            RectTransform rect = GameObject.Find ("Button - Heal").GetComponent<RectTransform> ();
            _BoostIndication.position = rect.transform.position;
            SetInfo (0, rect);
        }
    }

    /// <summary>
    /// Sets the panel width per boost and places the panel left of the button, offset by half its
    /// own width plus half the button's width, e.g. 125/2 + 60/2 = 92.5 for a 60-wide button.
    /// </summary>
    void SetInfo (int boostType, RectTransform button)
    {
        float width = 100;
        switch (boostType)
        {
            case 0:
                width = 110;
                break;
            case 1:
                width = 90;
                break;
            case 2:
                width = 120;
                break;
            case 3:
                width = 125;
                break;
        }
        _BoostInfo.sizeDelta = new Vector2 (width, _BoostInfo.sizeDelta.y);
        float x = _BoostInfo.sizeDelta.x / 2 + button.sizeDelta.x / 2;
        _BoostInfo.localPosition = new Vector3 (button.localPosition.x - x, button.localPosition.y, 0);
        _BoostInfoText.text = _BoostInfoStrings[boostType];
        _BoostInfo.gameObject.SetActive (true);
    }

    /// <summary>
    /// Clears the pending world-click action and the skip flag, so a later world click no longer
    /// fires a boost.
    /// </summary>
    void UnSelect ()
    {
        InputHandler.instance.PositionBasedAction = null;
        InputHandler.instance.RayCastClickSkip = false;
        _BoostIndication.gameObject.SetActive (false);
    }

    #region Button Transforms

    void ShowButtons ()
    {
        if (_BoostsIn)
            return;
        _BoostInfo.gameObject.SetActive (false);
        for (int i = 0; i < BoostButtonsTransform.Length; i++)
        {
            // Staggered 0.1 s per button in array order; HideButtons reverses the stagger so the
            // last button leaves first.
            StartCoroutine (InOutButtons (true, BoostButtonsTransform[i], i * _AnimDuration));
        }
        _BoostsIn = true;
        // Paired with the unsubscribe in HideButtons; the _BoostsIn guards keep it from being
        // added twice.
        InputHandler.instance.OnGroundClickCustomAction += HideButtons;
    }

    void HideButtons ()
    {
        if (!_BoostsIn)
            return;
        _BoostInfo.gameObject.SetActive (false);
        for (int i = 0; i < BoostButtonsTransform.Length; i++)
        {
            StartCoroutine (InOutButtons (false, BoostButtonsTransform[i],
                (BoostButtonsTransform.Length - 1 - i) * _AnimDuration));
        }
        _BoostsIn = false;
        InputHandler.instance.OnGroundClickCustomAction -= HideButtons;
        _BoostIndication.gameObject.SetActive (false);
    }
    /// <summary>
    /// Started before _BoostsIn is flipped, and a coroutine runs to its first yield inside
    /// StartCoroutine, so the opening check passes. If the state flips back mid-slide, the loop
    /// check stops this slide and leaves the button to the new one.
    /// </summary>
    IEnumerator InOutButtons (bool goIn, Transform tran, float wait)
    {
        if (_BoostsIn == goIn)
            yield break;
        yield return new WaitForSeconds (wait);
        float startTime = Time.time;
        float normalize = 0;
        // Only y is kept; x slides between 0 and 100 and z is set to 0.
        Vector3 from = new Vector3 (0, tran.localPosition.y, 0);
        Vector3 to = new Vector3 (0, tran.localPosition.y, 0) + _Right;
        if (goIn)
        {
            tran.gameObject.SetActive (true);
            from = new Vector3 (0, tran.localPosition.y, 0) + _Right;
            to = new Vector3 (0, tran.localPosition.y, 0);
        }
        while (normalize < 1)
        {
            if (goIn != _BoostsIn)
                yield break;
            normalize = (Time.time - startTime) / _AnimDuration;
            normalize = normalize > 1 ? 1 : normalize;
            tran.localPosition = Vector3.Lerp (from, to, normalize);
            yield return null;
        }
        // A button is deactivated only after it finishes sliding out.
        if (!goIn)
            tran.gameObject.SetActive (false);
    }
    #endregion

    void SpinButtonIndication ()
    {
        if (_BoostIndication.gameObject.activeSelf)
        {
            // Spins 40 degrees per second about Z while shown.
            _BoostIndication.eulerAngles += new Vector3 (0, 0, 1) * _BoostIndicationSpinnigSpeed * Time.deltaTime;
        }
    }
}

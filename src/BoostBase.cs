/*
 * Base for the consumable boosts: it loads each boost's saved count into a UI label. On a world
 * click that the subclass accepts, it spends one use and hands BoostStart, BoostRun and
 * BoostFinish to BoostsHandler.RunMethods for _TimeDuration seconds. A positive _CoolDownTime then
 * makes IsAvailableAndReady false and drives a blocker image until the cooldown ends. Subclass
 * constructors set MyType and the timings, then call OnCreate.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class BoostBase
{
    public enum BoostType
    {
        Buildbox,
        AirStrike,
        SolidersCall,
        Heal
    }

    protected BoostType MyType;
    /// <summary>
    /// Starts true so a boost is usable at once; it is false only while a cooldown runs.
    /// </summary>
    protected bool _DidFinish = true;
    protected float _CoolDownTime;
    protected float _TimeDuration;
    protected int _BoostCount;
    protected string _BoostPrefKey;
    protected Vector3 _ClickPosition;
    Text _BoostCountText;
    Image _CoolDownImage;

    protected abstract bool CheckClickPosition (Vector3 clickPosition);
    protected abstract void BoostStart ();

    /// <summary>
    /// Finds the blocker image under the label's parent Button and subscribes SetText to purchase
    /// updates, so the label and _BoostCount reload from UserData after a purchase.
    /// </summary>
    protected void OnCreate (Text text, string key)
    {
        if (MultiplayerHandler.IsMultiplayer ())
            return;
        _BoostCountText = text;
        _BoostPrefKey = key;
        _CoolDownImage = Calculations.FindDeepChild (text.GetComponentInParent<Button> ().transform, "Image - Blocker", false).GetComponent<Image> ();
        _CoolDownImage.gameObject.SetActive (false);
        BoostsHandler.instance.UpdateBoostOnPurchase += SetText;
        SetText ();
    }
    void SetText ()
    {
        _BoostCount = UserData.GetInt (_BoostPrefKey);
        // Counts above 99 display as 99+, e.g. 150 shows 99+.
        _BoostCountText.text = _BoostCount > 99 ? "99+" : _BoostCount.ToString ();
    }
    void UpdateValues (int amount)
    {
        _BoostCount = amount;
        UserData.SetInt (_BoostPrefKey, amount);
        _BoostCountText.text = amount > 99 ? "99+" : amount.ToString ();
    }

    public bool IsAvailableAndReady ()
    {
        if (!_DidFinish)
            return false;
        return true;
    }

    public void BoostClicked (Vector3 clickPosition)
    {
        // With none left, the click opens the purchase panel instead and nothing is spent.
        if (_BoostCount <= 0)
        {
            BoostsHandler.instance.ShowBuyMoreBoosts (MyType);
            return;
        }
        if (!CheckClickPosition (clickPosition))
            return;

        _ClickPosition = clickPosition;

        // One use is deducted and written to UserData before the effect starts.
        UpdateValues (_BoostCount - 1);
        BoostsHandler.instance.RunMethods (BoostStart, BoostRun, BoostFinish, _TimeDuration);

        if (_CoolDownTime > 0)
        {
            _DidFinish = false;
            SetCounter ();
        }
    }

    void SetCounter ()
    {
        BoostsHandler.instance.RunMethods (
            () =>
            {
                _CoolDownImage.gameObject.SetActive (true);
            },
            (fillAmount) =>
            {
                // fillAmount is the cooldown's 0..1 progress, so the blocker starts full and
                // empties; 2 s into a 5 s cooldown it is 0.6 full.
                _CoolDownImage.fillAmount = 1 - fillAmount;
            },
            () =>
            {
                _CoolDownImage.gameObject.SetActive (false);
                _DidFinish = true;
            },
            _CoolDownTime);
    }

    protected virtual void BoostRun (float normalizeTime) { }
    protected virtual void BoostFinish () { }
}

/*
 * Air strike boost: a missile drops onto the clicked point over 1.5 s, with a red marker shown
 * there. Then an explosion effect appears and every unit found around that point gets
 * ChangeHealth(150, 1); a 5 s cooldown follows.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoostsAirStrike : BoostBase
{
    const float _TopY = 40;
    const float _GroundY = -3f;

    Transform _Missile;

    GameObject _RedPointer;

    public BoostsAirStrike (Text text, string key)
    {
        MyType = BoostType.AirStrike;
        _TimeDuration = 1.5f;
        _CoolDownTime = 5f;
        OnCreate (text, key);
    }

    protected override bool CheckClickPosition (Vector3 clickPosition)
    {
        return true;
    }

    protected override void BoostStart ()
    {
        SoundHandler.Play (null, SoundHandler.SoundId.HealBoost);
        GameObject missle = ReferanceHandler.instance.Get (ReferanceHandler.instance.MissleBoostObject);
        missle.SetActive (true);
        _Missile = missle.transform;
        _Missile.position = new Vector3 (_ClickPosition.x, _TopY, _ClickPosition.z);
        _RedPointer = ReferanceHandler.instance.Get (ReferanceHandler.instance.RedPointerIndiscation);
        _RedPointer.transform.position = _ClickPosition + Vector3.up;
        _RedPointer.SetActive (true);
    }

    protected override void BoostRun (float normalizeTime)
    {
        // Falls linearly from y = 40 at the start to y = 3 at the end (40 - 37 × 1); halfway
        // through it is at 21.5.
        _Missile.position = new Vector3 (_ClickPosition.x, _TopY - 37 * normalizeTime, _ClickPosition.z);
        // The marker goes away at 85% of the drop, about 1.275 s in; nulling it makes this happen
        // only once.
        if (normalizeTime > 0.85f && _RedPointer != null)
        {
            _RedPointer.SetActive (false);
            _RedPointer = null;
        }
    }

    protected override void BoostFinish ()
    {
        base.BoostFinish ();
        GameObject effect = ReferanceHandler.instance.Get (ReferanceHandler.instance.MissleBoostEffect);
        effect.SetActive (true);
        effect.transform.position = _ClickPosition;
        _Missile.gameObject.SetActive (false);

        // Queries DistanceObserver around the click point; a null list and null entries are both
        // skipped.
        var list = DistanceObserver.instance.GetUnitsInArea (true, 12, _ClickPosition);
        if (list != null)
        {
            foreach (var unit in list)
            {
                if (unit != null)
                    unit.ChangeHealth (150f, 1);
            }
        }
    }
}

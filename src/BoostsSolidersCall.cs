/*
 * Soldier call boost: a click on a path drops two soldiers by parachute from y = 40 to the ground
 * over 2.5 s, then sends them along that path near the click point. The soldier prefab is chosen
 * once from saved progress. Spawned soldiers and parachutes are kept in two lists that BoostStart
 * fills, BoostRun and BoostFinish index by position, and BoostFinish empties at the end of each
 * run.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class BoostsSolidersCall : BoostBase
{
    const int _SolidersCount = 2;

    const int _TopY = 40;

    /// <summary>
    /// Cached on first use by GetSoliderIndex.
    /// </summary>
    int? _SoliderIndex;

    List<UnitFriendly> _Soliders = new List<UnitFriendly> ();
    List<GameObject> _Parachutes = new List<GameObject> ();

    public BoostsSolidersCall (Text text, string key)
    {
        MyType = BoostType.SolidersCall;
        _TimeDuration = 2.5f;
        _CoolDownTime = 5f;
        OnCreate (text, key);
    }

    protected override bool CheckClickPosition (Vector3 clickPosition)
    {
        // A click off a path shows a negative indication and cancels the boost before anything is
        // spent.
        bool can = PathsHandler.instance.IsInPath (clickPosition);
        if (!can)
            IndicationHandler.instance.ShowPathClickIndication (clickPosition, false);
        return can;
    }

    protected override void BoostStart ()
    {
        SoundHandler.Play (null, SoundHandler.SoundId.HealBoost);
        for (int i = 0; i < _SolidersCount; i++)
        {
            // Offsets are (i - 0.5) × 5 along x: -2.5 for the first soldier and +2.5 for the
            // second.
            Vector3 pos = (_ClickPosition + Vector3.right * ((i - 0.5f) * 5));
            GameObject solider = GetSolider ();
            pos.y = _TopY;
            solider.transform.position = pos;
            solider.SetActive (true);
            _Soliders.Add (solider.GetComponent<UnitFriendly> ());
            GameObject parachute = ReferanceHandler.instance.Get (ReferanceHandler.instance.Parachute);
            // Scale is reset to 1 because BoostRun shrinks it toward 0 during landing.
            parachute.transform.localScale = Vector3.one;
            parachute.transform.SetParent (solider.transform);
            parachute.transform.localPosition = Vector3.zero;
            parachute.SetActive (true);
            _Parachutes.Add (parachute);
        }
    }
    protected override void BoostRun (float normalizeTime)
    {
        for (int i = 0; i < _SolidersCount; i++)
        {
            Vector3 pos = (_ClickPosition + Vector3.right * ((i - 0.5f) * 5));
            // Height falls linearly from 40 to 0; at 0.5 progress it is 20.
            pos.y = _TopY * (1 - normalizeTime);
            if (_Soliders[i] == null)
            {
                Debug.LogError ("Soilder is Null");
                continue;
            }
            _Soliders[i].transform.position = pos;
            if (normalizeTime > 0.8f)
            {
                // Past 0.8 the parachute shrinks from scale 1 toward 0 (0.5 at 0.9). Past 0.92 it
                // is detached and hidden, and the activeSelf check makes that happen only once.
                _Parachutes[i].transform.localScale = Vector3.one * ((1 - normalizeTime) * 5f);
                if (normalizeTime > 0.92f && _Parachutes[i].activeSelf)
                {
                    _Parachutes[i].transform.SetParent (null);
                    _Parachutes[i].SetActive (false);
                }
            }
        }
    }

    protected override void BoostFinish ()
    {
        base.BoostFinish ();
        var path = PathsHandler.instance.PositionInPaths (_ClickPosition);
        for (int i = 0; i < _SolidersCount; i++)
        {
            Vector3 pos = (_ClickPosition + Vector3.right * ((i - 0.5f) * 5));
            if (_Soliders[i] == null)
            {
                Debug.LogError ("Soilder is Null");
                continue;
            }
            _Soliders[i].transform.position = pos;
            // After landing at ±2.5, the soldiers walk to ±1 around the click point on the path
            // found there.
            pos = _ClickPosition + Vector3.right * ((i - 0.5f) * 2);
            _Soliders[i].GoToPosition (pos, path);

            GameObject aura = ReferanceHandler.instance.Get (ReferanceHandler.instance.ReviveAura);
            aura.transform.position = pos + Vector3.up * 0.1f;
            aura.SetActive (true);
        }
        // Emptied so the next activation's soldiers start at index 0 again.
        _Soliders.Clear ();
        _Parachutes.Clear ();
    }

    GameObject GetSolider ()
    {
        int i = GetSoliderIndex ();
        GameObject solider;
        switch (i)
        {
            case 0:
                solider = ReferanceHandler.instance.Get (ReferanceHandler.instance.SoliderCall1);
                break;
            case 1:
                solider = ReferanceHandler.instance.Get (ReferanceHandler.instance.SoliderCall2);
                break;
            case 2:
                solider = ReferanceHandler.instance.Get (ReferanceHandler.instance.SoliderCall3);
                break;
            default:
                solider = ReferanceHandler.instance.Get (ReferanceHandler.instance.SoliderCallFly);
                break;
        }
        return solider;
    }
    /// <summary>
    /// Picks the highest threshold the saved progress reaches: 0-1 gives 0, 2-4 gives 1, 5-7 gives
    /// 2, and 8 or more gives 3, which GetSolider maps to its default case. A negative value also
    /// gives 0. Read once per instance, so progress gained later is not seen.
    /// </summary>
    int GetSoliderIndex ()
    {
        if (!_SoliderIndex.HasValue)
        {
            int currentProgress = UserData.GetInt ("MaxLevelSoliders");
            int[] thresholds = { 0, 2, 5, 8 };
            int index = 0;
            for (int i = 0; i < thresholds.Length; i++)
            {
                if (currentProgress >= thresholds[i])
                    index = i;
            }
            _SoliderIndex = index;
        }
        return _SoliderIndex.Value;
    }

}

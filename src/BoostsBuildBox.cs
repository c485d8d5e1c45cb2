/*
 * Buildbox boost: it adds 500 buildbox to GameHandler at once and, over one second, spawns box
 * sprites from the click point. It sets no cooldown, so it is never blocked.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoostsBuildbox : BoostBase
{
    const int _giveAmount = 500;

    float _LastCreatedBox;

    public BoostsBuildbox (Text text, string key)
    {
        MyType = BoostType.Buildbox;
        _TimeDuration = 1f;
        OnCreate (text, key);
    }

    protected override bool CheckClickPosition (Vector3 clickPosition)
    {
        return true;
    }

    protected override void BoostStart ()
    {
        SoundHandler.Play (null, SoundHandler.SoundId.HealBoost);
        GameObject effect = ReferanceHandler.instance.Get (ReferanceHandler.instance.BuildBoxBoostEffect);
        effect.transform.position = _ClickPosition + Vector3.up * 2;
        effect.SetActive (true);
        GameHandler.instance.Buildbox += _giveAmount;
        GameHandler.instance.SetBuildboxIndicationText (_giveAmount);
        // Reset on each activation so sprite spawning restarts from the beginning of the run.
        _LastCreatedBox = 0;
    }

    protected override void BoostRun (float normalizeTime)
    {
        // Spawns only when normalized time passes the last spawn by more than 0.2, so a one-second
        // run yields at most four sprites, e.g. near 0.21, 0.42, 0.63 and 0.84.
        if (normalizeTime > _LastCreatedBox + 0.2f)
        {
            _LastCreatedBox = normalizeTime;
            GameObject effect = ReferanceHandler.instance.Get (ReferanceHandler.instance.BuildBoxBoostSprite);
            effect.transform.position = _ClickPosition + Vector3.up * 2;
            effect.SetActive (true);
        }
    }
}

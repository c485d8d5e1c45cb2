/*
 * Heal boost: applies ChangeHealth(10000, 10) to every living friendly unit on activation and
 * keeps GameHandler.HealBoost set for the one-second run, with a 5 s cooldown.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoostsHeal : BoostBase
{
	public BoostsHeal (Text text, string key)
	{
		MyType = BoostType.Heal;
		_TimeDuration = 1f;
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
		GameObject effect = ReferanceHandler.instance.Get (ReferanceHandler.instance.HealBoostEffect);
		effect.transform.position = _ClickPosition + Vector3.up * 2;
		effect.SetActive (true);
		// Cleared again in BoostFinish.
		GameHandler.instance.HealBoost = true;

		foreach (var unit in DistanceObserver.instance.UnitFriendly)
		{
            if (unit.IsAlive ())
                unit.ChangeHealth (10000f, 10);
		}
	}

	protected override void BoostFinish ()
	{
		base.BoostFinish ();
		GameHandler.instance.HealBoost = false;
	}
}

using System;
using UnityEngine;

/// <summary>
/// In-app purchases through the store's billing. The first IAPMobile is kept across scenes
/// (DontDestroyOnLoad) and is the instance. A hero bought here is unlocked by the caller's
/// onSuccess; Restore unlocks every hero the store reports as paid for.
/// </summary>
public class IAPMobile : MonoBehaviour
{
	public static IAPMobile instance;

	/// <summary>
	/// Store product ids of the heroes for sale, indexed by (int)UnitHero.HeroType - 1: Girl,
	/// Flying, Male. FatMale is free.
	/// </summary>
	public string[] HeroIapKeys = new string[] { "hero_girl", "hero_flying", "hero_male" };

	private void Awake()
	{
		if (instance != null && instance != this)
		{
			Destroy(gameObject);
			return;
		}

		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// onSuccess runs only when the store confirms the purchase.
	/// </summary>
	public void Buy(string key, Action onSuccess)
	{
		Store.Billing.Purchase(key, (bool paid) =>
		{
			if (paid)
			{
				onSuccess();
			}
			else
			{
				Debug.Log("Purchase of " + key + " failed");
			}
		});
	}

	public void Restore()
	{
		Store.Billing.RestorePurchases((string[] products) =>
		{
			int restored = 0;
			foreach (string product in products)
			{
				int index = Array.IndexOf(HeroIapKeys, product);
				if (index >= 0)
				{
					UserData.SetInt("HeroAvailable" + ((UnitHero.HeroType)(index + 1)).ToString(), 1);
					restored++;
				}
			}
			Debug.Log("Restored purchases: " + restored);
		});
	}
}

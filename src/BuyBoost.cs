using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The boost purchase panel ("BuyItem - Parent"). Show opens it for one boost; Buy pays a pack's
/// price in diamonds, adds the pack to that boost's saved count and has the boosts reload their
/// counts. With too few diamonds the diamond shop opens instead.
/// </summary>
public class BuyBoost : MonoBehaviour
{
	public static BuyBoost instance;

	/// <summary>
	/// Boosts added by one purchase.
	/// </summary>
	public const int PackSize = 3;
	/// <summary>
	/// Diamonds for one pack, indexed by BoostBase.BoostType: build box, air strike, soldiers call,
	/// heal.
	/// </summary>
	public static readonly int[] Prices = new int[] { 60, 45, 45, 30 };
	/// <summary>
	/// The saved counts, under the keys BoostsHandler gives each boost, indexed like Prices.
	/// </summary>
	static readonly string[] _PrefKeys = new string[] { Keys.BuildBoxPrefs, Keys.AirStrikePrefs, Keys.SolidersCallPrefs, Keys.HealUnitsPrefs };
	static readonly string[] _Names = new string[] { "Build Box", "Air Strike", "Soliders Call", "Heal" };

	[SerializeField]
	private Text _Name;
	[SerializeField]
	private Text _Owned;
	[SerializeField]
	private Text _Price;

	private BoostBase.BoostType _Type;

	/// <summary>
	/// Called by PanelMovingHelper, because the panel may stay inactive and never run Awake.
	/// </summary>
	public void SetInstance()
	{
		instance = this;
	}

	public void Show(BoostBase.BoostType type)
	{
		_Type = type;
		_Name.text = PackSize + " x " + _Names[(int)type];
		_Owned.text = "You have " + UserData.GetInt(_PrefKeys[(int)type]);
		_Price.text = Prices[(int)type].ToString();
		PanelsController.instance.ShowHidePanel(gameObject, true);
	}

	public void Buy()
	{
		SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
		int price = Prices[(int)_Type];
		if (CurrenciesHandler.instance.Diamond >= price)
		{
			CurrenciesHandler.instance.Diamond -= price;
			string key = _PrefKeys[(int)_Type];
			UserData.SetInt(key, UserData.GetInt(key) + PackSize);
			// The main menu's BoostsHandler has destroyed itself there, so only a game updates.
			if (BoostsHandler.instance != null)
			{
				BoostsHandler.instance.UpdateBoostCount();
			}
			PanelsController.instance.ShowHidePanel(gameObject, false);
		}
		else if (PlatformGuiConfig.EnableBuyCurrency && !PanelsController.instance.PanelsInScreen.Contains(PanelsController.instance.DiamondShop) && !PanelsController.instance.DiamondShop.activeSelf)
		{
			// As in the other shops: closing the diamond shop brings this panel back.
			PanelsController.instance.ShowHidePanel(PanelsController.instance.DiamondShop, true, () => { PanelsController.instance.ShowLastPanelOnExit = true; });
		}
	}

	public void Exit()
	{
		SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
		PanelsController.instance.ShowHidePanel(gameObject, false);
	}
}

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The out-of-lives panel ("NoLifes - Parent", PanelsController.InGameNoLife), shown by
/// GameFinish.NoMoreLives while time stands still. Buying lives with diamonds goes on with the
/// level; giving up ends it through GameFinish.GameOver. Each purchase costs more than the last.
/// </summary>
public class NoLives : MonoBehaviour
{
	/// <summary>
	/// Lives given by one purchase.
	/// </summary>
	public const int LivesPerBuy = 5;
	/// <summary>
	/// Diamonds for the first purchase; the n-th costs n times this.
	/// </summary>
	public const int BasePrice = 50;

	/// <summary>
	/// Purchases made in this level. GameFinish shows only 1 star once it is above 0.
	/// </summary>
	[HideInInspector]
	public int TimesLivesBought;

	[SerializeField]
	private Text _Price;

	public int Price()
	{
		return BasePrice * (TimesLivesBought + 1);
	}

	private void OnEnable()
	{
		_Price.text = Price().ToString();
	}

	public void BuyLives()
	{
		SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
		int price = Price();
		if (CurrenciesHandler.instance.Diamond >= price)
		{
			CurrenciesHandler.instance.Diamond -= price;
			TimesLivesBought++;
			PanelsController.instance.ShowHidePanel(PanelsController.instance.InGameNoLife, false);
			// GameHandler.OnLivesOver stopped time when the lives ran out.
			Time.timeScale = 1;
			GameHandler.instance.Lives = LivesPerBuy;
		}
		else if (PlatformGuiConfig.EnableBuyCurrency && !PanelsController.instance.PanelsInScreen.Contains(PanelsController.instance.DiamondShop) && !PanelsController.instance.DiamondShop.activeSelf)
		{
			// As in the other shops: closing the diamond shop brings this panel back.
			PanelsController.instance.ShowHidePanel(PanelsController.instance.DiamondShop, true, () => { PanelsController.instance.ShowLastPanelOnExit = true; });
		}
	}

	public void GiveUp()
	{
		SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
		// Showing the lost panel moves this one out.
		GameFinish.instance.GameOver(false);
	}
}

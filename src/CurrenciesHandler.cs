using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene singleton, set in Awake, holding the player's coins (Gold) and diamonds. Both are saved
/// at once under Keys.CoinsPrefs and Keys.DiamondsPrefs and shown in their texts.
/// </summary>
public class CurrenciesHandler : MonoBehaviour
{
	public static CurrenciesHandler instance;

	[SerializeField]
	private Text _GoldText;
	[SerializeField]
	private Text _DiamondText;

	public int Gold
	{
		get { return UserData.GetInt(Keys.CoinsPrefs); }
		set
		{
			UserData.SetInt(Keys.CoinsPrefs, value);
			_GoldText.text = value.ToString();
		}
	}

	public int Diamond
	{
		get { return UserData.GetInt(Keys.DiamondsPrefs); }
		set
		{
			UserData.SetInt(Keys.DiamondsPrefs, value);
			_DiamondText.text = value.ToString();
		}
	}

	private void Awake()
	{
		instance = this;
		_GoldText.text = Gold.ToString();
		_DiamondText.text = Diamond.ToString();
	}
}

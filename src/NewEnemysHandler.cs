using UnityEngine;
using System.Collections;

/// <summary>
/// Scene singleton, set in Awake, for two single-player hints. The first time an enemy type comes
/// into play it is shown in the encyclopedia view (WikiItem, which pauses the game until closed),
/// and "NewEnemysTip" + type is saved. On level 1, until a hero has been walked ("HeroWalked"),
/// _HeroHint tells the player to send a hero; UnitHero's first walk calls OnHeroHintHide.
/// </summary>
public class NewEnemysHandler : MonoBehaviour
{
	public static NewEnemysHandler instance;

	[SerializeField]
	private GameObject _HeroHint;

	private bool _ShowNewEnemys;

	private void Awake()
	{
		instance = this;
	}

	private IEnumerator Start()
	{
		_HeroHint.SetActive(false);

		if (GameHandler.instance.MainMenu || MultiplayerHandler.IsMultiplayer())
		{
			yield break;
		}
		_ShowNewEnemys = true;

		// The heroes are created in GameHandler.Start, which may run after this.
		yield return null;
		if (GameHandler.instance.GetCurrentLevel() == 1 && !GameHandler.instance.IsEditorGame && UserData.GetInt(Keys.HeroWalked) == 0 && FindObjectOfType<UnitHero>() != null)
		{
			_HeroHint.SetActive(true);
		}
	}

	public void OnHeroHintHide()
	{
		UserData.SetInt(Keys.HeroWalked, 1);
		_HeroHint.SetActive(false);
	}

	/// <summary>
	/// One new type at a time: the next waits until no panel is on screen.
	/// </summary>
	private void Update()
	{
		if (!_ShowNewEnemys || PanelsController.instance.IsPanelsIn())
		{
			return;
		}

		foreach (UnitEnemy enemy in DistanceObserver.instance.UnitEnemys)
		{
			if (enemy == null || !enemy.IsAlive())
			{
				continue;
			}

			string key = Keys.NewEnemysTip + enemy.UnitType.ToString();
			if (UserData.GetInt(key) == 0)
			{
				UserData.SetInt(key, 1);
				// The encyclopedia lists the enemies from SmallEnemyOne (UnitType 3) on.
				WikiItem.instance.ShowSpecific(0, (int)enemy.UnitType - 3);
				return;
			}
		}
	}
}

using UnityEngine;
using System.Collections;

/// <summary>
/// A hero's button in the game HUD. The first button takes the player's first hero and the second
/// the other one, in the order GameHandler.CreateHeroes fills its slots (by HeroType); a button
/// with no hero hides. Tapping the button or the hero selects it (InputHandler.ShowUnitValues calls
/// Show on its button and Hide on the others), and the next tap on the ground sends the hero there
/// through InputHandler.PositionBasedAction.
/// </summary>
public class HeroButtonController : MonoBehaviour
{
	[SerializeField]
	private int _HeroIndex;
	/// <summary>
	/// The mark shown while this button's hero is selected.
	/// </summary>
	[SerializeField]
	private GameObject _Selected;

	[HideInInspector]
	public UnitHero HeroBaseClass;

	private IEnumerator Start()
	{
		InputHandler.instance.HeroButtons.Add(this);
		_Selected.SetActive(false);

		// The heroes are created in GameHandler.Start, which may run after this.
		yield return null;

		UnitHero[] heroes = FindObjectsOfType<UnitHero>();
		System.Array.Sort(heroes, (a, b) => ((int)a.heroType).CompareTo((int)b.heroType));
		int index = 0;
		foreach (UnitHero hero in heroes)
		{
			if (hero.BelongToEnemy || hero.BelongToBot)
			{
				continue;
			}
			if (index == _HeroIndex)
			{
				HeroBaseClass = hero;
				yield break;
			}
			index++;
		}

		gameObject.SetActive(false);
	}

	/// <summary>
	/// The button's OnClick.
	/// </summary>
	public void OnClick()
	{
		SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
		// The tap on the button must not also count as the ground tap that sends the hero.
		InputHandler.instance.RayCastClickSkip = true;
		InputHandler.instance.ShowUnitValues(HeroBaseClass);
	}

	public void Show()
	{
		_Selected.SetActive(true);
		InputHandler.instance.PositionBasedAction = SendHero;
	}

	public void Hide()
	{
		_Selected.SetActive(false);
		if (InputHandler.instance.PositionBasedAction == SendHero)
		{
			InputHandler.instance.PositionBasedAction = null;
		}
	}

	private void SendHero(Vector3 position)
	{
		_Selected.SetActive(false);
		HeroBaseClass.GoToPosition(position);
	}
}

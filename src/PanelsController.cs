using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Scene singleton, set in Awake, that moves the menu panels in and out. One panel is on screen
/// at a time: showing a panel moves out the ones on screen, except those it sits inside, and
/// remembers the top one so that ShowLastPanelOnExit can bring it back. Panels register through
/// PanelMovingData.SetReferance into the field named after their PanelType.
/// </summary>
public class PanelsController : MonoBehaviour
{
	public static PanelsController instance;

	/// <summary>
	/// Seconds for a panel to move in or out. Unscaled, so panels also move while the game is
	/// paused.
	/// </summary>
	private const float _MoveDuration = 0.3f;
	/// <summary>
	/// A panel is in at its local origin and out this far below it.
	/// </summary>
	private static readonly Vector3 _OutPosition = new Vector3(0, -1500, 0);

	#region PanelType fields: one per PanelMovingData.PanelType name, filled by SetPanelReferance
	public GameObject InGameNoLife;
	public GameObject InGameGameWon;
	public GameObject InGameGameLost;
	public GameObject InGameBuyItem;
	public GameObject InGameGameMenu;
	public GameObject InGameConfirmExit;
	public GameObject DiamondShop;
	public GameObject MenuShop;
	public GameObject MenuLevelSelection;
	public GameObject MenuPlasmaShop;
	public GameObject MenuCannonShop;
	public GameObject MenuTeslaShop;
	public GameObject MenuSolidersShop;
	public GameObject MenuHerosShop;
	public GameObject MenuTrainHeroes;
	public GameObject CustomLevelMenu;
	public GameObject RateEditorMap;
	public GameObject EndlessModeMenu;
	public GameObject SinglePlayerModePanel;
	public GameObject MultiplayerGameOver;
	public GameObject OnlinePanel;
	public GameObject WikiPanel;
	public GameObject WikiItem;
	public GameObject SoundMenu;
	public GameObject TowerUpgradeHelp;
	#endregion

	/// <summary>
	/// The panels shown and not yet hidden, the latest first. A panel is added when it starts
	/// moving in and removed when it starts moving out.
	/// </summary>
	[HideInInspector]
	public List<GameObject> PanelsInScreen = new List<GameObject>();
	/// <summary>
	/// When set, the next panel hidden brings back the panel its showing moved out; then it is
	/// cleared.
	/// </summary>
	[HideInInspector]
	public bool ShowLastPanelOnExit;

	/// <summary>
	/// The coin and diamond counters at the top of the screen.
	/// </summary>
	[SerializeField]
	private GameObject _Currencies;

	private GameObject _LastPanel;
	private Dictionary<GameObject, Coroutine> _Moves = new Dictionary<GameObject, Coroutine>();

	private void Awake()
	{
		instance = this;
	}

	public void SetPanelReferance(GameObject panel, PanelMovingData.PanelType type)
	{
		GetType().GetField(type.ToString()).SetValue(this, panel);
	}

	public bool IsPanelsIn()
	{
		return PanelsInScreen.Count > 0;
	}

	public void ShowCurrencies(bool show)
	{
		_Currencies.SetActive(show);
	}

	/// <summary>
	/// Shows or hides panel with its move. onDone runs when the move ends: for a shown panel, once
	/// it is in.
	/// </summary>
	public void ShowHidePanel(GameObject panel, bool show = true, Action onDone = null)
	{
		if (show)
		{
			for (int i = PanelsInScreen.Count - 1; i >= 0; i--)
			{
				GameObject other = PanelsInScreen[i];
				if (other == panel || panel.transform.IsChildOf(other.transform))
				{
					continue;
				}
				_LastPanel = other;
				PanelsInScreen.RemoveAt(i);
				Move(other, false, null);
			}

			PanelsInScreen.Remove(panel);
			PanelsInScreen.Insert(0, panel);
			Move(panel, true, onDone);
		}
		else
		{
			PanelsInScreen.Remove(panel);
			Move(panel, false, onDone);

			if (ShowLastPanelOnExit)
			{
				ShowLastPanelOnExit = false;
				if (_LastPanel != null && _LastPanel != panel)
				{
					ShowHidePanel(_LastPanel, true);
				}
			}
		}
	}

	private void Move(GameObject panel, bool show, Action onDone)
	{
		Coroutine running;
		if (_Moves.TryGetValue(panel, out running))
		{
			StopCoroutine(running);
		}
		_Moves[panel] = StartCoroutine(MovePanel(panel, show, onDone));
	}

	private IEnumerator MovePanel(GameObject panel, bool show, Action onDone)
	{
		Transform panelTransform = panel.transform;
		if (show && !panel.activeSelf)
		{
			panelTransform.localPosition = _OutPosition;
			panel.SetActive(true);
		}

		Vector3 start = panelTransform.localPosition;
		Vector3 end = show ? Vector3.zero : _OutPosition;
		float startTime = Time.unscaledTime;
		float normalize = 0;
		while (normalize < 1)
		{
			yield return null;
			normalize = Mathf.Clamp01((Time.unscaledTime - startTime) / _MoveDuration);
			panelTransform.localPosition = Vector3.Lerp(start, end, normalize);
		}

		_Moves.Remove(panel);
		if (!show)
		{
			panel.SetActive(false);
		}
		if (onDone != null)
		{
			onDone.Invoke();
		}
	}
}

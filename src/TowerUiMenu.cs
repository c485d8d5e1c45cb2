/*
 * Pops up a button menu over a selected tower. Create takes a pooled copy from ReferanceHandler,
 * places it where a camera ray to the tower meets a canvas collider, and builds buttons for the
 * tower type. A flag gets build choices, other towers get upgrade and sell, and soldier towers
 * also get a go-to button. Each pooled button carries a ButtonData that tracks affordability
 * through GameHandler's build box events. A first click on a button selects it and shows its info
 * and range; a second click on the same button runs its action, once. LateUpdate follows camera
 * moves and closes the menu when the tower is gone or has a FreezeAttacker set.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.UI;

public class TowerUiMenu : MonoBehaviour
{
	private const float _Size = 1;
	private const float _AnimDuration = 0.15f;
	public static TowerUiMenu instance;
	/// <summary>
	/// The back image width divided by 100. Every button offset in _ButtonsPositions is multiplied
	/// by this factor.
	/// </summary>
	private static float _SizeOfRect;

	[SerializeField]
	private LayerMask canvasColliderLayer;
	/// <summary>
	/// Keyed by button count; each array holds the local positions for that many buttons. It is
	/// static and filled by the first instance.
	/// </summary>
	private static Dictionary<int, Vector3[]> _ButtonsPositions;
	[SerializeField]
	private Transform ButtonPrefab;
	public Sprite RailgunSprite, TeslaSprite, RocketSprite, SolidersSprite, UpgradeSprite, LockedSprite, SolidersGoSprite, SellSprite;

	private RangeCircle _RangeCircle;
	private TowerBase _TowerBase;
	/// <summary>
	/// Holds a pooled button's action, price and info id. Its constructor subscribes to the build
	/// box change event, so the button's interactable state follows the current build box.
	/// </summary>
	private class ButtonData
	{
		private System.Action _ButtonAction;
		private int _Price;
		private Button _Button;
		public int InfoId;
		private bool _IgnoreInsufficientValue;
		private bool _Afordable;
		
		public ButtonData()
		{
			GameHandler.instance.OnBuildBoxChange += OnBuildBoxChange;
		}
		
		public void SetData(System.Action buttonAction, int price, Button button, int infoId, bool ignoreInsufficientValue)
		{
			_ButtonAction = buttonAction;
			_Price = price;
			_Button = button;
			_IgnoreInsufficientValue = ignoreInsufficientValue;
			// Computes affordability at once, so the button is in the right state before the next
			// build box change. A price of -1 is affordable at any build box of 0 or more.
			OnBuildBoxChange(GameHandler.instance.Buildbox);
			InfoId = infoId;
		}
		
		private void OnBuildBoxChange(int currentBuildbox)
		{
			_Afordable = currentBuildbox >= _Price;
			
			// Sell buttons pass ignoreInsufficientValue, so they stay clickable whatever the build
			// box.
			_Button.interactable = _IgnoreInsufficientValue ? true : _Afordable;
		}
		
		public void Click()
		{
			if(_Afordable || _IgnoreInsufficientValue)
				_ButtonAction();
		}
	}
	/// <summary>
	/// Button pool: each transform made by GetButton maps to its ButtonData, and inactive keys are
	/// reused.
	/// </summary>
	private Dictionary<Transform, ButtonData> _Buttons = new Dictionary<Transform, ButtonData>();
	/// <summary>
	/// True while ShowHideC animates. During that time LateUpdate won't start another close, and
	/// ButtonClick ignores action clicks.
	/// </summary>
	private bool _StateChanging;
	/// <summary>
	/// Set after an action runs, so only one action runs each time the menu is enabled; OnEnable
	/// clears it.
	/// </summary>
	private bool _Clicked;

	private Vector3 _LastCameraPosition;
	
	/// <summary>
	/// Indexed by info id: 0–3 are the build choices, 4 is upgrade, 5 is sell, 6 is the soldier
	/// go-to and 7 is a locked upgrade.
	/// </summary>
	private static string[] Infos = new string[]
	{
		"plasma tower\nfast shooting speed\nlarge attack range",
		"tesla tower\nElectric damage\nmedium range",
		"cannon tower\narea damage blast\nsmall range",
		"soliders tower\nrecruit soliders that\nstop enemys",

		"upgrade tower",
		"sell tower",
		"move soliders to a point\non path in the blue range\n<color=yellow>click the button again\nto select</color>",
		"<color=yellow>upgrade locked</color>\nbuy in main menu\ntower shop"
	};
	private Transform _CurrentClicked;
	private void Awake()
	{
		if(instance == null)
		{
			instance = this;
			// _SizeOfRect must be set before CreateDictionary, because every position is scaled by
			// it.
			_SizeOfRect = transform.Find("Image - Back").GetComponent<RectTransform>().sizeDelta.x / 100;

			gameObject.SetActive(false);
			CreateDictionary();
		}
	}

	private void OnEnable()
	{
		_Clicked = false;
		_CurrentClicked = null;
	}

	public static TowerUiMenu Create(TowerBase towerBase)
	{
		GameObject _object = ReferanceHandler.instance.Get(instance.gameObject);
		_object.SetActive(true);
		_object.transform.SetParent(instance.transform.parent, false);
		_object.transform.localScale = Vector3.zero;
		TowerUiMenu _menu = _object.GetComponent<TowerUiMenu>();
		_menu.SetValues(towerBase);
		return _menu;
	}

	private void SetValues(TowerBase towerBase)
	{
		transform.position = GetPosition(towerBase);
		SetMenuButtons(towerBase);
	}

	[SerializeField] private RectTransform _CurrentInfo;
	[SerializeField]private Text _CurrentInfoText;
	// LateUpdate is called once per frame
	void LateUpdate()
	{
		// Re-projects only when the camera has moved since the last frame, and while the tower is
		// there; a gone tower closes the menu below.
		if(_TowerBase != null && Camera.main.transform.position != _LastCameraPosition)
		{
			_LastCameraPosition = Camera.main.transform.position;
			UpdatePositionInCanvas();
		}
		// Closing sets _StateChanging, so this check doesn't start a new close every frame while
		// the hide animation runs.
		if(!_StateChanging)
			if(_TowerBase == null)
				ShowHide(false, false);
			else if(_TowerBase.FreezeAttacker != null)
				ShowHide(false, false);
	}

	public void UpdatePositionInCanvas()
	{
		transform.position = GetPosition(_TowerBase);
	}

	private Vector3 GetPosition(TowerBase towerBase)
	{
		RaycastHit hit;
		// The ray runs from the camera through the tower; its hit on the canvas collider layer,
		// triggers included, is where the menu appears over the tower. A miss logs an error and
		// returns the zero vector.
		Ray ray = new Ray(Camera.main.transform.position, towerBase.transform.position - Camera.main.transform.position);
		if(Physics.Raycast(ray, out hit, Mathf.Infinity, canvasColliderLayer, QueryTriggerInteraction.Collide))
			return hit.point;
		else
			Debug.LogError("ERROR : ray didnt collide with canvas collider - recheck setting collider size in Awake at " + GetType());
		
		return Vector3.zero;
	}

	private void SetMenuButtons(TowerBase towerBase)
	{
		// Hides every pooled button so GetButton can reuse those left from the previous tower.
		foreach (Transform item in _Buttons.Keys)
		{
			if(item.gameObject.activeSelf)
				item.gameObject.SetActive(false);
		}
		_TowerBase = towerBase;
		// A flag shows only the menu with no range circle; ShowRange shows a preview for each
		// build choice instead.
		if(towerBase.TowerType == TowerValues.TowerType.Soliders)
		{
			SetSolidersButtons(towerBase);
			ShowHide(true, false);
		}
		else if(towerBase.TowerType == TowerValues.TowerType.Flag)
		{
			SetFlagButtons(towerBase);
			ShowHide(true, true);
		}
		else
		{
			SetRegularButtons(towerBase);
			ShowHide(true, false);
		}
	}

	private void SetSolidersButtons(TowerBase towerBase)
	{
		// -1 means no upgrade is possible, and that picks the two-button layout instead of three.
		int _UpgradePrice = towerBase.CanBeUpgraded() ? towerBase.UpgradeCost() : -1;

		// Hides the menu without deactivating it, sends the next position click to
		// SolidersGoToAction and shows a circle of range 18.
		System.Action _GoToAction = () => 
		{
			ShowHide(false, true);

			InputHandler.instance.RayCastClickSkip = true;
			InputHandler.instance.PositionBasedAction = SolidersGoToAction;

			_RangeCircle = RangeCircle.Create(_TowerBase, 18, _AnimDuration);
		};

		if(_UpgradePrice > 0)
		{
			// A price of -1 hides the price text and makes the button always affordable.
			CreateButton(_ButtonsPositions[3][0], SolidersGoSprite, -1, _GoToAction, 6, false);

			if(towerBase.IsUpgradeUnlocked())
				CreateButton(_ButtonsPositions[3][1], UpgradeSprite, _UpgradePrice, () => towerBase.Upgrade(towerBase.transform.position), 4, false);
			else
				CreateButton(_ButtonsPositions[3][1], LockedSprite, -1, () => {}, 7, false);
			
			CreateButton(_ButtonsPositions[3][2], SellSprite, towerBase.SellPrice(), () => towerBase.Sell(true), 5, true);
		}
		else
		{
			CreateButton(_ButtonsPositions[2][0], SolidersGoSprite, -1, _GoToAction, 6, false);

			CreateButton(_ButtonsPositions[2][1], SellSprite, towerBase.SellPrice(), () => towerBase.Sell(true), 5, true);
		}
	}

	public void SolidersGoToAction(Vector3 position)
	{
		// Accepts only points on a path within the tower's AttackRange. The indication is shown
		// either way, with true only when the point is accepted.
		if(PathsHandler.instance.IsInPath(position) && Calculations.IsObjectNear(_TowerBase.transform.position, position, _TowerBase.AttackRange))
		{
			_TowerBase.GetComponent<TowerSoliders>().GoToPosition(position);
			IndicationHandler.instance.ShowPathClickIndication(position, true);
		}
		else
			IndicationHandler.instance.ShowPathClickIndication(position, false);
	}

	private void SetRegularButtons(TowerBase towerBase)
	{
		int _UpgradePrice = towerBase.CanBeUpgraded() ? towerBase.UpgradeCost() : -1;

		if(_UpgradePrice > 0)
		{
			if(towerBase.IsUpgradeUnlocked())
				CreateButton(_ButtonsPositions[2][0], UpgradeSprite, _UpgradePrice, () => towerBase.Upgrade(towerBase.transform.position), 4, false);
			else
				CreateButton(_ButtonsPositions[2][0], LockedSprite, -1, () => {}, 7, false);
			
			CreateButton(_ButtonsPositions[2][1], SellSprite, towerBase.SellPrice(), () => towerBase.Sell(true), 5, true);
		}
		else
			CreateButton(_ButtonsPositions[1][0], SellSprite, towerBase.SellPrice(), () => towerBase.Sell(true), 5, true);
	}

	private void SetFlagButtons(TowerBase towerBase)
	{
		// Each build button charges the first price entry of its tower type. Info ids 0–3 match
		// the entries in Infos.
		CreateButton(_ButtonsPositions[4][0], RailgunSprite, TowerValues.RailgunPrice[0], () => GeneralHelper.instance.CreateNewTower(towerBase.transform.position, TowerValues.TowerType.Railgun, towerBase, TowerValues.RailgunPrice[0]), 0, false);
		CreateButton(_ButtonsPositions[4][1], TeslaSprite, TowerValues.TeslaPrice[0], () => GeneralHelper.instance.CreateNewTower(towerBase.transform.position, TowerValues.TowerType.Tesla, towerBase, TowerValues.TeslaPrice[0]), 1, false);
		CreateButton(_ButtonsPositions[4][2], RocketSprite, TowerValues.CannonPrice[0], () => GeneralHelper.instance.CreateNewTower(towerBase.transform.position, TowerValues.TowerType.Cannon, towerBase, TowerValues.CannonPrice[0]), 2, false);
		CreateButton(_ButtonsPositions[4][3], SolidersSprite, TowerValues.SolidersPrice[0], () => GeneralHelper.instance.CreateNewTower(towerBase.transform.position, TowerValues.TowerType.Soliders, towerBase, TowerValues.SolidersPrice[0]), 3, false);
	}

	private void CreateButton(Vector3 position, Sprite sprite, int price, System.Action action, int infoId, bool isSale)
	{
		Transform _button = GetButton();
		// Clears the green selection color left over from a previous use.
		_button.GetComponent<Image>().color = Color.white;
		_button.gameObject.SetActive(true);
		_button.localPosition = position;
		_button.GetComponentsInChildren<Image>()[1].sprite = sprite;
		// The icon is taken as the second Image under the button. Go-to and locked icons are
		// centered; the others are raised by 5, leaving room for the price text.
		_button.GetComponentsInChildren<Image>()[1].transform.localPosition = sprite == SolidersGoSprite || sprite == LockedSprite ? Vector3.zero : new Vector3(0,5,0);
		
		Text _priceText = _button.GetComponentsInChildren<Text>(true)[0];
		if(price > 0)
		{
			_priceText.gameObject.SetActive(true);
			_priceText.text = price.ToString();
		}
		else
			_priceText.gameObject.SetActive(false);
		
		// A ButtonData is created once per pooled transform and then reused, so each button holds
		// only one event subscription.
		if(!_Buttons.ContainsKey(_button))
		{
			ButtonData _newButton = new ButtonData();
			_newButton.SetData(action, price, _button.GetComponent<Button>(), infoId, isSale);
			_Buttons.Add(_button, _newButton);
		}
		else
			_Buttons[_button].SetData(action, price, _button.GetComponent<Button>(), infoId, isSale);
	}

	private Transform GetButton()
	{
		foreach (Transform item in _Buttons.Keys)
		{
			if(!item.gameObject.activeSelf)
				return item;
		}
		
		// The new copy is parented beside the prefab; it joins _Buttons once CreateButton
		// registers it.
		Transform _newButton = Instantiate(ButtonPrefab);
		_newButton.SetParent(ButtonPrefab.parent, false);
		
		return _newButton;
	}
	
	public void ShowHide(bool show, bool onlyMenu)
	{
		if(show)
		{
			// Only a full show draws the tower's attack-range circle, while any hide removes the
			// current circle.
			if(!onlyMenu)
				_RangeCircle = RangeCircle.Create(_TowerBase, _TowerBase.AttackRange, _AnimDuration);
		}
		else
		{
			if(_RangeCircle != null)
				_RangeCircle.Hide();
			_RangeCircle = null;
		}
		StartCoroutine(ShowHideC(show, onlyMenu));
	}

	private IEnumerator ShowHideC(bool show, bool onlyMenu)
	{
		_CurrentInfo.gameObject.SetActive(false);

		_StateChanging = true;
		float _startTime = Time.time;
		float _normalize = 0;

		if(show)
		{
			while(_normalize < 1)
			{
				// Grows to 1.1 scale in 0.12 s, then settles to 1 in 0.03 s.
				_normalize = ((Time.time - _startTime) / (_AnimDuration * 0.8f)) > 1 ? 1 : (Time.time - _startTime) / (_AnimDuration * 0.8f);
				transform.localScale = Vector3.Lerp(Vector3.zero, (Vector3.one * (_Size + 0.1f)), _normalize);
				
				yield return null;
			}
			
			_startTime = Time.time;
			_normalize = 0;
			while(_normalize < 1)
			{
				_normalize = ((Time.time - _startTime) / (_AnimDuration * 0.2f)) > 1 ? 1 : (Time.time - _startTime) / (_AnimDuration * 0.2f);
				transform.localScale = Vector3.Lerp((Vector3.one * (_Size + 0.1f)), (Vector3.one * (_Size)), _normalize);
				
				yield return null;
			}
			
			_StateChanging = false;
		}
		else
		{
			while(_normalize < 1)
			{
				Vector3 _startSize = transform.localScale;

				_normalize = ((Time.time - _startTime) / (_AnimDuration)) > 1 ? 1 : (Time.time - _startTime) / (_AnimDuration);
				transform.localScale = Vector3.Lerp(_startSize, Vector3.zero, _normalize);
				yield return null;
			}
			
			_StateChanging = false;
			// An only-menu hide leaves the object active, so the go-to flow can go on while the
			// menu is invisible.
			if(!onlyMenu)
				gameObject.SetActive(false);
		}
		
		yield break;
	}
	
	public void ButtonClick(Transform tran)
	{
		SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
		// Clicking a different button only selects it: the button turns green, its info and range
		// show, and the method returns without acting.
		if(_CurrentClicked != tran)
		{
			InputHandler.instance.RayCastClickSkip = true;
			if(_CurrentClicked != null)
				_CurrentClicked.GetComponent<Image>().color = Color.white;
			_CurrentClicked = tran;
			_CurrentClicked.GetComponent<Image>().color = new Color(0,1,0,1);
			if(_Buttons.ContainsKey(tran))
			{
				if(_Buttons[tran] != null)
				{
					ShowInfo(_Buttons[tran].InfoId, tran);
					ShowRange(_Buttons[tran].InfoId);
					// A locked upgrade (id 7) opens the upgrade help panel and pauses time while
					// the ShowTowerUpgradeHelp user value is below 1.
					if(_Buttons[tran].InfoId == 7 && PanelsController.instance.TowerUpgradeHelp != null && UserData.GetInt("ShowTowerUpgradeHelp") < 1)
					{
						PanelsController.instance.ShowHidePanel(PanelsController.instance.TowerUpgradeHelp, true);
						Time.timeScale = 0;
					}
				}
				else
					Debug.Log("No ButtonData " + tran.name);
			}
			return;
		}
		// A second click on the selected button runs its action, but not twice and not
		// mid-animation. ButtonData.Click still checks affordability.
		if(_Clicked) return;
		if(_StateChanging) return;
		if(_Buttons.ContainsKey(tran))
		{
			if(_Buttons[tran] != null)
			{
				_Buttons[tran].Click();
				_Clicked = true;
			}
			else
				Debug.Log("No ButtonData " + tran.name);
		}
		else
			Debug.LogError("ERROR : tower menu button was created without an action and is not in the dictionary " + tran.name);
	}

	private void CreateDictionary()
	{
		_ButtonsPositions = new Dictionary<int, Vector3[]>();

		// For example, a back image 200 wide gives _SizeOfRect 2, so layout 1 puts its only button
		// at (0, -90).
		_ButtonsPositions.Add(1, new Vector3[]
		{
			new Vector3(0,-45,0) * _SizeOfRect
		});
		
		_ButtonsPositions.Add(2, new Vector3[]
		{
			new Vector3(0,45,0) * _SizeOfRect,
			new Vector3(0,-45,0) * _SizeOfRect
		});
		
		_ButtonsPositions.Add(3, new Vector3[]
		{
			new Vector3(-34,34,0) * _SizeOfRect,
			new Vector3(34,34,0) * _SizeOfRect,
			new Vector3(0,-45,0) * _SizeOfRect
		});
		
		_ButtonsPositions.Add(4, new Vector3[]
		{
			new Vector3(-34,34,0) * _SizeOfRect,
			new Vector3(34,34,0) * _SizeOfRect,
			new Vector3(-34,-34,0) * _SizeOfRect,
			new Vector3(34,-34,0) * _SizeOfRect
		});
	}

	private void ShowInfo(int id, Transform tran)
	{
		if(id == -1) return;
		InputHandler.instance.RayCastClickSkip = true;
		RectTransform _RectTransform = tran.GetComponent<RectTransform>();
		float _Width = 90;
		float _Height = 35;
		// The default of 90×35 covers ids 1 and 7. The other ids get box sizes to fit their text.
		switch (id)
		{
			case 0:
			case 3:
				_Width = 115;
				break;
			case 2:
				_Width = 100;
				break;
			case 4:
				_Width = 90;
				_Height = 20;
				break;
			case 5:
				_Width = 70;
				_Height = 20;
				break;
			case 6:
				_Width = 145;
				_Height = 50;
				break;
		}

		_CurrentInfo.sizeDelta = new Vector2(_Width, _Height);

		// Places the box next to the button, offset by half of both widths. A 115-wide box beside
		// a 60-wide button sits 87.5 away, on the left for ids 0, 2 and 6 and on the right
		// otherwise.
		float _XPos = _CurrentInfo.sizeDelta.x/2 + _RectTransform.sizeDelta.x/2;
		_XPos = id == 0 || id == 2 || id == 6 ? -_XPos : _XPos;
		_CurrentInfo.localPosition = new Vector3(_RectTransform.localPosition.x + _XPos, _RectTransform.localPosition.y, 0);
		_CurrentInfoText.text = Infos[id];
		_CurrentInfo.gameObject.SetActive(true);
	}

	private void ShowRange(int id)
	{
		// Only a flag's build choices preview a range. Ids 4–7 leave the range at 0 and keep the
		// current circle.
		if(_TowerBase.TowerType != TowerValues.TowerType.Flag)
			return;

		float _Range = 0;
		switch (id)
		{
			case 0:
				_Range = 20;
				break;
			case 1:
				_Range = 18;
				break;
			case 2:
				_Range = 15;
				break;
			case 3:
				_Range = 18;
				break;
		}

		if(_Range == 0)
			return;

		// Replaces any circle that is showing, so only one preview is visible at a time.
		if(_RangeCircle != null)
			_RangeCircle.Hide();
		_RangeCircle = RangeCircle.Create(_TowerBase, _Range, _AnimDuration);
	}
}

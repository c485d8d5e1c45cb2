/*
 * Turns left-mouse input into camera panning or world clicks. Update ignores input while panels
 * are in, and on a frame where ClickedOnUi flagged a UI click. A press records its start; movement
 * past the threshold pans the camera inside the UpperRight and BottomLeft markers; a release
 * without a drag raycasts. On any hit, pending ground actions run first and can consume the click;
 * otherwise layer 9 selects a tower and layer 10 a unit. Create must run before RegisterCamera so
 * the bounds it copies are set.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.Events;

public class InputHandler : MonoBehaviour {

	public static InputHandler instance;

	[HideInInspector] public List<HeroButtonController> HeroButtons = new List<HeroButtonController>();

	/// <summary>
	/// Measured in viewport units, so 0.02 is 2% of the screen.
	/// </summary>
	private const float _MinDistanceDrag = 0.02f;
	/// <summary>
	/// World units moved per full viewport width of drag.
	/// </summary>
	private const float _ScaleDif = 50; 

	private bool _DidClickOnUi;
	private bool _DraggingCamera;
	private Vector3 _StartDragPosition;
	private Vector3 _StartViewPortPosition;
	private Vector3 _CameraStartDragPosition;
	private CameraController _CameraController;

	[SerializeField] private LayerMask HitableTargetsMask;
	private RaycastHit _Hit;
	private Ray _Ray;
	private TowerBase _CurrentTower;
	private TowerUiMenu _TowerUiMenu;

	public Action<Vector3> PositionBasedAction;
	public event Action OnGroundClickCustomAction;

	/// <summary>
	/// When set, the next click release skips the raycast once and clears the flag.
	/// </summary>
	[HideInInspector] public bool RayCastClickSkip;

	Vector3 _UpperRight;
	Vector3 _DownLeft;


	private void Awake () {
		instance = this;
	}
	

	public void Create () {
		_UpperRight = GameObject.Find ("UpperRight").transform.position;
		_DownLeft = GameObject.Find ("BottomLeft").transform.position;
	}

	private void Update () {
		if (PanelsController.instance.IsPanelsIn()) {
			return;
		}
		if (!_DidClickOnUi) {
			if (Input.GetMouseButtonDown (0)) {
				OnClickDown ();
			}
			if (Input.GetMouseButton (0)) {
				OnDrag ();
			}
			if (Input.GetMouseButtonUp (0)) {
				OnClickedUp ();
			}
		}
		// Cleared after each frame, so a UI click suppresses input for only that one frame.
		_DidClickOnUi = false;
	}

	private void OnClickDown () {
		_StartViewPortPosition = Camera.main.ScreenToViewportPoint (Input.mousePosition);
		// The MaxValue sentinel means the drag has not started yet. The first move past the
		// threshold becomes the real start, so the camera doesn't jump by the threshold distance.
		_StartDragPosition = new Vector3 (float.MaxValue, float.MaxValue, float.MaxValue);
		_CameraStartDragPosition = Camera.main.transform.position;
	}

	private void OnDrag () {
		Vector3 dragPos = Camera.main.ScreenToViewportPoint (Input.mousePosition);
		if (Vector3.Distance (dragPos, _StartViewPortPosition) > _MinDistanceDrag) {
			// Viewport y drives world z. For example, if the start z is 0.50 and the current z is
			// 0.40, the camera z moves by (0.50-0.40)*50 = 5. Camera height stays fixed.
			dragPos.z = dragPos.y;
		if (_StartDragPosition.x == float.MaxValue){
				_StartDragPosition = dragPos; // ready to go
		}
			_DraggingCamera = true;
			Vector3 cameraDestintion = _CameraStartDragPosition + (_StartDragPosition - dragPos) * _ScaleDif;
			cameraDestintion.y = _CameraStartDragPosition.y;
			cameraDestintion = CheckBounds(cameraDestintion);
			Camera.main.transform.position = cameraDestintion;
		}
	}


	/// <summary>
	/// Clamps only x and z to the rectangle set by Create.
	/// </summary>
	private Vector3 CheckBounds (Vector3 position) {
		position.x = position.x < _DownLeft.x ? _DownLeft.x : position.x;
		position.x = position.x > _UpperRight.x ? _UpperRight.x : position.x;
		position.z = position.z < _DownLeft.z ? _DownLeft.z : position.z;
		position.z = position.z > _UpperRight.z ? _UpperRight.z : position.z;
		return position;
	}

	private void OnClickedUp () {
		if (!_DraggingCamera) {
		 RayCastInGame();
		}
		_DraggingCamera = false;
	}

	private void RayCastInGame () {
		if (RayCastClickSkip) {
			RayCastClickSkip = false;
			return;
		}
		_Ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast(_Ray, out _Hit, float.PositiveInfinity, HitableTargetsMask, QueryTriggerInteraction.Ignore)) {
			bool doReturn;
			// The click point is flattened to height 0.
			HandleGroundClick(new Vector3(_Hit.point.x, 0, _Hit.point.z), out doReturn);
			if (doReturn) {
				return;
			}
			switch (_Hit.collider.gameObject.layer) {
			// Layer 8 needs nothing beyond the ground handling above.
			case 8:
				break;
			case 9:
				TowerBase tb = _Hit.collider.GetComponent<TowerBase>() ?? _Hit.collider.GetComponentInParent<TowerBase>();
				// A blocked own tower gets the click on its block. Otherwise the menu opens when
				// the tower has no FreezeAttacker, or when it belongs to the enemy.
				if (tb.IsBlocked && !tb.BelongToEnemy) {
					tb.ReciveClickOnBlock(_Hit.point);
				}else if (tb.FreezeAttacker == null) {
					ShowTowerMenu(tb);
				} else if (tb.BelongToEnemy) {
					ShowTowerMenu(tb);
				}
				break;
			case 10:
				ShowUnitValues (_Hit.collider.GetComponent<UnitBase>());
				break;
			}
		}
	}

	/// <summary>
	/// PositionBasedAction is one-shot and cleared after its call; subscribers to
	/// OnGroundClickCustomAction stay subscribed. Every hit clears the selection, the menu and the
	/// info panel, whether or not an action ran.
	/// </summary>
	private void HandleGroundClick(Vector3 position, out bool doReturn) {
		doReturn = false;
		if (PositionBasedAction != null) {
			PositionBasedAction(position);
			PositionBasedAction = null;
			doReturn = true;
		}
		if (OnGroundClickCustomAction != null) {
			OnGroundClickCustomAction();
			doReturn = true;
		}
		ClearGroundClickActions();
	}

	public void ClearGroundClickActions () {
		_CurrentTower = null;
		ClearCurrentMenu();
		GeneralHelper.instance.HideInfoPanel();
	}

	private void ShowTowerMenu(TowerBase tower) {
		_CameraController.RecivedClickOnObject(tower.transform.position);
		// The camera is told about every click, but clicking the same tower again doesn't rebuild
		// its menu. The menu is created only for the player's own towers.
		if (_CurrentTower != tower) {
			tower.SetInfoPanelValues();
			_CurrentTower = tower;
			ClearCurrentMenu();
			if (!tower.BelongToEnemy && !tower.BelongToBot) {
				_TowerUiMenu = TowerUiMenu.Create(tower);
			}
		}
	}

	public void ShowUnitValues (UnitBase unit) {
		// Enemy and bot units are ignored. Of the hero buttons, only the one for this unit is
		// shown.
		if (unit.BelongToEnemy || unit.BelongToBot) {
			return;
		} else {
			foreach (HeroButtonController item in HeroButtons) {
				if (item.HeroBaseClass != unit) {
					item.Hide();
				} else {
					item.Show();
				}
			}
			unit.SetInfoPanelValues();
		}
	}

	public void ClickedOnUi (string id) {
		_DidClickOnUi = true;
		_CurrentTower = null;
		ClearGroundClickActions();
	}

	private void ClearCurrentMenu () {
		if (_TowerUiMenu != null) {
			// An already inactive menu keeps its reference and is not hidden again.
			if (!_TowerUiMenu.gameObject.activeSelf) {
				return;
			}
			_TowerUiMenu.ShowHide(false, false);
			_TowerUiMenu = null;
		}
	}

	/// <summary>
	/// Passes on the bounds read in Create.
	/// </summary>
	public void RegisterCamera (CameraController cameraController) {
		_CameraController = cameraController;
		cameraController.UpperRight = _UpperRight;
		cameraController.DownLeft = _DownLeft;
	}

	private void SetCameraAutoMove(bool canMove) {
		if (_CameraController != null) {
			_CameraController.CanMove = canMove;
		}
	}

	private void CheckCameraLocation (Vector3 position) {
		if (_CameraController != null) {
			_CameraController.RecivedClickOnObject(position);
		}
	}
}

/*
 * Runs in-game UI helpers: tutorial hint markers that follow towers on screen, building a tower
 * from a build flag, floating critical-damage numbers, and a sliding info panel for a selected
 * tower or unit. Each hint coroutine polls every frame. It moves its marker onto the canvas
 * collider whenever the camera moves, and it ends when its tower is gone, no longer blocked, or
 * the matching UserData counter reaches the limit. InsertInfoPanelData fills the panel texts and
 * hooks the selected unit's health callback. InOut then slides the panel between _Bottom and zero
 * while scaling the unit selection marker. Awake publishes the static instance.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class GeneralHelper : MonoBehaviour {

	/// <summary>
	/// Hints show only while the matching UserData counter is below this, so counts 0, 1 and 2 show
	/// a hint and 3 stops it.
	/// </summary>
	private const float _ReqForHint = 3;
	/// <summary>
	/// The info panel slide time: 0.1 seconds for a full slide.
	/// </summary>
	private const float _AnimDuration = 0.1f;

	public static GeneralHelper instance;
	public event Action OnSCreenResChange;
	private Vector2 _LastScreenSize;
	/// <summary>
	/// Pooled selection marker, fetched on the first selection and reused after that.
	/// </summary>
	private GameObject _UnitIndication;

	// ------------------------------------- Attach Pls:
	private TowerBase _CurrentUsedForHint ;
	/// <summary>
	/// A non-null value means a hint coroutine of that kind is running, which stops OnFreeze or
	/// OnFreezeDestroy from starting a second one.
	/// </summary>
	private TowerBase _CurrentUsedForFreeze ;
	private TowerBase _CurrentUsedForDestroy ;
	[SerializeField] private LayerMask canvasColliderLayer;
	[SerializeField] private LayerMask groundColliderLayer;
	[SerializeField] private Transform _MainCanvas;
	[SerializeField] private Transform _Hint;
	[SerializeField] private Transform _HintFreeze;
	[SerializeField] private Transform _HintDestroy;
	/// <summary>
	/// Each hint coroutine sets x to float.MaxValue on start, so the first frame always counts as a
	/// camera move and places the marker.
	/// </summary>
	private Vector3 _LastCameraPositionHint;
	private Vector3 _LastCameraPositionFreeze;
	private Vector3 _LastCameraPositionDestroy;
	// ------------------------------------- Attach Pls:

	public Transform InfoPanelParent;
	public Image Rate;
	public Image Heart;
	public Text AttackText;
	public Text HealthOrRateText;
	public Text ArmorText;
	/// <summary>
	/// The panel's target state, set at the start of InOut. A later opposite call flips it, and the
	/// running slide then stops itself.
	/// </summary>
	private bool _IsIn = false;
	private List<TowerBase> _ExistingTowers = new List<TowerBase>();
	/// <summary>
	/// The panel's hidden local offset, 60 units below its shown position at zero.
	/// </summary>
	private Vector3 _Bottom = new Vector3(0,-60,0);
	private UnitBase _LastClickedUnit;
	private object _LastClickedObject;


	#region Init Calls
	private void Awake () {
		instance = this;
	}
	#endregion Init Calls


	#region Tutorial Visuals
	/// <summary>
	/// Starts the freeze hint only while FreezeTip is below the limit and no freeze hint is
	/// tracking a tower. A null tower starts nothing.
	/// </summary>
	public void OnFreeze (TowerBase tower) {
		if (UserData.GetInt("FreezeTip") < _ReqForHint && _CurrentUsedForFreeze == null) {
			_CurrentUsedForFreeze = tower;
			if (_CurrentUsedForFreeze != null && _HintFreeze != null) {
				StartCoroutine(ShowFreezeHint());
			}
		}
	}

	private IEnumerator ShowFreezeHint () {
		// Waits one frame before the marker is shown.
		yield return null;
		_HintFreeze.gameObject.SetActive(true);
		_LastCameraPositionFreeze.x = float.MaxValue;
		while (true) {
			// Ends when the tower has been destroyed (Unity null) or is no longer blocked.
			if (_CurrentUsedForFreeze == null) {
				_HintFreeze.gameObject.SetActive(false);
				_CurrentUsedForFreeze = null;
				yield break;
			} else if (_CurrentUsedForFreeze.IsBlocked == false) {
				_HintFreeze.gameObject.SetActive(false);
				_CurrentUsedForFreeze = null;
				yield break;
			}
			if (Camera.main.transform.position != _LastCameraPositionFreeze) {
				_LastCameraPositionFreeze = Camera.main.transform.position;
				UpdatePositionInCanvasFreeze();
			}
			// Also ends once the tip counter reaches the limit, even while the tower is still
			// blocked.
			if (UserData.GetInt("FreezeTip") >= _ReqForHint) {
				_HintFreeze.gameObject.SetActive(false);
				_CurrentUsedForFreeze = null;
				yield break;
			}
			yield return null;
		}
	}

	public void UpdatePositionInCanvasFreeze () {
		if (_HintFreeze != null) {
			_HintFreeze.position = GetPosition(_CurrentUsedForFreeze.transform.position);
		}
	}

	/// <summary>
	/// Same pattern as OnFreeze, keyed on FreezeDestroyTip and using the destroy hint marker.
	/// </summary>
	public void OnFreezeDestroy (TowerBase tower) {
		if (UserData.GetInt("FreezeDestroyTip") < _ReqForHint && _CurrentUsedForDestroy == null) {
			_CurrentUsedForDestroy = tower;
			if (_CurrentUsedForDestroy != null && _HintDestroy != null) {
				StartCoroutine(ShowDestroyFreezeHint());
			}
		}
	}

	private IEnumerator ShowDestroyFreezeHint () {
		yield return null;
		_HintDestroy.gameObject.SetActive(true);
		_LastCameraPositionDestroy.x = float.MaxValue;
		while (true) {
			if (_CurrentUsedForDestroy == null) {
				_HintDestroy.gameObject.SetActive(false);
				_CurrentUsedForDestroy = null;
				yield break;
			} else if (_CurrentUsedForDestroy.IsBlocked == false) {
				_HintDestroy.gameObject.SetActive(false);
				_CurrentUsedForDestroy = null;
				yield break;
			}
			if (Camera.main.transform.position != _LastCameraPositionDestroy) {
				_LastCameraPositionDestroy = Camera.main.transform.position;
				UpdatePositionInCanvasDestroy();
			}
			if (UserData.GetInt("FreezeDestroyTip") >= _ReqForHint) {
				_HintDestroy.gameObject.SetActive(false);
				_CurrentUsedForDestroy = null;
				yield break;
			}
			yield return null;
		}
	}

	public void UpdatePositionInCanvasDestroy () {
		if (_HintDestroy != null) {
			_HintDestroy.position = GetPosition(_CurrentUsedForDestroy.transform.position);
		}
	}


	/// <summary>
	/// Records towers while TowerBuilt is below the limit. Only the first recorded tower starts the
	/// coroutine; later towers just join the candidate list it searches.
	/// </summary>
	public void CheckIsNew (TowerBase tower) {
		if (UserData.GetInt("TowerBuilt") < _ReqForHint) {
			_ExistingTowers.Add(tower);
			if (_ExistingTowers.Count == 1) {
				if (_Hint != null) {
					StartCoroutine(ShowBuildTowerHint());
				}
			}
		}
	}


	/// <summary>
	/// Follows the recorded tower nearest the screen centre. When that tower is destroyed it picks
	/// again, and it ends when no candidate is left or TowerBuilt reaches the limit.
	/// </summary>
	private IEnumerator ShowBuildTowerHint () {
		yield return null;
		_Hint.gameObject.SetActive(true);
		while (true) {
			if (_CurrentUsedForHint == null) {
				if (UserData.GetInt("TowerBuilt") < _ReqForHint) {
					_CurrentUsedForHint = GetClosestToCenter();
					_LastCameraPositionHint.x = float.MaxValue;
					if (_CurrentUsedForHint == null) {
						_Hint.gameObject.SetActive(false);
						yield break;
					}
				} else {
					_Hint.gameObject.SetActive(false);
					yield break;
				}
			}
			if (Camera.main.transform.position != _LastCameraPositionHint) {
				_LastCameraPositionHint = Camera.main.transform.position;
				UpdatePositionInCanvasHint();
			}
			if (UserData.GetInt("TowerBuilt") >= _ReqForHint) {
				_Hint.gameObject.SetActive(false);
				yield break;
			}
			yield return null;
		}
	}

	/// <summary>
	/// The screen centre is found by casting from the camera through the canvas position onto the
	/// ground; on a miss it stays at the world origin. Destroyed towers in the list are skipped.
	/// </summary>
	private TowerBase GetClosestToCenter () {
		Vector3 worldCenterPosition = Vector3.zero;
		RaycastHit hit;
		Ray ray = new Ray(Camera.main.transform.position, _MainCanvas.position - Camera.main.transform.position);
		if (Physics.Raycast(ray, out hit, float.PositiveInfinity, groundColliderLayer, QueryTriggerInteraction.Ignore)) {
			worldCenterPosition = hit.point;
		}
		TowerBase closestTower = null;
		float distance = float.MaxValue;
		foreach (TowerBase t in _ExistingTowers) {
			if (t == null) {
				;
			}else if (Vector3.Distance(t.transform.position, worldCenterPosition) < distance) {
				distance = Vector3.Distance(t.transform.position, worldCenterPosition);
				closestTower = t;
			}
		}
		return closestTower;
	}

	public void UpdatePositionInCanvasHint () {
		if (_Hint != null) {
			_Hint.position = GetPosition(_CurrentUsedForHint.transform.position);
		}
	}

	/// <summary>
	/// Casts from the camera toward a world point and returns where the ray meets the canvas
	/// collider layer, so a marker placed there sits over that point on screen. A miss logs an
	/// error and returns Vector3.zero.
	/// </summary>
	private Vector3 GetPosition (Vector3 position) {
		RaycastHit hit;
		Ray ray = new Ray(Camera.main.transform.position, position - Camera.main.transform.position);
		if (Physics.Raycast(ray, out hit, float.PositiveInfinity, canvasColliderLayer, QueryTriggerInteraction.Ignore)) {
			return hit.point;
		} else {
			Debug.LogError("ERROR : ray didnt collide with canvas collider - recheck setting collider size in Awake at "+this.GetType());
			return Vector3.zero;
		}
	}
	#endregion Tutorial Visuals

	#region Tower Create
	/// <summary>
	/// Each build raises TowerBuilt, which ends the build hint after three towers. Index 0 of each
	/// prefab list is used. An unlisted type logs an error and clones the build place prefab.
	/// </summary>
	public void CreateNewTower (Vector3 position, TowerValues.TowerType type, TowerBase flag, int price) {
		UserData.SetInt("TowerBuilt", UserData.GetInt("TowerBuilt") + 1);
		GameObject go;
		switch (type) {
		case TowerValues.TowerType.Cannon:
			go = ReferanceHandler.instance.CannonTower[0]; // 0 is general pref as in order of creation
			break;
		case TowerValues.TowerType.Tesla:
			go = ReferanceHandler.instance.TeslaTower[0];
			break;
		case TowerValues.TowerType.Railgun:
			go = ReferanceHandler.instance.RailgunTower[0];
			break;
		case TowerValues.TowerType.Soliders:
			go = ReferanceHandler.instance.SoliderTower[0];
			break;
		default:
			Debug.LogError("ERROR : flag created another flag");
			go = ReferanceHandler.instance.BuildTowerPlace;
			break;
		}
		// The clone takes the flag's pose and is activated only after TowerBase.OnTowerChange has
		// been given it and the flag. The flag is then lowered and the price is taken from
		// Buildbox.
		go = Instantiate(go);
		go.transform.rotation = flag.transform.rotation;
		go.transform.position = flag.transform.position;
		TowerBase.OnTowerChange (go, flag);
		go.SetActive(true);
		flag.MoveDown();
		GameHandler.instance.Buildbox-= price;
	}
	#endregion Tower Create

	/// <summary>
	/// Sizes the BoxCollider on the first Canvas found to the canvas rect, with depth 1, which
	/// gives GetPosition's rays a surface to hit.
	/// </summary>
	private void SetCanvasCollider() {
		RectTransform rect = FindObjectOfType<Canvas>().GetComponent<RectTransform>();
		rect.GetComponent<BoxCollider>().size = new Vector3(rect.sizeDelta.x, rect.sizeDelta.y, 1);
	}

	/// <summary>
	/// Does nothing in the main menu. A pooled number is parented under the main canvas only if it
	/// isn't already there, and it becomes the first sibling so it draws behind the other canvas
	/// children. Damage is truncated, so 57.9 shows 57.
	/// </summary>
	public void OnCriticalDamageMade (Vector3 position, float damage, object madeBy){
		if (GameHandler.instance.MainMenu) {
			return;
		}
		GameObject go = ReferanceHandler.instance.Get(ReferanceHandler.instance.FadeNumber);
		if (go.transform.parent != _MainCanvas) {
			go.transform.SetParent(_MainCanvas, false);
			go.transform.SetAsFirstSibling();;
		}
		go.GetComponent<NumberFade>().Show(position, (int)damage);
	}
		
	/// <summary>
	/// A unit at zero health or below is ignored. Two or more attack values show a range such as
	/// "12-18", and one value shows just "12". Units show whole health points; towers show a rate
	/// with up to two decimals, so 1.5 shows "1.5" and 2 shows "2".
	/// </summary>
	public void InsertInfoPanelData (float[] attackDamage, float healthOrRate, float Armor, bool isUnit, UnitBase unit) {
		if (GameHandler.instance.MainMenu) {
			return;
		}
		if (isUnit && healthOrRate <= 0){ return; }  // unit hp 0
		// A null unit (a tower selection) hides the marker.
		UnitIndicationSet (unit, unit == null);
		// Unhooks the previous unit so that only the selected unit's health changes update the
		// panel.
		if (_LastClickedUnit != null) {
			_LastClickedUnit.UnitHealth.UpdateHealth = null;
		}
		_LastClickedUnit = unit;
		if (_LastClickedUnit != null) {
			// The closure checks that the unit still exists before it reads the unit's health.
			_LastClickedUnit.UnitHealth.UpdateHealth = delegate {
				if (unit != null) {
					UpdateHealthInfo(unit.UnitHealth.Health);
				}
			};
		}
		AttackText.text = attackDamage.Length > 1 ? ((int)attackDamage [0]).ToString () + "-" + ((int)attackDamage [1]).ToString () : ((int)attackDamage [0]).ToString ();
		HealthOrRateText.text = isUnit ? ((int)healthOrRate).ToString () : healthOrRate.ToString("#0.##");
		ArmorText.text = ((int)Armor).ToString ();
		Rate.gameObject.SetActive(!isUnit);
		Heart.gameObject.SetActive(isUnit);
		StartCoroutine(InOut(true));
	}

	/// <summary>
	/// Parents the marker to the unit so it follows it, placed at the unit's x and z at height 0.1.
	/// On null it is detached and scaled to zero, so the next slide-in grows it from nothing.
	/// </summary>
	private void UnitIndicationSet(UnitBase unit, bool isNull) {
		_UnitIndication = _UnitIndication ?? ReferanceHandler.instance.Get(
			ReferanceHandler.instance.UnitSelectionIndication);
		if (isNull) {
			_UnitIndication.SetActive(false);
			_UnitIndication.transform.SetParent(null);
			_UnitIndication.transform.localScale = Vector3.zero;
			return;
		}
		_UnitIndication.transform.SetParent(unit.transform);
		_UnitIndication.transform.position = new Vector3(unit.transform.position.x, 0.1f, unit.transform.position.z);
		// With the panel already in, no slide comes to scale the mark up.
		if (_IsIn) {
			_UnitIndication.transform.localScale = Vector3.one * 1.5f;
		}
		_UnitIndication.SetActive(true);
	}

	public void HideInfoPanel () {
		StartCoroutine(InOut(false));
	}
	
	/// <summary>
	/// At zero health or below the panel is hidden and negative values show as 0.
	/// </summary>
	public void UpdateHealthInfo (float health) {
		if (health <= 0) {
			HideInfoPanel();
			health = 0;
		}
		HealthOrRateText.text = ((int)health).ToString();
	}

	/// <summary>
	/// Does nothing if the panel is already in the requested state. The slide is linear over
	/// _AnimDuration: 0.05 s in, normalize is 0.5 and the panel sits at (0,-30,0). A newer call
	/// starts from its own fixed endpoint, not from where the stopped slide left off.
	/// </summary>
	private IEnumerator InOut (bool goIn) {
		if (_IsIn == goIn) {
			yield break;
		}
		_IsIn = goIn;
		float startTime = Time.time;
		float normalize = 0;
		Vector3 from = Vector3.zero;
		Vector3 to = _Bottom;
		if (goIn) {
			InfoPanelParent.gameObject.SetActive(true);
			from = _Bottom;
			to = Vector3.zero;
		}
		while (normalize < 1) {
			if(_IsIn != goIn) {
				yield break;
			}
			normalize = (Time.time-startTime)/_AnimDuration;
			normalize = normalize > 1 ? 1 : normalize;
			InfoPanelParent.transform.localPosition = Vector3.Lerp(from,to, normalize);
			if (_LastClickedUnit != null) {
				if (_IsIn) {
					// Grows the marker from 0 to 1.5 while sliding in and shrinks it back while
					// sliding out.
					_UnitIndication.transform.localScale = Vector3.Lerp(Vector3.zero, Vector3.one * 1.5f, normalize);
				} else {
					_UnitIndication.transform.localScale = Vector3.Lerp(Vector3.one * 1.5f, Vector3.zero, normalize);
				}
			}
			yield return null;
		}
		// After a full slide out, the panel is deactivated and the marker is detached and hidden.
		if (!goIn) {
			InfoPanelParent.gameObject.SetActive(false);
			_UnitIndication.transform.SetParent(null);
			_UnitIndication.gameObject.SetActive(false);
		}
	}
}

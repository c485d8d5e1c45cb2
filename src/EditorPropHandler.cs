/*
 * Places and removes props on the editor grid. While the items menu is open, OnActiveMenu gives
 * CheckIsBuildAble to the input handler as the cube-click callback. Clicks on buildable cubes not
 * used by a path run CreateProp. That coroutine deletes nearby props for type 13, turns
 * overlapping props, or places the selected prop. CreatedProps groups instances by type, and
 * CreatePropByData enforces separate caps for towers (type 0) and for all other items together.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class EditorPropHandler : MonoBehaviour {

	public static EditorPropHandler instance;

	public EditorItemsMenu ItemsMenu;

    public List<EditorPropItemButton> PropButtons = new List<EditorPropItemButton>();

	public Color SelectedColor;

	public Color UnSelectedColor;

	public Dictionary<int, List<GameObject>> CreatedProps = new Dictionary<int, List<GameObject>>();

	/// <summary>
	/// -1 means no prop is selected.
	/// </summary>
	public int LastSelectedProp = -1;

	/// <summary>
	/// Set on each selection, it makes the next CreateProp call return without acting, so the first
	/// grid click after choosing places nothing.
	/// </summary>
	private bool _PropClicked;

	private int _DeleteRange = 5;

	public Text DeleteRangeText;

    void Awake()
	{
		instance = this;
    }

	void Start(){
        DeleteRangeText.text = _DeleteRange.ToString();
		// Delayed 0.1 s. Each button adds itself to PropButtons and gets its Button in its own
		// Start, which SetColor needs.
		Invoke("SetUnSelectColor", 0.1f);
	}

	public void OnActiveMenu(bool active) {
		if(active) {
			LevelEditorInputHandler.instance.OnClickedPropItem(CheckIsBuildAble);
		} else {
			LevelEditorInputHandler.instance.OnClickedPropItem(null);
		}
	}

	private void SetUnSelectColor() {
		foreach(EditorPropItemButton item in PropButtons) {
			item.SetColor(UnSelectedColor);
		}	
	}

	public void SelectProp(EditorPropItemButton item) {
		SetUnSelectColor();
		// Clicking the selected button again deselects it; colors were already reset above.
		if(LastSelectedProp == item.PropType) {
			LastSelectedProp = -1;
			return;
		}
			item.SetColor(SelectedColor);
			OnCurrentItemChange(item.PropType);
		
	}

	public void OnCurrentItemChange(int type) {
		LastSelectedProp = type;
		_PropClicked = true;
	}

	private void CheckIsBuildAble(GameObject cube, Vector3 mousePosition) {
		LevelEditorCube levelEditorCube = cube.GetComponent<LevelEditorCube>();
		if(!levelEditorCube.UsedByPath && levelEditorCube.BuildAble) {
			StartCoroutine(CreateProp(mousePosition));
		}
	}

	private IEnumerator CreateProp(Vector3 mousePosition) {
		if(_PropClicked) {
			_PropClicked = false;
			yield break;
		}
		if(ItemsMenu.IsShowing == false) { yield break; }
		if(LastSelectedProp == 13) {
			DeleteProps(mousePosition);
			yield break;
		}
		bool canPlaceItem = true;
		// Footprint is the collider radius times x scale. With nothing selected it is 0, so clicks
		// only turn props they touch.
		float prefabRadius = LastSelectedProp == -1 
			? 0 
			: LevelEditorIO.instance.PropsPrefabs[LastSelectedProp].GetComponent<SphereCollider>().radius
			* LevelEditorIO.instance.PropsPrefabs[LastSelectedProp].transform.localScale.x;
		
		foreach(int type in CreatedProps.Keys) {
			foreach(GameObject prop in CreatedProps[type]) {
				float propRadius = prop.GetComponent<SphereCollider>().radius * prop.transform.localScale.x;
				// Overlap is a 2D-style circle test. Example: radii 1 and 1.5 at distance 2
				// overlap since 2 < 2.5, so that prop turns 36° (ten clicks make a full turn).
				if(Vector3.Distance(mousePosition, prop.transform.position) < propRadius + prefabRadius) {
					prop.transform.localEulerAngles += new Vector3(0, 36, 0);
					canPlaceItem = false;
				}	
			}
		}
		if(LastSelectedProp == -1) { yield break; }
		if(canPlaceItem) {
			Vector3 angle = LevelEditorIO.instance.PropsPrefabs[LastSelectedProp].transform.eulerAngles;
			// New props sit at ground height 0.
			mousePosition.y = 0;
			CreatePropByData(LastSelectedProp, mousePosition, angle);
		}
	}

	public void CreatePropByData(int type, Vector3 position, Vector3 angle) {
		if(EditorMessageScript.instance != null) {
			if(EditorMessageScript.instance.IsActive()) {
				return;
			}
			// The shared item count applies to a type's first prop too.
			if(CreatedProps.ContainsKey(type) || type != 0) {
				// Towers are blocked once more than 20 exist, so at most 21. Other types share one
				// count that is blocked above 30, so at most 31.
				if(type == 0) {
					if(CreatedProps[type].Count > 20) {
						ShowErrorMessage("to many towers\n\nyou can delete tower and then place new one", null);
						return;
					}
				} else {
					int itemsCount = 0;
					foreach(int otherType in CreatedProps.Keys) {
						if(otherType != 0) {
							itemsCount += CreatedProps[otherType].Count;
						}
					}
					if(itemsCount > 30) {
						ShowErrorMessage("to many items\n\nyou can delete an item and then place new one", null);
						return;
					}
				}
			}
		}
		GameObject newPropItem = Instantiate(LevelEditorIO.instance.PropsPrefabs[type]);
		// Types 4 to 6 are placed lower, at y -0.95.
		if(type >= 4 && type <= 6) {
			position.y = -0.95f;
		}
		newPropItem.transform.position = position;
		newPropItem.transform.eulerAngles = angle;
		if(!CreatedProps.ContainsKey(type)) {
			CreatedProps.Add(type, new List<GameObject>());
		}
		CreatedProps[type].Add(newPropItem);
		newPropItem.transform.SetParent(LevelEditorIO.instance.Parent);
		newPropItem.SetActive(true);
	}

	/// <summary>
	/// Steps by 2 within 2..20. Example: 5 goes to 7, then on up to 19, then 20; going down, 5 goes
	/// to 3, then to 2.
	/// </summary>
	public void AddReduceDeleteRadius(bool addRange) {
      SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
      _DeleteRange += addRange ? 2 : -2;
      _DeleteRange = _DeleteRange < 2 ? 2 : _DeleteRange;
      _DeleteRange = _DeleteRange > 20 ? 20 : _DeleteRange;
      DeleteRangeText.text = _DeleteRange.ToString();
  }

  /// <summary>
  /// deleteAll uses range 100000 to reach every prop. Lists are walked backward so RemoveAt doesn't
  /// skip the next item.
  /// </summary>
  public void DeleteProps(Vector3 mousePosition, bool deleteAll = false) {
  	int range = deleteAll ? 100000 : _DeleteRange;
  	foreach(int type in CreatedProps.Keys) {
  		for(int i = CreatedProps[type].Count - 1; i >= 0; --i) {
  			if(Vector3.Distance(mousePosition, CreatedProps[type][i].transform.position) < range) {
  				Destroy(CreatedProps[type][i]);
  				CreatedProps[type].RemoveAt(i);
  			}
  		}
  	}
  }

  /// <summary>
  /// Removes props strictly inside a 10×10 square centred on the cube in x and z; y is ignored.
  /// </summary>
  public void DeletePropsByContains(Vector3 cube) {
    Vector3 UpperValues = new Vector3(cube.x + 5, cube.y, cube.z + 5);
    Vector3 LowerValues = new Vector3(cube.x - 5, cube.y, cube.z - 5);
    foreach(int type in CreatedProps.Keys) {
      for(int i = CreatedProps[type].Count - 1; i >= 0; --i) {
        Vector3 prop = CreatedProps[type][i].transform.position;
        if (prop.x > LowerValues.x && prop.x < UpperValues.x && prop.z > LowerValues.z && prop.z < UpperValues.z) {
          Destroy(CreatedProps[type][i]);
          CreatedProps[type].RemoveAt(i);
        }
      }
    }
  }

	public void ShowErrorMessage(string message, System.Action onConfirm) {
		EditorMessageScript.instance.ShowMessage(message, onConfirm);
	}

}

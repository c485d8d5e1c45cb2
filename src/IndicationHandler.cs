/*
 * Spawns pooled visuals: a check mark or an X at a clicked path point, hidden again after half a
 * second, and health bars bound to an owner transform. Awake publishes the static instance.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class IndicationHandler : MonoBehaviour {

	public static IndicationHandler instance;

	// ------------------------------------- Attach:
	[SerializeField] private GameObject PathX;
	[SerializeField] private GameObject PathCheckMark;
	[SerializeField] private GameObject HealthBarObj;
	// ------------------------------------- Attach:

	private void Awake () {
		instance = this;
	}

	public void ShowPathClickIndication (Vector3 worldPosition, bool checkMark) {
		GameObject go;
		if (checkMark) {
			go = ReferanceHandler.instance.Get(PathCheckMark);
		} else {
			go = ReferanceHandler.instance.Get(PathX);
		}
		go.transform.position = worldPosition;
		go.SetActive (true);
		StartCoroutine (DisableGameObject (go, 0.5f));
	}

	private IEnumerator DisableGameObject (GameObject obj, float time) {
		yield return new WaitForSeconds (time);
		obj.SetActive (false);
	}

	public HealthBar CreateHealthBar (Transform owner) {
		GameObject go = ReferanceHandler.instance.Get (HealthBarObj);
		// The template's parent is used as the container. worldPositionStays is false so the bar
		// keeps its local layout, and its scale is reset to one.
		go.transform.SetParent(HealthBarObj.transform.parent, false);
		go.SetActive (true);
		go.transform.localScale = Vector3.one;
		HealthBar hb = go.GetComponent<HealthBar> ();
		hb.Owner = owner;
		return hb;
	}
}

/*
 * Deactivates its object _TimeToDisable seconds (default 1) after every enable.
 */
using UnityEngine;

public class ParticleSystemHelper : MonoBehaviour {
	[SerializeField] private float _TimeToDisable = 1;

	private void OnEnable () {
		Invoke ("Disable",_TimeToDisable);
	}


	private void Disable () {
		gameObject.SetActive (false);
	}
}

/*
 * Modal message box reached through the static instance set in Awake. ShowMessage stores an
 * optional callback and shows Hider with either Buttons[0] alone (no callback) or Buttons[1] and
 * Buttons[2]. InvokeAction hides the box and runs the callback once. IsActive lets other editor
 * code check whether the box is open.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class EditorMessageScript : MonoBehaviour {

	public static EditorMessageScript instance;

	[SerializeField]
	private Text MessageText;

	[SerializeField]
	private GameObject[] Buttons;

	[SerializeField]
	private GameObject Hider;

	private System.Action onConfirm;

	void Awake() {
		instance = this;
	}

	public void ShowMessage(string message, System.Action confirm) {
		onConfirm = confirm;
		MessageText.text = message;
		Hider.SetActive(true);
		for(int i = 0; i < Buttons.Length; ++i) {
			Buttons[i].SetActive(false);
		}
		if(confirm == null) {
			Buttons[0].SetActive(true);
		} else {
			Buttons[1].SetActive(true);
			Buttons[2].SetActive(true);
		}
	}

	public void InvokeAction() {
		SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
		Hider.SetActive(false);
		if(onConfirm != null) {
			onConfirm();
		}
		// Cleared so a later message without a callback can't rerun it.
		onConfirm = null;
	}

	public void Hide() {
		SoundHandler.Play(gameObject, SoundHandler.SoundId.Click);
		StartCoroutine(delayHide());
	}

	/// <summary>
	/// Deactivation waits one frame, so IsActive stays true for the rest of the current frame.
	/// </summary>
	private IEnumerator delayHide() {
		yield return null;
		Hider.SetActive(false);
	}

	public bool IsActive() {
		return Hider.activeSelf;
	}
}

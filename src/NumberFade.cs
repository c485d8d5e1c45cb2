using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// The critical-damage number, a pooled copy of ReferanceHandler.FadeNumber. Show places it over a
/// world point, then it rises and fades out over _Duration and deactivates, back to the pool.
/// </summary>
public class NumberFade : MonoBehaviour
{
	private const float _Duration = 0.8f;
	private const float _Rise = 2f;

	private Text _Text;

	public void Show(Vector3 worldPosition, int number)
	{
		// The pool hands the copy over inactive; a coroutine needs it active.
		gameObject.SetActive(true);
		_Text = _Text ?? GetComponentInChildren<Text>();
		_Text.text = number.ToString();
		StopAllCoroutines();
		StartCoroutine(RiseAndFade(worldPosition));
	}

	private IEnumerator RiseAndFade(Vector3 worldPosition)
	{
		float startTime = Time.time;
		float normalize = 0;
		Color color = _Text.color;

		while (normalize < 1)
		{
			normalize = (Time.time - startTime) / _Duration > 1 ? 1 : (Time.time - startTime) / _Duration;
			transform.position = worldPosition + Vector3.up * (_Rise * normalize);
			color.a = 1 - normalize;
			_Text.color = color;
			yield return null;
		}

		gameObject.SetActive(false);
	}
}

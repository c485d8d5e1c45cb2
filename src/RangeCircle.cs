/*
 * Draws a tower's attack range as an animated circle. Create takes a copy from ReferanceHandler,
 * using the first instance as the template, and places it on the tower. It then grows the circle
 * to the range's diameter with a small overshoot, while an inner circle pulses over and over. Hide
 * shrinks the circle to zero and deactivates it, and Update calls Hide by itself once the tower is
 * destroyed.
 */
using UnityEngine;
using System.Collections;

public class RangeCircle : MonoBehaviour
{
	private static RangeCircle instance;
	private float _Duration;
	private Transform _AnimCircle;

	private TowerBase _CalledTower;
	private bool isHiding;

	private void Awake()
	{
		// Only the first instance to wake becomes the template, and it is deactivated so it stays
		// out of view; copies skip this.
		if (instance == null)
		{
			instance = this;
			gameObject.SetActive(false);
		}
		
		_AnimCircle = transform.Find("AnimCircle");
	}

	private void OnEnable()
	{
		isHiding = false;
	}

	public static RangeCircle Create(TowerBase tower, float range, float duration)
	{
		GameObject circle = ReferanceHandler.instance.Get (instance.gameObject);

		circle.transform.localScale = Vector3.zero;
		circle.transform.position = tower.transform.position;
		
		RangeCircle rangeCircle = circle.GetComponent<RangeCircle>();
		rangeCircle._CalledTower = tower;
		circle.SetActive(true);

		// Range is a radius, so the scale is doubled: a range of 18 gives a diameter of 36.
		rangeCircle.Show(range * 2, duration);
		
		return rangeCircle;
	}

	// Update is called once per frame
	void Update()
	{
		if(_CalledTower == null)
			Hide();
	}
	
	private void Show(float diameter, float duration)
	{
		_Duration = duration;
		StartCoroutine(ShowC(diameter));
		StartCoroutine(RunAnime());
	}

	public void Hide()
	{
		// isHiding stops a second shrink from starting; OnEnable clears it when a pooled copy is
		// reused.
		if(gameObject.activeSelf && !isHiding)
			StartCoroutine(HideC());
	}
	
	private IEnumerator ShowC(float diameter)
	{
		float _startTime = Time.time;
		float _normalize = 0;
		while(_normalize < 1)
		{
			// The first 80% of the duration grows to diameter + 1, and the last 20% settles back
			// to the diameter. With a duration of 0.15 that is 0.12 s, then 0.03 s.
			_normalize = ((Time.time - _startTime) / (_Duration * 0.8f)) > 1 ? 1 : (Time.time - _startTime) / (_Duration * 0.8f);
			transform.localScale = Vector3.Lerp(Vector3.zero, Vector3.one * (diameter + 1), _normalize);
			yield return null;
		}
		_startTime = Time.time;
		_normalize = 0;
		while(_normalize < 1)
		{
			_normalize = ((Time.time - _startTime) / (_Duration * 0.2f)) > 1 ? 1 : (Time.time - _startTime) / (_Duration * 0.2f);
			transform.localScale = Vector3.Lerp(Vector3.one * (diameter + 1), Vector3.one * (diameter), _normalize);
			yield return null;
		}
		
		yield break;
	}

	private IEnumerator RunAnime()
	{
		float _startTime = Time.time;
		float _normalize = 0;
		while (true)
		{
			// Once a pulse passes full size it waits 0.3 s and restarts. Each pulse lasts five
			// times the duration (0.75 s for 0.15), and the cube makes it start slowly.
			if(_normalize > 1)
			{
				yield return new WaitForSeconds(0.3f);
				_startTime = Time.time;
			}
			_normalize = (Time.time - _startTime) / (_Duration * 5);
			_AnimCircle.localScale = Vector3.Lerp(Vector3.zero, Vector3.one, Mathf.Pow(_normalize, 3));
			yield return null;
		}
	}
	
	private IEnumerator HideC()
	{
		isHiding = true;
		float _startTime = Time.time;
		float _normalize = 0;
		// Shrinks from the current scale, so hiding part-way through a grow starts from wherever
		// the grow had reached.
		Vector3 _startSize = transform.localScale;
		while(_normalize < 1)
		{
			_normalize = ((Time.time - _startTime) / _Duration) > 1 ? 1 : (Time.time - _startTime) / _Duration;
			transform.localScale = Vector3.Lerp(_startSize, Vector3.zero, _normalize);
			yield return null;
		}
		// Deactivating also stops this object's coroutines, which ends the endless RunAnime loop.
		gameObject.SetActive(false);
		
		yield break;
	}
}

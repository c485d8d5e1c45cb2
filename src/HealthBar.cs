using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A unit's health bar, a pooled copy of IndicationHandler's template. It floats over its Owner,
/// appears on a hit and hides again _ShowTime seconds after the last hit, when the owner is gone
/// or deactivated, or on Hide. A hidden bar keeps its Owner, so UnitHealth reuses it until the pool
/// hands it to another unit.
/// </summary>
public class HealthBar : MonoBehaviour
{
	private const float _ShowTime = 3f;

	[SerializeField]
	private Image _Fill;
	/// <summary>
	/// Height above the owner's position.
	/// </summary>
	[SerializeField]
	private float _Height = 3f;

	private float _LastHitTime;

	public Transform Owner { get; set; }

	/// <summary>
	/// A hit shows the bar and restarts its time; a heal only refreshes the fill.
	/// </summary>
	public void HealthChanged(float health, float maxHealth, bool fromDamage)
	{
		_Fill.fillAmount = health / maxHealth;

		if (fromDamage)
		{
			_LastHitTime = Time.time;
			if (!gameObject.activeSelf)
			{
				gameObject.SetActive(true);
			}
			FollowOwner();
		}
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	private void LateUpdate()
	{
		if (Owner == null || !Owner.gameObject.activeInHierarchy || Time.time - _LastHitTime > _ShowTime)
		{
			Hide();
			return;
		}
		FollowOwner();
	}

	private void FollowOwner()
	{
		transform.position = Owner.position + Vector3.up * _Height;
	}
}

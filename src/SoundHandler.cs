using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scene singleton, set in Awake, that plays the game's sound effects. Each effect is an
/// AudioSource in the scene that a SoundRegister hands over under its SoundId; Play plays it at
/// FxVolume. SoundMenu saves the volumes as 0-100 and the mutes as 1 under FXVolume, MusicVolume,
/// FXMute and MusicMute, and pushes them here; Awake reads the same keys so that every scene
/// starts with the saved volumes.
/// </summary>
public class SoundHandler : MonoBehaviour
{
	public static SoundHandler instance;

	/// <summary>
	/// Unity stores serialized enums by value, so new entries go at the end.
	/// </summary>
	public enum SoundId
	{
		Click,
		ClickOnTower,
		HealBoost,
		MineExplode,
		MineDeploy,
		AttackAShoot,
		AttackAHit,
		ProjectileShoot,
		ProjectileShootNuck,
		ProjectileHit,
		TowerDestroyed,
		TowerFrozen,
		TowerSpin,
		CannonShoot,
		CannonHit,
		PlasmaShoot,
	}

	/// <summary>
	/// 0 to 1; 0 while muted.
	/// </summary>
	public float FxVolume;
	/// <summary>
	/// 0 to 1; 0 while muted.
	/// </summary>
	public float MusicVolume;

	private Dictionary<SoundId, AudioSource> _Sounds = new Dictionary<SoundId, AudioSource>();

	private void Awake()
	{
		instance = this;
		FxVolume = UserData.GetInt("FXMute") == 1 ? 0 : UserData.GetInt("FXVolume") * 0.01f;
		MusicVolume = UserData.GetInt("MusicMute") == 1 ? 0 : UserData.GetInt("MusicVolume") * 0.01f;
	}

	/// <summary>
	/// A later registration under the same id replaces the earlier one.
	/// </summary>
	public static void RegisterSound(SoundId id, AudioSource source, MonoBehaviour owner)
	{
		instance._Sounds[id] = source;
	}

	/// <summary>
	/// Plays the source registered under id at FxVolume. Nothing plays while the effects are muted
	/// (FxVolume 0) or when no source is registered under id. source is the object the sound is
	/// for and may be null.
	/// </summary>
	public static void Play(GameObject source, SoundId id)
	{
		AudioSource audio;
		if (instance.FxVolume <= 0 || !instance._Sounds.TryGetValue(id, out audio))
		{
			return;
		}

		audio.volume = instance.FxVolume;
		audio.Play();
	}
}

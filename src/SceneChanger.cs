using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Changes scenes. The first SceneChanger is kept across scenes (DontDestroyOnLoad) and is the
/// instance; a copy that a later scene brings destroys itself, so handlers added to the events
/// stay with the one instance.
/// </summary>
public class SceneChanger : MonoBehaviour
{
	public static SceneChanger instance;

	/// <summary>
	/// Raised by ChangeScene before the old scene goes.
	/// </summary>
	public event Action OnSceneExit;
	/// <summary>
	/// Raised once the new scene's objects exist (SceneManager.sceneLoaded).
	/// </summary>
	public event Action OnSceneEnter;

	private bool _IsChanging;

	private void Awake()
	{
		if (instance != null && instance != this)
		{
			Destroy(gameObject);
			return;
		}

		instance = this;
		DontDestroyOnLoad(gameObject);
		SceneManager.sceneLoaded += OnSceneLoaded;
	}

	/// <summary>
	/// The old scene's objects are destroyed at the end of this frame, and IsChanging stays true
	/// until the new scene is loaded. The new scene starts at normal speed, also after a level
	/// left paused (out of lives) or sped up.
	/// </summary>
	public static void ChangeScene(string sceneName)
	{
		instance._IsChanging = true;
		Time.timeScale = 1;

		if (instance.OnSceneExit != null)
		{
			instance.OnSceneExit.Invoke();
		}

		SceneManager.LoadScene(sceneName);
	}

	public bool IsChanging()
	{
		return _IsChanging;
	}

	private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
	{
		_IsChanging = false;

		if (OnSceneEnter != null)
		{
			OnSceneEnter.Invoke();
		}
	}
}

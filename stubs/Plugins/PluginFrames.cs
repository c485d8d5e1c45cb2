// Part of the plug-in stand-ins (Chartboost, Photon PUN): runs their callbacks on the main thread on a later frame,
// from a hidden object kept across scenes, as the plug-ins do from their own hidden objects. Written for this project.
using System;
using System.Collections.Generic;
using UnityEngine;

class PluginFrames : MonoBehaviour
{
	readonly List<KeyValuePair<int, Action>> _Queue = new List<KeyValuePair<int, Action>>();

	/// <summary>Runs the action in the Update of a later frame than this one.</summary>
	public static void Later(Action action)
	{
		PluginFrames frames = FindObjectOfType<PluginFrames>();
		if (frames == null)
		{
			GameObject go = new GameObject("PluginFrames");
			DontDestroyOnLoad(go);
			frames = go.AddComponent<PluginFrames>();
		}
		lock (frames._Queue)
			frames._Queue.Add(new KeyValuePair<int, Action>(Time.frameCount, action));
	}

	void Update()
	{
		List<Action> due = new List<Action>();
		lock (_Queue)
		{
			for (int i = 0; i < _Queue.Count; i++)
			{
				if (_Queue[i].Key >= Time.frameCount) continue;
				due.Add(_Queue[i].Value);
				_Queue.RemoveAt(i--);
			}
		}
		foreach (Action action in due)
		{
			try { action(); }
			catch (Exception e) { Debug.LogException(e); }
		}
	}
}

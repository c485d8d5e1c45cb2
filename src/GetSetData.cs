// The game server's HTTP API, as this client uses it (stubs/Servers answers it). Paths are relative to
// Program.GameServerUrl. POST bodies are form fields (application/x-www-form-urlencoded). Replies are UTF-8
// text; any status other than 2xx is a failure.
//   POST open/gp          first=1|0       -> "ok". Game opened; first=1 until a report has succeeded once.
//   POST open/drm         first=1|0       -> "ok". The same report from the DRM check.
//   GET  drm                              -> always refused (403). Its data would be "f0|f1|f2|google|apple|steam".
//   GET  levels/minmax                    -> "max,min,count": the highest and the lowest level ID and the number
//                                            of levels ("0,0,0" when there are none).
//   GET  levels?category=C&count=N&start=S
//                                         -> levels S .. S+N-1 of category C in its order: 0 top rated (RATING
//                                            high first), 1 new (ID high first), 2 random (a new shuffle each time).
//                                            "[" then each level as {"level":{...}} followed by "," then "]", so a
//                                            comma stands before the "]"; no levels is "[]". The level object has
//                                            the string members ID, NAME, CREATOR, DATA (the level JSON),
//                                            RATING (TOTALRATING / VOTES, 0 without votes), TOTALRATING, VOTES,
//                                            TRASH, WIN, LOSE and CREATEDSTAMP (Unix seconds); numbers are written
//                                            with a "." decimal point.
//   POST levels/result    id, rating=0..5, win=1|0, trash=1|0
//                                         -> "ok". Adds 1 to WIN or LOSE; a rating above 0 adds itself to
//                                            TOTALRATING and 1 to VOTES; trash=1 adds 1 to TRASH.
//   POST levels/parse-error id            -> "ok". The level's DATA could not be parsed.
//   POST levels/upload    name, creator, data (the level JSON)
//                                         -> the new level's ID.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// Client of the game's web server: open reports, the DRM data, and the custom levels (lists,
/// results, parse errors, uploads). The first GetSetData is kept across scenes
/// (DontDestroyOnLoad) and is the instance, so a report sent just before a scene change still
/// completes. Replies arrive on the main thread, possibly after the caller's scene has gone.
/// </summary>
public class GetSetData : MonoBehaviour
{
	public static GetSetData instance;

	private void Awake()
	{
		if (instance != null && instance != this)
		{
			Destroy(gameObject);
			return;
		}

		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void SetGPOpen(bool firstOpen, Action<string> onSuccess, Action onError)
	{
		Post("open/gp", Fields("first", firstOpen ? "1" : "0"), onSuccess, onError);
	}

	public void SetDrmOpen(bool firstOpen, Action<string> onSuccess = null)
	{
		Post("open/drm", Fields("first", firstOpen ? "1" : "0"), onSuccess, null);
	}

	public void GetDRMfreeData(Action<string> onData, Action onError)
	{
		Get("drm", onData, onError);
	}

	/// <summary>
	/// onData gets "max,min,count".
	/// </summary>
	public void GetMinMax(Action<string> onData, Action onError)
	{
		Get("levels/minmax", onData, onError);
	}

	/// <summary>
	/// onData gets the raw list text: category is a CustomLevelMenu.CategoryType, and count levels
	/// are asked for from offset start.
	/// </summary>
	public void RequestMaps(int category, int count, int start, Action<string> onData, Action onError)
	{
		Get("levels?category=" + category + "&count=" + count + "&start=" + start, onData, onError);
	}

	/// <summary>
	/// starRating 0 means no vote.
	/// </summary>
	public void SendMapWinLoseAndRating(int mapId, int starRating, bool win, bool markedAsTrash)
	{
		Post("levels/result", Fields("id", mapId.ToString(), "rating", starRating.ToString(), "win", win ? "1" : "0", "trash", markedAsTrash ? "1" : "0"), null, null);
	}

	public void SendJsonParseError(int levelId)
	{
		Post("levels/parse-error", Fields("id", levelId.ToString()), null, null);
	}

	/// <summary>
	/// Publishes a level; onSuccess gets its new ID as text.
	/// </summary>
	public void UploadMap(string levelName, string creator, string levelJson, Action<string> onSuccess, Action onError)
	{
		Post("levels/upload", Fields("name", levelName, "creator", creator, "data", levelJson), onSuccess, onError);
	}

	private static Dictionary<string, string> Fields(params string[] namesAndValues)
	{
		Dictionary<string, string> fields = new Dictionary<string, string>();
		for (int i = 0; i < namesAndValues.Length; i += 2)
		{
			fields.Add(namesAndValues[i], namesAndValues[i + 1]);
		}
		return fields;
	}

	private static string Url(string path)
	{
		return Program.GameServerUrl.TrimEnd('/') + "/" + path;
	}

	private void Get(string path, Action<string> onData, Action onError)
	{
		StartCoroutine(Send(UnityWebRequest.Get(Url(path)), onData, onError));
	}

	private void Post(string path, Dictionary<string, string> fields, Action<string> onData, Action onError)
	{
		StartCoroutine(Send(UnityWebRequest.Post(Url(path), fields), onData, onError));
	}

	/// <summary>
	/// A failure the caller does not handle is logged.
	/// </summary>
	private IEnumerator Send(UnityWebRequest request, Action<string> onData, Action onError)
	{
		using (request)
		{
			yield return request.SendWebRequest();

			if (request.isNetworkError || request.isHttpError)
			{
				if (onError != null)
				{
					onError();
				}
				else
				{
					Debug.LogWarning(request.method + " " + request.url + ": " + request.error);
				}
			}
			else if (onData != null)
			{
				onData(request.downloadHandler.text);
			}
		}
	}
}

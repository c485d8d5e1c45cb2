using SimpleJSON;
using UnityEngine;

namespace UnityJson
{
	/// <summary>
	/// Reads a JSON text into SimpleJSON nodes. StartRead clears finish, reads the whole text into ctx
	/// and then sets finish, so a caller polling finish never sees an earlier ctx. Text that does not
	/// read is logged and gives an empty array, so the caller still finishes and finds nothing.
	/// </summary>
	public class UnityJson
	{
		public static UnityJson instance = new UnityJson();

		public bool finish;
		public JSONNode ctx;

		public void StartRead(string text)
		{
			finish = false;
			ctx = JSONNode.Parse(text);
			if (ctx == null)
			{
				Debug.LogError("JSON read failed on a text of " + text.Length + " characters");
				ctx = new JSONArray();
			}
			finish = true;
		}
	}
}

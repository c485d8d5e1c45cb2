/*
 * Places copies of a template object along a path at ground height, each facing the previous
 * piece, and Delete destroys and forgets every placed piece.
 */
using System.Collections.Generic;
using UnityEngine;

public class PathPlacement : MonoBehaviour
{

	public static PathPlacement instance;
	public GameObject path;

	public List<GameObject> paths = new List<GameObject>();



	public void Delete()
	{
		foreach (var item in paths)
		{
			DestroyImmediate(item);
		}
		paths.Clear();
	}


	public void UpdateEditor()
	{
	}
	public void PlacePath(Vector3 position)
	{
		Debug.Log(position);
		position.y = 0;
		// Skips points under 2.5 units from the last piece.
		if (paths.Count > 0 && Vector3.Distance(position, paths[paths.Count - 1].transform.position) < 2.5f)
		{
			return;
		}
		GameObject piece = GameObject.Instantiate(path);
		piece.SetActive(true);
		piece.transform.position = position;
		if (paths.Count > 0)
			piece.transform.LookAt(paths[paths.Count - 1].transform.position);


		paths.Add(piece);


	}

}

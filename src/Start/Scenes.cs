// The start: the scenes, built in code (Unity scene files are not here).
using UnityEngine;
using UnityEngine.SceneManagement;

public static partial class Scenes
{
	public static void Register()
	{
		SceneManager.RegisterScene("MainMenu", MainMenu);
		SceneManager.RegisterScene("GameLevel", GameLevel);
		SceneManager.RegisterScene("LevelBuilder", LevelBuilder);
		SceneManager.RegisterScene("LevelBuilderPlay", LevelBuilderPlay);
	}
}

// The start: the GameLevel scene's hero buttons, boosts and hints.
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

public static partial class Scenes
{
	static void HeroesAndBoosts(Transform canvas)
	{
	}
}

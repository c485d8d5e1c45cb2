// The start: the GameLevel scene's hero buttons, boosts and hints.
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

public static partial class Scenes
{
	static void HeroesAndBoosts(Transform canvas)
	{
		HeroButtons(canvas);
		Boosts(canvas);
		Hints(canvas);
	}

	// One button per hero slot (HeroButtonController hides the one without a hero); "Image - Selected" shows
	// while its hero waits for the ground tap that sends it.
	static void HeroButtons(Transform canvas)
	{
		Transform parent = Obj("HeroButtons - Parent", canvas, typeof(RectTransform)).transform;
		for (int i = 0; i < 2; i++)
		{
			Button button = Button("Button - Hero" + (i + 1), parent);
			button.transform.localPosition = new Vector3(-560 + i * 80, -300, 0);
			Label("Text - Hero", button.transform, "Hero " + (i + 1));
			GameObject selected = Obj("Image - Selected", button.transform, typeof(Image));
			Label("Text - Selected", selected.transform, "Selected: tap the path");
			var hero = button.gameObject.AddComponent<HeroButtonController>().Set("_HeroIndex", i).Set("_Selected", selected);
			button.onClick.AddListener(hero.OnClick);
		}
	}

	// The build-box display ("BuildBox - Parent": a tap opens the boosts, its icon is where the +500 sprites fly)
	// and the four boost buttons, in _BoostCountTexts' order. They start out of view to the right, active so
	// that each boost finds its "Image - Blocker"; BoostsHandler slides them in and out.
	static void Boosts(Transform canvas)
	{
		var boosts = Obj("BoostsHandler", canvas, typeof(RectTransform)).AddComponent<BoostsHandler>();
		Button buildBox = Button("BuildBox - Parent", canvas);
		buildBox.transform.localPosition = new Vector3(-500, 320, 0);
		Obj("TopPos", Obj("Image - Icon", buildBox.transform, typeof(Image)).transform).transform.localPosition = new Vector3(0, -80, 0);
		buildBox.onClick.AddListener(boosts.BuildBoxOnClick);

		string[] names = { "Buildbox", "Airstrike", "Soliders", "Heal" };
		UnityEngine.Events.UnityAction[] clicks = { boosts.BuildBoxOnClick, boosts.AirStrikeOnClick, boosts.SolidersCallOnClick, boosts.HealUnitsOnClick };
		var buttons = new Transform[4];
		var counts = new Text[4];
		Transform strip = Obj("Boosts - Parent", boosts.transform, typeof(RectTransform)).transform;
		strip.localPosition = new Vector3(580, 100, 0);
		for (int i = 0; i < 4; i++)
		{
			Button button = Button("Button - " + names[i], strip);
			button.GetComponent<RectTransform>().sizeDelta = new Vector2(60, 60);
			button.transform.localPosition = new Vector3(100, -70 * i, 0);
			button.onClick.AddListener(clicks[i]);
			counts[i] = Label("Text - " + names[i] + " Count", button.transform);
			Obj("Image - Blocker", button.transform, typeof(Image));
			buttons[i] = button.transform;
		}
		var info = Inactive("BoostInfo", strip, typeof(Image)).GetComponent<RectTransform>();
		info.sizeDelta = new Vector2(100, 60);
		boosts.Set("_BoostCountTexts", counts).Set("BoostButtonsTransform", buttons)
			.Set("_BoostIndication", Inactive("Image - BoostIndication", strip, typeof(Image)).transform)
			.Set("_BoostInfo", info).Set("_BoostInfoText", Label("Text - BoostInfo", info.transform));
	}

	// What the hints say: GeneralHelper's (made by the scene, inactive) and NewEnemysHandler's hero-walk hint;
	// the new-enemies panel is the encyclopedia view (WikiItem).
	static void Hints(Transform canvas)
	{
		Label("Text - Hint", canvas.Find("_Hint"), "Tap a tower spot to build a tower");
		Label("Text - Hint", canvas.Find("_HintFreeze"), "Tap the frozen tower to free it");
		Label("Text - Hint", canvas.Find("_HintDestroy"), "Tap the marked tower quickly to save it");
		GameObject heroHint = Inactive("HeroHint", canvas);
		Label("Text - Hint", heroHint.transform, "Tap a hero's button, then the path, to send the hero there");
		Obj("NewEnemysHandler", null).AddComponent<NewEnemysHandler>().Set("_HeroHint", heroHint);
	}
}

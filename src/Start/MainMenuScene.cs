// The start: the MainMenu scene, built in code.
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

public static partial class Scenes
{
	static void MainMenu()
	{
		Common();
		Transform canvas = Obj("Canvas", null, typeof(Canvas)).transform;

		GameObject currencies = Obj("Currencies", canvas);
		Obj("CurrenciesHandler", currencies.transform, typeof(CurrenciesHandler)).GetComponent<CurrenciesHandler>()
			.Set("_GoldText", Label("Text - sum Coin", currencies.transform))
			.Set("_DiamondText", Label("Text - sum Diamond", currencies.transform));
		var panels = Obj("PanelsController", canvas, typeof(PanelsController)).GetComponent<PanelsController>().Set("_Currencies", currencies);
		Transform parent = Obj("Panels - Parent", canvas).transform;

		panels.MenuLevelSelection = LevelSelection(parent);
		panels.SinglePlayerModePanel = SinglePlayerModePanel(parent);
		panels.EndlessModeMenu = Panel("EndlessModeMenu", parent, PanelMovingData.PanelType.EndlessModeMenu, false);
		panels.EndlessModeMenu.AddComponent<EndlessModeMenu>().Fill();
	}

	static GameObject Panel(string name, Transform parent, PanelMovingData.PanelType type, bool active)
	{
		GameObject panel = Obj(name, parent);
		panel.AddComponent<PanelMovingData>().Set("MyType", type);
		panel.SetActive(active);
		return panel;
	}

	// The campaign carousel: twelve level cards, Item1..Item12, under "Image - BackMask".
	static GameObject LevelSelection(Transform parent)
	{
		GameObject panel = Panel("LevelSelection", parent, PanelMovingData.PanelType.MenuLevelSelection, true);
		var mask = Obj("Image - BackMask", panel.transform, typeof(RectTransform)).GetComponent<RectTransform>();
		mask.sizeDelta = new Vector2(900, 400);
		for (int level = 1; level <= 12; level++)
		{
			GameObject card = Inactive("Item" + level, mask, typeof(RectTransform));
			card.GetComponent<RectTransform>().sizeDelta = new Vector2(250, 350);
			Label("Text - Name", Obj("NameBack - Image", card.transform, typeof(Image)).transform, "Level " + level);
			card.AddComponent<LevelItem>().Set("_Stars", Many("Star", 3, card.transform, typeof(Image))).Fill();
		}
		panel.AddComponent<InMenuItemController>().Fill();
		return panel;
	}

	static GameObject SinglePlayerModePanel(Transform parent)
	{
		GameObject panel = Panel("SinglePlayerMode", parent, PanelMovingData.PanelType.SinglePlayerModePanel, false);
		var difficulty = Obj("DifficultyController", panel.transform).AddComponent<DifficultyController>().Fill();
		panel.AddComponent<SinglePlayerMode>().Set("_Stars", Many("Star", 3, panel.transform, typeof(Image)))
			.Set("_DifficultyController", difficulty).Fill();
		return panel;
	}
}

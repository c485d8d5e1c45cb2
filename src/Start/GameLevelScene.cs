// The start: the GameLevel scene, built in code. The level itself comes from Resources (Levels.cs), the
// prefabs from Prefabs.cs.
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

public static partial class Scenes
{
	// Layers the game's code names: 8 ground, 9 towers, 10 units; the canvas collider sits on the UI layer.
	public const int GroundLayer = 8, TowerLayer = 9, UnitLayer = 10, CanvasLayer = 5;

	static void GameLevel()
	{
		Transform assets = Inactive("Assets").transform;
		Levels.Register(assets);
		Common();

		var referance = Obj("ReferanceHandler", null, typeof(ReferanceHandler)).GetComponent<ReferanceHandler>();
		Prefabs.Fill(referance, assets);
		Obj("PathsHandler", null, typeof(PathsHandler));
		Obj("Grid", null, typeof(A_pathfinding.Grid));
		Obj("DistanceObserver", null, typeof(DistanceObserver));
		GameObject multiplayer = Obj("MultiplayerHandler", null, MultiplayerParts);

		// GameHandler starts before the camera controller: it builds the level the camera measures.
		var game = Obj("GameHandler", null).AddComponent<GameHandler>();
		Transform canvas = CameraAndCanvas();
		game.HerosPrefabs = Prefabs.Heroes(assets);
		// The speed button doubles the game's speed and back (its label names the next speed).
		Button speed = Button("Button - Speed", canvas);
		speed.onClick.AddListener(() => game.Speed(2));
		game.Set("_SpeedText", Label("Text - Speed", speed.transform)).Set("_IndicationText", Label("Text - Indication", canvas));
		Label("Text - BuildBox", canvas);
		Label("Text - Lives", canvas, "20");
		Label("Text - Waves", canvas);
		Obj("InputHandler", null, typeof(InputHandler)).GetComponent<InputHandler>()
			.Set("HitableTargetsMask", (LayerMask)((1 << GroundLayer) | (1 << TowerLayer) | (1 << UnitLayer)));

		WaveButton(canvas);
		var health = Inactive("HealthBar", canvas, typeof(HealthBar)).GetComponent<HealthBar>().Fill();
		Obj("IndicationHandler", null, typeof(IndicationHandler)).GetComponent<IndicationHandler>()
			.Set("HealthBarObj", health.gameObject).Set("PathX", Inactive("PathX", assets)).Set("PathCheckMark", Inactive("PathCheckMark", assets));
		var helper = Obj("GeneralHelper", canvas).AddComponent<GeneralHelper>()
			.Set("canvasColliderLayer", (LayerMask)(1 << CanvasLayer)).Set("groundColliderLayer", (LayerMask)(1 << GroundLayer))
			.Set("_MainCanvas", canvas);
		foreach (string hint in new[] { "_Hint", "_HintFreeze", "_HintDestroy" }) helper.Set(hint, Inactive(hint, canvas).transform);
		helper.InfoPanelParent = Obj("InfoPanel", canvas).transform;
		helper.Fill();

		TowerMenu(canvas);
		Obj("AnimCircle", Obj("RangeCircle", null, typeof(RangeCircle)).transform);
		var finish = Obj("GameFinish", null, typeof(GameFinish)).GetComponent<GameFinish>();
		GamePanels(canvas, finish);
		HeroesAndBoosts(canvas);
		Multiplayer(multiplayer, canvas, speed.gameObject, finish);
		Camera.main.gameObject.AddComponent<CameraController>().HitMask = 1 << GroundLayer;
	}

	// What every scene of the game has: the scene changer, the sound handler and the sounds it plays, an AudioSource
	// a SoundId that its SoundRegister hands over.
	static void Common()
	{
		Obj("SceneChanger", null, typeof(SceneChanger));
		Transform sounds = Obj("SoundHandler", null, typeof(SoundHandler)).transform;
		foreach (SoundHandler.SoundId id in System.Enum.GetValues(typeof(SoundHandler.SoundId)))
			Obj("Sound - " + id, sounds, typeof(AudioSource)).AddComponent<SoundRegister>().Set("soundId", id);
	}

	// The main camera looking down on the map, with its canvas (a collider the game casts onto) and the corner markers.
	static Transform CameraAndCanvas()
	{
		GameObject go = Obj("Main Camera", null, typeof(Camera));
		go.tag = "MainCamera";
		go.transform.position = new Vector3(0, 60, -35);
		go.transform.rotation = Quaternion.Euler(60, 0, 0);
		var camera = go.GetComponent<Camera>();
		Transform canvas = Obj("Canvas", go.transform, typeof(Canvas)).transform;
		canvas.localPosition = new Vector3(0, 0, 5);
		var collider = canvas.gameObject.AddComponent<BoxCollider>();
		collider.size = new Vector3(100, 100, 0.01f);
		canvas.gameObject.layer = CanvasLayer;
		Transform corners = Obj("CronersParent", canvas).transform;
		string[] names = { "CornerLeftUp", "CornerRightUp", "CornerLeftDown", "CornerRightDown" };
		Vector3[] points = { new Vector3(0, 720, 5), new Vector3(1280, 720, 5), new Vector3(0, 0, 5), new Vector3(1280, 0, 5) };
		for (int i = 0; i < 4; i++) Obj(names[i], corners).transform.position = camera.ScreenToWorldPoint(points[i]);
		return canvas;
	}

	// The wave button template: its group, pointer, button and countdown bar; WavesHandler copies it per path.
	static void WaveButton(Transform canvas)
	{
		Transform area = Obj("WaveButtonArea", canvas, typeof(RectTransform)).transform;
		var group = Obj("WaveButtonGroup", area, typeof(RectTransform)).GetComponent<RectTransform>();
		var waves = Obj("WavesHandler", null, typeof(WavesHandler)).GetComponent<WavesHandler>();
		waves.ParentToMove.Add(group);
		waves.Pointer.Add(Obj("Pointer", group, typeof(RectTransform)).GetComponent<RectTransform>());
		waves.WaveButton.Add(Button("Button - Wave", group).Calls(waves, nameof(WavesHandler.OnClick)));
		waves.FillBar.Add(Obj("FillBar", group, typeof(Image)).GetComponent<Image>());
		waves.HitMask = 1 << Levels.PathStartLayer;
	}

	// The tower menu template: "Image - Back" sets its scale; ButtonPrefab has an icon and a price text, and hands
	// its own transform to ButtonClick.
	static void TowerMenu(Transform canvas)
	{
		GameObject menu = Obj("TowerUiMenu", canvas);
		Obj("Image - Back", menu.transform, typeof(RectTransform)).GetComponent<RectTransform>().sizeDelta = new Vector2(100, 100);
		Button button = Button("ButtonPrefab", Obj("Buttons", menu.transform).transform);
		Obj("Icon", button.transform, typeof(Image));
		Label("Text - Price", button.transform);
		button.gameObject.SetActive(false);
		var ui = menu.AddComponent<TowerUiMenu>().Set("ButtonPrefab", button.transform)
			.Set("canvasColliderLayer", (LayerMask)(1 << CanvasLayer)).Fill();
		button.Calls(ui, nameof(TowerUiMenu.ButtonClick), button.transform);
	}

	// The currencies and the panels of a level: won, lost, out of lives, buying boosts, the upgrade help.
	static void GamePanels(Transform canvas, GameFinish finish)
	{
		GameObject currencies = Obj("Currencies", canvas);
		Obj("Image - Icon Coin Top", currencies.transform, typeof(Image));
		Obj("Image - Icon Diamond Top", currencies.transform, typeof(Image));
		Obj("CurrenciesHandler", currencies.transform, typeof(CurrenciesHandler)).GetComponent<CurrenciesHandler>()
			.Set("_GoldText", Label("Text - sum Coin", currencies.transform))
			.Set("_DiamondText", Label("Text - sum Diamond", currencies.transform));
		Obj("PanelsController", canvas, typeof(PanelsController)).GetComponent<PanelsController>().Set("_Currencies", currencies);
		Transform parent = Obj("Panels - Parent", canvas).transform;

		GameObject won = Panel("GameWon", parent, PanelMovingData.PanelType.InGameGameWon, false);
		for (int i = 1; i <= 3; i++) Obj("Star" + i, won.transform, typeof(Image));
		Obj("Image - icon Coin", won.transform, typeof(Image));
		Obj("Image - icon Diamond", won.transform, typeof(Image));
		Label("Text - Won", won.transform, "Victory");
		Button("Button - Menu", won.transform).Calls(finish, nameof(GameFinish.MainMenu));

		GameObject lost = Panel("GameLost", parent, PanelMovingData.PanelType.InGameGameLost, false);
		Obj("Image - icon Coin", lost.transform, typeof(Image));
		Obj("Image - icon Diamond", lost.transform, typeof(Image));
		Button("Button - Menu", lost.transform).Calls(finish, nameof(GameFinish.MainMenu));
		Button("Button - Retry", lost.transform).Calls(finish, nameof(GameFinish.Restart));
		Label("Text - Lost", lost.transform, "Defeat");
		// GameFinish counts the reward on the wall clock; while it counts, frames come in real time, as in Unity.
		Player.KeepRealTime(finish);

		GameObject noLife = Panel("NoLifes - Parent", parent, PanelMovingData.PanelType.InGameNoLife, false);
		var noLives = noLife.AddComponent<NoLives>().Fill();
		Label("Text - NoLives", noLife.transform, "Out of lives");
		Button("Button - BuyLives", noLife.transform).Calls(noLives, nameof(NoLives.BuyLives));
		Button("Button - GiveUp", noLife.transform).Calls(noLives, nameof(NoLives.GiveUp));

		var buy = Panel("BuyItem - Parent", parent, PanelMovingData.PanelType.InGameBuyItem, false).AddComponent<BuyBoost>().Fill();
		Button("Button - Buy", buy.transform).Calls(buy, nameof(BuyBoost.Buy));
		Button("Button - BuyBack", buy.transform).Calls(buy, nameof(BuyBoost.Exit));
		GameObject diamonds = Panel("DiamondShop", parent, PanelMovingData.PanelType.DiamondShop, false);
		Label("Text - Shop", diamonds.transform, "Diamond shop");
		Wire("Button - DiamondBack", diamonds.transform, () => PanelsController.instance.ShowHidePanel(diamonds, false));
		GameObject help = Panel("TowerUpgradeHelp", parent, PanelMovingData.PanelType.TowerUpgradeHelp, false);
		var upgradeHelp = help.AddComponent<UpgradeTowerHelp>();
		Label("Text - Help", help.transform, "Upgrade locked: buy it in the main menu's tower shop");
		Button("Button - Ok", help.transform).Calls(upgradeHelp, nameof(UpgradeTowerHelp.Ok));
		Button("Button - NeverShow", help.transform).Calls(upgradeHelp, nameof(UpgradeTowerHelp.NeverShow));
		WikiItemPanel(parent);
		parent.gameObject.AddComponent<PanelMovingHelper>();
	}

	// The encyclopedia view that the menu carries into a level (WikiItem survives scene changes); built here when the
	// level is started without the menu. A tower's first build shows its page (TowerBase.Start).
	static void WikiItemPanel(Transform parent)
	{
		if (WikiItem.instance != null)
			return;
		GameObject panel = Panel("WikiItem", parent, PanelMovingData.PanelType.WikiItem, false);
		var wiki = panel.AddComponent<WikiItem>();
		wiki._Enemies = Many("Enemy", UnitValues.EnemyDescriptions.Length, panel.transform);
		var arrows = new[] { Button("Button - WikiLeft", panel.transform).Calls(wiki, nameof(WikiItem.LeftRight), -1).gameObject,
			Button("Button - WikiRight", panel.transform).Calls(wiki, nameof(WikiItem.LeftRight), 1).gameObject };
		wiki.Set("_Towers", Many("Tower", 4, panel.transform)).Set("_Heores", Many("Hero", 4, panel.transform))
			.Set("_LeftRight", arrows).Fill();
		Button("Button - WikiItemBack", panel.transform).Calls(wiki, nameof(WikiItem.Exit));
		// SetUp (as the menu's MainMenuGeneral calls it) needs SceneChanger.instance, set as the scene wakes.
		UnityEngine.Events.UnityAction<UnityEngine.SceneManagement.Scene, UnityEngine.SceneManagement.LoadSceneMode> setUp = null;
		setUp = (scene, mode) => { UnityEngine.SceneManagement.SceneManager.sceneLoaded -= setUp; wiki.SetUp(); };
		UnityEngine.SceneManagement.SceneManager.sceneLoaded += setUp;
	}
}

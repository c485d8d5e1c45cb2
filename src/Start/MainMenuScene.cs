// The start: the MainMenu scene, built in code. The menu's buttons are wired to the handlers a Unity scene's
// buttons call; the panels sit under "Panels - Parent", where PanelMovingHelper registers them with PanelsController.
// Behind the menu, enemies walk two paths of the menu's own small map (GameHandler.MainMenu).
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static SceneKit;

public static partial class Scenes
{
	// The layer of the stage the tower shop's models stand on (UpgradeTowerShop casts a ray onto it).
	const int ShopStageLayer = 12;

	/// <summary>
	/// Builds the scene in dependency order. Services and the background map come before the
	/// canvas. Panels are built before the panels that take them as arguments: the general shop
	/// needs the buy panel, hero shop and diamond shop, and each tower shop needs the general shop.
	/// The main-menu buttons come last, once every panel they open exists.
	/// </summary>
	static void MainMenu()
	{
		// The Assets holder starts inactive. MenuMap passes it to Prefabs.Fill, and
		// CustomLevelPanels passes it on to the editor parts.
		Transform assets = Inactive("Assets").transform;
		Common();
		Obj("GetSetData", null, typeof(GetSetData));
		Obj("GPAnalytics", null, typeof(GPAnalytics));
		Obj("IAPMobile", null, typeof(IAPMobile));
		Obj("ChartboostHelper", null, typeof(ChartboostHelper));
		Obj("PlatformGuiConfig", null, typeof(PlatformGuiConfig));
		// The map must come before the canvas. TowerShop looks up the "Shop Stage" that MenuMap
		// creates by name with GameObject.Find, which fails if the stage does not exist yet.
		MenuMap(assets);

		Transform canvas = Obj("Canvas", null, typeof(Canvas)).transform;
		GameObject currencies = Obj("Currencies", canvas);
		// The coin and diamond labels sit under Currencies beside the handler that receives them.
		Obj("CurrenciesHandler", currencies.transform, typeof(CurrenciesHandler)).GetComponent<CurrenciesHandler>()
			.Set("_GoldText", Label("Text - sum Coin", currencies.transform))
			.Set("_DiamondText", Label("Text - sum Diamond", currencies.transform));
		// PanelsController receives the whole Currencies object, not just its handler.
		Obj("PanelsController", canvas, typeof(PanelsController)).GetComponent<PanelsController>().Set("_Currencies", currencies);
		Transform main = Obj("Main Menu", canvas).transform;
		LevelBuilderButton(main);
		// Every panel builder below takes this object as its parent.
		Transform parent = Obj("Panels - Parent", canvas).transform;
		// MainMenuGeneral is created before the panels because SoundPanel wires its back button to
		// general.SettingExit.
		var general = Obj("MainMenuGeneral", canvas).AddComponent<MainMenuGeneral>();

		var levels = LevelSelection(parent);
		var endless = EndlessPanel(parent);
		SinglePlayerModePanel(parent);
		var sound = SoundPanel(parent, general);
		var wiki = WikiPanel(parent);
		// The shops, towers and towerPanels arrays pair up by index: Railgun goes with
		// MenuPlasmaShop, Cannon with MenuCannonShop, Tesla with MenuTeslaShop and Soliders with
		// MenuSolidersShop. Changing one order without the others gives a tower the wrong panel
		// type.
		var shops = new UpgradeTowerShop[4];
		TowerValues.TowerType[] towers = { TowerValues.TowerType.Railgun, TowerValues.TowerType.Cannon, TowerValues.TowerType.Tesla, TowerValues.TowerType.Soliders };
		PanelMovingData.PanelType[] towerPanels = { PanelMovingData.PanelType.MenuPlasmaShop, PanelMovingData.PanelType.MenuCannonShop,
			PanelMovingData.PanelType.MenuTeslaShop, PanelMovingData.PanelType.MenuSolidersShop };
		// The hero shop is built before GeneralShop, whose Heroes tile opens heroShop.gameObject.
		var heroShop = HeroPanels(parent);
		GameObject diamonds = Panel("DiamondShop", parent, PanelMovingData.PanelType.DiamondShop, false);
		Label("Text - Shop", diamonds.transform, "Diamond shop");
		// The lambda reads PanelsController.instance when the button is clicked, not while the
		// scene is being built.
		Wire("Button - DiamondBack", diamonds.transform, () => PanelsController.instance.ShowHidePanel(diamonds, false));
		var buy = Panel("BuyItem - Parent", parent, PanelMovingData.PanelType.InGameBuyItem, false).AddComponent<BuyBoost>().Fill();
		Wire("Button - Buy", buy.transform, buy.Buy);
		Wire("Button - BuyBack", buy.transform, buy.Exit);
		// GeneralShop receives the buy panel and the hero and diamond shops so its tiles can open
		// them.
		var shop = GeneralShop(parent, buy, heroShop.gameObject, diamonds);
		// Each tower shop's Back button returns to the general shop, so the general shop has to
		// exist before these are built.
		for (int i = 0; i < 4; i++)
			shops[i] = TowerShop(parent, towers[i], towerPanels[i], shop);
		for (int i = 0; i < 4; i++)
		{
			// The panel is copied into a local before the lambda captures it. A C# for loop shares
			// one i across all passes, so a lambda reading shops[i] would see i = 4 when clicked
			// and index past the array.
			GameObject panel = shops[i].gameObject;
			// The name "Panel - Towers" must match the tile GeneralShop builds from "Panel - " +
			// "Towers". Otherwise Find returns null and the button gets no parent there.
			Wire("Button - " + towers[i], shop.transform.Find("Panel - Towers"), () => shop.OpenMenu(panel));
		}
		ExitPanel(parent);
		// The custom-level preview needs the canvas and the Assets holder to build its editor
		// world.
		var customLevels = CustomLevelPanels(parent, canvas, assets);
		var online = OnlinePanel(parent);
		// PanelMovingHelper is added only once every panel above is already a child of this
		// object.
		parent.gameObject.AddComponent<PanelMovingHelper>();

		// The menu's buttons, with the marks, the hint and the block MainMenuGeneral shows and hides.
		Wire("Button - Campaign", main, levels.Show);
		// Each main button opens its panel through that panel component's own Show.
		Wire("Button - Endless", main, endless.Show);
		Button shopButton = Wire("Button - Shop", main, shop.Show);
		// The shop mark starts hidden and carries an Animator, both of which MainMenuGeneral
		// receives below.
		GameObject shopMark = Inactive("ShopMark", shopButton.transform, typeof(Animator));
		Label("Text - ShopMark", shopMark.transform, "!");
		// The block lies over the shop button and takes its click.
		GameObject block = Obj("MenuLevelBlock", shopButton.transform, typeof(Image), typeof(Button));
		// The hero button gets the same kind of hidden, animated "!" mark as the shop button.
		Button heroButton = Wire("Button - Heroes", main, heroShop.Show);
		GameObject heroMark = Inactive("HeroShopMark", heroButton.transform, typeof(Animator));
		Label("Text - HeroShopMark", heroMark.transform, "!");
		Wire("Button - Encyclopedia", main, wiki.Show);
		Wire("Button - Settings", main, general.SettingsOnClick);
		Wire("Button - Exit", main, general.ExitGame);
		// The button is created with a null handler, so Wire adds no listener. RewardVideoButton
		// is then added to the button's own object, and its OnClick becomes the listener.
		Button video = Wire("Button - Video", main, null);
		video.onClick.AddListener(video.gameObject.AddComponent<RewardVideoButton>().OnClick);
		// The upgrade hint starts hidden and is handed to general.UpgradeTowerHint at the end of
		// this method.
		GameObject hint = Inactive("UpgradeTowerHint", main);
		Label("Text - UpgradeHint", hint.transform, "Upgrade your towers in the shop");
		RateUsWindow(main);
		// The online and custom-level buttons the DRM data may switch off, and the store links it may show.
		var drm = Obj("DRM_Controller", main).AddComponent<DRM_Controller>();
		// PVP is the Online button and UGC holds just the custom-levels button.
		drm.PVP = Wire("Button - Online", main, online.ShowOnClick);
		drm.UGC = new[] { Wire("Button - CustomLevels", main, customLevels.Show) };
		// Calls names the handler method by string. nameof turns a renamed DRM_Controller method
		// into a compile error instead of a silently dead button.
		drm.GoogleButton = Button("Button - GooglePlay", main).Calls(drm, nameof(DRM_Controller.ShowGooglePlayAdress)).gameObject;
		drm.AppleButton = Button("Button - AppStore", main).Calls(drm, nameof(DRM_Controller.ShowAppleAdress)).gameObject;
		drm.SteamButton = Button("Button - Steam", main).Calls(drm, nameof(DRM_Controller.ShowSteamAdress)).gameObject;
		// All three store-link buttons start switched off.
		foreach (GameObject store in new[] { drm.GoogleButton, drm.AppleButton, drm.SteamButton }) store.SetActive(false);

		// Item1 is found by the names LevelSelection gives it. Renaming "Image - BackMask" or
		// "Item1" makes the first Find return null, and the chained Find then throws.
		Animator campaign = Obj("CampaignHolder", main, typeof(Animator)).GetComponent<Animator>();
		Animator level1 = levels.transform.Find("Image - BackMask").Find("Item1").gameObject.AddComponent<Animator>();
		// Both animators start disabled.
		campaign.enabled = level1.enabled = false;
		// Each Set names a field of MainMenuGeneral. The wiki item view is built here, under the
		// wiki panel, as the _WikiItem argument.
		general.Set("_MenuLevelBlock", block).Set("_MenuLevelBlockText", Label("Text - Block", block.transform))
			.Set("_WikiItem", WikiItemView(wiki.transform)).Set("_ShopMark", shopMark).Set("_ShopMarkAnim", shopMark.GetComponent<Animator>())
			.Set("_TowerShops", shops).Set("_HeroShopMark", heroMark).Set("_HeroShopMarkAnim", heroMark.GetComponent<Animator>())
			.Set("_HeroShop", heroShop).Set("_CampaignHolder", campaign).Set("_Level1Holder", level1).Set("_SoundMenu", sound);
		general.UpgradeTowerHint = hint;
	}

	/// <summary>
	/// Every call in these files passes active as false. The panel is switched off only after
	/// PanelMovingData and its MyType have been added.
	/// </summary>
	static GameObject Panel(string name, Transform parent, PanelMovingData.PanelType type, bool active)
	{
		GameObject panel = Obj(name, parent);
		panel.AddComponent<PanelMovingData>().Set("MyType", type);
		panel.SetActive(active);
		return panel;
	}

	// A button whose click calls handler (the listener a Unity scene stores on the button).
	static Button Wire(string name, Transform parent, UnityAction handler)
	{
		Button button = Button(name, parent);
		// A null handler leaves the button with no listener; the Video button relies on this.
		if (handler != null) button.onClick.AddListener(handler);
		return button;
	}

	// The background: the menu's map with two paths (Points0, Points1) for WavesHandler.RandomEnemysForMenu, and what
	// GameHandler.Start sets up with MainMenu on (paths, input, waves, grid); a camera over it.
	static void MenuMap(Transform assets)
	{
		// The ReferanceHandler is filled with prefabs that are kept under the inactive Assets
		// holder.
		var referance = Obj("ReferanceHandler", null, typeof(ReferanceHandler)).GetComponent<ReferanceHandler>();
		Prefabs.Fill(referance, assets);
		Obj("PathsHandler", null, typeof(PathsHandler));
		Obj("Grid", null, typeof(A_pathfinding.Grid));
		Obj("DistanceObserver", null, typeof(DistanceObserver));
		Obj("WavesHandler", null, typeof(WavesHandler));
		Obj("InputHandler", null, typeof(InputHandler));
		Transform map = Obj("Menu Map").transform;
		// Points0 has segments of 40, 24 and 40 units. MenuPath gives them ceil(40/3) = 14,
		// ceil(24/3) = 8 and 14 + 1 = 15 pairs, so its points are named 0a/0b to 36a/36b.
		MenuPath("Points0", map, new Vector3(-40, 0, 12), new Vector3(0, 0, 12), new Vector3(0, 0, -12), new Vector3(40, 0, -12));
		MenuPath("Points1", map, new Vector3(-40, 0, -20), new Vector3(-12, 0, -20), new Vector3(-12, 0, 20), new Vector3(40, 0, 20));
		// The bounds lie 8 units beyond the paths' extremes: x reaches ±40, so the bounds are ±48,
		// and z reaches ±20 on Points1, so they are ±28.
		Obj("BottomLeft", map).transform.position = new Vector3(-48, 0, -28);
		Obj("UpperRight", map).transform.position = new Vector3(48, 0, 28);
		var game = Obj("GameHandler").AddComponent<GameHandler>();
		// MainMenu is set right after the component is added and before its Start runs.
		game.MainMenu = true;

		// The MainCamera tag makes this the camera Camera.main returns. It sits 60 up and 35 back,
		// tilted 60 degrees down toward the map.
		GameObject camera = Obj("Main Camera", null, typeof(Camera));
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 60, -35);
		camera.transform.rotation = Quaternion.Euler(60, 0, 0);
		// The stage floats at y = 40 on layer 12. UpgradeTowerShop's mask selects only that layer,
		// so its ray hits nothing else.
		GameObject stage = Obj("Shop Stage", null, typeof(BoxCollider));
		stage.layer = ShopStageLayer;
		stage.transform.position = new Vector3(0, 40, -20);
		stage.GetComponent<BoxCollider>().size = new Vector3(10, 1, 10);
	}

	// A path as PathsHandler reads it: the pairs "{k}a"/"{k}b" across the road every 3 units along the corners.
	static void MenuPath(string name, Transform map, params Vector3[] corners)
	{
		Transform points = Obj(name, map).transform;
		int k = 0;
		for (int i = 0; i < corners.Length - 1; i++)
		{
			Vector3 direction = (corners[i + 1] - corners[i]).normalized;
			// The side offset is the left perpendicular of the segment times 2.5, half the road's
			// width. At a corner each pair uses only its own segment's direction.
			Vector3 side = new Vector3(-direction.z, 0, direction.x) * 2.5f;
			// Rounding up keeps the gap between pairs at 3 units or less. For example, 40 / 3
			// gives 14 steps of about 2.86 units.
			int steps = Mathf.CeilToInt(Vector3.Distance(corners[i], corners[i + 1]) / 3f);
			// Each segment places pairs for j from 0 to steps - 1. Only the last segment also
			// places j == steps, so a shared corner is not doubled and the end point is still
			// included. Because k never resets, names run on without gaps from one segment to the
			// next.
			for (int j = 0; j < steps || (j == steps && i == corners.Length - 2); j++, k++)
			{
				Vector3 point = Vector3.Lerp(corners[i], corners[i + 1], (float)j / steps);
				Obj(k + "a", points).transform.position = point + side;
				Obj(k + "b", points).transform.position = point - side;
			}
		}
	}

	// The campaign carousel: twelve level cards, Item1..Item12, under "Image - BackMask".
	static InMenuItemController LevelSelection(Transform parent)
	{
		GameObject panel = Panel("LevelSelection", parent, PanelMovingData.PanelType.MenuLevelSelection, false);
		// The mask is 900 by 400, and each card is 250 by 350.
		var mask = Obj("Image - BackMask", panel.transform, typeof(RectTransform)).GetComponent<RectTransform>();
		mask.sizeDelta = new Vector2(900, 400);
		for (int level = 1; level <= 12; level++)
		{
			// The cards start inactive.
			GameObject card = Inactive("Item" + level, mask, typeof(RectTransform), typeof(Image), typeof(Button));
			card.GetComponent<RectTransform>().sizeDelta = new Vector2(250, 350);
			Label("Text - Name", Obj("NameBack - Image", card.transform, typeof(Image)).transform, "Level " + level);
			GameObject locked = Obj("Lock", card.transform);
			Label("Text - Lock", locked.transform, "Locked");
			GameObject difficulty = Obj("Difficulty", card.transform);
			// The Set names must match LevelItem's fields exactly, including the spelling
			// _Diffucilty. Fill runs only after all of them are set.
			var item = card.AddComponent<LevelItem>().Set("_Stars", Many("Star", 3, card.transform, typeof(Image))).Set("_Lock", locked)
				.Set("_Diffucilty", difficulty).Set("_DiffuciltyText", Label("_DiffuciltyText", difficulty.transform)).Fill();
			// A card's click goes to its own LevelItem.
			card.GetComponent<Button>().onClick.AddListener(item.OnClick);
		}
		// The arrows are read back with Get so their listeners can be added. Left calls
		// LeftRight(true) and Right calls LeftRight(false).
		var carousel = panel.AddComponent<InMenuItemController>()
			.Set("_Left", Button("Button - Left", panel.transform)).Set("_Right", Button("Button - Right", panel.transform));
		((Button)Get(carousel, "_Left")).onClick.AddListener(() => carousel.LeftRight(true));
		((Button)Get(carousel, "_Right")).onClick.AddListener(() => carousel.LeftRight(false));
		// Back on the carousel calls its Exit.
		Wire("Button - LevelsBack", panel.transform, carousel.Exit);
		return carousel;
	}

	// The level's details: difficulty (with the two hardest), heroes and tower level; Play and Back.
	static void SinglePlayerModePanel(Transform parent)
	{
		GameObject panel = Panel("SinglePlayerMode", parent, PanelMovingData.PanelType.SinglePlayerModePanel, false);
		var difficulty = Obj("DifficultyController", panel.transform).AddComponent<DifficultyController>();
		// Each button is stored in the field "_" + name. "Challange" is spelled as the field is.
		foreach (string name in new[] { "Easy", "Normal", "Hard", "Challange", "Extreme" })
			difficulty.Set("_" + name, Button("Button - " + name, difficulty.transform));
		// The difficulty controller is filled only after all five buttons are set.
		difficulty.Fill();
		// SinglePlayerMode receives the finished difficulty controller, so that controller has to
		// be built first.
		var mode = panel.AddComponent<SinglePlayerMode>().Set("_Stars", Many("Star", 3, panel.transform, typeof(Image)))
			.Set("_DifficultyController", difficulty).Fill();
		Wire("Button - Play", panel.transform, mode.OnClick);
		Wire("Button - LevelBack", panel.transform, mode.Exit);
	}

	// Endless mode: the top wave, and a card whose Endless button starts level 0.
	static EndlessModeMenu EndlessPanel(Transform parent)
	{
		GameObject panel = Panel("EndlessModeMenu", parent, PanelMovingData.PanelType.EndlessModeMenu, false);
		var endless = panel.AddComponent<EndlessModeMenu>().Fill();
		GameObject card = Obj("Endless Card", panel.transform);
		Label("Text - Name", Obj("NameBack - Image", card.transform, typeof(Image)).transform, "Endless");
		// The endless card's LevelItem gets an empty star array, so it has no stars to show.
		var item = card.AddComponent<LevelItem>().Set("_Stars", new GameObject[0]).Fill();
		// The endless card's button calls PlayEndless rather than the OnClick used by the campaign
		// cards.
		Wire("Button - PlayEndless", card.transform, item.PlayEndless);
		Wire("Button - EndlessBack", panel.transform, endless.Exit);
		return endless;
	}

	static SoundMenu SoundPanel(Transform parent, MainMenuGeneral general)
	{
		GameObject panel = Panel("SoundMenu", parent, PanelMovingData.PanelType.SoundMenu, false);
		var sound = panel.AddComponent<SoundMenu>().Set("_FXSlider", Obj("Slider - FX", panel.transform, typeof(Slider)).GetComponent<Slider>())
			.Set("_MusicSlider", Obj("Slider - Music", panel.transform, typeof(Slider)).GetComponent<Slider>())
			.Set("_FXButton", Button("Button - FX", panel.transform)).Set("_MusicButton", Button("Button - Music", panel.transform));
		Wire("Button - Restore", panel.transform, sound.RestoreOnClick);
		// The back button calls SettingExit on the MainMenuGeneral passed in, not on the sound
		// menu.
		sound.ExitButton = Wire("Button - SettingsBack", panel.transform, general.SettingExit).gameObject;
		return sound;
	}

	// The encyclopedia: the categories (the models WikiMenu hides while an item shows), and WikiItem inside.
	static WikiMenu WikiPanel(Transform parent)
	{
		GameObject panel = Panel("WikiPanel", parent, PanelMovingData.PanelType.WikiPanel, false);
		var wiki = panel.AddComponent<WikiMenu>();
		string[] categories = { "Enemies", "Towers", "Heroes" };
		var models = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// i is copied so that each lambda keeps its own category index, 0 to 2. The shared
			// loop variable would be 3 by the time a button is clicked.
			int category = i;
			// The category buttons themselves become the _Models array.
			models[i] = Wire("Button - " + categories[i], panel.transform, () => wiki.CategoryOnClick(category)).gameObject;
		}
		wiki.Set("_Models", models);
		Wire("Button - WikiBack", panel.transform, wiki.Exit);
		return wiki;
	}

	static WikiItem WikiItemView(Transform wikiPanel)
	{
		// The item view is parented to the wiki panel, not to "Panels - Parent".
		GameObject panel = Panel("WikiItem", wikiPanel, PanelMovingData.PanelType.WikiItem, false);
		var item = panel.AddComponent<WikiItem>();
		// There is one enemy model per entry in UnitValues.EnemyDescriptions, and all of them
		// start hidden.
		item._Enemies = Many("Enemy", UnitValues.EnemyDescriptions.Length, panel.transform);
		foreach (GameObject model in item._Enemies) model.SetActive(false);
		// The arrows step the item by -1 and +1.
		var arrows = new[] { Wire("Button - WikiLeft", panel.transform, () => item.LeftRight(-1)).gameObject,
			Wire("Button - WikiRight", panel.transform, () => item.LeftRight(1)).gameObject };
		item.Set("_Towers", Many("Tower", 4, panel.transform)).Set("_Heores", Many("Hero", 4, panel.transform)).Set("_LeftRight", arrows);
		// The tower and hero models are read back with Get and hidden, just like the enemies.
		foreach (string field in new[] { "_Towers", "_Heores" })
			foreach (GameObject model in (GameObject[])Get(item, field)) model.SetActive(false);
		GameObject info = Obj("InfoPanel", panel.transform);
		// Each label is named after the field it fills.
		foreach (string field in new[] { "_Damage", "_Health", "_Armor" }) item.Set(field, Label(field, info.transform));
		item.Set("_InfoPanel", info).Fill();
		Wire("Button - WikiItemBack", panel.transform, item.Exit);
		return item;
	}

	// One tower's upgrade card: the models for its levels on the stage, the level track ("Towers Back"), stats, price.
	static UpgradeTowerShop TowerShop(Transform parent, TowerValues.TowerType tower, PanelMovingData.PanelType type, GeneralShopMenu shop)
	{
		// The panel is named after its PanelType, for example "MenuCannonShop".
		GameObject panel = Panel(type.ToString(), parent, type, false);
		bool soldiers = tower == TowerValues.TowerType.Soliders;
		Transform track = Obj("Towers Back", panel.transform).transform;
		// Each level label sits at x = n * 40. Soldiers get labels at 40, 120, 240 and 360. The
		// other towers get five labels, matching the five models set below, while soldiers get
		// four.
		foreach (int n in soldiers ? new[] { 1, 3, 6, 9 } : new[] { 1, 2, 4, 6, 9 })
			Label("Text - " + n, track, n.ToString()).transform.localPosition = new Vector3(n * 40, 0, 0);
		Label("NextUpgrade - Text", panel.transform);
		// This Find depends on MenuMap having created the stage earlier in MainMenu.
		Transform target = GameObject.Find("Shop Stage").transform;
		Button upgrade = Button("Button - Upgrade", panel.transform);
		// 1 << ShopStageLayer is 1 << 12 = 4096, a mask holding only the stage's layer.
		var card = panel.AddComponent<UpgradeTowerShop>().Set("towerType", tower).Set("_Mask", (LayerMask)(1 << ShopStageLayer))
			.Set("_Target", target).Set("_UpgradeButton", upgrade).Set("_UpgradeText", Label("Text - Upgrade", upgrade.transform, "Upgrade"))
			.Set("Towers", Many(tower + " Model", soldiers ? 4 : 5, panel.transform)).Set("OtherObject", new GameObject[0]);
		// Glow sits on the level track and is assigned directly before Fill.
		card.Glow = Obj("Glow", track).transform;
		card.Fill();
		upgrade.onClick.AddListener(card.UpgradeOnClick);
		// Back returns to the general shop.
		Wire("Button - UpgradeBack", panel.transform, shop.Show);
		return card;
	}

	// The hero shop (Item1..Item4: FatMale, Girl, Flying, Male) and the hero's training panel.
	static HeroShop HeroPanels(Transform parent)
	{
		GameObject panel = Panel("HeroShop", parent, PanelMovingData.PanelType.MenuHerosShop, false);
		for (int i = 0; i < 4; i++)
		{
			GameObject item = Obj("Item" + (i + 1), panel.transform, typeof(Image), typeof(Button));
			Obj("Image - BackGlow", item.transform, typeof(Image));
			Obj("Button - hero", item.transform, typeof(Animator));
			// The hero names are taken from TrainHero.Names in order, indices 0 to 3.
			Label("Text - Hero", item.transform, TrainHero.Names[i]);
		}
		// The hero in use is marked green and the others white.
		var shop = panel.AddComponent<HeroShop>().Set("_InUse", Color.green).Set("_NotInUse", Color.white);
		Wire("Button - HeroesBack", panel.transform, shop.Exit);

		GameObject train = Panel("TrainHero", parent, PanelMovingData.PanelType.MenuTrainHeroes, false);
		// A locked hero hides the level, experience, stats and the Use button with the progress.
		Transform progress = Obj("Progress", train.transform).transform;
		// Use sits under Progress, so hiding Progress also hides it. LevelUp sits directly on the
		// panel, so it stays visible.
		Button use = Button("Button - Use", progress);
		Button levelUp = Button("Button - LevelUp", train.transform);
		// The labels are created first and then found again by these same names inside the chain
		// below.
		foreach (string field in new[] { "_Level", "_Attack", "_Health", "_Armor" }) Label(field, progress);
		// The sprites are made in code and carry only names. The Use and UnUse sprites pair with
		// white and grey as the use and unuse colours.
		var trainHero = train.AddComponent<TrainHero>().Set("_UseUnuseButtonImage", use.image).Set("_UseUnuseText", Label("Text - Use", use.transform))
			.Set("_LevelUpOrBuyButton", levelUp).Set("_LevelUpOrBuyText", Label("Text - LevelUp", levelUp.transform))
			.Set("_LevelUpCost", Label("Text - LevelUpCost", levelUp.transform))
			.Set("_UseUnuseSprites", new[] { new Sprite { name = "Use" }, new Sprite { name = "UnUse" } })
			.Set("_Sprites", new[] { new Sprite { name = "Willy" }, new Sprite { name = "Kristy" }, new Sprite { name = "Thunder" }, new Sprite { name = "Dave" } })
			.Set("_LevelUpObjs", new[] { levelUp.gameObject }).Set("_HeroShop", panel).Set("_heroShopClass", shop)
			.Set("Unlock", Inactive("Unlock", train.transform)).Set("_ProgressParent", progress).Set("_ExpBarFront", Obj("ExpBar", progress, typeof(Image)).GetComponent<Image>())
			.Set("_Level", progress.Find("_Level").GetComponent<Text>()).Set("_Attack", progress.Find("_Attack").GetComponent<Text>())
			.Set("_Health", progress.Find("_Health").GetComponent<Text>()).Set("_Armor", progress.Find("_Armor").GetComponent<Text>())
			.Set("_UseColor", Color.white).Set("_UnUseColor", new Color(0.5f, 0.5f, 0.5f, 1)).Fill();
		use.onClick.AddListener(trainHero.UseUnuseOnClick);
		Wire("Button - TrainBack", train.transform, trainHero.Exit);
		// The shop and the training panel refer to each other, so this link is made once both
		// exist.
		shop.Set("trainHero", trainHero);
		return shop;
	}

	// The general shop: two pairs of tiles (boosts and towers, heroes and diamonds) and the arrows between them. The
	// heroes and diamonds show first: the first Switch slides the boosts and towers in.
	static GeneralShopMenu GeneralShop(Transform parent, BuyBoost buy, GameObject heroShop, GameObject diamonds)
	{
		GameObject panel = Panel("GeneralShop", parent, PanelMovingData.PanelType.MenuShop, false);
		var shop = panel.AddComponent<GeneralShopMenu>();
		string[] names = { "Boosts", "Towers", "Heroes", "Diamonds" };
		var tiles = new Transform[4];
		for (int i = 0; i < 4; i++)
		{
			tiles[i] = Obj("Panel - " + names[i], panel.transform).transform;
			// x is -32 for even i and 222 for odd i, plus 900 for the first pair. That puts Boosts
			// at 868, Towers at 1122, Heroes at -32 and Diamonds at 222. Only Heroes and Diamonds
			// start active.
			tiles[i].localPosition = new Vector3((i % 2 == 0 ? -32 : 222) + (i < 2 ? 900 : 0), 0, 0);
			tiles[i].gameObject.SetActive(i >= 2);
			Label("Text - Tile", tiles[i], names[i]);
		}
		// There is one button per BoostType value. A C# foreach variable is fresh on each pass, so
		// each lambda keeps its own type.
		foreach (BoostBase.BoostType type in System.Enum.GetValues(typeof(BoostBase.BoostType)))
			Wire("Button - " + type, tiles[0], () => buy.Show(type));
		Wire("Button - HeroShop", tiles[2], () => shop.OpenMenu(heroShop));
		Wire("Button - Diamonds", tiles[3], () => shop.OpenMenu(diamonds));
		// Left calls Switch(true) and Right calls Switch(false).
		Button left = Wire("Button - ShopLeft", panel.transform, () => shop.Switch(true));
		Button right = Wire("Button - ShopRight", panel.transform, () => shop.Switch(false));
		shop.Set("_Panels", tiles).Set("_Buttons", new[] { left, right }).Set("_Exit", Wire("Button - ShopBack", panel.transform, shop.Exit));
		return shop;
	}

	// The server's custom levels: categories (TopRated, New, Random), pages, five rows copied from the row template
	// (a row's click opens it), and the preview of a level with its map.
	static CustomLevelMenu CustomLevelPanels(Transform parent, Transform canvas, Transform assets)
	{
		GameObject panel = Panel("CustomLevelMenu", parent, PanelMovingData.PanelType.CustomLevelMenu, false);
		// The preview is made with Inactive rather than Panel, so it has no PanelMovingData.
		GameObject previewPanel = Inactive("CustomLevelPlayMenu", parent);
		Transform stats = Obj("Stats", previewPanel.transform).transform;
		var preview = previewPanel.AddComponent<CustomLevelPlayMenu>();
		// Each stat label is named after the field it fills.
		foreach (string field in new[] { "Waves", "Paths", "Currency", "MaxTower", "TowerCount" }) preview.Set(field, Label(field, stats));
		GameObject mapError = Inactive("MapError", previewPanel.transform);
		Label("Text - MapError", mapError.transform, "This level could not be read");
		// World must be set before Fill, and building it adds the editor parts under the canvas.
		preview.World = PreviewWorld(canvas, assets);
		preview.Set("ShowItems", new[] { stats.gameObject }).Set("ErrorMessage", mapError).Fill();
		Wire("Button - PlayCustomLevel", previewPanel.transform, preview.Play);
		Wire("Button - PreviewBack", previewPanel.transform, preview.Close);

		Transform list = Obj("LevelList", panel.transform).transform;
		// The row template starts inactive. Its click calls Play on the row's own CustomLevelItem.
		GameObject row = Inactive("LevelRow", list, typeof(Image), typeof(Button));
		var rowItem = row.AddComponent<CustomLevelItem>();
		row.GetComponent<Button>().Calls(rowItem, nameof(CustomLevelItem.Play));
		// Colours and strings pair by index: "Not played" with white, "Won" with green and
		// "Failed" with red.
		rowItem.Set("Colors", new[] { Color.white, Color.green, Color.red })
			.Set("PlayedStrings", new[] { "Not played", "Won", "Failed" }).Set("_PlayeMenu", preview).Fill();
		GameObject error = Inactive("LevelsError", panel.transform);
		Label("Text - LevelsError", error.transform, "The level server cannot be reached");
		var menu = panel.AddComponent<CustomLevelMenu>();
		string[] categories = { "TopRated", "New", "Random" };
		var categoryButtons = new Button[3];
		for (int i = 0; i < 3; i++)
		{
			// i is copied so each category button keeps its own index, 0 to 2.
			int category = i;
			categoryButtons[i] = Wire("Button - " + categories[i], panel.transform, () => menu.ShowCategory(category));
		}
		menu.Set("_ErrorMessage", error).Set("_LevelItemPrefab", row).Set("CategoryButtons", categoryButtons)
			.Set("ButtonsSprite", new[] { new Sprite { name = "Category" }, new Sprite { name = "CategorySelected" } })
			.Set("Page", Label("Text - Page", panel.transform));
		// The page buttons move by +1, +3, -1 and -3. Each one is stored in the field its name
		// gives, such as "NextNext".
		foreach (var step in new[] { ("Next", 1), ("NextNext", 3), ("Back", -1), ("BackBack", -3) })
			menu.Set(step.Item1, Wire("Button - " + step.Item1, panel.transform, () => menu.ChangePage(step.Item2)));
		Wire("Button - CustomLevelsBack", panel.transform, menu.Exit);
		return menu;
	}

	// The editor's map parts (EditorScenes), which EditorReader.ReadJsonAsEditor builds the previewed level with: their
	// menus out of sight (texts hidden), no monster models (IsEditorScene off, as outside the editor). Returns the world.
	static Transform PreviewWorld(Transform canvas, Transform assets)
	{
		Transform editor = Obj("Editor", canvas, typeof(RectTransform)).transform;
		EditorParts(editor, assets, false);
		// Passing true includes inactive children, so texts that are currently hidden are switched
		// off too.
		foreach (Text text in editor.GetComponentsInChildren<Text>(true))
			text.gameObject.SetActive(false);
		// GetComponentInChildren returns null if the editor parts hold no EditorWaveHandler, and
		// the assignment then throws.
		editor.GetComponentInChildren<EditorWaveHandler>().IsEditorScene = false;
		// GameObject.Find returns only active objects, so this needs an active "World" among the
		// parts EditorParts builds.
		return GameObject.Find("World").transform;
	}

	// MainMenuGeneral.ExitGame's confirmation: Yes quits, No closes it.
	static void ExitPanel(Transform parent)
	{
		GameObject panel = Panel("ConfirmExit", parent, PanelMovingData.PanelType.InGameConfirmExit, false);
		Label("Text - ConfirmExit", panel.transform, "Exit the game?");
		// Yes passes Application.Quit straight in as the handler.
		Wire("Button - Yes", panel.transform, Application.Quit);
		Wire("Button - No", panel.transform, () => PanelsController.instance.ShowHidePanel(panel, false));
	}

	// The rate-us prompt RateUs.Start shows (Hider); Later only closes it.
	static void RateUsWindow(Transform main)
	{
		// The window starts hidden, and RateUs receives it as Hider.
		GameObject hider = Inactive("RateUs - Window", main);
		Label("Text - RateUs", hider.transform, "Enjoying the game? Rate us!");
		var rate = Obj("RateUs", main).AddComponent<RateUs>();
		rate.Hider = hider;
		Wire("Button - Rate", hider.transform, rate.RateUsClick);
		// Later only hides the window.
		Wire("Button - RateLater", hider.transform, () => hider.SetActive(false));
	}
}

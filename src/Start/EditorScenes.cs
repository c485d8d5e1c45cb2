// The start: the level editor (LevelBuilder) and the play scene of an editor level (LevelBuilderPlay), built in code.
// Both carry the editor's map parts (grid, paths, props, waves and EditorReader), since EditorReader builds a level
// through them; the play scene is the GameLevel scene playing the level EditorReader.ReadJsonAsGame reads.
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

public static partial class Scenes
{
	// The editor's grid: 17 x 15 cubes of 10 (x -80..80, z -70..70) around a build range whose edge ring runs at
	// x = ±50, z = ±40 (with its corners), three cubes inside the grid's border, where ended paths and starts reach.
	static readonly Vector2 EditorGridSize = new Vector2(17, 15);
	static readonly Vector3 BuildRangeSize = new Vector3(85, 1, 65);
	// Prop types (EditorPropHandler.PropsPrefabs): 0 tower spots; 4..6 lie in the ground; 13 is the delete tool.
	static readonly string[] PropNames = { "TowerSpot", "Tree", "Rock", "Bush", "Crater", "Pond", "Mud", "Crystal", "Barrel", "Crate", "Ruin", "Pillar", "Lamp" };

	// The editor: a camera straight above the map (orthographic, 6 pixels a unit: screen x = 640 + 6x, y = 360 + 6z),
	// the menus for paths, props and waves, the start values, the dialog, and save, load, publish and test play.
	static void LevelBuilder()
	{
		Transform assets = Inactive("Assets").transform;
		Common();
		Obj("GetSetData", null, typeof(GetSetData));
		Obj("ReferanceHandler", null, typeof(ReferanceHandler));

		GameObject cam = Obj("Main Camera", null, typeof(Camera), typeof(EditorCameraController));
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0, 100, 0);
		cam.transform.rotation = Quaternion.Euler(90, 0, 0);
		cam.GetComponent<Camera>().orthographic = true;
		cam.GetComponent<Camera>().orthographicSize = 60;
		// The canvas lies flat under the camera, so the lists' vertical axis is world z (EditorMonsterItem's views).
		Transform canvas = Obj("Canvas", null, typeof(Canvas)).transform;
		canvas.position = new Vector3(0, 95, 0);
		canvas.rotation = Quaternion.Euler(90, 0, 0);
		canvas.GetComponent<RectTransform>().sizeDelta = new Vector2(1280, 720);

		EditorParts(canvas, assets, false);
		Obj("LevelEditorInputHandler", null, typeof(LevelEditorInputHandler));

		// Start currency and top tower level.
		Transform values = Obj("LevelValues", canvas).transform;
		var handler = values.gameObject.AddComponent<LevelEditorHandler>();
		handler.StartCurrencyText = Label("Text - StartCurrency", values);
		handler.MaxTowerLevelText = Label("Text - MaxTowerLevel", values);
		Wire("Button - CurrencyUp", values, () => handler.AddRecudeStartCurrency(true));
		Wire("Button - CurrencyDown", values, () => handler.AddRecudeStartCurrency(false));
		Wire("Button - TowerLevelUp", values, () => handler.AddRecudeTowerLevel(true));
		Wire("Button - TowerLevelDown", values, () => handler.AddRecudeTowerLevel(false));

		// The error and confirm dialog: [0] OK alone, [1] confirm and [2] cancel.
		var message = Obj("EditorMessage", canvas).AddComponent<EditorMessageScript>();
		GameObject hider = Inactive("Message - Hider", message.transform);
		message.Set("MessageText", Label("Text - Message", hider.transform))
			.Set("Buttons", new[] { Wire("Button - OK", hider.transform, message.Hide).gameObject,
				Wire("Button - Confirm", hider.transform, message.InvokeAction).gameObject,
				Wire("Button - Cancel", hider.transform, message.Hide).gameObject })
			.Set("Hider", hider);

		// Name, creator, save, load, publish, test play.
		Transform file = Obj("LevelFile", canvas).transform;
		var saveLoad = file.gameObject.AddComponent<EditorSaveLoadHandler>();
		saveLoad.LevelNameInput = Obj("Input - LevelName", file, typeof(InputField)).GetComponent<InputField>();
		saveLoad.CreatorInput = Obj("Input - Creator", file, typeof(InputField)).GetComponent<InputField>();
		Wire("Button - Save", file, saveLoad.Save);
		Wire("Button - Load", file, saveLoad.Load);
		Wire("Button - Publish", file, saveLoad.Publish);
		var test = file.gameObject.AddComponent<EditorTestPlaySetter>();
		Wire("Button - TestPlay", file, test.TestPlay);
	}

	// An editor level played: the GameLevel scene with the level from EditorReader (UserData "playEditorLevel"), its
	// end panel (CustomLevelEndPanel, in test mode after the editor's test play) and the way back to the editor.
	static void LevelBuilderPlay()
	{
		GameLevel();
		Obj("GetSetData", null, typeof(GetSetData));
		var game = GameObject.Find("GameHandler").GetComponent<GameHandler>();
		game.IsEditorGame = true;
		Transform assets = Inactive("Editor Assets").transform;
		Transform canvas = Camera.main.transform.Find("Canvas");

		// The editor's parts, out of sight: their texts are hidden.
		Transform editor = Obj("Editor", canvas, typeof(RectTransform)).transform;
		EditorParts(editor, assets, true);
		foreach (Text text in editor.GetComponentsInChildren<Text>(true))
			text.gameObject.SetActive(false);

		var setter = Obj("EditorTestPlaySetter", canvas).AddComponent<EditorTestPlaySetter>();
		Button back = Wire("Button - BackToEditor", canvas, setter.BackToEditor);
		Label("Text - BackToEditor", back.transform, "Back to editor");
		setter.Set("_BackToEditorButton", back.gameObject);

		GameObject panel = Panel("RateEditorMap", canvas.Find("Panels - Parent"), PanelMovingData.PanelType.RateEditorMap, false);
		var end = panel.AddComponent<CustomLevelEndPanel>();
		GameObject rate = Obj("Rate", panel.transform);
		var stars = new Button[5];
		for (int i = 0; i < 5; i++)
		{
			int star = i;
			stars[i] = Wire("Button - Star" + (i + 1), rate.transform, () => end.OnClickStar(star));
		}
		Button trash = Wire("Button - Trash", rate.transform, end.MarkAsTrash);
		Label("Text - Trash", trash.transform, "Trash");
		end.Set("_RateObj", rate).Set("Name", Label("Text - LevelName", panel.transform)).Set("Status", Label("Text - Status", panel.transform))
			.Set("_Stars", stars).Set("_StarColor", new[] { Color.white, Color.green })
			.Set("_MarkedAsTrashCheck", Inactive("TrashCheck", trash.transform)).Set("_EditorTestPlaySetter", setter);
		Wire("Button - Retry", panel.transform, end.Retry);
		Wire("Button - Menu", panel.transform, end.Menu);
		game.CustomLevelEndPanelObj = end;
	}

	// The main menu's way into the editor: a button with LevelBuilderMenuButton (for MainMenu() to call with its
	// "Main Menu" holder).
	static void LevelBuilderButton(Transform main)
	{
		Button button = Wire("Button - LevelBuilder", main, null);
		button.onClick.AddListener(button.gameObject.AddComponent<LevelBuilderMenuButton>().OnClick);
	}

	// What builds a map: the world's build range and ground, the grid, the pieces, the path, prop and wave handlers
	// with their menus, and EditorReader. play: the props are the game's (a tower spot is a TowerBase flag) and the
	// world has the corners the game's camera and input keep to.
	static void EditorParts(Transform canvas, Transform assets, bool play)
	{
		Transform world = Obj("World").transform;
		GameObject range = Obj("BuildRange", world, typeof(BoxCollider));
		range.GetComponent<BoxCollider>().size = BuildRangeSize;
		// The ground: the grid's cubes on it are buildable (the build range); in a game, taps and the camera's view
		// land on it (larger than any view).
		GameObject ground = Obj("Ground", world, typeof(BoxCollider));
		ground.layer = GroundLayer;
		ground.GetComponent<BoxCollider>().center = new Vector3(0, -0.5f, 0);
		ground.GetComponent<BoxCollider>().size = play ? new Vector3(500, 1, 500) : BuildRangeSize;
		Obj("EditorReader", null, typeof(EditorReader)).GetComponent<EditorReader>().BuildRange = range;
		GameObject edges = Inactive("GameCameraEdges", world);
		Obj("BottomLeft", edges.transform).transform.position = new Vector3(-55, 0, -45);
		Obj("UpperRight", edges.transform).transform.position = new Vector3(55, 0, 45);

		GameObject block = Inactive("Block", assets, typeof(Renderer), typeof(LevelEditorCube));
		block.GetComponent<LevelEditorCube>().buildableMask = 1 << GroundLayer;
		var grid = Obj("LevelEditorGrid", null, typeof(LevelEditorGrid)).GetComponent<LevelEditorGrid>();
		grid.BlockPrefab = block;
		grid.GridSize = EditorGridSize;
		grid.CubesParent = Obj("Cubes").transform;
		grid.BlockSelected = new Material { name = "BlockSelected" };
		grid.BlockUnselected = new Material { name = "BlockUnselected" };
		grid.GameCameraEdges = new[] { edges };

		// Path pieces: one waypoint pair across the road ("1a" left, "1b" right of the way the piece faces).
		var io = Obj("LevelEditorIO", null, typeof(LevelEditorIO)).GetComponent<LevelEditorIO>();
		io.PathPrefab0 = PathPiece("PathStraight", assets);
		io.PathPrefab901 = PathPiece("PathTurnLeft", assets);
		io.PathPrefab902 = PathPiece("PathTurnRight", assets);
		io.ShieldMetal = Inactive("ShieldMetal", assets, typeof(Renderer));
		io.Wall = Inactive("Wall", assets, typeof(Renderer));
		io.WallGate = Inactive("WallGate", assets, typeof(Renderer));
		io.Parent = Obj("Map").transform;
		GameObject arrows = Inactive("BuildPathArrows", assets);
		var build = arrows.AddComponent<BuildPathArrows>();
		build.Arrows = new GameObject[4];
		string[] directions = { "ArrowUp", "ArrowRight", "ArrowDown", "ArrowLeft" };
		for (int i = 0; i < 4; i++)
			build.Arrows[i] = Obj(directions[i], arrows.transform, typeof(Renderer));
		io.BuildPathArrowsPrefab = arrows;
		io.PropsPrefabs = new GameObject[PropNames.Length];
		for (int type = 0; type < PropNames.Length; type++)
			io.PropsPrefabs[type] = play && type == 0 ? TowerSpot(assets) : Prop(PropNames[type], type == 0 ? 3 : 2, assets);

		// Feeler turns at FeelerParent's origin, so a turn reads as 45 (right) or 315 (left) degrees.
		var paths = Obj("LevelEditorPathCreation", null, typeof(LevelEditorPathCreation)).GetComponent<LevelEditorPathCreation>();
		paths.FeelerParent = Obj("FeelerParent").transform;
		paths.Feeler = Obj("Feeler", paths.FeelerParent).transform;
		paths.PathMovingArrows = Inactive("PathMovingArrows", null, typeof(Renderer));

		// The path menu (left): create a path, and per path select, end and delete.
		GameObject pathPanel = Obj("PathMenu", canvas, typeof(RectTransform));
		var pathMenu = pathPanel.AddComponent<EditorPathMenu>();
		pathMenu.OpenCloseArrowImage = Obj("Image - PathMenuArrow", pathPanel.transform, typeof(Image)).transform;
		pathMenu.CreatePathButton = Wire("Button - CreatePath", pathPanel.transform, pathMenu.CreatePath);
		Wire("Button - Paths", canvas, () => pathMenu.OpenClose());
		for (int id = 1; id <= 3; id++)
		{
			var item = Inactive("Path" + id, pathPanel.transform).AddComponent<EditorPathMenuItem>();
			item.PathType = id;
			Label("Text - Path", item.transform, "Path " + id);
			item.Select = Wire("Button - SelectPath" + id, item.transform, item.SelectPath);
			item.End = Wire("Button - EndPath" + id, item.transform, item.EndPath);
			item.Delete = Wire("Button - DeletePath" + id, item.transform, item.DeletePath);
			pathMenu.PathsMenu.Add(item);
		}

		// The props menu (bottom): a button per prop, the delete tool and its radius.
		GameObject itemsPanel = Obj("ItemsMenu", canvas, typeof(RectTransform));
		var itemsMenu = itemsPanel.AddComponent<EditorItemsMenu>();
		itemsMenu.OpenCloseArrowImage = Obj("Image - ItemsMenuArrow", itemsPanel.transform, typeof(Image)).transform;
		Wire("Button - Props", canvas, () => itemsMenu.OpenClose());
		var props = itemsPanel.AddComponent<EditorPropHandler>();
		props.ItemsMenu = itemsMenu;
		props.SelectedColor = Color.green;
		props.UnSelectedColor = Color.white;
		for (int type = 0; type <= PropNames.Length; type++)
			Button("Button - Prop " + (type < PropNames.Length ? PropNames[type] : "Delete"), itemsPanel.transform)
				.gameObject.AddComponent<EditorPropItemButton>().PropType = type;
		props.DeleteRangeText = Label("Text - DeleteRange", itemsPanel.transform);
		Wire("Button - DeleteRangeUp", itemsPanel.transform, () => props.AddReduceDeleteRadius(true));
		Wire("Button - DeleteRangeDown", itemsPanel.transform, () => props.AddReduceDeleteRadius(false));

		WaveMenu(canvas, play);
	}

	// The waves menu (right): the monster picker with its stats and model, the waves list and the current wave's
	// entries (monsters and gaps), with the arrows that reorder them.
	static void WaveMenu(Transform canvas, bool play)
	{
		GameObject panel = Obj("WaveMenu", canvas, typeof(RectTransform));
		var menu = panel.AddComponent<EditorWaveMenuItem>();
		menu.OpenCloseArrowImage = Obj("Image - WaveMenuArrow", panel.transform, typeof(Image)).transform;
		Wire("Button - Waves", canvas, () => menu.OpenClose());

		var waves = panel.AddComponent<EditorWaveHandler>();
		waves.IsEditorScene = !play;
		waves.Name = Label("Text - MonsterName", panel.transform);
		waves.Damage = Label("Text - Damage", panel.transform);
		waves.Health = Label("Text - Health", panel.transform);
		waves.Armor = Label("Text - Armor", panel.transform);
		Transform preview = Obj("Preview", panel.transform).transform;
		waves.Monsters = new GameObject[13];
		for (int type = 3; type <= 15; type++)
			waves.Monsters[type - 3] = Inactive("Model - " + (UnitValues.UnitType)type, preview, typeof(Renderer));
		Wire("Button - MonsterLeft", panel.transform, () => waves.ClickLeftRight(true));
		Wire("Button - MonsterRight", panel.transform, () => waves.ClickLeftRight(false));
		Wire("Button - AddMonster", panel.transform, waves.AddToWave);
		Wire("Button - AddGap", panel.transform, waves.AddGap);
		Wire("Button - AddWave", panel.transform, waves.AddWave);
		waves.SelectedWaveSprite = new Sprite { name = "WaveSelected" };
		waves.NotSelectedWaveSprite = new Sprite { name = "WaveNotSelected" };
		waves.SelectedMonsterItemColor = Color.green;

		// The waves list and its template "WaveItem".
		// The lists lay out nothing: a copy of a template keeps the template's world position as its local one (as
		// Instantiate then SetParent(parent, false) give), so a list is tall enough to hold that in view.
		var waveList = Obj("Waves - List", panel.transform, typeof(RectTransform)).GetComponent<RectTransform>();
		waveList.sizeDelta = new Vector2(300, 400);
		GameObject waveItem = Obj("WaveItem", waveList, typeof(RectTransform));
		var wave = waveItem.AddComponent<EditorWaveItem>();
		wave.WaveText = Label("Text - Wave", waveItem.transform);
		wave.BackImage = Obj("Image - WaveBack", waveItem.transform, typeof(Image)).GetComponent<Image>();
		Button("Button - SelectWave", waveItem.transform).Calls(wave, nameof(EditorWaveItem.Select));
		wave.DeleteButton = Button("Button - DeleteWave", waveItem.transform).Calls(wave, nameof(EditorWaveItem.Delete)).gameObject;
		wave.ScrollView = waveList;
		waves.WaveItemObj = waveItem;
		waves.ChangeIndexArrowsWaves = Inactive("WaveArrows", panel.transform);
		Wire("Button - WaveUp", waves.ChangeIndexArrowsWaves.transform, () => waves.MoveUpDownWave(true));
		Wire("Button - WaveDown", waves.ChangeIndexArrowsWaves.transform, () => waves.MoveUpDownWave(false));

		// The current wave's entries and their templates "MonsterItem" and "GapItem".
		var monsterList = Obj("Monsters - List", panel.transform, typeof(RectTransform)).GetComponent<RectTransform>();
		monsterList.sizeDelta = new Vector2(300, 400);
		waves.MonsterItemObj = WaveEntry("MonsterItem", monsterList, false);
		waves.GapItemObj = WaveEntry("GapItem", monsterList, true);
		waves.ChangeIndexArrowsMonsters = Inactive("MonsterArrows", panel.transform);
		Wire("Button - EntryUp", waves.ChangeIndexArrowsMonsters.transform, () => waves.MoveUpDownMonsters(true));
		Wire("Button - EntryDown", waves.ChangeIndexArrowsMonsters.transform, () => waves.MoveUpDownMonsters(false));
	}

	// A wave entry: count, name, start second and (monsters only) path, a place for the monster's model; its buttons
	// select it, change its count and path, and delete it.
	static GameObject WaveEntry(string name, RectTransform list, bool gap)
	{
		GameObject go = Obj(name, list, typeof(RectTransform));
		var entry = go.AddComponent<EditorMonsterItem>();
		entry.isGap = gap;
		entry.unitCount = Label("Text - Count", go.transform);
		entry.unitName = Label("Text - Name", go.transform, gap ? "Gap" : "");
		entry.showTime = Label("Text - Time", go.transform);
		if (!gap)
			entry.PathCount = Label("Text - Path", go.transform);
		entry.MonsterParent = Obj("MonsterParent", go.transform).transform;
		entry.ScrollView = list;
		entry.IndicationImage = Obj("Image - Indication", go.transform, typeof(Image)).GetComponent<Image>();
		entry.NotSelectedMonsterItemColor = Color.white;
		entry.Set("_Hint", Inactive("Hint", go.transform));
		Button("Button - SelectEntry", go.transform).Calls(entry, nameof(EditorMonsterItem.OnClickItem));
		Button("Button - CountUp", go.transform).Calls(entry, nameof(EditorMonsterItem.AddReduceUnit), true);
		Button("Button - CountDown", go.transform).Calls(entry, nameof(EditorMonsterItem.AddReduceUnit), false);
		if (!gap)
			Button("Button - ChangePath", go.transform).Calls(entry, nameof(EditorMonsterItem.ChangePath), true);
		Button("Button - DeleteEntry", go.transform).Calls(entry, nameof(EditorMonsterItem.Delete));
		return go;
	}

	static GameObject PathPiece(string name, Transform assets)
	{
		GameObject piece = Inactive(name, assets, typeof(Renderer));
		Obj("1a", piece.transform).transform.localPosition = new Vector3(-2.5f, 0, 0);
		Obj("1b", piece.transform).transform.localPosition = new Vector3(2.5f, 0, 0);
		return piece;
	}

	static GameObject Prop(string name, float radius, Transform assets)
	{
		GameObject prop = Inactive("Prop - " + name, assets, typeof(Renderer), typeof(SphereCollider));
		prop.GetComponent<SphereCollider>().radius = radius;
		return prop;
	}

	// A tower spot in a game: the flag the player builds on (as in Levels).
	static GameObject TowerSpot(Transform assets)
	{
		GameObject flag = Inactive("Tower Place", assets, typeof(BoxCollider), typeof(TowerBase));
		flag.layer = TowerLayer;
		flag.GetComponent<BoxCollider>().center = new Vector3(0, 2, 0);
		flag.GetComponent<BoxCollider>().size = new Vector3(4, 4, 4);
		flag.GetComponent<TowerBase>().TowerType = TowerValues.TowerType.Flag;
		Obj("Graphic", flag.transform, typeof(Renderer));
		return flag;
	}
}

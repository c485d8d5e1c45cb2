// The start: the GameLevel scene's online match parts, on the "MultiplayerHandler" object and the canvas. Outside a
// match MultiplayerHandler destroys its object (with every part on it) as the scene wakes, and the panels it would
// show stay hidden.
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

public static partial class Scenes
{
	static readonly System.Type[] MultiplayerParts =
	{
		typeof(MultiplayerHandler), typeof(MultiplayerUnitsController), typeof(SyncTowers), typeof(SyncUnits),
		typeof(PhotonView), typeof(PhotonHelper), typeof(MultiplayerBot), typeof(DistanceObserverBot), typeof(MultiplayerSendEnemys),
	};

	static void Multiplayer(GameObject handler, Transform canvas, GameObject speedButton, GameFinish finish)
	{
		// Ready, the start countdown ("Starting in 5".."Game Started", in the start part, gone at the start), then
		// the opponent's lives.
		GameObject start = Inactive("MultiplayerStartPanel", canvas);
		Button ready = Button("Button - Ready", start.transform);
		Label("Text - Ready", ready.transform, "Ready");
		ready.onClick.AddListener(handler.GetComponent<MultiplayerHandler>().PlayerReady);
		GameObject counter = Inactive("StartParent", start.transform);
		GameObject lives = Inactive("OpponentLives", start.transform);
		Label("Text - OpponentLivesTitle", lives.transform, "Opponent lives");
		start.AddComponent<MultiplayerStartGamePanel>().Set("_ReadyButton", ready.gameObject).Set("_StartParent", counter)
			.Set("_StartText", Label("Text - Start", counter.transform, "Waiting for the opponent"))
			.Set("_LivesParent", lives).Set("_EnemyLives", Label("Text - OpponentLives", lives.transform, "20"));

		// The match's end: its texts sit in the won panel GameWon shows; a lost connection shows its own panel, with the
		// way back to the menu.
		Transform panels = canvas.Find("Panels - Parent");
		Transform won = panels.Find("GameWon");
		GameObject over = Panel("MultiplayerGameOver", panels, PanelMovingData.PanelType.MultiplayerGameOver, false);
		Label("Text - MultiplayerGameOver", over.transform, "Disconnected: Game Over");
		Button("Button - Menu", over.transform).Calls(finish, nameof(GameFinish.MainMenu));
		handler.GetComponent<MultiplayerHandler>().Set("_SpeedButton", speedButton).Set("_StartPanel", start)
			.Set("_GameOverTitle", Label("Text - GameOverTitle", won)).Set("_GameOverMiddle", Label("Text - GameOverMiddle", won))
			.Set("_GameOverHint", Label("Text - GameOverHint", won));

		// Sending monsters: a drawer (shown at the match's start) that slides in and out by its button, with eight items
		// (cost, then the button named after the monster) and the green-gem coins. The boosts are put away in a match.
		var send = handler.GetComponent<MultiplayerSendEnemys>();
		Transform holder = Inactive("SendMonsters - Holder", canvas, typeof(RectTransform)).transform;
		holder.localPosition = new Vector3(290, 0, 0);
		var items = new GameObject[8];
		var types = (UnitValues.UnitType[])Get(send, "_MonstersType");
		for (int i = 0; i < items.Length; i++)
		{
			items[i] = Obj("Monster" + (i + 1), holder);
			Label("Text - Cost", Obj("CostParent - Image", items[i].transform, typeof(RectTransform), typeof(Image)).transform);
			Label("Text - Monster", Button("Button - " + types[i], items[i].transform).transform, types[i].ToString());
		}
		Button openClose = Button("Button - SendMonsters", holder);
		openClose.onClick.AddListener(send.OpenClose);
		Image coins = Obj("Image - MultiCoins", holder, typeof(Image)).GetComponent<Image>();
		send.Set("_MonstersItems", items).Set("_Holder", holder).Set("_InOutButton", openClose)
			.Set("_InOutSprites", new[] { new Sprite { name = "In" }, new Sprite { name = "Out" } })
			.Set("_CurrenyHolderBack", coins).Set("_CurrenyHolderIcon", Obj("Image - MultiCoinIcon", coins.transform, typeof(Image)).GetComponent<Image>())
			.Set("_MultiCoinText", Label("Text - MultiCoins", coins.transform, "0"))
			.Set("_GreenJem", Inactive("GreenJem", coins.transform, typeof(Image)))
			.Set("_OpenSpot", Obj("OpenSpot", holder).transform).Set("_CloseSpot", Obj("CloseSpot", holder).transform)
			.Set("_BoostMenu", canvas.Find("BoostsHandler").Find("Boosts - Parent").gameObject);
	}
}

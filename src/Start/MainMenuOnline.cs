// The start: the main menu's online panel (PhotonOnlinePanel): the connection status, a random match (searching, its
// bar, a cancel that stops the wait), a private room by name, and the error popup.
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

public static partial class Scenes
{
	/// <summary>
	/// Builds the online panel under parent and returns its PhotonOnlinePanel, which MainMenu wires
	/// to the Online button. The panel starts inactive because Panel's last argument is false.
	/// </summary>
	static PhotonOnlinePanel OnlinePanel(Transform parent)
	{
		GameObject panel = Panel("OnlinePanel", parent, PanelMovingData.PanelType.OnlinePanel, false);
		var online = panel.AddComponent<PhotonOnlinePanel>();
		Label("Text - Online", panel.transform, "Online match");
		// The status label is created with no text.
		online.Set("_connectionStatus", Label("Text - Status", panel.transform));
		Label("Text - PlayRandom", Wire("Button - PlayRandom", panel.transform, online.PlayRandomOnClick).transform, "Random match");
		Label("Text - PlayPrivate", Wire("Button - PlayPrivate", panel.transform, online.PlayPrivateOnClick).transform, "Private room");
		Wire("Button - OnlineBack", panel.transform, online.ExitOnClick);

		// Inactive creates the random-match group switched off. Its loading text, bar and cancel
		// button are its children, so they start hidden with it.
		GameObject random = Inactive("RandomGameLoading", panel.transform);
		online.Set("_RandomGameLoadingParent", random).Set("_RandomGameLoadingText", Label("Text - Loading", random.transform))
			.Set("_RandomGameLoadingBar", Obj("Image - LoadingBar", random.transform, typeof(Image)).GetComponent<Image>());
		// CancelButton is a public field, so it is assigned directly rather than through Set. The
		// handler's name CancleWaitingButton is used as it stands.
		online.CancelButton = Wire("Button - CancelWaiting", random.transform, online.CancleWaitingButton).gameObject;

		// The private-room group also starts switched off. Its input field, hint, waiting label
		// and join button all live inside it.
		GameObject room = Inactive("PrivateGame", panel.transform);
		online.Set("_PrivateGamePanel", room).Set("_RoomNameInput", Obj("InputField - RoomName", room.transform, typeof(InputField)).GetComponent<InputField>())
			.Set("_InputHint", Label("Text - InputHint", room.transform, "Room name (3 letters or more)").gameObject)
			.Set("_WaitingForPlayer", Label("Text - Waiting", room.transform))
			.Set("_PlayPrivate", Wire("Button - JoinOrCreate", room.transform, online.PrivateGameJoinOrCreateOnClick).gameObject);
		Wire("Button - PrivateCancel", room.transform, online.PrivateGameCancelOnClick);

		// The error popup starts hidden, and its OK button calls ErrorMessageOkOnClick.
		GameObject error = Inactive("ErrorMessage", panel.transform);
		online.Set("_ErrorMessage", Label("Text - Error", error.transform));
		Wire("Button - ErrorOk", error.transform, online.ErrorMessageOkOnClick);
		return online;
	}
}

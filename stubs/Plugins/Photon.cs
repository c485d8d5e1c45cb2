// Stand-in for the Photon PUN client (classic PUN 1.x API: PhotonNetwork, Photon.PunBehaviour, PhotonView, RPCs,
// rooms, ExitGames.Client.Photon.Hashtable). Written for this project from the game's calls; not Photon's code.
// The client's state is kept in PhotonNetwork. There is no link to a room server yet: connecting fails on a later
// frame (OnFailedToConnectToPhoton), so the client never becomes ready, and operations that need the server fail
// as PUN's do when called before the client is ready.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ExitGames.Client.Photon
{
	public class Hashtable : System.Collections.Generic.Dictionary<object, object>
	{
	}
}

namespace Photon
{
	/// <summary>
	/// A MonoBehaviour that receives the client's callbacks (sent by name to the objects that hold one) and reaches
	/// the PhotonView on its GameObject.
	/// </summary>
	public class PunBehaviour : UnityEngine.MonoBehaviour
	{
		public PhotonView photonView { get { return GetComponent<PhotonView>(); } }

		public virtual void OnConnectedToMaster() { }
		public virtual void OnJoinedLobby() { }
		public virtual void OnDisconnectedFromPhoton() { }
		public virtual void OnCreatedRoom() { }
		public virtual void OnJoinedRoom() { }
	}
}

[AttributeUsage(AttributeTargets.Method)]
public class PunRPC : Attribute
{
}

public enum PhotonTargets
{
	Others
}

public class TypedLobby
{
	public static readonly TypedLobby Default = new TypedLobby();
}

public class RoomOptions
{
	public bool IsVisible = true;
	public byte MaxPlayers;
	public ExitGames.Client.Photon.Hashtable CustomRoomProperties;
}

public class Room
{
	public int playerCount { get; internal set; }
	public ExitGames.Client.Photon.Hashtable customProperties { get; internal set; }
}

public class PhotonView : MonoBehaviour
{
	/// <summary>
	/// Calls the [PunRPC] method of that name on this view's object at the targets. An RPC travels through the room
	/// server to the others in the room; outside a room nothing is sent.
	/// </summary>
	public void RPC(string methodName, PhotonTargets target, params object[] parameters)
	{
		if (!PhotonNetwork.inRoom)
			Debug.LogWarning("PhotonView.RPC " + methodName + " not sent: not in a room.");
	}
}

public static class PhotonNetwork
{
	static float _BackgroundTimeout = 60f;

	public static float BackgroundTimeout { get { return _BackgroundTimeout; } set { _BackgroundTimeout = value; } }
	public static bool connected { get; private set; }
	public static bool connectedAndReady { get; private set; }
	public static Room room { get; private set; }
	public static bool inRoom { get { return room != null; } }
	public static bool isMasterClient { get; private set; }

	/// <summary>
	/// Starts connecting to the room server. No server can be reached yet, so OnFailedToConnectToPhoton follows on a
	/// later frame.
	/// </summary>
	public static bool ConnectUsingSettings(string gameVersion)
	{
		if (connected)
		{
			Debug.LogWarning("PhotonNetwork.ConnectUsingSettings: already connected.");
			return false;
		}
		PluginFrames.Later(() =>
		{
			Debug.LogWarning("PhotonNetwork: can't reach the room server (game version " + gameVersion + ").");
			Callback("OnFailedToConnectToPhoton");
		});
		return true;
	}

	public static void Disconnect()
	{
		bool wasConnected = connected;
		connected = false;
		connectedAndReady = false;
		isMasterClient = false;
		room = null;
		if (wasConnected)
			PluginFrames.Later(() => Callback("OnDisconnectedFromPhoton"));
	}

	public static bool JoinRandomRoom()
	{
		return NotReady("JoinRandomRoom");
	}

	public static bool CreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
	{
		return NotReady("CreateRoom");
	}

	public static bool JoinOrCreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
	{
		return NotReady("JoinOrCreateRoom");
	}

	public static bool LeaveRoom()
	{
		if (!inRoom)
		{
			Debug.LogWarning("PhotonNetwork.LeaveRoom: not in a room.");
			return false;
		}
		room = null;
		isMasterClient = false;
		return true;
	}

	// Room operations go to the server, through a client that is connected and ready; this one never is yet.
	static bool NotReady(string operation)
	{
		Debug.LogError("PhotonNetwork." + operation + " failed: the client is not connected and ready for operations.");
		return false;
	}

	// Sends a callback by name to every active object holding a PunBehaviour, as PUN does with SendMessage.
	static void Callback(string methodName)
	{
		HashSet<GameObject> sent = new HashSet<GameObject>();
		foreach (Photon.PunBehaviour behaviour in UnityEngine.Object.FindObjectsOfType<Photon.PunBehaviour>())
		{
			if (sent.Add(behaviour.gameObject))
				behaviour.gameObject.SendMessage(methodName, SendMessageOptions.DontRequireReceiver);
		}
	}
}

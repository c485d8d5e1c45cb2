// Stand-in for the Photon PUN client (classic PUN 1.x API: PhotonNetwork, Photon.PunBehaviour, PhotonView, RPCs,
// rooms, ExitGames.Client.Photon.Hashtable). Written for this project from the game's calls; not Photon's code.
// The client's state is kept in PhotonNetwork; it talks to the room server (stubs/Servers/RoomServer.cs) at
// PhotonNetwork.ServerAddress over TCP, one message a line, fields split by tabs (the protocol is described there).
// A hidden object reads the server's messages each frame and runs the callbacks on the main thread; a frame waits
// for the answer to an outstanding operation, since the stand-in engine's frames don't run in real time; in a room,
// frames are held back to real time.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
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
	public int viewID;

	/// <summary>
	/// Calls the [PunRPC] method of that name on this view's object at the targets. An RPC travels through the room
	/// server to the others in the room; outside a room nothing is sent.
	/// </summary>
	public void RPC(string methodName, PhotonTargets target, params object[] parameters)
	{
		if (!PhotonNetwork.inRoom)
		{
			Debug.LogWarning("PhotonView.RPC " + methodName + " not sent: not in a room.");
			return;
		}
		List<string> fields = new List<string> { "rpc", viewID.ToString(), methodName };
		foreach (object parameter in parameters)
			PhotonNetwork.Write(fields, parameter);
		PhotonNetwork.Send(fields.ToArray());
	}
}

// Reads the room server's messages every frame, as PUN's hidden PhotonHandler does. While in a room it also keeps the
// frames to real time (the stand-in player otherwise runs them as fast as it can), so that two games on one room meet,
// wait for each other and play their match at the same pace.
class PhotonHandler : MonoBehaviour
{
	void Update()
	{
		PhotonNetwork.Service();
		if (PhotonNetwork.inRoom)
			Player.KeepRealTime();
	}
}

public static class PhotonNetwork
{
	static float _BackgroundTimeout = 60f;
	static TcpClient _Client;
	static NetworkStream _Stream;
	static readonly byte[] _Buffer = new byte[8192];
	static readonly List<byte> _Line = new List<byte>();
	static bool _Waiting;
	// The value types an RPC argument or a room property may have, with their letters in the protocol.
	static readonly Type[] _Types = { typeof(string), typeof(int), typeof(float), typeof(bool), typeof(object) };
	const string _Codes = "sifbo";

	/// <summary>The room server, as host:port; the start sets it from its options.</summary>
	public static string ServerAddress = "127.0.0.1:5055";
	public static float BackgroundTimeout { get { return _BackgroundTimeout; } set { _BackgroundTimeout = value; } }
	public static bool connected { get; private set; }
	public static bool connectedAndReady { get; private set; }
	public static Room room { get; private set; }
	public static bool inRoom { get { return room != null; } }
	public static bool isMasterClient { get; private set; }

	/// <summary>
	/// Connects to the room server; OnConnectedToMaster and OnJoinedLobby follow (PUN's auto-join of the lobby), or
	/// OnFailedToConnectToPhoton if it can't be reached.
	/// </summary>
	public static bool ConnectUsingSettings(string gameVersion)
	{
		if (connected)
		{
			Debug.LogWarning("PhotonNetwork.ConnectUsingSettings: already connected.");
			return false;
		}
		int colon = ServerAddress.LastIndexOf(':');
		TcpClient client = new TcpClient { NoDelay = true };
		try
		{
			if (!client.ConnectAsync(ServerAddress.Substring(0, colon), int.Parse(ServerAddress.Substring(colon + 1))).Wait(3000))
				throw new TimeoutException();
		}
		catch (Exception)
		{
			client.Close();
			PluginFrames.Later(() =>
			{
				Debug.LogWarning("PhotonNetwork: can't reach the room server at " + ServerAddress + ".");
				Callback("OnFailedToConnectToPhoton");
			});
			return true;
		}
		_Client = client;
		_Stream = client.GetStream();
		_Line.Clear();
		connected = true;
		Request("hello", gameVersion);
		return true;
	}

	public static void Disconnect()
	{
		bool wasConnected = connected;
		Close();
		if (wasConnected)
			PluginFrames.Later(() => Callback("OnDisconnectedFromPhoton"));
	}

	public static bool JoinRandomRoom()
	{
		return Request("random");
	}

	public static bool CreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
	{
		return Request(RoomFields("create", roomName, roomOptions));
	}

	public static bool JoinOrCreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
	{
		return Request(RoomFields("joinorcreate", roomName, roomOptions));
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
		Send("leave");
		PluginFrames.Later(() => Callback("OnLeftRoom"));
		return true;
	}

	static string[] RoomFields(string operation, string roomName, RoomOptions options)
	{
		List<string> fields = new List<string> { operation, Escape(roomName ?? ""), options.IsVisible ? "1" : "0", options.MaxPlayers.ToString() };
		if (options.CustomRoomProperties != null)
		{
			foreach (KeyValuePair<object, object> property in options.CustomRoomProperties)
			{
				Write(fields, property.Key);
				Write(fields, property.Value);
			}
		}
		return fields.ToArray();
	}

	// Sends an operation whose answer the next frames wait for; the hello is the only one allowed before the lobby.
	static bool Request(params string[] fields)
	{
		if (!connected || (!connectedAndReady && fields[0] != "hello"))
		{
			Debug.LogError("PhotonNetwork." + fields[0] + " failed: the client is not connected and ready for operations.");
			return false;
		}
		if (UnityEngine.Object.FindObjectOfType<PhotonHandler>() == null)
		{
			GameObject go = new GameObject("PhotonHandler");
			UnityEngine.Object.DontDestroyOnLoad(go);
			go.AddComponent<PhotonHandler>();
		}
		_Waiting = true;
		return Send(fields);
	}

	internal static bool Send(params string[] fields)
	{
		if (_Stream == null) return false;
		try
		{
			byte[] bytes = Encoding.UTF8.GetBytes(string.Join("\t", fields) + "\n");
			_Stream.Write(bytes, 0, bytes.Length);
			return true;
		}
		catch (IOException)
		{
			Lost();
			return false;
		}
	}

	// Reads what the server has sent and handles each whole line; while an operation is unanswered, waits for it. A
	// closed connection reads as readable with nothing to read: the read ends and the connection is lost.
	internal static void Service()
	{
		while (_Client != null)
		{
			if (_Client.Available == 0 && !_Client.Client.Poll(_Waiting ? 5000000 : 0, SelectMode.SelectRead))
			{
				_Waiting = false;
				return;
			}
			int count;
			try { count = _Stream.Read(_Buffer, 0, _Buffer.Length); }
			catch (IOException) { count = 0; }
			if (count == 0)
			{
				Lost();
				return;
			}
			List<string> lines = new List<string>();
			for (int i = 0; i < count; i++)
			{
				if (_Buffer[i] != (byte)'\n') { _Line.Add(_Buffer[i]); continue; }
				lines.Add(Encoding.UTF8.GetString(_Line.ToArray()));
				_Line.Clear();
			}
			foreach (string line in lines)
			{
				if (_Client == null) return;
				try { Handle(line.Split('\t')); }
				catch (Exception e) { Debug.LogException(e.InnerException ?? e); }
			}
		}
	}

	static void Handle(string[] fields)
	{
		switch (fields[0])
		{
			case "lobby":
				_Waiting = false;
				connectedAndReady = true;
				Callback("OnConnectedToMaster");
				Callback("OnJoinedLobby");
				break;
			case "joined":
				_Waiting = false;
				ExitGames.Client.Photon.Hashtable properties = new ExitGames.Client.Photon.Hashtable();
				for (int at = 4; at < fields.Length; )
					properties[Read(fields, ref at)] = Read(fields, ref at);
				room = new Room { playerCount = int.Parse(fields[1]), customProperties = properties };
				isMasterClient = fields[2] == "1";
				if (fields[3] == "1") Callback("OnCreatedRoom");
				Callback("OnJoinedRoom");
				break;
			case "failed":
				_Waiting = false;
				Callback(fields[1] == "random" ? "OnPhotonRandomJoinFailed" : fields[1] == "create" ? "OnPhotonCreateRoomFailed" : "OnPhotonJoinRoomFailed");
				break;
			case "room":
				if (room == null) break;
				room.playerCount = int.Parse(fields[1]);
				isMasterClient = fields[2] == "1";
				break;
			case "rpc":
				List<object> args = new List<object>();
				for (int at = 3; at < fields.Length; )
					args.Add(Read(fields, ref at));
				Invoke(int.Parse(fields[1]), fields[2], args.ToArray());
				break;
		}
	}

	// Calls the [PunRPC] methods of that name on the objects of the views with that ID; none there, it's dropped.
	static void Invoke(int viewID, string methodName, object[] args)
	{
		foreach (PhotonView view in UnityEngine.Object.FindObjectsOfType<PhotonView>())
		{
			if (view.viewID != viewID) continue;
			foreach (MonoBehaviour behaviour in view.GetComponents<MonoBehaviour>())
			{
				foreach (MethodInfo method in behaviour.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (method.Name == methodName && method.IsDefined(typeof(PunRPC), true) && method.GetParameters().Length == args.Length)
						method.Invoke(behaviour, args);
				}
			}
		}
	}

	static void Lost()
	{
		Close();
		Callback("OnDisconnectedFromPhoton");
	}

	static void Close()
	{
		if (_Client != null) _Client.Close();
		_Client = null;
		_Stream = null;
		_Waiting = false;
		connected = false;
		connectedAndReady = false;
		isMasterClient = false;
		room = null;
	}

	// A value as protocol fields: a type letter and the text ("n" for null), or "a", the element type's letter and
	// the length, followed by the elements.
	internal static void Write(List<string> fields, object value)
	{
		Array array = value as Array;
		if (value == null)
			fields.Add("n");
		else if (array != null)
		{
			fields.Add("a" + Code(array.GetType().GetElementType()) + array.Length);
			foreach (object item in array)
				Write(fields, item);
		}
		else
			fields.Add(Code(value.GetType()) + Escape(Convert.ToString(value, CultureInfo.InvariantCulture)));
	}

	static char Code(Type type)
	{
		int index = Array.IndexOf(_Types, type);
		if (index < 0) throw new ArgumentException("PhotonNetwork can't send a " + type.Name + ".");
		return _Codes[index];
	}

	static object Read(string[] fields, ref int at)
	{
		string field = fields[at++];
		if (field == "n") return null;
		if (field[0] != 'a')
			return Convert.ChangeType(Unescape(field.Substring(1)), _Types[_Codes.IndexOf(field[0])], CultureInfo.InvariantCulture);
		Array array = Array.CreateInstance(_Types[_Codes.IndexOf(field[1])], int.Parse(field.Substring(2)));
		for (int i = 0; i < array.Length; i++)
			array.SetValue(Read(fields, ref at), i);
		return array;
	}

	static string Escape(string text)
	{
		return text.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
	}

	static string Unescape(string text)
	{
		StringBuilder result = new StringBuilder();
		for (int i = 0; i < text.Length; i++)
		{
			if (text[i] != '\\') { result.Append(text[i]); continue; }
			char next = text[++i];
			result.Append(next == 't' ? '\t' : next == 'n' ? '\n' : next == 'r' ? '\r' : next);
		}
		return result.ToString();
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

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The PUN client stand-in against the room server (stubs/Servers), started in-process: the game's side runs in the
// player on a small scene (a PhotonView and a PunBehaviour that logs its callbacks and RPCs), the other player is a
// raw TCP client in the test speaking the protocol. Script steps interleave the player's frames and the test's acts.
public class PhotonTests : IDisposable
{
	public class Probe : Photon.PunBehaviour
	{
		public static readonly List<string> Log = new List<string>();
		public override void OnJoinedLobby() { Log.Add("lobby"); }
		public override void OnCreatedRoom() { Log.Add("created"); }
		public override void OnJoinedRoom() { Log.Add("joined"); }
		public override void OnDisconnectedFromPhoton() { Log.Add("disconnected"); }
		void OnFailedToConnectToPhoton() { Log.Add("failed"); }
		void OnLeftRoom() { Log.Add("left"); }
		void OnPhotonRandomJoinFailed() // as the online panel does
		{
			Log.Add("random failed");
			PhotonNetwork.CreateRoom(null, new RoomOptions { IsVisible = true, MaxPlayers = 2, CustomRoomProperties = Properties(3, 1) }, TypedLobby.Default);
		}
		[PunRPC] void Note(string s, int n, float f, bool b, int[] a) { Log.Add(string.Join(" ", s, n, f.ToString(CultureInfo.InvariantCulture), b, string.Join(",", a))); }
	}

	static ExitGames.Client.Photon.Hashtable Properties(int map, int random)
	{
		return new ExitGames.Client.Photon.Hashtable { { "map", map }, { "random", random } };
	}

	// Each act runs between frames; a tenth of a second of frames follows it.
	class Steps : TextReader
	{
		readonly Queue<Action> acts;
		public Steps(Action[] acts) { this.acts = new Queue<Action>(acts); }
		public override string ReadLine() { if (acts.Count == 0) return null; acts.Dequeue()(); return "wait 0.1"; }
	}

	readonly RoomServer server = RoomServer.Start(0);
	readonly string oldServer = Program.PhotonServer;
	TcpClient raw;
	StreamReader rawIn;

	public PhotonTests()
	{
		if (PhotonNetwork.connected) PhotonNetwork.Disconnect();
		Program.PhotonServer = "127.0.0.1:" + server.Port;
		SceneManager.RegisterScene("PhotonProbe", () => new GameObject("Probe", typeof(PhotonView), typeof(Probe)));
		Probe.Log.Clear();
	}

	public void Dispose()
	{
		if (PhotonNetwork.connected) PhotonNetwork.Disconnect();
		raw?.Close();
		server.Dispose();
		Program.PhotonServer = oldServer;
	}

	void Run(params Action[] acts)
	{
		string prefs = Path.GetTempFileName();
		try { Program.Run("PhotonProbe", prefs, new Steps(acts)); } finally { File.Delete(prefs); }
	}

	// The other player: sends a line and returns the server's answer; with none due, a hello follows, whose answer
	// shows that the server has handled the line (and sent what it sends the game first).
	string Raw(string line, bool answer = true)
	{
		raw = raw ?? new TcpClient("127.0.0.1", server.Port) { ReceiveTimeout = 5000, NoDelay = true };
		rawIn = rawIn ?? new StreamReader(raw.GetStream());
		byte[] bytes = Encoding.UTF8.GetBytes(line + (answer ? "" : "\nhello\t1.0.0") + "\n");
		raw.GetStream().Write(bytes, 0, bytes.Length);
		string reply = rawIn.ReadLine();
		Thread.Sleep(10);
		if (!answer) Assert.Equal("lobby", reply);
		return reply;
	}

	PhotonView View { get { return GameObject.Find("Probe").GetComponent<PhotonView>(); } }

	[Fact]
	public void RandomMatch_RoomWithProperties_RpcsInOrderBothWays_LeaveAndDisconnect()
	{
		Run(() => PhotonNetwork.ConnectUsingSettings("1.0.0"),
			() => {
				Assert.Equal("lobby", Raw("hello\t1.0.0"));
				PhotonNetwork.JoinRandomRoom();
			},
			() => {
				Assert.Equal(new[] { "lobby", "random failed", "created", "joined" }, Probe.Log);
				Assert.True(PhotonNetwork.isMasterClient);
				Assert.Equal(1, PhotonNetwork.room.playerCount);
				Assert.Equal("joined\t2\t0\t0\tsmap\ti3\tsrandom\ti1", Raw("random"));
			},
			() => {
				Assert.Equal(2, PhotonNetwork.room.playerCount);
				Assert.Equal(3, (int)PhotonNetwork.room.customProperties["map"]);
				View.RPC("Note", PhotonTargets.Others, "a^b\tc", 1, 1.5f, true, new[] { 4, 5 });
				View.RPC("Note", PhotonTargets.Others, "second", 2, 0f, false, new int[0]);
				Assert.Equal("rpc\t0\tNote\tsa^b\\tc\ti1\tf1.5\tbTrue\tai2\ti4\ti5", rawIn.ReadLine());
				Assert.Equal("rpc\t0\tNote\tssecond\ti2\tf0\tbFalse\tai0", rawIn.ReadLine());
				Raw("rpc\t0\tNote\tsone\ti7\tf-2.25\tbTrue\tai1\ti9", false);
				Raw("rpc\t0\tNote\tstwo\ti8\tf0.5\tbFalse\tai0", false);
			},
			() => {
				Assert.Equal(new[] { "one 7 -2.25 True 9", "two 8 0.5 False " }, Probe.Log.GetRange(4, 2));
				Raw("leave", false);
			},
			() => {
				Assert.Equal(1, PhotonNetwork.room.playerCount);
				PhotonNetwork.Disconnect();
			});
		Assert.Equal("disconnected", Probe.Log[Probe.Log.Count - 1]);
		Assert.False(PhotonNetwork.connected);
	}

	[Fact]
	public void PrivateRoom_JoinedByName_TheOneLeftBecomesMaster()
	{
		Run(() => {
				Assert.Equal("lobby", Raw("hello\t1.0.0"));
				Assert.Equal("joined\t1\t1\t1\tsmap\ti2\tsrandom\ti0", Raw("joinorcreate\tduel\t0\t2\tsmap\ti2\tsrandom\ti0"));
				PhotonNetwork.ConnectUsingSettings("1.0.0");
			},
			() => PhotonNetwork.JoinOrCreateRoom("duel", new RoomOptions { IsVisible = false, MaxPlayers = 2,
				CustomRoomProperties = Properties(1, 0) }, TypedLobby.Default),
			() => {
				Assert.Equal(new[] { "lobby", "joined" }, Probe.Log);
				Assert.False(PhotonNetwork.isMasterClient);
				Assert.Equal(2, PhotonNetwork.room.playerCount);
				Assert.Equal(2, (int)PhotonNetwork.room.customProperties["map"]);
				Assert.Equal("room\t2\t1", rawIn.ReadLine());
				Raw("leave", false);
			},
			() => {
				Assert.True(PhotonNetwork.isMasterClient);
				Assert.Equal(1, PhotonNetwork.room.playerCount);
				PhotonNetwork.LeaveRoom();
			});
		Assert.Equal(new[] { "lobby", "joined", "left" }, Probe.Log);
		Assert.False(PhotonNetwork.inRoom);
		Assert.True(PhotonNetwork.connectedAndReady);
	}

	[Fact]
	public void NoServer_FailsToConnect()
	{
		server.Dispose();
		Run(() => PhotonNetwork.ConnectUsingSettings("1.0.0"));
		Assert.Equal(new[] { "failed" }, Probe.Log);
		Assert.False(PhotonNetwork.connected);
	}
}

// Stand-in for the Photon room server that the PUN client reaches (lobby, rooms, matchmaking, relaying RPCs), on
// 127.0.0.1 over TCP. Written for this project; not Photon's code or protocol. One message a line (UTF-8), fields
// split by tabs; values are a type letter and text (s string, i int, f float, b bool True/False, n null; "a",
// the element letter and the length, then the elements, for an array), with \ tab newline CR escaped as \\ \t \n \r.
// Client -> server:
//   hello VERSION                         -> lobby
//   create NAME VISIBLE MAX [KEY VALUE]...  (empty NAME: the server picks one)   -> joined ... | failed create
//   random                                -> joined ... | failed random   (a visible, not full room of that version)
//   joinorcreate NAME VISIBLE MAX [KEY VALUE]...   -> joined ... | failed join   (joins if it exists, else creates)
//   leave
//   rpc VIEWID METHOD [ARG]...            -> the same line to the others in the room, in order
// Server -> client: joined COUNT MASTER CREATED [KEY VALUE]... (MASTER, CREATED 0/1; the room's own properties),
// and room COUNT MASTER whenever someone else joins or goes. The first player in a room is its master. A closed
// connection leaves its room.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public class RoomServer : IDisposable
{
	class Client
	{
		public TcpClient Tcp;
		public string Version;
		public Room Room;
	}

	class Room
	{
		public string Name;
		public string Version;
		public bool Visible;
		public int MaxPlayers;
		public string Properties;
		public readonly List<Client> Players = new List<Client>();
		public bool Full { get { return MaxPlayers > 0 && Players.Count >= MaxPlayers; } }
	}

	readonly TcpListener listener;
	readonly object gate = new object();
	readonly List<Client> clients = new List<Client>();
	readonly Dictionary<string, Room> rooms = new Dictionary<string, Room>();
	readonly Thread loop;

	public int Port { get; }

	RoomServer(int port)
	{
		listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Port = ((IPEndPoint)listener.LocalEndpoint).Port;
		loop = new Thread(Accept) { IsBackground = true };
		loop.Start();
	}

	/// <summary>Starts listening on 127.0.0.1 (port 0: any free port, see Port); Dispose stops it.</summary>
	public static RoomServer Start(int port)
	{
		return new RoomServer(port);
	}

	public void Dispose()
	{
		listener.Stop();
		loop.Join();
		lock (gate)
			foreach (Client client in clients) client.Tcp.Close();
	}

	// A thread for each connection: they block on reading, which the thread pool's tasks shouldn't.
	void Accept()
	{
		while (true)
		{
			TcpClient tcp;
			try { tcp = listener.AcceptTcpClient(); }
			catch (Exception) { return; }
			new Thread(() => Serve(tcp)) { IsBackground = true }.Start();
		}
	}

	void Serve(TcpClient tcp)
	{
		tcp.NoDelay = true;
		Client client = new Client { Tcp = tcp };
		lock (gate) clients.Add(client);
		try
		{
			StreamReader reader = new StreamReader(tcp.GetStream(), new UTF8Encoding(false));
			string line;
			while ((line = reader.ReadLine()) != null)
				lock (gate) Handle(client, line);
		}
		catch (Exception) { }
		lock (gate)
		{
			Leave(client);
			clients.Remove(client);
		}
		tcp.Close();
	}

	void Handle(Client client, string line)
	{
		string[] f = line.Split('\t');
		switch (f[0])
		{
			case "hello":
				client.Version = f[1];
				Send(client, "lobby");
				break;
			case "create":
			case "joinorcreate":
				Leave(client);
				Room room;
				if (rooms.TryGetValue(f[1], out room))
				{
					if (f[0] == "create" || room.Full) Send(client, f[0] == "create" ? "failed\tcreate" : "failed\tjoin");
					else Join(client, room, false);
					break;
				}
				room = new Room { Name = f[1] == "" ? Guid.NewGuid().ToString() : f[1], Version = client.Version, Visible = f[2] == "1", MaxPlayers = int.Parse(f[3]), Properties = string.Concat(f.Skip(4).Select(p => "\t" + p)) };
				rooms[room.Name] = room;
				Join(client, room, true);
				break;
			case "random":
				Leave(client);
				Room open = rooms.Values.FirstOrDefault(r => r.Visible && r.Version == client.Version && !r.Full);
				if (open == null) Send(client, "failed\trandom");
				else Join(client, open, false);
				break;
			case "leave":
				Leave(client);
				break;
			case "rpc":
				if (client.Room != null)
					foreach (Client other in client.Room.Players)
						if (other != client) Send(other, line);
				break;
		}
	}

	// The others hear of the newcomer before the newcomer's answer goes out.
	void Join(Client client, Room room, bool created)
	{
		room.Players.Add(client);
		client.Room = room;
		Tell(room, client);
		Send(client, "joined\t" + room.Players.Count + "\t" + (room.Players[0] == client ? "1" : "0") + "\t" + (created ? "1" : "0") + room.Properties);
	}

	void Leave(Client client)
	{
		Room room = client.Room;
		if (room == null) return;
		room.Players.Remove(client);
		client.Room = null;
		if (room.Players.Count == 0) rooms.Remove(room.Name);
		Tell(room, null);
	}

	void Tell(Room room, Client except)
	{
		foreach (Client player in room.Players)
			if (player != except) Send(player, "room\t" + room.Players.Count + "\t" + (room.Players[0] == player ? "1" : "0"));
	}

	static void Send(Client client, string line)
	{
		byte[] bytes = Encoding.UTF8.GetBytes(line + "\n");
		try { client.Tcp.GetStream().Write(bytes, 0, bytes.Length); }
		catch (Exception) { }
	}
}

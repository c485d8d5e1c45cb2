// Stand-in for the game's servers: starts the game's web server and the Photon room server on 127.0.0.1 and runs
// until stopped (Ctrl+C). Usage: dotnet run --project stubs/Servers -- [--web-port 5080] [--photon-port 5055] [--data FILE]
using System;
using System.Threading;

public static class ServersProgram
{
	public static int Main(string[] args)
	{
		int webPort = 5080, photonPort = 5055;
		string data = "gameserver.json";
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			switch (args[i])
			{
				case "--web-port": webPort = int.Parse(args[i + 1]); break;
				case "--photon-port": photonPort = int.Parse(args[i + 1]); break;
				case "--data": data = args[i + 1]; break;
				default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
			}
		}
		var stop = new ManualResetEventSlim();
		Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
		using (GameWebServer web = GameWebServer.Start(webPort, data))
		using (RoomServer rooms = RoomServer.Start(photonPort))
		{
			Console.WriteLine("game web server on " + web.Url + ", data in " + data);
			Console.WriteLine("Photon room server on 127.0.0.1:" + rooms.Port);
			stop.Wait();
		}
		return 0;
	}
}

// The host program: starts the server stand-in, the first scene, then plays the typed lines of stdin.
using System;
using System.Linq;

public static class Program
{
	public static int Main(string[] args)
	{
		bool uc = false, server = true;
		string repo = Environment.GetEnvironmentVariable("GAME_REPO");
		int frames = 20;
		for (int i = 0; i < args.Length; i++)
			switch (args[i])
			{
				case "--uc": uc = true; break;
				case "--no-server": server = false; break;
				case "--repo": repo = args[++i]; break;
				case "--frames": frames = int.Parse(args[++i]); break;
				default:
					Console.Error.WriteLine("usage: Example [--uc] [--no-server] [--repo DIR] [--frames N] < commands");
					return 2;
			}
		AppDomain.CurrentDomain.FirstChanceException += (s, e) => { if (!(e.Exception is System.Net.Sockets.SocketException)) Console.WriteLine("FCE: " + e.Exception.GetType().Name + ": " + e.Exception.Message + "\n" + new System.Diagnostics.StackTrace(1, true).ToString().Split("\n").Take(8).Aggregate((a, b) => a + "\n" + b)); };
		Host.Setup(Host.FindRepo(repo));
		GameServer.Server srv = null;
		if (server)
		{
			srv = new GameServer.Server(39001) { Log = s => Console.WriteLine("server: " + s) };
			srv.Start();
		}
		if (Environment.GetEnvironmentVariable("TMPFAKE") != null) Host.FakeTex = true; // TMPFAKE
		Host.Boot(uc);
		Host.Frames(frames);
		string line;
		while ((line = Console.ReadLine()) != null && Host.Run(line)) { }
		if (srv != null) srv.Stop();
		return 0;
	}
}

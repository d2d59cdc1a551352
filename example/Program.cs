// The host program: starts the server stand-in, the first scene, then plays the typed lines of stdin.
using System;

public static class Program
{
	public static int Main(string[] args)
	{
		bool uc = false, server = true, trace = false;
		string repo = Environment.GetEnvironmentVariable("GAME_REPO");
		int frames = 20;
		for (int i = 0; i < args.Length; i++)
			switch (args[i])
			{
				case "--uc": uc = true; break;
				case "--no-server": server = false; break;
				case "--trace": trace = true; break;
				case "--repo": repo = args[++i]; break;
				case "--frames": frames = int.Parse(args[++i]); break;
				case "--android": Host.Android(); break;
				case "--gamecenter": Host.SignIn(args[++i]); break;
				default:
					Console.Error.WriteLine("usage: Example [--uc] [--no-server] [--repo DIR] [--frames N] [--trace] [--android] [--gamecenter NAME] < commands");
					return 2;
			}
		Host.Setup(Host.FindRepo(repo));
		if (trace)   // GameNet swallows what its handlers throw: --trace shows each exception where it is thrown
			AppDomain.CurrentDomain.FirstChanceException += (s, e) =>
			{
				if (!(e.Exception is System.Net.Sockets.SocketException))
					Console.WriteLine("trace: " + e.Exception.GetType().Name + ": " + e.Exception.Message + "\n" + new System.Diagnostics.StackTrace(1, true));
			};
		GameServer.Server srv = null;
		if (server)
		{
			srv = new GameServer.Server(39001) { Log = s => Console.WriteLine("server: " + s) };
			srv.Start();
		}
		Host.Boot(uc);
		Host.Frames(frames);
		string line;
		while (!UnityEngine.Engine.QuitRequested && (line = Console.ReadLine()) != null && Host.Run(line)) { }
		if (srv != null) srv.Stop();
		return 0;
	}
}

// Stand-in for the game's server (plain, not the game's rules): starts it on 127.0.0.1.
// Usage: dotnet run --project stubs/GameServer -- [port]   (default 39001, the GameConfig ServerPort)
namespace GameServer
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : 39001;
			var server = new Server(port) { Log = Console.WriteLine };
			server.Start();
			Console.WriteLine("game server stand-in listening on 127.0.0.1:" + server.Port + " (Ctrl+C to stop)");
			var done = new ManualResetEventSlim();
			Console.CancelKeyPress += (s, e) => { e.Cancel = true; done.Set(); };
			done.Wait();
			server.Stop();
		}
	}
}

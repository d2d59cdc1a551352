// Stand-in for the game's server (plain, not the game's rules): loopback TCP, frames as GameNet
// writes them: a JSON header {"len":N} (ending at its first '}'), then N bytes of zlib data
// (RFC 1950) holding the message's JSON with "_msg_id".
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

namespace GameServer
{
	public partial class Server
	{
		/// <summary>GameNet inflates into a buffer of this size; a longer reply would not fit.</summary>
		public const int ClientMaxMessage = 10240;

		readonly int port;
		readonly List<Session> sessions = new List<Session>();
		readonly Handlers handlers;
		TcpListener listener;
		Thread acceptThread;

		public Server(int port)
		{
			this.port = port;
			handlers = new Handlers(this);
		}

		/// <summary>Where the server writes a line for each message; null keeps it quiet.</summary>
		public Action<string> Log { get; set; }

		/// <summary>The port it listens on (the one chosen by the system when 0 was given).</summary>
		public int Port => listener != null ? ((IPEndPoint)listener.LocalEndpoint).Port : port;

		public void Start()
		{
			listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			acceptThread = new Thread(Accept) { IsBackground = true, Name = "GameServer" };
			acceptThread.Start();
		}

		public void Stop()
		{
			listener?.Stop();
			lock (sessions)
			{
				foreach (var s in sessions)
					s.Close();
				sessions.Clear();
			}
			acceptThread?.Join(1000);
		}

		void Accept()
		{
			while (true)
			{
				TcpClient client;
				try
				{
					client = listener.AcceptTcpClient();
				}
				catch (SocketException)
				{
					return;
				}
				catch (ObjectDisposedException)
				{
					return;
				}
				var session = new Session(this, client);
				lock (sessions)
					sessions.Add(session);
				new Thread(session.Run) { IsBackground = true, Name = "GameServer client" }.Start();
			}
		}

		internal void Handle(Session session, string json)
		{
			Log?.Invoke("<- " + json);
			try
			{
				handlers.Handle(session, new Req(json));
			}
			catch (Exception e) when (e is not IOException)
			{
				Log?.Invoke("handler failed: " + e);
			}
		}

		internal void Ended(Session session)
		{
			lock (sessions)
				sessions.Remove(session);
			handlers.Ended(session);
		}
	}

	/// <summary>One client connection, served on its own thread.</summary>
	public class Session
	{
		static readonly Regex Len = new Regex("\"len\"\\s*:\\s*(\\d+)");
		readonly Server server;
		readonly TcpClient client;
		readonly NetworkStream stream;

		internal Session(Server server, TcpClient client)
		{
			this.server = server;
			this.client = client;
			stream = client.GetStream();
		}

		/// <summary>The account logged in on this connection, or null.</summary>
		internal Account Account { get; set; }

		/// <summary>Set once the account entered the game on this connection.</summary>
		internal bool InGame { get; set; }

		internal void Run()
		{
			try
			{
				var input = new BufferedStream(stream);
				string json;
				while ((json = ReadFrame(input)) != null)
					server.Handle(this, json);
			}
			catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidDataException)
			{
				server.Log?.Invoke("connection dropped: " + e.Message);
			}
			finally
			{
				Close();
				server.Ended(this);
			}
		}

		static string ReadFrame(Stream input)
		{
			int b = input.ReadByte();
			if (b < 0)
				return null;
			if (b != '{')
				throw new InvalidDataException("frame does not start with {");
			var head = new StringBuilder("{");
			do
			{
				b = input.ReadByte();
				if (b < 0)
					return null;
				head.Append((char)b);
			} while (b != '}');
			Match m = Len.Match(head.ToString());
			int len = m.Success ? int.Parse(m.Groups[1].Value) : 0;
			if (len <= 0)
				throw new InvalidDataException("bad header " + head);
			byte[] body = new byte[len];
			input.ReadExactly(body);
			using var z = new ZLibStream(new MemoryStream(body), CompressionMode.Decompress);
			return new StreamReader(z, Encoding.UTF8).ReadToEnd();
		}

		/// <summary>Sends one message (an Obj whose first field is "_msg_id").</summary>
		internal void Send(Obj msg)
		{
			Write(msg.ToString());
		}

		internal void Write(string text)
		{
			byte[] raw = Encoding.UTF8.GetBytes(text);
			if (raw.Length > Server.ClientMaxMessage)
				server.Log?.Invoke("warning: reply longer than the client's buffer (" + raw.Length + " bytes)");
			var body = new MemoryStream();
			using (var z = new ZLibStream(body, CompressionLevel.Optimal, true))
				z.Write(raw);
			byte[] frame = Encoding.ASCII.GetBytes("{\"len\":" + body.Length + "}").Concat(body.ToArray()).ToArray();
			server.Log?.Invoke("-> " + text);
			lock (stream)
			{
				try
				{
					stream.Write(frame);
				}
				catch (Exception e) when (e is IOException || e is ObjectDisposedException)
				{
				}
			}
		}

		internal void Close()
		{
			client.Close();
		}
	}
}

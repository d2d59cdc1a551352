/*
 * Three tests: one parses table text in memory, one boots the game through Boot and reloads its
 * tables after a failed download, and one sends a message through GameNet to a local socket and
 * unpacks the frame. The assembly attribute below runs the tests one at a time, since they share
 * static state such as Engine.BundleFolder, StaticTableData's tables and the booted server.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Rules the jobs rest on: the tables' text format, and GameNet's framing of a message.
public class CoreTests
{
	[Fact]
	public void ReadFileParsesSectionsAndDropsEmptyOnes()
	{
		// Section 102 has no keys and is dropped, so 101 (two keys) and 103 (one key) give a count
		// of 2.
		var table = StaticTableData.ReadFile(new[] { "[101]", "Name=Knight", "Atk=12", "", "[102]", "[103]", "Name=Mage" });
		Assert.Equal(2, table.Count);
		Assert.Equal("12", table["101"].Get_StrValue_ForKey("Atk"));
		Assert.Equal("Mage", table["103"].Get_StrValue_ForKey("Name"));
		Assert.False(table.ContainsKey("102"));
		Assert.Throws<ArgumentException>(() => StaticTableData.ReadFile(new[] { "[1]", "A=1", "[1]", "A=2" }));
	}

	[Fact]
	public void TablesLoadOnceAFailedDownloadSucceeds()
	{
		Boot.Start();
		string folder = UnityEngine.Engine.BundleFolder;
		StaticTableData.Dict_Role = null;
		// With no BundleFolder the stub WWW has no bundle and reports an error, and the test
		// expects ReadAllFile to answer false for it.
		UnityEngine.Engine.BundleFolder = null;   // the bundle's download fails
		StaticTableData.LoadBundle();
		Assert.False(StaticTableData.ReadAllFile());
		UnityEngine.Engine.BundleFolder = folder;   // back: the next poll starts the download again
		StaticTableData.ReadAllFile();
		Assert.True(StaticTableData.ReadAllFile());
		Assert.NotNull(StaticTableData.Dict_Role);
		StaticTableData.releaseBundle();
	}

	[Fact]
	public void SendMsgFramesAHeaderAndAZlibBody()
	{
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		var net = new GameNet();
		net.init("127.0.0.1", port, null);
		Assert.True(net.connect());
		using var peer = listener.AcceptSocket();
		Assert.True(net.sendmsg("{\"_msg_id\":3}"));
		net.loop();
		var buf = new byte[1024];
		int n = peer.Receive(buf);
		string all = Encoding.UTF8.GetString(buf, 0, n);
		// The header is the JSON text up to the first '}', and its len is the body's size: 50
		// bytes received with '}' at index 19 leave 30 bytes for the zlib body.
		int end = all.IndexOf('}');
		int len = JsonForIOS.GetInt32(all.Substring(0, end + 1), "len");
		Assert.Equal(n - end - 1, len);
		using var z = new ZLibStream(new MemoryStream(buf, end + 1, len), CompressionMode.Decompress);
		Assert.Equal("{\"_msg_id\":3}", new StreamReader(z).ReadToEnd());
		net.disconnect();
		listener.Stop();
	}
}

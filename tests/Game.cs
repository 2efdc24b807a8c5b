using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

[CollectionDefinition("game")]
public class GameCollection : ICollectionFixture<ScoreServer> { }

// Starts the score server stand-in (stubs/score_server) for the tests, on a free port of this machine.
public sealed class ScoreServer : IDisposable
{
	public static string Url;
	readonly Process process;

	public ScoreServer()
	{
		string dir = AppContext.BaseDirectory;
		string config = new DirectoryInfo(dir).Parent.Name;
		while (!Directory.Exists(Path.Combine(dir, "stubs"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
		int port = Game.FreePort();
		Url = "http://127.0.0.1:" + port;
		process = Process.Start(new ProcessStartInfo("dotnet", Path.Combine(dir, "stubs/score_server/bin", config, "net10.0/score_server.dll") + " --urls " + Url)
		{ RedirectStandardOutput = true });
		for (int i = 0; i < 100 && !Game.Listening(port); i++) Thread.Sleep(100);
	}

	public void Dispose() { process.Kill(); }
}

// Starts the game through the example host, from a known saved game, and drives it with the host's commands.
public static class Game
{
	public static List<string> printed = new List<string>();
	static string prefs;

	public static int FreePort()
	{
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	public static bool Listening(int port)
	{
		try { using (new TcpClient("127.0.0.1", port)) return true; } catch (SocketException) { return false; }
	}

	// saved: sets the saved game (named MIKI) before the start; none: a first start. proxy: where the game's http goes.
	public static void Start(Action saved = null, string proxy = null)
	{
		prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".playerprefs.json");
		PlayerPrefs.Load(prefs);
		game.reset_game();
		game.pause = false;
		if (saved != null)
		{
			game.player_name = "MIKI";
			saved();
			game.save_game();
		}
		WebRequest.DefaultWebProxy = new WebProxy(proxy ?? ScoreServer.Url);
		printed.Clear();
		Host.Print = printed.Add;
		Host.Start(prefs);
	}

	// A new start of the game on the same saved game, read back from its file.
	public static void Restart() { Host.Start(prefs); }

	// A proxy where nothing listens: the game has no connection.
	public static string Offline() { return "http://127.0.0.1:" + FreePort(); }

	// A proxy that answers the connection check but fails every request to the score server's pages.
	public static string Failing()
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		new Thread(() =>
		{
			while (true)
			{
				using (TcpClient client = listener.AcceptTcpClient())
				{
					NetworkStream stream = client.GetStream();
					StreamReader reader = new StreamReader(stream);
					string request = reader.ReadLine() ?? "";
					while (!string.IsNullOrEmpty(reader.ReadLine())) { }
					string status = request.Contains(".php") ? "500 Internal Server Error" : "200 OK";
					stream.Write(System.Text.Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Length: 0\r\nConnection: close\r\n\r\n"));
				}
			}
		}) { IsBackground = true }.Start();
		return "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
	}

	// A proxy that takes every connection and never answers: the game's requests hang.
	static TcpListener hanging;

	public static string Hanging()
	{
		if (hanging == null)
		{
			hanging = new TcpListener(IPAddress.Loopback, 0);
			hanging.Start();
		}
		return "http://127.0.0.1:" + ((IPEndPoint)hanging.LocalEndpoint).Port;
	}

	public static void Do(params string[] commands)
	{
		foreach (string c in commands) Host.Run(c);
	}

	public static bool Drawn(string text) { return GUI.drawn.Any(d => d.text.Contains(text)); }

	public static T Live<T>() where T : Component { return Engine.Find<T>(); }

	public static bool Has(string name) { return Engine.live.Any(go => go.name == name); }
}

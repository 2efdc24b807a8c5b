// Stand-in for Unity's engine (UnityEngine): input, saved preferences, the web request and the application calls.
// Not the engine: input comes from the host's queue, and sounds, URLs, loads and the quit are recorded for it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using System.Threading;

namespace UnityEngine
{
	public enum KeyCode { None, Escape }

	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		// Queued by the host: keys held by name, keys pressed this frame, and the touches held.
		public static HashSet<string> held = new HashSet<string>();
		public static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		public static List<Touch> touches = new List<Touch>();

		public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
		public static bool GetKey(string name) { return held.Contains(name); }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	public static class PlayerPrefs
	{
		static string path = "playerprefs.json";
		static Dictionary<string, string> values;

		// Host-facing: the file the preferences are kept in; what it holds is read back, as on a new start.
		public static void Load(string file)
		{
			path = file;
			values = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
		}

		static Dictionary<string, string> Values()
		{
			if (values == null) Load(path);
			return values;
		}

		public static void SetInt(string key, int value) { Values()[key] = value.ToString(); }
		public static int GetInt(string key) { return Values().TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : 0; }
		public static void SetString(string key, string value) { Values()[key] = value ?? ""; }
		public static string GetString(string key) { return Values().TryGetValue(key, out string v) ? v : ""; }
		public static void Save() { File.WriteAllText(path, JsonSerializer.Serialize(Values())); }
	}

	// A real HTTP GET, through the same proxy setting as System.Net.WebClient, made in the background as in Unity: a
	// coroutine that yields it resumes once it has ended.
	public class WWW
	{
		public string error;
		public string text = "";
		internal volatile bool isDone;

		public WWW(string url)
		{
			IWebProxy proxy = WebRequest.DefaultWebProxy;
			new Thread(() =>
			{
				try
				{
					using (HttpClientHandler handler = new HttpClientHandler { Proxy = proxy })
					using (HttpClient client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) })
					using (HttpResponseMessage response = client.Send(new HttpRequestMessage(HttpMethod.Get, url)))
					{
						text = new StreamReader(response.Content.ReadAsStream()).ReadToEnd();
						if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				}
				catch (Exception e)
				{
					error = e.GetBaseException().Message;
				}
				isDone = true;
			}) { IsBackground = true }.Start();
		}

		public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }
	}

	public static class Application
	{
		public static void LoadLevel(int index) { Engine.requestedLevel = index; }

		public static void Quit()
		{
			Engine.quit = true;
			Engine.events.Add("quit");
		}

		public static void OpenURL(string url) { Engine.events.Add("open " + url); }
	}
}

// Stand-in for Unity's runtime services: Application, Time, Screen, Input, PlayerPrefs, Debug, WaitForSeconds and WWW.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Http;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public static class Application
	{
		internal static string level = "";
		public static string loadedLevelName { get { return level; } }
		// Takes effect at the end of the frame; the last call in a frame wins.
		public static void LoadLevel(string name) { Player.pendingLevel = name; }
		/// <summary>
		/// Only prints "url" and the address here; Unity's OpenURL opens the address in the
		/// browser.
		/// </summary>
		public static void OpenURL(string url) { Player.Print("url " + url); }
		/// <summary>
		/// Only prints "quit" here and the run goes on; Unity's Quit closes the player.
		/// </summary>
		public static void Quit() { Player.Print("quit"); }
	}

	public static class Time
	{
		internal static double now, sinceLoad;
		internal static float delta;
		public static float timeScale = 1;
		public static float time { get { return (float)now; } }
		public static float deltaTime { get { return delta; } }
		public static float timeSinceLevelLoad { get { return (float)sinceLoad; } }
	}

	public static class Screen
	{
		internal static int w = 1280, h = 720;
		public static int width { get { return w; } }
		public static int height { get { return h; } }
		public static bool showCursor = true;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended }
	public enum KeyCode { None, Escape }

	public struct Touch
	{
		internal Vector2 pos, delta;
		internal TouchPhase state;
		public Vector2 position { get { return pos; } }
		public Vector2 deltaPosition { get { return delta; } }
		public TouchPhase phase { get { return state; } }
	}

	public static class Input
	{
		internal static List<Touch> fingers = new List<Touch>();
		internal static KeyCode down;
		public static Touch[] touches { get { return fingers.ToArray(); } }
		public static int touchCount { get { return fingers.Count; } }
		public static Touch GetTouch(int index) { return fingers[index]; }
		public static bool GetKeyDown(KeyCode key) { return key == down; }
	}

	public static class PlayerPrefs
	{
		internal static SortedDictionary<string, object> store = new SortedDictionary<string, object>(StringComparer.Ordinal);
		public static int GetInt(string key) { object v; return store.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static string GetString(string key) { object v; return store.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static bool HasKey(string key) { return store.ContainsKey(key); }
		public static void SetInt(string key, int value) { store[key] = value; }
		public static void SetString(string key, string value) { store[key] = value; }

		// One key<TAB>int|float|string<TAB>value line each.
		internal static void Load(string path)
		{
			store.Clear();
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] p = line.Split('\t');
				if (p.Length < 3) continue;
				if (p[1] == "int") store[p[0]] = int.Parse(p[2], CultureInfo.InvariantCulture);
				else if (p[1] == "float") store[p[0]] = float.Parse(p[2], CultureInfo.InvariantCulture);
				else store[p[0]] = p[2];
			}
		}
		internal static IEnumerable<string> Lines()
		{
			foreach (KeyValuePair<string, object> kv in store)
			{
				string type = kv.Value is int ? "int" : kv.Value is float ? "float" : "string";
				yield return kv.Key + "\t" + type + "\t" + Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
			}
		}
		internal static void Save(string path) { File.WriteAllLines(path, Lines()); }
	}

	public static class Debug
	{
		public static void Log(object message) { Player.Print("log " + Convert.ToString(message, CultureInfo.InvariantCulture)); }
		/// <summary>
		/// Empty here; Unity draws the ray in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir) { }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// A real HTTP GET; HttpClient honours the standard http_proxy setting.
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly string url;
		readonly System.Threading.Tasks.Task<string> request;
		string result;

		public WWW(string url)
		{
			this.url = url;
			request = client.GetStringAsync(url);
		}
		public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }
		internal void Finish()
		{
			if (result != null) return;
			try { result = request.GetAwaiter().GetResult(); }
			catch (Exception) { result = ""; }
			Player.Print("www " + url + " -> " + System.Text.Encoding.UTF8.GetByteCount(result) + " bytes");
		}
		public string text { get { Finish(); return result; } }
	}
}

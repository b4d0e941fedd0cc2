// Stand-in for Unity's static services (not Unity's code): time, log, screen, input, saved
// preferences and scene loading, as far as the game calls them. Host.cs drives them.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime => Host.frameTime;
	}

	public static class Debug
	{
		public static void Log(object message) => Host.log.Add(message?.ToString());
	}

	public enum ScreenOrientation { LandscapeLeft }

	public static class Screen
	{
		public static ScreenOrientation orientation { get; set; }
		public static int width => 1920;
		public static int height => 1080;
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButtonDown(int button) => button == 0 && Host.pressing;
		public static bool GetMouseButtonUp(int button) => button == 0 && Host.releasing;
		public static bool GetKeyUp(KeyCode key) => key == Host.keyUp;
	}

	public static class Cursor
	{
		public static bool visible { get; set; } = true;
	}

	/// <summary>Kept in memory for the run, as a device would keep them between scenes.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
		public static void SetInt(string key, int value) => values[key] = value;
		public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";
		public static void SetString(string key, string value) => values[key] = value;
	}

	/// <summary>A load takes effect at the end of the frame; the host then builds the scene.</summary>
	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel(string name) => Host.pendingLoad = name;
		public static void LoadLevel(int index) => Host.pendingLoad = index;
		public static void Quit() => Host.quit = true;
	}
}

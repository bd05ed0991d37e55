// Stand-in for Unity's static services (Time, Input, PlayerPrefs, Debug, Application, Resources, WWW,
// SceneManager) and for Unity's Social API (no sign-in here: the local user is never authenticated).
using System;
using System.Collections.Generic;
using System.Net;

namespace UnityEngine
{
	public static class Time
	{
		public static float time => (float)Host.Time;
		public static float deltaTime => Host.Step;
	}

	public enum TouchPhase { Began, Moved, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase { get; set; }
		public Vector2 position { get; set; }
	}

	/// <summary>Touches and joystick names are what the host sets in Host.Touches and Host.JoystickNames.</summary>
	public static class Input
	{
		public static int touchCount => Host.Touches.Length;
		public static Touch[] touches => Host.Touches;

		public static string[] GetJoystickNames() => Host.JoystickNames;
	}

	/// <summary>Saved settings, in memory: a missing key reads 0 or "".</summary>
	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

		public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
		public static void SetInt(string key, int value) => values[key] = value;
		public static string GetString(string key) => values.TryGetValue(key, out var v) && v is string s ? s : "";
		public static void SetString(string key, string value) => values[key] = value;
	}

	public static class Debug
	{
		public static void Log(object message) => Host.Output.WriteLine(message);
	}

	public enum RuntimePlatform { OSXPlayer, IPhonePlayer, LinuxPlayer }

	public static class Application
	{
		/// <summary>The host's platform; a test may set it.</summary>
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;

		public static void OpenURL(string url) => Host.Output.WriteLine("open " + url);
	}

	public static class Resources
	{
		/// <summary>The prefab that the host registered under path, or null.</summary>
		public static Object Load(string path) => Host.LoadPrefab(path);
	}

	public class WWW
	{
		public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
	}

	public class LocalUser
	{
		public bool authenticated => false;
	}

	public static class Social
	{
		public static LocalUser localUser { get; } = new LocalUser();

		public static void ReportScore(long score, string board, Action<bool> callback) => callback(false);

		public static void ShowLeaderboardUI() { }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadScene(int sceneBuildIndex) => Host.sceneToLoad = sceneBuildIndex;
	}
}

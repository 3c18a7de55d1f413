// Stand-in for the Unity engine: time, screen, input, levels and saved preferences, all set or
// read by the host (Engine) and reset by Engine.Reset.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		// The frame's seconds scaled by timeScale.
		public static float deltaTime;
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
		public static float sleepTimeout;
	}

	public struct Touch { public Vector2 position; }

	public enum KeyCode { KeypadEnter }

	// Set by the host for the frames that follow; keys count as pressed for one frame.
	public static class Input
	{
		public static Vector3 acceleration;
		public static Touch[] touches = new Touch[0];
		public static bool multiTouchEnabled;
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
	}

	// Scenes are not written: LoadLevel records the requested scene, and `levels` stands for the
	// build settings' list of scenes.
	public static class Application
	{
		public static string[] levels = new string[0];
		public static string loadedLevelName = string.Empty;
		public static string requestedLevel;
		public static int loadedLevel => Array.IndexOf(levels, loadedLevelName);
		public static void LoadLevel(string levelName) => requestedLevel = levelName;
		public static void LoadLevel(int index) => requestedLevel = levels[index];
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) ? (int)v : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
		public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out object v) ? (float)v : defaultValue;
		public static void SetFloat(string key, float value) => values[key] = value;
		public static bool HasKey(string key) => values.ContainsKey(key);
		public static void Save() { }
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void DrawRay(Vector3 start, Vector3 direction, Color color) { }
	}
}

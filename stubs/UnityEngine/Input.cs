// Stand-in for the Unity engine (not the engine): input, time, preferences, screen and application state that the host sets and the scripts read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { Space, UpArrow, DownArrow, RightArrow, LeftArrow }

	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		internal static readonly Dictionary<string, float> osi = new Dictionary<string, float>();
		internal static readonly HashSet<int> knopkiVniz = new HashSet<int>(), knopkiVverh = new HashSet<int>();
		internal static readonly HashSet<KeyCode> klavishiVverh = new HashSet<KeyCode>();
		internal static Touch[] kasaniya = new Touch[0];

		public static Vector3 mousePosition { get; internal set; }
		public static Vector3 acceleration { get; internal set; }
		public static int touchCount => kasaniya.Length;
		public static Touch GetTouch(int index) => kasaniya[index];
		/// <summary>
		/// Returns the set value at once, with none of the smoothing Unity gives keyboard-driven
		/// axes such as Horizontal.
		/// </summary>
		public static float GetAxis(string axisName) => osi.TryGetValue(axisName, out float v) ? v : 0;
		public static bool GetMouseButtonDown(int button) => knopkiVniz.Contains(button);
		public static bool GetMouseButtonUp(int button) => knopkiVverh.Contains(button);
		public static bool GetKeyUp(KeyCode key) => klavishiVverh.Contains(key);
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
	}

	// Int values by key, in memory for the run.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> znachenia = new Dictionary<string, int>();

		public static int GetInt(string key) => znachenia.TryGetValue(key, out int v) ? v : 0;
		public static void SetInt(string key, int value) => znachenia[key] = value;
		public static bool HasKey(string key) => znachenia.ContainsKey(key);
		public static void Save() { }
		public static void DeleteAll() => znachenia.Clear();
	}

	public static class Application
	{
		public static bool isEditor => !Dvijok.naUstroistve;
		/// <summary>
		/// Only prints the address, whereas Unity opens it in the device's browser.
		/// </summary>
		public static void OpenURL(string url) => Console.WriteLine("Application.OpenURL " + url);
	}

	public static class Screen
	{
		public static int width = 1920, height = 1080;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	// A quality level that moves within 0..5.
	public static class QualitySettings
	{
		static int uroven = 3;

		public static void IncreaseLevel(bool applyExpensiveChanges) => uroven = Math.Min(uroven + 1, 5);
		public static void DecreaseLevel(bool applyExpensiveChanges) => uroven = Math.Max(uroven - 1, 0);
		public static int GetQualityLevel() => uroven;
	}

	// The Android side: prints what it was given.
	public class AndroidJavaObject
	{
		public AndroidJavaObject(string className, params object[] args) => Console.WriteLine("AndroidJavaObject " + className + "(" + string.Join(", ", args) + ")");
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	public class SpaceAttribute : Attribute
	{
		public SpaceAttribute(float height) { }
	}
}

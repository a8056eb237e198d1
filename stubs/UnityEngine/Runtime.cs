// Stand-in for the Unity engine (not Unity itself): application, clock, screen, input, prefs and
// immediate-mode GUI, as the scripts use them. The store is not here: OpenURL only records the URL.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		/// <summary>Loads the scene at the end of the frame.</summary>
		public static void LoadLevel (string name) { Engine.nextLevel = name; }

		/// <summary>Stands in for the store: records and prints the URL; nothing is bought.</summary>
		public static void OpenURL (string url)
		{
			Engine.UrlsOpened.Add(url);
			System.Console.WriteLine("URL opened: " + url);
		}

		/// <summary>The setting PERSISTENT_DATA_PATH, else a folder in the user's data folder.</summary>
		public static string persistentDataPath {
			get {
				string path = System.Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path)) path = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "MathQuiz");
				Directory.CreateDirectory(path);
				return path;
			}
		}
	}

	/// <summary>Keeps its keys for the run.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, string> values = new Dictionary<string, string>();

		public static string GetString (string key)
		{
			string value;
			return values.TryGetValue(key, out value) ? value : "";
		}
		public static void SetString (string key, string value) { values[key] = value; }
		public static bool HasKey (string key) { return values.ContainsKey(key); }
		public static void DeleteKey (string key) { values.Remove(key); }
	}

	/// <summary>A simulated clock that the host's frames advance.</summary>
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float realtimeSinceStartup { get { return time; } }
		internal static int frameCount;
	}

	/// <summary>The setting SCREEN_SIZE (width x height, as 768x1024), landscape 1024x768 by default.</summary>
	public static class Screen
	{
		public static int width { get; internal set; }
		public static int height { get; internal set; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position { get; internal set; }
		public TouchPhase phase { get; internal set; }
	}

	/// <summary>What the host set for the current frame.</summary>
	public static class Input
	{
		internal static bool mouseDown;
		internal static Vector3 mouse;
		internal static Touch[] touchList = new Touch[0];

		public static bool GetMouseButtonDown (int button) { return button == 0 && mouseDown; }
		public static Vector3 mousePosition { get { return mouse; } }
		public static int touchCount { get { return touchList.Length; } }
		public static Touch[] touches { get { return touchList; } }
	}

	public enum TextAlignment { Left, Center, Right }

	public class GUIStyle
	{
		public string name;
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle();
		public GUIStyle box = new GUIStyle();
		public GUIStyle[] customStyles = new GUIStyle[0];

		public GUIStyle GetStyle (string styleName)
		{
			return System.Array.Find(customStyles, s => s.name == styleName);
		}
	}

	/// <summary>Records the text drawn in the frame.</summary>
	public static class GUI
	{
		public static void Label (Rect position, string text, GUIStyle style) { Engine.GuiText.Add(text); }
		public static void Box (Rect position, string text, GUIStyle style) { Engine.GuiText.Add(text); }
	}
}

// Stand-in for the Unity engine's static services (not Unity itself): input, time, screen,
// settings, language and assets, with only the members that the game's scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public enum SystemLanguage { Chinese, English, French, German, Italian, Polish, Portuguese, Russian, Spanish, Vietnamese }

	public static class Application
	{
		static readonly Dictionary<string, SystemLanguage> languages = new Dictionary<string, SystemLanguage> {
			{"zh", SystemLanguage.Chinese}, {"en", SystemLanguage.English}, {"fr", SystemLanguage.French}, {"de", SystemLanguage.German},
			{"it", SystemLanguage.Italian}, {"pl", SystemLanguage.Polish}, {"pt", SystemLanguage.Portuguese}, {"ru", SystemLanguage.Russian},
			{"es", SystemLanguage.Spanish}, {"vi", SystemLanguage.Vietnamese}
		};

		// Takes effect after the current frame.
		public static void LoadLevel(string name) => Engine.pendingLevel = name;

		public static void OpenURL(string url) => Engine.Print("[open] " + url);

		// From the system's LANG setting, such as pl_PL.UTF-8; English when it names no known language.
		public static SystemLanguage systemLanguage
		{
			get
			{
				string code = (Environment.GetEnvironmentVariable("LANG") ?? "").Split('_', '.')[0].ToLowerInvariant();
				return languages.TryGetValue(code, out SystemLanguage language) ? language : SystemLanguage.English;
			}
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	// A touch lasts one frame, in its Began phase; like a phone, it also moves the mouse position
	// (which stays there) and presses Fire1.
	public static class Input
	{
		internal static readonly List<Touch> touches = new List<Touch>();

		public static Vector3 mousePosition { get; internal set; }
		public static int touchCount => touches.Count;

		public static Touch GetTouch(int index) => touches[index];

		public static bool GetButtonDown(string buttonName) => buttonName == "Fire1" && touches.Any(t => t.phase == TouchPhase.Began);
	}

	public static class Time
	{
		public static float timeScale = 1;

		public static float timeSinceLevelLoad => (float)(Engine.time - Engine.levelStart);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		// The maximum is excluded.
		public static int Range(int min, int max) => min < max ? random.Next(min, max) : min;
	}

	public static class Screen
	{
		public static int width { get; set; } = 800;
		public static int height { get; set; } = 480;
	}

	// Kept in the file that PLAYERPREFS_FILE names, by default in the user's config folder.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> prefs;
		static string loadedFrom;

		static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")
			?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "slide-puzzle", "playerprefs.json");

		static Dictionary<string, string> Prefs()
		{
			if (loadedFrom != FilePath)
			{
				loadedFrom = FilePath;
				prefs = File.Exists(loadedFrom) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(loadedFrom)) : new Dictionary<string, string>();
			}
			return prefs;
		}

		public static string GetString(string key, string defaultValue) => Prefs().TryGetValue(key, out string value) ? value : defaultValue;

		public static void SetString(string key, string value) => Prefs()[key] = value;

		public static void Save()
		{
			Dictionary<string, string> values = Prefs();
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(loadedFrom)));
			File.WriteAllText(loadedFrom, JsonSerializer.Serialize(values));
		}
	}

	// What the example registers in Engine.resources.
	public static class Resources
	{
		public static Object Load(string path) => Engine.resources.TryGetValue(path, out Object asset) ? asset : null;
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Print("[log] " + message);
	}
}

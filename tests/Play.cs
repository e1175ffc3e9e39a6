using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the example's own scenes with taps and waits, as a player would.
static class Play
{
	public static StringWriter heard;
	static readonly string settings = Path.Combine(AppContext.BaseDirectory, "settings");

	static Play()
	{
		if (Directory.Exists(settings))
			Directory.Delete(settings, true);
	}

	public static string NewSettingsFile() => Path.Combine(settings, Guid.NewGuid() + ".json");

	// A fresh start of the example, with its own saved settings unless a file is given.
	public static void Start(string language = "en_US.UTF-8", string prefs = null)
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs ?? NewSettingsFile());
		Environment.SetEnvironmentVariable("LANG", language);
		MusicManager.instance = null;
		Engine.output = TextWriter.Null;
		Engine.levels["Quit"] = () => { };
		Engine.Start("Quit");
		heard = new StringWriter();
		Engine.output = heard;
		Commands.Start();
	}

	public static void Tap(string name) => Assert.True(Commands.Tap(name), "nothing named " + name);

	public static void Wait(float seconds) => Commands.Wait(seconds);

	// A touch for one frame at that fraction of the screen's width and height.
	public static void TapScreen(float x, float y)
	{
		Engine.Tap(new Vector2(x * Screen.width, y * Screen.height));
		Engine.Frame();
	}

	public static string Level => Engine.loadedLevel;

	public static int Heard(string line) => heard.ToString().Split('\n').Count(l => l.TrimEnd() == line);

	public static string[] Pictures(string name) =>
		Engine.Objects.Where(g => g.name == name && g.activeInHierarchy).Select(g => g.renderer.material.mainTexture.name).ToArray();

	public static void ToCategories(string size, string mode, string difficulty = null)
	{
		Tap(size);
		Wait(1);
		Tap(mode);
		Wait(1);
		if (difficulty != null)
		{
			Tap(difficulty);
			Wait(1);
		}
	}

	public static void ToGame(string mode = "Normal", string difficulty = null, string picture = "Cat")
	{
		ToCategories("3x3", mode, difficulty);
		Tap("Animals");
		Tap(picture);
		Tap(picture);
		Wait(0.1f);
		Assert.Equal("Game", Level);
	}

	// The 3x3 board's tiles 1 to 8, then the gap.
	public static Transform[] Board => GameObject.Find("3x3").GetComponentsInChildren<Transform>().Skip(1).ToArray();

	public static Vector3 Home(int index) => new Vector3(2 * (index % 3), 0, -2 * (index / 3));

	// Every tile home but 8, which has swapped places with the gap.
	public static void AllHomeBut8()
	{
		Transform[] board = Board;
		for (int i = 0; i < 7; i++)
			board[i].localPosition = Home(i);
		board[7].localPosition = Home(8);
		board[8].localPosition = Home(7);
	}

	public static void Win()
	{
		Tap("Start");
		AllHomeBut8();
		Tap("8");
		Wait(0.5f);
		Assert.True(GameObject.Find("WinMenu") != null, "no win");
	}
}

// The example's commands: tap an object or label by name, wait, and print the screen.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Commands
{
	public static void Start()
	{
		Scenes.Register();
		Engine.Start("MenuPuzzleType");
		Engine.Frame();
	}

	public static string Run(string line)
	{
		string[] words = line.Trim().Split(' ', 2);
		if (words[0] == "tap" && words.Length == 2)
		{
			if (!Tap(words[1]))
				return "There is no " + words[1] + " on the screen.";
		}
		else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
			Wait(seconds);
		else
			return "Commands: tap NAME, wait SECONDS";
		return Screen();
	}

	// Touches the active object or label of that name (or showing that picture) for one frame,
	// then runs one more frame.
	public static bool Tap(string name)
	{
		GameObject target = Tappable().FirstOrDefault(g => g.name == name) ?? Tappable().FirstOrDefault(g => g.renderer?.material.mainTexture?.name == name);
		if (target == null)
			return false;
		Vector3 place = target.collider != null
			? Camera.main.WorldToScreenPoint(target.transform.position)
			: new Vector3(target.transform.position.x * UnityEngine.Screen.width, target.transform.position.y * UnityEngine.Screen.height, 0);
		Engine.Tap(new Vector2(place.x, place.y));
		Engine.Frame();
		Engine.Frame();
		return true;
	}

	static GameObject[] Tappable() => Engine.Objects.Where(g => g.activeInHierarchy && (g.collider != null || g.guiText != null || g.guiTexture != null)).ToArray();

	public static void Wait(float seconds)
	{
		for (int frame = (int)Math.Round(seconds / Engine.frameTime); frame > 0; frame--)
			Engine.Frame();
	}

	// The level, each active label with its text, each active picture with its place.
	public static string Screen()
	{
		StringBuilder screen = new StringBuilder(string.Format(CultureInfo.InvariantCulture, "== {0} ({1:0.00} s)\n", Engine.loadedLevel, Time.timeSinceLevelLoad));
		foreach (GameObject g in Engine.Objects.Where(g => g.activeInHierarchy))
		{
			string text = g.guiText?.text ?? g.GetComponent<TextMesh>()?.text;
			if (text != null)
				screen.AppendFormat("  label {0}: \"{1}\"\n", g.name, text.Replace("\n", "\\n"));
			if (g.guiTexture != null)
				screen.AppendFormat(CultureInfo.InvariantCulture, "  picture {0}: {1}, opacity {2:0.00}\n", g.name, g.guiTexture.texture?.name ?? "plain", Math.Max(0, g.guiTexture.color.a));
			if (g.renderer != null)
				screen.AppendFormat("  object {0}: picture {1} at {2}\n", g.name, g.renderer.material.mainTexture?.name, g.transform.position);
		}
		return screen.ToString();
	}
}

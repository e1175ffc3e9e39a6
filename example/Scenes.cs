// The seven scenes of the game, built as the engine would load them, with the inspector values
// that the scripts' fields expect. Pictures, sounds and decorations are blank placeholders with names.
using System;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Must run before Engine.Start, which looks the level name up in this table; the decorations
	/// go into Engine.resources so that Resources.Load finds them by name.
	/// </summary>
	public static void Register()
	{
		Engine.levels["MenuPuzzleType"] = MenuPuzzleType;
		Engine.levels["MenuGameType"] = MenuGameType;
		Engine.levels["MenuDifficulty"] = MenuDifficulty;
		Engine.levels["MenuCategory"] = MenuCategory;
		Engine.levels["MenuPuzzleChoose"] = MenuPuzzleChoose;
		Engine.levels["MenuPuzzleOnlineChoose"] = MenuPuzzleOnlineChoose;
		Engine.levels["Game"] = Game;
		// Each decoration is built as a scene object and at once made a prefab, so it stays out of
		// the scene until a script copies it.
		foreach (string decor in new[] { "ChristmasDecor", "NewYear", "Valentines" })
			Engine.resources[decor] = Prefab(Tile(decor, new Vector3(0, 1, 26), 8));
	}

	/// <summary>
	/// Pictures differ only by name, which Commands.Tap matches and Commands.Screen prints.
	/// </summary>
	static Texture Picture(string name) => new Texture2D { name = name };

	static AudioClip Clip(string name) => new AudioClip { name = name };

	/// <summary>
	/// MakePrefab takes the object and its children out of the scene list, so their behaviours
	/// never run; only copies made by Instantiate do.
	/// </summary>
	static GameObject Prefab(GameObject prefab)
	{
		Engine.MakePrefab(prefab);
		return prefab;
	}

	/// <summary>
	/// The camera sits 50 units above x and z and looks down; size is half the visible height, so
	/// with the 800x480 screen a size of 30 shows 60 units high and 100 wide, 0.125 units a pixel.
	/// </summary>
	static void Camera(float x, float z, float size)
	{
		GameObject camera = new GameObject("Camera");
		camera.transform.position = new Vector3(x, 50, z);
		camera.AddComponent<Camera>().orthographicSize = size;
	}

	// A picture with a collider, seen from above.
	static GameObject Tile(string name, Vector3 position, float size, string picture = null)
	{
		GameObject tile = new GameObject(name);
		tile.transform.position = position;
		tile.AddComponent<Renderer>().material.mainTexture = Picture(picture ?? name);
		// A flat box, size wide in x and z and half a unit thick, so the camera's downward ray
		// hits it anywhere within that square.
		tile.AddComponent<Collider>().size = new Vector3(size, 0.5f, size);
		return tile;
	}

	// A label at a place given in screen fractions; with a key, its text is localized.
	static GameObject Label(string name, float x, float y, int fontSize, string key = null)
	{
		GameObject label = new GameObject(name);
		label.transform.position = new Vector3(x, y, 0);
		label.AddComponent<GUIText>().fontSize = fontSize;
		if (key != null)
			label.AddComponent<LanguageLocalization>().LocalizeKeyName = key;
		return label;
	}

	static GameObject Hidden(GameObject g)
	{
		// Made inactive while the level is being built, so its behaviours get no Awake at load;
		// they wake when a script first activates the object.
		g.SetActive(false);
		return g;
	}

	/// <summary>
	/// Each scene makes its own hidden Loading label and hands it to its buttons.
	/// </summary>
	static GameObject Loading() => Hidden(Label("Loading", 0.5f, 0.5f, 40, "Loading"));

	static void Music()
	{
		GameObject music = new GameObject("MenuMusic");
		AudioSource source = music.AddComponent<AudioSource>();
		source.clip = Clip("MenuTheme");
		// Looping, so AudioSource.Play leaves isPlaying true until Stop.
		source.loop = true;
		music.AddComponent<MenuMusic>();
	}

	static void MenuPuzzleType()
	{
		Camera(0, 0, 30);
		// Only this scene creates the MainMenuKeeper and HolidayManager objects.
		new GameObject("MainMenuKeeper").AddComponent<MainMenuKeeper>();
		Music();
		new GameObject("HolidayManager").AddComponent<HolidayManager>();
		GameObject fade = new GameObject("Fade");
		fade.transform.position = new Vector3(0.5f, 0.5f, 0);
		// With no localScale set, the scale of 1 makes this picture cover the whole screen; it
		// starts as opaque black.
		fade.AddComponent<GUITexture>().color = new Color(0, 0, 0, 1);
		fade.AddComponent<FadeIn>();
		Label("Title", 0.5f, 0.9f, 40, "Title").AddComponent<FontScale>();
		Label("Type", 0.5f, 0.78f, 30, "Type").AddComponent<FontScale>();
		GameObject loading = Loading();
		string[] sizes = { "3x3", "4x3", "4x4" };
		for (int i = 0; i < sizes.Length; i++)
			Tile(sizes[i], new Vector3(-20 + 20 * i, 0, -5), 14).AddComponent<ChoosePuzzleType>().loadingScreen = loading;
		GameObject share = new GameObject("Share");
		share.transform.position = new Vector3(0.93f, 0.08f, 0);
		// The picture covers 0.1 and 0.12 of the screen, 80 by 57.6 pixels, centred at (744,
		// 38.4).
		share.transform.localScale = new Vector3(0.1f, 0.12f, 1);
		share.AddComponent<GUITexture>().texture = Picture("share");
		share.AddComponent<Share>();
	}

	static void MenuGameType()
	{
		Camera(0, 0, 30);
		Music();
		GameObject loading = Loading();
		Label("Game", 0.5f, 0.85f, 36, "Game");
		(string name, string key, GameManager.GameType type, string goTo)[] modes = {
			("Normal", "Normal", GameManager.GameType.NORMAL, "MenuCategory"),
			("Time attack", "TimeAtack", GameManager.GameType.TIME_ATACK, "MenuDifficulty"),
			("Shuffling", "TimeShuffle", GameManager.GameType.TIME_SHUFFLE, "MenuDifficulty") };
		for (int i = 0; i < modes.Length; i++)
		{
			// Labels stack down from 0.6 of the screen height: 0.6, 0.45, 0.3.
			GameObject label = Label(modes[i].name, 0.5f, 0.6f - 0.15f * i, 30, modes[i].key);
			GameType mode = label.AddComponent<GameType>();
			mode.gameType = modes[i].type;
			mode.goTo = modes[i].goTo;
			// Given no objects here; the loading label goes to ShowLoading instead.
			mode.activeMenu = new GameObject[0];
			label.AddComponent<ShowLoading>().loading = loading;
		}
	}

	static void MenuDifficulty()
	{
		Camera(0, 0, 30);
		Music();
		GameObject loading = Loading();
		Label("Difficulty", 0.5f, 0.85f, 36, "Difficulty");
		(string name, GameManager.GameDifficulty level)[] levels = {
			("Easy", GameManager.GameDifficulty.EASY), ("Normal", GameManager.GameDifficulty.NORMAL), ("Hard", GameManager.GameDifficulty.HARD) };
		for (int i = 0; i < levels.Length; i++)
		{
			// The localization key is the name plus "Dif", as "EasyDif".
			DifficultyChooser chooser = Label(levels[i].name, 0.5f, 0.6f - 0.15f * i, 30, levels[i].name + "Dif").AddComponent<DifficultyChooser>();
			chooser.goTo = "MenuCategory";
			chooser.gameDiff = levels[i].level;
			// Here the loading label is handed over through activeMenu.
			chooser.activeMenu = new[] { loading };
		}
	}

	/// <summary>
	/// Shared by MenuCategory and MenuPuzzleChoose; its order decides which picture rows each
	/// category gets.
	/// </summary>
	static readonly string[] categories = { "Animals", "Landscapes", "BlackAndWhite" };

	static void MenuCategory()
	{
		Camera(0, 0, 30);
		Music();
		GameObject loading = Loading();
		Label("Category", 0.5f, 0.95f, 30, "Category");
		for (int i = 0; i < categories.Length; i++)
			Tile(categories[i], new Vector3(-30 + 17 * i, 0, 20), 12).AddComponent<PuzzleCategory>().loadingScreen = loading;
		GameObject tile = Tile("CategoryTile", default, 15);
		tile.AddComponent<CategoryTile>();
		CategoryLoader loader = new GameObject("CategoryLoader").AddComponent<CategoryLoader>();
		// Made a prefab after its CategoryTile behaviour is added, so that behaviour runs only in
		// the loader's copies.
		loader.categoryTilePrefab = Prefab(tile);
		// The field takes the label's GUIText component, not its object.
		loader.connecting = Label("Connecting", 0.5f, 0.05f, 24, "Connecting").guiText;
	}

	static Texture[] Pictures(params string[] names) => Array.ConvertAll(names, Picture);

	static void MenuPuzzleChoose()
	{
		Camera(0, 0, 30);
		PuzzleChooser chooser = new GameObject("PuzzleChooser").AddComponent<PuzzleChooser>();
		// Three rows per category, in the order 3x3, 4x3, 4x4: Landscapes, at index 1, takes rows
		// 3, 4 and 5 (Lake and Hills, Desert and Forest, Coast).
		string[][] pictures = {
			new[] { "Cat", "Dog", "Fox" }, new[] { "Horse", "Parrot" }, new[] { "Tiger", "Panda" },
			new[] { "Lake", "Hills" }, new[] { "Desert", "Forest" }, new[] { "Coast" },
			new[] { "Bridge", "Street" }, new[] { "Tower" }, new[] { "Harbor", "Station" } };
		chooser.categories = new GameObject[categories.Length];
		for (int i = 0; i < categories.Length; i++)
		{
			chooser.categories[i] = new GameObject(categories[i]);
			TexturesList lists = chooser.categories[i].AddComponent<TexturesList>();
			lists.Size3x3 = Pictures(pictures[3 * i]);
			lists.Size4x3 = Pictures(pictures[3 * i + 1]);
			lists.Size4x4 = Pictures(pictures[3 * i + 2]);
		}
		Thumbnails(out chooser.puzzleTile, out chooser.puzzleTile4x3, out chooser.ok, out chooser.selector3x3, out chooser.selector4x3);
		// Added after the tile became a prefab; copies still get it, since Engine.Copy clones
		// every component; only this scene adds it.
		chooser.puzzleTile4x3.AddComponent<PuzzleTileTap>();
	}

	/// <summary>
	/// Five prefabs whose pictures repeat ("blank", "frame"), so Commands.Tap tells them apart by
	/// object name, which it tries first.
	/// </summary>
	static void Thumbnails(out GameObject tile, out GameObject tile4x3, out GameObject ok, out GameObject selector, out GameObject selector4x3)
	{
		tile = Prefab(Tile("Thumbnail", default, 10, "blank"));
		tile4x3 = Prefab(Tile("Thumbnail4x3", default, 10, "blank"));
		ok = Prefab(Tile("Solved", default, 3, "ok"));
		selector = Prefab(Tile("Selector", default, 11, "frame"));
		selector4x3 = Prefab(Tile("Selector4x3", default, 11, "frame"));
	}

	static void MenuPuzzleOnlineChoose()
	{
		Camera(0, 0, 30);
		OnlinePuzzleChooser chooser = new GameObject("OnlinePuzzleChooser").AddComponent<OnlinePuzzleChooser>();
		Thumbnails(out chooser.puzzleTile, out chooser.puzzleTile4x3, out chooser.ok, out chooser.selector3x3, out chooser.selector4x3);
		// The online chooser gets no categories.
		chooser.categories = new GameObject[0];
		chooser.connecting = Label("Connecting", 0.5f, 0.05f, 24, "Connecting").guiText;
	}

	// A root holding the board named by its size: tiles 2 units apart, the gap the last child.
	static GameObject Board(string size, int columns, int rows)
	{
		GameObject root = new GameObject("Board" + size);
		GameObject board = new GameObject(size);
		board.transform.parent = root.transform;
		board.AddComponent<AudioSource>().clip = Clip("slide");
		// Made before the tiles so each PuzzleMove can point at it, and parented only after the
		// loop so that it ends up as the board's last child; Engine.Copy then points each copy's
		// tiles at the copy's own gap.
		Transform gap = new GameObject("Empty").transform;
		for (int i = 0; i < columns * rows - 1; i++)
		{
			// Tile i+1 sits at column i % columns and row i / columns: in 3x3, tile "5" (i = 4) is
			// at (2, 0, -2). Being 1.9 wide, neighbouring tiles leave 0.1 between them.
			GameObject tile = Tile((i + 1).ToString(), new Vector3(2 * (i % columns), 0, -2 * (i / columns)), 1.9f, "blank");
			tile.transform.parent = board.transform;
			tile.AddComponent<PuzzleMove>().empty = gap;
			tile.AddComponent<PuzzleMaterial>();
		}
		gap.parent = board.transform;
		// The bottom-right cell: (4, 0, -4) for 3x3, (6, 0, -4) for 4x3.
		gap.localPosition = new Vector3(2 * (columns - 1), 0, -2 * (rows - 1));
		return Prefab(root);
	}

	static void Game()
	{
		// Size 8 shows 16 units high, 1/30 unit a pixel: the Start button at (-12, 184) appears at
		// (-12+1)*30+400 = 70 across and (184-179)*30+240 = 390 up.
		Camera(-1, 179, 8);
		new GameObject("MenuMusicStop").AddComponent<MenuMusicStop>();
		GameObject loading = Loading();
		AudioClip beep = Clip("beep");
		// Both clocks start hidden, so their behaviours wake only once activated.
		GameObject clock = Hidden(Label("TimeAttackClock", 0.5f, 0.95f, 30));
		clock.AddComponent<TimeAtacClock>().beep = beep;
		GameObject shuffleClock = Hidden(Label("ShuffleClock", 0.5f, 0.95f, 30));
		shuffleClock.AddComponent<TimeShuffle>().beep = beep;

		// Its child labels stay active themselves but are inactive in the hierarchy; activating
		// WinMenu wakes them all through Engine.Enable.
		GameObject win = Hidden(new GameObject("WinMenu"));
		Label("Win", 0.5f, 0.8f, 36, "Win").transform.parent = win.transform;
		Label("MovesCaption", 0.4f, 0.6f, 24, "Moves").transform.parent = win.transform;
		// AddComponent returns the MovesChecker, whose transform is the label's own, so the label
		// itself is the one parented.
		Label("Moves", 0.6f, 0.6f, 24).AddComponent<MovesChecker>().transform.parent = win.transform;
		Label("TimeCaption", 0.4f, 0.5f, 24, "Time").transform.parent = win.transform;
		Label("Time", 0.6f, 0.5f, 24).AddComponent<Timer>().transform.parent = win.transform;
		GameObject next = Label("Next", 0.5f, 0.1f, 30, "Next");
		next.AddComponent<WinNextButton>().loadingScreen = loading;
		next.transform.parent = win.transform;
		GameObject lose = Hidden(new GameObject("LoseMenu"));
		Label("Lose", 0.5f, 0.7f, 36, "Lose").transform.parent = lose.transform;
		GameObject menu = Label("Menu", 0.5f, 0.1f, 30, "Menu");
		menu.AddComponent<LoseMenuButton>().loadingScreen = loading;
		menu.transform.parent = lose.transform;

		GameObject keeperObject = new GameObject("GameKeeper");
		AudioSource music = keeperObject.AddComponent<AudioSource>();
		music.clip = Clip("GameTheme");
		music.loop = true;
		GameKeeper keeper = keeperObject.AddComponent<GameKeeper>();
		keeper.puzzle3x3Prefab = Board("3x3", 3, 3);
		keeper.puzzle4x3Prefab = Board("4x3", 4, 3);
		keeper.puzzle4x4Prefab = Board("4x4", 4, 4);
		keeper.winSound = Clip("win");
		keeper.loseSound = Clip("lose");
		keeper.reloadSound = Clip("reload");
		keeper.time = clock;
		keeper.timeShuffle = shuffleClock;
		keeper.winMenuHolder = win;
		keeper.loseMenuHolder = lose;

		// A world-space button, read through its TextMesh rather than a GUIText; its collider is 3
		// by 1.5 units.
		GameObject start = new GameObject("Start");
		start.transform.position = new Vector3(-12, 10, 184);
		start.AddComponent<Collider>().size = new Vector3(3, 0.5f, 1.5f);
		start.AddComponent<TextMesh>();
		start.AddComponent<LanguageLocalization>().LocalizeKeyName = "NewGame";
		start.AddComponent<ReloadLevel>();
		// The side buttons are stacked 3.5 units apart on z: 184, 180.5, 177.
		Tile("Shuffle", new Vector3(-12, 10, 180.5f), 2).AddComponent<ReloadPuzzle>();
		MenuSoundButton sound = Tile("Sound", new Vector3(-12, 10, 177), 2).AddComponent<MenuSoundButton>();
		sound.on = Picture("sound-on");
		sound.off = Picture("sound-off");
		MoreGames.Address[] stores = { MoreGames.Address.GooglePlay, MoreGames.Address.SlideMe, MoreGames.Address.Amazon };
		for (int i = 0; i < stores.Length; i++)
			Tile(stores[i].ToString(), new Vector3(11, 10, 184 - 3.5f * i), 2).AddComponent<MoreGames>().Target = stores[i];
	}
}

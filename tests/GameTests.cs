/*
 * Drives the 3x3 game scene with Play's taps and waits, and checks tile moves, shuffling, winning,
 * time limits, time attack, shuffle mode and music. The checks read three things: the GameManager
 * singleton, the GUI labels and the lines that Play.Heard counts in the engine's output. Each test
 * begins with Play.Start, so it gets a fresh run and, unless a file is passed, new settings. Most
 * boards are set up with AllHomeBut8, which leaves only tile 8 and the gap swapped, so one tap can
 * move a tile or win.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	/// <summary>
	/// Reads the label text of the named object, such as Moves, Time or the clocks.
	/// </summary>
	static string Text(string name) => GameObject.Find(name).guiText.text;

	[Fact]
	public void PlayingShowsThePictureCountsSlidesNextToTheGapAndWinsWithMovesAndTime()
	{
		Play.Start();
		Play.ToGame();
		Play.Tap("Start");
		// Board's first eight entries are tiles 1 to 8, and each should show the picture that
		// ToGame picked by default.
		Assert.Equal(Enumerable.Repeat("Cat", 8), Play.Board.Take(8).Select(t => t.renderer.material.mainTexture.name));
		// Puts the gap at Home(7) = (2, 0, -4), so tile 5 at Home(4) = (2, 0, -2) sits next to it
		// and can slide down into it.
		Play.AllHomeBut8();
		Play.Tap("5");
		// Half a second lets the slide finish before the move count and position are read.
		Play.Wait(0.5f);
		Assert.Equal(1, GameManager.Instance.getMoves());
		Assert.Equal(Play.Home(7), Play.Board[4].localPosition);
		Play.Tap("Shuffle");
		// Shuffling sets the move count back to zero.
		Assert.Equal(0, GameManager.Instance.getMoves());
		Play.AllHomeBut8();
		// Tile 8 at Home(8) is next to the gap at Home(7); sliding it home solves the board.
		Play.Tap("8");
		Play.Wait(0.5f);
		Assert.Equal("1", Text("Moves"));
		// The elapsed time label must begin 00:00: and end in one or two digits, with a minus sign
		// allowed.
		Assert.Matches(@"^00:00:-?\d\d?$", Text("Time"));
		Assert.Equal(1, Play.Heard("[play] win"));
	}

	[Fact]
	public void ATileMovesOnlyNextToTheGapWhilePlayingAndNotShuffling()
	{
		Play.Start();
		Play.ToGame();
		Play.AllHomeBut8();
		// Before Start is tapped, the tap leaves tile 8 where AllHomeBut8 put it.
		Play.Tap("8");
		Assert.Equal(Play.Home(8), Play.Board[7].localPosition);
		Play.Tap("Start");
		Play.AllHomeBut8();
		// While IsShuffle is set, a tap next to the gap is ignored as well.
		GameManager.Instance.IsShuffle = true;
		Play.Tap("8");
		Assert.Equal(Play.Home(8), Play.Board[7].localPosition);
		GameManager.Instance.IsShuffle = false;
		// Tile 1 at (0, 0, 0) is not next to the gap at (2, 0, -4), so only the tap on 8 moves a
		// tile and counts a move.
		Play.Tap("1");
		Play.Tap("8");
		Play.Wait(0.5f);
		Assert.Equal(Play.Home(0), Play.Board[0].localPosition);
		Assert.Equal(Play.Home(7), Play.Board[7].localPosition);
		Assert.Equal(1, GameManager.Instance.getMoves());
	}

	[Fact]
	public void ShufflingNeverMovesTheGap()
	{
		Play.Start();
		Play.ToGame();
		Play.Tap("Start");
		for (int i = 0; i < 10; i++)
		{
			Play.Tap("Shuffle");
			// Board[8] is the gap, and after every shuffle it must still be at Home(8) = (4, 0,
			// -4).
			Assert.Equal(Play.Home(8), Play.Board[8].localPosition);
		}
	}

	[Fact]
	public void WinNextRecordsThePictureThatTheChooserBadgesAndGoesBackToTheFirstMenu()
	{
		Play.Start();
		Play.ToGame();
		Play.Tap("Start");
		Play.AllHomeBut8();
		Play.Tap("8");
		// While the last tile slides, a tap on the empty screen where Next will show.
		Play.TapScreen(0.5f, 0.1f);
		Play.Wait(0.5f);
		Assert.Equal("Game", Play.Level);
		Assert.NotNull(GameObject.Find("WinMenu"));
		Play.Tap("Next");
		Assert.Equal("MenuPuzzleType", Play.Level);
		// The saved key joins Animals, two NORMAL settings, SMALL and Cat with x; "0" is the
		// default, so "1" shows the win was recorded.
		Assert.Equal("1", PlayerPrefs.GetString("AnimalsxNORMALxNORMALxSMALLxCat", "0"));
		Play.ToCategories("3x3", "Normal");
		Play.Tap("Animals");
		Assert.Equal(new[] { "ok" }, Play.Pictures("Solved"));
		// The badge is expected at x = -20.
		Assert.Equal(-20, GameObject.Find("Solved").transform.position.x);
	}

	[Fact]
	public void TimeLimitsFollowTheDifficultyAndSize()
	{
		// Each row is run by starting the Game scene directly with the settings; two frames are
		// enough for the clock label to be set. For example, HARD with SMALL gives 01:30, the 90
		// seconds that the time attack test waits out.
		Play.Start();
		(GameManager.GameDifficulty difficulty, GameManager.PuzzleType size, string limit)[] limits = {
			(GameManager.GameDifficulty.EASY, GameManager.PuzzleType.SMALL, "04:00"), (GameManager.GameDifficulty.EASY, GameManager.PuzzleType.WIDE, "04:30"),
			(GameManager.GameDifficulty.EASY, GameManager.PuzzleType.BIG, "05:50"), (GameManager.GameDifficulty.NORMAL, GameManager.PuzzleType.SMALL, "03:00"),
			(GameManager.GameDifficulty.NORMAL, GameManager.PuzzleType.WIDE, "03:30"), (GameManager.GameDifficulty.NORMAL, GameManager.PuzzleType.BIG, "04:40"),
			(GameManager.GameDifficulty.HARD, GameManager.PuzzleType.SMALL, "01:30"), (GameManager.GameDifficulty.HARD, GameManager.PuzzleType.WIDE, "02:30"),
			(GameManager.GameDifficulty.HARD, GameManager.PuzzleType.BIG, "03:30") };
		foreach (var limit in limits)
		{
			GameManager.Instance.CurrentGameType = GameManager.GameType.TIME_ATACK;
			GameManager.Instance.CurrentDifficulty = limit.difficulty;
			GameManager.Instance.CurrentPuzzle = limit.size;
			Engine.Start("Game");
			Engine.Frame();
			Engine.Frame();
			Assert.Equal(limit.limit, Text("TimeAttackClock"));
		}
	}

	[Fact]
	public void TimeAttackBeepsAtTheEndLosesOneTickAfterZeroAndCanBeRetriedOrLeft()
	{
		Play.Start();
		// Hard time attack on 3x3 starts the clock at 01:30.
		Play.ToGame("Time attack", "Hard");
		Assert.Equal("01:30", Text("TimeAttackClock"));
		Play.Tap("Start");
		// A tap on the empty screen where Menu will show.
		Play.TapScreen(0.5f, 0.1f);
		// After 90.5 seconds the clock reads 00:00, six beeps have played and the lose menu has
		// not yet shown.
		Play.Wait(90.5f);
		Assert.Equal("00:00", Text("TimeAttackClock"));
		Assert.Null(GameObject.Find("LoseMenu"));
		Assert.Equal(6, Play.Heard("[play] beep"));
		// One more second brings the lose menu and one lose sound.
		Play.Wait(1);
		Assert.NotNull(GameObject.Find("LoseMenu"));
		Assert.Equal(1, Play.Heard("[play] lose"));
		// Start retries: the lose menu goes away and the clock resets to 01:30.
		Play.Tap("Start");
		Assert.Null(GameObject.Find("LoseMenu"));
		Assert.Equal("01:30", Text("TimeAttackClock"));
		// The 92-second wait lets the lose menu show again, so that Menu can be tapped and return
		// to MenuPuzzleType.
		Play.Wait(92);
		Play.Tap("Menu");
		Assert.Equal("MenuPuzzleType", Play.Level);
	}

	[Fact]
	public void ShufflingSwapsOnePairWhenTheCountdownEndsHeldWhileATileSlides()
	{
		Play.Start();
		Play.ToGame("Shuffling", "Hard");
		Play.Tap("Start");
		Vector3[] before = Play.Board.Select(t => t.localPosition).ToArray();
		Play.Wait(51.5f);
		Vector3[] after = Play.Board.Select(t => t.localPosition).ToArray();
		// Finds the tiles whose positions differ; a single swap changes exactly two.
		int[] moved = Enumerable.Range(0, 9).Where(i => before[i] != after[i]).ToArray();
		Assert.Equal(2, moved.Length);
		// The first moved tile's old position must now hold the second one, which shows a swap and
		// not a shift.
		Assert.Equal(before[moved[0]], after[moved[1]]);
		Assert.Equal("00:50", Text("ShuffleClock"));

		GameObject sliding = Play.Board[0].gameObject;
		// While a tile is marked as moving, a requested shuffle is held: the next frame changes
		// nothing and IsShuffle stays true.
		GameManager.Instance.SetMoving(sliding);
		GameManager.Instance.ShuffleOnePuzzle();
		Engine.Frame();
		Assert.Equal(after, Play.Board.Select(t => t.localPosition));
		Assert.True(GameManager.Instance.IsShuffle);
		// Once the tile stops, the held shuffle runs on the next frame and clears IsShuffle.
		GameManager.Instance.SetStop(sliding);
		Engine.Frame();
		Assert.NotEqual(after, Play.Board.Select(t => t.localPosition));
		Assert.False(GameManager.Instance.IsShuffle);
	}

	[Fact]
	public void SoundOffIsSavedAndTheGameAndMenuMusicFollowIt()
	{
		// Both starts share this file, so the sound setting saved in the first run is read by the
		// second.
		string prefs = Play.NewSettingsFile();
		Play.Start(prefs: prefs);
		Play.ToGame();
		Play.Tap("Sound");
		// Before Start, the Sound tap produces no GameTheme stop.
		Assert.Equal(0, Play.Heard("[stop] GameTheme"));
		Play.Tap("Start");
		Play.Tap("Sound");
		Assert.Equal(1, Play.Heard("[stop] GameTheme"));
		Assert.Equal("sound-off", GameObject.Find("Sound").renderer.material.mainTexture.name);
		Play.Win();
		Play.Tap("Next");
		Play.Start(prefs: prefs);
		// With sound saved as off, the second start plays neither the menu theme nor the game
		// theme.
		Assert.Equal(0, Play.Heard("[play] MenuTheme"));
		Play.ToGame();
		Assert.Equal(0, Play.Heard("[play] GameTheme"));
		Play.Tap("Start");
		Play.Tap("Sound");
		Assert.Equal(1, Play.Heard("[play] GameTheme"));
		// Turning sound back on plays the game theme and saves "on".
		Assert.Equal("on", PlayerPrefs.GetString("sound", "?"));
	}

	[Fact]
	public void MenuMusicCarriesAcrossMenusStopsInTheGameAndStartsAgainAfter()
	{
		Play.Start();
		GameObject music = GameObject.Find("MenuMusic");
		Play.ToCategories("3x3", "Normal");
		// The same MenuMusic object carries from the first menu to the categories, and the theme
		// has played only once.
		Assert.Same(music, GameObject.Find("MenuMusic"));
		Assert.Equal(1, Play.Heard("[play] MenuTheme"));
		Play.Tap("Animals");
		Play.Tap("Cat");
		// The second tap on Cat opens the game, which stops the menu theme and removes MenuMusic.
		Play.Tap("Cat");
		Assert.Equal(1, Play.Heard("[stop] MenuTheme"));
		Assert.Null(GameObject.Find("MenuMusic"));
		Play.Win();
		Play.Tap("Next");
		// After the win, Next returns to the menus and the theme plays a second time.
		Assert.Equal(2, Play.Heard("[play] MenuTheme"));
	}
}

/*
 * Checks the menu scenes in order: board size, mode and difficulty, each choice guarded for about
 * half a second after a scene opens. It then checks the built-in and wide picture lists, texts in
 * the language given by LANG, holiday decorations by date, font size by screen width, the fade-in,
 * the store and share links, and List4x3's lookup. Most tests start from Play.Start. Two reach
 * private fields by reflection: Strings.eng and HolidayManager.now.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void PickingABoardSizeOpensTheModes()
	{
		Play.Start();
		Play.Tap("4x3");
		Assert.Equal("MenuGameType", Play.Level);
		// The 4x3 button sets the WIDE puzzle type.
		Assert.Equal(GameManager.PuzzleType.WIDE, GameManager.Instance.CurrentPuzzle);
	}

	[Fact]
	public void PickingAModeIgnoresTheFirstHalfSecondAndNormalResetsTheDifficulty()
	{
		Play.Start();
		Play.Tap("3x3");
		// A tap right after the modes open is ignored, so the level stays MenuGameType.
		Play.Tap("Normal");
		Assert.Equal("MenuGameType", Play.Level);
		// HARD is set on purpose, so the check below shows that Normal sets the difficulty back to
		// NORMAL.
		GameManager.Instance.CurrentDifficulty = GameManager.GameDifficulty.HARD;
		Play.Wait(1);
		Play.Tap("Normal");
		Assert.Equal("MenuCategory", Play.Level);
		Assert.Equal(GameManager.GameType.NORMAL, GameManager.Instance.CurrentGameType);
		Assert.Equal(GameManager.GameDifficulty.NORMAL, GameManager.Instance.CurrentDifficulty);
	}

	[Fact]
	public void PickingADifficultyWaitsHalfASecondAndIsBlockedByAnOpenOverlay()
	{
		Play.Start();
		Play.Tap("3x3");
		Play.Wait(1);
		Play.Tap("Time attack");
		Assert.Equal(GameManager.GameType.TIME_ATACK, GameManager.Instance.CurrentGameType);
		// The difficulty menu has just opened, so this tap is ignored.
		Play.Tap("Hard");
		Assert.Equal("MenuDifficulty", Play.Level);
		Play.Wait(1);
		GameObject loading = Engine.Objects.First(g => g.name == "Loading");
		// With the Loading overlay active, a tap on Hard is blocked even after the wait.
		loading.SetActive(true);
		Play.Tap("Hard");
		Assert.Equal("MenuDifficulty", Play.Level);
		loading.SetActive(false);
		Play.Tap("Hard");
		Assert.Equal("MenuCategory", Play.Level);
		Assert.Equal(GameManager.GameDifficulty.HARD, GameManager.Instance.CurrentDifficulty);
	}

	[Fact]
	public void ABuiltInCategoryShowsPicturesOfTheSizeAndTheSecondTapOnOneStartsIt()
	{
		Play.Start();
		Play.ToCategories("3x3", "Normal");
		Play.Tap("Animals");
		Assert.Equal(new[] { "Cat", "Dog", "Fox" }, Play.Pictures("Thumbnail"));
		// A first tap only selects a picture; changing the selection to Cat does not start the
		// game.
		Play.Tap("Dog");
		Play.Tap("Cat");
		Assert.Equal("MenuPuzzleChoose", Play.Level);
		// A second tap on the selected picture opens the Game scene with that texture.
		Play.Tap("Cat");
		Assert.Equal("Game", Play.Level);
		Assert.Equal("Cat", GameManager.Instance.CurrentPuzzleTexture.name);
	}

	[Fact]
	public void AWidePictureStartsOnTheFirstTap()
	{
		Play.Start();
		Play.ToCategories("4x3", "Normal");
		Play.Tap("Landscapes");
		Assert.Equal(new[] { "Desert", "Forest" }, Play.Pictures("Thumbnail4x3"));
		// A wide picture starts on one tap, with no selection step.
		Play.Tap("Forest");
		Assert.Equal("Game", Play.Level);
		Assert.Equal("Forest", GameManager.Instance.CurrentPuzzleTexture.name);
	}

	[Fact]
	public void TextsComeInTheSystemLanguageAndInEnglishForOthers()
	{
		Play.Start("de_DE.UTF-8");
		Assert.Equal("Puzzletyp wählen", GameObject.Find("Type").guiText.text);
		// French is not among the game's texts, so the English label is shown.
		Play.Start("fr_FR.UTF-8");
		Assert.Equal("Choose puzzle type", GameObject.Find("Type").guiText.text);
	}

	[Fact]
	public void EveryEnglishKeyResolvesInEachLanguageAndUnknownLanguagesGetEnglish()
	{
		// Reads the private English table by reflection and requires every key to give a non-empty
		// text in each SystemLanguage, with French giving the English text.
		var english = (Dictionary<string, string>)typeof(Strings).GetField("eng", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		foreach (string key in english.Keys)
		{
			foreach (SystemLanguage language in Enum.GetValues<SystemLanguage>())
				Assert.False(string.IsNullOrEmpty(Strings.getKey(language, key)), language + " " + key);
			Assert.Equal(english[key], Strings.getKey(SystemLanguage.French, key));
		}
	}

	[Fact]
	public void HolidayDecorationsFollowTheDate()
	{
		Play.Start();
		(int month, int day, string decor)[] dates = {
			(12, 13, null), (12, 14, "ChristmasDecor"), (12, 27, "ChristmasDecor"), (12, 28, null), (12, 31, "NewYear"),
			(1, 1, "NewYear"), (1, 2, "NewYear"), (1, 3, null), (2, 14, "Valentines"), (2, 15, null) };
		string[] decors = { "ChristmasDecor", "NewYear", "Valentines" };
		foreach (var date in dates)
		{
			// Counts the decorations that already exist, so that only the ones this manager adds
			// are compared.
			int[] before = decors.Select(d => Engine.Objects.Count(g => g.name == d)).ToArray();
			GameObject holder = new GameObject("Holiday");
			// now is set while the holder is inactive, and activating it afterwards makes the
			// manager act on that date.
			holder.SetActive(false);
			HolidayManager manager = holder.AddComponent<HolidayManager>();
			typeof(HolidayManager).GetField("now", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(manager, new DateTime(2027, date.month, date.day));
			holder.SetActive(true);
			for (int i = 0; i < decors.Length; i++)
				Assert.Equal(before[i] + (decors[i] == date.decor ? 1 : 0), Engine.Objects.Count(g => g.name == decors[i]));
		}
	}

	[Fact]
	public void FontSizeFollowsTheScreenWidthAndTheScreenFadesIn()
	{
		try
		{
			foreach ((int width, int size) in new[] { (320, 13), (480, 35), (800, 40) })
			{
				Screen.width = width;
				Play.Start();
				// The title's font size follows the width: 320 gives 13, 480 gives 35 and 800
				// gives 40.
				Assert.Equal(size, GameObject.Find("Title").guiText.fontSize);
			}
		}
		finally
		{
			// Screen.width is static, so it is put back to 800 for the tests that follow.
			Screen.width = 800;
		}
		GUITexture fade = GameObject.Find("Fade").guiTexture;
		// Just after the start at width 800, the fade is partly opaque, and it is fully clear by
		// 7.5 seconds.
		Assert.InRange(fade.color.a, 0.5f, 0.999f);
		Play.Wait(7.5f);
		Assert.True(fade.color.a <= 0);
	}

	[Fact]
	public void StoreAndShareLinksOpenAndStoreLinksHideOnceNoAdsIsBought()
	{
		Play.Start();
		Play.Tap("Share");
		Assert.Equal(1, Play.Heard("[open] https://www.facebook.com/pages/Example-Studio/000000000000000"));
		Play.ToGame();
		Play.Tap("Amazon");
		// Before Start is tapped in the game, the Amazon link opens nothing.
		Assert.DoesNotContain("amazon", Play.heard.ToString());
		Play.Tap("Start");
		Play.Tap("Amazon");
		Play.Tap("GooglePlay");
		Assert.Equal(1, Play.Heard("[open] http://www.amazon.com/gp/mas/dl/android?p=com.examplestudio.western.gamefree&showAll=1"));
		Assert.Equal(1, Play.Heard("[open] https://play.google.com/store/apps/developer?id=Example+Studio"));
		// Buying no_ads hides the store links on a new start; the finally block undoes the
		// purchase so that later tests still see them.
		AndroidPurchases.SetPurchased("no_ads", true);
		try
		{
			Play.Start();
			Play.ToGame();
			Assert.Null(GameObject.Find("GooglePlay"));
		}
		finally
		{
			AndroidPurchases.SetPurchased("no_ads", false);
		}
	}

	[Fact]
	public void List4x3GivesTheNamedCategorysTextures()
	{
		List4x3 lists = new GameObject("Lists").AddComponent<List4x3>();
		lists.Landscapes = new Texture[1];
		lists.Animals = new Texture[2];
		lists.BlackAndWhite = new Texture[3];
		// getTextureList hands back the same array instance that the field holds, for each of the
		// three category names.
		Assert.Same(lists.Landscapes, lists.getTextureList("Landscapes"));
		Assert.Same(lists.Animals, lists.getTextureList("Animals"));
		Assert.Same(lists.BlackAndWhite, lists.getTextureList("BlackAndWhite"));
	}
}

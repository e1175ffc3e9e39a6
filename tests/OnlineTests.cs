/*
 * Runs the online category and picture menus against PictureServer, reached through http_proxy.
 * Failures are made by deleting files from the test's own copy of the pictures, or by closing the
 * server. The checks cover category tiles, online picture lists, the solved badge and the
 * connection error label.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

// Each test starts the picture server stand-in on a free port, on its own copy of the pictures, and
// points the game's address at it.
public class OnlineTests : IDisposable
{
	readonly HttpListener server;
	readonly string pictures = Path.Combine(AppContext.BaseDirectory, "served", Guid.NewGuid().ToString());

	public OnlineTests()
	{
		// Binding to port 0 lets the system pick a free port; it is released so that the server
		// can listen on it.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		string given = Path.Combine(AppContext.BaseDirectory, "pictures");
		// The pictures are copied so that a test can delete files without touching the shared
		// folder.
		foreach (string file in Directory.GetFiles(given, "*", SearchOption.AllDirectories))
		{
			string copy = Path.Combine(pictures, Path.GetRelativePath(given, file));
			Directory.CreateDirectory(Path.GetDirectoryName(copy));
			File.Copy(file, copy);
		}
		server = PictureServer.Start(port, pictures);
		// WWW reads http_proxy on each download, so every request, whatever its host, goes to this
		// server.
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
	}

	public void Dispose()
	{
		// Undoes the constructor: stops the server, clears the proxy and deletes the copied
		// pictures.
		server.Close();
		Environment.SetEnvironmentVariable("http_proxy", null);
		Directory.Delete(pictures, true);
	}

	// Downloads have the frames' time to finish.
	static void ToCategories(string language = "en_US.UTF-8")
	{
		Play.Start(language);
		Play.ToCategories("3x3", "Normal");
		// Five seconds of frames give the category downloads time to finish.
		Play.Wait(5);
	}

	/// <summary>
	/// Category tiles are the objects that carry a CategoryTile component.
	/// </summary>
	static string[] Categories() => Engine.Objects.Where(g => g.GetComponent<CategoryTile>() != null).Select(g => g.name).ToArray();

	[Fact]
	public void TheServersCategoriesAreTilesNamedByCategory()
	{
		ToCategories();
		// The server lists folders in ordinal order (Cars, Flowers, Space), while the tiles appear
		// here in the reverse order.
		Assert.Equal(new[] { "Space", "Flowers", "Cars" }, Categories());
		Assert.Null(GameObject.Find("Connecting"));

		// A category whose picture fails to download is left out, and the rest are laid out.
		File.Delete(Path.Combine(pictures, "Flowers", "tile.png"));
		// With Flowers' tile.png deleted, its download fails and only two tiles remain.
		ToCategories();
		Assert.Equal(new[] { "Space", "Cars" }, Categories());
	}

	[Fact]
	public void OnlinePicturesOfTheCategoryAndSizeStartOnTheSecondTapAndAreBadgedOnceSolved()
	{
		ToCategories();
		Play.Tap("Flowers");
		Play.Wait(5);
		Assert.Equal(new[] { "Tulip", "Rose", "Daisy" }, Engine.Objects.Where(g => g.GetComponent<Collider>() != null && g.name != "Selector").Select(g => g.name));
		Play.Tap("Rose");
		Assert.Equal("MenuPuzzleOnlineChoose", Play.Level);
		Play.Tap("Rose");
		// A tenth of a second lets the Game scene load.
		Play.Wait(0.1f);
		Assert.Equal("Game", Play.Level);
		Assert.Equal(new[] { "Rose" }, Play.Board.Take(1).Select(t => t.renderer.material.mainTexture.name));
		Play.Win();
		Play.Tap("Next");
		Play.ToCategories("3x3", "Normal");
		Play.Wait(5);
		Play.Tap("Flowers");
		// A picture that is gone by the time it is downloaded is left out.
		for (int frame = 0; frame < 100 && GameObject.Find("Tulip") == null; frame++)
			Engine.Frame();
		File.Delete(Path.Combine(pictures, "Flowers", "3x3", "Daisy.png"));
		Play.Wait(5);
		Assert.Equal(new[] { "Tulip", "Rose" }, Engine.Objects.Where(g => g.GetComponent<Collider>() != null && g.name != "Selector" && g.name != "Solved").Select(g => g.name));
		// The solved badge is placed at the x of Rose, the picture won above.
		Assert.Equal(GameObject.Find("Rose").transform.position.x, GameObject.Find("Solved").transform.position.x);
		Assert.Single(Play.Pictures("Solved"));
	}

	[Fact]
	public void WithTheServerDownTheLabelSaysConnectionErrorInTheSystemLanguage()
	{
		// With the server closed, downloads fail, and the label shows the Polish connection error
		// with no category tiles.
		server.Close();
		ToCategories("pl_PL.UTF-8");
		Assert.Equal("Błąd połączenia!", GameObject.Find("Connecting").guiText.text);
		Assert.Empty(Categories());
	}
}

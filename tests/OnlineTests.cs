using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

// Each test starts the picture server stand-in on a free port and points the game's address at it.
public class OnlineTests : IDisposable
{
	readonly HttpListener server;

	public OnlineTests()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		server = PictureServer.Start(port, Path.Combine(AppContext.BaseDirectory, "pictures"));
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
	}

	public void Dispose()
	{
		server.Close();
		Environment.SetEnvironmentVariable("http_proxy", null);
	}

	// Downloads have the frames' time to finish.
	static void ToCategories(string language = "en_US.UTF-8")
	{
		Play.Start(language);
		Play.ToCategories("3x3", "Normal");
		Play.Wait(5);
	}

	static string[] Categories() => Engine.Objects.Where(g => g.GetComponent<CategoryTile>() != null).Select(g => g.name).ToArray();

	[Fact]
	public void TheServersCategoriesAreTilesNamedByCategory()
	{
		ToCategories();
		Assert.Equal(new[] { "Space", "Flowers", "Cars" }, Categories());
		Assert.Null(GameObject.Find("Connecting"));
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
		Play.Wait(0.1f);
		Assert.Equal("Game", Play.Level);
		Assert.Equal(new[] { "Rose" }, Play.Board.Take(1).Select(t => t.renderer.material.mainTexture.name));
		Play.Win();
		Play.Tap("Next");
		Play.ToCategories("3x3", "Normal");
		Play.Wait(5);
		Play.Tap("Flowers");
		Play.Wait(5);
		Assert.Equal(GameObject.Find("Rose").transform.position.x, GameObject.Find("Solved").transform.position.x);
		Assert.Single(Play.Pictures("Solved"));
	}

	[Fact]
	public void WithTheServerDownTheLabelSaysConnectionErrorInTheSystemLanguage()
	{
		server.Close();
		ToCategories("pl_PL.UTF-8");
		Assert.Equal("Błąd połączenia!", GameObject.Find("Connecting").guiText.text);
		Assert.Empty(Categories());
	}
}

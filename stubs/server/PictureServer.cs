// Stand-in for the game's picture server (not the real server), on a port of this machine; the
// game reaches it through the http_proxy setting. A form post with who=Slide answers the
// categories, one with size and category answers that category's pictures for that size, both as
// a JSON array of {"Name":…,"Image":…} without spaces; a GET of an Image address sends the file.
// The pictures folder holds a folder a category: its tile.png and a folder of pictures a size.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

public static class PictureServer
{
	public static void Main(string[] args)
	{
		Start(int.Parse(args[0]), Path.Combine(AppContext.BaseDirectory, "pictures"));
		Thread.Sleep(Timeout.Infinite);
	}

	public static HttpListener Start(int port, string folder)
	{
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add("http://+:" + port + "/");
		listener.Start();
		Task.Run(() =>
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try { context = listener.GetContext(); }
				catch (HttpListenerException) { return; }
				catch (ObjectDisposedException) { return; }
				using (context.Response)
					Answer(context, folder);
			}
		});
		return listener;
	}

	static void Answer(HttpListenerContext context, string folder)
	{
		HttpListenerRequest request = context.Request;
		// Through a proxy the raw address is the whole address that the game asked for.
		Uri asked = Uri.TryCreate(request.RawUrl, UriKind.Absolute, out Uri whole) ? whole : new Uri("http://" + request.UserHostName + request.RawUrl);
		string pictures = asked.GetLeftPart(UriPartial.Authority) + "/pictures/";
		byte[] answer = null;
		if (request.HttpMethod == "POST")
		{
			var form = HttpUtility.ParseQueryString(new StreamReader(request.InputStream).ReadToEnd());
			if (form["who"] == "Slide")
				answer = List(Directory.GetDirectories(folder), d => pictures + Path.GetFileName(d) + "/tile.png");
			else if (form["size"] != null && form["category"] != null)
			{
				string sized = Path.Combine(folder, form["category"], form["size"]);
				string[] files = Directory.Exists(sized) ? Directory.GetFiles(sized) : new string[0];
				answer = List(files, f => pictures + form["category"] + "/" + form["size"] + "/" + Path.GetFileName(f));
			}
			context.Response.ContentType = "application/json";
		}
		else if (asked.AbsolutePath.StartsWith("/pictures/") && File.Exists(Path.Combine(folder, asked.AbsolutePath.Substring(10))))
		{
			answer = File.ReadAllBytes(Path.Combine(folder, asked.AbsolutePath.Substring(10)));
			context.Response.ContentType = "image/png";
		}
		if (answer == null)
		{
			context.Response.StatusCode = 404;
			return;
		}
		context.Response.OutputStream.Write(answer);
	}

	static byte[] List(string[] paths, Func<string, string> image) =>
		Encoding.UTF8.GetBytes(JsonSerializer.Serialize(paths.OrderBy(p => p, StringComparer.Ordinal)
			.Select(p => new { Name = Path.GetFileNameWithoutExtension(p), Image = image(p) })));
}

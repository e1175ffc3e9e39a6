// Stand-in for the Unity engine's WWW download (not Unity itself): a real HTTP GET, or a form
// POST, on a background thread, through the proxy that the http_proxy setting names.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
	}

	public class WWW
	{
		internal static int pending;
		volatile bool done;

		public WWW(string url) : this(url, null) { }

		public WWW(string url, WWWForm form)
		{
			Interlocked.Increment(ref pending);
			Task.Run(() => Fetch(url, form));
		}

		// True only once text, texture and error are all set; error stays null on success.
		public bool isDone => done;
		public string text { get; private set; }
		public Texture2D texture { get; private set; }
		public string error { get; private set; }

		async Task Fetch(string url, WWWForm form)
		{
			string proxy = Environment.GetEnvironmentVariable("http_proxy");
			try
			{
				using HttpClient client = new HttpClient(new HttpClientHandler { Proxy = proxy == null ? null : new WebProxy(proxy), UseProxy = proxy != null }) { Timeout = TimeSpan.FromSeconds(10) };
				using HttpResponseMessage response = form == null ? await client.GetAsync(url) : await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
				text = await response.Content.ReadAsStringAsync();
				if (!response.IsSuccessStatusCode)
					error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				text = "";
				error = e.Message;
			}
			texture = new Texture2D { name = Path.GetFileNameWithoutExtension(new Uri(url).AbsolutePath) };
			done = true;
			Interlocked.Decrement(ref pending);
		}
	}
}

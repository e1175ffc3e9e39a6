// Stand-in for the WyrmTale JSON store plugin (not the plugin itself): the two members the game
// calls, with the parsing handed to System.Text.Json.
using System.Text.Json;

namespace WyrmTale
{
	public class JSON
	{
		JsonElement root;

		public string serialized
		{
			set { root = JsonDocument.Parse(value).RootElement.Clone(); }
		}

		public string ToString(string key) => root.GetProperty(key).GetString();
	}
}

// Stand-in for the game's HTTP servers (clock service, config, gameservices): a small HTTP server on this machine that answers from the machine clock and GameServer/settings.json, in the reply formats the game parses.
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace GameServerStandIn
{
	public class GameServer
	{
		private const string DateFormat = "yyyy-MM-dd HH:mm:ss";

		private readonly HttpListener listener = new HttpListener();
		private readonly JsonObject settings;

		private GameServer(string baseUrl, string settingsFile)
		{
			settings = JsonNode.Parse(File.ReadAllText(settingsFile)).AsObject();
			Uri uri = new Uri(baseUrl);
			listener.Prefixes.Add(uri.Scheme + "://" + uri.Host + ":" + uri.Port + "/");
		}

		// Listens on baseUrl's port; settingsFile defaults to GameServer/settings.json beside the program.
		public static GameServer Start(string baseUrl, string settingsFile = null)
		{
			GameServer server = new GameServer(baseUrl, settingsFile ?? Path.Combine(AppContext.BaseDirectory, "GameServer", "settings.json"));
			server.listener.Start();
			Task.Run(server.Serve);
			return server;
		}

		public void Stop()
		{
			listener.Close();
		}

		private async Task Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = await listener.GetContextAsync();
				}
				catch (Exception)
				{
					return;
				}
				string path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath);
				string body = Answer(path);
				context.Response.StatusCode = body == null ? 404 : 200;
				byte[] bytes = Encoding.UTF8.GetBytes(body ?? "Not Found");
				context.Response.ContentLength64 = bytes.Length;
				context.Response.OutputStream.Write(bytes, 0, bytes.Length);
				context.Response.Close();
				Console.WriteLine("[GameServer] GET " + context.Request.Url.PathAndQuery + " -> " + context.Response.StatusCode);
			}
		}

		private string Answer(string path)
		{
			if (path == "/services/index.php")
			{
				return Clock().ToJsonString();
			}
			// Config files live at .../<version>/<name> (or .../V_<version>/<name>); only the version the clock reply names is there.
			string[] parts = path.Trim('/').Split('/');
			JsonObject file = parts.Length >= 2 ? settings["files"]?[parts[parts.Length - 1]] as JsonObject : null;
			if (file == null)
			{
				return null;
			}
			string version = settings["clock"][(string)file["version"]]?.ToString();
			string folder = parts[parts.Length - 2];
			if (folder != version && folder != "V_" + version)
			{
				return null;
			}
			JsonNode content = file["body"];
			return content is JsonValue ? (string)content : content.ToJsonString();
		}

		private JsonObject Clock()
		{
			JsonObject reply = settings["clock"].DeepClone().AsObject();
			reply["date"] = DateTime.UtcNow.ToString(DateFormat, CultureInfo.InvariantCulture);
			JsonObject trigger = settings["challengeTrigger"] as JsonObject;
			if (trigger != null)
			{
				reply["challenge_trigger_date"] = LastChallengeTrigger(trigger).ToString(DateFormat, CultureInfo.InvariantCulture);
			}
			return reply;
		}

		// The weekly challenge starts on a set weekday at a set local time: answers the latest start that has passed.
		private static DateTime LastChallengeTrigger(JsonObject trigger)
		{
			DayOfWeek day = Enum.Parse<DayOfWeek>((string)trigger["weekday"]);
			TimeSpan time = TimeSpan.Parse((string)trigger["time"], CultureInfo.InvariantCulture);
			DateTime now = DateTime.Now;
			DateTime start = now.Date.AddDays(-(((int)now.DayOfWeek - (int)day + 7) % 7)) + time;
			return start > now ? start.AddDays(-7) : start;
		}
	}
}

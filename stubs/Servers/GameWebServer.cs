// Stand-in for the game's web server: the HTTP API that src/GetSetData.cs documents at its top (open reports, the
// DRM data, which is always refused, and the custom levels: lists, min/max/count, results, parse errors, uploads),
// on 127.0.0.1, keeping its data in a JSON file that is read at start and written after every change.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading.Tasks;
using System.Web;

public class GameWebServer : IDisposable
{
	public class Level
	{
		public int Id { get; set; }
		public string Name { get; set; }
		public string Creator { get; set; }
		public string Data { get; set; }
		public double TotalRating { get; set; }
		public int Votes { get; set; }
		public int Trash { get; set; }
		public int Win { get; set; }
		public int Lose { get; set; }
		public int ParseErrors { get; set; }
		public long CreatedStamp { get; set; }
	}

	// What the file holds: the levels, the next level ID, and the counts of the open reports and DRM requests.
	public class WebData
	{
		public int NextId { get; set; } = 1;
		public List<Level> Levels { get; set; } = new List<Level>();
		public int GpOpens { get; set; }
		public int GpFirstOpens { get; set; }
		public int DrmOpens { get; set; }
		public int DrmFirstOpens { get; set; }
		public int DrmRefused { get; set; }
	}

	static readonly JsonSerializerOptions Json = new JsonSerializerOptions { WriteIndented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
	static readonly JsonSerializerOptions OneLine = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

	readonly HttpListener listener = new HttpListener();
	readonly string dataFile;
	readonly WebData data;
	readonly Random random = new Random();
	readonly Task loop;

	public string Url { get; }

	GameWebServer(int port, string dataFile)
	{
		this.dataFile = dataFile;
		data = Load(dataFile);
		Url = "http://127.0.0.1:" + port + "/";
		listener.Prefixes.Add(Url);
		listener.Start();
		loop = Task.Run(Serve);
	}

	/// <summary>Starts listening on 127.0.0.1:port with the data in dataFile (created when missing); Dispose stops it.</summary>
	public static GameWebServer Start(int port, string dataFile)
	{
		return new GameWebServer(port, dataFile);
	}

	public static WebData Load(string dataFile)
	{
		return File.Exists(dataFile) ? JsonSerializer.Deserialize<WebData>(File.ReadAllText(dataFile), Json) : new WebData();
	}

	public void Dispose()
	{
		listener.Close();
		try { loop.Wait(); } catch (AggregateException) { }
	}

	async Task Serve()
	{
		while (true)
		{
			HttpListenerContext context;
			try { context = await listener.GetContextAsync(); }
			catch (Exception) when (!listener.IsListening) { return; }
			int status = 200;
			string reply;
			try
			{
				lock (data) reply = Answer(context.Request, ref status);
			}
			catch (BadRequest e)
			{
				status = 400;
				reply = e.Message;
			}
			catch (Exception e)
			{
				status = 500;
				reply = e.Message;
			}
			byte[] body = Encoding.UTF8.GetBytes(reply);
			context.Response.StatusCode = status;
			context.Response.ContentType = "text/plain; charset=utf-8";
			context.Response.ContentLength64 = body.Length;
			try { context.Response.OutputStream.Write(body, 0, body.Length); context.Response.Close(); }
			catch (Exception) { }
		}
	}

	string Answer(HttpListenerRequest request, ref int status)
	{
		string path = request.Url.AbsolutePath.Trim('/');
		bool post = request.HttpMethod == "POST";
		NameValueCollection form = post ? HttpUtility.ParseQueryString(new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd()) : request.QueryString;
		switch (post + " " + path)
		{
			case "True open/gp":
				data.GpOpens++;
				if (form["first"] == "1") data.GpFirstOpens++;
				return Saved("ok");
			case "True open/drm":
				data.DrmOpens++;
				if (form["first"] == "1") data.DrmFirstOpens++;
				return Saved("ok");
			case "False drm":
				data.DrmRefused++;
				Save();
				status = 403;
				return "refused";
			case "False levels/minmax":
				if (data.Levels.Count == 0) return "0,0,0";
				return data.Levels.Max(l => l.Id) + "," + data.Levels.Min(l => l.Id) + "," + data.Levels.Count;
			case "False levels":
				return List(Number(form, "category", 0, 2), Number(form, "count", 0, int.MaxValue), Number(form, "start", 0, int.MaxValue));
			case "True levels/result":
			{
				Level level = Find(form);
				int rating = Number(form, "rating", 0, 5);
				if (Number(form, "win", 0, 1) == 1) level.Win++; else level.Lose++;
				if (rating > 0)
				{
					level.TotalRating += rating;
					level.Votes++;
				}
				level.Trash += Number(form, "trash", 0, 1);
				return Saved("ok");
			}
			case "True levels/parse-error":
				Find(form).ParseErrors++;
				return Saved("ok");
			case "True levels/upload":
			{
				if (string.IsNullOrEmpty(form["name"]) || string.IsNullOrEmpty(form["data"])) throw new BadRequest("name and data are needed");
				var level = new Level { Id = data.NextId++, Name = form["name"], Creator = form["creator"] ?? "", Data = form["data"],
					CreatedStamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds() };
				data.Levels.Add(level);
				return Saved(level.Id.ToString());
			}
		}
		status = 404;
		return "no such request: " + request.HttpMethod + " /" + path;
	}

	// Levels start .. start+count-1 of the category: 0 top rated, 1 new, 2 random (a new shuffle each time).
	string List(int category, int count, int start)
	{
		IEnumerable<Level> order = category == 0 ? data.Levels.OrderByDescending(Rating).ThenByDescending(l => l.Id)
			: category == 1 ? data.Levels.OrderByDescending(l => l.Id)
			: data.Levels.OrderBy(l => random.Next());
		var text = new StringBuilder("[");
		foreach (Level l in order.Skip(start).Take(count))
		{
			var fields = new Dictionary<string, string>
			{
				["ID"] = l.Id.ToString(), ["NAME"] = l.Name, ["CREATOR"] = l.Creator, ["DATA"] = l.Data,
				["RATING"] = Rating(l).ToString(CultureInfo.InvariantCulture), ["TOTALRATING"] = l.TotalRating.ToString(CultureInfo.InvariantCulture),
				["VOTES"] = l.Votes.ToString(), ["TRASH"] = l.Trash.ToString(), ["WIN"] = l.Win.ToString(), ["LOSE"] = l.Lose.ToString(),
				["CREATEDSTAMP"] = l.CreatedStamp.ToString(),
			};
			text.Append("{\"level\":").Append(JsonSerializer.Serialize(fields, OneLine)).Append("},");
		}
		return text.Append(']').ToString();
	}

	static double Rating(Level level)
	{
		return level.Votes == 0 ? 0 : level.TotalRating / level.Votes;
	}

	Level Find(NameValueCollection form)
	{
		int id = Number(form, "id", 1, int.MaxValue);
		return data.Levels.FirstOrDefault(l => l.Id == id) ?? throw new BadRequest("no level " + id);
	}

	static int Number(NameValueCollection form, string name, int min, int max)
	{
		if (!int.TryParse(form[name], NumberStyles.None, CultureInfo.InvariantCulture, out int value) || value < min || value > max)
			throw new BadRequest(name + " must be a number from " + min + " to " + max);
		return value;
	}

	string Saved(string reply)
	{
		Save();
		return reply;
	}

	void Save()
	{
		string folder = Path.GetDirectoryName(Path.GetFullPath(dataFile));
		Directory.CreateDirectory(folder);
		string temp = dataFile + ".tmp";
		File.WriteAllText(temp, JsonSerializer.Serialize(data, Json));
		File.Move(temp, dataFile, true);
	}

	class BadRequest : Exception
	{
		public BadRequest(string message) : base(message) { }
	}
}

// Stand-in for the game's profile and score server at Config.SERVER_URL (a small local HTTP server, data in memory).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

/// <summary>
/// Answers on 127.0.0.1 at a free port: version, accounts/register, accounts/recover, accounts/changepw, profiles,
/// profiles/leaders, profiles/UUID/{view,download,update,register,unregister,leaders}, gamelogs/.
/// A refused request gets status 400 with the reason as text.
/// </summary>
public static class GameServer
{
	public class Profile
	{
		public string uuid, name, md5 = "", login;
		public double score;
		public int xp;
		public byte[] data = new byte[0];
	}

	public class Account
	{
		public string login, password, name, uuid;
	}

	public static string Version = "1.0";
	public static readonly Dictionary<string, Profile> Profiles = new Dictionary<string, Profile>();
	public static readonly Dictionary<string, Account> Accounts = new Dictionary<string, Account>();
	public static readonly List<Dictionary<string, string>> GameLogs = new List<Dictionary<string, string>>();
	/// <summary>
	/// Each request answered, as "path -> status answer" (a binary answer as its length), for the start example to show.
	/// </summary>
	public static readonly List<string> Answered = new List<string>();

	private static HttpListener listener;
	private static string url;

	/// <summary>
	/// Starts the server with no data, or keeps the running one; returns its base url
	/// "http://127.0.0.1:PORT/".
	/// </summary>
	public static string Start()
	{
		if (listener != null)
			return url;
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		url = "http://127.0.0.1:" + port + "/";
		listener = new HttpListener();
		listener.Prefixes.Add(url);
		listener.Start();
		HttpListener running = listener;
		new Thread(() => Serve(running)) { IsBackground = true }.Start();
		return url;
	}

	/// <summary>
	/// Stops the server and forgets everything it was sent.
	/// </summary>
	public static void Stop()
	{
		if (listener != null)
			listener.Close();
		listener = null;
		lock (Profiles)
		{
			Profiles.Clear();
			Accounts.Clear();
			GameLogs.Clear();
			Answered.Clear();
		}
	}

	private static void Serve(HttpListener running)
	{
		while (running.IsListening)
		{
			HttpListenerContext context;
			try
			{
				context = running.GetContext();
			}
			catch (Exception)
			{
				return;
			}
			int status = 200;
			byte[] body;
			try
			{
				Dictionary<string, string> fields = new Dictionary<string, string>();
				Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();
				ReadForm(context.Request, fields, files);
				lock (Profiles)
				{
					// A request that came in just before Stop is dropped, so it cannot put data into the next server.
					if (listener != running)
						return;
					body = Answer(context.Request.Url.AbsolutePath.Trim('/').Split('/'), fields, files, ref status);
					string text = Encoding.UTF8.GetString(body);
					Answered.Add(context.Request.Url.AbsolutePath.Trim('/') + " -> " + status + " " + (text.Any(char.IsControl) ? body.Length + " bytes" : text));
				}
			}
			catch (Exception e)
			{
				status = 500;
				body = Encoding.UTF8.GetBytes(e.Message);
			}
			try
			{
				context.Response.StatusCode = status;
				context.Response.ContentLength64 = body.Length;
				context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
			}
			catch (Exception)
			{
				// Stop closed the listener (and its open responses) while this answer was made.
			}
		}
	}

	private static byte[] Answer(string[] route, Dictionary<string, string> fields, Dictionary<string, byte[]> files, ref int status)
	{
		string path = string.Join("/", route);
		if (path == "version")
			return Text(Version);
		if (path == "gamelogs")
		{
			GameLogs.Add(fields);
			return Text("OK");
		}
		if (path == "accounts/register")
		{
			string login = Field(fields, "login");
			if (login == "" || Field(fields, "password") == "")
				return Refuse("RegisterEmptyLogin", ref status);
			if (Accounts.ContainsKey(login))
				return Refuse("RegisterLoginExists", ref status);
			Accounts[login] = new Account { login = login, password = fields["password"], name = Field(fields, "name") };
			return Text("OK");
		}
		if (path == "accounts/recover")
		{
			return Accounts.ContainsKey(Field(fields, "email")) ? Text("OK") : Refuse("RecoverPasswordUnknown", ref status);
		}
		if (path == "accounts/changepw")
		{
			Account account;
			if (!Accounts.TryGetValue(Field(fields, "login"), out account) || account.password != Field(fields, "password"))
				return Refuse("ChangePasswordWrong", ref status);
			account.password = Field(fields, "newpassword");
			return Text("OK");
		}
		if (path == "profiles")
		{
			Profile created = new Profile { uuid = Field(fields, "uuid") };
			Profiles[created.uuid] = created;
			return Text(Store(created, fields, files));
		}
		if (path == "profiles/leaders")
		{
			return Text("{\"succeed\":true,\"scores\":[" + string.Join(",", Ranked().Take(10).Select(p => Record(p, -1))) + "]}");
		}
		if (route.Length != 3 || route[0] != "profiles")
			return Refuse("NotFound", ref status);
		Profile profile;
		if (!Profiles.TryGetValue(route[1], out profile) && route[2] != "register" && route[2] != "unregister")
			return route[2] == "view" || route[2] == "leaders" ? Text("{\"succeed\":false}") : Refuse("NotFound", ref status);
		switch (route[2])
		{
		case "view":
			return Text("{\"succeed\":true,\"md5\":\"" + profile.md5 + "\",\"score\":" + Number(profile.score) + ",\"xp\":" + profile.xp + "}");
		case "download":
			return profile.data;
		case "update":
			return Text(Store(profile, fields, files));
		case "register":
			Account account;
			if (!Accounts.TryGetValue(Field(fields, "login"), out account) || account.password != Field(fields, "password"))
				return Refuse("LoginFailed", ref status);
			if (account.uuid == null)
				account.uuid = route[1];
			return Text(account.login + "," + account.uuid);
		case "unregister":
			foreach (Account linked in Accounts.Values.Where(a => a.uuid == route[1]))
				linked.uuid = null;
			return Text("OK");
		case "leaders":
			List<Profile> ranked = Ranked();
			int rank = ranked.IndexOf(profile);
			List<string> rows = new List<string>();
			for (int i = Math.Max(0, rank - 1); i <= Math.Min(ranked.Count - 1, rank + 1); i++)
				rows.Add(Record(ranked[i], i + 1));
			return Text("{\"succeed\":true,\"scores\":[" + string.Join(",", rows) + "]}");
		}
		return Refuse("NotFound", ref status);
	}

	/// <summary>
	/// Keeps the uploaded save file and its details; answers the md5 of the file as stored.
	/// </summary>
	private static string Store(Profile profile, Dictionary<string, string> fields, Dictionary<string, byte[]> files)
	{
		byte[] data;
		if (files.TryGetValue("sqlite", out data))
			profile.data = data;
		profile.name = Field(fields, "name");
		double.TryParse(Field(fields, "score"), NumberStyles.Float, CultureInfo.InvariantCulture, out profile.score);
		int.TryParse(Field(fields, "xp"), out profile.xp);
		profile.md5 = Convert.ToHexString(MD5.HashData(profile.data)).ToLowerInvariant();
		return profile.md5;
	}

	private static List<Profile> Ranked()
	{
		return Profiles.Values.OrderByDescending(p => p.score).ToList();
	}

	private static string Record(Profile p, int rank)
	{
		return "{\"name\":\"" + (p.name ?? "").Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"," +
			(rank > 0 ? "\"rank\":" + rank + "," : "") + "\"score\":" + Number(p.score) + "}";
	}

	/// <summary>
	/// Always with a decimal point, so JSON readers take it as a double.
	/// </summary>
	private static string Number(double d)
	{
		return d.ToString("0.0###########", CultureInfo.InvariantCulture);
	}

	private static string Field(Dictionary<string, string> fields, string name)
	{
		string value;
		return fields.TryGetValue(name, out value) && value != null ? value : "";
	}

	private static byte[] Text(string text)
	{
		return Encoding.UTF8.GetBytes(text);
	}

	private static byte[] Refuse(string reason, ref int status)
	{
		status = 400;
		return Text(reason);
	}

	/// <summary>
	/// Reads a posted form, url-encoded or multipart; parts with a file name or a binary type go to
	/// files.
	/// </summary>
	private static void ReadForm(HttpListenerRequest request, Dictionary<string, string> fields, Dictionary<string, byte[]> files)
	{
		if (!request.HasEntityBody)
			return;
		MemoryStream buffer = new MemoryStream();
		request.InputStream.CopyTo(buffer);
		byte[] body = buffer.ToArray();
		string type = request.ContentType ?? "";
		int at = type.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
		if (at < 0)
		{
			foreach (string pair in Encoding.UTF8.GetString(body).Split('&'))
			{
				if (pair == "")
					continue;
				string[] kv = pair.Split(new[] { '=' }, 2);
				fields[WebUtility.UrlDecode(kv[0])] = kv.Length > 1 ? WebUtility.UrlDecode(kv[1]) : "";
			}
			return;
		}
		byte[] boundary = Encoding.ASCII.GetBytes("--" + type.Substring(at + 9).Split(';')[0].Trim('"'));
		int start = IndexOf(body, boundary, 0);
		while (start >= 0)
		{
			int headStart = start + boundary.Length + 2;
			int headEnd = IndexOf(body, Encoding.ASCII.GetBytes("\r\n\r\n"), headStart);
			int next = IndexOf(body, boundary, headStart);
			if (headEnd < 0 || next < 0)
				break;
			string head = Encoding.UTF8.GetString(body, headStart, headEnd - headStart);
			byte[] value = body.Skip(headEnd + 4).Take(next - 2 - (headEnd + 4)).ToArray();
			string name = Attribute(head, "name");
			if (Attribute(head, "filename") != null || head.IndexOf("octet-stream", StringComparison.OrdinalIgnoreCase) >= 0)
				files[name] = value;
			else
				fields[name] = Encoding.UTF8.GetString(value);
			start = next;
		}
	}

	private static string Attribute(string head, string key)
	{
		Match match = Regex.Match(head, "[;\\s]" + key + "=\"?([^\";\r\n]*)");
		return match.Success ? match.Groups[1].Value : null;
	}

	private static int IndexOf(byte[] data, byte[] pattern, int from)
	{
		for (int i = from; i <= data.Length - pattern.Length; i++)
		{
			int j = 0;
			while (j < pattern.Length && data[i + j] == pattern[j])
				j++;
			if (j == pattern.Length)
				return i;
		}
		return -1;
	}
}

// Stand-in for the dreamlo.com online leaderboard server: boards kept in memory, served over plain HTTP on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

class Entry
{
	public string Name, Text, Date;
	public int Score, Seconds;
}

static class Program
{
	// private code -> public code, from boards.txt; each board is keyed by its public code.
	static readonly Dictionary<string, string> publicOf = new Dictionary<string, string>();
	static readonly Dictionary<string, List<Entry>> boards = new Dictionary<string, List<Entry>>();

	static int Main(string[] args)
	{
		int port;
		if (args.Length < 1 || !int.TryParse(args[0], out port))
		{
			Console.Error.WriteLine("usage: dreamlo PORT [BOARDS_FILE]");
			return 2;
		}
		string file = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "boards.txt");
		foreach (string line in File.ReadAllLines(file))
		{
			string[] codes = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (codes.Length < 2 || codes[0].StartsWith("#")) continue;
			publicOf[codes[0]] = codes[1];
			boards[codes[1]] = new List<Entry>();
		}
		TcpListener listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Console.WriteLine("dreamlo stand-in listening on http://127.0.0.1:" + port + "/ with " + boards.Count + " boards from " + file);
		while (true)
		{
			TcpClient client = listener.AcceptTcpClient();
			Task.Run(() => Serve(client));
		}
	}

	// One request per connection: read the request line and headers, answer, close.
	static void Serve(TcpClient client)
	{
		using (client)
		{
			try
			{
				client.ReceiveTimeout = 10000;
				NetworkStream stream = client.GetStream();
				StreamReader reader = new StreamReader(stream, Encoding.ASCII);
				string requestLine = reader.ReadLine();
				if (requestLine == null) return;
				while (!string.IsNullOrEmpty(reader.ReadLine())) { }
				string[] parts = requestLine.Split(' ');
				int status = 400;
				string reason = "Bad request", body = "";
				if (parts.Length >= 2)
					status = Handle(PathOf(parts[1]), out reason, out body);
				byte[] content = Encoding.UTF8.GetBytes(body);
				string head = "HTTP/1.1 " + status + " " + reason + "\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: "
					+ content.Length + "\r\nConnection: close\r\n\r\n";
				byte[] headBytes = Encoding.ASCII.GetBytes(head);
				stream.Write(headBytes, 0, headBytes.Length);
				if (parts[0] != "HEAD") stream.Write(content, 0, content.Length);
			}
			catch (IOException) { }
			catch (SocketException) { }
		}
	}

	// The path of an origin-form target (/lb/...) or of an absolute-form one sent through a proxy
	// (http://dreamlo.com/lb/...): the host is ignored, the query dropped.
	static string PathOf(string target)
	{
		int scheme = target.IndexOf("://", StringComparison.Ordinal);
		if (scheme >= 0)
		{
			int slash = target.IndexOf('/', scheme + 3);
			target = slash < 0 ? "/" : target.Substring(slash);
		}
		int query = target.IndexOf('?');
		return query < 0 ? target : target.Substring(0, query);
	}

	// /lb/CODE/add/NAME/SCORE[/SECONDS[/TEXT]], /lb/CODE/add-pipe/..., /lb/CODE/delete/NAME,
	// /lb/CODE/pipe, /lb/CODE/pipe-asc (anything after pipe or pipe-asc is ignored).
	static int Handle(string path, out string reason, out string body)
	{
		body = "";
		string[] seg = path.Split('/');
		if (seg.Length < 4 || seg[0] != "" || seg[1] != "lb") { reason = "Not found"; return 404; }
		string code = seg[2], command = seg[3];
		bool isPrivate = publicOf.ContainsKey(code);
		string board = isPrivate ? publicOf[code] : code;
		if (!boards.ContainsKey(board)) { reason = "Unknown code"; return 404; }
		List<Entry> entries = boards[board];
		lock (entries)
		{
			if (command == "pipe" || command == "pipe-asc")
			{
				body = Pipe(entries, command == "pipe-asc");
				reason = "OK";
				return 200;
			}
			if (!isPrivate) { reason = "Needs the private code"; return 403; }
			string name = seg.Length > 4 ? Clean(seg[4]) : "";
			if (name == "") { reason = "No name"; return 400; }
			if (command == "delete")
			{
				entries.RemoveAll(e => e.Name == name);
				body = "OK";
				reason = "OK";
				return 200;
			}
			if (command != "add" && command != "add-pipe") { reason = "Unknown command"; return 404; }
			int score, seconds = 0;
			if (seg.Length < 6 || !int.TryParse(seg[5], NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out score)
				|| (seg.Length > 6 && seg[6] != "" && !int.TryParse(seg[6], NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out seconds)))
			{ reason = "Bad score"; return 400; }
			// Adding replaces the name's previous entry, whatever its score.
			entries.RemoveAll(e => e.Name == name);
			entries.Add(new Entry
			{
				Name = name, Score = score, Seconds = seconds, Text = seg.Length > 7 ? Clean(seg[7]) : "",
				Date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)
			});
			body = command == "add" ? "OK" : Pipe(entries, false);
			reason = "OK";
			return 200;
		}
	}

	// name|score|seconds|text|date a line, by score descending (ascending when asked); ties stay in the order added.
	static string Pipe(List<Entry> entries, bool ascending)
	{
		IEnumerable<Entry> sorted = ascending ? entries.OrderBy(e => e.Score) : entries.OrderByDescending(e => e.Score);
		StringBuilder sb = new StringBuilder();
		foreach (Entry e in sorted)
			sb.Append(e.Name).Append('|').Append(e.Score).Append('|').Append(e.Seconds).Append('|').Append(e.Text).Append('|').Append(e.Date).Append('\n');
		return sb.ToString();
	}

	// A path segment as the game escapes it (WWW.EscapeURL: %XX, '+' for space), less the
	// characters that would break the pipe format.
	static string Clean(string segment)
	{
		string s = WebUtility.UrlDecode(segment) ?? "";
		return s.Replace("|", "").Replace("\n", "").Replace("\r", "").Trim();
	}
}

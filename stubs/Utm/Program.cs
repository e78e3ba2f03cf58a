// UTM stand-in for EgaisHelper: the EGAIS transport module (UTM) is an HTTP server on the shop's machine that cannot
// be had here, so this console program takes its place on 127.0.0.1. It keeps its documents in a folder:
//   POST /opt/in/<DocType>, POST /xml  multipart part "xml_file" -> stored as FOLDER/in/<DocType>/<id>.xml (xml for
//                                      cheques), answered <A><url>id</url><sign>hex</sign><ver>2</ver></A>; a missing
//                                      part or malformed XML -> HTTP 500 <A><error>..</error><ver>2</ver></A>
//   GET /opt/in                        list of the stored queries (not cheques), <url replyId="id">.../opt/in/T/id</url>
//   GET /opt/out[/][?refresh=true]     list of the inbox FOLDER/out/<DocType>/<id>.xml; replyId from <id>.replyid
//   GET|DELETE /opt/out/<T>/<id>, /opt/in/<T>/<id>   the document / removes it (and its .replyid); 404 if missing
//   GET /api/info/list                 JSON with ownerId = --fsrarid and gost.expireDate = --gost-expire
// What EGAIS would answer is put into FOLDER/out by whoever runs it; the stand-in never makes up replies.
//   dotnet Utm.dll --port N --dir FOLDER --fsrarid ID [--gost-expire yyyy-MM-dd]   (port 0 picks a free port)
// Prints "LISTENING <port>" once it accepts requests. Only 127.0.0.1 is bound; Host localhost is accepted too, and the
// list urls carry the host the request was sent to, so that they begin with the program's UtmAddress.
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace UtmStub;

static class Program
{
	const string XmlHead = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"no\"?>";
	static readonly Regex Segment = new(@"^[A-Za-z0-9_\-][A-Za-z0-9_.\-]*$");
	static string dir, fsrarId;
	static DateTime gostExpire = DateTime.Today.AddYears(1);

	static int Main(string[] args)
	{
		int port = 8080;
		for (int i = 0; i < args.Length; i++)
		{
			string Next() => i + 1 < args.Length ? args[++i] : throw new ArgumentException("missing value for " + args[i]);
			switch (args[i])
			{
				case "--port": port = int.Parse(Next()); break;
				case "--dir": dir = Path.GetFullPath(Next()); break;
				case "--fsrarid": fsrarId = Next(); break;
				case "--gost-expire": gostExpire = DateTime.ParseExact(Next(), "yyyy-MM-dd", CultureInfo.InvariantCulture); break;
				default: Console.Error.WriteLine($"unknown argument {args[i]}"); return 2;
			}
		}
		if (dir == null || fsrarId == null)
		{
			Console.Error.WriteLine("usage: Utm --port N --dir FOLDER --fsrarid ID [--gost-expire yyyy-MM-dd]");
			return 2;
		}
		Directory.CreateDirectory(Path.Combine(dir, "in"));
		Directory.CreateDirectory(Path.Combine(dir, "out"));
		var listener = Listen(ref port);
		Console.WriteLine("LISTENING " + port);
		Console.Out.Flush();
		while (true)
		{
			var ctx = listener.GetContext();
			try { Handle(ctx); }
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
				try { Answer(ctx, 500, "text/plain; charset=utf-8", e.Message); } catch { }
			}
		}
	}

	// HttpListener cannot take port 0, so a free loopback port is asked of the system first.
	static HttpListener Listen(ref int port)
	{
		for (int attempt = 0; ; attempt++)
		{
			int p = port;
			if (p == 0)
			{
				var probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				p = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
			}
			var l = new HttpListener();
			l.Prefixes.Add($"http://127.0.0.1:{p}/");
			l.Prefixes.Add($"http://localhost:{p}/"); // the program's default address is http://localhost:8080/
			try { l.Start(); port = p; return l; }
			catch (HttpListenerException) when (port == 0 && attempt < 10) { l.Close(); }
		}
	}

	static void Handle(HttpListenerContext ctx)
	{
		var req = ctx.Request;
		string[] seg = req.Url.AbsolutePath.Trim('/').Split('/', StringSplitOptions.RemoveEmptyEntries);
		string method = req.HttpMethod;
		string baseUrl = req.Url.GetLeftPart(UriPartial.Authority) + "/";
		if (method == "GET" && seg.Length == 3 && seg[0] == "api" && seg[1] == "info" && seg[2] == "list")
		{
			Answer(ctx, 200, "application/json; charset=utf-8", Info());
			return;
		}
		if (method == "POST" && seg.Length == 1 && seg[0] == "xml")
		{
			Post(ctx, "xml");
			return;
		}
		if (seg.Length < 2 || seg[0] != "opt" || (seg[1] != "in" && seg[1] != "out") || !seg.Skip(2).All(Segment.IsMatch))
		{
			Answer(ctx, 404, "text/plain; charset=utf-8", "Not found");
			return;
		}
		string box = seg[1];
		if (method == "POST" && box == "in" && seg.Length == 3)
			Post(ctx, seg[2]);
		else if (method == "GET" && seg.Length == 2)
			Answer(ctx, 200, "text/xml; charset=utf-8", List(box, baseUrl));
		else if ((method == "GET" || method == "DELETE") && seg.Length == 4)
		{
			string file = Path.Combine(dir, box, seg[2], seg[3] + ".xml");
			if (!File.Exists(file))
				Answer(ctx, 404, "text/plain; charset=utf-8", "Not found");
			else if (method == "GET")
				Answer(ctx, 200, "text/xml; charset=utf-8", File.ReadAllBytes(file));
			else
			{
				File.Delete(file);
				File.Delete(Path.ChangeExtension(file, ".replyid"));
				Answer(ctx, 200, "text/xml; charset=utf-8", XmlHead + "<A><ver>2</ver></A>");
			}
		}
		else
			Answer(ctx, 405, "text/plain; charset=utf-8", "Method not allowed");
	}

	// Stores the xml_file part of a multipart/form-data body under in/<docType>/ and answers with its id and sign.
	static void Post(HttpListenerContext ctx, string docType)
	{
		byte[] body;
		using (var ms = new MemoryStream()) { ctx.Request.InputStream.CopyTo(ms); body = ms.ToArray(); }
		byte[] xml = FormPart(ctx.Request.ContentType, body, "xml_file");
		if (xml == null)
		{
			Answer(ctx, 500, "text/xml; charset=utf-8", Error("Не найден параметр xml_file в запросе multipart/form-data"));
			return;
		}
		try
		{
			using var ms = new MemoryStream(xml);
			new XmlDocument { XmlResolver = null }.Load(ms);
		}
		catch (XmlException e)
		{
			Answer(ctx, 500, "text/xml; charset=utf-8", Error("Ошибка разбора XML документа: " + e.Message));
			return;
		}
		string id = Guid.NewGuid().ToString();
		string folder = Path.Combine(dir, "in", docType);
		Directory.CreateDirectory(folder);
		File.WriteAllBytes(Path.Combine(folder, id + ".xml"), xml);
		string sign = Convert.ToHexString(SHA512.HashData(xml));
		Answer(ctx, 200, "text/xml; charset=utf-8", $"{XmlHead}<A><url>{id}</url><sign>{sign}</sign><ver>2</ver></A>");
	}

	static string Error(string text) => $"{XmlHead}<A><error>{SecurityElement.Escape(text)}</error><ver>2</ver></A>";

	// Returns the content of the named part, or null when the body is not multipart or has no such part.
	static byte[] FormPart(string contentType, byte[] body, string name)
	{
		var m = Regex.Match(contentType ?? "", "boundary=\"?([^\";]+)\"?", RegexOptions.IgnoreCase);
		if (!m.Success || !contentType.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase))
			return null;
		byte[] delim = Encoding.ASCII.GetBytes("--" + m.Groups[1].Value);
		int pos = IndexOf(body, delim, 0);
		while (pos >= 0)
		{
			int headStart = pos + delim.Length;
			if (headStart + 1 < body.Length && body[headStart] == '-' && body[headStart + 1] == '-')
				return null; // closing delimiter
			int headEnd = IndexOf(body, "\r\n\r\n"u8.ToArray(), headStart);
			if (headEnd < 0) return null;
			int next = IndexOf(body, delim, headEnd + 4);
			if (next < 0) return null;
			string head = Encoding.UTF8.GetString(body, headStart, headEnd - headStart);
			int end = next >= 2 && body[next - 2] == '\r' && body[next - 1] == '\n' ? next - 2 : next;
			if (Regex.IsMatch(head, $"content-disposition:[^\r\n]*[; ]name=\"?{Regex.Escape(name)}\"?(;|\\s|$)", RegexOptions.IgnoreCase))
				return body[(headEnd + 4)..end];
			pos = next;
		}
		return null;
	}

	static int IndexOf(byte[] data, byte[] what, int from)
	{
		int i = data.AsSpan(from).IndexOf(what);
		return i < 0 ? -1 : from + i;
	}

	// <A><url replyId="..">base/opt/<box>/<DocType>/<id></url>...<ver>2</ver></A>, oldest first. The inbox takes the
	// replyId from the sidecar <id>.replyid (none: a document EGAIS sent on its own); a stored query is its own replyId.
	static string List(string box, string baseUrl)
	{
		var sb = new StringBuilder(XmlHead + "<A>");
		var files = new DirectoryInfo(Path.Combine(dir, box)).GetFiles("*.xml", SearchOption.AllDirectories)
			.Where(f => f.Directory.Parent.FullName == Path.Combine(dir, box) && Segment.IsMatch(f.Directory.Name)
				&& !(box == "in" && f.Directory.Name == "xml"))
			.OrderBy(f => f.LastWriteTimeUtc).ThenBy(f => f.FullName, StringComparer.Ordinal);
		foreach (var f in files)
		{
			string id = Path.GetFileNameWithoutExtension(f.Name);
			string replyId = box == "in" ? id : null;
			string side = Path.ChangeExtension(f.FullName, ".replyid");
			if (box == "out" && File.Exists(side))
				replyId = File.ReadAllText(side).Trim();
			sb.Append("<url");
			if (!string.IsNullOrEmpty(replyId))
				sb.Append(" replyId=\"").Append(SecurityElement.Escape(replyId)).Append('"');
			sb.Append('>').Append(SecurityElement.Escape($"{baseUrl}opt/{box}/{f.Directory.Name}/{id}")).Append("</url>");
		}
		return sb.Append("<ver>2</ver></A>").ToString();
	}

	// The shape the program text-searches: "ownerId":"..", and "gost":{ .. "expireDate":"..", (no spaces).
	static string Info()
	{
		const string f = "yyyy-MM-dd HH:mm:ss +0300";
		string Cert(string kind, DateTime start, DateTime end) =>
			$"{{\"certificate\":\"{kind} certificate of the UTM stand-in for {fsrarId}\",\"startDate\":\"{start.ToString(f, CultureInfo.InvariantCulture)}\","
			+ $"\"expireDate\":\"{end.ToString(f, CultureInfo.InvariantCulture)}\",\"isValid\":\"{(end > DateTime.Now ? "true" : "false")}\","
			+ $"\"issuer\":\"UTM stand-in\"}}";
		DateTime today = DateTime.Today;
		return "{\"rsa\":" + Cert("RSA", today, today.AddYears(1)) + ",\"gost\":" + Cert("GOST", gostExpire.AddYears(-1), gostExpire)
			+ ",\"license\":true,\"version\":\"4.2.0\",\"contour\":\"test\",\"rsaError\":null,"
			+ $"\"ownerId\":\"{fsrarId}\",\"db\":{{\"createDate\":\"{today.ToString(f, CultureInfo.InvariantCulture)}\"}}}}";
	}

	static void Answer(HttpListenerContext ctx, int status, string type, string text) => Answer(ctx, status, type, new UTF8Encoding(false).GetBytes(text));

	static void Answer(HttpListenerContext ctx, int status, string type, byte[] data)
	{
		var res = ctx.Response;
		res.StatusCode = status;
		res.ContentType = type;
		res.ContentLength64 = data.Length;
		res.OutputStream.Write(data);
		res.Close();
	}
}

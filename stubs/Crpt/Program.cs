// Chestny ZNAK (CRPT True API) stand-in for EgaisHelper: the marking service cannot be had here, so this console program
// takes its place on 127.0.0.1 for the four calls of 002_libCRPT (appSetting CrptUrl points MarkUrl.UrlMark at it):
//   GET  /api/v3/true-api/auth/key                    -> {"uuid","data"}: a new challenge, kept until it is signed in with
//   POST /api/v3/true-api/auth/simpleSignIn           {"uuid","data"}: data is an attached CMS signature (base64) whose content is
//                                                     the challenge of uuid and whose signature verifies -> {"token"}: a random
//                                                     token that the other calls require as "Authorization: Bearer <token>"
//   POST /api/v3/true-api/lk/documents/create?pg=PG   {"document_format","product_document" (base64),"type","signature" (detached
//                                                     CMS over the decoded product_document)} -> the new document id as text
//   GET  /api/v3/true-api/doc/<id>/info               -> {"number","type","productGroup","status","downloadDesc"}: IN_PROGRESS at
//                                                     the first request, then CHECKED_OK, or CHECKED_NOT_OK with downloadDesc
//                                                     when the document body is not a JSON object
// Documents and tokens are kept in memory. Errors answer as the service does: HTTP 4xx with {"code","error_message","description"}.
//   dotnet Crpt.dll [--port N]   (default 8443; 0 picks a free port). Prints "LISTENING <port>" once it accepts requests.
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace CrptStub;

static class Program
{
	const string Api = "/api/v3/true-api/";
	static readonly ConcurrentDictionary<string, string> challenges = new();
	static readonly ConcurrentDictionary<string, bool> tokens = new();
	static readonly ConcurrentDictionary<string, Doc> docs = new();

	sealed class Doc
	{
		public string Type, Group, Status = "IN_PROGRESS", Final, Desc;
	}

	static int Main(string[] args)
	{
		int port = 8443;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--port" && i + 1 < args.Length) port = int.Parse(args[++i]);
			else { Console.Error.WriteLine("usage: Crpt [--port N]"); return 2; }
		}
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
				try { Error(ctx, 500, e.Message); } catch { }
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
			try { l.Start(); port = p; return l; }
			catch (HttpListenerException) when (port == 0 && attempt < 10) { l.Close(); }
		}
	}

	static void Handle(HttpListenerContext ctx)
	{
		var req = ctx.Request;
		string path = req.Url.AbsolutePath, method = req.HttpMethod;
		if (!path.StartsWith(Api)) { Error(ctx, 404, "Not found"); return; }
		string[] seg = path.Substring(Api.Length).Split('/', StringSplitOptions.RemoveEmptyEntries);
		if (method == "GET" && seg is ["auth", "key"])
		{
			string uuid = Guid.NewGuid().ToString(), data = Convert.ToHexString(RandomNumberGenerator.GetBytes(15));
			challenges[uuid] = data;
			Json(ctx, 200, new JsonObject { ["uuid"] = uuid, ["data"] = data });
		}
		else if (method == "POST" && seg is ["auth", "simpleSignIn"])
			SignIn(ctx);
		else if (!Authorized(req))
			Error(ctx, 401, "Токен не передан или недействителен");
		else if (method == "POST" && seg is ["lk", "documents", "create"])
			Create(ctx);
		else if (method == "GET" && seg is ["doc", var id, "info"])
			Info(ctx, id);
		else
			Error(ctx, 404, "Not found");
	}

	static void SignIn(HttpListenerContext ctx)
	{
		var body = ReadJson(ctx);
		string uuid = (string)body?["uuid"], sign = (string)body?["data"];
		if (uuid == null || sign == null || !challenges.TryRemove(uuid, out var data))
		{
			Error(ctx, 400, "Неизвестный uuid или нет подписи");
			return;
		}
		var cms = new SignedCms();
		try
		{
			cms.Decode(Convert.FromBase64String(sign));
			cms.CheckSignature(true);
		}
		catch (Exception e) when (e is FormatException or CryptographicException)
		{
			Error(ctx, 401, "Подпись недействительна: " + e.Message);
			return;
		}
		if (cms.Detached || Encoding.UTF8.GetString(cms.ContentInfo.Content) != data)
		{
			Error(ctx, 401, "Подписаны не те данные");
			return;
		}
		string token = Convert.ToHexString(RandomNumberGenerator.GetBytes(32));
		tokens[token] = true;
		Json(ctx, 200, new JsonObject { ["token"] = token });
	}

	static bool Authorized(HttpListenerRequest req)
	{
		string h = req.Headers["Authorization"];
		return h != null && h.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) && tokens.ContainsKey(h.Substring(7).Trim());
	}

	static void Create(HttpListenerContext ctx)
	{
		string group = ctx.Request.QueryString["pg"];
		var body = ReadJson(ctx);
		string format = (string)body?["document_format"], product = (string)body?["product_document"], type = (string)body?["type"], sign = (string)body?["signature"];
		if (string.IsNullOrEmpty(group) || format == null || product == null || type == null || sign == null)
		{
			Error(ctx, 400, "Обязательные поля: pg, document_format, product_document, type, signature");
			return;
		}
		byte[] content;
		try
		{
			content = Convert.FromBase64String(product);
			var cms = new SignedCms(new ContentInfo(content), true);
			cms.Decode(Convert.FromBase64String(sign));
			cms.CheckSignature(true);
		}
		catch (Exception e) when (e is FormatException or CryptographicException)
		{
			Error(ctx, 400, "Документ или его подпись недействительны: " + e.Message);
			return;
		}
		var doc = new Doc { Type = type, Group = group, Final = "CHECKED_OK" };
		try
		{
			if (JsonNode.Parse(content) is not JsonObject) throw new JsonException("ожидается объект JSON");
		}
		catch (JsonException e)
		{
			doc.Final = "CHECKED_NOT_OK";
			doc.Desc = "Документ не соответствует формату JSON: " + e.Message;
		}
		string id = Guid.NewGuid().ToString();
		docs[id] = doc;
		Answer(ctx, 200, "text/plain; charset=utf-8", id);
	}

	static void Info(HttpListenerContext ctx, string id)
	{
		if (!docs.TryGetValue(id, out var doc))
		{
			Error(ctx, 404, "Документ не найден");
			return;
		}
		string status;
		lock (doc)
		{
			status = doc.Status;
			doc.Status = doc.Final;
		}
		Json(ctx, 200, new JsonObject
		{
			["number"] = id, ["type"] = doc.Type, ["productGroup"] = doc.Group, ["status"] = status,
			["downloadDesc"] = status == doc.Final ? doc.Desc : null
		});
	}

	static JsonNode ReadJson(HttpListenerContext ctx)
	{
		using var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8);
		try { return JsonNode.Parse(reader.ReadToEnd()); }
		catch (JsonException) { return null; }
	}

	static void Error(HttpListenerContext ctx, int status, string message) =>
		Json(ctx, status, new JsonObject { ["code"] = status, ["error_message"] = message, ["description"] = message });

	static void Json(HttpListenerContext ctx, int status, JsonNode node) => Answer(ctx, status, "application/json; charset=utf-8", node.ToJsonString());

	static void Answer(HttpListenerContext ctx, int status, string type, string text)
	{
		byte[] data = new UTF8Encoding(false).GetBytes(text);
		var res = ctx.Response;
		res.StatusCode = status;
		res.ContentType = type;
		res.ContentLength64 = data.Length;
		res.OutputStream.Write(data);
		res.Close();
	}
}

// A small working replacement for the 3D-place server: it answers the program's cgi-bin scripts
// from its own sample catalogue (catalog.xml) and serves the thumbnails and model zips it names.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace StubServer
{
	public class Server : IDisposable
	{
		private readonly HttpListener _listener = new HttpListener();
		private readonly XElement _catalog;
		private readonly string _home;
		private readonly Dictionary<string, Func<NameValueCollection, string, string>> _scripts;

		/// <summary>Listens on http://127.0.0.1:port/ and keeps what is posted under dataFolder.</summary>
		public Server(int port, string dataFolder)
		{
			_home = AppDomain.CurrentDomain.BaseDirectory;
			_catalog = XElement.Load(Path.Combine(_home, "catalog.xml"));
			DataFolder = dataFolder;
			Directory.CreateDirectory(dataFolder);
			_scripts = new Dictionary<string, Func<NameValueCollection, string, string>> {
				{ "getlist.pl", (q, b) => List(q, b, m => (string)m.Attribute("area") == null) },
				{ "getlist3dpl.pl", GetList3D },
				{ "getcomment.pl", GetComments },
				{ "getfavorite3dpl.pl", GetFavorites },
				{ "setfavorite.pl", SetFavorite },
				{ "upcomment.pl", UpComment },
				{ "upcommentphoto.pl", UpPhoto },
				{ "updocument.pl", (q, b) => Feed(new XElement("heder"), _catalog.Elements("document").Where(d => (string)d.Attribute("model") == q["id"])
					.Select(d => new XElement("documents", new XElement("name", (string)d.Attribute("name")),
						new XElement("url", b + "documents/" + q["id"] + "/" + Uri.EscapeDataString((string)d.Attribute("name")))))) },
			};
			_listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			_listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}

		public string DataFolder { get; }

		public static void Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : 18080;
			string data = args.Length > 1 ? args[1] : Path.Combine(Path.GetTempPath(), "stubserver");
			using (new Server(port, data))
			{
				Console.WriteLine("stub server on http://127.0.0.1:" + port + "/, data in " + data);
				Thread.Sleep(Timeout.Infinite);
			}
		}

		public void Dispose() => _listener.Close();

		private void Serve()
		{
			while (_listener.IsListening)
			{
				HttpListenerContext context;
				try { context = _listener.GetContext(); }
				catch (Exception) { return; }
				ThreadPool.QueueUserWorkItem(_ => Answer(context));
			}
		}

		private void Answer(HttpListenerContext context)
		{
			HttpListenerResponse response = context.Response;
			try
			{
				string path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/');
				string baseUrl = "http://" + context.Request.Url.Authority + "/";
				byte[] body;
				if (path.StartsWith("cgi-bin/") && _scripts.TryGetValue(path.Substring(8), out var script))
				{
					string xml;
					lock (_scripts) { xml = script(Query(context.Request), baseUrl); }
					if (xml == null) { response.StatusCode = 404; response.Close(); return; }
					body = Encoding.UTF8.GetBytes(xml);
					response.ContentType = "text/xml; charset=utf-8";
				}
				else
				{
					body = File(path);
					if (body == null) { response.StatusCode = 404; response.Close(); return; }
				}
				response.ContentLength64 = body.Length;
				response.OutputStream.Write(body, 0, body.Length);
				response.Close();
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine(ex);
				response.StatusCode = 500;
				response.Close();
			}
		}

		/// <summary>The query's and, for a POST form, the body's fields.</summary>
		private static NameValueCollection Query(HttpListenerRequest request)
		{
			NameValueCollection fields = System.Web.HttpUtility.ParseQueryString(request.Url.Query);
			if (request.HttpMethod == "POST" && (request.ContentType ?? "").StartsWith("application/x-www-form-urlencoded"))
			{
				using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
				{
					fields.Add(System.Web.HttpUtility.ParseQueryString(reader.ReadToEnd()));
				}
			}
			else if (request.HttpMethod == "POST")
			{
				using (MemoryStream body = new MemoryStream())
				{
					request.InputStream.CopyTo(body);
					fields["body"] = Convert.ToBase64String(body.ToArray());
				}
			}
			return fields;
		}

		/// <summary>thumbs/ID.png, models/ID.zip (the model's folder zipped), documents/ID/NAME, or a file under the data folder.</summary>
		private byte[] File(string path)
		{
			if (path.StartsWith("documents/") && System.IO.File.Exists(Path.Combine(_home, path)))
			{
				return System.IO.File.ReadAllBytes(Path.Combine(_home, path));
			}
			string name = Path.GetFileNameWithoutExtension(path);
			if (path.StartsWith("thumbs/") && Model(name) != null)
			{
				return Thumbnail(int.Parse(name));
			}
			if (path.StartsWith("models/") && Model(name) != null)
			{
				string folder = Path.Combine(_home, "models", name);
				if (!Directory.Exists(folder)) folder = Path.Combine(_home, "models", "plain");
				using (MemoryStream zip = new MemoryStream())
				{
					using (ZipArchive archive = new ZipArchive(zip, ZipArchiveMode.Create))
					{
						foreach (string file in Directory.GetFiles(folder))
						{
							archive.CreateEntryFromFile(file, Path.GetFileName(file));
						}
					}
					return zip.ToArray();
				}
			}
			string local = Path.GetFullPath(Path.Combine(DataFolder, path));
			return local.StartsWith(Path.GetFullPath(DataFolder)) && System.IO.File.Exists(local) ? System.IO.File.ReadAllBytes(local) : null;
		}

		private string FavoriteFile => Path.Combine(DataFolder, "favorites.xml");

		private XElement Favorites() => System.IO.File.Exists(FavoriteFile) ? XElement.Load(FavoriteFile) : new XElement("favorites");

		/// <summary>The open_id's favourite models that hold the word, with comment_flag 1 (comments) or 2 (unread ones).</summary>
		private string GetFavorites(NameValueCollection q, string baseUrl)
		{
			string word = q["word"] ?? "";
			XElement comments = Comments();
			var models = Favorites().Elements("favorite").Where(f => (string)f.Attribute("open_id") == q["open_id"])
				.Select(f => Model((string)f.Attribute("id"))).Where(m => m != null)
				.Where(m => ((string)m.Attribute("name")).Contains(word) || ((string)m.Attribute("nick")).Contains(word)).ToList();
			return Feed(new XElement("heder", new XElement("count", models.Count)), models.Select(m =>
			{
				XElement entry = Entry("favorite", m, baseUrl);
				var own = comments.Elements("comment").Where(c => (string)c.Attribute("model") == (string)m.Attribute("id")).ToList();
				entry.Element("comment_flag").Value = own.Any(c => (string)c.Attribute("read") == "1") ? "2" : own.Any() ? "1" : "0";
				return entry;
			}));
		}

		/// <summary>mode=add or delete of model id in the open_id's favourites.</summary>
		private string SetFavorite(NameValueCollection q, string baseUrl)
		{
			XElement store = Favorites();
			store.Elements("favorite").Where(f => (string)f.Attribute("open_id") == q["open_id"] && (string)f.Attribute("id") == q["id"]).Remove();
			if (q["mode"] == "add" && Model(q["id"]) != null)
			{
				store.Add(new XElement("favorite", new XAttribute("open_id", q["open_id"] ?? ""), new XAttribute("id", q["id"])));
			}
			else if (q["mode"] != "delete")
			{
				return Feed(new XElement("msg", new XElement("result", "ng")));
			}
			store.Save(FavoriteFile);
			return Feed(new XElement("msg", new XElement("id", q["id"]), new XElement("result", "ok")));
		}

		private string CommentFile => Path.Combine(DataFolder, "comments.xml");

		/// <summary>The posted comments, first seeded from the catalogue's.</summary>
		private XElement Comments()
		{
			if (!System.IO.File.Exists(CommentFile))
			{
				new XElement("comments", _catalog.Elements("comment").Select(c => new XElement("comment", c.Attributes(), new XAttribute("read", "0")))).Save(CommentFile);
			}
			return XElement.Load(CommentFile);
		}

		/// <summary>The model's comments; a new comment's read flag is 1 the first time it is read.</summary>
		private string GetComments(NameValueCollection q, string baseUrl)
		{
			XElement store = Comments();
			var comments = store.Elements("comment").Where(c => (string)c.Attribute("model") == q["id"]).ToList();
			string feed = Feed(new XElement("heder", new XElement("count", comments.Count)), comments.Select(c => new XElement("comment",
				new[] { "id", "parent_id", "open_id", "title", "name", "text", "date", "viewpos", "photo", "read" }
					.Select(k => new XElement(k, (string)c.Attribute(k == "text" ? "comment" : k) ?? "")))));
			comments.ForEach(c => c.SetAttributeValue("read", "0"));
			store.Save(CommentFile);
			return feed;
		}

		/// <summary>mode=add (a comment or, with parent_id, a reply), edit or delete (with its replies).</summary>
		private string UpComment(NameValueCollection q, string baseUrl)
		{
			XElement store = Comments();
			XElement target = store.Elements("comment").FirstOrDefault(c => (string)c.Attribute("id") == q["comment_id"]);
			string id = q["comment_id"];
			switch (q["mode"])
			{
				case "add":
					id = (store.Elements("comment").Select(c => (int)c.Attribute("id")).DefaultIfEmpty(0).Max() + 1).ToString();
					store.Add(new XElement("comment", new XAttribute("model", q["id"] ?? ""), new XAttribute("id", id),
						new[] { "parent_id", "open_id", "title", "name", "comment", "viewpos" }.Select(k => new XAttribute(k, q[k] ?? "")),
						new XAttribute("date", DateTime.Now.ToString("yyyy/MM/dd HH:mm")), new XAttribute("photo", ""), new XAttribute("read", "1")));
					break;
				case "edit":
					if (target == null) return Response("", "ng");
					target.SetAttributeValue("comment", q["comment"]);
					target.SetAttributeValue("name", q["name"]);
					break;
				case "delete":
					if (target == null) return Response("", "ng");
					store.Elements("comment").Where(c => (string)c.Attribute("parent_id") == id).Remove();
					target.Remove();
					break;
				default:
					return Response("", "ng");
			}
			store.Save(CommentFile);
			return Response(id, "ok");
		}

		/// <summary>The POSTed photo of comment_id, kept under photos/ and added to the comment's photos.</summary>
		private string UpPhoto(NameValueCollection q, string baseUrl)
		{
			XElement store = Comments();
			XElement target = store.Elements("comment").FirstOrDefault(c => (string)c.Attribute("id") == q["comment_id"]);
			if (target == null || q["body"] == null) return Response("", "ng");
			Directory.CreateDirectory(Path.Combine(DataFolder, "photos"));
			string name = "photos/" + q["comment_id"] + "_" + Guid.NewGuid().ToString("N") + ".png";
			System.IO.File.WriteAllBytes(Path.Combine(DataFolder, name), Convert.FromBase64String(q["body"]));
			string photos = (string)target.Attribute("photo");
			target.SetAttributeValue("photo", (photos == "" ? "" : photos + ",") + baseUrl + name);
			store.Save(CommentFile);
			return Response(q["comment_id"], "ok");
		}

		private static string Response(string id, string result) =>
			Feed(new XElement("heder"), new XElement("respons", new XElement("id", id), new XElement("result", result)));

		private XElement Model(string id) => _catalog.Elements("model").FirstOrDefault(m => (string)m.Attribute("id") == id);

		/// <summary>The closed area of the code (404 for a code it does not know), with its name in the header.</summary>
		private string GetList3D(NameValueCollection q, string baseUrl)
		{
			string code = q["code"] ?? "";
			XElement area = _catalog.Elements("area").FirstOrDefault(a => (string)a.Attribute("code") == code);
			if (area == null) return null;
			return List(q, baseUrl, m => (string)m.Attribute("area") == code, new XElement("name", (string)area.Attribute("name")));
		}

		/// <summary>
		/// One page (page from 0, limit items) of the models that pass the filter and hold the search
		/// word in their name or nick, newest first or, with order=popular, most popular first.
		/// </summary>
		private string List(NameValueCollection q, string baseUrl, Func<XElement, bool> filter, params XElement[] header)
		{
			string word = q["word"] ?? "";
			var models = _catalog.Elements("model").Where(filter)
				.Where(m => ((string)m.Attribute("name")).Contains(word) || ((string)m.Attribute("nick")).Contains(word));
			models = q["order"] == "popular"
				? models.OrderByDescending(m => (int)m.Attribute("popular"))
				: models.OrderByDescending(m => (string)m.Attribute("date"), StringComparer.Ordinal);
			int page = int.Parse(q["page"] ?? "0"), limit = int.Parse(q["limit"] ?? "24");
			string time = string.IsNullOrEmpty(q["time"]) ? DateTime.Now.ToString("yyyyMMddHHmmss") : q["time"];
			return Feed(new XElement("heder", new XElement("time", time), new XElement("count", models.Count()), header),
				models.Skip(page * limit).Take(limit).Select(m => Entry("entry", m, baseUrl)));
		}

		private XElement Entry(string tag, XElement m, string baseUrl)
		{
			string id = (string)m.Attribute("id");
			return new XElement(tag,
				new XElement("id", id),
				new XElement("name", (string)m.Attribute("name")),
				new XElement("nick", (string)m.Attribute("nick")),
				new XElement("url", baseUrl + "models/" + id + ".zip"),
				new XElement("referenceURL", baseUrl + "view/" + id),
				new XElement("thumb", baseUrl + "thumbs/" + id + ".png"),
				new XElement("date", (string)m.Attribute("date")),
				new XElement("comment", (string)m.Attribute("comment")),
				new XElement("size", (string)m.Attribute("size")),
				new XElement("comment_flag", "0"),
				new XElement("access_code", (string)m.Attribute("area") ?? ""),
				new XElement("free_flag", (string)m.Attribute("free_flag")),
				new XElement("madori", (string)m.Attribute("madori")));
		}

		private static string Feed(params object[] content) => "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" + new XElement("feed", content);

		/// <summary>A thumbnail of one colour, taken from the model id.</summary>
		private static byte[] Thumbnail(int id)
		{
			using (Bitmap bitmap = new Bitmap(164, 98))
			using (MemoryStream png = new MemoryStream())
			{
				using (Graphics g = Graphics.FromImage(bitmap)) g.Clear(Color.FromArgb(id * 37 % 256, id * 71 % 256, id * 13 % 256));
				bitmap.Save(png, ImageFormat.Png);
				return png.ToArray();
			}
		}
	}
}

// Stand-in for the Fennonor web service, its update feed and the store link (the real servers can't be had here).
// The program reaches it as its HTTP proxy (http_proxy=http://127.0.0.1:PORT/), so every request carries an absolute
// URL and the host tells the services apart. State lives in memory, preloaded from DATADIR: users.txt
// (user<TAB>password lines) and *.xspf playlists; DATADIR/version.xml is the update feed, read on each request.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;
using System.Xml;

namespace FennonorServer
{
    public class Server
    {
        class Playlist
        {
            public string Name, Creator, Description;
            public readonly List<string[]> Tracks = new List<string[]>(); // creator, album, title
            public readonly Dictionary<string, List<string>> Tags = new Dictionary<string, List<string>>();
        }

        readonly int port;
        readonly string dataDir;
        readonly object sync = new object();
        readonly Dictionary<string, string> users = new Dictionary<string, string>();
        readonly List<Playlist> playlists = new List<Playlist>();
        readonly Dictionary<string, List<string[]>> stats = new Dictionary<string, List<string[]>>();
        HttpListener listener;

        public Server(int port, string dataDir)
        {
            this.port = port;
            this.dataDir = dataDir;
            string usersFile = Path.Combine(dataDir, "users.txt");
            if (File.Exists(usersFile))
            {
                foreach (string line in File.ReadAllLines(usersFile))
                {
                    string[] parts = line.Split('\t');
                    if (parts.Length >= 2)
                        users[parts[0]] = parts[1];
                }
            }
            foreach (string file in Directory.GetFiles(dataDir, "*.xspf"))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(file);
                Store(doc.DocumentElement, null);
            }
        }

        public static void Main(string[] args)
        {
            new Server(int.Parse(args[0]), args[1]).Start();
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener = new HttpListener();
            listener.Prefixes.Add("http://*:" + port + "/");
            listener.Start();
            Thread thread = new Thread(Run);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        /// <summary>The rows (artist, name, play count, album, rating) of the user's last stats upload, or null.</summary>
        public List<string[]> GetStats(string user)
        {
            lock (sync)
                return stats.ContainsKey(user) ? new List<string[]>(stats[user]) : null;
        }

        void Run()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Handle(context);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                    context.Response.Abort();
                }
            }
        }

        void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            Console.WriteLine(request.HttpMethod + " " + request.RawUrl);
            int status = 200;
            string type = "text/xml; charset=utf-8", body;
            if (!IPAddress.IsLoopback(request.RemoteEndPoint.Address))
            {
                status = 403;
                body = "";
            }
            else
            {
                string path = request.RawUrl, query = "";
                int start = path.IndexOf('/', path.StartsWith("http://") ? 7 : 0);
                path = start < 0 ? "" : path.Substring(start);
                int q = path.IndexOf('?');
                if (q >= 0)
                {
                    query = path.Substring(q + 1);
                    path = path.Substring(0, q);
                }
                string[] segments = path.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
                string content;
                using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
                    content = reader.ReadToEnd();
                lock (sync)
                    body = Dispatch(request.Url.Host.ToLower(), segments, HttpUtility.ParseQueryString(query), content, ref status, ref type);
                if (body == null)
                {
                    status = 404;
                    body = "";
                }
            }
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = status;
            context.Response.ContentType = type;
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        /// <summary>Answers one request; null means 404. Path segments come still URL-encoded.</summary>
        string Dispatch(string host, string[] seg, NameValueCollection q, string content, ref int status, ref string type)
        {
            string page = seg.Length > 0 ? seg[0] : "";
            if (host == "xml.fennonor.com" && seg.Length == 3 && page == "services")
            {
                string name = Decode(seg[2]);
                if (seg[1] == "user" && q["display"] == "none")
                {
                    type = "text/plain; charset=utf-8";
                    if (!users.ContainsKey(name))
                        return "";
                    if (q["passkey"] == null)
                        return name;
                    return q["passkey"] == Passkey(users[name]) ? name + " passkey valid" : "";
                }
                if (seg[1] == "user" && q["display"] == "createdPlaylists")
                    return PlaylistsXml(playlists.FindAll(p => p.Creator == name));
                if (seg[1] == "music" && q["display"] == "playlists")
                    return PlaylistsXml(playlists.FindAll(p => Holds(p, Normalize(name))));
                if (seg[1] == "recommendations")
                    return Recommendations(name);
            }
            else if (host == "control.fennonor.com" && seg.Length == 1)
            {
                type = "text/plain; charset=utf-8";
                string user = q["user"];
                if (page == "signup")
                {
                    if (!string.IsNullOrEmpty(user) && !users.ContainsKey(user))
                        users[user] = q["password"] ?? "";
                    return "";
                }
                if (page != "postPlaylist" && page != "copyPlaylist" && page != "updateStats")
                    return null;
                if (user == null || !users.ContainsKey(user) || q["passkey"] != Passkey(users[user]))
                {
                    status = 403;
                    return "";
                }
                if (page == "postPlaylist")
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(content);
                    Store(doc.DocumentElement, user);
                }
                else if (page == "copyPlaylist")
                {
                    Playlist playlist = Find(q["creator"], q["playlist"]);
                    if (playlist == null)
                        return null;
                    SetTags(playlist, user, (q["tags"] ?? "").Split(' '));
                }
                else
                {
                    List<string[]> rows = new List<string[]>();
                    foreach (string line in content.Split('\n'))
                        if (line.Trim().Length > 0)
                            rows.Add(line.TrimEnd('\r').Split('\t'));
                    stats[user] = rows;
                    Console.WriteLine("stats of " + user + ": " + rows.Count + " tracks");
                }
                return "";
            }
            else if (host == "xspf.fennonor.com" && seg.Length == 3 && seg[2].EndsWith(".xspf"))
            {
                string last = seg[2].Substring(0, seg[2].Length - 5);
                if (page == "playlist")
                {
                    Playlist p = Find(Decode(seg[1]), Decode(last));
                    if (p == null)
                        return null;
                    string location = "http://xspf.fennonor.com/playlist/" + Encode(p.Creator) + "/" + Encode(p.Name) + ".xspf";
                    string info = "http://www.fennonor.com/user/" + Encode(p.Creator) + "/playlist/" + Encode(p.Name);
                    return XspfXml(p.Name, p.Description, p.Creator, location, info, p.Tracks, p.Tags);
                }
                if (page == "recommendations")
                {
                    string artist = Decode(last.Split('+')[0]);
                    List<string[]> songs = new List<string[]>();
                    List<string> seen = new List<string>();
                    foreach (Playlist p in playlists)
                    {
                        foreach (string[] track in p.Tracks)
                        {
                            if (Normalize(track[0]) == Normalize(artist) && !seen.Contains(Normalize(track[2])))
                            {
                                seen.Add(Normalize(track[2]));
                                songs.Add(track);
                            }
                        }
                    }
                    string location = "http://xspf.fennonor.com/recommendations/" + seg[1] + "/" + seg[2];
                    return XspfXml(artist, null, seg[1], location, null, songs, new Dictionary<string, List<string>>());
                }
            }
            else if (host == "www.updates.example" && string.Join("/", seg) == "mobster/version.xml")
            {
                string file = Path.Combine(dataDir, "version.xml");
                return File.Exists(file) ? File.ReadAllText(file) : null;
            }
            else if (host == "click.linksynergy.com" && string.Join("/", seg) == "fs-bin/stat" && q["RD_PARM1"] != null)
            {
                // RD_PARM1 holds the search URL encoded twice; the query parse undid one level (with + as space), this
                // undoes the other without reading + as space, then re-escapes what the artist and song terms may hold.
                string url = Uri.UnescapeDataString(q["RD_PARM1"]).Replace("%", "%25").Replace(" ", "%20").Replace("'", "%27").Replace("+", "%2B");
                if (!url.StartsWith("http://"))
                    return null;
                type = "text/html; charset=utf-8";
                return "<html><body><a href='itms://" + url.Substring(7) + "'>Open the store</a></body></html>";
            }
            return null;
        }

        void Store(XmlElement root, string user)
        {
            string name = Child(root, "title"), creator = user ?? Child(root, "creator");
            Playlist playlist = Find(creator, name);
            if (playlist == null)
            {
                playlist = new Playlist();
                playlist.Name = name;
                playlist.Creator = creator;
                playlists.Add(playlist);
            }
            playlist.Description = Child(root, "annotation");
            playlist.Tracks.Clear();
            List<string> tags = new List<string>();
            foreach (XmlNode node in root.ChildNodes)
            {
                if (node.LocalName == "tag")
                    tags.Add(node.InnerText);
                if (node.LocalName == "trackList")
                    foreach (XmlNode track in node.ChildNodes)
                        if (track is XmlElement)
                            playlist.Tracks.Add(new string[] { Child(track, "creator"), Child(track, "album"), Child(track, "title") });
            }
            SetTags(playlist, creator, tags);
        }

        Playlist Find(string creator, string name)
        {
            return playlists.Find(p => p.Creator == creator && p.Name == name);
        }

        static void SetTags(Playlist playlist, string user, IEnumerable<string> tags)
        {
            List<string> list = new List<string>();
            foreach (string tag in tags)
                if (tag.Trim().Length > 0 && !list.Contains(tag.Trim()))
                    list.Add(tag.Trim());
            if (list.Count > 0)
                playlist.Tags[user] = list;
            else
                playlist.Tags.Remove(user);
        }

        string Recommendations(string artist)
        {
            Dictionary<string, int> counts = new Dictionary<string, int>();
            Dictionary<string, string> names = new Dictionary<string, string>();
            foreach (Playlist p in playlists)
            {
                if (!Holds(p, Normalize(artist)))
                    continue;
                List<string> seen = new List<string>();
                foreach (string[] track in p.Tracks)
                {
                    string key = Normalize(track[0]);
                    if (key.Length == 0 || key == Normalize(artist) || seen.Contains(key))
                        continue;
                    seen.Add(key);
                    counts[key] = counts.ContainsKey(key) ? counts[key] + 1 : 1;
                    if (!names.ContainsKey(key))
                        names[key] = track[0];
                }
            }
            List<string> order = new List<string>(counts.Keys);
            order.Sort((a, b) => counts[a] != counts[b] ? counts[b] - counts[a] : string.Compare(names[a], names[b], StringComparison.OrdinalIgnoreCase));
            StringBuilder xml = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Recommendations>\n");
            foreach (string key in order)
                xml.Append("  <Artist name=\"" + Escape(names[key]) + "\"/>\n");
            return xml.Append("</Recommendations>\n").ToString();
        }

        static string PlaylistsXml(List<Playlist> list)
        {
            StringBuilder xml = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<Playlists>\n");
            foreach (Playlist p in list)
            {
                xml.Append("  <Playlist name=\"" + Escape(p.Name) + "\" creator=\"" + Escape(p.Creator) + "\">");
                xml.Append("<Annotation>" + Escape(p.Description) + "</Annotation><Tags>");
                List<string> tags = new List<string>();
                foreach (List<string> userTags in p.Tags.Values)
                    foreach (string tag in userTags)
                        if (!tags.Contains(tag))
                            tags.Add(tag);
                tags.Sort(StringComparer.Ordinal);
                foreach (string tag in tags)
                    xml.Append("<Tag>" + Escape(tag) + "</Tag>");
                xml.Append("</Tags></Playlist>\n");
            }
            return xml.Append("</Playlists>\n").ToString();
        }

        static string XspfXml(string title, string annotation, string creator, string location, string info,
            List<string[]> tracks, Dictionary<string, List<string>> tags)
        {
            StringBuilder xml = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n");
            xml.Append("<playlist version=\"1\" xmlns=\"http://xspf.org/ns/0/\">\n");
            xml.Append("  <title>" + Escape(title) + "</title>\n");
            xml.Append("  <annotation>" + Escape(annotation) + "</annotation>\n");
            xml.Append("  <creator>" + Escape(creator) + "</creator>\n");
            xml.Append("  <location>" + Escape(location) + "</location>\n");
            if (info != null)
                xml.Append("  <info>" + Escape(info) + "</info>\n");
            xml.Append("  <trackList>\n");
            foreach (string[] t in tracks)
                xml.Append("    <track><creator>" + Escape(t[0]) + "</creator><album>" + Escape(t[1]) + "</album><title>" + Escape(t[2]) + "</title></track>\n");
            xml.Append("  </trackList>\n  <extension application=\"http://www.fennonor.com\">\n");
            foreach (KeyValuePair<string, List<string>> user in tags)
                foreach (string tag in user.Value)
                    xml.Append("    <tag user=\"" + Escape(user.Key) + "\">" + Escape(tag) + "</tag>\n");
            return xml.Append("  </extension>\n</playlist>\n").ToString();
        }

        static bool Holds(Playlist playlist, string normalizedArtist)
        {
            return playlist.Tracks.Exists(t => Normalize(t[0]) == normalizedArtist);
        }

        static string Child(XmlNode node, string name)
        {
            foreach (XmlNode child in node.ChildNodes)
                if (child.LocalName == name)
                    return child.InnerText;
            return null;
        }

        static string Normalize(string s)
        {
            StringBuilder result = new StringBuilder();
            foreach (char c in s ?? "")
                if (char.IsLetterOrDigit(c))
                    result.Append(char.ToLower(c));
            return result.ToString();
        }

        static string Passkey(string password)
        {
            StringBuilder hex = new StringBuilder();
            foreach (byte b in MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(password)))
                hex.Append(b.ToString("x2"));
            return hex.ToString();
        }

        static string Decode(string segment)
        {
            return Uri.UnescapeDataString(segment);
        }

        static string Encode(string s)
        {
            return Uri.EscapeDataString(s ?? "");
        }

        static string Escape(string s)
        {
            return SecurityElement.Escape(s ?? "");
        }
    }
}

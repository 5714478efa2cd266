/*
 * Wraps the music site's REST services behind one shared instance: it checks logins, fetches
 * recommendations and playlist listings as XML, downloads playlist files, and posts playlists,
 * stats and tags back. Recommendation lookups are cached per artist string for the life of the
 * process. The signed-in user's playlist list is rebuilt whenever the login changes or a playlist
 * is posted, and MyPlaylistsReset subscribers are notified after each rebuild. Playlist files go
 * through two caches: a local file path remembered in Options, then parsed Xspf objects held in
 * xspfCache keyed by that path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Web;
using System.Xml;

namespace Mobster {
    public class Fennonor : XmlObject {
        /// <summary>
        /// The single shared instance. The constructor is private, so every caller shares the
        /// caches below and the one login subscription.
        /// </summary>
        public static readonly Fennonor Online = new Fennonor();

        /// <summary>
        /// Templates take positional {n} arguments that Rest fills in. validateLoginUrl is given a
        /// passkey made from the password rather than the password itself.
        /// </summary>
        private const string validateUsernameUrl = "http://xml.fennonor.com/services/user/{0}?display=none";
        private const string validateLoginUrl = "http://xml.fennonor.com/services/user/{0}?display=none&passkey={1}";
        private const string signupUrl = "http://control.fennonor.com/signup?user={0}&password={1}&nextURL=none";
        
        private const string recommendationsUrl = "http://xml.fennonor.com/services/recommendations/{0}";
        private const string artistSongsUrl = "http://xml.fennonor.com/services/music/{0}/?display=songs";
        private const string artistPlaylistsUrl = "http://xml.fennonor.com/services/music/{0}/?display=playlists";
        
        private const string userPlaylistsUrl = "http://xml.fennonor.com/services/user/{0}/?display=createdPlaylists&results=1000";
        private const string userPlaylistUrl = "http://xspf.fennonor.com/playlist/{0}/{1}.xspf";
        private const string userPlaylistInfoUrl = "http://www.fennonor.com/user/{0}/playlist/{1}";
        private const string postPlaylistUrl = "http://control.fennonor.com/postPlaylist?user={0}&passkey={1}&nextURL=none";
        private const string uploadStatsUrl = "http://control.fennonor.com/updateStats?user={0}&passkey={1}&nextURL=none";
        /// <summary>
        /// The template ends with an empty tags= parameter so TagPlaylist can append the encoded
        /// tags directly.
        /// </summary>
        private const string tagPlaylistUrl = "http://control.fennonor.com/copyPlaylist?user={0}&passkey={1}&nextURL=none&playlist={2}&creator={3}&tags=";
        
        /// <summary>
        /// The artist fills both {0} slots of this template.
        /// </summary>
        private const string recommendedSongsUrl = "http://xspf.fennonor.com/recommendations/sampleuser/{0}+{0}+.xspf";
        private const string browseTagUrl = "http://www.fennonor.com/playlists/{0}";

        /// <summary>
        /// Backing delegate for the event, invoked at the end of ResetMyPlaylists. It is null while
        /// nobody is subscribed, which is why the call there checks for null.
        /// </summary>
        private OnMyPlaylistsReset myPlaylistsReset;
        public event OnMyPlaylistsReset MyPlaylistsReset {
            add { myPlaylistsReset += value; }
            remove { myPlaylistsReset -= value; }
        }

        // cached values from online that do not require user login
        private readonly Dictionary<string, List<Artist>> recommendedArtists = new Dictionary<string, List<Artist>>();
        /// <summary>
        /// Keyed by the exact artist string passed in, so spellings that differ only in case are
        /// fetched and cached separately. Entries are never removed.
        /// </summary>
        private readonly Dictionary<string, List<Song>> recommendedSongs = new Dictionary<string, List<Song>>();
        private readonly Dictionary<string, List<PlaylistInfo>> recommendedPlaylists = new Dictionary<string, List<PlaylistInfo>>();

        /// <summary>
        /// Null until first requested. ResetMyPlaylists always replaces it with a fresh list, so it
        /// is never null afterwards.
        /// </summary>
        private List<PlaylistInfo> myPlaylists;

        private readonly Utilities.Cache xspfCache = new Utilities.Cache(25);

        private Fennonor() {
            // Rebuilds the user's playlist list whenever login details change.
            Options.Value.LoginChanged += ResetMyPlaylists;
        }

        /// <summary>
        /// Returns true whenever the response text contains the word passkey anywhere.
        /// </summary>
        public bool ValidateLogin(string username, string password) {
            var passkey = Utils.MakePasskey(password);
            var query = Rest.Get(validateLoginUrl, username, passkey);
            return query.Contains("passkey");
        }

        /// <summary>
        /// Returns true whenever the username appears anywhere in the response text.
        /// </summary>
        public bool UsernameExists(string username) {
            string query = Rest.Get(validateUsernameUrl, username);
            return query.Contains(username);
        }

        public void Signup(string username, string password) {
            Rest.Get(signupUrl, username, password);
        }

        /// <summary>
        /// Blank input returns an empty list without contacting the service. Names are read from
        /// the Artist elements, normalized, and wrapped as Artist objects. The list stored in the
        /// cache is the same instance returned on later calls, so a caller that modifies it also
        /// changes the cache.
        /// </summary>
        public List<Artist> GetRecommendedArtists(string artist) {
            if(Utils.HasContent(artist)) {
                // check cache
                if(recommendedArtists.ContainsKey(artist))
                    return recommendedArtists[artist];


                var artists = new List<Artist>();
                XmlDocument doc = Rest.Execute(recommendationsUrl, artist);
                var names = ReadRecommendations(doc);
                var norm = Utils.Normalize(names);
                foreach (string name in norm) {
                    artists.Add(new Artist(name));
                }
                recommendedArtists[artist] = artists;
                return artists;
            }
            return new List<Artist>();
        }

        public List<Song> GetRecommendedSongs(string artist) {
            if(Utils.HasContent(artist)) {
                // check cache
                if(recommendedSongs.ContainsKey(artist))
                    return recommendedSongs[artist];

                // Songs come from an XSPF document, parsed by Xspf.Read, rather than from the XML
                // listing format the other lookups use.
                var doc = Rest.Execute(recommendedSongsUrl, artist);
                Xspf xspf = Xspf.Read(doc);
                recommendedSongs[artist] = xspf.Songs;
                return xspf.Songs;
            }
            return new List<Song>();
        }

        public List<PlaylistInfo> GetRecommendedPlaylists(string artist) {
            if (Utils.HasContent(artist)) {
                // check cache
                if (recommendedPlaylists.ContainsKey(artist))
                    return recommendedPlaylists[artist];

                XmlDocument doc = Rest.Execute(artistPlaylistsUrl, artist);
                List<PlaylistInfo> playlists = ReadPlaylists(doc);
                recommendedPlaylists[artist] = playlists;
                return playlists;
            }
            return new List<PlaylistInfo>();
        }

        /// <summary>
        /// Loads lazily: the first call fetches from the network, and later calls return the stored
        /// list until the next reset.
        /// </summary>
        public List<PlaylistInfo> GetMyPlaylists() {
            if(myPlaylists == null) 
                ResetMyPlaylists();

            return myPlaylists;
        }

        /// <summary>
        /// Always produces a list, which is empty when no login is set, and fires MyPlaylistsReset
        /// even in that case. The fetched listing is filtered so that only playlists whose creator
        /// equals the current username remain.
        /// </summary>
        public void ResetMyPlaylists() {
            Console.WriteLine(@"resetting my playlists");
            myPlaylists = new List<PlaylistInfo>();

            if (Options.Value.LoginInfoSet) {
                XmlDocument doc = Rest.Execute(userPlaylistsUrl, Options.Value.Username);
                foreach (PlaylistInfo playlist in ReadPlaylists(doc)) {
                    if(Utils.Equals(playlist.Creator, Options.Value.Username))
                        myPlaylists.Add(playlist);                    
                }
            }

            if(myPlaylistsReset != null) myPlaylistsReset();
        }

        public bool IsPlaylistOnline(string name) {
            return GetMyPlaylist(name) != null;
        }

        /// <summary>
        /// Linear search by name using Utils.Equals. It triggers a network load if the list has not
        /// been fetched yet.
        /// </summary>
        public PlaylistInfo GetMyPlaylist(string name) {
            foreach(PlaylistInfo playlist in GetMyPlaylists()) {
                if(Utils.Equals(playlist.Name, name))
                    return playlist;
            }
            return null;
        }

        /// <summary>
        /// Resolves the playlist to a local file first, then parses it only if that path is not
        /// already in xspfCache. Repeated calls for the same playlist therefore return the same
        /// Xspf object, so tag edits made on it persist in memory.
        /// </summary>
        public Xspf DownloadXspf(PlaylistInfo playlist) {
            string path = DownloadPlaylistFile(playlist);
            Xspf cached = (Xspf)xspfCache.Get(path);
            if(cached == null) {
                // read new file
                cached = Xspf.Read(XmlUtils.ReadFile(path));
                xspfCache.Add(path, cached);
            }
            return cached;
        }

        /// <summary>
        /// Downloads only when Options has no recorded path for this creator and name. The stream
        /// is written to a temporary file and that path is remembered, so later calls reuse the
        /// file until TagPlaylist removes the entry.
        /// </summary>
        public string DownloadPlaylistFile(PlaylistInfo playlist) {
            string creator = playlist.Creator;
            string name = playlist.Name;

            // see if available locally
            string path = Options.Value.GetPlaylistPath(creator, name);

            if(path == null) {
                string url = Rest.FormatURL(userPlaylistUrl, creator, name);
                System.IO.Stream stream = Rest.GetStream(url);
                path = Utils.WriteTempFile(stream);
                Options.Value.SetPlaylistPath(creator, name, path);
            }
            return path;
        }

        /// <summary>
        /// Serializes the playlist with Xspf.Write using the stored credentials. It then reloads
        /// the user's playlists so the upload appears in the list and listeners are notified.
        /// </summary>
        public void PostPlaylist(PlaylistInfo playlist, List<Players.ITrack> tracks) {
            string username = Options.Value.Username;
            string passkey = Options.Value.Passkey;
            String url = Rest.FormatURL(postPlaylistUrl, username, passkey);
            var data = Xspf.Write(playlist, tracks);
            Rest.Post(url, data);
            ResetMyPlaylists();
        }

        /// <summary>
        /// Unlike the other uploads, credentials come from the arguments instead of Options. The
        /// stats text is sent as UTF-8 bytes.
        /// </summary>
        public void UpdateStats(string username, string password, string stats) {
            string passkey = Utils.MakePasskey(password);
            String url = Rest.FormatURL(uploadStatsUrl, username, passkey);
            byte[] data = System.Text.Encoding.UTF8.GetBytes(stats);
            Rest.Post(url, data);
        }

        /// <summary>
        /// Each tag is URL-encoded and joined with '+' after the template's tags=. For example,
        /// tags "rock" and "indie pop" give rock+indie+pop, because UrlEncode turns the space into
        /// '+'. No tags leaves tags= empty. Removing the stored path afterwards makes the next
        /// DownloadPlaylistFile fetch a fresh copy.
        /// </summary>
        public void TagPlaylist(string name, string creator, IEnumerable tags) {
            string username = Options.Value.Username;
            string passkey = Options.Value.Passkey;
            string url = Rest.FormatURL(tagPlaylistUrl, username, passkey, name, creator);

            bool first = true;
            foreach(string tag in tags) {
                if(first) {
                    url += HttpUtility.UrlEncode(tag);
                    first = false;
                } else {
                    url = url + "+" + HttpUtility.UrlEncode(tag);
                }
            }

            Rest.Get(url);

            // clear the local cache
            Options.Value.RemovePlaylistPath(creator, name);
        }

        public string MakeTagUrl(string tag) {
            string url = Rest.FormatURL(browseTagUrl, tag);
            return url;
        }

        /// <summary>
        /// Collects the name attribute of every Artist child of the document, in document order.
        /// </summary>
        private static ArrayList ReadRecommendations(XmlDocument doc) {
            ArrayList names = new ArrayList();
            foreach(XmlElement element in GetChildren(doc, "Artist")) {
                names.Add(element.GetAttribute("name"));
            }
            return names;
        }

        /// <summary>
        /// Expects a Playlists element containing Playlist entries. Each entry has name and creator
        /// attributes, an Annotation child used as the description, and a Tags list of Tag elements
        /// whose text becomes each tag.
        /// </summary>
        private static List<PlaylistInfo> ReadPlaylists(XmlDocument doc) {
            List<PlaylistInfo> playlists = new List<PlaylistInfo>();
            XmlElement playlistsElement = GetChild(doc, "Playlists");
            foreach(XmlElement playlistElement in GetChildren(playlistsElement, "Playlist")) {
                PlaylistInfo playlist = new PlaylistInfo();
                playlist.Name = playlistElement.GetAttribute("name");
                playlist.Creator = playlistElement.GetAttribute("creator");
                playlist.Description = GetChildValue(playlistElement, "Annotation");
                var tagsElement = GetChild(playlistElement, "Tags");
                foreach (XmlElement tagElement in GetChildren(tagsElement, "Tag")) {
                    playlist.Tags.Add(tagElement.InnerText);
                }
                playlists.Add(playlist);
            }
            return playlists;
        }

        // Utility

        public static void LaunchPlaylistInBrowser(string name) {
            LaunchPlaylistInBrowser(Options.Value.Username, name);
        }

        /// <summary>
        /// Opens the playlist's web page by handing the URL to Process.Start, which lets the
        /// operating system choose the browser.
        /// </summary>
        public static void LaunchPlaylistInBrowser(string user, string name) {
            string url = Rest.FormatURL(userPlaylistInfoUrl, user, name); 
            Process.Start(url);
        }

    }
}

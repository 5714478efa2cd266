// Stand-in for the iTunes COM interop assembly (iTunes can't be had here). It offers the types and
// members the program calls, with the interop's names, and runs them on a library read from the
// tab-separated file named by the ITUNES_LIBRARY environment variable:
// artist<TAB>name<TAB>album<TAB>playcount<TAB>rating<TAB>playlists (separated by ;)<TAB>playing
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace iTunesLib
{
    public enum ITPlaylistKind
    {
        ITPlaylistKindUnknown = 0,
        ITPlaylistKindLibrary = 1,
        ITPlaylistKindUser = 2
    }

    public enum ITUserPlaylistSpecialKind
    {
        ITUserPlaylistSpecialKindNone = 0
    }

    public enum ITPlaylistSearchField
    {
        ITPlaylistSearchFieldArtists = 2,
        ITPlaylistSearchFieldSongNames = 5
    }

    public delegate void _IiTunesEvents_OnPlayerPlayEventEventHandler(object iTrack);

    public delegate void _IiTunesEvents_OnDatabaseChangedEventEventHandler(object deletedObjectIDs, object changedObjectIDs);

    public interface IITTrack
    {
        string Name { get; }
        string Artist { get; }
        string Album { get; }
        int PlayedCount { get; }
        int Rating { get; }
        void Play();
    }

    public interface IITTrackCollection : IEnumerable
    {
        int Count { get; }

        /// <summary>One-based, as in iTunes.</summary>
        IITTrack this[int index] { get; }
    }

    public interface IITPlaylist
    {
        string Name { get; }
        ITPlaylistKind Kind { get; }
        IITTrackCollection Tracks { get; }

        /// <summary>Returns null when no track matches.</summary>
        IITTrackCollection Search(string searchText, ITPlaylistSearchField searchFields);

        void PlayFirstTrack();
    }

    public interface IITLibraryPlaylist : IITPlaylist
    {
    }

    public interface IITUserPlaylist : IITPlaylist
    {
        ITUserPlaylistSpecialKind SpecialKind { get; }
        IITTrack AddTrack(object iTrackToAdd);
        void Delete();
    }

    public interface IITPlaylistCollection : IEnumerable
    {
        IITPlaylist get_ItemByName(string name);
    }

    public interface IITSource
    {
        IITPlaylistCollection Playlists { get; }
    }

    public class iTunesApp
    {
        readonly Playlist library;
        readonly Source source = new Source();
        Track current;

        public event _IiTunesEvents_OnPlayerPlayEventEventHandler OnPlayerPlayEvent;
        public event _IiTunesEvents_OnDatabaseChangedEventEventHandler OnDatabaseChangedEvent;

        public iTunesApp()
        {
            library = new Playlist { App = this, Name = "Library", Kind = ITPlaylistKind.ITPlaylistKindLibrary };
            source.Add(library);
            string path = Environment.GetEnvironmentVariable("ITUNES_LIBRARY");
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return;
            foreach (string line in File.ReadAllLines(path))
            {
                if (line.Trim().Length == 0 || line.StartsWith("#"))
                    continue;
                string[] cols = line.Split('\t');
                Track track = new Track { App = this, Artist = Column(cols, 0), Name = Column(cols, 1), Album = Column(cols, 2),
                    PlayedCount = ToInt(Column(cols, 3)), Rating = ToInt(Column(cols, 4)) };
                library.List.Add(track);
                foreach (string item in Column(cols, 5).Split(';'))
                {
                    string name = item.Trim();
                    if (name.Length == 0)
                        continue;
                    Playlist playlist = (Playlist)source.get_ItemByName(name);
                    if (playlist == null)
                        source.Add(playlist = new UserPlaylist { App = this, Name = name, Kind = ITPlaylistKind.ITPlaylistKindUser });
                    playlist.List.Add(track);
                }
                if (Column(cols, 6).Trim().Length > 0)
                    current = track;
            }
        }

        static string Column(string[] cols, int index)
        {
            return index < cols.Length ? cols[index] : "";
        }

        static int ToInt(string text)
        {
            int value;
            int.TryParse(text, out value);
            return value;
        }

        public IITTrack CurrentTrack
        {
            get { return current; }
        }

        public IITLibraryPlaylist LibraryPlaylist
        {
            get { return library; }
        }

        public IITSource LibrarySource
        {
            get { return source; }
        }

        public IITPlaylist CreatePlaylist(string playlistName)
        {
            Playlist playlist = new UserPlaylist { App = this, Name = playlistName, Kind = ITPlaylistKind.ITPlaylistKindUser };
            lock (source)
                source.Add(playlist);
            DatabaseChanged();
            return playlist;
        }

        /// <summary>
        /// In iTunes this opens the URL as a stream to play; this stub only writes the URL to the
        /// console and plays nothing.
        /// </summary>
        public void OpenURL(string url)
        {
            Console.WriteLine("OpenURL: " + url);
        }

        void DatabaseChanged()
        {
            // iTunes passes arrays of the deleted and changed object IDs, while this stub always
            // passes null for both, so a handler here can't learn what changed.
            _IiTunesEvents_OnDatabaseChangedEventEventHandler handler = OnDatabaseChangedEvent;
            if (handler != null)
                handler(null, null);
        }

        class Track : IITTrack
        {
            public iTunesApp App;
            public string Name { get; set; }
            public string Artist { get; set; }
            public string Album { get; set; }
            public int PlayedCount { get; set; }
            public int Rating { get; set; }

            public void Play()
            {
                App.current = this;
                Console.WriteLine("Playing: " + Artist + " - " + Name);
                _IiTunesEvents_OnPlayerPlayEventEventHandler handler = App.OnPlayerPlayEvent;
                if (handler != null)
                    handler(this);
            }
        }

        /// <summary>
        /// Enumerates a copy, so lists may change while a caller walks them.
        /// </summary>
        class TrackList : List<Track>, IITTrackCollection
        {
            IITTrack IITTrackCollection.this[int index]
            {
                get { lock (this) return this[index - 1]; }
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                lock (this) return ToArray().GetEnumerator();
            }
        }

        /// <summary>
        /// As in iTunes, the library playlist is no user playlist; UserPlaylist adds those members.
        /// </summary>
        class Playlist : IITLibraryPlaylist
        {
            public iTunesApp App;
            public readonly TrackList List = new TrackList();
            public string Name { get; set; }
            public ITPlaylistKind Kind { get; set; }

            public IITTrackCollection Tracks
            {
                get { return List; }
            }

            public IITTrackCollection Search(string searchText, ITPlaylistSearchField searchFields)
            {
                string text = searchText.ToLowerInvariant();
                TrackList found = new TrackList();
                foreach (Track track in (IEnumerable)List)
                {
                    string field = searchFields == ITPlaylistSearchField.ITPlaylistSearchFieldArtists ? track.Artist : track.Name;
                    if (field.ToLowerInvariant().Contains(text))
                        found.Add(track);
                }
                return found.Count == 0 ? null : found;
            }

            public void PlayFirstTrack()
            {
                if (List.Count > 0)
                    List[0].Play();
            }
        }

        class UserPlaylist : Playlist, IITUserPlaylist
        {
            /// <summary>
            /// This is fixed at None in this stub, whereas iTunes reports each user playlist's own
            /// special kind.
            /// </summary>
            public ITUserPlaylistSpecialKind SpecialKind
            {
                get { return ITUserPlaylistSpecialKind.ITUserPlaylistSpecialKindNone; }
            }

            /// <summary>
            /// iTunes returns a new track object that belongs to this playlist, but this stub
            /// returns the argument itself, so one object stands in the library and in every
            /// playlist it was added to.
            /// </summary>
            public IITTrack AddTrack(object iTrackToAdd)
            {
                lock (List)
                    List.Add((Track)iTrackToAdd);
                App.DatabaseChanged();
                return (IITTrack)iTrackToAdd;
            }

            public void Delete()
            {
                lock (App.source)
                    App.source.Remove(this);
                App.DatabaseChanged();
            }
        }

        class Source : List<Playlist>, IITSource, IITPlaylistCollection
        {
            public IITPlaylistCollection Playlists
            {
                get { return this; }
            }

            public IITPlaylist get_ItemByName(string name)
            {
                lock (this) return Find(delegate(Playlist p) { return p.Name == name; });
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                lock (this) return ToArray().GetEnumerator();
            }
        }
    }
}

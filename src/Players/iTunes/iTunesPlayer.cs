using System;
using System.Collections.Generic;
using iTunesLib;

namespace Mobster.Players.iTunes
{
    class iTunesPlayer : IPlayer
    {
        /// <summary>
        /// Format template whose {0} and {1} slots are filled with the song's artist and name by
        /// Rest.FormatURLNormal in LaunchStore(Song).
        /// </summary>
        const string itms = "http://click.linksynergy.com/fs-bin/stat?id=AFFILIATE_ID_PLACEHOLDER&offerid=78941&type=3&subid=0&tmpid=1826&RD_PARM1=http%253A%252F%252Fphobos.apple.com%252FWebObjects%252FMZSearch.woa%252Fwa%252Fcom.apple.jingle.search.DirectAction%252FadvancedSearchResults%253FartistTerm%253D{0}%2526songTerm%253D{1}%2526originStoreFront%253D143441%26partnerId%3D30";

        iTunesLib.iTunesApp iTunes;
        ITrackCollection tracks;
        IPlaylistCollection playlists;

        public iTunesPlayer()
        {
            // The collections and event hooks below all use this instance, so it has to be created
            // first.
            iTunes = new iTunesApp();
            tracks = new iTunesTrackCollection(iTunes.LibraryPlaylist.Tracks);
            playlists = new iTunesPlaylistCollection(iTunes);
            iTunes.OnPlayerPlayEvent += new _IiTunesEvents_OnPlayerPlayEventEventHandler(iTunes_OnPlayerEvent);
            iTunes.OnDatabaseChangedEvent += new _IiTunesEvents_OnDatabaseChangedEventEventHandler(iTunes_OnDatabaseChangedEvent);
        }

        #region Events

        private event OnCurrentTrackChanged currentTrackChanged;
        /// <summary>
        /// The add and remove accessors only forward to the private event, so subscribers are
        /// stored in currentTrackChanged and are raised only from iTunes_OnPlayerEvent.
        /// </summary>
        public event OnCurrentTrackChanged CurrentTrackChanged
        {
            add
            {
                currentTrackChanged += value;
            }
            remove
            {
                currentTrackChanged -= value;
            }
        }

        private event OnDatabaseChanged databaseChanged;
        public event OnDatabaseChanged DatabaseChanged
        {
            add
            {
                databaseChanged += value;
            }
            remove
            {
                databaseChanged -= value;
            }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// The deleted and changed ID arguments are ignored, so subscribers learn only that the
        /// database changed, not what changed.
        /// </summary>
        private void iTunes_OnDatabaseChangedEvent(object deletedObjectIDs, object changedObjectIDs)
        {
            Console.WriteLine("Database Changed Event");
            // The null check skips raising the event when no handler is subscribed.
            if (databaseChanged != null)
                databaseChanged();
        }

        private void iTunes_OnPlayerEvent(object obj)
        {
            Console.WriteLine("Player Play Event");
            if (currentTrackChanged != null)
                currentTrackChanged();
        }
        #endregion

        #region Properties
        public ITrack CurrentTrack
        {
            get 
            {
                // When iTunes has no current track this returns null; otherwise each read builds a
                // new iTunesTrack wrapper.
                IITTrack track = iTunes.CurrentTrack;
                if (track != null)
                    return new iTunesTrack(track);
                else
                    return null;
            }
        }
        public ITrackCollection Tracks
        {
            get { return tracks; }
        }
        public IPlaylistCollection Playlists
        {
            get { return playlists; }
        }
        #endregion

        #region Song Methods
        public Song GetSong(string artist, string name)
        {
            // Fetches every song by the artist, then returns the first whose name matches after
            // normalization, or null if none matches.
            foreach (Song song in GetSongs(artist))
            {
                if (Utils.CompareNormalized(name, song.Name))
                    return song;
            }
            return null;
        }

        public List<Song> GetSongs(string artist)
        {
            List<Song> songs = new List<Song>();
            ITPlaylistSearchField field = ITPlaylistSearchField.ITPlaylistSearchFieldArtists;
            // Each search result is checked again with CompareNormalized, so only tracks whose
            // artist compares equal are kept. A null or empty result gives an empty list, never
            // null.
            IITTrackCollection tracks = iTunes.LibraryPlaylist.Search(artist, field);
            if (tracks != null)
            {
                if (tracks.Count > 0)
                {
                    foreach (IITTrack track in tracks)
                    {
                        if (Utils.CompareNormalized(artist, track.Artist))
                            songs.Add(new Song(new iTunesTrack(track)));
                    }
                }
            }
            return songs;
        }
        #endregion

        #region Track Methods

        /// <summary>
        /// The parameter order is name then artist, the reverse of GetSong. The search runs on song
        /// names, and the first track whose name and artist both match is returned, else null.
        /// </summary>
        public ITrack GetTrack(string name, string artist)
        {
            ITPlaylistSearchField field = ITPlaylistSearchField.ITPlaylistSearchFieldSongNames;
            IITTrackCollection tracks = iTunes.LibraryPlaylist.Search(name, field);
            if (tracks != null)
            {
                foreach (IITTrack track in tracks)
                {
                    if (Utils.CompareNormalized(name, track.Name) && Utils.CompareNormalized(artist, track.Artist))
                        return new iTunesTrack(track);
                }
            }
            return null;
        }

        #endregion

        public void PlaySongs(List<Song> songs)
        {
            // Adds a playlist named "Mobster" that holds the given songs, then starts playing it.
            IPlaylist tempPlaylist = playlists.Add("Mobster", songs);
            tempPlaylist.Play();
        }

        /// <summary>
        /// Private overload that hands a ready URL to iTunes to open.
        /// </summary>
        private void LaunchStore(string url)
        {
            iTunes.OpenURL(url);
        }

        public void LaunchStore(Song song)
        {
            string url, page;
            url = Rest.FormatURLNormal(itms, song.Artist, song.Name);
            page = Rest.Get(url);
            if (page.Contains("\'itms://"))
            {
                int start = page.IndexOf("\'itms://");
                int end = page.IndexOf("\'", start + 1);
                url = page.Substring(start + 1, end - start - 1);
                LaunchStore(url);
            }
        }
    }
}

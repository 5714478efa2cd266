/*
 * Checks the player wrappers against the stub library: the artist lookup, the lookup by name and
 * artist, a Song finding its library track, a playlist being replaced when its name is reused, the
 * library playlist being hidden, and zero-based indexing. Every test shares Player.Current, so
 * playlists added in one test stay for the tests after it. That is why the replacement test counts
 * from the number it reads first.
 */
using System.Collections.Generic;
using Mobster.Players;
using NUnit.Framework;

namespace Mobster.Tests
{
    /// <summary>
    /// The player classes over the iTunes stand-in, reading stubs/iTunesLib/library.txt.
    /// </summary>
    [TestFixture]
    public class ITunesPlayerTests
    {
        /// <summary>
        /// Formats each track as artist - name, so a whole result can be compared in order with one
        /// expected array.
        /// </summary>
        static List<string> Names(IEnumerable<ITrack> tracks)
        {
            List<string> names = new List<string>();
            foreach (ITrack track in tracks)
                names.Add(track.Artist + " - " + track.Name);
            return names;
        }

        /// <summary>
        /// Gives Song lists the same format.
        /// </summary>
        static List<string> Names(List<Song> songs)
        {
            List<string> names = new List<string>();
            foreach (Song song in songs)
                names.Add(song.Artist + " - " + song.Name);
            return names;
        }

        [Test]
        public void GetSongsKeepsOnlyTheExactArtist()
        {
            // The lower-case query still matches. The stub's Search returns every artist that
            // contains the text, so this list shows that the player keeps only equal artists, in
            // library order.
            Assert.AreEqual(new[] { "Copper Fox - Open Road", "Copper Fox - Gasoline Sunset", "Copper Fox - Foxglove" },
                Names(Player.Current.GetSongs("copper fox")));
            Assert.IsEmpty(Player.Current.GetSongs("Nobody Known"));
        }

        [Test]
        public void GetTrackNeedsNameAndArtist()
        {
            // Two tracks share this name, and the artist decides which album comes back. The name
            // matches whatever its case.
            Assert.AreEqual("Compass", Player.Current.GetTrack("Northern Lights", "Northbound").Album);
            Assert.AreEqual("Harbor Lights", Player.Current.GetTrack("northern lights", "The Lanterns").Album);
            // The result is null unless one track matches both the name and the artist.
            Assert.IsNull(Player.Current.GetTrack("Northern Lights", "Static Bloom"));
            Assert.IsNull(Player.Current.GetTrack("Nowhere", "Northbound"));
        }

        [Test]
        public void SongFindsItsTrackByNameAndArtist()
        {
            Song song = new Song("Paper Moon", "The Lanterns", "Harbor Lights");
            Assert.IsTrue(song.HasTrack);
            // The stub's play count and rating columns come through as PlayCount and Rating.
            Assert.AreEqual(12, song.Track.PlayCount);
            Assert.AreEqual(80, song.Track.Rating);
            Assert.IsFalse(new Song("Paper Moon", "Mira Vale", "Quiet Hours").HasTrack);
        }

        [Test]
        public void AddReplacesASameNamedPlaylist()
        {
            IPlaylistCollection playlists = Player.Current.Playlists;
            int count = playlists.Count;
            int changes = 0;
            // Counts DatabaseChanged raises. The handler is removed in finally so that a failed
            // assertion doesn't leave it attached to the shared player.
            OnDatabaseChanged handler = delegate { changes++; };
            Player.Current.DatabaseChanged += handler;
            try
            {
                playlists.Add("Mix", Player.Current.GetSongs("Northbound"));
                Assert.AreEqual(count + 1, playlists.Count);
                // When the same name is added again, the count must stay one above the start and
                // the contents become the second artist's songs.
                playlists.Add("Mix", Player.Current.GetSongs("Static Bloom"));
            }
            finally
            {
                Player.Current.DatabaseChanged -= handler;
            }
            Assert.AreEqual(count + 1, playlists.Count);
            Assert.AreEqual(new[] { "Static Bloom - Neon Rain", "Static Bloom - Signal Lost" }, Names(playlists["Mix"].Tracks));
            Assert.Greater(changes, 0);
        }

        [Test]
        public void PlaylistsHoldOnlyUserPlaylistsAndMatchExactArtists()
        {
            // The stub's source holds a playlist named Library, but the wrapper leaves the library
            // playlist out, so the name gives null until a user playlist takes it.
            Assert.IsNull(Player.Current.Playlists["Library"]);
            Player.Current.Playlists.Add("Library", new List<Song>());
            Assert.AreEqual(0, Player.Current.Playlists["Library"].Tracks.Count);
            // Adding that user playlist leaves the library's 13 tracks as they were.
            Assert.AreEqual(13, Player.Current.Tracks.Count);
            Assert.IsTrue(Player.Current.Playlists["Road Trip"].ContainsArtist("Copper Fox"));
            Assert.IsFalse(Player.Current.Playlists["Late Night"].ContainsArtist("Copper Fox"));
            Assert.IsTrue(Player.Current.Playlists["Late Night"].ContainsArtist("mira vale"));
        }

        [Test]
        public void TrackCollectionsAreZeroBasedInFileOrder()
        {
            ITrackCollection tracks = Player.Current.Tracks;
            Assert.AreEqual(13, tracks.Count);
            Assert.AreEqual("Paper Moon", tracks.FirstTrack.Name);
            // Index 12 is the 13th and last track. The stub's own indexer is one-based, so the
            // wrapper shifts every index by one.
            Assert.AreEqual("Signal Lost", tracks[12].Name);
            Assert.AreEqual("The Lanterns - Paper Moon", Names(Player.Current.Playlists["Road Trip"].Tracks)[0]);
        }
    }
}

/*
 * NUnit tests that call the Fennonor client and check either what comes back or what the server
 * stored. The fixture derives from KeepsLogin. Tests that need an account call
 * Options.Value.SetLogin first, and the stats test reads the upload back through
 * TestSupport.Server.GetStats.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Mobster.Players;
using NUnit.Framework;

namespace Mobster.Tests
{
    [TestFixture]
    public class FennonorTests : KeepsLogin
    {
        static List<string> Names(List<Artist> artists)
        {
            // Reduces the results to names so the assertion compares both names and order.
            return artists.ConvertAll(a => a.Name);
        }

        [Test]
        public void RecommendedArtistsMostSharedFirst()
        {
            // The expected order follows the server's Recommendations ranking: more playlists
            // holding both artists first, ties sorted by name ignoring case.
            CollectionAssert.AreEqual(new[] { "Mira Vale", "The Lanterns", "Northbound" },
                Names(Fennonor.Online.GetRecommendedArtists("Copper Fox")));
        }

        [Test]
        public void RecommendedPlaylistsHoldTheArtist()
        {
            // The lowercase query still matches because the server compares artists after
            // Normalize, which lowercases them and drops everything but letters and digits.
            List<PlaylistInfo> playlists = Fennonor.Online.GetRecommendedPlaylists("northbound");
            Assert.AreEqual(1, playlists.Count);
            Assert.AreEqual("Road Songs", playlists[0].Name);
            Assert.AreEqual("alice", playlists[0].Creator);
            Assert.AreEqual("Windows down, volume up.", playlists[0].Description);
            // AreEquivalent ignores order. The server merges every user's tags for a playlist and
            // sorts them ordinally.
            CollectionAssert.AreEquivalent(new[] { "driving", "road" }, playlists[0].Tags);
        }

        [Test]
        public void DownloadXspfReadsTracksAndTagsByUser()
        {
            PlaylistInfo info = new PlaylistInfo();
            info.Name = "Night Owls";
            info.Creator = "alice";
            Xspf xspf = Fennonor.Online.DownloadXspf(info);
            Assert.AreEqual("For the hours after midnight.", xspf.Description);
            Assert.IsTrue(xspf.OnFennonor);
            // The server builds the info link with Uri.EscapeDataString, so the space in the name
            // becomes %20.
            Assert.AreEqual("http://www.fennonor.com/user/alice/playlist/Night%20Owls", xspf.Info);
            Assert.AreEqual(6, xspf.Songs.Count);
            Assert.AreEqual("Static Bloom", xspf.Songs[1].Artist);
            CollectionAssert.AreEquivalent(new[] { "night", "mellow" }, xspf.GetTags("alice"));
        }

        [Test]
        public void TagPlaylistReplacesTheUsersTags()
        {
            Options.Value.SetLogin("bob", "foxtrot7");
            PlaylistInfo info = new PlaylistInfo();
            info.Name = "Road Songs";
            info.Creator = "alice";
            Fennonor.Online.TagPlaylist(info.Name, info.Creator, new[] { "cruise", "summer" });
            Fennonor.Online.TagPlaylist(info.Name, info.Creator, new[] { "highway" });
            Xspf xspf = Fennonor.Online.DownloadXspf(info);
            // The second call replaces bob's tags rather than adding to them, because the server's
            // SetTags overwrites that user's entry. Alice's tags are kept apart by user and stay
            // as they were.
            CollectionAssert.AreEquivalent(new[] { "highway" }, xspf.GetTags("bob"));
            CollectionAssert.AreEquivalent(new[] { "road", "driving" }, xspf.GetTags("alice"));
        }

        [Test]
        public void StatsUploadSendsThePlayersTracks()
        {
            Options.Value.SetLogin("bob", "foxtrot7");
            TestSupport.Call(new StatsAutoUploader(), "Upload", true);
            List<string[]> rows = TestSupport.Server.GetStats("bob");
            Assert.AreEqual(Player.Current.Tracks.Count, rows.Count);
            ITrack first = Player.Current.Tracks[0];
            // The server splits each uploaded line on tabs, so this column order must match what
            // the uploader writes: artist, name, play count, album, rating.
            CollectionAssert.AreEqual(new[] { first.Artist, first.Name, first.PlayCount.ToString(), first.Album, first.Rating.ToString() }, rows[0]);
            Assert.That(Options.Value.LastUploadDateTime > DateTime.Now.AddMinutes(-1));
        }

        [Test]
        public void LaunchStoreOpensTheItmsSearch()
        {
            StringWriter output = new StringWriter();
            TextWriter console = Console.Out;
            // Console output is captured so the test can read the OpenURL line that LaunchStore
            // prints. Restoring it in finally keeps later output on the real console even if the
            // call throws.
            Console.SetOut(output);
            try
            {
                Player.Current.LaunchStore(new Song("Paper Moon", "The Lanterns", "Harbor Lights"));
            }
            finally
            {
                Console.SetOut(console);
            }
            // Spaces come out as %20 because the server's store page undoes the double encoding of
            // RD_PARM1 without reading + as a space, then escapes spaces again.
            StringAssert.Contains("OpenURL: itms://phobos.apple.com/WebObjects/MZSearch.woa/wa/com.apple.jingle.search.DirectAction/"
                + "advancedSearchResults?artistTerm=The%20Lanterns&songTerm=Paper%20Moon&", output.ToString());
        }
    }
}

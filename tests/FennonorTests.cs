using System;
using System.Collections.Generic;
using System.IO;
using Mobster.Players;
using NUnit.Framework;

namespace Mobster.Tests
{
    [TestFixture]
    public class FennonorTests
    {
        static List<string> Names(List<Artist> artists)
        {
            return artists.ConvertAll(a => a.Name);
        }

        [Test]
        public void UsernameExistsOnlyForKnownUsers()
        {
            Assert.IsTrue(Fennonor.Online.UsernameExists("alice"));
            Assert.IsFalse(Fennonor.Online.UsernameExists("nobody"));
        }

        [Test]
        public void ValidateLoginChecksPassword()
        {
            Assert.IsTrue(Fennonor.Online.ValidateLogin("alice", "lantern42"));
            Assert.IsFalse(Fennonor.Online.ValidateLogin("alice", "wrong"));
        }

        [Test]
        public void SignupCreatesUser()
        {
            Assert.IsFalse(Fennonor.Online.UsernameExists("carol"));
            Fennonor.Online.Signup("carol", "pass word");
            Assert.IsTrue(Fennonor.Online.ValidateLogin("carol", "pass word"));
        }

        [Test]
        public void PostedPlaylistIsOnline()
        {
            Options.Value.SetLogin("bob", "foxtrot7");
            PlaylistInfo info = new PlaylistInfo();
            info.Name = "Late Night";
            info.Description = "After dark";
            info.Tags.Add("evening");
            Fennonor.Online.PostPlaylist(info, new List<ITrack>(Player.Current.Playlists["Late Night"].Tracks));
            Assert.IsTrue(Fennonor.Online.IsPlaylistOnline("Late Night"));
            PlaylistInfo online = Fennonor.Online.GetMyPlaylist("Late Night");
            Assert.AreEqual("After dark", online.Description);
            CollectionAssert.AreEqual(new[] { "evening" }, online.Tags);
            Xspf xspf = Fennonor.Online.DownloadXspf(online);
            Assert.AreEqual(5, xspf.Songs.Count);
            Assert.AreEqual("Two Fires", xspf.Songs[3].Name);
        }

        [Test]
        public void RecommendedArtistsMostSharedFirst()
        {
            CollectionAssert.AreEqual(new[] { "Mira Vale", "The Lanterns", "Northbound" },
                Names(Fennonor.Online.GetRecommendedArtists("Copper Fox")));
        }

        [Test]
        public void RecommendedPlaylistsHoldTheArtist()
        {
            List<PlaylistInfo> playlists = Fennonor.Online.GetRecommendedPlaylists("northbound");
            Assert.AreEqual(1, playlists.Count);
            Assert.AreEqual("Road Songs", playlists[0].Name);
            Assert.AreEqual("alice", playlists[0].Creator);
            Assert.AreEqual("Windows down, volume up.", playlists[0].Description);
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
            CollectionAssert.AreEquivalent(new[] { "highway" }, xspf.GetTags("bob"));
            CollectionAssert.AreEquivalent(new[] { "road", "driving" }, xspf.GetTags("alice"));
        }

        [Test]
        public void UpdateStatsStoresTheRows()
        {
            Fennonor.Online.UpdateStats("alice", "lantern42", "The Lanterns\tPaper Moon\t12\tHarbor Lights\t80\nCopper Fox\tOpen Road\t15\tDust and Chrome\t80\n");
            List<string[]> rows = TestSupport.Server.GetStats("alice");
            Assert.AreEqual(2, rows.Count);
            CollectionAssert.AreEqual(new[] { "Copper Fox", "Open Road", "15", "Dust and Chrome", "80" }, rows[1]);
        }

        [Test]
        public void LaunchStoreOpensTheItmsSearch()
        {
            StringWriter output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            try
            {
                Player.Current.LaunchStore(new Song("Paper Moon", "The Lanterns", "Harbor Lights"));
            }
            finally
            {
                Console.SetOut(console);
            }
            StringAssert.Contains("OpenURL: itms://phobos.apple.com/WebObjects/MZSearch.woa/wa/com.apple.jingle.search.DirectAction/"
                + "advancedSearchResults?artistTerm=The%20Lanterns&songTerm=Paper%20Moon&", output.ToString());
        }

        [Test]
        public void CheckForUpdatesSaysUpToDate()
        {
            List<string> messages = TestSupport.Messages(() => MobsterUpdater.CheckForUpdates(true));
            Assert.AreEqual(1, messages.Count);
            StringAssert.Contains("up to date", messages[0]);
        }
    }
}

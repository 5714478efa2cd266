/*
 * Checks the playlist tab and the publish form against the player's playlists and the online
 * service, and the KeepsLogin base class saves and restores the login around each test.
 * ShowControl forces a handle, sets the artist and pumps until a named row appears. Row finds rows
 * by the playlist name held in their Tag. Publish calls the publish handler through reflection and
 * returns the message boxes it raised, which TestSupport.Messages closes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Mobster.Controls;
using Mobster.Forms;
using Mobster.Players;
using NUnit.Framework;

namespace Mobster.Tests
{
    [TestFixture]
    public class PublishTests : KeepsLogin
    {
        static ITunesPlaylistControl ShowControl(string artist, string waitFor)
        {
            ITunesPlaylistControl control = new ITunesPlaylistControl();
            // Reading Handle creates the window handle, so the control can handle messages without
            // being placed on a form.
            Assert.AreNotEqual(IntPtr.Zero, control.Handle);
            control.Artist = artist;
            TestSupport.Pump(() => Row(control, waitFor) != null);
            return control;
        }

        static ListViewItem Row(ITunesPlaylistControl control, string name)
        {
            // Matches on Tag rather than on visible text; the cast means a row whose Tag is not a
            // string would throw here.
            foreach (ListViewItem item in TestSupport.Get<BufferedListView>(control, "listView").Items)
                if ((string)item.Tag == name)
                    return item;
            return null;
        }

        static List<string> Publish(PublishPlaylistForm form)
        {
            return TestSupport.Messages(() => TestSupport.Call(form, "publishButton_Click", form, EventArgs.Empty));
        }

        [Test]
        public void TabListsPlaylistsOfTheArtist()
        {
            Options.Value.SetLogin("alice", "lantern42");
            ITunesPlaylistControl control = ShowControl("Static Bloom", "Late Night");
            List<string> expected = new List<string>(), shown = new List<string>();
            // Expected names come from the player itself rather than a fixed list, and
            // AreEquivalent ignores order.
            foreach (IPlaylist playlist in Player.Current.Playlists)
                if (playlist.ContainsArtist("Static Bloom"))
                    expected.Add(playlist.Name);
            foreach (ListViewItem item in TestSupport.Get<BufferedListView>(control, "listView").Items)
                shown.Add(item.SubItems[1].Text);
            CollectionAssert.AreEquivalent(expected, shown);
            Assert.AreEqual("Offline", Row(control, "Late Night").ImageKey);
            // The count column is compared as text with the player's track count for the same
            // playlist.
            Assert.AreEqual(Player.Current.Playlists["Late Night"].Tracks.Count.ToString(), Row(control, "Late Night").SubItems[2].Text);
            control.Dispose();
        }

        [Test]
        public void PublishedPlaylistIsStoredAndMarkedOnline()
        {
            Options.Value.SetLogin("alice", "lantern42");
            ITunesPlaylistControl control = ShowControl("Copper Fox", "Road Trip");
            PublishPlaylistForm form = new PublishPlaylistForm("Road Trip");
            form.Show();
            TestSupport.Get<TextBox>(form, "descriptionTextBox").Text = "Songs for the car.";
            TestSupport.Get<TextBox>(form, "tagsTextBox").Text = "car summer";
            List<string> messages = Publish(form);
            // Exactly one message box is expected, and the form disposes itself after a successful
            // publish.
            Assert.AreEqual(1, messages.Count);
            StringAssert.Contains("published", messages[0]);
            Assert.IsTrue(form.IsDisposed);

            // Reads the playlist back from the server to check the description, the
            // space-separated tags split into two entries, and the track count of the downloaded
            // XSPF.
            PlaylistInfo info = Fennonor.Online.GetMyPlaylist("Road Trip");
            Assert.AreEqual("Songs for the car.", info.Description);
            CollectionAssert.AreEquivalent(new[] { "car", "summer" }, info.Tags);
            Assert.AreEqual(Player.Current.Playlists["Road Trip"].Tracks.Count, Fennonor.Online.DownloadXspf(info).Songs.Count);
            // Pumped rather than asserted at once, because the row's icon may only change to
            // Online after the list refreshes.
            TestSupport.Pump(() => Row(control, "Road Trip") != null && Row(control, "Road Trip").ImageKey == "Online");
            control.Dispose();
        }

        [Test]
        public void PublishingWithoutLoginSendsNothing()
        {
            // An empty password must count as not logged in: one message asking to log in, no
            // request, and the form stays open.
            Options.Value.SetLogin("alice", "");
            PublishPlaylistForm form = new PublishPlaylistForm("Road Trip");
            form.Show();
            // Captured console output must not mention postPlaylist, which shows no publish
            // request was written.
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            List<string> messages;
            try
            {
                messages = Publish(form);
            }
            finally
            {
                Console.SetOut(console);
            }
            Assert.AreEqual(1, messages.Count);
            StringAssert.Contains("log in", messages[0]);
            StringAssert.DoesNotContain("postPlaylist", output.ToString());
            Assert.IsFalse(form.IsDisposed);
            form.Close();
        }

        [Test]
        public void UnknownPlaylistGivesMessage()
        {
            PublishPlaylistForm form = new PublishPlaylistForm("No Such Playlist");
            // Show runs inside Messages because the unknown name raises a box while the form
            // opens; the form then closes itself, which Pump waits for.
            List<string> messages = TestSupport.Messages(() =>
            {
                form.Show();
                TestSupport.Pump(() => form.IsDisposed);
            });
            Assert.AreEqual(1, messages.Count);
            StringAssert.Contains("No Such Playlist", messages[0]);
        }
    }
}

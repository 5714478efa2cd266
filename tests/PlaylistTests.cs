/*
 * Runs the related-playlist control and the playlist form against the online service and the stub
 * library. The tests cover listing recommendations for an artist, listing a chosen playlist's
 * songs with library marks, showing a downloaded playlist, playing it, saving tags, and turning
 * away bad files. Some results appear only after messages are pumped, so each check first pumps
 * until the state it waits for is there. Private controls, fields and handlers are reached by name
 * through TestSupport.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Mobster.Controls;
using Mobster.Players;
using NUnit.Framework;

namespace Mobster.Tests
{
    [TestFixture]
    public class PlaylistTests : KeepsLogin
    {
        /// <summary>
        /// Reading Handle creates the window handle before any search starts. The artist is set to
        /// another value first so that the wanted search is the newer of two. The wait ends only
        /// when the first row carries a tag, not when the first row merely exists.
        /// </summary>
        static BufferedListView ShowPlaylists(RelatedPlaylistControl control, string artist)
        {
            Assert.AreNotEqual(IntPtr.Zero, control.Handle);
            control.Artist = "Static Bloom";
            control.Artist = artist;
            BufferedListView list = TestSupport.Get<BufferedListView>(control, "playlistListView");
            TestSupport.Pump(() => list.Items.Count > 0 && list.Items[0].Tag != null);
            return list;
        }

        /// <summary>
        /// Finds a row by its playlist name, or gives null when no row has that name.
        /// </summary>
        static ListViewItem Row(BufferedListView list, string name)
        {
            foreach (ListViewItem item in list.Items)
                if (((PlaylistInfo)item.Tag).Name == name)
                    return item;
            return null;
        }

        static PlaylistForm ShowForm(string creator, string name)
        {
            PlaylistInfo info = new PlaylistInfo();
            info.Creator = creator;
            info.Name = name;
            PlaylistForm form = new PlaylistForm(Fennonor.Online.DownloadPlaylistFile(info));
            form.Show();
            return form;
        }

        [Test]
        public void ControlListsRecommendedPlaylistsOfNewestSearch()
        {
            RelatedPlaylistControl control = new RelatedPlaylistControl();
            BufferedListView list = ShowPlaylists(control, "Copper Fox");
            ListViewItem row = Row(list, "Quiet Corner");
            // The columns are read by index: the creator is in 2, the tag in 3, and the
            // description is shown as the tooltip.
            Assert.AreEqual("bob", row.SubItems[2].Text);
            Assert.AreEqual("calm", row.SubItems[3].Text);
            Assert.AreEqual("Soft songs for reading.", row.ToolTipText);
            Assert.IsNotNull(Row(list, "Road Songs"));
            // A playlist that isn't among this artist's recommendations must be absent, including
            // any left over from the earlier search.
            Assert.IsNull(Row(list, "Night Owls"));

            control.Artist = "Nobody Here";
            // An unknown artist gives a message row in place of an empty list.
            TestSupport.Pump(() => list.Items[0].SubItems[1].Text == "No recommended playlists found.");
            // A blank artist clears the list at once, with no pumping.
            control.Artist = " ";
            Assert.AreEqual(0, list.Items.Count);
            control.Dispose();
        }

        [Test]
        public void SelectedPlaylistListsSongsMarkedInLibrary()
        {
            RelatedPlaylistControl control = new RelatedPlaylistControl();
            BufferedListView list = ShowPlaylists(control, "Copper Fox");
            TrackListView tracks = TestSupport.Get<TrackListView>(control, "trackListView");
            // The album column is hidden while the songs load and shown again afterwards, so the
            // album check covers a column that is filled only once it is turned back on.
            tracks.AlbumColumnVisible = false;
            Row(list, "Quiet Corner").Selected = true;
            TestSupport.Pump(() => tracks.Songs.Count > 0);
            tracks.AlbumColumnVisible = true;
            // allItems holds every row. ImageIndex 1 and 2 tell apart songs that are in the
            // library and songs that are not: the Play test below shows Slow Tide is in the
            // library and Still Water is not.
            List<ListViewItem> items = TestSupport.Get<List<ListViewItem>>(tracks, "allItems");
            Assert.AreEqual(4, items.Count);
            Assert.AreEqual("Slow Tide", items[0].SubItems[1].Text);
            Assert.AreEqual(1, items[0].ImageIndex);
            Assert.AreEqual("Harbor Lights", items[0].SubItems[3].Text);
            Assert.AreEqual("Still Water", items[3].SubItems[1].Text);
            Assert.AreEqual(2, items[3].ImageIndex);
            control.Dispose();
        }

        [Test]
        public void FormShowsTitleTagsAndSongs()
        {
            PlaylistForm form = ShowForm("bob", "Quiet Corner");
            Assert.AreEqual("Quiet Corner", form.Text);
            Assert.AreEqual("by bob", TestSupport.Get<Label>(form, "creatorLabel").Text);
            // Each tag is shown with its count in brackets.
            CollectionAssert.AreEqual(new[] { "calm (1)" }, TestSupport.Get<ListBox>(form, "tagListBox").Items);
            Assert.AreEqual(4, TestSupport.Get<TrackListView>(form, "trackListView").Songs.Count);
            form.Close();
        }

        [Test]
        public void PlayBuildsMobsterPlaylistOfLibrarySongs()
        {
            PlaylistForm form = ShowForm("bob", "Quiet Corner");
            // Calls the click handler directly. It builds the Mobster playlist from the chosen
            // playlist's songs that are in the library, in order, leaving out Still Water, and
            // plays the first.
            TestSupport.Call(form, "playButton_Click", form, EventArgs.Empty);
            List<string> names = new List<string>();
            foreach (ITrack track in Player.Current.Playlists["Mobster"].Tracks)
                names.Add(track.Name);
            CollectionAssert.AreEqual(new[] { "Slow Tide", "Glass River", "Foxglove" }, names);
            Assert.AreEqual("Slow Tide", Player.Current.CurrentTrack.Name);
            form.Close();
        }

        [Test]
        public void SavedTagsReachTheService()
        {
            // The tags are saved under this login, which the last assertion reads back.
            Options.Value.SetLogin("bob", "foxtrot7");
            PlaylistForm form = ShowForm("alice", "Night Owls");
            // Several tags are entered in one box, separated by spaces.
            TestSupport.Get<TextBox>(form, "tagTextBox").Text = "night late";
            List<string> messages = TestSupport.Messages(() => TestSupport.Call(form, "saveButton_Click", form, EventArgs.Empty));
            CollectionAssert.IsEmpty(messages);
            // night now has a count of 2 and is listed first.
            Assert.AreEqual("night (2)", TestSupport.Get<ListBox>(form, "tagListBox").Items[0]);
            form.Close();

            PlaylistInfo info = new PlaylistInfo();
            info.Creator = "alice";
            info.Name = "Night Owls";
            // A fresh download is read back here, and the saved tags come out as late night, which
            // is not the order they were typed in.
            Assert.AreEqual("late night", Fennonor.Online.DownloadXspf(info).GetTags("bob").MakeSpacedList());
        }

        [Test]
        public void MissingOrInvalidFileGivesMessage()
        {
            // This file exists but holds XML that is not a playlist, while the other path does not
            // exist at all.
            string invalid = Path.GetTempFileName();
            File.WriteAllText(invalid, "<foo/>");
            foreach (string path in new[] { "/no/such/file.xspf", invalid })
            {
                PlaylistForm form = new PlaylistForm(path);
                // For either path, Show reports one message that names the path and disposes the
                // form in place of showing it.
                List<string> messages = TestSupport.Messages(() => form.Show());
                Assert.AreEqual(1, messages.Count);
                StringAssert.Contains(path, messages[0]);
                Assert.IsTrue(form.IsDisposed);
            }
        }

        [Test]
        public void TagUrlPointsAtTagPage()
        {
            // A space in a tag is escaped as %20 in the page URL.
            Assert.AreEqual("http://www.fennonor.com/playlists/female%20vocalist", Fennonor.Online.MakeTagUrl("female vocalist"));
        }
    }
}

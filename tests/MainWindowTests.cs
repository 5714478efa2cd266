/*
 * Drives the main window through its private controls and handlers to check artist search, the
 * recommendation list, track listing, back navigation and following the player's current track.
 * One form is created and shown for the whole fixture, so each test starts with whatever list the
 * previous test left and searches again before waiting. Setup turns player watching off before the
 * form is built, and teardown closes the form before putting the saved value back.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Mobster.Controls;
using Mobster.Players;
using NUnit.Framework;

namespace Mobster.Tests
{
    [TestFixture]
    public class MainWindowTests
    {
        /// <summary>
        /// Value of WatchITunes before the fixture, written back in CloseForm.
        /// </summary>
        bool watch;
        MobsterForm form;
        TextBox search;
        RelatedArtistControl control;
        BufferedListView artists;

        [TestFixtureSetUp]
        public void ShowForm()
        {
            watch = Options.Value.WatchITunes;
            // Turned off before the form is created and shown; only WatchFollowsPlayingArtist
            // turns watching on, through the button, and turns it off again.
            Options.Value.WatchITunes = false;
            form = new MobsterForm();
            form.Show();
            search = TestSupport.Get<TextBox>(form, "searchTextBox");
            control = TestSupport.Get<RelatedArtistControl>(form, "relatedArtistControl");
            artists = TestSupport.Get<BufferedListView>(control, "artistListView");
        }

        [TestFixtureTearDown]
        public void CloseForm()
        {
            form.Close();
            Options.Value.WatchITunes = watch;
        }

        void Search(string artist)
        {
            search.Text = artist;
            // Invokes the private KeyDown handler with Return, the same path as pressing Enter in
            // the search box.
            TestSupport.Call(form, "searchTextBox_KeyDown", search, new KeyEventArgs(Keys.Return));
        }

        void WaitForArtists()
        {
            // Waits for a non-null Tag on the first row as well as for rows, since the tests read
            // Tag; fails through Pump after its default 10000 ms.
            TestSupport.Pump(() => artists.Items.Count > 0 && artists.Items[0].Tag != null);
        }

        ListViewItem Row(string name)
        {
            // Matches on the second column, returning the first matching row or null when no row
            // has that name.
            foreach (ListViewItem item in artists.Items)
                if (item.SubItems[1].Text == name)
                    return item;
            return null;
        }

        [Test]
        public void SearchListsRecommendedArtistsMarkedInPlayer()
        {
            // Two searches in a row; the assertions concern the list for the second artist, which
            // must leave that artist out and still show the first one.
            Search("Ghost Harbor");
            Search("Static Bloom");
            WaitForArtists();
            Assert.IsNull(Row("Static Bloom"));
            Assert.AreEqual(2, Row("Ghost Harbor").ImageIndex);
            Assert.AreEqual(1, Row("Mira Vale").ImageIndex);
            Assert.AreEqual("Mira Vale", ((Artist)Row("Mira Vale").Tag).Name);
        }

        [Test]
        public void SelectingArtistListsItsSongs()
        {
            TrackListView tracks = TestSupport.Get<TrackListView>(control, "trackListView");
            Search("Static Bloom");
            WaitForArtists();
            // The assertion follows at once with no Pump, so selecting a row fills the track list
            // synchronously, and deselecting clears it the same way.
            Row("Mira Vale").Selected = true;
            Assert.AreEqual(new[] { "Glass River", "Ember" }, tracks.Songs.ConvertAll(s => s.Name).ToArray());
            Row("Mira Vale").Selected = false;
            Assert.AreEqual(0, tracks.Songs.Count);
        }

        [Test]
        public void DoubleClickSearchesArtistAndBackReturns()
        {
            Search("Static Bloom");
            WaitForArtists();
            Row("Mira Vale").Selected = true;
            // Called directly after selecting a row, so the handler acts on the selected artist.
            TestSupport.Call(control, "artistListView_DoubleClick", artists, EventArgs.Empty);
            Assert.AreEqual("Mira Vale", search.Text);
            Assert.AreEqual("Mira Vale", control.Artist);
            WaitForArtists();

            // Back puts the previous search text back at once, while the list itself still has to
            // be waited for.
            TestSupport.Get<ToolStripSplitButton>(form, "backButton").PerformButtonClick();
            Assert.AreEqual("Static Bloom", search.Text);
            WaitForArtists();
            Assert.IsNotNull(Row("Ghost Harbor"));
        }

        [Test]
        public void EmptySearchShowsNoListAndNoRequest()
        {
            Search("Static Bloom");
            WaitForArtists();
            // Console output is captured during the blank search to check that nothing mentioning
            // recommendations is written.
            TextWriter stdout = Console.Out;
            StringWriter log = new StringWriter();
            Console.SetOut(log);
            try
            {
                Search("   ");
                // Pumps for a fixed 500 ms, because the condition only becomes true once the time
                // has passed; this gives any request a chance to start.
                DateTime end = DateTime.Now.AddMilliseconds(500);
                TestSupport.Pump(() => DateTime.Now > end);
            }
            finally
            {
                Console.SetOut(stdout);
            }
            Assert.AreEqual(0, artists.Items.Count);
            StringAssert.DoesNotContain("recommendations", log.ToString());
        }

        [Test]
        public void WatchFollowsPlayingArtist()
        {
            ToolStripButton watchButton = TestSupport.Get<ToolStripButton>(form, "watchButton");
            // Track playing before the test, played again in finally so the player ends where it
            // started.
            ITrack before = Player.Current.CurrentTrack;
            Search("Static Bloom");
            watchButton.PerformClick();
            try
            {
                Assert.AreEqual(before.Artist, search.Text);
                // Picks an artist that differs from the current one, so playing it has to change
                // the search text.
                string other = before.Artist == "Static Bloom" ? "Northbound" : "Static Bloom";
                Player.Current.GetSongs(other)[0].Track.Play();
                Assert.AreEqual(other, search.Text);
                Assert.AreEqual(other, control.Artist);
            }
            finally
            {
                // The second click turns watching back off.
                watchButton.PerformClick();
                before.Play();
            }
        }
    }
}

/*
 * Drives the artist search. The text in the search box is the current query, and SearchRelated
 * passes it to the three result controls and records it in a back/forward history kept in two
 * stacks. A search starts from the Search button, from Enter in the box, from a double-click in
 * the related-artist control, or from a change of the player's current track while watching is on.
 * The constructor starts two background workers: one gathers the artists of the player's tracks
 * for the box's autocomplete list, and the other runs the stats uploader.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Mobster.Players;

namespace Mobster
{
    public partial class MobsterForm : Form
    {
        public MobsterForm()
        {
            // The designer-created controls must exist before any of the lines below touch them.
            InitializeComponent();
            watchButton.Checked = Options.Value.WatchITunes;
            relatedArtistControl.ArtistDoubleClick += new Mobster.Controls.OnArtistDoubleClick(Search);

            // init iTunes
            Player.Current.CurrentTrackChanged += new OnCurrentTrackChanged(player_CurrentTrackChanged);
            artistListLoader.RunWorkerAsync();
            statsAutoUploader.RunWorkerAsync();
            // Runs a first search for the playing track, but only if watching is enabled.
            SearchCurrentTrack();
        }

        private void searchButton_Click(object sender, EventArgs e)
        {
            SearchRelated();
        }

        void player_CurrentTrackChanged()
        {
            Console.WriteLine("Player Current Track Changed");
            // SearchCurrentTrack moves itself onto the UI thread, so this handler does not need
            // to.
            SearchCurrentTrack();
        }

        private void iTunesWatchButton_CheckedChanged(object sender, EventArgs e)
        {
            SearchCurrentTrack();
        }

        private void searchTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                searchTextBox.Text = searchTextBox.Text.Trim();
                // Selecting the text lets the next thing typed replace the whole query.
                searchTextBox.SelectAll();
                SearchRelated();
            }
        }

        private delegate void SearchCurrentTrackCallback();
        private void SearchCurrentTrack()
        {
            // When called from a non-UI thread, this re-runs itself through Invoke on the form's
            // thread and then returns.
            if (searchTextBox.InvokeRequired)
            {
                this.Invoke(new SearchCurrentTrackCallback(SearchCurrentTrack));
                return;
            }
            if (Options.Value.WatchITunes)
            {
                ITrack track = Player.Current.CurrentTrack;
                if (track != null)
                {
                    Console.WriteLine("has track");
                    string trackArtist = searchTextBox.Text;
                    string currentTrackArtist = track.Artist;

                    // The search runs only when the playing artist differs from the box text, so
                    // repeated track events for the same artist add no history entries.
                    if (!Utils.Equals(trackArtist, currentTrackArtist))
                    {
                        searchTextBox.Text = currentTrackArtist;
                        SearchRelated();
                    }
                }
            }
        }

        public void Search(string artist)
        {
            // An artist that is already in the box is ignored, so it causes no new search and no
            // new history entry.
            if (!Utils.Equals(artist, searchTextBox.Text))
            {
                searchTextBox.Text = artist;
                SearchRelated();
            }
        }

        private void SearchRelated()
        {
            SearchRelated(false, false);
        }

        /// <summary>
        /// A new search moves the old current artist onto the back stack and clears the forward
        /// stack. For example, with current "A", searching "B" pushes "A", empties the forward
        /// stack and sets current to "B". The back and forward handlers pass a flag because they
        /// have already rearranged both stacks themselves, and only currentArtist still needs
        /// updating.
        /// </summary>
        private void SearchRelated(bool backButtonClick, bool forwardButtonClick)
        {
            String artist = searchTextBox.Text;
            Console.WriteLine("searching related: " + artist);
            relatedArtistControl.Artist = artist;
            relatedPlaylistControl.Artist = artist;
            iTunesPlaylistControl.Artist = artist;

            if (!backButtonClick && !forwardButtonClick)
            {

                // On the first search there is no current artist yet, so nothing is pushed.
                if (Utils.HasContent(currentArtist))
                {
                    previousArtists.Push(currentArtist);
                }

                nextArtists.Clear();
            }
            currentArtist = artist;

            buildNavButtons();
        }

        private void settingsButton_Click(object sender, EventArgs e)
        {
            OptionsForm optionsForm = new OptionsForm();
            optionsForm.ShowDialog();
        }

        private void buildNavButtons()
        {

            backButton.DropDownItems.Clear();
            // Copying a Stack lists it from the top down, so index 0 is the most recent artist.
            // Each menu shows at most 10 entries, and Tag keeps that depth for the click handlers.
            List<string> previousArtistList = new List<string>(previousArtists);
            for (int i = 0; i < previousArtistList.Count && i < 10; i++)
            {
                ToolStripMenuItem menuItem = new ToolStripMenuItem();
                menuItem.Text = previousArtistList[i];
                menuItem.Tag = i;
                menuItem.Click += new EventHandler(backButton_ButtonClick);
                backButton.DropDownItems.Add(menuItem);
            }



            forwardButton.DropDownItems.Clear();
            List<string> nextArtistList = new List<string>(nextArtists);
            for (int i = 0; i < nextArtistList.Count && i < 10; i++)
            {
                ToolStripMenuItem menuItem = new ToolStripMenuItem();
                menuItem.Text = nextArtistList[i];
                menuItem.Tag = i;
                menuItem.Click += new EventHandler(forwardButton_ButtonClick);
                forwardButton.DropDownItems.Add(menuItem);
            }

            backButton.Enabled = previousArtists.Count > 0;
            forwardButton.Enabled = nextArtists.Count > 0;
        }

        /// <summary>
        /// The split button itself goes back one step, while a menu item with Tag n goes back n+1
        /// steps. For example, with the back stack [D, C, B] (top first), current E and a click on
        /// the item with Tag 2: E, D and C are pushed onto the forward stack, and B is popped into
        /// the box. The final Pop relies on the button being disabled when the stack is empty.
        /// </summary>
        private void backButton_ButtonClick(object sender, EventArgs e)
        {
            nextArtists.Push(currentArtist);
            if (sender is ToolStripMenuItem)
            {
                int max = (int)((ToolStripMenuItem)sender).Tag;
                for (int i = 0; i < max; i++)
                {
                    string nextArtist = previousArtists.Pop();
                    nextArtists.Push(nextArtist);
                }
            }
            searchTextBox.Text = previousArtists.Pop();
            SearchRelated(true, false);
            forwardButton.Enabled = true;

            if (previousArtists.Count == 0)
            {
                backButton.Enabled = false;
            }

        }

        /// <summary>
        /// This mirrors the back handler, moving artists from the forward stack onto the back
        /// stack.
        /// </summary>
        private void forwardButton_ButtonClick(object sender, EventArgs e)
        {
            previousArtists.Push(currentArtist);
            if (sender is ToolStripMenuItem)
            {
                int max = (int)((ToolStripMenuItem)sender).Tag;
                for (int i = 0; i < max; i++)
                {
                    string previousArtist = nextArtists.Pop();
                    previousArtists.Push(previousArtist);
                }
            }

            searchTextBox.Text = nextArtists.Pop();
            SearchRelated(false, true);

            if (nextArtists.Count == 0)
            {
                forwardButton.Enabled = false;
            }
        }

        private void MobsterForm_Shown(object sender, EventArgs e)
        {
            if (Options.Value.AutoCheckForUpdates)
            {
                MobsterUpdater.CheckForUpdates(false);
            }
        }

        private void watchButton_Click(object sender, EventArgs e)
        {
            Options.Value.WatchITunes = watchButton.Checked;
            SearchCurrentTrack();
        }

        /// <summary>
        /// Runs on a worker thread. The cancel flag is checked after each track, and the partial
        /// set is still stored as the result.
        /// </summary>
        private void artistListLoader_DoWork(object sender, DoWorkEventArgs e)
        {
            StringSet artists = new StringSet();
            foreach (ITrack track in Player.Current.Tracks)
            {
                artists.Add(track.Artist);
                if (artistListLoader.CancellationPending)
                {
                    e.Cancel = true;
                    break;
                }
            }
            e.Result = artists;
        }

        private void artistListLoader_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A cancelled run is discarded, and the autocomplete list is filled only from a full
            // pass.
            if (!e.Cancelled)
            {
                StringSet artists = (StringSet)e.Result;
                searchTextBox.AutoCompleteCustomSource.AddRange(artists.ToArray());
                Console.WriteLine("finished loading artists");
            }
        }

        private void statsAutoUploader_DoWork(object sender, DoWorkEventArgs e)
        {
            StatsAutoUploader statsAutoUploader = new StatsAutoUploader();
            statsAutoUploader.Run();
        }

        private void MobsterForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (artistListLoader.IsBusy)
            {
                // CancelAsync only raises a flag, so the loader stops at the next track it checks.
                artistListLoader.CancelAsync();
            }
        }

    }
}

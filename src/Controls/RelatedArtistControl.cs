/*
 * Shows the artists recommended for the current artist, loaded on a background worker, and below
 * them the songs of whichever one is selected. Setting Artist clears both lists and starts the
 * worker unless it is already running. The completion handler compares loadingArtist with artist
 * and starts again when they differ, so only the newest artist's result is ever shown. Selecting a
 * row raises ArtistSelectionChanged, which the control also handles itself to fill the track list.
 * Double-clicking a row raises ArtistDoubleClick with the artist's name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Mobster.Controls
{
    /// <summary>
    /// Lists the artists Fennonor recommends for <see cref="Artist"/> and shows the player's songs
    /// of the selected one.
    /// </summary>
    public class RelatedArtistControl : UserControl
    {
        /// <summary>
        /// The artist last asked for. It can change while a load for an earlier artist is still
        /// running.
        /// </summary>
        private string artist;
        /// <summary>
        /// The artist whose request the worker is running. The completion handler compares it with
        /// artist.
        /// </summary>
        private string loadingArtist;

        public RelatedArtistControl()
        {
            InitializeComponent();
            // The control subscribes to its own event, so the track list follows the selection
            // alongside any outside listeners.
            ArtistSelectionChanged += new OnArtistSelectionChanged(relatedArtistControl_ArtistSelectionChanged);
        }

        public event OnArtistDoubleClick ArtistDoubleClick;
        public event OnArtistSelectionChanged ArtistSelectionChanged;

        public string Artist
        {
            get { return artist; }
            set
            {
                artist = value;
                // Both lists are cleared before the content check, so a null or empty artist
                // leaves them blank and starts no load.
                artistListView.Items.Clear();
                trackListView.ClearSongs();
                if (!Utils.HasContent(value))
                    return;

                artistListView.Message = "Loading...";
                // A busy worker picks up the newest artist when it completes.
                if (!artistLoader.IsBusy)
                    LoadArtists(value);
            }
        }

        private void LoadArtists(string artist)
        {
            // Set before the worker starts, so the completion handler can tell which artist a
            // result belongs to. Example: setting "A" starts a load for A; setting "B" while it
            // runs only changes artist; on completion "A" differs from "B", so B is loaded.
            loadingArtist = artist;
            artistLoader.RunWorkerAsync(artist);
        }

        private void artistLoader_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. An exception here reaches the completion handler as
            // e.Error.
            e.Result = Fennonor.Online.GetRecommendedArtists((string)e.Argument);
        }

        /// <summary>
        /// A result for an artist other than the current one is dropped, and the current artist
        /// is searched instead.
        /// </summary>
        private void artistLoader_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!Utils.Equals(loadingArtist, artist))
            {
                // If the artist was cleared in the meantime, nothing is started and the lists stay
                // as the setter left them.
                if (Utils.HasContent(artist))
                    LoadArtists(artist);
                return;
            }

            if (e.Error != null)
            {
                Console.WriteLine(e.Error);
                artistListView.Message = "Could not reach Fennonor.";
                return;
            }

            List<Artist> artists = (List<Artist>)e.Result;
            if (artists.Count == 0)
            {
                artistListView.Message = "No recommended artists found.";
                return;
            }

            // Redrawing is suspended while the rows are rebuilt.
            artistListView.BeginUpdate();
            artistListView.Items.Clear();
            foreach (Artist related in artists)
            {
                // The first column holds only the image, chosen by index 1 or 2 from InPlayer; the
                // name goes in the second column.
                ListViewItem item = new ListViewItem("", related.InPlayer ? 1 : 2);
                item.SubItems.Add(related.Name);
                // The Artist object is kept on the row so SelectedArtist can read it back.
                item.Tag = related;
                artistListView.Items.Add(item);
            }
            artistListView.EndUpdate();
        }

        private Artist SelectedArtist
        {
            // Null when nothing is selected or when the tag is not an Artist.
            get { return artistListView.HasSelection ? artistListView.SelectedTag as Artist : null; }
        }

        private void artistListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            Artist selected = SelectedArtist;
            if (ArtistSelectionChanged != null)
                ArtistSelectionChanged(selected == null ? new List<Song>() : selected.Songs);
        }

        private void relatedArtistControl_ArtistSelectionChanged(List<Song> songs)
        {
            trackListView.SetSongs(songs);
        }

        private void artistListView_DoubleClick(object sender, EventArgs e)
        {
            Artist selected = SelectedArtist;
            if (selected != null && ArtistDoubleClick != null)
                ArtistDoubleClick(selected.Name);
        }

        #region Component Designer generated code
        private IContainer components;
        private SplitContainer splitContainer;
        private BufferedListView artistListView;
        private ColumnHeader iconColumnHeader;
        private ColumnHeader artistColumnHeader;
        private TrackListView trackListView;
        private BackgroundWorker artistLoader;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.splitContainer = new SplitContainer();
            this.artistListView = new BufferedListView();
            this.iconColumnHeader = new ColumnHeader();
            this.artistColumnHeader = new ColumnHeader();
            this.trackListView = new TrackListView();
            this.artistLoader = new BackgroundWorker();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = DockStyle.Fill;
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = Orientation.Horizontal;
            this.splitContainer.Panel1.Controls.Add(this.artistListView);
            this.splitContainer.Panel2.Controls.Add(this.trackListView);
            this.splitContainer.Size = new System.Drawing.Size(400, 355);
            this.splitContainer.SplitterDistance = 170;
            // 
            // artistListView
            // 
            this.artistListView.Columns.AddRange(new ColumnHeader[] {
                this.iconColumnHeader,
                this.artistColumnHeader});
            this.artistListView.Dock = DockStyle.Fill;
            this.artistListView.FullRowSelect = true;
            this.artistListView.HideSelection = false;
            this.artistListView.MultiSelect = false;
            this.artistListView.Name = "artistListView";
            this.artistListView.View = View.Details;
            this.artistListView.SelectedIndexChanged += new EventHandler(this.artistListView_SelectedIndexChanged);
            this.artistListView.DoubleClick += new EventHandler(this.artistListView_DoubleClick);
            // 
            // iconColumnHeader
            // 
            this.iconColumnHeader.Text = "";
            this.iconColumnHeader.Width = 25;
            // 
            // artistColumnHeader
            // 
            this.artistColumnHeader.Text = "Artist";
            this.artistColumnHeader.Width = 350;
            // 
            // trackListView
            // 
            this.trackListView.Dock = DockStyle.Fill;
            this.trackListView.Name = "trackListView";
            // 
            // artistLoader
            // 
            this.artistLoader.DoWork += new DoWorkEventHandler(this.artistLoader_DoWork);
            this.artistLoader.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.artistLoader_RunWorkerCompleted);
            // 
            // RelatedArtistControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer);
            this.Name = "RelatedArtistControl";
            this.Size = new System.Drawing.Size(400, 355);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}

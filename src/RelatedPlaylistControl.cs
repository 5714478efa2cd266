/*
 * Shows recommended playlists for the artist set through Artist and, below them, the songs of the
 * selected playlist. Each list is loaded by its own BackgroundWorker, one job at a time. A request
 * made while that worker is busy only updates artist or selectedPlaylist. When the running job
 * completes, its handler compares what was loaded (loadingArtist, loadingPlaylist) with the
 * current value. On a mismatch it drops the result and starts again for the current value, so only
 * the newest request is ever shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Mobster.Controls;

namespace Mobster
{
    /// <summary>
    /// Lists the service's recommended playlists for an artist and the songs of the selected one.
    /// </summary>
    public class RelatedPlaylistControl : UserControl
    {
        public RelatedPlaylistControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// artist and selectedPlaylist hold what the user last asked for; the loading fields hold
        /// what the running job was started for.
        /// </summary>
        private string artist;
        private string loadingArtist;
        private PlaylistInfo selectedPlaylist;
        private PlaylistInfo loadingPlaylist;

        /// <summary>
        /// Starts loading the playlists for the artist. A search made while another is loading
        /// waits for it, and only the newest one is shown.
        /// </summary>
        public string Artist
        {
            get { return artist; }
            set
            {
                artist = value;
                // A new artist drops the old selection, so a songLoader job still running will
                // find a mismatch and drop its result.
                selectedPlaylist = null;
                trackListView.ClearSongs();

                // An empty artist clears the list at once. A load still running then completes
                // with a mismatch and, since artist is empty, starts no new one.
                if (!Utils.HasContent(artist))
                    playlistListView.Items.Clear();
                else
                {
                    playlistListView.Message = "Loading...";
                    // BackgroundWorker throws if RunWorkerAsync is called while busy, so a busy
                    // worker is left alone and its completion handler restarts it.
                    if (!playlistLoader.IsBusy)
                        LoadPlaylists();
                }
            }
        }

        private void LoadPlaylists()
        {
            // The artist is recorded before starting, for the comparison in
            // playlistLoader_RunWorkerCompleted.
            loadingArtist = artist;
            playlistLoader.RunWorkerAsync(artist);
        }

        private void LoadSongs()
        {
            loadingPlaylist = selectedPlaylist;
            songLoader.RunWorkerAsync(selectedPlaylist);
        }

        private PlaylistInfo SelectedPlaylist
        {
            // The message row has no playlist in its Tag.
            get { return playlistListView.HasSelection ? playlistListView.SelectedTag as PlaylistInfo : null; }
        }

        #region UI Events
        private void playlistListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            selectedPlaylist = SelectedPlaylist;
            if (selectedPlaylist == null)
                trackListView.ClearSongs();
            else
            {
                trackListView.Loading();
                if (!songLoader.IsBusy)
                    LoadSongs();
            }
        }

        private void playlistListView_DoubleClick(object sender, EventArgs e)
        {
            // Uses the row under the double click rather than selectedPlaylist, and does nothing
            // on the message row.
            PlaylistInfo playlist = SelectedPlaylist;
            if (playlist == null)
                return;

            try
            {
                // With BrowsePlaylist set, the file is downloaded and opened through MobsterApp.
                // Otherwise the playlist opens in the browser.
                if (Options.Value.BrowsePlaylist)
                    MobsterApp.LaunchPlaylist(Fennonor.Online.DownloadPlaylistFile(playlist));
                else
                    Fennonor.LaunchPlaylistInBrowser(playlist.Creator, playlist.Name);
            }
            catch (Exception ex)
            {
                Utils.ErrorMessage("Mobster", "Could not open the playlist " + playlist.Name + ".\n" + ex.Message);
            }
        }
        #endregion

        #region Background Loaders
        private void playlistLoader_DoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = Fennonor.Online.GetRecommendedPlaylists((string)e.Argument);
        }

        private void playlistLoader_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A stale result is dropped even if it holds an error.
            if (!Utils.Equals(loadingArtist, artist))
            {
                if (Utils.HasContent(artist))
                    LoadPlaylists();
                return;
            }

            if (e.Error != null)
            {
                Console.WriteLine(e.Error);
                playlistListView.Message = "Could not reach Fennonor.";
                return;
            }

            List<PlaylistInfo> playlists = (List<PlaylistInfo>)e.Result;
            if (playlists.Count == 0)
            {
                playlistListView.Message = "No recommended playlists found.";
                return;
            }

            playlistListView.BeginUpdate();
            playlistListView.Items.Clear();
            foreach (PlaylistInfo playlist in playlists)
            {
                // The first column is left empty for the "Online" image. The PlaylistInfo goes in
                // Tag, where SelectedPlaylist reads it back.
                ListViewItem item = new ListViewItem(new string[] { "", playlist.Name, playlist.Creator, Utils.MakeTagList(playlist.Tags) }, "Online");
                item.ToolTipText = playlist.Description;
                item.Tag = playlist;
                playlistListView.Items.Add(item);
            }
            playlistListView.EndUpdate();
        }

        private void songLoader_DoWork(object sender, DoWorkEventArgs e)
        {
            // This runs on the worker thread, and any exception from the download reaches the
            // completion handler as e.Error.
            List<Song> songs = Fennonor.Online.DownloadXspf((PlaylistInfo)e.Argument).Songs;
            // Looks up the player's tracks here rather than on the UI thread.
            foreach (Song song in songs)
            {
                bool hasTrack = song.HasTrack;
            }
            e.Result = songs;
        }

        private void songLoader_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Playlists are compared by reference. Picking A, then B, then A again before the
            // first load ends keeps that first result, because it is the same object. After a
            // reload of the list, the objects are new, so an old result is dropped.
            if (loadingPlaylist != selectedPlaylist)
            {
                if (selectedPlaylist != null)
                    LoadSongs();
                return;
            }

            if (e.Error != null)
            {
                Console.WriteLine(e.Error);
                // On an error the songs are cleared and no message is shown. The error goes only
                // to the console.
                trackListView.ClearSongs();
                return;
            }

            trackListView.SetSongs((List<Song>)e.Result);
        }
        #endregion

        #region Component Designer generated code
        private SplitContainer splitContainer;
        private BufferedListView playlistListView;
        private ColumnHeader iconColumnHeader;
        private ColumnHeader nameColumnHeader;
        private ColumnHeader creatorColumnHeader;
        private ColumnHeader tagsColumnHeader;
        private TrackListView trackListView;
        private BackgroundWorker playlistLoader;
        private BackgroundWorker songLoader;

        private void InitializeComponent()
        {
            this.splitContainer = new SplitContainer();
            this.playlistListView = new BufferedListView();
            this.iconColumnHeader = new ColumnHeader();
            this.nameColumnHeader = new ColumnHeader();
            this.creatorColumnHeader = new ColumnHeader();
            this.tagsColumnHeader = new ColumnHeader();
            this.trackListView = new TrackListView();
            this.playlistLoader = new BackgroundWorker();
            this.songLoader = new BackgroundWorker();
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
            this.splitContainer.Panel1.Controls.Add(this.playlistListView);
            this.splitContainer.Panel2.Controls.Add(this.trackListView);
            this.splitContainer.Size = new System.Drawing.Size(400, 355);
            this.splitContainer.SplitterDistance = 170;
            // 
            // playlistListView
            // 
            this.playlistListView.Columns.AddRange(new ColumnHeader[] {
                this.iconColumnHeader,
                this.nameColumnHeader,
                this.creatorColumnHeader,
                this.tagsColumnHeader});
            this.playlistListView.Dock = DockStyle.Fill;
            this.playlistListView.FullRowSelect = true;
            this.playlistListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.playlistListView.HideSelection = false;
            this.playlistListView.MultiSelect = false;
            this.playlistListView.Name = "playlistListView";
            this.playlistListView.UseCompatibleStateImageBehavior = false;
            this.playlistListView.View = View.Details;
            this.playlistListView.SelectedIndexChanged += new EventHandler(this.playlistListView_SelectedIndexChanged);
            this.playlistListView.DoubleClick += new EventHandler(this.playlistListView_DoubleClick);
            // 
            // iconColumnHeader
            // 
            this.iconColumnHeader.Text = "";
            this.iconColumnHeader.Width = 25;
            // 
            // nameColumnHeader
            // 
            this.nameColumnHeader.Text = "Name";
            // 
            // creatorColumnHeader
            // 
            this.creatorColumnHeader.Text = "Creator";
            // 
            // tagsColumnHeader
            // 
            this.tagsColumnHeader.Text = "Tags";
            // 
            // trackListView
            // 
            this.trackListView.Dock = DockStyle.Fill;
            this.trackListView.Name = "trackListView";
            // 
            // playlistLoader
            // 
            this.playlistLoader.DoWork += new DoWorkEventHandler(this.playlistLoader_DoWork);
            this.playlistLoader.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.playlistLoader_RunWorkerCompleted);
            // 
            // songLoader
            // 
            this.songLoader.DoWork += new DoWorkEventHandler(this.songLoader_DoWork);
            this.songLoader.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.songLoader_RunWorkerCompleted);
            // 
            // RelatedPlaylistControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer);
            this.Name = "RelatedPlaylistControl";
            this.Size = new System.Drawing.Size(400, 355);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}

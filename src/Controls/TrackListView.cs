/*
 * Shows a list of songs in a virtual-mode list view that can be limited to songs that have a
 * track. SetSongs copies the songs into allSongs. RefreshListViewItems builds one row per song,
 * and RefreshListView sets the row count that RetrieveVirtualItem serves from the list chosen by
 * showAll. Loading shows a single placeholder row until SetSongs clears the loading flag.
 * Double-clicking a row passes its song to a background worker that either plays the track or
 * opens the current player's store.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Mobster.Players;
using System.ComponentModel;

namespace Mobster.Controls
{
    public class TrackListView : UserControl
    {
        public TrackListView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chooses whether rows come from allItems or items, so VirtualListSize and every row index
        /// must follow the same choice.
        /// </summary>
        private bool showAll = true;

        private List<Song> allSongs = new List<Song>();
        /// <summary>
        /// Holds the same item objects as allItems, in the same order, but only for songs with a
        /// track. For example, songs A (no track) and B (track) give allItems [A, B] and items [B].
        /// </summary>
        private List<ListViewItem> items = new List<ListViewItem>();
        private List<ListViewItem> allItems = new List<ListViewItem>();

        /// <summary>
        /// Returns the live list rather than a copy, and changes made through it are not shown
        /// until the rows are rebuilt.
        /// </summary>
        public List<Song> Songs
        {
            get { return allSongs; }
        }

        public bool AlbumColumnVisible
        {
            get { return listView.Columns.Contains(albumColumnHeader); }
            set
            {
                SetColumnVisible(albumColumnHeader, value);
                // Cell text is placed by column position, so adding or removing a column means
                // rebuilding every item.
                RefreshListViewItems();
                listView.AdjustColumns();
                albumToolStripMenuItem.Checked = value;
            }
        }

        public bool ShowAll
        {
            set
            {
                // Clears the selection before showAll changes, because the selected indices point
                // into the list that was shown before.
                ResetListView();

                showAll = value;
                RefreshListView();
            }
        }

        public void Loading()
        {
            ResetListView();
            ClearSongs();

            loading = true;
            // One row makes RetrieveVirtualItem show the "Loading..." placeholder, and the loading
            // flag also blocks double-click launches.
            listView.VirtualListSize = 1;
        }

        public void ClearSongs()
        {
            ResetListView();

            allSongs.Clear();
            items.Clear();
            allItems.Clear();
            listView.VirtualListSize = 0;
        }

        public void SetSongs(List<Song> songs)
        {
            ResetListView();
            loading = false;
            ClearSongs();

            int trackCount = 0;
            foreach (Song song in songs)
            {
                allSongs.Add(song);

                if (song.HasTrack)
                    trackCount++;
            }

            RefreshListViewItems();
            RefreshListView();

            // Receives true when at least one song has a track.
            if (SongsLoaded != null)
                SongsLoaded(trackCount > 0);
        }

        private void ResetListView()
        {
            // Scrolling to row 0 is guarded because that row does not exist when the list is
            // empty.
            if (listView.VirtualListSize > 0)
                listView.EnsureVisible(0);

            listView.SelectedIndices.Clear();
        }

        private void RefreshListViewItems()
        {
            items.Clear();
            allItems.Clear();

            foreach (Song song in allSongs)
            {
                ListViewItem item = CreateItem(song);

                if (song.HasTrack)
                    items.Add(item);

                allItems.Add(item);
            }
        }

        private void RefreshListView()
        {
            listView.VirtualListSize = showAll ? allItems.Count : items.Count;
        }

        private ListViewItem CreateItem(Song song)
        {
            // Makes one string per column in listView.Columns, matched by header identity. A
            // column that matches no header keeps a null cell.
            string[] content = new string[listView.Columns.Count];
            for (int i = 0; i < content.Length; i++)
            {
                ColumnHeader column = listView.Columns[i];

                if (column == iconColumnHeader) content[i] = "";
                if (column == nameColumnHeader) content[i] = song.Name;
                if (column == artistColumnHeader) content[i] = song.Artist;
                if (column == albumColumnHeader) content[i] = song.Album;
            }
            ListViewItem item = new ListViewItem(content);
            // Image 1 marks a song with a track and image 2 one without, while image 0 is used by
            // the loading placeholder.
            item.ImageIndex = (song.HasTrack) ? 1 : 2;
            item.Tag = song;

            // tooltip
            string text = string.Format("Name:\t{0}\nArtist:\t{1}", song.Name, song.Artist);
            if (Utils.HasContent(song.Album))
                text += string.Format("\nAlbum:\t{0}", song.Album);
            item.ToolTipText = text;

            return item;
        }

        #region UI Events
        private void listView_DoubleClick(object sender, EventArgs e)
        {
            // The IsBusy check matters because RunWorkerAsync throws if a launch is still running.
            if (!loading && listView.SelectedIndices.Count > 0 && !trackLauncher.IsBusy)
            {
                int selection = listView.SelectedIndices[0];
                // The selected index refers to whichever list is currently shown.
                ListViewItem item = (showAll) ? allItems[selection] : items[selection];
                Song song = (Song)item.Tag;

                UseWaitCursor = true;
                trackLauncher.RunWorkerAsync(song);
            }
        }

        private void toolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Sets all three columns from their menu checks, so this one handler serves every menu
            // item.
            SetColumnVisible(nameColumnHeader, trackToolStripMenuItem.Checked);
            SetColumnVisible(artistColumnHeader, artistToolStripMenuItem.Checked);
            SetColumnVisible(albumColumnHeader, albumToolStripMenuItem.Checked);

            RefreshListViewItems();
            listView.AdjustColumns();
        }

        /// <summary>
        /// While the pointer is over the list, the context menu has no items.
        /// </summary>
        private void listView_MouseEnter(object sender, EventArgs e)
        {
            // hide menu items
            columnHeaderMenuStrip.Items.Clear();
        }

        private void listView_MouseLeave(object sender, EventArgs e)
        {
            // show menu items
            columnHeaderMenuStrip.Items.Add(trackToolStripMenuItem);
            columnHeaderMenuStrip.Items.Add(artistToolStripMenuItem);
            columnHeaderMenuStrip.Items.Add(albumToolStripMenuItem);
        }

        private void listView_ColumnReordered(object sender, ColumnReorderedEventArgs e)
        {
            // Cell text depends on column order, so the items are rebuilt.
            RefreshListViewItems();
        }
        #endregion

        private void SetColumnVisible(ColumnHeader column, bool visible)
        {
            if (visible && !listView.Columns.Contains(column))
                listView.Columns.Add(column);

            if (!visible && listView.Columns.Contains(column))
                listView.Columns.Remove(column);
        }

        #region Background Track Launcher
        public event OnSongsLoaded SongsLoaded;
        bool loading = false;

        private void listView_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            // While loading, the placeholder uses image 0, puts "Loading..." in the second column
            // and leaves the other columns empty.
            if (loading)
            {
                ListViewItem loadingItem = new ListViewItem("", 0);
                for (int i = 1; i < listView.Columns.Count; i++)
                    loadingItem.SubItems.Add((i == 1) ? "Loading..." : "");

                e.Item = loadingItem;
            }
            else
                e.Item = (showAll) ? allItems[e.ItemIndex] : items[e.ItemIndex];
        }

        // Background launcher component events
        private void trackLauncher_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread, so an exception from Play or LaunchStore comes back as
            // e.Error in the completed handler.
            Song song = (Song)e.Argument;
            if (song.HasTrack)
                song.Track.Play();
            else
                Player.Current.LaunchStore(song);
        }

        private void trackLauncher_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Clears the wait cursor set by the double-click handler, whether or not the launch
            // failed.
            UseWaitCursor = false;
            if (e.Error != null)
                Utils.ErrorMessage("Mobster", e.Error.Message);
        }
        #endregion

        #region Component Designer generated code
        private IContainer components;
        private BufferedListView listView;
        private ColumnHeader nameColumnHeader;
        private ColumnHeader artistColumnHeader;
        private ColumnHeader albumColumnHeader;
        private ContextMenuStrip columnHeaderMenuStrip;
        private ToolStripMenuItem trackToolStripMenuItem;
        private ToolStripMenuItem artistToolStripMenuItem;
        private ToolStripMenuItem albumToolStripMenuItem;
        private ColumnHeader iconColumnHeader;
        private ToolTip toolTip;
        private BackgroundWorker trackLauncher;

        protected override void Dispose(bool disposing)
        {
            // The components container owns the context menu and the tooltip, so disposing it also
            // frees them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up the four columns, the context menu items that all share one Click handler, and
        /// the worker events. It also turns on virtual mode, which makes the RetrieveVirtualItem
        /// handler required.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.columnHeaderMenuStrip = new ContextMenuStrip(this.components);
            this.trackToolStripMenuItem = new ToolStripMenuItem();
            this.artistToolStripMenuItem = new ToolStripMenuItem();
            this.albumToolStripMenuItem = new ToolStripMenuItem();
            this.toolTip = new ToolTip(this.components);
            this.listView = new BufferedListView();
            this.iconColumnHeader = new ColumnHeader();
            this.nameColumnHeader = new ColumnHeader();
            this.artistColumnHeader = new ColumnHeader();
            this.albumColumnHeader = new ColumnHeader();
            this.trackLauncher = new BackgroundWorker();
            this.columnHeaderMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // columnHeaderMenuStrip
            // 
            this.columnHeaderMenuStrip.Items.AddRange(new ToolStripItem[] {
                this.trackToolStripMenuItem,
                this.artistToolStripMenuItem,
                this.albumToolStripMenuItem});
            this.columnHeaderMenuStrip.Name = "columnHeaderMenuStrip";
            this.columnHeaderMenuStrip.RenderMode = ToolStripRenderMode.System;
            this.columnHeaderMenuStrip.Size = new System.Drawing.Size(115, 70);
            // 
            // trackToolStripMenuItem
            // 
            this.trackToolStripMenuItem.Checked = true;
            this.trackToolStripMenuItem.CheckOnClick = true;
            this.trackToolStripMenuItem.CheckState = CheckState.Checked;
            this.trackToolStripMenuItem.Name = "trackToolStripMenuItem";
            this.trackToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.trackToolStripMenuItem.Text = "Track";
            this.trackToolStripMenuItem.Click += new EventHandler(this.toolStripMenuItem_Click);
            // 
            // artistToolStripMenuItem
            // 
            this.artistToolStripMenuItem.Checked = true;
            this.artistToolStripMenuItem.CheckOnClick = true;
            this.artistToolStripMenuItem.CheckState = CheckState.Checked;
            this.artistToolStripMenuItem.Name = "artistToolStripMenuItem";
            this.artistToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.artistToolStripMenuItem.Text = "Artist";
            this.artistToolStripMenuItem.Click += new EventHandler(this.toolStripMenuItem_Click);
            // 
            // albumToolStripMenuItem
            // 
            this.albumToolStripMenuItem.Checked = true;
            this.albumToolStripMenuItem.CheckOnClick = true;
            this.albumToolStripMenuItem.CheckState = CheckState.Checked;
            this.albumToolStripMenuItem.Name = "albumToolStripMenuItem";
            this.albumToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.albumToolStripMenuItem.Text = "Album";
            this.albumToolStripMenuItem.Click += new EventHandler(this.toolStripMenuItem_Click);
            // 
            // listView
            // 
            this.listView.AllowColumnReorder = true;
            this.listView.Columns.AddRange(new ColumnHeader[] {
                this.iconColumnHeader,
                this.nameColumnHeader,
                this.artistColumnHeader,
                this.albumColumnHeader});
            this.listView.ContextMenuStrip = this.columnHeaderMenuStrip;
            this.listView.Dock = DockStyle.Fill;
            this.listView.FullRowSelect = true;
            this.listView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.listView.HideSelection = false;
            this.listView.Location = new System.Drawing.Point(0, 0);
            this.listView.MultiSelect = false;
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(269, 355);
            this.listView.TabIndex = 0;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = View.Details;
            this.listView.VirtualMode = true;
            this.listView.DoubleClick += new EventHandler(this.listView_DoubleClick);
            this.listView.MouseEnter += new EventHandler(this.listView_MouseEnter);
            this.listView.RetrieveVirtualItem += new RetrieveVirtualItemEventHandler(this.listView_RetrieveVirtualItem);
            this.listView.MouseLeave += new EventHandler(this.listView_MouseLeave);
            this.listView.ColumnReordered += new ColumnReorderedEventHandler(this.listView_ColumnReordered);
            // 
            // iconColumnHeader
            // 
            this.iconColumnHeader.Text = "";
            this.iconColumnHeader.Width = 25;
            // 
            // nameColumnHeader
            // 
            this.nameColumnHeader.Text = "Track";
            this.nameColumnHeader.Width = 73;
            // 
            // artistColumnHeader
            // 
            this.artistColumnHeader.Text = "Artist";
            this.artistColumnHeader.Width = 73;
            // 
            // albumColumnHeader
            // 
            this.albumColumnHeader.Text = "Album";
            this.albumColumnHeader.Width = 73;
            // 
            // trackLauncher
            // 
            this.trackLauncher.DoWork += new DoWorkEventHandler(this.trackLauncher_DoWork);
            this.trackLauncher.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.trackLauncher_RunWorkerCompleted);
            // 
            // TrackListView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.listView);
            this.Name = "TrackListView";
            this.Size = new System.Drawing.Size(269, 355);
            this.columnHeaderMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}

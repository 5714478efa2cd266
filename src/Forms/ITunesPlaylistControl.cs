/*
 * Lists the player's playlists, keeping only those that contain Artist when one is set, and marks
 * each as online or offline by asking Fennonor. Loading runs on a BackgroundWorker. Reload either
 * starts the worker or sets reloadPending, which the completion handler consumes by running once
 * more, so overlapping requests collapse into a single extra run. Two outside events, a playlist
 * reset and a player database change, are passed to the UI thread through BeginInvoke and removed
 * again in Dispose. Publishing starts a separate process and resets the published list when that
 * process exits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Windows.Forms;
using Mobster.Controls;
using Mobster.Players;

namespace Mobster.Forms
{
    /// <summary>
    /// Lists the player's playlists, marks the ones the user has published and publishes others.
    /// </summary>
    public class ITunesPlaylistControl : UserControl
    {
        private string artist;
        /// <summary>
        /// Set when a reload is asked for while the worker is busy. Any number of such requests
        /// result in a single reload.
        /// </summary>
        private bool reloadPending;

        public ITunesPlaylistControl()
        {
            InitializeComponent();
            // These subscriptions are removed again in Dispose.
            Fennonor.Online.MyPlaylistsReset += new OnMyPlaylistsReset(ListChanged);
            Player.Current.DatabaseChanged += new OnDatabaseChanged(ListChanged);
        }

        public string Artist
        {
            get { return artist; }
            set
            {
                artist = value;
                listView.Message = "Loading...";
                UpdateButtons();
                // The old rows stay visible until the new result replaces them.
                Reload();
            }
        }

        private void Reload()
        {
            // A reload asked for while the worker runs is done once it finishes.
            if (playlistLoader.IsBusy)
            {
                reloadPending = true;
                return;
            }
            // The name is passed as the worker argument, so a later change to artist does not
            // affect a load that is already running.
            playlistLoader.RunWorkerAsync(artist);
        }

        /// <summary>
        /// Both events can come from other threads, and the reset one from the loader itself.
        /// </summary>
        private void ListChanged()
        {
            // BeginInvoke needs a window handle, so events arriving before the handle exists are
            // dropped. Reload then runs on the UI thread, which is where IsBusy and reloadPending
            // are read.
            if (IsHandleCreated)
                BeginInvoke(new MethodInvoker(Reload));
        }

        private void playlistLoader_DoWork(object sender, DoWorkEventArgs e)
        {
            string name = (string)e.Argument;
            List<ListViewItem> items = new List<ListViewItem>();
            foreach (IPlaylist playlist in Player.Current.Playlists)
            {
                // With no artist every playlist is listed; otherwise only those containing the
                // artist.
                if (Utils.HasContent(name) && !playlist.ContainsArtist(name))
                    continue;

                // One online lookup is made for each listed playlist. A failure in any of them
                // ends the whole load with e.Error.
                bool online = Fennonor.Online.IsPlaylistOnline(playlist.Name);
                // The image key "Online" or "Offline" is also what UpdateButtons checks to enable
                // the view button.
                ListViewItem item = new ListViewItem(new string[] { "", playlist.Name, playlist.Tracks.Count.ToString() }, online ? "Online" : "Offline");
                item.Tag = playlist.Name;
                item.ToolTipText = online ? "Published on Fennonor" : "Not published";
                items.Add(item);
            }
            e.Result = items;
        }

        private void playlistLoader_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The worker can finish after the control has been disposed; in that case nothing is
            // touched.
            if (IsDisposed)
                return;

            if (e.Error != null)
                listView.Message = (e.Error is WebException) ? "Could not reach Fennonor." : e.Error.Message;
            else
            {
                List<ListViewItem> items = (List<ListViewItem>)e.Result;
                if (items.Count == 0)
                    listView.Message = Utils.HasContent(artist) ? "No playlists with " + artist + "." : "No playlists.";
                else
                {
                    // The selection is remembered by name before the rows are replaced and
                    // restored on the row with the same name. If that playlist is gone, nothing is
                    // selected.
                    string selected = SelectedName;
                    listView.Items.Clear();
                    listView.Items.AddRange(items.ToArray());
                    foreach (ListViewItem item in items)
                        item.Selected = Utils.Equals(selected, (string)item.Tag);
                }
            }
            UpdateButtons();

            // A reload requested during this run starts only after this result has been shown.
            if (reloadPending)
            {
                reloadPending = false;
                Reload();
            }
        }

        private string SelectedName
        {
            get { return listView.HasSelection ? (string)listView.SelectedTag : null; }
        }

        private void UpdateButtons()
        {
            publishButton.Enabled = SelectedName != null;
            // Viewing online is offered only for a selected row whose image key is "Online".
            viewButton.Enabled = SelectedName != null && listView.SelectedItems[0].ImageKey == "Online";
        }

        private void listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        private void publishButton_Click(object sender, EventArgs e)
        {
            if (SelectedName != null)
            {
                // The publish window runs in its own process; once it closes, the published list is read again.
                System.Diagnostics.Process publisher = MobsterApp.PublishPlaylist(SelectedName);
                // Without this setting the Process class raises no Exited event.
                publisher.EnableRaisingEvents = true;
                publisher.Exited += delegate
                {
                    // Exited is not raised on the UI thread, so only the reset is done here. A
                    // WebException from the reset is ignored.
                    try { Fennonor.Online.ResetMyPlaylists(); }
                    catch (WebException) { }
                };
            }
        }

        private void viewButton_Click(object sender, EventArgs e)
        {
            if (SelectedName != null)
                Fennonor.LaunchPlaylistInBrowser(SelectedName);
        }

        #region Component Designer generated code
        private BufferedListView listView;
        private ColumnHeader iconColumnHeader;
        private ColumnHeader nameColumnHeader;
        private ColumnHeader tracksColumnHeader;
        private Panel buttonPanel;
        private Button publishButton;
        private Button viewButton;
        private BackgroundWorker playlistLoader;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removal matches an equal delegate with the same target and method, so these
                // lines undo the subscriptions made in the constructor.
                Fennonor.Online.MyPlaylistsReset -= new OnMyPlaylistsReset(ListChanged);
                Player.Current.DatabaseChanged -= new OnDatabaseChanged(ListChanged);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Double-clicking a row is wired to the same handler as the Publish button.
        /// </summary>
        private void InitializeComponent()
        {
            this.listView = new BufferedListView();
            this.iconColumnHeader = new ColumnHeader();
            this.nameColumnHeader = new ColumnHeader();
            this.tracksColumnHeader = new ColumnHeader();
            this.buttonPanel = new Panel();
            this.publishButton = new Button();
            this.viewButton = new Button();
            this.playlistLoader = new BackgroundWorker();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView
            // 
            this.listView.Columns.AddRange(new ColumnHeader[] {
                this.iconColumnHeader,
                this.nameColumnHeader,
                this.tracksColumnHeader});
            this.listView.Dock = DockStyle.Fill;
            this.listView.FullRowSelect = true;
            this.listView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.listView.HideSelection = false;
            this.listView.MultiSelect = false;
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(400, 270);
            this.listView.TabIndex = 0;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = View.Details;
            this.listView.DoubleClick += new EventHandler(this.publishButton_Click);
            this.listView.SelectedIndexChanged += new EventHandler(this.listView_SelectedIndexChanged);
            // 
            // iconColumnHeader
            // 
            this.iconColumnHeader.Text = "";
            this.iconColumnHeader.Width = 25;
            // 
            // nameColumnHeader
            // 
            this.nameColumnHeader.Text = "Name";
            this.nameColumnHeader.Width = 175;
            // 
            // tracksColumnHeader
            // 
            this.tracksColumnHeader.Text = "Tracks";
            this.tracksColumnHeader.Width = 175;
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.publishButton);
            this.buttonPanel.Controls.Add(this.viewButton);
            this.buttonPanel.Dock = DockStyle.Bottom;
            this.buttonPanel.Location = new System.Drawing.Point(0, 270);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(400, 30);
            // 
            // publishButton
            // 
            this.publishButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.publishButton.Location = new System.Drawing.Point(217, 4);
            this.publishButton.Name = "publishButton";
            this.publishButton.Size = new System.Drawing.Size(85, 23);
            this.publishButton.TabIndex = 1;
            this.publishButton.Text = "Publish...";
            this.publishButton.Click += new EventHandler(this.publishButton_Click);
            // 
            // viewButton
            // 
            this.viewButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.viewButton.Location = new System.Drawing.Point(308, 4);
            this.viewButton.Name = "viewButton";
            this.viewButton.Size = new System.Drawing.Size(85, 23);
            this.viewButton.TabIndex = 2;
            this.viewButton.Text = "View online";
            this.viewButton.Click += new EventHandler(this.viewButton_Click);
            // 
            // playlistLoader
            // 
            this.playlistLoader.DoWork += new DoWorkEventHandler(this.playlistLoader_DoWork);
            this.playlistLoader.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.playlistLoader_RunWorkerCompleted);
            // 
            // ITunesPlaylistControl
            // 
            this.Controls.Add(this.listView);
            this.Controls.Add(this.buttonPanel);
            this.Name = "ITunesPlaylistControl";
            this.Size = new System.Drawing.Size(400, 300);
            this.buttonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}

namespace Mobster
{
    partial class MobsterForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MobsterForm));
            this.searchTabControl = new System.Windows.Forms.TabControl();
            this.artistTabPage = new System.Windows.Forms.TabPage();
            this.relatedArtistControl = new Mobster.Controls.RelatedArtistControl();
            this.playlistTabPage = new System.Windows.Forms.TabPage();
            this.relatedPlaylistControl = new Mobster.RelatedPlaylistControl();
            this.iTunesPlaylistTabPage = new System.Windows.Forms.TabPage();
            this.iTunesPlaylistControl = new Mobster.Forms.ITunesPlaylistControl();
            this.navigationToolStrip = new System.Windows.Forms.ToolStrip();
            this.backButton = new System.Windows.Forms.ToolStripSplitButton();
            this.forwardButton = new System.Windows.Forms.ToolStripSplitButton();
            this.watchButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.settingsButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.searchButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tabPanel = new System.Windows.Forms.Panel();
            this.searchTextBox = new System.Windows.Forms.TextBox();
            this.artistListLoader = new System.ComponentModel.BackgroundWorker();
            this.statsAutoUploader = new System.ComponentModel.BackgroundWorker();
            this.searchTabControl.SuspendLayout();
            this.artistTabPage.SuspendLayout();
            this.playlistTabPage.SuspendLayout();
            this.iTunesPlaylistTabPage.SuspendLayout();
            this.navigationToolStrip.SuspendLayout();
            this.tabPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // searchTabControl
            // 
            this.searchTabControl.Controls.Add(this.artistTabPage);
            this.searchTabControl.Controls.Add(this.playlistTabPage);
            this.searchTabControl.Controls.Add(this.iTunesPlaylistTabPage);
            this.searchTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.searchTabControl.Location = new System.Drawing.Point(0, 3);
            this.searchTabControl.Name = "searchTabControl";
            this.searchTabControl.SelectedIndex = 0;
            this.searchTabControl.Size = new System.Drawing.Size(582, 429);
            this.searchTabControl.TabIndex = 0;
            // 
            // artistTabPage
            // 
            this.artistTabPage.Controls.Add(this.relatedArtistControl);
            this.artistTabPage.Location = new System.Drawing.Point(4, 22);
            this.artistTabPage.Name = "artistTabPage";
            this.artistTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.artistTabPage.Size = new System.Drawing.Size(574, 403);
            this.artistTabPage.TabIndex = 0;
            this.artistTabPage.Text = "Recommended Artists";
            this.artistTabPage.UseVisualStyleBackColor = true;
            // 
            // relatedArtistControl
            // 
            this.relatedArtistControl.Artist = null;
            this.relatedArtistControl.BackColor = System.Drawing.Color.Transparent;
            this.relatedArtistControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.relatedArtistControl.Location = new System.Drawing.Point(3, 3);
            this.relatedArtistControl.Name = "relatedArtistControl";
            this.relatedArtistControl.Size = new System.Drawing.Size(568, 397);
            this.relatedArtistControl.TabIndex = 1;
            // 
            // playlistTabPage
            // 
            this.playlistTabPage.Controls.Add(this.relatedPlaylistControl);
            this.playlistTabPage.Location = new System.Drawing.Point(4, 22);
            this.playlistTabPage.Name = "playlistTabPage";
            this.playlistTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.playlistTabPage.Size = new System.Drawing.Size(574, 403);
            this.playlistTabPage.TabIndex = 1;
            this.playlistTabPage.Text = "Recommended Playlists";
            this.playlistTabPage.UseVisualStyleBackColor = true;
            // 
            // relatedPlaylistControl
            // 
            this.relatedPlaylistControl.Artist = null;
            this.relatedPlaylistControl.BackColor = System.Drawing.Color.Transparent;
            this.relatedPlaylistControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.relatedPlaylistControl.Location = new System.Drawing.Point(3, 3);
            this.relatedPlaylistControl.Name = "relatedPlaylistControl";
            this.relatedPlaylistControl.Size = new System.Drawing.Size(568, 397);
            this.relatedPlaylistControl.TabIndex = 0;
            // 
            // iTunesPlaylistTabPage
            // 
            this.iTunesPlaylistTabPage.Controls.Add(this.iTunesPlaylistControl);
            this.iTunesPlaylistTabPage.Location = new System.Drawing.Point(4, 22);
            this.iTunesPlaylistTabPage.Name = "iTunesPlaylistTabPage";
            this.iTunesPlaylistTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.iTunesPlaylistTabPage.Size = new System.Drawing.Size(574, 403);
            this.iTunesPlaylistTabPage.TabIndex = 2;
            this.iTunesPlaylistTabPage.Text = "Publish Playlists";
            this.iTunesPlaylistTabPage.UseVisualStyleBackColor = true;
            // 
            // iTunesPlaylistControl
            // 
            this.iTunesPlaylistControl.Artist = null;
            this.iTunesPlaylistControl.BackColor = System.Drawing.Color.Transparent;
            this.iTunesPlaylistControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iTunesPlaylistControl.Location = new System.Drawing.Point(3, 3);
            this.iTunesPlaylistControl.Name = "iTunesPlaylistControl";
            this.iTunesPlaylistControl.Size = new System.Drawing.Size(568, 397);
            this.iTunesPlaylistControl.TabIndex = 0;
            // 
            // navigationToolStrip
            // 
            this.navigationToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.navigationToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.backButton,
            this.forwardButton,
            this.watchButton,
            this.toolStripSeparator1,
            this.toolStripLabel1,
            this.settingsButton,
            this.toolStripSeparator2,
            this.searchButton});
            this.navigationToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.navigationToolStrip.Location = new System.Drawing.Point(0, 0);
            this.navigationToolStrip.Name = "navigationToolStrip";
            this.navigationToolStrip.Padding = new System.Windows.Forms.Padding(7, 7, 7, 7);
            this.navigationToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.navigationToolStrip.Size = new System.Drawing.Size(582, 37);
            this.navigationToolStrip.Stretch = true;
            this.navigationToolStrip.TabIndex = 6;
            this.navigationToolStrip.Text = "toolStrip1";
            // 
            // backButton
            // 
            this.backButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.backButton.Enabled = false;
            this.backButton.Image = ((System.Drawing.Image)(resources.GetObject("backButton.Image")));
            this.backButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.backButton.Name = "backButton";
            this.backButton.Size = new System.Drawing.Size(32, 20);
            this.backButton.Text = "Go Back One Search";
            this.backButton.ButtonClick += new System.EventHandler(this.backButton_ButtonClick);
            // 
            // forwardButton
            // 
            this.forwardButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.forwardButton.Enabled = false;
            this.forwardButton.Image = ((System.Drawing.Image)(resources.GetObject("forwardButton.Image")));
            this.forwardButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.forwardButton.Name = "forwardButton";
            this.forwardButton.Size = new System.Drawing.Size(32, 20);
            this.forwardButton.Text = "Go Forward One Search";
            this.forwardButton.ButtonClick += new System.EventHandler(this.forwardButton_ButtonClick);
            // 
            // watchButton
            // 
            this.watchButton.CheckOnClick = true;
            this.watchButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.watchButton.Image = global::Mobster.Properties.Resources.Glasses16;
            this.watchButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.watchButton.Name = "watchButton";
            this.watchButton.Size = new System.Drawing.Size(23, 20);
            this.watchButton.Text = "toolStripButton1";
            this.watchButton.ToolTipText = "Watch iTunes for currently playing artist";
            this.watchButton.Click += new System.EventHandler(this.watchButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 23);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(37, 20);
            this.toolStripLabel1.Text = "Artist:";
            // 
            // settingsButton
            // 
            this.settingsButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.settingsButton.Image = global::Mobster.Properties.Resources.Options16;
            this.settingsButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.settingsButton.Name = "settingsButton";
            this.settingsButton.Size = new System.Drawing.Size(66, 20);
            this.settingsButton.Text = "Settings";
            this.settingsButton.Click += new System.EventHandler(this.settingsButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 23);
            // 
            // searchButton
            // 
            this.searchButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.searchButton.Image = global::Mobster.Properties.Resources.Search16;
            this.searchButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(60, 20);
            this.searchButton.Text = "Search";
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 23);
            // 
            // tabPanel
            // 
            this.tabPanel.Controls.Add(this.searchTabControl);
            this.tabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPanel.Location = new System.Drawing.Point(0, 37);
            this.tabPanel.Name = "tabPanel";
            this.tabPanel.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.tabPanel.Size = new System.Drawing.Size(582, 432);
            this.tabPanel.TabIndex = 7;
            // 
            // searchTextBox
            // 
            this.searchTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.searchTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.searchTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.searchTextBox.Location = new System.Drawing.Point(139, 9);
            this.searchTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.searchTextBox.Name = "searchTextBox";
            this.searchTextBox.Size = new System.Drawing.Size(298, 20);
            this.searchTextBox.TabIndex = 0;
            this.searchTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchTextBox_KeyDown);
            // 
            // artistListLoader
            // 
            this.artistListLoader.WorkerSupportsCancellation = true;
            this.artistListLoader.DoWork += new System.ComponentModel.DoWorkEventHandler(this.artistListLoader_DoWork);
            this.artistListLoader.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.artistListLoader_RunWorkerCompleted);
            // 
            // statsAutoUploader
            // 
            this.statsAutoUploader.DoWork += new System.ComponentModel.DoWorkEventHandler(this.statsAutoUploader_DoWork);
            // 
            // MobsterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(582, 469);
            this.Controls.Add(this.searchTextBox);
            this.Controls.Add(this.tabPanel);
            this.Controls.Add(this.navigationToolStrip);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MobsterForm";
            this.Text = "Mobster";
            this.Shown += new System.EventHandler(this.MobsterForm_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MobsterForm_FormClosing);
            this.searchTabControl.ResumeLayout(false);
            this.artistTabPage.ResumeLayout(false);
            this.playlistTabPage.ResumeLayout(false);
            this.iTunesPlaylistTabPage.ResumeLayout(false);
            this.navigationToolStrip.ResumeLayout(false);
            this.navigationToolStrip.PerformLayout();
            this.tabPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl searchTabControl;
        private System.Windows.Forms.TabPage artistTabPage;
        private System.Windows.Forms.TabPage playlistTabPage;
        private System.Windows.Forms.ToolStrip navigationToolStrip;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.Panel tabPanel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private Mobster.Controls.RelatedArtistControl relatedArtistControl;
        private RelatedPlaylistControl relatedPlaylistControl;
        private System.Windows.Forms.TabPage iTunesPlaylistTabPage;
        private Mobster.Forms.ITunesPlaylistControl iTunesPlaylistControl;
        private System.Windows.Forms.ToolStripButton searchButton;
        private System.Windows.Forms.ToolStripButton settingsButton;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.TextBox searchTextBox;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSplitButton backButton;
        private System.Windows.Forms.ToolStripSplitButton forwardButton;
        private System.Collections.Generic.Stack<string> previousArtists = new System.Collections.Generic.Stack<string>();
        private System.Collections.Generic.Stack<string> nextArtists = new System.Collections.Generic.Stack<string>();
        private System.Windows.Forms.ToolStripButton watchButton;
        private System.ComponentModel.BackgroundWorker artistListLoader;
        private System.ComponentModel.BackgroundWorker statsAutoUploader;
        private string currentArtist;
    }
}

namespace Mobster
{
    partial class PlaylistForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.headerPanel = new System.Windows.Forms.Panel();
            this.titleLabel = new System.Windows.Forms.Label();
            this.creatorLabel = new System.Windows.Forms.Label();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.viewOnlineLinkLabel = new System.Windows.Forms.LinkLabel();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.playButton = new System.Windows.Forms.Button();
            this.myTagsLabel = new System.Windows.Forms.Label();
            this.tagTextBox = new System.Windows.Forms.TextBox();
            this.saveButton = new System.Windows.Forms.Button();
            this.tagGroupBox = new System.Windows.Forms.GroupBox();
            this.tagListBox = new System.Windows.Forms.ListBox();
            this.trackListView = new Mobster.Controls.TrackListView();
            this.headerPanel.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.tagGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // headerPanel
            // 
            this.headerPanel.Controls.Add(this.titleLabel);
            this.headerPanel.Controls.Add(this.creatorLabel);
            this.headerPanel.Controls.Add(this.descriptionLabel);
            this.headerPanel.Controls.Add(this.viewOnlineLinkLabel);
            this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.Size = new System.Drawing.Size(584, 72);
            // 
            // titleLabel
            // 
            this.titleLabel.AutoSize = true;
            this.titleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.titleLabel.Location = new System.Drawing.Point(8, 8);
            this.titleLabel.Name = "titleLabel";
            // 
            // creatorLabel
            // 
            this.creatorLabel.AutoSize = true;
            this.creatorLabel.Location = new System.Drawing.Point(10, 32);
            this.creatorLabel.Name = "creatorLabel";
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.descriptionLabel.AutoEllipsis = true;
            this.descriptionLabel.Location = new System.Drawing.Point(10, 50);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(564, 16);
            // 
            // viewOnlineLinkLabel
            // 
            this.viewOnlineLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.viewOnlineLinkLabel.AutoSize = true;
            this.viewOnlineLinkLabel.Location = new System.Drawing.Point(510, 10);
            this.viewOnlineLinkLabel.Name = "viewOnlineLinkLabel";
            this.viewOnlineLinkLabel.Text = "View online";
            this.viewOnlineLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.viewOnlineLinkLabel_LinkClicked);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.playButton);
            this.bottomPanel.Controls.Add(this.myTagsLabel);
            this.bottomPanel.Controls.Add(this.tagTextBox);
            this.bottomPanel.Controls.Add(this.saveButton);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(584, 38);
            // 
            // playButton
            // 
            this.playButton.Image = global::Mobster.Properties.Resources.Playlist16;
            this.playButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.playButton.Location = new System.Drawing.Point(8, 8);
            this.playButton.Name = "playButton";
            this.playButton.Size = new System.Drawing.Size(75, 23);
            this.playButton.TabIndex = 0;
            this.playButton.Text = "Play";
            this.playButton.Click += new System.EventHandler(this.playButton_Click);
            // 
            // myTagsLabel
            // 
            this.myTagsLabel.AutoSize = true;
            this.myTagsLabel.Location = new System.Drawing.Point(96, 13);
            this.myTagsLabel.Name = "myTagsLabel";
            this.myTagsLabel.Text = "My tags:";
            // 
            // tagTextBox
            // 
            this.tagTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tagTextBox.Location = new System.Drawing.Point(148, 10);
            this.tagTextBox.Name = "tagTextBox";
            this.tagTextBox.Size = new System.Drawing.Size(342, 20);
            this.tagTextBox.TabIndex = 1;
            // 
            // saveButton
            // 
            this.saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.saveButton.Location = new System.Drawing.Point(500, 8);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(75, 23);
            this.saveButton.TabIndex = 2;
            this.saveButton.Text = "Save";
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // tagGroupBox
            // 
            this.tagGroupBox.Controls.Add(this.tagListBox);
            this.tagGroupBox.Dock = System.Windows.Forms.DockStyle.Right;
            this.tagGroupBox.Name = "tagGroupBox";
            this.tagGroupBox.Size = new System.Drawing.Size(160, 320);
            this.tagGroupBox.Text = "Tags";
            // 
            // tagListBox
            // 
            this.tagListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tagListBox.IntegralHeight = false;
            this.tagListBox.Name = "tagListBox";
            this.tagListBox.DoubleClick += new System.EventHandler(this.tagListBox_DoubleClick);
            // 
            // trackListView
            // 
            this.trackListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trackListView.Name = "trackListView";
            // 
            // PlaylistForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 430);
            this.Controls.Add(this.trackListView);
            this.Controls.Add(this.tagGroupBox);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.headerPanel);
            this.Name = "PlaylistForm";
            this.Text = "Playlist";
            this.Load += new System.EventHandler(this.PlaylistForm_Load);
            this.headerPanel.ResumeLayout(false);
            this.headerPanel.PerformLayout();
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.tagGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel headerPanel;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.Label creatorLabel;
        private System.Windows.Forms.Label descriptionLabel;
        private System.Windows.Forms.LinkLabel viewOnlineLinkLabel;
        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.Button playButton;
        private System.Windows.Forms.Label myTagsLabel;
        private System.Windows.Forms.TextBox tagTextBox;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.GroupBox tagGroupBox;
        private System.Windows.Forms.ListBox tagListBox;
        private Mobster.Controls.TrackListView trackListView;
    }
}

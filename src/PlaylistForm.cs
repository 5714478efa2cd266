/*
 * Reads an XSPF playlist file when the form loads and fills the header, tag list and track list
 * from it. It also lets the user play the songs or replace their own tags on the playlist. The
 * parsed Xspf is kept in a field that the save, tag and link handlers read, so they depend on Load
 * having succeeded. When Load fails, it shows an error and closes the form. Saving sends the tags
 * online first and only then changes the local Xspf.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using Mobster.Players;

namespace Mobster
{
    /// <summary>
    /// Shows a playlist file: its details, tags and songs, with playing and tagging.
    /// </summary>
    public partial class PlaylistForm : Form
    {
        private readonly string path;
        private Xspf xspf;

        public PlaylistForm(string path)
        {
            InitializeComponent();
            this.path = path;
        }

        /// <summary>
        /// The file is read here rather than in the constructor, so a bad path can be reported
        /// and the form closed once the message loop runs.
        /// </summary>
        private void PlaylistForm_Load(object sender, EventArgs e)
        {
            try
            {
                XmlDocument doc = XmlUtils.ReadFile(path);
                // A well-formed XML file with some other root element is turned away here with its
                // own message, before Xspf.Read runs.
                if (doc.DocumentElement.LocalName != "playlist")
                    throw new FormatException("The file is not an XSPF playlist.");
                xspf = Xspf.Read(doc);
            }
            catch (Exception ex)
            {
                Utils.ErrorMessage("Mobster", "Could not open the playlist " + path + ".\n" + ex.Message);
                // Closing from Load after the error is shown means xspf is never read while it is
                // still null.
                Close();
                return;
            }

            Text = xspf.Name;
            titleLabel.Text = xspf.Name;
            creatorLabel.Text = "by " + xspf.Creator;
            descriptionLabel.Text = xspf.Description;
            viewOnlineLinkLabel.Visible = Utils.HasContent(xspf.Info);
            // The text box shows only the signed-in user's tags. Every user's tags appear in
            // tagListBox.
            tagTextBox.Text = xspf.GetTags(Options.Value.Username).MakeSpacedList();
            ShowTags();
            trackListView.SetSongs(xspf.Songs);
        }

        private void ShowTags()
        {
            tagListBox.Items.Clear();
            foreach (Tag tag in xspf.Tags)
                tagListBox.Items.Add(tag.Name + " (" + tag.Users.Count + ")");
        }

        private void playButton_Click(object sender, EventArgs e)
        {
            // Plays whatever the track view currently holds.
            Player.Current.PlaySongs(trackListView.Songs);
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            if (!xspf.OnFennonor)
            {
                Utils.InfoMessage("Mobster", "Only playlists published on Fennonor can be tagged.");
                return;
            }
            if (!Options.Value.LoginInfoSet)
            {
                Utils.InfoMessage("Mobster", "Sign in under Settings to tag playlists.");
                return;
            }

            string user = Options.Value.Username;
            // The tags are parsed once, and the same set goes both online and into the local copy.
            StringSet tags = Utils.ParseTagList(tagTextBox.Text);
            try
            {
                Fennonor.Online.TagPlaylist(xspf.Name, xspf.Creator, tags);
            }
            catch (Exception ex)
            {
                Utils.ErrorMessage("Mobster", "Could not save the tags.\n" + ex.Message);
                return;
            }

            // The user's old tags are cleared before the new ones are added, so a tag removed from
            // the text box disappears locally. If the online call fails, the handler returns
            // before this point and local tags stay as they were.
            xspf.ClearTags(user);
            foreach (string tag in tags)
                xspf.AddTag(tag, user);
            ShowTags();
        }

        private void tagListBox_DoubleClick(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when no row is selected, so the double click does nothing.
            if (tagListBox.SelectedIndex >= 0)
                Utils.LaunchURL(Fennonor.Online.MakeTagUrl(xspf.Tags[tagListBox.SelectedIndex].Name));
        }

        private void viewOnlineLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Utils.LaunchURL(xspf.Info);
        }
    }
}

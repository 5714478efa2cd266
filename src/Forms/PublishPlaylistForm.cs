/*
 * Shows the tracks of one named playlist from the player and publishes that playlist to Fennonor.
 * The constructor looks the playlist up and, if it has been published before, fills in its earlier
 * description and tags. When no playlist has the name, the constructor stops early, and the Shown
 * handler then reports the problem and closes the form. Publishing requires login settings, builds
 * a PlaylistInfo from the text boxes and posts it synchronously. The form closes only when the
 * post succeeds.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Mobster.Players;

namespace Mobster.Forms
{
    /// <summary>
    /// Publishes one of the player's playlists to Fennonor with a description and tags.
    /// </summary>
    public partial class PublishPlaylistForm : Form
    {
        private const string title = "Publish Playlist";
        private readonly string name;
        private readonly IPlaylist playlist;

        public PublishPlaylistForm(string name)
        {
            InitializeComponent();
            this.name = name;
            // Null when the player has no playlist with this name. The rest of the constructor is
            // then skipped.
            playlist = Player.Current.Playlists[name];
            if (playlist == null)
                return;

            Text = title + " - " + name;
            List<Song> songs = new List<Song>();
            foreach (ITrack track in playlist.Tracks)
                songs.Add(new Song(track));
            trackListView.SetSongs(songs);

            // A playlist published before keeps its description and tags; without the service the
            // boxes stay empty.
            try
            {
                PlaylistInfo info = Fennonor.Online.GetMyPlaylist(name);
                if (info != null)
                {
                    descriptionTextBox.Text = info.Description;
                    tagsTextBox.Text = Utils.MakeTagList(info.Tags);
                }
            }
            catch (Exception e)
            {
                // Any exception is only logged, and the form still opens.
                Console.WriteLine("could not read playlist info: " + e.Message);
            }
        }

        private void PublishPlaylistForm_Shown(object sender, EventArgs e)
        {
            if (playlist == null)
            {
                Utils.ErrorMessage(title, "iTunes has no playlist named \"" + name + "\".");
                // The error is shown only once the form is visible, and then the form closes.
                Close();
            }
        }

        private void publishButton_Click(object sender, EventArgs e)
        {
            if (!Options.Value.LoginInfoSet)
            {
                Utils.InfoMessage(title, "Please log in to Fennonor first (Settings) to publish playlists.");
                return;
            }

            PlaylistInfo info = new PlaylistInfo();
            info.Name = name;
            info.Creator = Options.Value.Username;
            info.Description = descriptionTextBox.Text;
            foreach (string tag in Utils.ParseTagList(tagsTextBox.Text))
                info.Tags.Add(tag);
            // The tracks are copied into a new list before posting.
            List<ITrack> tracks = new List<ITrack>(playlist.Tracks);

            try
            {
                UseWaitCursor = true;
                // This call blocks the UI thread. The wait cursor is reset in finally, even when
                // the post fails.
                Fennonor.Online.PostPlaylist(info, tracks);
            }
            catch (Exception ex)
            {
                Utils.ErrorMessage(title, "Could not publish \"" + name + "\": " + ex.Message);
                // On failure the form stays open with the user's text, so publishing can be tried
                // again.
                return;
            }
            finally
            {
                UseWaitCursor = false;
            }
            Utils.InfoMessage(title, "\"" + name + "\" is published on Fennonor.");
            Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

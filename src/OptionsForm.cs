/*
 * Fills the Settings controls from Options.Value when the dialog is built and writes them back on
 * OK. A changed username or password is checked with Fennonor.Online.ValidateLogin before anything
 * is stored. If it is rejected or the check throws, the handler returns early: the dialog stays
 * open and no option changes.
 */
using System;
using System.Windows.Forms;

namespace Mobster
{
    /// <summary>
    /// The Settings dialog. Nothing is stored before OK; a changed login is stored only once
    /// Fennonor accepts it.
    /// </summary>
    public partial class OptionsForm : Form
    {
        public OptionsForm()
        {
            InitializeComponent();
            usernameTextBox.Text = Options.Value.Username;
            passwordTextBox.Text = Options.Value.Password;
            // When nothing is selected, okButton_Click keeps the stored AutoUploadStats as it is.
            uploadComboBox.SelectedItem = Options.Value.AutoUploadStats;
            autoCheckBox.Checked = Options.Value.AutoCheckForUpdates;
            browsePlaylistCheckBox.Checked = Options.Value.BrowsePlaylist;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Only the username is trimmed. A password with leading or trailing spaces is compared
            // and sent exactly as typed.
            string user = usernameTextBox.Text.Trim();
            string password = passwordTextBox.Text;
            // A stored null counts as empty, so an unset login with empty boxes is not seen as a
            // change and is not validated.
            if (user != (Options.Value.Username ?? "") || password != (Options.Value.Password ?? ""))
            {
                // Clearing both boxes skips validation and goes straight to SetLogin with two
                // empty strings.
                if (user.Length > 0 || password.Length > 0)
                {
                    try
                    {
                        if (!Utils.HasContent(user, password) || !Fennonor.Online.ValidateLogin(user, password))
                        {
                            Utils.InfoMessage("Settings", "Wrong username or password.");
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        Utils.ErrorMessage("Settings", "Could not reach Fennonor: " + ex.Message);
                        return;
                    }
                }
                // This is reached only after a successful check or when both values are empty.
                Options.Value.SetLogin(user, password);
            }
            if (uploadComboBox.SelectedItem != null)
                Options.Value.AutoUploadStats = (string)uploadComboBox.SelectedItem;
            Options.Value.AutoCheckForUpdates = autoCheckBox.Checked;
            Options.Value.BrowsePlaylist = browsePlaylistCheckBox.Checked;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void checkNowButton_Click(object sender, EventArgs e)
        {
            MobsterUpdater.CheckForUpdates(true);
        }
    }
}

/*
 * A dialog announcing a newer release. It shows that release's versions next to the running
 * assembly's versions, and its buttons open either the history page or the download page.
 */
using System;
using System.Windows.Forms;
using Mobster.Utilities;

namespace Mobster.Forms
{
    /// <summary>
    /// Offers a newer release found by MobsterUpdater.
    /// </summary>
    public partial class MobsterUpdateForm : Form
    {
        private readonly string historyUrl;
        private readonly string downloadUrl;

        /// <summary>
        /// The URLs are only stored here; nothing is opened until a button is clicked.
        /// </summary>
        public MobsterUpdateForm(string version, string infoVersion, string historyUrl, string downloadUrl)
        {
            InitializeComponent();
            this.historyUrl = historyUrl;
            this.downloadUrl = downloadUrl;
            // Each version appears twice: the informational string first, then the numeric version
            // in parentheses.
            messageLabel.Text = "A new version of Mobster is available: " + infoVersion + " (" + version + ")\n\n"
                + "You have version " + AssemblyInfo.InformationalVersion + " (" + GetType().Assembly.GetName().Version + ").";
        }

        private void whatsNewButton_Click(object sender, EventArgs e)
        {
            Utils.LaunchURL(historyUrl);
        }

        private void downloadButton_Click(object sender, EventArgs e)
        {
            Utils.LaunchURL(downloadUrl);
        }
    }
}

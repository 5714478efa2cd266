/*
 * Checks for a newer release by fetching an XML document from the configured version-info address
 * and reading the version, informational version, history link and download link from its
 * "Windows" element. It compares that version with the running assembly's version. A newer remote
 * version always opens the update dialog. Other outcomes, including any exception, produce a
 * message box only when the caller asks for full feedback.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

using Mobster.Forms;

namespace Mobster
{
	class MobsterUpdater : XmlObject
	{
		#region Check For Updates

		public static void CheckForUpdates(bool giveAllFeedback)
		{
			#region try/catch

			try
			{
				System.Xml.XmlDocument rssXmlDoc =
					Rest.Execute(Options.Value.VersionInfoUrl);
				System.Xml.XmlElement windowsElement = GetChild(rssXmlDoc, "Windows");
				string version = GetChildValue(windowsElement, "Version");
				string infoVersion = GetChildValue(windowsElement, "InformationalVersion");
				string historyUrl = GetChildValue(windowsElement, "HistoryURL");
				string downloadUrl = GetChildValue(windowsElement, "DownloadURL");

				Version currentVersion = Assembly.GetExecutingAssembly().GetName().Version;
				// The version text must parse as a dotted version; otherwise the constructor
				// throws and control goes to the catch below.
				Version newVersion = new Version(version);

				Console.WriteLine(infoVersion);
				Console.WriteLine("version:  " + newVersion);
				Console.WriteLine("history:  " + historyUrl);
				Console.WriteLine("download: " + downloadUrl);

				if (newVersion > currentVersion) // New version is available
				{
					MobsterUpdateForm f = new MobsterUpdateForm(version, infoVersion, historyUrl, downloadUrl);
					f.ShowDialog();
				}
				else if (currentVersion > newVersion && giveAllFeedback == true) // older version
				{
					MessageBox.Show(
						"Your version of Mobster is newer than the currently available version.\n" +
						"Please try again later.",
						"Mobster Update",
						MessageBoxButtons.OK,
						MessageBoxIcon.Information);
				}
				else if (giveAllFeedback) // up to date
				{
					MessageBox.Show(
						"Your version of Mobster is up to date.\n" +
						"Please try again later.",
						"Mobster Update",
						MessageBoxButtons.OK,
						MessageBoxIcon.Information);
				}
			}
			catch (System.Exception)
			{
				// With giveAllFeedback false, errors are swallowed silently.
				if (giveAllFeedback) // error
				{
					MessageBox.Show(
						"An error has occurred while checking for updates.\n" +
						"Please try again later.",
						"Mobster Update",
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
				}
			}

			#endregion
		}

		#endregion
	}
}

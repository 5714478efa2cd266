/*
 * Picks a startup mode from the command-line arguments. Several arguments are each relaunched in a
 * separate process, one argument opens a publish form or a playlist form, and none opens the main
 * window. The no-argument mode takes a named mutex and quits if it was not newly created. Both UI
 * modes also open a second named mutex, and GC.KeepAlive holds these until Application.Run
 * returns.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Security.AccessControl;
using System.Net.NetworkInformation;
namespace Mobster
{
	public class MobsterApp
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		public static void Main(string[] args)
		{
			System.Console.WriteLine("Welcome to Mobster!");

			// With several arguments, each goes to its own new process and this one exits without
			// showing any UI.
			if (args.Length > 1)
			{
				foreach (string arg in args)
					MobsterApp.LaunchPlaylist(arg);
				return;
			}

            if (args.Length == 1)
            {
                string path = args[0];

                bool createdNew;
                System.Threading.Mutex installMutex = new Mutex(false, "MobsterInstallMutex", out createdNew);

                Application.SetCompatibleTextRenderingDefault(false);
                Application.EnableVisualStyles();
                Application.DoEvents();

                if(path.StartsWith("publish://"))
                {
                    string name = path.Substring(10);
                    Application.Run(new Forms.PublishPlaylistForm(name));
                }
                else
                {
                    Application.Run(new PlaylistForm(path));
                }

                GC.KeepAlive(installMutex);
            }
            else
            {
                bool createdNew;
                Mutex appMutex = new Mutex(true, "MobsterMutex", out createdNew);

                // Another instance already holds this mutex, so this one exits quietly.
                if (!createdNew)
                {
                    return;
                }

                Mutex installMutex = new Mutex(false, "MobsterInstallMutex", out createdNew);

                Application.SetCompatibleTextRenderingDefault(false);
                Application.EnableVisualStyles();
                Application.DoEvents();

                // The welcome dialog runs modally before the main form when login details are not
                // yet stored.
                if (!Options.Value.LoginInfoSet)
                {
                    Welcome.WelcomeForm welcome = new Mobster.Welcome.WelcomeForm();

                    welcome.ShowDialog();
                }

                Application.Run(new MobsterForm());

                GC.KeepAlive(appMutex);
                GC.KeepAlive(installMutex);
            }
		}

		/// <summary>
		/// Launches the Mobster playlist encoded in the given Uri
		/// path.
		/// </summary>
		public static void LaunchPlaylist(string path)
		{
			System.Diagnostics.Process p = new System.Diagnostics.Process();
			p.StartInfo.FileName = System.Reflection.Assembly.GetExecutingAssembly().Location;
			// The path is wrapped in quotes with inner quotes backslash-escaped, and null becomes
			// an empty argument.
			p.StartInfo.Arguments = "\"" + (path ?? "").Replace("\"", "\\\"") + "\"";
			p.Start();
		}

        public static System.Diagnostics.Process PublishPlaylist(string name)
        {
            System.Diagnostics.Process p = new System.Diagnostics.Process();
            p.StartInfo.FileName = System.Reflection.Assembly.GetExecutingAssembly().Location;
            p.StartInfo.Arguments = "\"" + "publish://" + (name ?? "").Replace("\"", "\\\"") + "\"";
            p.Start();
            return p;
        }
	}
}

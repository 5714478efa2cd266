/*
 * Polls once a minute and, when auto-upload isn't "Manually" and login info is set, uploads each
 * current track's artist, name, play count, album and rating as tab-separated lines once the
 * AutoUploadStats interval has passed since the last upload. Run loops forever and blocks its
 * caller; each successful upload stores the new time, restarting the interval.
 */
using System;
using System.Threading;
using Mobster.Players;

namespace Mobster
{
	public class StatsAutoUploader
	{
		public void Run()
		{
			while( true )
			{
				Console.WriteLine( DateTime.Now + " - Checking last upload" );

				if( CanAutoUpload() == true )
				{
					DateTime prev = Options.Value.LastUploadDateTime;
					DateTime now = DateTime.Now;

					switch( Options.Value.AutoUploadStats )
					{
						// Example: last upload at 10:00 with "Hourly" uploads on the first check
						// after 11:00; an unlisted setting uploads nothing.
						case "Hourly" : { Upload( prev.AddHours( 1 ) < now ); break; }
						case "Daily"  : { Upload( prev.AddDays( 1 ) < now ); break; }
						case "Weekly" : { Upload( prev.AddDays( 7 ) < now ); break; }
						case "Monthly": { Upload( prev.AddMonths( 1 ) < now ); break; }
					}
				}

				// Wait one minute, and recheck
				System.Threading.Thread.Sleep( 60000 );
			}
		}

		private bool CanAutoUpload()
		{
			return Options.Value.AutoUploadStats != "Manually" && Options.Value.LoginInfoSet;
		}

		private void Upload( bool upload )
		{
			if( upload == true )
			{
				try
				{
					Console.WriteLine( "Uploading Stats" );

					// Login
					string username = Options.Value.Username;
					string password = Options.Value.Password;

					// Generate stats string
					System.Text.StringBuilder tracksData = new System.Text.StringBuilder();

					foreach( ITrack track in Player.Current.Tracks )
						tracksData.Append( track.Artist + "\t" + track.Name + "\t" + track.PlayCount + "\t" + track.Album + "\t" + track.Rating + "\n" );
					
					// Upload
					Fennonor.Online.UpdateStats( username, password, tracksData.ToString() );

					// Update last upload time
					Options.Value.LastUploadDateTime = DateTime.Now;

					Console.WriteLine( "Uploaded Stats" );
				}
				catch( Exception ex )
				{
					// Only logged; LastUploadDateTime stays unchanged, so the next minute's check
					// retries.
					Console.WriteLine( "Error updating stats: " + ex.Message );
				}
			}
		}
	}
}

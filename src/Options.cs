/*
 * Keeps the program's settings and per-user playlist file paths as string values under two
 * current-user registry keys, reached through one shared instance. Each property goes to the
 * registry on every get or set, so nothing is cached and a value written elsewhere shows up on the
 * next read. Boolean settings are stored as the strings "True" or "False" and parsed back on read.
 * Playlist paths are keyed by user and name and are dropped once their file is a day old.
 */
using System;
using Microsoft.Win32;
using Mobster.Utilities;

namespace Mobster
{
	public class Options
	{
		private const string OPTIONS_PATH = @"SOFTWARE\Fennonor\Mobster\options";
		private const string PLAYLIST_PATH = @"SOFTWARE\Fennonor\Mobster\playlists";
		/// <summary>
		/// The constructor is private, so this is the only instance.
		/// </summary>
		public static readonly Options Value = new Options();

		private Options()
		{
		}

		public string VersionInfoUrl
		{
			get { return Read("VersionInfoUrl", "http://www.updates.example/mobster/version.xml"); }
		}

		public bool UseIEProxy
		{
			// The default applies only when the value is absent; a stored string other than "True"
			// or "False" makes Boolean.Parse throw FormatException.
			get { return bool.Parse(Read("UseIEProxy", bool.TrueString)); }
		}

		private OnLoginChanged m_onLoginChanged;
		public event OnLoginChanged LoginChanged
		{
			add{ m_onLoginChanged += value;}
			remove{ m_onLoginChanged -= value;}
		}

		public void SetLogin(string username, string password)
		{
			// Writes and notifies only when the username or the password differs from the stored
			// one; saving the same pair again does nothing.
			if( !Utils.Equals(Username, username) || !Utils.Equals(Password, password) )
			{
				Write("username", username);
				Write("password", password);
				// The handler runs after both writes, so a listener that reads Username and
				// Password sees the new pair.
				if( m_onLoginChanged != null )
					m_onLoginChanged();
			}
		}

		public string Username
		{
			get { return Read("username"); }
		}
		
		public string Password
		{
			get { return Read("password"); }
		}

		public string Passkey
		{
			get { return Utils.MakePasskey(Password); }
		}

		public bool WatchITunes
		{
			get { return Boolean.Parse(Read("watchitunes", bool.FalseString)); }
			set { Write("watchitunes", value ? bool.TrueString : bool.FalseString); }
		}

		public bool BrowsePlaylist
		{
			get { return Boolean.Parse(Read("browseplaylist", bool.TrueString)); }
			set { Write("browseplaylist", value ? bool.TrueString : bool.FalseString); }
		}

		public bool AutoCheckForUpdates
		{
			get { return Boolean.Parse(Read("AutoUpdateCheck", bool.TrueString)); }
			set { Write("AutoUpdateCheck", value ? bool.TrueString : bool.FalseString); }
		}

		public string AutoUploadStats
		{
			get{ return Read("AutoUploadStats", "Manually"); }
			set{ Write("AutoUploadStats", value); }
		}

		public bool LoginInfoSet
		{
			get{ return Utils.HasContent(Username) && Utils.HasContent(Password); }
		}

		public bool HasUsername(string username)
		{
			// Uses an ordinal, case-sensitive comparison; a null argument gives false even when no
			// username is stored.
			return username!=null && username.Equals(Username);
		}

		public DateTime LastUploadDateTime
		{
			get{
				string dt = Read("LastUploadDateTime");
				// An absent value gives DateTime.MinValue. The setter's "u" text ends in Z, so
				// Parse reads it as UTC and the result comes back in local time, to whole seconds.
				return dt==null ? DateTime.MinValue : DateTime.Parse(dt).ToLocalTime();
			}
			set{
				// ToUniversalTime treats a value of Unspecified kind as local; fractional seconds
				// are dropped by the "u" pattern.
				string localUtcTime = value.ToUniversalTime().ToString("u");
				Write("LastUploadDateTime", localUtcTime);
			}
		}

		public string GetPlaylistPath(string user, string name)
		{
			string path;
			using( RegistryKey key = Registry.CurrentUser.CreateSubKey(PLAYLIST_PATH) )
				path = key.GetValue(MakePlaylistKey(user, name), null) as string;
			// File.Exists is false for a null path, so a missing registry entry takes the removal
			// path and returns null.
			if( System.IO.File.Exists(path) )
			{
				// The file counts as valid only within 24 hours of its creation time; a file
				// created 25 hours ago fails, and its entry is deleted.
				if( System.IO.File.GetCreationTime(path).AddDays(1) > DateTime.Now )
					return path;
				Console.WriteLine("removing expired playlist");
			}
			RemovePlaylistPath(user, name);
			return null;
		}

		public void RemovePlaylistPath(string user, string name)
		{
			using( RegistryKey key = Registry.CurrentUser.CreateSubKey(PLAYLIST_PATH) )
				key.DeleteValue(MakePlaylistKey(user, name), false);
		}

		public void SetPlaylistPath(string user, string name, string path)
		{
			using( RegistryKey key = Registry.CurrentUser.CreateSubKey(PLAYLIST_PATH) )
				key.SetValue(MakePlaylistKey(user, name), path);
		}

		private static string MakePlaylistKey(string user, string name)
		{
			// The hyphen is not escaped, so user "a-b" with name "c" and user "a" with name "b-c"
			// share the key "a-b-c".
			return user +"-"+ name;
		}
		
		private static string Read(string name)
		{
			return Read(name, null);
		}

		private static string Read(string name, string def)
		{
			// CreateSubKey opens the key or creates it, so reads on a fresh profile return the
			// default instead of failing on a missing key.
			using( RegistryKey key = Registry.CurrentUser.CreateSubKey(OPTIONS_PATH) )
				return key.GetValue(name, def) as string;
		}
		
		private static void Write(string name, string val)
		{
			using( RegistryKey key = Registry.CurrentUser.CreateSubKey(OPTIONS_PATH) )
				key.SetValue(name, val);
		}
	}
}

using System.Collections.Generic;

namespace Mobster.Players
{
	/// <summary>
	/// This event fires when the current track gets updated
	/// </summary>
	internal delegate void OnCurrentTrackChanged();

	/// <summary>
	/// This event fires when a sec passes, and at times you know things changed
	/// </summary>
	internal delegate void OnDatabaseChanged();

	/// <summary>
	/// This interface wraps the Player (currently just IITunes) with some convenience methods (not all) used throughout Mobster
	/// </summary>
	internal interface IPlayer
	{
		/// <summary>
		/// Event fires on a CurrentTrack change
		/// </summary>
		event OnCurrentTrackChanged CurrentTrackChanged;

		/// <summary>
		/// Event fires on a Database change
		/// </summary>
		event OnDatabaseChanged DatabaseChanged;

		/// <summary>
		/// The track the player is on now; callers listen to CurrentTrackChanged to know when to
		/// read it again.
		/// </summary>
		ITrack CurrentTrack
		{
			get;
		}

		ITrackCollection Tracks
		{
			get;
		}

		IPlaylistCollection Playlists
		{
			get;
		}

		/// <summary>
		/// Looks up a single track by its name and artist.
		/// </summary>
		ITrack GetTrack(string name, string artist);

		/// <summary>
		/// Builds the Song list for one artist, as used by the song view.
		/// </summary>
		List<Song> GetSongs(string artist);

		void PlaySongs(List<Song> songs);

		void LaunchStore(Song song);
	}
}

namespace Mobster.Players
{
	/// <summary>
	/// This interface wraps a Playlist with methods wanted/used by Mobster
	/// </summary>
	public interface IPlaylist
	{
		/// <summary>
		/// The playlist's display name as the player reports it.
		/// </summary>
		string Name
		{
			get;
		}

		ITrackCollection Tracks
		{
			get;
		}

		bool ContainsArtist(string artist);

		void Play();
	}
}

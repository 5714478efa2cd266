using System.Resources;

namespace Mobster
{
	/// <summary>
	/// Event fires when the user has logged in or out
	/// </summary>
	public delegate void OnLoginChanged();

	/// <summary>
	/// Event fires when our available Playlists have been reset, either because of
	/// a logout or a refetch of the Playlists from the server
	/// </summary>
	public delegate void OnMyPlaylistsReset();
}

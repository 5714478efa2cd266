using System.Collections.Generic;
using Mobster;

namespace Mobster.Controls
{
	#region SongView Events

	/// <summary>
	/// This event fires when the selection changes for the selected artist
	/// </summary>
	/// <param name="songs">the selected songs</param>
	public delegate void OnArtistSelectionChanged(List<Song> songs);

	/// <summary>
	/// Fires once songs are loaded, telling whether any local songs were found.
	/// </summary>
	public delegate void OnSongsLoaded(bool hasLocalSongs);

	#endregion
}

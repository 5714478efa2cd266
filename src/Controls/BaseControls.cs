using iTunesLib;

using Mobster.Controls;

namespace Mobster.Controls
{
	/// <summary>
	/// Event fires when an artist is double-clicked
	/// </summary>
	/// <param name="artist">the Artist</param>
	public delegate void OnArtistDoubleClick(string artist);
}

/*
 * Adapts an iTunes user playlist to IPlaylist, reading its name from the live playlist and
 * exposing its tracks through a wrapper built once in the constructor. The artist check narrows
 * candidates with the playlist's own artist search and then confirms each hit by normalized
 * comparison.
 */
namespace Mobster.Players.iTunes
{
  internal class iTunesPlaylist: IPlaylist
  {
    private iTunesLib.iTunesApp iTunes;
    private iTunesLib.IITUserPlaylist playlist;
    private ITrackCollection tracks;
    
    public iTunesPlaylist(iTunesLib.iTunesApp iTunes, iTunesLib.IITUserPlaylist playlist)
    {
      this.iTunes = iTunes;
      this.playlist = playlist;
      // Wrapped once here, so Tracks returns the same wrapper object on every call.
      this.tracks = new iTunesTrackCollection(playlist.Tracks); 
    }

    #region IPlaylist Members

    public string Name
    {
      get
      {
        return this.playlist.Name;
      }
    }

    public ITrackCollection Tracks
    {
      get
      {
        return this.tracks;
      }
    }

    public bool ContainsArtist(string artist)
    {
      iTunesLib.ITPlaylistSearchField searchField = iTunesLib.ITPlaylistSearchField.ITPlaylistSearchFieldArtists;
      // The search only supplies candidates: a null or empty result gives false, and true needs a
      // track whose Artist matches under Utils.CompareNormalized.
      iTunesLib.IITTrackCollection tracks = playlist.Search(artist, searchField);
      if (tracks != null && tracks.Count > 0) {
        foreach (iTunesLib.IITTrack track in tracks) {
          if (Utils.CompareNormalized(artist, track.Artist)) {
            return true;
          }
        }
      }
      
      return false;
    }

    public void Play()
    {
      playlist.PlayFirstTrack();
    }

    #endregion
  }
}

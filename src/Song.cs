using Mobster.Players;

namespace Mobster
{
    /// <summary>
    /// A song by name, artist and album, joined to the player's track when the library holds it.
    /// </summary>
    public class Song
    {
        string name;
        string artist;
        string album;
        ITrack track;
        bool trackLookedUp;

        public Song(ITrack track)
        {
            this.name = track.Name;
            this.artist = track.Artist;
            this.album = track.Album;
            this.track = track;
            this.trackLookedUp = true;
        }

        public Song(string name, string artist, string album)
        {
            this.name = name;
            this.artist = artist;
            this.album = album;
        }

        public string Name
        {
            get { return name; }
        }

        public string Artist
        {
            get { return artist; }
        }

        public string Album
        {
            get { return album; }
        }

        /// <summary>
        /// The player's track for this song, looked up once by name and artist; null when the
        /// library does not hold it.
        /// </summary>
        public ITrack Track
        {
            get
            {
                if (!trackLookedUp)
                {
                    track = Player.Current.GetTrack(name, artist);
                    trackLookedUp = true;
                }
                return track;
            }
        }

        public bool HasTrack
        {
            get { return Track != null; }
        }
    }
}

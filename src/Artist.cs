/*
 * Wraps the songs the current player returns for a given name, reporting whether any exist.
 */
using System.Collections.Generic;
using Mobster.Players;

namespace Mobster
{
	public class Artist
	{
        string name;
        List<Song> songs;

        public Artist(string name)
        {
            songs = Player.Current.GetSongs(name);

            // With no songs the argument is kept as the name; otherwise the first song's Artist
            // value is used instead.
            if (songs.Count == 0)
                this.name = name;
            else
                this.name = this.songs[0].Artist;
        }

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

        public List<Song> Songs
        {
            get { return songs; }
        }

        public bool HasTracks
        {
            get { return songs.Count > 0; }
        }

        public bool InPlayer
        {
            get { return this.HasTracks; }
        }
	}
}

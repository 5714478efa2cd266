/*
 * Exposes an in-memory list of iTunes tracks through ITrackCollection, indexing from zero directly
 * into the list it was given.
 */
using System.Collections.Generic;

namespace Mobster.Players.iTunes
{
    class iTunesTrackList : ITrackCollection
    {
        List<iTunesTrack> tracks;

        public iTunesTrackList(List<iTunesTrack> tracks)
        {
            this.tracks = tracks;
        }

        public override int Count
        {
            get { return tracks.Count; }
        }

        public override ITrack this[int index]
        {
            get { return tracks[index]; }
        }
    }
}

/*
 * Adapts an iTunes track collection to ITrackCollection, wrapping each item in a new iTunesTrack
 * when it is accessed.
 */
using iTunesLib;

namespace Mobster.Players.iTunes
{
    class iTunesTrackCollection : ITrackCollection
    {       
        IITTrackCollection tracks;

        public iTunesTrackCollection(IITTrackCollection tracks)
        {
            this.tracks = tracks;
        }

        public override int Count
        {
            get
            {
                // A null collection counts as empty.
                if (tracks != null)
                    return tracks.Count;

                return 0;
            }
        }

        public override ITrack this[int index]
        {
            get
            {
                // iTunes indexes from one, so index 0 maps to item 1.
                return new iTunesTrack(this.tracks[index + 1]);
            }
        }
    }
}

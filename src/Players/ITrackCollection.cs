/*
 * Abstract base that gives any indexed track source enumeration, an emptiness check and a
 * first-track accessor. All of these are built on the Count and indexer that subclasses supply.
 */
using System.Collections.Generic;
using System.Collections;

namespace Mobster.Players
{
    public abstract class ITrackCollection : IEnumerable<ITrack>
    {
        public abstract int Count { get; }

        public abstract ITrack this[int index] { get; }

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            // Non-generic enumeration yields the same tracks by index, from zero to Count minus
            // one.
            for (int i = 0; i < this.Count; i++)
                yield return this[i];
        }

        #endregion
        #region IEnumerable<ITrack> Members

        public IEnumerator<ITrack> GetEnumerator()
        {
            for (int i = 0; i < this.Count; i++)
                yield return this[i];
        }

        #endregion

        public bool IsEmpty
        {
            get { return this.Count == 0; }
        }

        public ITrack FirstTrack
        {
            get
            {
                // Returns null instead of indexing when the collection has no tracks.
                if (IsEmpty)
                    return null;

                return this[0];
            }
        }
    }
}

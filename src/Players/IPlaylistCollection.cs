using System.Collections;
using System.Collections.Generic;

namespace Mobster.Players
{
	/// <summary>
	/// Abstract implementation of a playlist collection
	/// </summary>
	public abstract class IPlaylistCollection : IEnumerable<IPlaylist>
	{
		#region Public
		
		/// <summary>
		/// The number of playlists in the collection
		/// </summary>
		public abstract int Count
		{
			get;
		}

		/// <summary>
		/// Get the nth playlist.  If n is not valid, an exception will be thrown
		/// </summary>
		public abstract IPlaylist this[int index]
		{
			get;
		}

		/// <summary>
		/// Get the named playlist.  If the playlist doesn't exist, null is returned.
		/// </summary>
		public abstract IPlaylist this[string name]
		{
			get;
		}

		/// <summary>
		/// Add a new playlist to the collection.  The playlist name must be unique and non-empty.
		/// </summary>
		public abstract IPlaylist Add( string name, List<Song> songs );

		/// <summary>
		/// Whether the collection is empty
		/// </summary>
		public bool IsEmpty
		{
			get { return this.Count == 0; }
		}

		/// <summary>
		/// Tests whether the collection contains a playlist with the input name
		/// </summary>
		public bool Exists( string name )
		{
			// The name indexer is consulted only when Utils.HasContent accepts the name; otherwise
			// the result is false.
			return Utils.HasContent( name ) && ( this[ name ] != null );
		}

		#endregion
		#region IEnumerable implementation

		IEnumerator IEnumerable.GetEnumerator()
		{
			for( int i = 0; i < this.Count; i++ )
				yield return this[ i ];
		}

		/// <summary>
		/// Walks indices 0 to Count-1 and rereads Count on each step, so adding or removing
		/// playlists mid-enumeration changes what is yielded.
		/// </summary>
		public IEnumerator<IPlaylist> GetEnumerator()
		{
			for( int i = 0; i < this.Count; i++ )
				yield return this[ i ];
		}
		
		#endregion
	}
}

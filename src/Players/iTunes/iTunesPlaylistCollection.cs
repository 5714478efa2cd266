/*
 * Exposes the iTunes library's ordinary user playlists as an IPlaylistCollection, backed by a
 * cached list of wrappers. The cache is filled in the constructor and rebuilt after each Add, so
 * count, index and name lookups read only that cache and do not reflect later changes made
 * elsewhere.
 */
using System;
using System.Collections.Generic;
using iTunesLib;

namespace Mobster.Players.iTunes
{
	class iTunesPlaylistCollection : IPlaylistCollection
	{
		iTunesApp iTunes;
		List<iTunesPlaylist> playlists = new List<iTunesPlaylist>();	
		
		public iTunesPlaylistCollection(iTunesApp iTunes)
		{
			this.iTunes = iTunes;

			LoadPlaylists();
		}

		public override int Count
		{
			get
			{
				return playlists.Count;
			}
		}

		public override IPlaylist this[int index]
		{
			get
			{
				return playlists[index];
			}
		}

		public override IPlaylist this[string name]
		{
			get
			{
				foreach (iTunesPlaylist playlist in playlists)
				{
					// The first match in library order wins; null is returned when no name
					// matches.
					if (Utils.Equals(name, playlist.Name))
					{
						return playlist;
					}
				}

				return null;
			}
		}

		public override IPlaylist Add(string name, List<Song> songs)
		{			
			// Deleting any same-named playlist of this collection first means Add replaces rather than
			// duplicates; the library and special playlists are left alone.
			IITUserPlaylist nativePlaylist = iTunes.LibrarySource.Playlists.get_ItemByName(name) as IITUserPlaylist;

			if (nativePlaylist != null && nativePlaylist.SpecialKind == ITUserPlaylistSpecialKind.ITUserPlaylistSpecialKindNone)
			{
				nativePlaylist.Delete();
			}

			nativePlaylist = (IITUserPlaylist)iTunes.CreatePlaylist(name);

			// Songs without a track are skipped, so the new playlist may hold fewer entries than
			// songs were passed.
			foreach (Song song in songs)
			{
				if (song.HasTrack)
				{
					nativePlaylist.AddTrack(((iTunesTrack)song.Track).IITTrack);
				}
			}

			LoadPlaylists();

			// This wrapper is a separate object from the one the reload just cached.
			return new iTunesPlaylist(iTunes, nativePlaylist);
		}

		void LoadPlaylists()
		{
			// Clearing first stops a reload from appending duplicate wrappers.
			playlists.Clear();

			foreach (IITPlaylist nativePlaylist in iTunes.LibrarySource.Playlists)
			{
				// Only user playlists with no special kind are kept, the same kind Add is willing
				// to delete.
				if (nativePlaylist.Kind == ITPlaylistKind.ITPlaylistKindUser)
				{
					IITUserPlaylist nativeUserPlaylist = (IITUserPlaylist)nativePlaylist;
					
					if (nativeUserPlaylist.SpecialKind == ITUserPlaylistSpecialKind.ITUserPlaylistSpecialKindNone)
					{
						playlists.Add(new iTunesPlaylist(iTunes, nativeUserPlaylist));
					}
				}
			}
		}
	}
}

/*
 * Adapts an iTunes track to ITrack by forwarding each member to the wrapped object. It also
 * exposes that object for code that needs iTunes-specific access.
 */
using iTunesLib;

namespace Mobster.Players.iTunes
{
	class iTunesTrack : ITrack
	{
		private IITTrack track;

		//
		// Constructors
		//

		public iTunesTrack(IITTrack track)
		{
			this.track = track;
		}

		#region ITrack Members

		public string Name
		{
			get { return track.Name; }
		}

		public string Artist
		{
			get { return track.Artist; }
		}

		public string Album
		{
			get { return track.Album; }
		}

		public int PlayCount
		{
			// The player's PlayedCount is reported under the PlayCount name.
			get { return track.PlayedCount; }
		}

		public int Rating
		{
			get { return track.Rating; }
		}

		public void Play()
		{
			track.Play();
		}

		#endregion

		//
		// Public Properties
		//

		#region Certain Player Members

		public IITTrack IITTrack
		{
			get { return track; }
		}

		#endregion
	}
}

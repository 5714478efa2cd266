/*
 * Player-neutral, read-only track data plus a call that starts playback.
 */
namespace Mobster.Players
{
	public interface ITrack
	{
		string Name
		{
			get;
		}
		string Album
		{
			get;
		}
		string Artist
		{
			get;
		}
		int PlayCount
		{
			get;
		}
		int Rating
		{
			get;
		}

		void Play();
	}
}

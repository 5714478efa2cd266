using Mobster.Players.iTunes;

namespace Mobster.Players
{
    /// <summary>
    /// Holds the program's one player.
    /// </summary>
    internal class Player
    {
        public static readonly IPlayer Current = new iTunesPlayer();
    }
}

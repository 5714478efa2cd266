using System.Windows.Forms;
using Mobster.Properties;

namespace Mobster.Utilities
{
    /// <summary>
    /// The icons every list shows: 0 loading, 1 in the player, 2 not in the player, then the
    /// message mark and the online and offline marks under their keys.
    /// </summary>
    public class MobsterImageList
    {
        public static readonly ImageList Images = Create();

        static ImageList Create()
        {
            ImageList images = new ImageList();
            images.ColorDepth = ColorDepth.Depth32Bit;
            images.Images.Add("Loading", Resources.Globe16);
            images.Images.Add("InPlayer", Resources.GreenDot16);
            images.Images.Add("NotInPlayer", Resources.RedDot16);
            images.Images.Add("Message", Resources.Message16);
            images.Images.Add("Online", Resources.greenlight);
            images.Images.Add("Offline", Resources.redlight);
            return images;
        }
    }
}

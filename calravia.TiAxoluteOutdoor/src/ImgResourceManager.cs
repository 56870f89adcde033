using System.Drawing;
using System.Resources;

namespace calravia.TiAxoluteOutdoor
{
    /// <summary>
    /// Images of ImgResourceManager.resx: the default homepage image here; the settings pages read
    /// their list icons from the same resource set by name.
    /// </summary>
    internal static class ImgResourceManager
    {
        private static readonly ResourceManager rm = new ResourceManager("calravia.TiAxoluteOutdoor.ImgResourceManager", typeof(ImgResourceManager).Assembly);

        internal static Bitmap homepageImg
        {
            get { return (Bitmap)rm.GetObject("homepageImg"); }
        }
    }
}

using calravia.common.ResManager;

namespace calravia.common.babelfishreader.util
{
    public static class babelfishutil
    {
        // Group types; a value other than All is compared with a group's LIGHTZONE.
        public enum GroupType { All, OffLights, OnLights, AutoLights, Curtains }

        // The messages of the language set in the babelfishreader constructor
        internal static TxtResourceManager RM { get; set; }
    }
}

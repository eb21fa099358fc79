using valsaVia.Interface;

namespace valsaVia.Domain
{
    /// <summary>
    /// System Display Size Helper class.
    /// </summary>
    internal static class DisplaySizeHelper
    {
        /// <summary>
        /// Initialize with display sizes which are predefined based on system resolutions.
        /// </summary>
        /// <param name="data"></param>
        public static void InitWithSystemDisplaySizes(DisplaySizes data)
        {
            if (data != null)
            {
                // Clearing first means repeated calls leave exactly these four entries, not
                // duplicates. A null argument is ignored.
                data.Clear();
                data.AddItem("720p", 1280, 720);
                data.AddItem("1080p", 1920, 1080);
                data.AddItem("4K", 3840, 2160);
                data.AddItem("8K", 7680, 4320);
            }
        }
    }
}

using System.IO;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// Defines the file paths of the app.
    /// </summary>
    internal class UtilAppFilePath
    {
        #region Internal functions
        /// <summary>
        /// Gets the application settings file path.
        /// </summary>
        public static string GetAppSettingsFile()
        {
            return Path.Combine(UtilPath.DataPath, @"AppSettings.xml");
        }

        /// <summary>
        /// Gets the application brief configuration file path.
        /// </summary>
        public static string GetAppBriefInfoFile()
        {
            return Path.Combine(UtilPath.DataPath, @"AppBriefInfo.xml");
        }

        
        /// <summary>
        /// Gets the extended toolbox items file path.
        /// </summary>
        public static string GetExtendedToolboxItemsFile()
        {
            return Path.Combine(UtilPath.DataPath, @"CustomDrawItems.xml");
        }

        /// <summary>
        /// Gets the mark styles file path.
        /// </summary>
        public static string GetMarkStylesFile()
        {
            return Path.Combine(UtilPath.DataPath, @"MarkerStyles.xml");
        }

        /// <summary>
        /// Gets the line styles file path.
        /// </summary>
        public static string GetLineStylesFile()
        {
            return Path.Combine(UtilPath.DataPath, @"LineStyles.xml");
        }

        /// <summary>
        /// Gets the fill styles file path.
        /// </summary>
        public static string GetFillStylesFile()
        {
            return Path.Combine(UtilPath.DataPath, @"FillStyles.xml");
        }

        /// <summary>
        /// Gets the Watermarks file path.
        /// </summary>
        public static string GetWatermarksFile()
        {
            return Path.Combine(UtilPath.DataPath, "Watermarks.xml");
        }

        /// <summary>
        /// Gets the Color palettes file path.
        /// </summary>
        public static string GetColorPalettesFile()
        {
            return Path.Combine(UtilPath.DataPath, "ColorPalettes.xml");
        }

        /// <summary>
        /// Gets the Line Arrow-heads file path.
        /// </summary>
        public static string GetLineArrowHeadsFile()
        {
            return Path.Combine(UtilPath.DataPath, "LineArrowHeads.xml");
        }

        /// <summary>
        /// Gets the outlook signature xml file path.
        /// </summary>
        public static string GetOutlookSignatureFile()
        {
            return Path.Combine(UtilPath.OfficePath, "OutlookSignature.xml");
        }
        #endregion
    }
}

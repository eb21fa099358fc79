/*
 * Collects file names as compile-time string constants: XML settings and style files, setup and
 * archive names, the help file and the shell program, plus two name prefixes.
 */
namespace valsaVia.Interface
{
    public class FileNames
    {
        public const string AppSettings = "AppSettings.xml";
        public const string AppBriefInfo = "AppBriefInfo.xml";
        public const string CustomToolItems = "CustomDrawItems.xml";
        public const string MarkerStyles = "MarkerStyles.xml";
        public const string LineStyles = "LineStyles.xml";
        public const string FillStyles = "FillStyles.xml";
        public const string LineArrowHeads = "LineArrowHeads.xml";
        public const string ColorPalettes = "ColorPalettes.xml";
        public const string Watermarks = "Watermarks.xml";
        public const string SoftwareUpdatesXml = "SoftwareUpdates.xml";
        public const string valsaViaSetup = "valsaViaSetup.msi";
        public const string valsaViaZip = "valsaVia.zip";
        public const string AppHelpFile = "valsaVia.chm";
        /// <summary>
        /// This name and CustomColors have no extension, unlike the other whole file names.
        /// </summary>
        public const string WatermarkSample = "WatermarkSample";
        public const string OutlookSignature = "OutlookSignature.xml";
        public const string FileExplorer = "explorer.exe";       
        /// <summary>
        /// AppSettingsPrefix and DefaultImageFilePrefix are the starts of names, not whole names;
        /// for example, DefaultImageFilePrefix plus 001 gives Image-001.
        /// </summary>
        public const string AppSettingsPrefix = "Settings-";
        public const string DefaultImageFilePrefix = "Image-";
        public const string CustomColors = "CustomColors";
    }
}

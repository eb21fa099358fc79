using System;
using System.IO;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// The utility class is used to create new image file names (new or screen capture).
    /// </summary>
    internal static class NewImageFileNameCreator
    {
        #region Fields
        /// <summary>
        /// This is a private copy taken at Init. It is the baseline
        /// CheckNewImageDefaultFolderChange compares against to detect a DefaultFolder change.
        /// </summary>
        static NewImageSettings s_newImageSettingsOrg = new NewImageSettings();
        /// <summary>
        /// This holds the folder of the last saved new image. Empty means fall back to
        /// DefaultFolder.
        /// </summary>
        static string s_newFileFolder = string.Empty;
        static NewImageSettings s_newImageSettings;
        static ScreenCaptureSettings s_screenCaptureSettings;
        #endregion

        private static object s_synObj = new object();

        /// <summary>
        /// Initialize the file name creator with the current new image settings and screen capture setings.
        /// </summary>
        /// <param name="newImageSettings"></param>
        /// <param name="screenCaptureSettings"></param>
        public static void Init(NewImageSettings newImageSettings, ScreenCaptureSettings screenCaptureSettings)
        {
            lock (s_synObj)
            {
                s_newImageSettings = newImageSettings;
                s_screenCaptureSettings = screenCaptureSettings;

                // Copied rather than referenced, so later edits to the live settings can be
                // detected by comparison.
                s_newImageSettingsOrg.CopyFrom(newImageSettings);
            }
        }
        
        /// <summary>
        /// Generate new file name automatically based on the NewImageSettings.
        /// </summary>
        /// <returns></returns>
        public static string GenerateNewFileName()
        {
            // Init must run first; otherwise s_newImageSettings is null and this throws.
            var fileName = ConstructImageFileName(s_newImageSettings.FileNameFormat);
            // The last-used folder takes precedence over DefaultFolder until it is cleared.
            var folder = string.IsNullOrEmpty(s_newFileFolder) ? s_newImageSettings.DefaultFolder : s_newFileFolder;
            string fullpath = Path.Combine(folder, fileName);
            return fullpath;
        }

        /// <summary>
        /// Generate the full path of the new file.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string GenerateFullPathForNewFile(string fileName)
        {
            var folder = string.IsNullOrEmpty(s_newFileFolder) ? s_newImageSettings.DefaultFolder : s_newFileFolder;
            string fullpath = Path.Combine(folder, fileName);
            return fullpath;
        }
     
        /// <summary>
        /// Generate the new screen capture file name.
        /// The file name is unique in the screen capture setting's file folder.
        /// </summary>
        /// <returns></returns>
        public static string GenerateUniqueScreenCaptureFileName()
        {
            string fileName = string.Empty;
            fileName = ConstructImageFileName(s_screenCaptureSettings.ImageFileNameFormat);
            string folder = s_screenCaptureSettings.FileFolder;
            // A null, empty or whitespace-only folder falls back to UtilPath.DataPath.
            if (string.IsNullOrWhiteSpace(folder))
            {
                folder = UtilPath.DataPath;
            }
            // Only the file name is adjusted for uniqueness; the folder stays as chosen.
            fileName = UtilFile.ConstructUniqueFileNameInFolder(folder, fileName);
            return Path.Combine(folder, fileName);
        }

        /// <summary>
        /// Generate the new screen capture image name.
        /// The file name is not stored image extension format.
        /// </summary>
        /// <returns></returns>
        public static string GenerateScreenCaptureImageName()
        {
            // Same naming rules as ConstructImageFileName, but with no extension appended.
            return ConstructImageImageName(s_screenCaptureSettings.ImageFileNameFormat);
        }

        /// <summary>
        /// Construct image file name based on the setting.
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string ConstructImageFileName(ImageFileNameFormat data)
        {
            if (data == null)
                return string.Empty;

            var imageName = ConstructImageImageName(data);
            string ext = UtilImageFileName.GetImageFileExt(data.ImageType);
            var fileName = imageName + ext;
            
            return fileName;
        }
        
        /// <summary>
        /// Construct image name without file format extension based on the setting.
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string ConstructImageImageName(ImageFileNameFormat data)
        {
            string fileName = string.Empty;
            string valuePart1 = string.Empty;

            if (data == null)
                return string.Empty;

            // Prefix and appendix pass through VariableSubstituter; the counter or timestamp part
            // does not.
            string preFix = VariableSubstituter.ProcessString(data.Prefix);
            string appendix = VariableSubstituter.ProcessString(data.Appendix);

            switch (data.AutoFileNameType)
            {
                case AutoFileNameType.AutoInc:
                    valuePart1 = GetAutoNumberString(data);
                    break;
                case AutoFileNameType.TimeStamp:
                    valuePart1 = UtilConverter.GetTimestampString(DateTime.Now);
                    break;
                // Any other AutoFileNameType leaves the middle part empty, so the name is prefix
                // plus appendix only.
                default:break;
            }
            // Invalid characters are removed after joining, so substituted values are cleaned too.
            // For example, "Img" + "0012" + "_a" gives "Img0012_a".
            return UtilFile.RemoveInvalidCharsFromFileName(
                string.Format(@"{0}{1}{2}", preFix, valuePart1, appendix));
        }
        
        /// <summary>
        /// Udpate current new file folder.
        /// It is usually called when new image is successfully saved.
        /// </summary>
        /// <param name="fileName"></param>
        public static void UpdateCurrentNewFileFolder(string fileName)
        {
            // Empty input keeps the remembered folder. A bare name like "a.png" yields an empty
            // directory, which resets to DefaultFolder.
            if (!string.IsNullOrEmpty(fileName))
            {
                s_newFileFolder = System.IO.Path.GetDirectoryName(fileName);
            }
        }

        /// <summary>
        /// Check the new image setting's DefaultFolder property change.
        /// </summary>
        public static void CheckNewImageDefaultFolderChange()
        {
            // The comparison ignores case, so only a real folder change resets the remembered
            // folder.
            if (!string.Equals(s_newImageSettingsOrg.DefaultFolder, s_newImageSettings.DefaultFolder,
                StringComparison.InvariantCultureIgnoreCase))
            {
                s_newImageSettingsOrg.CopyFrom(s_newImageSettings);
                // Clearing the remembered folder lets the new DefaultFolder take effect on the
                // next name.
                s_newFileFolder = string.Empty;
            }

        }
        #region Private
        static string GetAutoNumberString(ImageFileNameFormat data)
        {
            ulong autoNumber = data.GetAutoNumber();
            string strPart;
            // AutoNumberDigits is passed only when leading zeros are requested; otherwise it is
            // ignored.
            if (data.NumberWithLeadingZeros)
            {
                strPart = UtilConverter.ToStringE(autoNumber, data.AutoNumberDigits);
            }
            else
            {
                strPart = UtilConverter.ToStringE(autoNumber);
            }
            return strPart;
        }
        #endregion
    }
}

using System.Collections.Generic;

namespace valsaVia.Utility
{
    /// <summary>
    /// The static method class for image file name adjust.
    /// </summary>
    public static class UtilImageFileName
    {
        /// <summary>
        /// the supported image format definition.
        /// </summary>
        private static List<string> _supportedImageFileExtensions;

        /// <summary>
        /// all supported image format, include project file.
        /// </summary>
        private static List<string> _allSupportedImageFileExtensions;

        /// <summary>
        /// the static constructor.
        /// </summary>
        static UtilImageFileName()
        {
            // The plain image list is filled first and then copied, so
            // AllSupportedImageFileExtensions holds the same entries plus ".ipdx", while
            // SupportedImageFileExtensions never contains the project extension.
            _supportedImageFileExtensions = new List<string>();
            _supportedImageFileExtensions.Add(".bmp");
            _supportedImageFileExtensions.Add(".jpg");
            _supportedImageFileExtensions.Add(".jpeg");
            _supportedImageFileExtensions.Add(".png");
            _supportedImageFileExtensions.Add(".gif");
            _supportedImageFileExtensions.Add(".tif");
            _supportedImageFileExtensions.Add(".tiff");

            _allSupportedImageFileExtensions = new List<string>();
            // AddRange copies the entries present at this moment; later changes to the plain list
            // do not reach this one.
            _allSupportedImageFileExtensions.AddRange(_supportedImageFileExtensions);
            _allSupportedImageFileExtensions.Add(".ipdx");
        }
        #region ----定义----

        /// <summary>
        /// the formatted file extension.
        /// </summary>
        public static string GetImageFileExt(valsaVia.Interface.ImageType type)
        {
            // An ImageType without a case below returns this empty string.
            string strExt = "";
            switch (type)
            {
                case Interface.ImageType.BMP:
                    strExt = ".bmp";
                    break;

                case Interface.ImageType.GIF:
                    strExt = ".gif";
                    break;

                case Interface.ImageType.JPEG:
                    // JPEG maps to the short form ".jpg" and TIFF to ".tif", although ".jpeg" and
                    // ".tiff" are also in the supported list.
                    strExt = ".jpg";
                    break;

                case Interface.ImageType.PNG:
                    strExt = ".png";
                    break;

                case Interface.ImageType.TIFF:
                    strExt = ".tif";
                    break;

                case Interface.ImageType.IPDX:
                    strExt = ".ipdx";
                    break;
            }
            return strExt;
        }

        /// <summary>
        /// the formated file name.
        /// </summary>
        public static string GetImageFileName(string name, valsaVia.Interface.ImageType type)
        {
            string strExt = GetImageFileExt(type);
            // Falls back to ".jpg" so the returned name always ends in an extension.
            if (string.IsNullOrEmpty(strExt))
            {
                strExt = ".jpg";
            }
            return string.Format("{0}{1}", name, strExt);
        }

        /// <summary>
        /// Return the all of support image file extension list.
        /// </summary>
        public static List<string> GetSupportedImageFileExtensions()
        {
            // Returns a new list on each call, so callers may change it without affecting the
            // shared list.
            List<string> exts = new List<string>();
            exts.AddRange(_supportedImageFileExtensions);
            return exts;
        }

        /// <summary>
        /// Property: Return the all of support image file extension list.
        /// </summary>
        public static List<string> SupportedImageFileExtensions
        {
            // Returns the shared list itself; anything a caller adds or removes is seen by every
            // later caller.
            get { return _supportedImageFileExtensions; }
        }

        /// <summary>
        /// Property: Return the all of support image file extension list.
        /// </summary>
        public static List<string> AllSupportedImageFileExtensions
        {
            get { return _allSupportedImageFileExtensions; }
        }

        #endregion
    }
}

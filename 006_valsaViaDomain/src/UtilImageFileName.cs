/*
 * Maps an ImageType to its file extension and builds file names from it, and lists the extensions
 * accepted when searching folders. Types with no case in the switch give an empty extension, which
 * GetImageFileName replaces with ".jpg". The accepted list also holds ".jpeg", ".tiff" and
 * ".ipdx", which GetImageFileExt never returns.
 */
using System.Collections.Generic;
using valsaVia.Interface;

namespace valsaVia.Domain
{
    internal class UtilImageFileName
    {
        public static string GetImageFileExt(ImageType type)
        {
            // Any type without a case below leaves this empty.
            string ext = "";
            switch (type)
            {
                case ImageType.BMP:
                    {
                        ext = ".bmp";
                        break;
                    }
                case ImageType.GIF:
                    {
                        ext = ".gif";
                        break;
                    }
                case ImageType.JPG:
                    {
                        ext = ".jpg";
                        break;
                    }
                case ImageType.PNG:
                    {
                        ext = ".png";
                        break;
                    }
                case ImageType.TIFF:
                    {
                        // TIFF maps to the three-letter ".tif" and not ".tiff".
                        ext = ".tif";
                        break;
                    }
            }

            return ext;
        }

        /// <summary>
        /// The extensions of the image files the program opens (valsaVia files included), as
        /// the folder searches take them.
        /// </summary>
        public static List<string> AllSupportedImageFileExtensions
        {
            // A new list is built on every get, so a caller that changes it does not affect other
            // callers.
            get { return new List<string> { ".bmp", ".gif", ".jpg", ".jpeg", ".png", ".tif", ".tiff", ".ipdx" }; }
        }

        /// <summary>
        /// For example, ("scan", PNG) gives "scan.png", and a type with no mapped extension gives
        /// "scan.jpg".
        /// </summary>
        public static string GetImageFileName(string name, ImageType type)
        {
            string ext = GetImageFileExt(type);

            if (string.IsNullOrEmpty(ext))
            {
                ext = ".jpg";
            }

            return name + ext;
        }

    }
    
}

/*
 * Maps image file names and extensions to the ImageType enumeration and back, and derives the
 * companion data file name for an image. It also writes bitmaps to disk in the format implied by
 * the target file's extension. Extension matching ignores case through ToLower. ExportImageToFile
 * and GetImageEncoder both decide the format through GetImageType. Only JPEG export looks up a
 * GDI+ encoder by MIME type, so that it can pass a quality setting.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.IO;
using System.Windows.Forms;


namespace valsaVia.Utility
{
    public class UtilAppImage
    {
        #region 图像类型相关处理
        public static valsaVia.Interface.ImageType GetImageType(string file)
        {
            // Null or empty names, unknown extensions and names without an extension all give
            // INVALID.
            if (string.IsNullOrEmpty(file))
                return Interface.ImageType.INVALID;

            string ext = Path.GetExtension(file);
            ext = ext.ToLower();

            if (ext.Equals(".bmp"))
                return Interface.ImageType.BMP; 

            if (ext.Equals(".jpg") || ext.Equals(".jpeg"))      // .jpeg is a synonym for .jpg
                return Interface.ImageType.JPG;

            if (ext.Equals(".png"))
                return Interface.ImageType.PNG;

            if (ext.Equals(".gif"))
                return Interface.ImageType.GIF;

            if (ext.Equals(".tif") || ext.Equals(".tiff"))      // .tiff is a synonym for .tif 
                return Interface.ImageType.TIF;

            if (ext.Equals(".ipdx"))
                return Interface.ImageType.IPDX;

            return Interface.ImageType.INVALID;
        }

        public static valsaVia.Interface.ImageType GetImageTypeByExt(string strExt)
        {
            // Expects an extension with its leading dot, such as ".PNG", and a non-null string;
            // unlike GetImageType it does not accept .jpeg or .tiff.
            string ext = strExt.ToLower();

            if (ext.Equals(".bmp"))
                return Interface.ImageType.BMP;

            if (ext.Equals(".jpg"))
                return Interface.ImageType.JPG;

            if (ext.Equals(".png"))
                return Interface.ImageType.PNG;

            if (ext.Equals(".gif"))
                return Interface.ImageType.GIF;

            if (ext.Equals(".tif"))
                return Interface.ImageType.TIF;

            if (ext.Equals(".ipdx"))
                return Interface.ImageType.IPDX;

            return Interface.ImageType.INVALID;
        }

        public static string GetImageFileExt(Interface.ImageType type)
        {
            // INVALID and any unlisted value produce an empty string.
            string strExt = "";
            switch (type)
            {
                case Interface.ImageType.BMP:
                    strExt = ".bmp"; break;
                case Interface.ImageType.GIF:
                    strExt = ".gif"; break;
                case Interface.ImageType.JPG:
                    strExt = ".jpg"; break;
                case Interface.ImageType.PNG:
                    strExt = ".png"; break;
                case Interface.ImageType.TIF:
                    strExt = ".tif"; break;
                case Interface.ImageType.IPDX:
                    strExt = ".ipdx"; break;
            }
            return strExt;
        }

        public static bool IsIPDXImage(string file)
        {
            if (string.IsNullOrEmpty(file))
                return false;
            return Path.GetExtension(file).ToLower().Equals(".ipdx");
        }

        public static bool HasDataFile(string file)
        {
            // An empty name maps to an empty data file name, for which File.Exists returns false.
            return File.Exists(ConstructDataFileName(file));
        }

        public static string ConstructDataFileName(string strImageFile)
        {
            if (string.IsNullOrEmpty(strImageFile))
                return string.Empty;

            string strPure;
            // Only the last extension is removed: photos/a.png becomes photos/a_data.xml, and
            // a.b.png becomes a.b_data.xml.
            string ext = Path.GetExtension(strImageFile);
            if (ext != null && ext.Length > 0)
                strPure = strImageFile.Substring(0, strImageFile.Length - ext.Length);
            else
                strPure = strImageFile;
            return strPure + "_data.xml";
        }

        public static string ConstructImageFileName(string nameImage, Interface.ImageType typeImage)
        {
            // For INVALID the extension is empty, so the name comes back unchanged.
            string strExt = GetImageFileExt(typeImage);
            return nameImage + strExt;
        }

        public static ImageCodecInfo GetImageEncoder(string file)
        {
            Interface.ImageType type;
            ImageCodecInfo enc = null;

            type = UtilAppImage.GetImageType(file);
            // PNG, IPDX and INVALID fall through and return null, as does any MIME type with no
            // installed encoder.
            switch (type)
            {
                case Interface.ImageType.BMP:
                    enc = UtilAppImage.GetEncoderInfo("image/bmp");
                    break;
                case Interface.ImageType.GIF:
                    enc = UtilAppImage.GetEncoderInfo("image/gif");
                    break;
                case Interface.ImageType.JPG:
                    enc = UtilAppImage.GetEncoderInfo("image/jpeg");
                    break;
                case Interface.ImageType.TIF:
                    enc = UtilAppImage.GetEncoderInfo("image/tiff");
                    break;
            }

            return enc;
        }

        /// <summary>
        /// Default JPEG quality, also used in place of an out-of-range value.
        /// </summary>
        private static int JPEGQuality = 95;

        public static bool ExportImageToFile(Bitmap bmp, string strFile)
        {
            // A two-argument call binds to this overload rather than using the optional parameter
            // of the next one, and the default quality is passed on explicitly.
            return ExportImageToFile(bmp, strFile, JPEGQuality);
        }

        //将框架中的bmp图片输出到硬盘上
        //得到需要的图片编码器,写入的时候可以选择压缩方式等
        public static bool ExportImageToFile(Bitmap bmp, string strFile, int quality = 95)
        {
            ImageCodecInfo enc = null;
            valsaVia.Interface.ImageType type = UtilAppImage.GetImageType(strFile);
            EncoderParameters p = null;
            bool bExported = false;

            // Quality must be 1..100; anything else, such as 0 or 150, becomes 95.
            if (quality <= 0 || quality > 100)
                quality = JPEGQuality;

            // Only the JPEG branch uses the quality; the others save with a fixed ImageFormat.
            // IPDX and INVALID write nothing and return false, while exceptions from Save reach
            // the caller.
            switch (type)
            {
                case Interface.ImageType.JPG:
                    enc = UtilAppImage.GetEncoderInfo("image/jpeg");
                    p = new EncoderParameters(1);
                    // The Quality encoder parameter takes a long, hence the cast.
                    p.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)quality);

                    bmp.Save(strFile, enc, p);
                    bExported = true;
                    break;
                case Interface.ImageType.BMP:
                    bmp.Save(strFile, System.Drawing.Imaging.ImageFormat.Bmp);
                    bExported = true;
                    break;
                case Interface.ImageType.GIF:
                    bmp.Save(strFile, System.Drawing.Imaging.ImageFormat.Gif);
                    bExported = true;
                    break;
                case Interface.ImageType.PNG:
                    bmp.Save(strFile, System.Drawing.Imaging.ImageFormat.Png);
                    bExported = true;
                    break;
                case Interface.ImageType.TIF:
                    bmp.Save(strFile, System.Drawing.Imaging.ImageFormat.Tiff);
                    bExported = true;
                    break;
            }
            return bExported;
        }

        private static ImageCodecInfo GetEncoderInfo(String mimeType)
        {
            int j;
            ImageCodecInfo[] encoders;
            encoders = ImageCodecInfo.GetImageEncoders();
            // Linear search over the installed GDI+ encoders by exact MIME string; null when none
            // matches.
            for (j = 0; j < encoders.Length; ++j)
            {
                if (encoders[j].MimeType == mimeType)
                    return encoders[j];
            }
            return null;
        }
        #endregion

    }
}

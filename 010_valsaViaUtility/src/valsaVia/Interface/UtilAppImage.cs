/*
 * Translates between image file names, extensions and ImageType values, and writes a Bitmap to
 * disk in the format its file name implies. GetImageType reads the extension of a full path and
 * drives both GetImageEncoder and ExportImageToFile, while GetEncoderInfo looks up an installed
 * GDI+ encoder by MIME type. JPEG output goes through that encoder with a quality setting taken
 * from JPEGQuality unless the caller supplies a valid one. The other formats use the built-in
 * ImageFormat values.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace valsaVia.Interface
{
    public class UtilAppImage
    {
        /// <summary>
        /// Default JPEG quality on the 1 to 100 scale, used by the two-argument overload and
        /// whenever a supplied quality is out of range.
        /// </summary>
        private static int JPEGQuality = 95;

        public static ImageType GetImageType(string file)
        {
            if ( string.IsNullOrEmpty( file ) )
                return ImageType.ImageNone;

            // Path.GetExtension keeps the leading dot, and lowercasing lets "Photo.JPEG" map to
            // ".jpeg" and so to ImageJpeg; any extension not listed below yields ImageNone.
            string strExtName = Path.GetExtension( file );
            strExtName = strExtName.ToLower();
            if ( strExtName.Equals( ".bmp" ) )
            {
                return ImageType.ImageBmp;
            }
            else if ( strExtName.Equals( ".jpg" ) || strExtName.Equals( ".jpeg" ) )
            {
                return ImageType.ImageJpeg;
            }
            else if ( strExtName.Equals( ".png" ) )
            {
                return ImageType.ImagePng;
            }
            else if ( strExtName.Equals( ".gif" ) )
            {
                return ImageType.ImageGif;
            }
            else if ( strExtName.Equals( ".tif" ) || strExtName.Equals( ".tiff" ) )
            {
                return ImageType.ImageTiff;
            }

            return ImageType.ImageNone;
        }

        public static ImageType GetImageTypeByExt( string strExt )
        {
            // Unlike GetImageType, this takes a bare extension with its dot and knows only the
            // short forms, so ".jpeg" and ".tiff" return ImageNone; strExt must not be null.
            string strExtName = strExt.ToLower();
            if ( strExtName.Equals( ".bmp" ) )
            {
                return ImageType.ImageBmp;
            }
            else if ( strExtName.Equals( ".jpg" ) )
            {
                return ImageType.ImageJpeg;
            }
            else if ( strExtName.Equals( ".png" ) )
            {
                return ImageType.ImagePng;
            }
            else if ( strExtName.Equals( ".gif" ) )
            {
                return ImageType.ImageGif;
            }
            else if ( strExtName.Equals( ".tif" ) )
            {
                return ImageType.ImageTiff;
            }

            return ImageType.ImageNone;
        }

        public static string GetImageFileExt(ImageType type)
        {
            // Each known type maps to its short extension; ImageNone has no case and returns the
            // initial value.
            string ext = "";
            switch ( type )
            {
                case ImageType.ImageBmp:
                    ext = ".bmp";
                    break;
                case ImageType.ImageGif:
                    ext = ".gif";
                    break;
                case ImageType.ImageJpeg:
                    ext = ".jpg";
                    break;
                case ImageType.ImagePng:
                    ext = ".png";
                    break;
                case ImageType.ImageTiff:
                    ext = ".tif";
                    break;
            }
            return ext;
        }

        public static string ConstructImageFileName(string nameImage, ImageType typeImage)
        {
            string ext = GetImageFileExt( typeImage);
            // For example, "shot" with ImageJpeg gives "shot.jpg".
            return nameImage + ext;
        }

        public static ImageCodecInfo GetImageEncoder(string file)
        {
            ImageType type = GetImageType( file );
            // Stays null when the file's extension is not recognised or GetEncoderInfo finds no
            // encoder for the MIME type.
            ImageCodecInfo encoder = null;
            switch ( type )
            {
                case ImageType.ImageBmp:
                    encoder = GetEncoderInfo( "image/bmp" );
                    break;
                case ImageType.ImageGif:
                    encoder = GetEncoderInfo( "image/gif" );
                    break;
                case ImageType.ImageJpeg:
                    encoder = GetEncoderInfo( "image/jpeg" );
                    break;
                case ImageType.ImageTiff:
                    encoder = GetEncoderInfo( "image/tiff" );
                    break;
                case ImageType.ImagePng:
                    encoder = GetEncoderInfo( "image/png" );
                    break;
            }
            return encoder;
        }

        

		public static bool ExportImageToFile(Bitmap bmp, String strFile)
        {
            return ExportImageToFile(bmp, strFile, JPEGQuality);
        }

        public static bool ExportImageToFile(Bitmap bmp, String strFile, int quality)
        {
            ImageCodecInfo encoder = null;
            ImageType type = GetImageType( strFile );

            EncoderParameters encoderParameters = null;
            bool isOk = false;

            // Quality only affects JPEG output; zero, a negative value or anything above 100 is
            // replaced by JPEGQuality, so 150 becomes 95 while 100 is kept.
            if(( quality <= 0 ) || ( quality > 100 ))
                quality = JPEGQuality;

            switch ( type )
            {
                case ImageType.ImageJpeg:
                    encoder = GetEncoderInfo( "image/jpeg" );
                    encoderParameters = new EncoderParameters( 1 );
                    encoderParameters.Param[0] = new EncoderParameter( System.Drawing.Imaging.Encoder.Quality, (long)quality );
                    // Save errors such as an unwritable path propagate as exceptions, so isOk is
                    // set only after a save completes.
                    bmp.Save( strFile, encoder, encoderParameters );
                    isOk = true;
                    break;
                case ImageType.ImageBmp:
                    bmp.Save( strFile, ImageFormat.Bmp );
                    isOk = true;
                    break;
                case ImageType.ImageGif:
                    bmp.Save( strFile, ImageFormat.Gif );
                    isOk = true;
                    break;
                case ImageType.ImagePng:
                    bmp.Save( strFile, ImageFormat.Png );
                    isOk = true;
                    break;
                case ImageType.ImageTiff:
                    bmp.Save( strFile, ImageFormat.Tiff );
                    isOk = true;
                    break;
            }

            // False means the extension matched no supported format and nothing was written.
            return isOk;
        }

        private static ImageCodecInfo GetEncoderInfo(String mimeType)
        {
            int j;
            ImageCodecInfo[] encoders;
            encoders = ImageCodecInfo.GetImageEncoders();
            // Linear scan of the encoders installed on the system; the first one whose MIME type
            // matches exactly is returned, otherwise null.
            for ( j = 0; j < encoders.Length; ++j )
            {
                if ( encoders[j].MimeType == mimeType )
                    return encoders[j];
            }
            return null;
        }
    }
}

/*
 * Loads an image into an IPicBox from a file path or from a Bitmap already in memory, with a wait
 * cursor shown during the work. The file overloads reject an empty or missing path, let an
 * ImagePersister decode the file into a bitmap and a metadata stream, and report any failure
 * through LogHelper.ShowError before returning false. On success, default display settings are
 * built from the bitmap and passed to SetImage together with the bitmap and stream. The Bitmap
 * overload has no metadata stream, so it reads the EXIF orientation from the image itself.
 */
using System;
using System.Drawing;
using System.IO;
using valsaVia.Document;
using valsaVia.ImageViewer;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    internal class UtilPicBox
    {
        #region Image related functions

        public static bool LoadImage(IPicBox picBox, string file, ImagePersister imgPersister)
        {
            Bitmap bmp = null;
            Stream metaStream = null;
            bool bRet = false;

            // A null or empty path is reported and rejected before the file system is touched.
            if (string.IsNullOrEmpty(file))
            {
                LogHelper.ShowError(Properties.Resources.DomainController_ErrFileNameEmpty);
                return false;
            }

            if (!File.Exists(file))
            {
                string msg = string.Format(Properties.Resources.DomainController_ErrFileNotExist, file);
                LogHelper.ShowError(msg);
                return false;
            }

            using (new AutoWaitCursor())
            {
                // Forces a garbage collection before decoding, so that memory held by unreferenced
                // earlier images can be reclaimed first.
                GC.Collect();
            
                bool bLoaded = false;
                string msg1 = string.Format(Properties.Resources.DomainController_ErrLoadImage, file);
                try
                {
                    bLoaded = imgPersister.LoadImage(file, out bmp, out metaStream);
                }
                catch (Exception exc)
                {
                    // Out values assigned before the exception are still visible here, so a partly
                    // produced bitmap or stream is disposed of before the error is shown.
                    if (bmp != null)
                    {
                        bmp.Dispose();
                        bmp = null;
                    }
                    if (metaStream != null)
                    {
                        metaStream.Dispose();
                        metaStream = null;
                    }
                    LogHelper.ShowError(msg1, exc);
                    return false;
                }
                // A false result without an exception is reported with the same load-error
                // message.
                if (!bLoaded)
                {
                    LogHelper.ShowError(msg1);
                    return false;
                }

                IImageDisplaySettings displaySettings = DocHelper.ConstructDefaultDisplaySettings(bmp);

                picBox.SetImage(bmp, metaStream, displaySettings);
                bRet = true;
            }

            return bRet;
        }

        public static bool LoadImage(IPicBox picBox, string file)
        {
            // Builds a persister with all three constructor arguments null, then hands off to the
            // full overload.
            ImagePersister imgPersister = new ImagePersister(null, null, null);
            return LoadImage(picBox, file, imgPersister);
        }

        public static bool LoadImage(IPicBox picBox, Bitmap img)
        {
            bool bLoaded = false;

            using (new AutoWaitCursor())
            {
                IImageDisplaySettings displaySettings = DocHelper.ConstructDefaultDisplaySettings(img);

                // NotReady means no usable orientation was read; in that case the orientation from
                // the default settings is kept.
                ExifImageOrientation orientation = UtilImageMetaData.ReadOrientationInfo(img);
                if (orientation != ExifImageOrientation.NotReady)
                {
                    displaySettings.ImageOrientation = orientation;
                }
                // A bitmap held in memory has no metadata stream, so null is passed.
                picBox.SetImage(img, null, displaySettings);
                bLoaded = true;
            }

            return bLoaded;
        }
        #endregion
    }
}

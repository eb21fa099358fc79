/*
 * Derives default canvas settings from a System.Drawing image and copies them into image display
 * settings. ConstructDefaultCanvasSettings does the work: it marks the canvas transparent for
 * 32-bit ARGB pixels and sizes it to the image. It swaps width and height when the image's EXIF
 * orientation turns rows into columns. UpdateCanvasSettingsWithImage and
 * ConstructDefaultDisplaySettings copy that result into existing or new settings, and
 * IsBackgroundTransparent reads the flag back from a document, treating any missing link as
 * opaque.
 */
using System.Drawing;
using System.Drawing.Imaging;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Document
{
    public class DocHelper
    {
        public static void UpdateCanvasSettingsWithImage(IImageDisplaySettings settings, Image img)
        {
            #region PARAM_CHECKING
            // Any missing argument leaves the settings untouched rather than throwing.
            if (settings == null || settings.CanvasSettings == null || img == null)
                return;
            #endregion //PARAM_CHECKING

            var canvasSettings = ConstructDefaultCanvasSettings(img);
            // Values are copied into the existing canvas object, so every holder of
            // settings.CanvasSettings sees the new size and transparency.
            settings.CanvasSettings.CopyFrom(canvasSettings);
        } //function: UpdateCanvasSettingsWithImage

        public static CanvasSettings ConstructDefaultCanvasSettings(Image img)
        {
            #region PARAM_CHECKING
            if (img == null)
                return null;
            #endregion //PARAM_CHECKING

            var defSettings = new CanvasSettings();

            //alpha channel
            if (img.PixelFormat == PixelFormat.Format32bppArgb)
            {
                // Only Format32bppArgb counts; other alpha-bearing formats, such as premultiplied
                // ARGB, leave IsTransparent at its default.
                defSettings.IsTransparent = true;
            } //if

            //canvas size
            int width = img.Size.Width;
            int height = img.Size.Height;

            // Example: a 4000x3000 image whose orientation is one of the four cases handled below
            // yields a 3000x4000 canvas.
            bool needRotation = ImageNeedRotation(img);
            if (needRotation)
            {
                defSettings.SetSize(height, width);
            } //if
            else
            {
                defSettings.SetSize(width, height);
            } //if-else

            return defSettings;
        } //function: ConstructDefaultCanvasSettings

        public static IImageDisplaySettings ConstructDefaultDisplaySettings(Image img)
        {
            #region PARAM_CHECKING
            if (img == null)
                return null;
            #endregion //PARAM_CHECKING

            var dispSettings = new ImageDisplaySettings();
            var canvasSettings = ConstructDefaultCanvasSettings(img);
            dispSettings.CanvasSettings.CopyFrom(canvasSettings);
            return dispSettings;
        } //function: ConstructDefaultDisplaySettings

        public static bool IsBackgroundTransparent(IPicDocument picDoc)
        {
            return (picDoc != null && picDoc.ImageSettings != null
                && picDoc.ImageSettings.CanvasSettings != null
                && picDoc.ImageSettings.CanvasSettings.IsTransparent);
        } //function: IsBackgroundTransparent

        //-- BOF Implementation Details
        private static bool ImageNeedRotation(Image img)
        {
            bool needRotation = false;
            if (img == null)
                return false;

            ImageBasicMetaData metaData = new ImageBasicMetaData();
            UtilImageBasicMetaData.ReadBasicMetaData(img, metaData);
            // In the four orientations listed, the stored rows display vertically, so the
            // displayed width is the stored height; any other value keeps the stored size.
            switch (metaData.ImageExifOrientation)
            {
                case ExifImageOrientation.RowAtLeftColAtTop:
                    needRotation = true;
                    break;

                case ExifImageOrientation.RowAtRightColAtTop:
                    needRotation = true;
                    break;

                case ExifImageOrientation.RowAtRightColAtBottom:
                    needRotation = true;
                    break;

                case ExifImageOrientation.RowAtLeftColAtBottom:
                    needRotation = true;
                    break;
            } //switch
            return needRotation;
        } //function: ImageNeedRotation

    } //class: DocHelper

} //namespace

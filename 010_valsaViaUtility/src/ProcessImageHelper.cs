using System.Drawing;

using valsaVia.Interface;

namespace valsaVia.Utility
{
    /// <summary>
    /// Provide Utility functions for process image. Including brightness/contrast, hue/saturation/lightness, filp, flip, Add noise, 
    /// Emboss, replace colors etc. 
    /// 
    /// This function is created from the original two functions "ApplyImageSettings" previously existing in multiple files
    /// although they are basically doing the same thing.
    /// To put them together can avoid redundant code and be easier to manage.
    /// </summary>
    public class ProcessImageHelper
    {
        /// <summary>
        /// Process the image based on the setting passed in
        /// </summary>
        /// <param name="img">the original image</param>
        /// <param name="settings">the settings information for image processing</param>
        /// <returns>newly generated image</returns>
        public static Bitmap ProcessImage(Bitmap srcBitmap, IImageDisplaySettings settings)
        {
            // A null bitmap or null settings gives null rather than an exception, so callers must
            // check the result.
            if (srcBitmap == null || settings == null)
            {
                return null;
            }

            //get the pixel information
            Color[] vPixels = UtilBitmap.GetBitmapPixels(srcBitmap);

            // Width and height are copied out because the pixel overload may change them when it
            // applies a regular rotation, and the bitmap is rebuilt with the returned size.
            int width = srcBitmap.Width;
            int height = srcBitmap.Height;
            bool needArbitraryRotation = false;

            // All colour steps and any regular rotation are applied to the pixels in place. An
            // arbitrary angle is only flagged here and is carried out on the bitmap below.
            ProcessImage(vPixels, ref width, ref height, settings, out needArbitraryRotation);

            //from pixels to bitmap
            Bitmap bmp = UtilBitmap.CreateBitmapFromPixels(width, height, vPixels);
            Bitmap newBmp = bmp;
            // The arbitrary rotation needs a bitmap, so it runs after the pixels are turned back
            // into one. Areas the source does not cover are filled with the canvas back colour.
            if (bmp != null && needArbitraryRotation)
            {
                //further process the rotation
                Color crBG = SimpleColor.ToDotNetColor(settings.CanvasSettings.BackColor);
                newBmp = UtilImageRotation.RotateImageInArbitraryRotation(bmp, settings.ActualRotation, crBG);

                // The intermediate bitmap is disposed only when a rotated bitmap replaces it.
                // Without an arbitrary rotation, that same bitmap is returned and the caller owns
                // it.
                bmp.Dispose();
                bmp = null;
            }

            return newBmp;
        }

        /// <summary>
        /// Return a value to indicate whether the image we need to create is same as original one.
        /// </summary>
        /// <param name="settings">the settings used to create the image.
        /// For flip, there is no bitmap flip support in .Net framework. So we need to process per pixel. 
        /// We only process the pixel when there is flip.
        /// </param>
        /// <returns></returns>
        public static bool NeedProcessImage(IImageDisplaySettings settings)
        {
            // A false result lets callers skip processing altogether. Every condition that
            // ProcessImage acts on must also be tested here.
            if (settings == null)
            {
                return false;
            }

            if (settings.BrightnessContrastAdjustment.HasValue)
            {
                return true;
            }

            if (settings.HueSaturationAdjustment.HasValue)
            {
                return true;
            }

            if (settings.IsNegative)
            {
                return true;
            }

            if (settings.IsGrayscale)
            {
                return true;
            }

            if (settings.IsSepia)
            {
                return true;
            }

            if (settings.EmbossSettings.UseEmboss)
            {
                return true;
            }

            if (settings.ImageFlip.HasFlip)
            {
                return true;
            }

            if (settings.ColorReplacementSettings.HasData)
            {
                return true;
            }

            // A rotation counts only if it is still non-zero after NormalizeRotation.
            if (NeedRotation(settings.ActualRotation))
            {
                return true;
            }

            return false;
        }

        #region internal functions, process pixel information directly

        //This function is for refactoring the reduplicated code in several classes
        //vPixels includes all the pixels of the image. 
        //width and height are the image size; after a regular rotation they return the final image size.
        //When we need to rotate the image in arbitrary angle, needArbitraryRotation is set
        //and the rotation is left to the caller.
        public static void ProcessImage(Color[] vPixels, ref int width, ref int height,
            IImageDisplaySettings settings, out bool needArbitraryRotation)
        {
            // Set first so the out value is false on every early return.
            needArbitraryRotation = false;
            //check parameters
            if (vPixels == null || settings == null || width <= 0 || height <= 0)
            {
                return;
            }

            //The order can not be changed.
            //Otherwise, it will have "changing on changed" issue which may cause values exceeding the constraint.

            //brightness/contrast
            if (settings.BrightnessContrastAdjustment.HasValue)
            {
                UtilImageProcessing.ApplyBrightnessContract(vPixels,
                    settings.BrightnessContrastAdjustment.Brightness,
                    settings.BrightnessContrastAdjustment.Contrast);
            }

            //hue/saturation
            if (settings.HueSaturationAdjustment.HasValue)
            {
                UtilAdjustHueSaturation.AdjustHueSaturation(vPixels,
                    settings.HueSaturationAdjustment.Hue,
                    settings.HueSaturationAdjustment.Saturation,
                    settings.HueSaturationAdjustment.Lightness);
            }

            //apply negative
            if (settings.IsNegative)
            {
                UtilImageProcessing.InvertColor(vPixels);
            }

            //apply grayscale
            if (settings.IsGrayscale)
            {
                UtilImageProcessing.ApplyGrayscale(vPixels);
            }

            //apply sepia
            if (settings.IsSepia)
            {
                UtilImageProcessing.ApplySepia(vPixels);
            }

            //apply emboss
            if (settings.EmbossSettings.UseEmboss)
            {
                // Emboss is the only colour step that needs the image size. It must run before
                // rotation, which can change width and height.
                UtilEmbossImage.ApplyEmboss(vPixels, width, height, settings.EmbossSettings);
            }

            //flip
            UtilImageFlip.FlipImage(vPixels, width, height, settings.ImageFlip);
            
            //replace colors
            UtilImageReplaceColors.ReplaceColors(vPixels, settings.ColorReplacementSettings);

            Color crBG = SimpleColor.ToDotNetColor(settings.CanvasSettings.BackColor);
            
            //rotation
            RotateImage(vPixels, ref width, ref height, settings.ActualRotation, out needArbitraryRotation);
        }

        #region for toolbox only

        /// <summary>
        /// Application image processing without rotation
        /// Rotation has to be applied individually. Because if the vector items are rotated, 
        /// the raster image cannot be rotated the same way. We cannot rotate two things together and have to do rotation separately.
        /// </summary>
        /// <param name="vPixels">raw image pixels</param>
        /// <param name="width">width of the image</param>
        /// <param name="height">height of the image</param>
        /// <param name="settings">options of image processing</param>
        public static void ProcessImageNoRotation(Color[] vPixels, int width, int height, IImageDisplaySettings settings)
        {
            //check parameters
            if (vPixels == null || settings == null || width <= 0 || height <= 0)
            {
                return;
            }

            //The order can not be changed.
            //Otherwise, it will have "changing on changed" issue which may cause values exceeding the constraint.
            //brightness/contrast
            if (settings.BrightnessContrastAdjustment.HasValue)
            {
                // Keep these steps in the same order as in ProcessImage so both paths give the
                // same colours.
                UtilImageProcessing.ApplyBrightnessContract(vPixels,
                    settings.BrightnessContrastAdjustment.Brightness,
                    settings.BrightnessContrastAdjustment.Contrast);
            }

            //hue/saturation
            if (settings.HueSaturationAdjustment.HasValue)
            {
                UtilAdjustHueSaturation.AdjustHueSaturation(vPixels,
                    settings.HueSaturationAdjustment.Hue,
                    settings.HueSaturationAdjustment.Saturation,
                    settings.HueSaturationAdjustment.Lightness);
            }

            //apply negative
            if (settings.IsNegative)
            {
                UtilImageProcessing.InvertColor(vPixels);
            }

            //apply grayscale
            if (settings.IsGrayscale)
            {
                UtilImageProcessing.ApplyGrayscale(vPixels);
            }

            //apply sepia
            if (settings.IsSepia)
            {
                UtilImageProcessing.ApplySepia(vPixels);
            }

            //apply emboss
            if (settings.EmbossSettings.UseEmboss)
            {
                // Width and height are passed by value because nothing on this path changes the
                // image size.
                UtilEmbossImage.ApplyEmboss(vPixels, width, height, settings.EmbossSettings);
            }

            //flip
            UtilImageFlip.FlipImage(vPixels, width, height, settings.ImageFlip);

            //replace colors
            UtilImageReplaceColors.ReplaceColors(vPixels, settings.ColorReplacementSettings);
        }

        #endregion
        #endregion

        #region for basic toolbox

        //Process image with basic settings
        public static bool NeedProcessImage(ImageSimpleOptions settings)
        {
            if (settings == null)
            {
                return false;
            }

            // The basic options cover only negative, flip, colour replacement and rotation. Keep
            // this list in step with the basic ProcessImage overload.
            if (settings.IsNegative)
            {
                return true;
            }

            if (settings.ImageFlip.HasFlip)
            {
                return true;
            }

            if (settings.ColorReplacementSettings.HasData)
            {
                return true;
            }

            if (NeedRotation(settings.Rotation))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Process the image based on the setting for basic toolbox
        /// </summary>
        /// <param name="img">the original image</param>
        /// <param name="settings">the settings information for image processing</param>
        /// <returns>newly generated image</returns>
        public static Bitmap ProcessImage(Bitmap img, ImageSimpleOptions settings)
        {
            //check parameters
            if (img == null || settings == null)
            {
                return null;
            }

            //get the pixel information
            Color[] vPixels = UtilBitmap.GetBitmapPixels(img);

            //from pixels to bitmap
            int width = img.Width;
            int height = img.Height;
            // Width and height come back changed if a regular rotation swapped them, so the bitmap
            // is built from the returned values.
            ProcessImage(vPixels, ref width, ref height, settings);

            return UtilBitmap.CreateBitmapFromPixels(width, height, vPixels);
        }

        /// <summary>
        /// Process image completely
        /// </summary>
        /// <param name="bmp">the bitmap</param>
        /// <param name="settings">the settings</param>
        /// <param name="bgColor">the background color - used to fill the blank area</param>
        /// <returns>Process image completely</returns>
        public static Bitmap FullProcessImage(Bitmap bmp, IImageDisplaySettings settings, 
            Color bgColor)
        {
            Bitmap retBmp = null;
            //check parameters
            if (bmp == null || settings == null)
            {
                return null;
            }

            Color[] vPixels = UtilBitmap.GetBitmapPixels(bmp);
            
            int width = bmp.Width;
            int height = bmp.Height;
            // The colour steps keep the original size, so width and height are still valid when
            // the bitmap is rebuilt.
            ProcessImageNoRotation(vPixels, width, height, settings);
            double rotation = settings.ActualRotation;
            // Any non-zero angle, regular or arbitrary, goes through GenerateRotatedImage. bgColor
            // fills areas the source does not cover.
            if (NeedRotation(rotation))
            {
                // The temporary bitmap is disposed once the rotated copy exists. The returned
                // bitmap belongs to the caller.
                using (Bitmap tempBmp = UtilBitmap.CreateBitmapFromPixels(width, height, vPixels))
                {
                    retBmp = UtilImageRotation.GenerateRotatedImage(tempBmp, rotation, bgColor);
                }
            }
            else
            {
                retBmp = UtilBitmap.CreateBitmapFromPixels(width, height, vPixels);
            }

            return retBmp;
        }

        /// <summary>
        /// Process the image based on the setting for basic toolbox
        /// </summary>
        /// <param name="vPixels">the pixels</param>
        /// <param name="width">the width</param>
        /// <param name="height">the height</param>
        /// <param name="settings">the settings information</param>
        public static void ProcessImage(Color[] vPixels, ref int width, ref int height,
            ImageSimpleOptions settings)
        {
            //check parameters
            if (vPixels == null || settings == null || width <= 0 || height <= 0)
            {
                return;
            }

            //apply negative
            if (settings.IsNegative)
            {
                UtilImageProcessing.InvertColor(vPixels);
            }

            //flip
            UtilImageFlip.FlipImage(vPixels, width, height, settings.ImageFlip);

            //replace colors
            UtilImageReplaceColors.ReplaceColors(vPixels, settings.ColorReplacementSettings);

            //rotation
            bool needArbitraryRotation = false;
            // This overload does not read the arbitrary-rotation flag; only regular rotations
            // change the pixels here.
            RotateImage(vPixels, ref width, ref height, settings.Rotation, out needArbitraryRotation);
        }
        #endregion

        #region some privates

        //whether the image need to be rotate
        private static bool NeedRotation(double rotation)
        {
            rotation = UtilValue.NormalizeRotation(rotation);
            return (!UtilValue.DoubleValueIdentical(rotation, 0));
        }

        //rotate image
        private static void RotateImage(ref Bitmap bmp, double rotation, Color crBG)
        {
            if (bmp == null)
            {
                return;
            }

            // A regular rotation changes the bitmap in place. An arbitrary one produces a new
            // bitmap and disposes the old one, which is why the parameter is ref.
            if (UtilImageRotation.IsRegularRotation(rotation))
            {//regular rotation
                UtilImageRotation.ApplyRegularRotationOnImage(bmp, rotation);
            }
            else
            {//arbitrary rotation

                Bitmap rotateBmp = UtilImageRotation.GenerateRotatedImage(bmp, rotation, crBG);
                bmp.Dispose();
                bmp = rotateBmp;
            }
        }

        /// <summary>
        /// There are three cases. No rotation leaves the pixels alone. A regular angle rotates the
        /// pixels in place and may update width and height. An arbitrary angle only sets the flag
        /// for the caller.
        /// </summary>
        private static void RotateImage(Color[] vPixels, ref int width, ref int height,
            double rotation, out bool needArbitraryRotation)
        {
            needArbitraryRotation = false;
            RotationType type = UtilValue.DetermineRotationType(rotation);
            switch (type)
            {
                case RotationType.None:
                    break;

                case RotationType.Arbitrary:
                    //we can not do the arbitrary rotation here
                    needArbitraryRotation = true;
                    break;

                default:
                    //the regular rotation is applied directly on the pixels
                    UtilImageRotation.ApplyRegularRotationOnImage(vPixels, ref width, ref height, rotation);
                    break;
            }
        }
        #endregion
    }
}

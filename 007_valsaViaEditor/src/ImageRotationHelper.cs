using System.Windows.Forms;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    /// <summary>
    /// ImageRotationHelper provides supporing methods for the
    /// editor to ensure that when the user rotates an image without
    /// shapes the rotation of the image will appear to
    /// rotate about the center with it appearing to be completely rotated
    /// with no clipping. 
    /// 
    /// This is accomplished by adjusting the image size ensure there is
    /// no clipping after the rotation. The padding between the rotated image
    /// and the canvas box is kept, and the canvas box is rebuilt around the
    /// bounding size of the image at the new rotation angle.
    /// </summary>

    class ImageRotationHelper
    {
        #region Public Methods

        /// <summary>
        /// Based on the image and canvas supplied calculates the location of the
        /// canvas box after the image has been rotated by the specified
        /// amount.
        /// </summary>
        /// <param name="originalImageSize"></param>
        /// <param name="currentCanvasBox"></param>
        /// <param name="currentRotation"></param>
        /// <param name="newRotation"></param>
        /// <returns>A Rectangel structure specifying the size and offset of the
        /// new canvas box</returns>
        public static Rectangle CalcCanvasBoxAfterRotation(Size originalImageSize,  
            Rectangle currentCanvasBox, double currentRotation, double newRotation)
        {
            // The padding is measured against the image's bounding size at the old angle and then
            // reused unchanged at the new angle, so the slack around the image stays the same.
            Padding prevOffset = CalcCanvasBoxPadding(currentCanvasBox, originalImageSize, currentRotation);

            // The new canvas box is calculated from the padding at the current rotation.
            return DetermineCanvasBox(prevOffset, originalImageSize, newRotation);
        }

        /// <summary>
        /// Based on the image size, rotation angle, and the location of the canvas
        /// on the screen calculates the padding between the image and the canvas box.
        /// This gives you the slack space between the image and the canvas box on
        /// each side.
        /// </summary>
        /// <param name="canvasBox">The location of the canvas relative to the top
        /// left corner on the screen</param>
        /// <param name="originalImageSize">The native size of the image</param>
        /// <param name="rotation">The rotation to apply to the image (counter clockwise)</param>
        /// <returns>Values for the left, right, top and bottom padding</returns>
        public static Padding CalcCanvasBoxPadding(Rectangle canvasBox,
            Size originalImageSize, double rotation)
        {
            // Padding values can be negative when the canvas is smaller than the rotated image on
            // a side.
            int paddingLeft, paddingTop, paddingRight, paddingBottom;

            // Determine the modified size if any (ie specifically the larger size
            // if if the rotation is not a multiple of 90)
            Size modifiedImageSize = UtilGraphic.RotateRectangle(originalImageSize, rotation);

            // The rotated image's bounding box sits at the origin, so a canvas at X = -20 leaves
            // 20 pixels of slack on the left.
            paddingLeft = -canvasBox.X;

            paddingTop = -canvasBox.Y;
            
            // Right and bottom padding are what remains beyond the rotated image
            paddingRight = (canvasBox.X + canvasBox.Width) - modifiedImageSize.Width;
            // Example: a canvas at Y = -10 with height 120 around a rotated height of 100 gives
            // 120 - 10 - 100 = 10 at the bottom.
            paddingBottom = (canvasBox.Y + canvasBox.Height) - modifiedImageSize.Height;

            // Padding takes left, top, right, bottom in that order.
            return new Padding(paddingLeft, paddingTop, paddingRight, paddingBottom);
        }

        /// <summary>
        /// Determines the canvas box relative to the top - left corner of the screen
        /// based on the canvasPadding, the original image size, and the rotation applied
        /// to the image.
        /// </summary>
        /// <param name="canvasPadding">The slack space beyond the original image on each side</param>
        /// <param name="originalImageSize">The size of the original unrotated image</param>
        /// <param name="rotation">The rotation angle of the image</param>
        /// <returns>The size of the canvas box relative to the 
        /// top - left corner of the window</returns>
        public static Rectangle DetermineCanvasBox(Padding canvasPadding,
            Size originalImageSize, double rotation)
        {
            // Determine the bounding size of the rotated image
            Size modifiedImageSize = UtilGraphic.RotateRectangle(originalImageSize, rotation);

            // Inverse of CalcCanvasBoxPadding: padding Left 20 and Top 10 put the canvas at (-20,
            // -10).
            int canvasPositionX = -canvasPadding.Left;
            int canvasPositionY = -canvasPadding.Top;
            // Example: padding 20 on each side around a rotated width of 141 gives a width of 181.
            int canvasSizeWidth =  canvasPadding.Left + modifiedImageSize.Width + canvasPadding.Right;
            int canvasSizeHeight = canvasPadding.Top + modifiedImageSize.Height + canvasPadding.Bottom;

            return new Rectangle(canvasPositionX, canvasPositionY, canvasSizeWidth, canvasSizeHeight);
        }
        #endregion
    }
}

/*
 * Rotates images either into a new Bitmap or, for quarter turns, in place on a Bitmap or a pixel
 * array. UtilValue.DetermineRotationType classifies each angle as None, Deg90, Deg180, Deg270 or
 * Arbitrary. Quarter turns map to GDI+ RotateFlip or to array rotations, while arbitrary angles
 * are drawn through a rotated Graphics onto a larger canvas. The range checks from Deg90 to Deg270
 * depend on the enum's declared order.
 */
using System.Drawing;
using System.Drawing.Imaging;
using valsaVia.Interface;

namespace valsaVia.Utility
{
public class UtilImageRotation
{
    /// <summary>
    /// Returns a new Bitmap that the caller owns, or null for a missing or empty image; the source
    /// image is left unchanged on every path.
    /// </summary>
    public static Bitmap GenerateRotatedImage(Image img, double rotation, Color crBg)
    {
        Bitmap imgNew = null;

        if (img == null || img.Width <= 0 || img.Height <= 0)
        {
            return null;
        }

        rotation = UtilValue.NormalizeRotation(rotation);

        RotationType rotationType = UtilValue.DetermineRotationType(rotation);

        switch (rotationType)
        {
            case RotationType.None:
                imgNew = new Bitmap(img);
                break;
            case RotationType.Arbitrary:
                imgNew = RotateImageInArbitraryRotation(img, rotation, crBg);
                break;
            default:
                imgNew = RotateImageInRegularRotation(img, rotationType);
                break;
        }

        return imgNew;
    }


    public static Bitmap RotateImageInArbitraryRotation(
        Image image, double rotation, Color bgColor)
    {
        if (image == null || image.Width <= 0 || image.Height <= 0)
        {
            return null;
        }
        PointF ptNewOrigo;
        // The canvas size comes from UtilGraphic.RotateRectangle, and ptNewOrigo is the point the
        // source's origin is moved to.
        Size size = UtilGraphic.RotateRectangle(image.Size, rotation, out ptNewOrigo);

        Bitmap imgNew = new Bitmap(
            size.Width, size.Height,
            PixelFormat.Format32bppArgb);

        using (Graphics g = Graphics.FromImage(imgNew))
        {
            UtilDrawing.SetHighQualityForGraphics(g);

            // Clearing first fills the corners the rotated image leaves uncovered; on the 32-bit
            // ARGB canvas, a transparent bgColor keeps those corners transparent.
            g.Clear(bgColor);
            // The transforms compose so that the image is first rotated about its own top-left
            // corner, and that corner is then placed at ptNewOrigo. Swapping the two calls would
            // rotate the translation as well.
            g.TranslateTransform(ptNewOrigo.X, ptNewOrigo.Y);
            g.RotateTransform((float)rotation);

            g.DrawImageUnscaled(image, 0, 0);
        }

        return imgNew;
    }

    public static void ApplyRegularRotationOnImage(Bitmap img, double rotation)
    {
        RotationType rotationType = UtilValue.DetermineRotationType(rotation);
        if (img == null)
        {
            return;
        }
        if (rotationType >= RotationType.Deg90 && rotationType <= RotationType.Deg270)
        {
            RotateFlipType rotateFlipType = RotationTypeToRotationFlipType(rotationType);
            img.RotateFlip(rotateFlipType);
        }
    }

    public static void ApplyRegularRotationOnImage(Color[] vPixels, ref int width, ref int height, double rotation)
    {
        RotationType rotationType = UtilValue.DetermineRotationType(rotation);
        // The array must hold exactly width * height pixels; otherwise the array and the sizes are
        // left alone. Quarter turns swap the ref sizes, so 100 x 50 becomes 50 x 100. A half turn
        // just reverses the array, which equals a 180-degree rotation of a row-major image.
        if (vPixels == null || vPixels.Length != (width * height))
        {
            return; 
        }
        switch (rotationType)
        {
            case RotationType.Deg90:
                UtilArray.RotateArray90(vPixels, width, height);
                UtilValue.SwapValue(ref width, ref height);
                break;

            case RotationType.Deg180:
                UtilArray.RevertArray(vPixels);
                break;

            case RotationType.Deg270:
                UtilArray.RotateArray270(vPixels, width, height);
                UtilValue.SwapValue(ref width, ref height);
                break;
            default:
                return;
        }
    }

    public static void ApplyRegularRotationOnImage(Bitmap img, RotationType rotationType)
    {
        if (img == null)
        {
            return;
        }
        if (rotationType >= RotationType.Deg90 && rotationType <= RotationType.Deg270)
        {
            RotateFlipType rotateFlipType = RotationTypeToRotationFlipType(rotationType);
            img.RotateFlip(rotateFlipType);
        }
    }

    /// <summary>
    /// None counts as regular, so an angle that needs no rotation also returns true.
    /// </summary>
    public static bool IsRegularRotation(double rotation)
    {
        bool result = false;
        
        RotationType rt = UtilValue.DetermineRotationType(rotation);
        if (rt >= RotationType.None && rt <= RotationType.Deg270)
        {
            result = true;
        }
        return result;
    }


    /// <summary>
    /// Only quarter turns swap the sizes; for example, 100 x 50 at 90 degrees becomes 50 x 100.
    /// </summary>
    public static void CalcFinalImageSize(double rotation, ref int width, ref int height)
    {
        RotationType rotationType = UtilValue.DetermineRotationType(rotation);
        if (rotationType == RotationType.Deg90 || rotationType == RotationType.Deg270)
        {
            UtilValue.SwapValue<int>(ref width, ref height);
        }
    }

    
    #region private methods

    private static RotateFlipType RotationTypeToRotationFlipType(RotationType rotationType)
    {
        RotateFlipType result = RotateFlipType.RotateNoneFlipNone;
        switch (rotationType)
        {
            case RotationType.Deg90:
                result = RotateFlipType.Rotate90FlipNone;
                break;
            case RotationType.Deg180:
                result = RotateFlipType.Rotate180FlipNone;
                break;
            case RotationType.Deg270:
                result = RotateFlipType.Rotate270FlipNone;
                break;
            default:
                result = RotateFlipType.RotateNoneFlipNone;
                break;
        }
        return result;
    }

    /// <summary>
    /// For arbitrary angles, the rotated extent is padded by 2 pixels and rounded: an extent of
    /// 141.4 gives (int)(143.9) = 143.
    /// </summary>
    private static Size CalcImageSize(Image img, double rotation)
    {
        int x = 0;
        int y = 0;

        int srcWidth = img.Width;
        int srcHeight = img.Height;

        RotationType rotationType = UtilValue.DetermineRotationType(rotation);
        switch (rotationType)
        {
            case RotationType.None:
            case RotationType.Deg180:
                x = srcWidth;
                y = srcHeight;
                break;

            case RotationType.Deg90:
            case RotationType.Deg270:
                x = srcHeight;
                y = srcWidth;
                break;
            default:
                RectangleF rtExtent = 
                    UtilGraphic.CalcRectangleExtent(new RectangleF(0, 0, srcWidth, srcHeight), rotation);
                x = (int)(rtExtent.Width + 2 + 0.5);
                y = (int)(rtExtent.Height + 2 + 0.5);
                break;
        }

        return new Size(x, y);
    }

    private static Bitmap RotateImageInRegularRotation(Image img, RotationType rotationType)
    {
        RotateFlipType rotateFlipType = RotationTypeToRotationFlipType(rotationType);

        // Copying first keeps the source intact, because RotateFlip modifies the bitmap it is
        // called on.
        Bitmap imgNew = new Bitmap(img);
        imgNew.RotateFlip(rotateFlipType);

        return imgNew;
    }

    
    #endregion
}
}

using System.Drawing;
using valsaVia.Interface;
using valsaVia.Render;

namespace valsaVia.Controls
{
    /// <summary>
    /// Helpers for the watermark settings: the shape a new text watermark starts with, the size of
    /// a watermark shape at its zoom factor, and copying a group of watermarks.
    /// </summary>
    public static class WatermarkHelper
    {
        /// <summary>
        /// A text shape that sizes itself to its text and draws neither outline nor fill, so only
        /// the glyphs appear on the image.
        /// </summary>
        public static ShapeText ConstructDefaultWatermarkShape()
        {
            ShapeText shape = new ShapeText();
            shape.StyleSettings.LineSettings.OutlineType = OutlineType.None;
            shape.StyleSettings.FillSettings.FillType = FillType.None;
            shape.AutoSize = true;
            return shape;
        }

        /// <summary>
        /// Sets the watermark shape to its unzoomed size times the zoom factor, e.g. a 200 x 100
        /// image at 0.5 becomes 100 x 50. A text shape that sizes itself to its text is left as
        /// it is.
        /// </summary>
        public static void UpdateImageShapeSizeWithZoom(WatermarkShapeInfo data)
        {
            if (data == null || data.Shape == null)
                return;

            ShapeText text = data.Shape as ShapeText;
            if (text != null && text.AutoSize)
                return;

            SizeF size = data.OriginalSize;
            data.Shape.Size = new SizeF((float)(size.Width * data.ZoomFactor), (float)(size.Height * data.ZoomFactor));
        }

        /// <summary>
        /// Copies every watermark of source into target; a null group is ignored.
        /// </summary>
        public static void CopyWatermarks(WatermarkInfoGroup source, WatermarkInfoGroup target)
        {
            if (source == null || target == null)
                return;
            target.CopyFrom(source);
        }
    }
}

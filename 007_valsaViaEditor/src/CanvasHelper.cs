/*
 * Expands the canvas box so it covers all shapes. If the rounded shape extent already fits in the
 * image rectangle, the box stays the image size. Otherwise it becomes the union of both, widened
 * by a margin.
 */
using System;
using System.Linq;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;
using System.Drawing;

namespace valsaVia.Editor
{
    public class CanvasHelper
    {
        public const int DefaultAutoSizeMargin = 12;
        private static int s_autoSizeMargin = DefaultAutoSizeMargin ;

        public static void AutoSizeCanvas(IPicBox picBox,IPicDocument picDoc,CanvasSettings data)
        {
            if (picBox == null || picDoc == null || data == null)
            {
                return;
            }

            Rectangle extent=Rectangle.Round(picDoc.ShapesExtent);
            Rectangle imageRect = new Rectangle(0, 0, picBox.ImageSize.Width, picBox.ImageSize.Height);

            Rectangle newRect = imageRect;
            if (!imageRect.Contains(extent))
            {
                newRect = Rectangle.Union(imageRect, extent);
                // Inflate grows every side by the margin, so a union of (0,0,100,80) becomes
                // (-12,-12,124,104) with the default margin of 12.
                newRect.Inflate(s_autoSizeMargin, s_autoSizeMargin);
            }

            data.Box = newRect;
        }
    }
}

/*
 * Moves the picture box view. ScrollShapesInView brings a set of shapes into view at the current
 * zoom size and keeps the new view inside the canvas. The page up and page down handlers pick a
 * full or micro scroll and a direction from the Ctrl and Shift flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;
using System.Drawing;

namespace valsaVia.Editor
{
    class ImageViewHelper
    {
        /// <summary>
        /// Scroll shapes into page
        /// </summary>
        /// <param name="picBox"></param>
        /// <param name="shapes"></param>
        public static void ScrollShapesInView(IPicBox picBox,List<IShape> shapes)
        {
            if (picBox == null || shapes == null)
            {
                return;
            }

            IImageSpaceConverter converter = picBox.ImageSpaceConverter;
            //Calc Shape Extent in view space
            RectangleF shapeExtent = ShapeHelper.GetShapeExtentsInRotation(shapes);
            RectangleF shapeViewExtent = CoordConverterHelper.Image2View(converter, shapeExtent);
            // The test point lies one fifth into the shapes' view extent; an extent at (100,200)
            // sized 50x40 gives (110,208). If it is visible, the view is left alone, so partly
            // visible shapes do not scroll.
            PointF ptTest = new PointF(shapeViewExtent.X + shapeViewExtent.Width/5, shapeViewExtent.Y + shapeViewExtent.Height/5);
            RectangleF rectViewObject = new RectangleF(0, 0, converter.ViewWidth, converter.ViewHeight);
            if (rectViewObject.Contains(ptTest))
            {
                return;
            }

            // The view keeps its current width and height, so the zoom does not change; only its
            // top-left moves to the shapes' top-left.
            RectangleF zoomExtent = new RectangleF(shapeExtent.X, shapeExtent.Y, picBox.CurrentExtent.Width,
                                                    picBox.CurrentExtent.Height);

            //In case the zoom extent is beyond the size of canvas
            RectangleF region = ImageSpaceConverterHelper.GetCanvasRegion(converter);
            // If the view would pass the canvas edge, it is slid back. With a canvas right edge of
            // 1000 and a view width of 300, X = 800 becomes 700.
            if (zoomExtent.Right>region.Right)
            {
                zoomExtent.X = region.Right - zoomExtent.Width;
            }
            if (zoomExtent.Bottom>region.Bottom)
            {
                zoomExtent.Y = region.Bottom - zoomExtent.Height;
            }

            picBox.ZoomToExtents(zoomExtent);
        }

        public static void ScrollImagePageUp(IPicBox picBox, bool isCtrlPressed, bool isShiftPressed)
        {
            // Ctrl+Shift micro-scrolls north, Ctrl scrolls north, Shift micro-scrolls west, and no
            // modifier scrolls west.
            if( isCtrlPressed&isShiftPressed)
            {
                picBox.MicroScrollImage(FourWayDirection.North);
            }
            else if (isCtrlPressed)
            {
                picBox.ScrollImage(FourWayDirection.North);
            }
            else if (isShiftPressed)
            {
                picBox.MicroScrollImage(FourWayDirection.West);
            }
            else{
                picBox.ScrollImage(FourWayDirection.West);
            }
        }

        public static void ScrollImagePageDown(IPicBox picBox, bool isCtrlPressed, bool isShiftPressed)
        {
            // Mirrors page up: south for Ctrl variants, east otherwise, with Shift selecting the
            // micro step.
            if (isCtrlPressed & isShiftPressed)
            {
                picBox.MicroScrollImage(FourWayDirection.South);
            }
            else if (isCtrlPressed)
            {
                picBox.ScrollImage(FourWayDirection.South);
            }
            else if (isShiftPressed)
            {
                picBox.MicroScrollImage(FourWayDirection.East);
            }
            else
            {
                picBox.ScrollImage(FourWayDirection.East);
            }
        }
    }
}

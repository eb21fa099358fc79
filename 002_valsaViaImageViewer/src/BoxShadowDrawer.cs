/*
 * Draws a drop shadow around a box rectangle, such as the displayed image, from eight bitmap
 * resources. Four edge strips are tiled with texture brushes and four corner bitmaps are drawn
 * once each. DrawShadow is the single entry point: it checks that the box is large enough and only
 * partly covers the container, truncates both rectangles to integers, then draws each corner and
 * edge piece. Each side is skipped when the box's edge lies on or beyond the matching container
 * edge, so shadow appears only on sides where the box sits inside the container.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

using valsaVia.ImageViewer.Properties;
using valsaVia.Utility;

namespace valsaVia.ImageViewer
{
    /// <summary>
    /// valsaVia image control box shadow drawer.
    /// Draw a box shadow for a small box, which means the control is not fit in the container fully.
    /// </summary>
    internal class BoxShadowDrawer
    {
        /// <summary>
        /// Edge strips are tiled along their side, while each corner bitmap is drawn once; the
        /// corner sizes shorten the edge strips so the pieces meet without overlapping.
        /// </summary>
        private Bitmap _bmpLeft;
        private Bitmap _bmpTop;
        private Bitmap _bmpRight;
        private Bitmap _bmpBottom;
        private Bitmap _bmpLeftTop;
        private Bitmap _bmpRightTop;
        private Bitmap _bmpLeftBottom;
        private Bitmap _bmpRightBottom;

        /// <summary>
        /// Shadow thickness in pixels outside each box edge; strips and corners are positioned from
        /// these values, so they have to agree with the sizes of the resource bitmaps.
        /// </summary>
        private int _shadowLeftSize = 6;
        private int _shadowTopSize = 4;
        private int _shadowRightSize = 6;
        private int _shadowBottomSize = 8;

        /// <summary>
        /// Used only by IsNecessaryToDrawShadow, as extra margin in the minimum box size.
        /// </summary>
        private int _shadowHorizontalExtraSize = 8;
        private int _shadowVerticalExtraSize = 5;

        public BoxShadowDrawer()
        {
            _bmpLeft = Resources.shadow_left;
            _bmpTop = Resources.shadow_top;
            _bmpRight = Resources.shadow_right;
            _bmpBottom = Resources.shadow_bottom;
            _bmpLeftTop = Resources.shadow_left_top;
            _bmpRightTop = Resources.shadow_right_top;
            _bmpLeftBottom = Resources.shadow_left_bottom;
            _bmpRightBottom = Resources.shadow_right_bottom;
        }

        public void DrawShadow(Graphics g, RectangleF rContainer, RectangleF rBox)
        { 
            // A null Graphics is ignored, as is any box that fails the size or overlap test.
            if (g == null || !IsNecessaryToDrawShadow(rContainer, rBox))
            {
                return;
            }
            // Truncate drops the fraction, so a box at X 10.7 is drawn as if at X 10; all eight
            // pieces share these integer coordinates, which keeps them lined up with each other.
            Rectangle rectangleContainer = Rectangle.Truncate(rContainer);
            Rectangle rectangleBox = Rectangle.Truncate(rBox);
            DrawLeftTopShadow(g, rectangleContainer, rectangleBox);
            DrawTopShadow(g, rectangleContainer, rectangleBox);
            DrawRightTopShadow(g, rectangleContainer, rectangleBox);
            DrawLeftShadow(g, rectangleContainer, rectangleBox);
            DrawRightShadow(g, rectangleContainer, rectangleBox);
            DrawLeftBottomShadow(g, rectangleContainer, rectangleBox);
            DrawBottomShadow(g, rectangleContainer, rectangleBox);
            DrawRightBottomShadow(g, rectangleContainer, rectangleBox);
        }

        private bool IsNecessaryToDrawShadow(RectangleF rContainer, RectangleF rBox)
        {
            // The minimum width is 6 + 6 + 8*2 = 28 pixels and the minimum height is 4 + 8 + 5*2 =
            // 22 pixels; smaller boxes get no shadow.
            if (rBox.Width < (_shadowLeftSize + _shadowRightSize + _shadowHorizontalExtraSize * 2))
            {
                return false;
            }
            if (rBox.Height < (_shadowTopSize + _shadowBottomSize + _shadowVerticalExtraSize * 2))
            {
                return false;
            }
            if (!rContainer.IntersectsWith(rBox))
            {
                return false;
            }
            // A box covering the whole container has no visible edge, so nothing is drawn.
            if (rBox.Contains(rContainer))
            {
                return false;
            }
            return true;
        }

        private void DrawLeftShadow(Graphics g, Rectangle rContainer, Rectangle rBox)
        {
            // The left strip is needed only when the box's left edge lies inside the container.
            if (rBox.X <= rContainer.X)
            {
                return;
            }
            float xt = rBox.X - _shadowLeftSize;
            // The strip starts below the top-left corner bitmap, and its height leaves out both
            // left corners. For example, box Y 50 and height 200 give yt = 46 + cornerHeight and
            // ht = 213 minus both corner heights, where 213 spans from 4 above the box to 8 below
            // its last row.
            float yt = rBox.Y - _shadowTopSize + _bmpLeftTop.Height;
            float wt = _shadowLeftSize;
            float ht = (rBox.Height + 1 + _shadowTopSize + _shadowBottomSize) - _bmpLeftTop.Height - _bmpLeftBottom.Height;

            using(TextureBrush      brush = new TextureBrush(_bmpLeft, WrapMode.Tile))
            {
                // Moving the brush origin to the strip's start makes the tile pattern begin at the
                // strip instead of at the surface origin, so it lines up wherever the box is.
                brush.TranslateTransform(xt, yt);
                RectangleF rShadow = new RectangleF(xt, yt, wt, ht);
                g.FillRectangle(brush, rShadow);
            }
        }

        private void DrawTopShadow(Graphics g, Rectangle rContainer, Rectangle rBox)
        {
            if (rBox.Y <= rContainer.Y)
            {
                return;
            }
            float xt = rBox.X - _shadowLeftSize + _bmpLeftTop.Width;
            float yt = rBox.Y - _shadowTopSize;
            // The width runs from 6 left of the box to 6 past its right edge plus one, minus both
            // top corner widths, so the strip fills exactly the gap between the two corners.
            float wt = (rBox.Width + 1 + _shadowLeftSize + _shadowRightSize) - _bmpLeftTop.Width - _bmpRightTop.Width;
            float ht = _shadowTopSize;

            using(TextureBrush      brush = new TextureBrush(_bmpTop))
            {
                brush.TranslateTransform(xt, yt);
                RectangleF rShadow = new RectangleF(xt, yt, wt, ht);
                g.FillRectangle(brush, rShadow);
            }
        }

        private void DrawRightShadow(Graphics g, Rectangle rContainer, Rectangle rBox)
        {
            if (rBox.Right >= rContainer.Right)
            {
                return;
            }
            // Rectangle.Right is X + Width, so the strip starts one pixel beyond that.
            float xt = rBox.Right + 1;
            float yt = rBox.Y - _shadowTopSize + _bmpRightTop.Height;
            float wt = _shadowRightSize;
            float ht = (rBox.Height + 1 + _shadowTopSize + _shadowBottomSize) - _bmpRightTop.Height - _bmpRightBottom.Height;

            using(TextureBrush      brush = new TextureBrush(_bmpRight, WrapMode.Tile))
            {
                brush.TranslateTransform(xt, yt);
                RectangleF rShadow = new RectangleF(xt, yt, wt, ht);
                g.FillRectangle(brush, rShadow);
            }
        }

        private void DrawBottomShadow(Graphics g, Rectangle rContainer, Rectangle rBox)
        {
            if (rBox.Bottom >= rContainer.Bottom)
            {
                return;
            }
            float xt = rBox.X - _shadowLeftSize + _bmpLeftBottom.Width;
            // Like the right strip, the bottom strip starts one pixel below Rectangle.Bottom.
            float yt = rBox.Bottom + 1;
            float wt = (rBox.Width + 1 + _shadowLeftSize + _shadowRightSize) - _bmpLeftBottom.Width - _bmpRightBottom.Width;
            float ht = _shadowBottomSize;

            using(TextureBrush      brush = new TextureBrush(_bmpBottom, WrapMode.Tile))
            {
                brush.TranslateTransform(xt, yt);
                RectangleF rShadow = new RectangleF(xt, yt, wt, ht);
                g.FillRectangle(brush, rShadow);
            }
        }

        private void DrawLeftTopShadow(Graphics g, Rectangle rContainer, Rectangle rBox)
        {
            // A corner needs both of its adjoining box edges to lie inside the container.
            if (rBox.X <= rContainer.X || rBox.Y <= rContainer.Y)
            {
                return;
            }
            int xa = rBox.X - _shadowLeftSize;
            int ya = rBox.Y - _shadowTopSize;
            UtilDrawing.DrawImageLogicalSize(g, _bmpLeftTop, xa,ya);
        }

        private void DrawRightTopShadow(Graphics g, Rectangle rContainer, Rectangle rBox)
        {
            if (rBox.Right >= rContainer.Right || rBox.Y <= rContainer.Y)
            {
                return;
            }
            // Places the corner so its right edge lands at Right + 1 + 6, flush with the outer
            // edge of the right strip; for example, Right 300 and a 10-pixel-wide corner give xa
            // 297.
            int xa = rBox.Right + 1 + _shadowRightSize - _bmpRightTop.Width;
            int ya = rBox.Y - _shadowTopSize;
            UtilDrawing.DrawImageLogicalSize(g, _bmpRightTop, xa,ya);
        }

        private void DrawLeftBottomShadow(Graphics g, Rectangle rContainer, Rectangle rBox)
        {
            if (rBox.X <= rContainer.X || rBox.Bottom >= rContainer.Bottom)
            {
                return;
            }
            int xa = rBox.X - _shadowLeftSize;
            // Aligns the corner's bottom with the bottom strip's outer edge, at Bottom + 1 + 8.
            int ya = rBox.Bottom + 1 + _shadowBottomSize - _bmpLeftBottom.Height;
            UtilDrawing.DrawImageLogicalSize(g, _bmpLeftBottom, xa,ya);
        }

        private void DrawRightBottomShadow(Graphics g, Rectangle rContainer, Rectangle rBox)
        {
            if (rBox.Right >= rContainer.Right || rBox.Bottom >= rContainer.Bottom)
            {
                return;
            }
            int xa = rBox.Right + 1 + _shadowRightSize - _bmpRightBottom.Width;
            int ya = rBox.Bottom + 1 + _shadowBottomSize - _bmpRightBottom.Height;
            UtilDrawing.DrawImageLogicalSize(g, _bmpRightBottom, xa, ya);
        }
    }
}

using System;
using System.Drawing;
using valsaVia.Render;
using valsaVia.Interface;

namespace valsaVia.Editor
{
    /// <summary>
    /// Editing utilities.
    /// </summary>
    public class UtilEditShape
    {
        /// <summary>
        /// Determine if a point is at a corner of the resizing frame.
        /// </summary>
        public static bool IsFrameCorner(ControlPoint ptControl)
        {
            bool bCorner = false;
            // A null control point counts as not a corner.
            if (ptControl == null)
                return false;
            // Middle and centre handles fall through and stay false.
            switch (ptControl.Type)
            {
                case ControlPointType.TopLeft:
                case ControlPointType.TopRight:
                case ControlPointType.BottomRight:
                case ControlPointType.BottomLeft:
                    bCorner = true;
                    break;
            }
            return bCorner;
        }

        /// <summary>
        /// Maintain the fixed aspect ratio of a rectangle when resizing it.
        /// </summary>
        /// <param name="r">The rectangle to resize.</param>
        /// <param name="xPosDiagonal">The X coordinate of the diagonal point.</param>
        /// <param name="yPosDiagonal">The Y coordinate of the diagonal point.</param>
        /// <param name="xPos">The new X coordinate of the editing point.</param>
        /// <param name="yPos">The new Y coordinate of the editing point.</param>
        public static void MaintainAspectRatio(
            RectangleF r,
            int xPosDiagonal, int yPosDiagonal, 
            ref int xPos, ref int yPos)
        {
            // A zero or negative height would make the ratio undefined, so the point is left
            // unchanged.
            if (r.Height <= 0)
                return;

            // Only xPos is adjusted; the vertical drag drives the width. Example: a 200 by 100
            // rect with a 30 pixel vertical drag gives x offset 60.
            double aspectRatio = r.Width / r.Height;
            // The absolute value means the x offset is always taken on the side where xPos already
            // lies.
            double dy = Math.Abs(yPos - yPosDiagonal) * aspectRatio;
            // The (int) cast truncates toward zero, so the result can fall up to one pixel short.
            if (xPos > xPosDiagonal)
                xPos = (int)(xPosDiagonal + dy);
            else
                xPos = (int)(xPosDiagonal - dy);
        }

        /// <summary>
        /// Maintain the fixed aspect ratio of a rectangle when resizing it.
        /// </summary>
        /// <param name="r">The rectangle to resize.</param>
        /// <param name="xPosDiagonal">The X coordinate of the diagonal point.</param>
        /// <param name="yPosDiagonal">The Y coordinate of the diagonal point.</param>
        /// <param name="xPos">The new X coordinate of the editing point.</param>
        /// <param name="yPos">The new Y coordinate of the editing point.</param>
        public static void MaintainAspectRatio(
            RectangleF r,
            float xPosDiagonal, float yPosDiagonal,
            ref float xPos, ref float yPos)
        {
            if (r.Height <= 0)
                return;

            double aspectRatio = r.Width / r.Height;
            double dy = Math.Abs(yPos - yPosDiagonal) * aspectRatio;
            if (xPos > xPosDiagonal)
                xPos = (float)(xPosDiagonal + dy);
            else
                xPos = (float)(xPosDiagonal - dy);
        }

        /// <summary>
        /// Determine which way to flip a shape when resizing it.
        /// </summary>
        /// <returns>Horizontal and/or vertical flip.</returns>
        public static FlipResult DetermineFlipForBoxResize(
            RectangleF box,
            ControlPointType type,
            float xControlPoint, float yControlPoint)
        {
            FlipResult flip = FlipResult.NoFlip;
            bool bFlipX = false;
            bool bFlipY = false;
            // A handle flips an axis once it is dragged past the opposite edge of the box;
            // unlisted handle types never flip.
            switch (type)
            {
                case ControlPointType.TopLeft:
                    // The top left handle flips horizontally past the right edge and vertically
                    // past the bottom edge.
                    bFlipX = xControlPoint > box.Right;
                    bFlipY = yControlPoint > box.Bottom;
                    break;

                case ControlPointType.TopCenter:
                    bFlipY = yControlPoint > box.Bottom;
                    break;

                case ControlPointType.TopRight:
                    bFlipX = xControlPoint < box.Left;
                    bFlipY = yControlPoint > box.Bottom;
                    break;

                case ControlPointType.MiddleRight:
                    bFlipX = xControlPoint < box.Left;
                    break;

                case ControlPointType.BottomRight:
                    bFlipX = xControlPoint < box.Left;
                    bFlipY = yControlPoint < box.Top;
                    break;

                case ControlPointType.BottomCenter:
                    bFlipY = yControlPoint < box.Top;
                    break;

                case ControlPointType.BottomLeft:
                    bFlipX = xControlPoint > box.Right;
                    bFlipY = yControlPoint < box.Top;
                    break;

                case ControlPointType.MiddleLeft:
                    bFlipX = xControlPoint > box.Right;
                    break;
            }

            // Both flips are combined into BothFlip rather than reported separately.
            if (bFlipX && bFlipY)
            {
                flip = FlipResult.BothFlip;
            }
            else if (bFlipX)
            {
                flip = FlipResult.XFlip;
            }
            else if (bFlipY)
            {
                flip = FlipResult.YFlip;
            }

            return flip;
        }

        /// <summary>
        /// Flip a shape if it can be flipped.
        /// </summary>
        public static void FlipApplicableShape(IShape shape, FlipResult flip)
        {
            // Trapezoids are checked first and only ever take a vertical flip; X and both-axis
            // flips are ignored for them.
            if (shape is ShapeTrapezoid)
            {
                if (flip == FlipResult.YFlip)
                    (shape as ShapeTrapezoid).YFlipShape();
            }
            else if (ShapeTypeInfo.SupportFlip(shape))
            {
                // Other shapes flip only if ShapeTypeInfo says their type supports it; otherwise
                // the call does nothing.
                shape.FlipShape(flip);
            }
        }
    }
}

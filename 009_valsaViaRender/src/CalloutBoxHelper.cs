/*
 * Works out where a callout's pointer leaves its box and adds the callout outline to a
 * GraphicsPath. GetStartingPointOnBox picks the box corner in the tip's quadrant.
 * CalcStartingPoint and DetermineBoxSide then turn that corner into a base point and the BoxSide
 * it lies on; the point sits halfway between a side's midpoint and that corner.
 * FindTipPointsOnEllipse instead gives two base points on the ellipse inscribed in the box. The
 * two Draw methods take the tip, two base points and a side, and trace the pointer plus the
 * rectangle or rounded rectangle as one closed figure, so the side passed in must be the one the
 * base points lie on.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using valsaVia;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
    class CalloutBoxHelper
    {
        /// <summary>
        /// Returns in ptBase a point on rBox's outline for the pointer to start from, and in side
        /// the edge it lies on. It first chooses the corner in the tip's quadrant, then tests the
        /// tip against the diagonal from the center to that corner.
        /// </summary>
        public static void GetStartingPointOnBox(RectangleF rBox, float xTip, float yTip,
            out PointF ptBase, out BoxSide side)
        {
            // find basic rect and center
            float xLeft, xRight, yTop, yBottom, x, y;
            float xFrom = 0, yFrom = 0;
            xLeft = rBox.Left; xRight = rBox.Right;
            yTop = rBox.Top; yBottom = rBox.Bottom;
            float xCenter = (xLeft + xRight) / 2;
            float yCenter = (yTop + yBottom) / 2;
            int nPhase = 0;
            // Ties go to the earlier branch, so a tip on a center line, or on the center itself,
            // resolves to phase 0 first. Y grows downward, so yTip <= yCenter means level with or
            // above the center.
            if (xTip >= xCenter && yTip <= yCenter)
            {	// 0 phase
                x = xRight; y = yTop;
                nPhase = 0;
            }
            else if (xTip <= xCenter && yTip <= yCenter)
            {	// 1 phase
                x = xLeft; y = yTop;
                nPhase = 1;
            }
            else if (xTip <= xCenter && yTip >= yCenter)
            {	// 2 phase
                x = xLeft; y = yBottom;
                nPhase = 2;
            }
            else
            {	// 3 phase
                x = xRight; y = yBottom;
                nPhase = 3;
            }
            bool bXSame = false;
            // get the starting point of the bottom segment
            CalcStartingPoint(xCenter, yCenter, x, y, xTip, yTip, out xFrom, out yFrom,
                out bXSame);
            side = DetermineBoxSide(nPhase, bXSame);
            ptBase = new PointF(xFrom, yFrom);
        }

        /// <summary>
        /// Finds two points that straddle ptTouch on the ellipse inscribed in rBox, for a pointer
        /// base lengthTipBase wide. ptTouch is offset by half that length either along x or along
        /// y. Each offset point is handed to UtilGraphic.IntersectEllipseLine with rBox, and its
        /// output becomes pt1 and pt2.
        /// </summary>
        public static void FindTipPointsOnEllipse(
            RectangleF rBox, float lengthTipBase, PointF ptTouch,
            out PointF pt1, out PointF pt2)
        {
            PointF center = new PointF((rBox.Left + rBox.Right) / 2,
                (rBox.Top + rBox.Bottom) / 2);
            double a = (rBox.Right - rBox.Left) / 2;
            double b = (rBox.Bottom - rBox.Top) / 2;
            float dist = lengthTipBase / 2;
            PointF ptLine1, ptLine2;
            float xLeftTouch, xRightTouch;
            float yTopTouch, yBottomTouch;
            xLeftTouch = ptTouch.X - dist; xRightTouch = ptTouch.X + dist;
            yTopTouch = ptTouch.Y - dist; yBottomTouch = ptTouch.Y + dist;
            // Exactly above or below the center, the offsets go along x; exactly level with the
            // center, they go along y.
            if (ptTouch.X == center.X)
            {
                ptLine1 = new PointF(xLeftTouch, ptTouch.Y);
                ptLine2 = new PointF(xRightTouch, ptTouch.Y);
            }
            else if (ptTouch.Y == center.Y)
            {
                ptLine1 = new PointF(ptTouch.X, yTopTouch);
                ptLine2 = new PointF(ptTouch.X, yBottomTouch);
            }
            else
            {
                double angleLine = UtilGraphic.CalcLineAngle(center, ptTouch);
                double tanLine = UtilGraphic.CalcEllipseTangent(a, b, angleLine);
                // Only the magnitude of the value returned by UtilGraphic.CalcEllipseTangent for
                // the center-to-touch angle is used. Under 1, the offsets go along x as in the
                // above/below case; otherwise they go along y as in the level case.
                if (tanLine < 0)
                {
                    tanLine = -tanLine;
                }
                if (tanLine < 1)
                {	// left or right
                    ptLine1 = new PointF(xLeftTouch, ptTouch.Y);
                    ptLine2 = new PointF(xRightTouch, ptTouch.Y);
                }
                else
                {	// top or bottom
                    ptLine1 = new PointF(ptTouch.X, yTopTouch);
                    ptLine2 = new PointF(ptTouch.X, yBottomTouch);
                }
            }
            UtilGraphic.IntersectEllipseLine(rBox, ptLine1, out pt1);
            UtilGraphic.IntersectEllipseLine(rBox, ptLine2, out pt2);
        }

        /// <summary>
        /// Adds the square-cornered callout as one closed polyline starting at ptTip. ptBase0 must
        /// be the base point with the smaller coordinate along the chosen side (left on Top/Bottom,
        /// upper on Left/Right) and ptBase1 the larger one. The corners are visited from ptBase1's
        /// end round to ptBase0's end, so swapping the two makes the outline cross over itself.
        /// </summary>
        public static void DrawCalloutBoxRectOnPath(GraphicsPath gpPath, RectangleF rBox,
            PointF ptTip, PointF ptBase0, PointF ptBase1, BoxSide side)
        {
            PointF ptLeftTop, ptRightTop;
            PointF ptLeftBottom, ptRightBottom;
            ptLeftTop = new PointF(rBox.Left, rBox.Top);
            ptRightTop = new PointF(rBox.Right, rBox.Top);
            ptLeftBottom = new PointF(rBox.Left, rBox.Bottom);
            ptRightBottom = new PointF(rBox.Right, rBox.Bottom);

            // A side value outside these four cases adds nothing to gpPath.
            switch (side)
            {
                case BoxSide.Top:
                    DrawHelper.CreateClosePolylinePath(gpPath, new PointF[] { ptTip, 
                        ptBase1, ptRightTop, ptRightBottom, ptLeftBottom, ptLeftTop, ptBase0 });
                    break;
                case BoxSide.Right:
                    DrawHelper.CreateClosePolylinePath(gpPath, new PointF[] { ptTip, 
                        ptBase1, ptRightBottom, ptLeftBottom, ptLeftTop, 
                        ptRightTop, ptBase0 });
                    break;
                case BoxSide.Bottom:
                    DrawHelper.CreateClosePolylinePath(gpPath, new PointF[] { ptTip, 
                        ptBase0, ptLeftBottom, ptLeftTop, ptRightTop, ptRightBottom, ptBase1 });
                    break;
                case BoxSide.Left:
                    DrawHelper.CreateClosePolylinePath(gpPath, new PointF[] { ptTip, 
                        ptBase0, ptLeftTop, ptRightTop, ptRightBottom, ptLeftBottom, ptBase1 });
                    break;
            }
        }

        /// <summary>
        /// Follows the same walk and the same ptBase0/ptBase1 ordering as DrawCalloutBoxRectOnPath,
        /// but each corner is drawn by DrawHelper.DrawRoundCornerOnPath. The straight edges are
        /// shortened by cornerRadius at both ends (left2, right2, top2, bottom2). The figure opens
        /// with a polyline from the tip through one base point to the start of the next corner, and
        /// ends with an edge that stops at the other base point.
        /// </summary>
        public static void DrawCalloutBoxRoundRectOnPath(GraphicsPath gpPath, 
            RectangleF rBox, PointF ptTip, PointF ptBase0, PointF ptBase1, float cornerRadius, BoxSide side)
        {
            float left, right, top, bottom;
            float left2, right2, top2, bottom2;
            left = rBox.Left; top = rBox.Top; right = rBox.Right; bottom = rBox.Bottom;
            left2 = left + cornerRadius; right2 = right - cornerRadius;
            top2 = top + cornerRadius; bottom2 = bottom - cornerRadius;
            switch (side)
            {
                case BoxSide.Top:
                    DrawHelper.CreatePolylinePath(gpPath, new PointF[] { ptTip,
                        ptBase1, new PointF(right2, top)});	// top side
                    DrawHelper.DrawRoundCornerOnPath(gpPath, rBox, cornerRadius, CornerPosition.RightTop);
                    gpPath.AddLine(right, top2, right, bottom2);
                    DrawHelper.DrawRoundCornerOnPath(gpPath, rBox, cornerRadius, CornerPosition.RightBottom);
                    gpPath.AddLine(right2, bottom, left2, bottom);
                    DrawHelper.DrawRoundCornerOnPath(gpPath, rBox, cornerRadius, CornerPosition.LeftBottom);
                    gpPath.AddLine(left, bottom2, left, top2);
                    DrawHelper.DrawRoundCornerOnPath(gpPath, rBox, cornerRadius, CornerPosition.LeftTop);
                    // Only ptBase0.X is used, with y forced to top, so the base point is taken to
                    // lie on the top edge; the other sides likewise use only the base point's
                    // coordinate along their edge.
                    gpPath.AddLine(left2, top, ptBase0.X, top);
                    break;
                case BoxSide.Right:
                    DrawHelper.CreatePolylinePath(gpPath, new PointF[] { ptTip, 
                        ptBase1, new PointF(right, bottom2)});
                    DrawHelper.DrawRoundCornerOnPath(gpPath, rBox, cornerRadius, CornerPosition.RightBottom);
                    gpPath.AddLine(right2, bottom, left2, bottom);
                    DrawHelper.DrawRoundCornerOnPath(gpPath, rBox, cornerRadius, CornerPosition.LeftBottom);
                    gpPath.AddLine(left, bottom2, left, top2);
                    DrawHelper.DrawRoundCornerOnPath(gpPath, rBox, cornerRadius, CornerPosition.LeftTop);
                    gpPath.AddLine(left2, top, right2, top);
                    DrawHelper.DrawRoundCornerOnPath(gpPath, rBox, cornerRadius, CornerPosition.RightTop);
                    gpPath.AddLine(right, top2, right, ptBase0.Y);
                    break;
                case BoxSide.Bottom:
                    DrawHelper.CreatePolylinePath(gpPath, new PointF[] { ptTip, 
                        ptBase0, new PointF(left2, bottom)});
                    DrawHelper.DrawRoundCornerOnPath(gpPath, rBox, cornerRadius, CornerPosition.LeftBottom);
                    gpPath.AddLine(left, bottom2, left, top2);
                    DrawHelper.DrawRoundCornerOnPath(gpPath, rBox, cornerRadius, CornerPosition.LeftTop);
                    gpPath.AddLine(left2, top, right2, top);
                    DrawHelper.DrawRoundCornerOnPath(gpPath, rBox, cornerRadius, CornerPosition.RightTop); 
                    gpPath.AddLine(right, top2, right, bottom2);
                    DrawHelper.DrawRoundCornerOnPath(gpPath, rBox, cornerRadius, CornerPosition.RightBottom);
                    gpPath.AddLine(right2, bottom, ptBase1.X, bottom);
                    break;
                case BoxSide.Left:
                    DrawHelper.CreatePolylinePath(gpPath, new PointF[] { ptTip, 
                        ptBase0, new PointF(left, top2)});
                    DrawHelper.DrawRoundCornerOnPath(gpPath, rBox, cornerRadius, CornerPosition.LeftTop);
                    gpPath.AddLine(left2, top, right2, top);
                    DrawHelper.DrawRoundCornerOnPath(gpPath, rBox, cornerRadius, CornerPosition.RightTop);
                    gpPath.AddLine(right, top2, right, bottom2);
                    DrawHelper.DrawRoundCornerOnPath(gpPath, rBox, cornerRadius, CornerPosition.RightBottom);
                    gpPath.AddLine(right2, bottom, left2, bottom);
                    DrawHelper.DrawRoundCornerOnPath(gpPath, rBox, cornerRadius, CornerPosition.LeftBottom);
                    gpPath.AddLine(left, bottom2, left, ptBase1.Y);
                    break;
            }
            // Adds the closing segment from the last base point back to ptTip. Within an open
            // figure, GraphicsPath also joins each new line's start to the previous end point,
            // bridging the corner pieces and the edges.
            gpPath.CloseFigure();
        }

        #region Internal
        /// <summary>
        /// Worked case: box (0,0)-(100,50) has center (50,25). Tip (120,10) is phase 0 with corner
        /// (100,0); the diagonal's y at x=120 is -25*70/50+25 = -10. The tip is not above it, and
        /// the corner is above the center, so the result is (100,12.5) with bXSame set, which is
        /// the right side. Tip (60,-50), against y=20 at x=60, lies above and gives (75,0) on the
        /// top.
        /// </summary>
        private static void CalcStartingPoint(float x0, float y0, float x1, float y1,
                                 float x, float y, out float xFrom, out float yFrom, out bool bXSame)
        {	// 0-phase 
            bXSame = false;
            // A zero-width box gives a vertical diagonal, so its slope cannot be used. The point
            // is instead put on the center line, halfway between the center and corner heights,
            // and counted as a vertical side.
            if (x1 == x0)
            {
                xFrom = x0; yFrom = (y0 + y1) / 2;
                bXSame = true;
                return;
            }
            double yMapOnLine = (double)((y1 - y0) * (x - x0)) / (x1 - x0) + y0;
            // A tip above the diagonal faces the horizontal side when the corner is a top corner,
            // and the vertical side when it is a bottom corner; the else branch mirrors this.
            // Horizontal results sit halfway between center x and corner x on the corner's edge.
            // Vertical results sit at the corner's x, halfway between center y and corner y.
            if (y < yMapOnLine)
            {	// above first diagonal line
                if (y1 < y0)
                {	// rBox roof
                    xFrom = (x0 + x1) / 2; yFrom = y1;
                }
                else
                {
                    xFrom = x1; yFrom = (y0 + y1) / 2;
                    bXSame = true;
                }
            }
            else
            {
                if (y1 < y0)
                {
                    xFrom = x1; yFrom = (y0 + y1) / 2;
                    bXSame = true;
                }
                else
                {
                    xFrom = (x0 + x1) / 2; yFrom = y1;
                }
            }
            return;
        }
        /// <summary>
        /// bXSame marks a vertical side, so the corner's x half selects Left or Right; otherwise
        /// its y half selects Top or Bottom. Any phase other than 0 to 2 is handled like 3.
        /// </summary>
        private static BoxSide DetermineBoxSide(int nPhase, bool bXSame)
        {
            BoxSide side;
            switch (nPhase)
            {
                case 0:
                    side = bXSame ? BoxSide.Right : BoxSide.Top;
                    break;
                case 1:
                    side = bXSame ? BoxSide.Left : BoxSide.Top;
                    break;
                case 2:
                    side = bXSame ? BoxSide.Left : BoxSide.Bottom;
                    break;
                default:
                case 3:
                    side = bXSame ? BoxSide.Right : BoxSide.Bottom;
                    break;
            }
            return side;
        }
        #endregion
    }
}

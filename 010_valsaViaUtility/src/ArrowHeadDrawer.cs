/*
 * Draws the end caps of a polyline and a highlighted selection box. ArrowHeadDrawer is built once
 * from the polyline's points and each cap's type and size. The constructor finds each cap's tip,
 * the direction it points, and its base point on the line. The draw methods then paint each cap
 * from those stored values, and StartingPoint and EndingPoint tell the caller where the line
 * stroke itself should stop. HighLightBoxDrawer is a separate pair of static helpers for a filled
 * and framed selection rectangle.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing;
using valsaVia.Utility;
using valsaVia.Interface;

namespace valsaVia.Utility
{ 
    public class HighLightBoxDrawer
    {
        private static Color _crSelected = Color.FromArgb(251, 219, 46);
        private static Color _crSelectedBorder = Color.FromArgb(237,191, 14);

        /// <summary>
        /// Fills first and then draws the border, so the darker frame stays visible on top of the
        /// fill.
        /// </summary>
        public static void DrawHighlightRect(Graphics g, Rectangle r)
        {        
            UtilDrawing.FillRectangle(g, r, _crSelected);
            UtilDrawing.DrawRectangleFrame(g, r, _crSelectedBorder);
        }

        /// <summary>
        /// Draws only the border at the given thickness, leaving the inside of the rectangle
        /// untouched.
        /// </summary>
        public static void DrawHighlightRectBorder(Graphics g, Rectangle r,int thickness)
        {
            UtilDrawing.DrawRectangleFrame(g, r, _crSelectedBorder,(float) thickness);
        }
    }

    public class ArrowHeadDrawer
    {
        /// <summary>
        /// Each cap stores its type, spread, length, base point and the point where the line should
        /// end.
        /// </summary>
        private LocalLineArrowHead _startArrowHead;
        private LocalLineArrowHead _endArrowHead;

        /// <summary>
        /// Direction points for the start cap: the cap points from the second polyline point toward
        /// the first.
        /// </summary>
        private PointF _ptFromStartArrowHead;
        private PointF _ptToStartArrowHead;

        /// <summary>
        /// Direction points for the end cap: the cap points from the second-to-last point toward
        /// the last.
        /// </summary>
        private PointF _ptFromEndArrowHead;
        private PointF _ptToEndArrowHead;

        public ArrowHeadDrawer(PointF[] vPoints,
                               ArrowHeadType typeStartCap, float widthStartCap, float lengthStartCap,
                               ArrowHeadType typeEndCap, float widthEndCap, float lengthEndCap)
        {
            // The width argument goes into Height and the length into Width. Later code reads
            // Width as the distance back from the tip and Height as the sideways spread.
            _startArrowHead = new LocalLineArrowHead();
            _startArrowHead.Type = typeStartCap;
            _startArrowHead.Height = widthStartCap;
            _startArrowHead.Width = lengthStartCap;
            
            _endArrowHead = new LocalLineArrowHead();
            _endArrowHead.Type = typeEndCap;
            _endArrowHead.Height = widthEndCap;
            _endArrowHead.Width = lengthEndCap;

            int nPoints = (vPoints == null) ? 0 : vPoints.Length;

            // With null or empty points the method returns early, and the four PointF fields keep
            // their default (0,0).
            if (nPoints <= 0) return;
            else if (nPoints == 1)
            {
                // A single point gives no direction, so the tip and base both sit on that point
                // and no base is calculated.
                _ptFromStartArrowHead = vPoints[0];
                _ptToStartArrowHead = vPoints[0];
                _startArrowHead.BasePosition = vPoints[0];

                _ptFromEndArrowHead = vPoints[0];
                _ptToEndArrowHead = vPoints[0];
                _endArrowHead.BasePosition = vPoints[0];

                return;
            }
            else
            {
                _ptFromStartArrowHead = vPoints[1];
                _ptToStartArrowHead = vPoints[0];
                CalcArrowBasePosition(_ptFromStartArrowHead, _ptToStartArrowHead, _startArrowHead);

                _ptFromEndArrowHead = vPoints[nPoints - 2];
                _ptToEndArrowHead = vPoints[nPoints - 1];
                CalcArrowBasePosition(_ptFromEndArrowHead, _ptToEndArrowHead, _endArrowHead);
            }            
        }

        public void DrawStartingArrowHead(Graphics g, Color cr, float widthPen)
        {
            switch(_startArrowHead.Type)
            {
                case ArrowHeadType.SoildArrow:
                    // The triangle runs from the cap's base to the polyline's end point, not to
                    // LineEndPoint, so its tip stays on the true end.
                    DrawSolidArrow(g, cr, _startArrowHead.BasePosition, _ptToStartArrowHead, _startArrowHead.Height);
                    break;
                case ArrowHeadType.OpenArrow:
                    DrawOpenArrow(g, cr, widthPen, _startArrowHead.BasePosition, _ptToStartArrowHead, _startArrowHead.Height);
                    break;
                case ArrowHeadType.Circle:
                    // The circle is centred on LineEndPoint, which for this type is the polyline's
                    // own end point, with radius Height / 2.
                    DrawCircle(g, cr, _startArrowHead.LineEndPoint, _startArrowHead.Height);
                    break;
                default:
                    break;
            }
        }

        public void DrawEndingArrowHead(Graphics g, Color cr, float widthPen)
        {
            switch(_endArrowHead.Type)
            {
                case ArrowHeadType.SoildArrow:
                    DrawSolidArrow(g, cr, _endArrowHead.BasePosition, _ptToEndArrowHead, _endArrowHead.Height);
                    break;
                case ArrowHeadType.OpenArrow:
                    DrawOpenArrow(g, cr, widthPen, _endArrowHead.BasePosition, _ptToEndArrowHead, _endArrowHead.Height);
                    break;
                case ArrowHeadType.Circle:
                    DrawCircle(g, cr, _endArrowHead.LineEndPoint, _endArrowHead.Height);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Where the line stroke should begin: it is pulled back to a solid cap's base when that
        /// cap fits in the first segment.
        /// </summary>
        public PointF StartingPoint
        {
            get
            {
                return _startArrowHead.LineEndPoint;
            }
        }

        public PointF EndingPoint
        {
            get
            {
                return _endArrowHead.LineEndPoint;
            }
        }

        // 根据的与起始点和直线终点(Arrow Volume为两点间距)计算箭头末端位置
        private void CalcArrowBasePosition(PointF ptFrom, PointF ptTo, LocalLineArrowHead arrowHead)
        {
            //  箭头中心线终点默认为直线线终点.
            arrowHead.LineEndPoint = ptTo;
            // This is set false when the cap is longer than the segment it sits on.
            bool bInSegment;

            //  箭头尾部长度默认为箭头宽度.
            arrowHead.BasePosition = CalcArrowBasePosition(ptFrom, ptTo, arrowHead.Width, out bInSegment);

            //  既然是实心箭头头部, 中心线终点就应为箭头尾部终点.
            switch (arrowHead.Type)
            {
                case ArrowHeadType.SoildArrow:
                    // The line end moves back to the base only when the cap fits. With an open
                    // arrow or a circle it stays on the tip.
                    if (bInSegment)
                    {
                        arrowHead.LineEndPoint = arrowHead.BasePosition;
                    }
                    break;
                default:
                    break;
            }
        }

        private PointF CalcArrowBasePosition(PointF ptFrom, PointF ptTo,
                                           float capLength, out bool bArrowInSegment)
        {
            PointF ptBase = new PointF();

            bArrowInSegment = true;

            double dSegLength = UtilGraphic.CalcDistance(ptFrom.X, ptFrom.Y, ptTo.X, ptTo.Y);
            // This test runs before the early return, so a zero-length segment with a positive cap
            // still reports that the cap does not fit.
            bArrowInSegment = (capLength <= dSegLength);

            if (capLength <= 0 || dSegLength <= 0) return ptTo;

            // A vertical segment is handled by moving along Y alone. For example, from (2,10) to
            // (2,0) with length 5, ptTo.Y <= ptFrom.Y, so the base is (2,5).
            if (ptFrom.X == ptTo.X)
            {
                ptBase.X = ptFrom.X;

                if (ptTo.Y <= ptFrom.Y)
                {
                    ptBase.Y = ptTo.Y + capLength;
                }
                else
                {
                    ptBase.Y = ptTo.Y - capLength;
                }

                return ptBase;
            }
            else
            {
                // The method steps back from ptTo by capLength along the segment. For example,
                // from (0,0) to (6,8) with length 10 and cap 5, dRate is 0.5 and the base is
                // (3,4). If dRate is above 1, the base lies beyond ptFrom.
                double dRate = capLength / dSegLength;

                ptBase.X = (float)(ptTo.X - (ptTo.X - ptFrom.X) * dRate);
                ptBase.Y = (float)(ptTo.Y - (ptTo.Y - ptFrom.Y) * dRate);

                return ptBase;
            }
        }

        private void DrawSolidArrow(Graphics g, Color cr, PointF ptBase, PointF ptTo, float capWidth)
        {
            // The filled triangle is outlined with a 1-unit stroke in the same colour.
            PointF[] points = ConstructPointsForSolidArrow(ptBase, ptTo, capWidth);
            UtilDrawing.FillPolygon(g, points, cr);
            UtilDrawing.DrawPolygon(g, points, cr, 1.0f);
        }

        private void DrawOpenArrow(Graphics g, Color cr, float widthPen, PointF ptBase, PointF ptTo, float capWidth)
        {
            PointF[] points = ConstructPointsForSolidArrow(ptBase, ptTo, capWidth);
            // The same three points are drawn as connected lines, giving two strokes that meet at
            // the tip with no side joining their outer ends.
            UtilDrawing.DrawLines(g, points, cr, widthPen);
        }

        private void DrawCircle(Graphics g, Color cr, PointF ptBase, float capWidth)
        {
            float fRadius = capWidth / 2;
            UtilDrawing.FillCircle(g, cr, ptBase, fRadius);
            UtilDrawing.DrawCircle(g, cr, 1.0f, ptBase, fRadius);
        }

        /// <summary>
        /// Builds the points in the order side point, tip, side point. They come from the two side
        /// points that UtilGraphic.ConstructPerpendicularPoints returns at ptBase, each using
        /// capWidth.
        /// </summary>
        private PointF[] ConstructPointsForSolidArrow(PointF ptBase, PointF ptTo, float capWidth)
        {
            PointF[] points = new PointF[3];

            PointF p0, p2;

            UtilGraphic.ConstructPerpendicularPoints(ptBase, ptTo, capWidth, capWidth, out p0, out p2);

            points[0] = p0;
            points[2] = p2;
            points[1] = ptTo;

            return points;
        }

        private PointF[] ConstructPointsForOpenArrow(PointF ptBase, PointF ptTo, float capWidth)
        {
            PointF[] points = new PointF[3];

            PointF p0, p2;

            UtilGraphic.ConstructPerpendicularPoints(ptBase, ptTo, capWidth, capWidth, out p0, out p2);

            points[0] = p0;
            points[2] = p2;
            points[1] = ptTo;

            return points;
        }
    }
}

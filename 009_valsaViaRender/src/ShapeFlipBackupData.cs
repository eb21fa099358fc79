/*
 * A plain property bag with no logic. It stores a shape's geometry state as auto-properties: point
 * lists, elbow-line data, the current flip, corner radii, arc angles and points, callout box
 * positions, arrow direction, tip and start positions. Nothing here copies or validates values, so
 * the list and reference properties hold exactly the objects assigned.
 */
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;

namespace valsaVia.Render
{
    public class ShapeFlipBackupData
    {
        /// <summary>
        /// pts created from algorithm, both closed and unclosed
        /// </summary>
        public List<PointF> Points { get; set; }

        public List<PointF> BezierControlPoints { get; set; }

        public ElbowLineData ElbowLineData { get; set; }

        public FlipResult CurrentFlip { get; set; }

        public double RectCornerRadius { get; set; }

        public double RectCornerRadius2 { get; set; }

        public RectCorner RectCorner { get; set; }

        public HorizontalDirection HorizontalDirection { get; set; }

        public PrimaryBasePosition PrimaryBasePosition { get; set; }

        public ShearDirection ShearDirection { get; set; }

        public double ArcStartAngle { get; set; }

        public double ArcSweepAngle { get; set; }

        public double InnerArcSizeFactor { get; set; }

        /// <summary>
        /// PointF is a struct, so these points are stored by value, unlike the List properties,
        /// which hold references.
        /// </summary>
        public PointF ArcStartingPoint { get; set; }

        public PointF ArcEndingPoint { get; set; }

        /// <summary>
        /// MidPoint of elbow line w.r.t primary mid point
        /// </summary>
        public double ArcMidPointDistance { get; set; }

        public PointF CalloutBoxTip { get; set; }

        public BoxBasePoint CalloutBoxBasePoint { get; set; }

        public PointF CalloutBoxMidPoint { get; set; }

        public double CalloutBoxBaseBarPos { get; set; }

        public double CalloutBoxBasePointAngle { get; set; }

        public PointF BezierControlPoint { get; set; }

        public ArrowDirection ArrowDirection { get; set; }

        public double TipPosition { get; set; }

        public VerticalDirection VerticalDirection { get; set; }

        public double XStartPosition { get; set; }
    }
}

/*
 * Saves and restores the shape state that a flip changes, per shape type. GetDataForShape reads
 * the fields relevant to the shape's ShapeType into one ShapeFlipBackupData object. UpdateShape
 * writes the same fields back through the shape's setters, so a backup taken before a flip can
 * undo it. Both switches list the same types and use the same data fields, so a new type needs a
 * case in each. Types not listed get an empty backup and are left untouched on restore.
 */
using System;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Render
{
    public static class ShapeFlipBackupDataHelper
    {
        /// <summary>
        /// Returns null only for a null shape. Every other shape gets a backup object, filled only
        /// in the fields its type uses and left at their defaults otherwise.
        /// </summary>
        public static ShapeFlipBackupData GetDataForShape(IShape shape)
        {
            ShapeFlipBackupData data = null;
            // Checked before the object is created, so a null shape yields null rather than an
            // empty backup.
            if (shape == null)
            {
                return null;
            }

            // assume success
            data = new ShapeFlipBackupData();

            // Shape.Type is read as a ShapeType value, and each case then casts the shape to the
            // class expected for that type; a shape whose class doesn't match throws
            // InvalidCastException.
            ShapeType type = (ShapeType)shape.Type;
            switch (type)
            {
                case ShapeType.Line:
                case ShapeType.UClosedPath:
                    // The stored Points is the array returned by UtilArray.CloneArray, not the
                    // shape's own Points reference; Polygon and SmoothPolygon fill the same field
                    // the same way.
                    data.Points = UtilArray.CloneArray<PointF>(((ShapeLine)shape).Points);
                    break;
                case ShapeType.ElbowLine:
                    // Elbow lines keep their state in a fresh ElbowLineData that the shape fills
                    // through GetShapeData.
                    data.ElbowLineData = new ElbowLineData();
                    ((ShapeElbowLine)shape).GetShapeData(data.ElbowLineData);
                    break;
                case ShapeType.Polygon:
                    data.Points = UtilArray.CloneArray<PointF>(((ShapePolygon)shape).Points);
                    break;
                case ShapeType.SmoothPolygon:
                    data.Points = UtilArray.CloneArray<PointF>(((ShapeSmoothPolygon)shape).Points);
                    break;
                // Cloud keeps a single CurrentFlip value instead of geometry.
                case ShapeType.Cloud:
                    data.CurrentFlip = ((ShapeCloud)shape).CurrentFlip;
                    break;
                // The four rounded and snipped rectangle types share RectCornerRadius and
                // RectCornerRadius2 for their two corner values.
                case ShapeType.DiagonalRect:
                    data.RectCornerRadius = ((ShapeDiagonalRoundRectangle)shape).RoundCornerRadius;
                    data.RectCornerRadius2 = ((ShapeDiagonalRoundRectangle)shape).RoundCornerRadius2;
                    break;
                case ShapeType.SameSideRoundRect:
                    data.RectCornerRadius = ((ShapeSameSideRoundRectangle)shape).RoundCornerRadius;
                    data.RectCornerRadius2 = ((ShapeSameSideRoundRectangle)shape).RoundCornerRadius2;
                    break;
                case ShapeType.DiagonalCornorSnipRect:
                    data.RectCornerRadius = ((ShapeDiagonalSnipRectangle)shape).RoundCornerRadius;
                    data.RectCornerRadius2 = ((ShapeDiagonalSnipRectangle)shape).RoundCornerRadius2;
                    break;
                case ShapeType.SameSideCornorSnipRect:
                    data.RectCornerRadius = ((ShapeSameSideSnipRectangle)shape).RoundCornerRadius;
                    data.RectCornerRadius2 = ((ShapeSameSideSnipRectangle)shape).RoundCornerRadius2;
                    break;
                // RectCorner is shared by DiagonalStripe and L, as PrimaryBasePosition is by
                // Trapezoid and T, and HorizontalDirection by SemiRibbon and SemiStadium.
                case ShapeType.DiagonalStripe:
                    data.RectCorner = ((ShapeDiagonalStripe)shape).Corner;
                    break;
                case ShapeType.SemiRibbon:
                    data.HorizontalDirection = ((ShapeSemiRibbon)shape).Direction;
                    break;
                case ShapeType.Trapezoid:
                    data.PrimaryBasePosition = ((ShapeTrapezoid)shape).PrimaryBasePosition;
                    break;
                case ShapeType.Parallelogram:
                    data.ShearDirection = ((ShapeParallelogram)shape).ShearDirection;
                    break;
                case ShapeType.L:
                    data.RectCorner = ((ShapeL)shape).Corner;
                    break;
                case ShapeType.T:
                    data.PrimaryBasePosition = ((ShapeT)shape).PrimaryBasePosition;
                    break;
                case ShapeType.SemiStadium:
                    data.HorizontalDirection = ((ShapeSemiStadium)shape).Direction;
                    break;
                // All three arc types are cast to ShapeArc, so each must be that class or derive
                // from it. BlockArc reuses the same start and sweep fields and adds
                // InnerArcSizeFactor.
                case ShapeType.DefaultArc:
                case ShapeType.Arc:
                case ShapeType.Arc2Create:
                    data.ArcStartAngle = ((ShapeArc)shape).StartAngle;
                    data.ArcSweepAngle = ((ShapeArc)shape).SweepAngle;
                    break;
                // Arc2 is saved as its two end points and mid point distance rather than as
                // angles.
                case ShapeType.Arc2:
                    data.ArcStartingPoint = ((ShapeArc2)shape).StartingPoint;
                    data.ArcEndingPoint = ((ShapeArc2)shape).EndingPoint;
                    data.ArcMidPointDistance = ((ShapeArc2)shape).MidPointDistance;
                    break;
                case ShapeType.BlockArc:
                    data.ArcStartAngle = ((ShapeBlockArc)shape).StartAngle;
                    data.ArcSweepAngle = ((ShapeBlockArc)shape).SweepAngle;
                    data.InnerArcSizeFactor = ((ShapeBlockArc)shape).InnerArcSizeFactor;
                    break;
                // These five callout types are all read as ShapeCalloutBoxRect, the oval and cloud
                // ones included, and only their tip is saved.
                case ShapeType.CalloutRectBox:
                case ShapeType.CalloutRoundRectBox:
                case ShapeType.CalloutOvalBox:
                case ShapeType.CalloutOvalBoxLine:
                case ShapeType.CalloutCloud:
                    data.CalloutBoxTip = ((ShapeCalloutBoxRect)shape).Tip;
                    break;
                case ShapeType.CalloutRectBoxLine:
                    data.CalloutBoxTip = ((ShapeCalloutBoxRectLine)shape).Tip;
                    // The backup holds a new BoxBasePoint filled by CopyFrom, not the shape's own
                    // instance. The two other line callouts below do the same.
                    BoxBasePoint bbpRectLine = new BoxBasePoint();
                    bbpRectLine.CopyFrom(((ShapeCalloutBoxRectLine)shape).BoxBasePoint);
                    data.CalloutBoxBasePoint = bbpRectLine;
                    break;
                case ShapeType.CalloutRectBoxLine2:
                    data.CalloutBoxTip = ((ShapeCalloutBoxRectLine2)shape).Tip;
                    BoxBasePoint bbpRectLine2 = new BoxBasePoint();
                    bbpRectLine2.CopyFrom(((ShapeCalloutBoxRectLine2)shape).BoxBasePoint);
                    data.CalloutBoxBasePoint = bbpRectLine2;
                    // RectBoxLine2 also saves its mid point.
                    data.CalloutBoxMidPoint = ((ShapeCalloutBoxRectLine2)shape).MidPoint;
                    break;
                case ShapeType.CalloutRectBoxLine1Bar:
                    data.CalloutBoxTip = ((ShapeCalloutBoxRectLine1Bar)shape).Tip;
                    BoxBasePoint bbpRectLine1Bar = new BoxBasePoint();
                    bbpRectLine1Bar.CopyFrom(((ShapeCalloutBoxRectLine1Bar)shape).BoxBasePoint);
                    data.CalloutBoxBasePoint = bbpRectLine1Bar;
                    // The 1Bar variant also saves the base bar position alongside the tip and base
                    // point.
                    data.CalloutBoxBaseBarPos = ((ShapeCalloutBoxRectLine1Bar)shape).BaseBarPosition;
                    break;
                // Oval curve callouts store BasePointAngle instead of a BoxBasePoint, plus one
                // Bezier control point.
                case ShapeType.CalloutOvalBoxCurve:
                    data.CalloutBoxTip = ((ShapeCalloutBoxOvalCurve)shape).Tip;
                    data.CalloutBoxBasePointAngle = ((ShapeCalloutBoxOvalCurve)shape).BasePointAngle;
                    data.BezierControlPoint = ((ShapeCalloutBoxOvalCurve)shape).BezierControlPoint;
                    break;
                case ShapeType.CalloutOvalBoxLine2:
                    data.CalloutBoxBasePointAngle = ((ShapeCalloutBoxOvalLine2)shape).BasePointAngle;
                    data.CalloutBoxTip = ((ShapeCalloutBoxOvalLine2)shape).Tip;
                    data.CalloutBoxMidPoint = ((ShapeCalloutBoxOvalLine2)shape).MidPoint;
                    break;
                // Bezier curves save both point lists through the shape's own copy methods.
                case ShapeType.BezierCurve:
                    data.Points = ((ShapeBezierCurve)shape).GetPointsCopy();
                    data.BezierControlPoints = ((ShapeBezierCurve)shape).GetBezierControlPointsCopy();
                    break;
                // All nine arrow types are read as ShapeBlockArrow, and only their direction is
                // saved; the arrow callout below adds TipPosition.
                case ShapeType.BlockArrow:
                case ShapeType.BlockArrowL:
                case ShapeType.FlatArrow:
                case ShapeType.FlatArrow2:
                case ShapeType.NotchedArrow:
                case ShapeType.PentagonArrow:
                case ShapeType.ChevronArrow:
                case ShapeType.ArrowHead:
                case ShapeType.ArrowHead2:
                    data.ArrowDirection = ((ShapeBlockArrow)shape).Direction;
                    break;
                case ShapeType.BlockArrowCallout:
                    data.ArrowDirection = ((ShapeArrowCallout)shape).Direction;
                    data.TipPosition = ((ShapeArrowCallout)shape).TipPosition;
                    break;
                // Triangle and Pentagon share VerticalDirection; only Triangle also saves
                // XStartPosition.
                case ShapeType.Triangle:
                    data.VerticalDirection = ((ShapeTriangle)shape).Direction;
                    data.XStartPosition = ((ShapeTriangle)shape).XStartPosition;
                    break;
                case ShapeType.Pentagon:
                    data.VerticalDirection = ((ShapePentagon)shape).Direction;
                    break;
            }

            return data;
        }

        /// <summary>
        /// Writes a backup from GetDataForShape back onto a shape; a null shape or null data does
        /// nothing. The data should come from a shape of the same ShapeType, since fields filled
        /// for other types are still at their defaults here.
        /// </summary>
        public static void UpdateShape(IShape shape, ShapeFlipBackupData data)
        {
            if (shape == null || data == null)
            {
                return;
            }

            // The casts mirror GetDataForShape case by case, so the same class requirements apply.
            ShapeType type = (ShapeType)shape.Type;
            switch (type)
            {
                case ShapeType.Line:
                case ShapeType.UClosedPath:
                    ((ShapeLine)shape).SetData(data.Points);
                    break;
                case ShapeType.ElbowLine:
                    ((ShapeElbowLine)shape).UpdateShapeData(data.ElbowLineData);
                    break;
                case ShapeType.Polygon:
                    ((ShapePolygon)shape).SetData(data.Points);
                    break;
                case ShapeType.SmoothPolygon:
                    ((ShapeSmoothPolygon)shape).SetData(data.Points);
                    break;
                case ShapeType.Cloud:
                    ((ShapeCloud)shape).CurrentFlip = data.CurrentFlip;
                    break;
                case ShapeType.DiagonalRect:
                    ((ShapeDiagonalRoundRectangle)shape).SetCornerRadius(data.RectCornerRadius, data.RectCornerRadius2);
                    break;
                case ShapeType.SameSideRoundRect:
                    ((ShapeSameSideRoundRectangle)shape).SetCornerRadius(data.RectCornerRadius, data.RectCornerRadius2);
                    break;
                case ShapeType.DiagonalCornorSnipRect:
                    ((ShapeDiagonalSnipRectangle)shape).SetCornerRadius(data.RectCornerRadius, data.RectCornerRadius2);
                    break;
                case ShapeType.SameSideCornorSnipRect:
                    ((ShapeSameSideSnipRectangle)shape).SetCornerRadius(data.RectCornerRadius, data.RectCornerRadius2);
                    break;
                case ShapeType.DiagonalStripe:
                    ((ShapeDiagonalStripe)shape).SetCorner(data.RectCorner);
                    break;
                case ShapeType.SemiRibbon:
                    ((ShapeSemiRibbon)shape).SetDirection(data.HorizontalDirection);
                    break;
                case ShapeType.Trapezoid:
                    ((ShapeTrapezoid)shape).SetPrimaryBasePosition(data.PrimaryBasePosition);
                    break;
                case ShapeType.Parallelogram:
                    ((ShapeParallelogram)shape).SetShearDirection(data.ShearDirection);
                    break;
                case ShapeType.L:
                    ((ShapeL)shape).SetCorner(data.RectCorner);
                    break;
                case ShapeType.T:
                    ((ShapeT)shape).SetPrimaryBasePosition(data.PrimaryBasePosition);
                    break;
                case ShapeType.SemiStadium:
                    ((ShapeSemiStadium)shape).SetDirection(data.HorizontalDirection);
                    break;
                case ShapeType.DefaultArc:
                case ShapeType.Arc:
                case ShapeType.Arc2Create:
                    ((ShapeArc)shape).SetAngles(data.ArcStartAngle, data.ArcSweepAngle);
                    break;
                case ShapeType.Arc2:
                    ((ShapeArc2)shape).SetArc2Data(data.ArcStartingPoint, data.ArcEndingPoint, data.ArcMidPointDistance);
                    break;
                case ShapeType.BlockArc:
                    ((ShapeBlockArc)shape).SetBlockArcData(data.ArcStartAngle, data.ArcSweepAngle, data.InnerArcSizeFactor);
                    break;
                case ShapeType.CalloutRectBox:
                case ShapeType.CalloutRoundRectBox:
                case ShapeType.CalloutOvalBox:
                case ShapeType.CalloutOvalBoxLine:
                case ShapeType.CalloutCloud:
                    ((ShapeCalloutBoxRect)shape).SetTipAndUpdateResource(data.CalloutBoxTip);
                    break;
                case ShapeType.CalloutRectBoxLine:
                    ((ShapeCalloutBoxRectLine)shape).SetCalloutBoxRectLineData(data.CalloutBoxTip, data.CalloutBoxBasePoint);
                    break;
                case ShapeType.CalloutRectBoxLine2:
                    ((ShapeCalloutBoxRectLine2)shape).SetCalloutBoxRectLineData(data.CalloutBoxTip, data.CalloutBoxBasePoint, data.CalloutBoxMidPoint);
                    break;
                case ShapeType.CalloutRectBoxLine1Bar:
                    ((ShapeCalloutBoxRectLine1Bar)shape).SetCalloutBoxRectLine1BarData(data.CalloutBoxTip, data.CalloutBoxBasePoint, data.CalloutBoxBaseBarPos);
                    break;
                case ShapeType.CalloutOvalBoxCurve:
                    ((ShapeCalloutBoxOvalCurve)shape).SetCalloutBoxOvalCurveData(data.CalloutBoxTip, data.CalloutBoxBasePointAngle, data.BezierControlPoint);
                    break;
                case ShapeType.CalloutOvalBoxLine2:
                    ((ShapeCalloutBoxOvalLine2)shape).SetCalloutBoxOvalLine2Data(data.CalloutBoxTip, data.CalloutBoxMidPoint, data.CalloutBoxBasePointAngle);
                    break;
                case ShapeType.BezierCurve:
                    ((ShapeBezierCurve)shape).SetCurveData(data.Points, data.BezierControlPoints);
                    break;
                case ShapeType.BlockArrow:
                case ShapeType.BlockArrowL:
                case ShapeType.FlatArrow:
                case ShapeType.FlatArrow2:
                case ShapeType.NotchedArrow:
                case ShapeType.PentagonArrow:
                case ShapeType.ChevronArrow:
                case ShapeType.ArrowHead:
                case ShapeType.ArrowHead2:
                    ((ShapeBlockArrow)shape).Direction = data.ArrowDirection;
                    break;
                case ShapeType.BlockArrowCallout:
                    ((ShapeArrowCallout)shape).SetArrowCalloutData(data.ArrowDirection, data.TipPosition);
                    break;
                case ShapeType.Triangle:
                    ((ShapeTriangle)shape).SetTriangleData(data.VerticalDirection, data.XStartPosition);
                    break;
                case ShapeType.Pentagon:
                    ((ShapePentagon)shape).Direction = data.VerticalDirection;
                    break;
            }
        }
    }
}

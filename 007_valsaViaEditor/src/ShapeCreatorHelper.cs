/*
 * Creates a linear dimension shape from a length scale shape. The scale's first two points become
 * the dimension's ends, and the label shows the scale's distance and unit.
 */
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    class ShapeCreatorHelper
    {
        public static ShapeLinearDimension CreateLinearDimensionFromScale(ShapeLengthScale shapeLengthScale, DrawingSettings drawingSettings)
        {
            ShapeLinearDimension shpLineDim = new ShapeLinearDimension();
            // A scale with no point list or fewer than two points yields no dimension: the new
            // shape is disposed and null is returned, so callers must check for null.
            if (!SetPointsForLinearDimension(shapeLengthScale, shpLineDim))
            {
                shpLineDim.Dispose();
                return null;
            }

            // The label shows the scale's stated distance in units, not a length measured from the
            // points.
            shpLineDim.LineLabel.Text = UnitValueDisplayer.ConstructDistTextWithUnitID(
                shapeLengthScale.ScaleInfo.DistanceInUnits,
                shapeLengthScale.ScaleInfo.UnitID);
            UtilShape.UpdateShapeWithDefaultSettings(shpLineDim, drawingSettings);

            return shpLineDim;
        }

        private static bool SetPointsForLinearDimension(ShapeLengthScale shapeLengthScale, ShapeLinearDimension shapeLinearDimension)
        {
            bool bOK = false;
            PointF ptStart, ptEnd;
            if (GetPointsFromLengthScale(shapeLengthScale, out ptStart, out ptEnd))
            {
                shapeLinearDimension.StartAt = ptStart;
                shapeLinearDimension.EndAt = ptEnd;
                bOK = true;
            }
            return bOK;
        }

        private static bool GetPointsFromLengthScale(ShapeLengthScale shape, out PointF ptStart, out PointF ptEnd)
        {
            bool bOK = false;

            List<PointF> vPoints = shape.GetData();
            ptStart = new PointF();
            ptEnd = new PointF();
            // Points after the second are ignored. On failure, both outputs stay at the default
            // point (0, 0).
            if (null != vPoints && vPoints.Count >= 2)
            {
                ptStart = vPoints[0];
                ptEnd = vPoints[1];
                bOK = true;
            }

            return bOK;
        }
    }
}

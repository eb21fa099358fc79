/*
 * Static helpers for drawing selection marks and building polygons from lines. The control-point
 * overloads get image-space points from a ControlPointManager or take a list. They convert each
 * point to view space with CoordConverterHelper.Image2View and draw it as a diamond through
 * SelectedShapeDrawHelper. The WithTransformation variants first pass each view point and the
 * view-space center through UtilGraphic.RelateToPoint. Polygons are built from one line, or by
 * joining two lines so that their closest endpoints become neighbours in the point list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using valsaVia.Render;
using valsaVia.Utility;
using valsaVia.Interface;


namespace valsaVia.Editor
{
    /// <summary>
    /// Editor Tools class
    /// </summary>
    public static class EditorHelper
    {  
        private const int DefaultHighLightRegionSize = 20;

        /// <summary>
        /// Draw control points of a certain type
        /// </summary>
        /// <param name="g"></param>
        /// <param name="controlPointManager"></param>
        /// <param name="imageSpaceConverter"></param>
        /// <param name="selectedShapeDrawer"></param>
        /// <param name="typeControlPoint"></param>
        public static void DrawControlPoints(Graphics g,
                                             ControlPointManager controlPointManager,
                                             IImageSpaceConverter imageSpaceConverter,
                                             SelectedShapeDrawHelper selectedShapeDrawer,
                                             ControlPointType typeControlPoint)
        {
            // A null list from the manager means there is nothing to draw; an empty list simply
            // draws nothing.
            List<PointF> pts = controlPointManager.GetControlPoints(typeControlPoint);
            if (pts == null)
            {
                return;
            }
            foreach (PointF ptImage in pts)
            {
                // The manager holds points in image space, while drawing on g is done in view
                // space, so each point is converted first.
                PointF ptView = CoordConverterHelper.Image2View(imageSpaceConverter, ptImage);
                selectedShapeDrawer.DrawDiamondPoint(g, ptView);
            }
        }

        /// <summary>
        /// Draw control points from a list of points
        /// </summary>
        /// <param name="g"></param>
        /// <param name="imageSpaceConverter"></param>
        /// <param name="selectedShapeDrawer"></param>
        /// <param name="pts"></param>
        public static void DrawControlPoints(Graphics g,
                                             IImageSpaceConverter imageSpaceConverter,
                                             SelectedShapeDrawHelper selectedShapeDrawer,
                                             List<PointF> pts)
        {
            // Same drawing loop as the overload above, but for points the caller already has in
            // image space.
            if (pts == null)
            {
                return;
            }
            foreach (PointF ptImage in pts)
            {
                PointF ptView = CoordConverterHelper.Image2View(imageSpaceConverter, ptImage);
                selectedShapeDrawer.DrawDiamondPoint(g, ptView);
            }
        }
        
        /// <summary>
        /// Draw control points of certain types
        /// </summary>
        /// <param name="g"></param>
        /// <param name="controlPointManager"></param>
        /// <param name="imageSpaceConverter"></param>
        /// <param name="selectedShapeDrawer"></param>
        /// <param name="typeControlPoints"></param>
        public static void DrawControlPoints2(Graphics g,
                                              ControlPointManager controlPointManager,
                                              IImageSpaceConverter imageSpaceConverter,
                                              SelectedShapeDrawHelper selectedShapeDrawer,
                                              params ControlPointType[] typeControlPoints)
        {
            // The whole params array goes to the manager, so one call draws the combined points of
            // several control point types.
            List<PointF> pts = controlPointManager.GetControlPointsForTypes(typeControlPoints);
            if (pts == null)
            {
                return;
            }
            foreach (PointF ptImage in pts)
            {
                PointF ptView = CoordConverterHelper.Image2View(imageSpaceConverter, ptImage);
                selectedShapeDrawer.DrawDiamondPoint(g, ptView);
            }
        }


        /// <summary>
        /// Draw control points of a certain type. Rotate control points according to shape's rotation angle.
        /// </summary>
        /// <param name="g"></param>
        /// <param name="controlPointManager"></param>
        /// <param name="imageSpaceConverter"></param>
        /// <param name="selectedShapeDrawer"></param>
        /// <param name="ptCenter"></param>
        /// <param name="typeControlPoint"></param>
        public static void DrawControlPointsWithTransformation(Graphics g,
                                                               ControlPointManager controlPointManager,
                                                               IImageSpaceConverter imageSpaceConverter,
                                                               SelectedShapeDrawHelper selectedShapeDrawer,
                                                               PointF ptCenter,
                                                               ControlPointType typeControlPoint)
        {
            PointF ptControl;
            // Handles a single point; if the manager has no point of this type, nothing is drawn.
            if (!controlPointManager.GetControlPoint(typeControlPoint, out ptControl))
            {
                return;
            }
            ptControl = CoordConverterHelper.Image2View(imageSpaceConverter, ptControl);
            // The center is converted too, so the control point and center are in the same space
            // before RelateToPoint.
            ptCenter = CoordConverterHelper.Image2View(imageSpaceConverter, ptCenter);
            // ptControl is updated in place relative to the center, and the updated point is the
            // one drawn.
            UtilGraphic.RelateToPoint(ref ptControl, ptCenter);
            selectedShapeDrawer.DrawDiamondPoint(g, ptControl);
        }

        /// <summary>
        /// Draw control points of certain types. Rotate control points according to shape's rotation angle.
        /// </summary>
        /// <param name="g"></param>
        /// <param name="controlPointManager"></param>
        /// <param name="imageSpaceConverter"></param>
        /// <param name="selectedShapeDrawer"></param>
        /// <param name="ptCenter"></param>
        /// <param name="typeControlPoints"></param>
        public static void DrawControlPointsWithTransformation2(Graphics g,
                                                                ControlPointManager controlPointManager,
                                                                IImageSpaceConverter imageSpaceConverter,
                                                                SelectedShapeDrawHelper selectedShapeDrawer,
                                                                PointF ptCenter,
                                                                params ControlPointType[] typeControlPoints)
        {
            List<PointF> pts = controlPointManager.GetControlPointsForTypes(typeControlPoints);
            if (pts == null)
            {
                return;
            }
            // The center is the same for every point, so it is converted once outside the loop.
            ptCenter = CoordConverterHelper.Image2View(imageSpaceConverter, ptCenter);
            foreach (PointF ptImage in pts)
            {
                PointF ptView = CoordConverterHelper.Image2View(imageSpaceConverter, ptImage);
                UtilGraphic.RelateToPoint(ref ptView, ptCenter);
                selectedShapeDrawer.DrawDiamondPoint(g, ptView);
            }
        }

        /// <summary>
        /// Draw control points from a list of points. Rotate control points according to shape's rotation angle.
        /// </summary>
        /// <param name="g"></param>
        /// <param name="imageSpaceConverter"></param>
        /// <param name="selectedShapeDrawer"></param>
        /// <param name="ptCenter"></param>
        /// <param name="pts"></param>
        public static void DrawControlPointsWithTransformation(Graphics g,
                                                               IImageSpaceConverter imageSpaceConverter,
                                                               SelectedShapeDrawHelper selectedShapeDrawer,
                                                               PointF ptCenter,
                                                               List<PointF> pts)
        {
            if (pts == null)
            {
                return;
            }
            // Same per-point steps as the overload above, applied to a caller-supplied image-space
            // list.
            ptCenter = CoordConverterHelper.Image2View(imageSpaceConverter, ptCenter);
            foreach (PointF ptImage in pts)
            {
                PointF ptView = CoordConverterHelper.Image2View(imageSpaceConverter, ptImage);
                UtilGraphic.RelateToPoint(ref ptView, ptCenter);
                selectedShapeDrawer.DrawDiamondPoint(g, ptView);
            }
        }

        /// <summary>
        /// Draw shape's center
        /// </summary>
        /// <param name="g"></param>
        /// <param name="imageSpaceConverter"></param>
        /// <param name="shape"></param>
        public static void DrawShapeCenterCross(Graphics g,
                                                IImageSpaceConverter imageSpaceConverter,
                                                IShape shape)
        {
            // Only g and shape are checked; the converter is used as given.
            if (g == null || shape == null)
            {
                return;
            }

            // Draws four arms, each 10 units long, starting 5 units from the center, in view
            // space. With a center at (100,50), the left arm runs from (95,50) to (85,50), leaving
            // a 10-unit gap around the center.
            PointF ptCenter = CoordConverterHelper.Image2View(imageSpaceConverter, shape.Center);
            float lineLen = 10;
            float distFromCenter = 5;

            //left
            PointF ptStart = new PointF(ptCenter.X - distFromCenter, ptCenter.Y);
            PointF ptEnd = new PointF(ptStart.X - lineLen, ptCenter.Y);
            UtilDrawing.DrawLine(g, ptStart, ptEnd, Constants.DefaultHighLightDrawing, 1f);
            
            //right
            ptStart = new PointF(ptCenter.X + distFromCenter, ptCenter.Y);
            ptEnd = new PointF(ptStart.X + lineLen, ptCenter.Y);
            UtilDrawing.DrawLine(g, ptStart, ptEnd, Constants.DefaultHighLightDrawing, 1f);
            
            //top
            ptStart = new PointF(ptCenter.X, ptCenter.Y - distFromCenter);
            ptEnd = new PointF(ptStart.X, ptStart.Y - lineLen);
            UtilDrawing.DrawLine(g, ptStart, ptEnd, Constants.DefaultHighLightDrawing, 1f);

            //bottom
            ptStart = new PointF(ptCenter.X, ptCenter.Y + distFromCenter);
            ptEnd = new PointF(ptStart.X, ptStart.Y + lineLen);
            UtilDrawing.DrawLine(g, ptStart, ptEnd, Constants.DefaultHighLightDrawing, 1f);
        }

        /// <summary>
        /// Configure Highlight Style settings for shape
        /// </summary>
        /// <param name="shape"></param>
        public static void ConfigHighlightStyleForShape(IShape shape)
        {
            // Fill and line are set from the creation colors in Constants, not from the highlight
            // settings.
            shape.StyleSettings.FillSettings.SetData(Constants.DefaultCreationFillColor);
            shape.StyleSettings.LineSettings.SetData(Constants.DefaultCreationLineColor);      
        }

        /// <summary>
        /// A null target is ignored; otherwise the values come from the global edit settings.
        /// </summary>
        public static void ConfigDefaultHighlightSettings(HighlightSettings data)
        {
            if (data != null)
            {
                data.CopyFrom(SystemEnv.GetInstance().EditSettings.HighlightSettings);
            }
        }

        /// <summary>
        /// Create a polygon from a line
        /// </summary>
        /// <param name="line"></param>
        /// <returns></returns>
        public static ShapePolygon CreatePolygonFromLine(ShapeLine line)
        {
            // More than two points are needed: a two-point line returns null, while a three-point
            // line becomes a triangle with the line's style.
            if (line == null || line.PointCount <= 2)
            {
                return null;
            }
            ShapePolygon result = new ShapePolygon();
            result.StyleSettings.CopyFrom(line.StyleSettings);
            List<PointF> linePoints = UtilData.ClonePoints(line.Points);
            result.SetData(linePoints);
            return result;
        }

        /// <summary>
        /// Connect two lines into a polygon.
        /// </summary>
        /// <param name="line1"></param>
        /// <param name="line2"></param>
        /// <returns></returns>
        public static ShapePolygon ConnectLines(ShapeLine line1, ShapeLine line2)
        {
            // CanConnect requires two ShapeLine objects of type Line with at least two points
            // each; anything else returns null.
            if (!ShapeStatusHelper.CanConnect(line1, line2))
            {
                return null;
            }
            
            ShapePolygon result = new ShapePolygon();
            // Only the first line's style is used for the polygon.
            result.StyleSettings.CopyFrom(line1.StyleSettings);
            List<PointF> line1Points = UtilData.ClonePoints(line1.Points);
            List<PointF> line2Points = UtilData.ClonePoints(line2.Points);

            //Calc min dist to determine merging direction
            List<EndPointDistance> distList = new List<EndPointDistance>()
                                                  {
                                                      new EndPointDistance(line1Points[0], true, line2Points[0], true),
                                                      new EndPointDistance(line1Points[0], true, line2Points[line2Points.Count-1], false),
                                                      new EndPointDistance(line1Points[line1Points.Count-1], false, line2Points[0], true),
                                                      new EndPointDistance(line1Points[line1Points.Count-1], false, line2Points[line2Points.Count-1], false),
                                                  };
            // The list pairs each end of line1 with each end of line2. After sorting by squared
            // distance, the closest pair is first.
            distList.Sort();
            EndPointDistance minDist=distList[0];

            // Reversing line2 makes its closest endpoint follow line1 directly or close the ring.
            // Take line1 A to B and line2 C to D. If B and D are closest, the result is A,B,D,C.
            // If A and C are closest, it is also A,B,D,C, closing from C back to A. If A and D are
            // closest, it stays A,B,C,D, closing from D back to A. If B and C are closest, it
            // stays A,B,C,D.
            if (minDist.IsLine1StartingPoint && minDist.IsLine2StartingPoint || (!minDist.IsLine1StartingPoint && !minDist.IsLine2StartingPoint))
            {
                line2Points.Reverse();
            }
            
            line1Points.AddRange(line2Points);
            // The combined list goes through ClonePoints once more before it is handed to the
            // polygon.
            List<PointF> linePoints = UtilData.ClonePoints(line1Points);

            result.SetData(linePoints);
            return result;
        }

        /// <summary>
        /// One pairing of an endpoint of each line, with flags for which ends they are; squared
        /// distance is enough to order pairings and needs no square root.
        /// </summary>
        private class EndPointDistance:IComparable<EndPointDistance>
        {
            public bool IsLine1StartingPoint { get; set; }
            public bool IsLine2StartingPoint { get; set; }
            public double DistanceSquare { get; set; }

            public EndPointDistance(PointF pt1, bool isStartingPoint1, PointF pt2, bool isStartingPoint2)
            {
                IsLine1StartingPoint = isStartingPoint1;
                IsLine2StartingPoint = isStartingPoint2;
                DistanceSquare = UtilGraphic.CalcDistSqForPoints(pt1, pt2);
            }

            public int CompareTo(EndPointDistance other)
            {
                // A null other counts as distance 0, so any positive distance sorts after it.
                double obj = other == null ? 0 : other.DistanceSquare;
                return DistanceSquare.CompareTo(obj);
            }
        }
    }

}

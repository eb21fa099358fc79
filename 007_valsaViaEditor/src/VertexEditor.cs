/*
 * Adds and removes vertices of the single selected point-based shape. Clicks and hit tests are
 * first checked against ShapeTypeInfo.SupportEditVertex, then measured against the shape's points
 * after undoing its rotation, with tolerances converted from view to image distance. Adding finds
 * the outline segment under the point. Deleting finds the nearest vertex and also requires more
 * vertices than the type's minimum. The changes themselves are only requested through the edit
 * notifier.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;
using valsaVia.Editor.Properties;

namespace valsaVia.Editor
{
    internal class VertexEditor
    {
        #region Constructure & Destructure

        public VertexEditor(IShapeEditNotifier editNotifer, IImageSpaceConverter imageSpaceConverter, SelectedShapes selectedShapes, EditSettings editSettings)
        {
            _editNotifier = editNotifer;
            _imageSpaceConverter = imageSpaceConverter;
            _selectedShapes = selectedShapes;
            _editSettings = editSettings;
        }
        #endregion  Constructure & Destructure

        #region Response Behavior

        /// <summary>
        /// Dispatches a click by action; actions other than adding or deleting a vertex are
        /// ignored.
        /// </summary>
        public void ClickAt(ImageActionType actionType, float xImage, float yImage)
        {
            IShape shape = _selectedShapes.GetSelectedShape();
            if (!ShapeTypeInfo.SupportEditVertex(shape))
            {
                return;
            }

            switch (actionType)
            {
                case ImageActionType.AddVertex:
                    AddVertexAt(shape, xImage, yImage);
                    break;
                case ImageActionType.DeleteVertex:
                    DeleteVertexAt(shape, xImage, yImage);
                    break;
            }
        }

        public void MoveAt(float xImage, float yImage)
        {
        }
        #endregion Response Behavior

        #region Utility Function

        /// <summary>
        /// Returns the index of the selected shape's vertex within the edit buffer of the point, or
        /// -1 when none is close enough or the shape cannot be vertex-edited.
        /// </summary>
        public int HitTestShapeVertex(float xImage, float yImage)
        {
            IShape shape = _selectedShapes.GetSelectedShape();
            if (!ShapeTypeInfo.SupportEditVertex(shape))
            {
                return -1;
            }

            return HitTestShapeVertex(shape, xImage, yImage);
        }

        /// <summary>
        /// True when the point is within the hit-test buffer of the outline, the same test used to
        /// place a new vertex.
        /// </summary>
        public bool HitTestShapeLine(float xImage, float yImage)
        {
            IShape shape = _selectedShapes.GetSelectedShape();
            if (!ShapeTypeInfo.SupportEditVertex(shape))
            {
                return false;
            }

            return HitTestShapeOutline(shape, xImage, yImage) >= 0;
        }

        private void AddVertexAt(IShape shape, float xImage, float yImage)
        {
            // Only a hit on the outline adds a vertex, and the segment index goes to the notifier
            // with the point.
            int pointSegIndex = HitTestShapeOutline(shape, xImage, yImage);
            if (pointSegIndex >= 0)
            {
                // The click point is turned back into the shape's unrotated frame before it is
                // sent, the same frame the hit test compares points in.
                CheckPointRotationForShape(shape, ref xImage, ref yImage);
                _editNotifier.FireEvent_AskToAddVertex(shape, pointSegIndex, xImage, yImage);
            }
        }

        private void DeleteVertexAt(IShape shape, float xImage, float yImage)
        {
            string strErr;
            // The count check runs before any hit test, so a click anywhere on a shape already at
            // its minimum shows the error.
            if (!CheckMinimumVertexNumberForShape(shape, out strErr))
            {
                UtilMsgBox.ShowErrorMsg(strErr);
                return;
            }

            int index;
            double distance;
            if (!FindNearestPointInLine(shape, xImage, yImage, out index, out distance))
            {
                return;
            }

            // Deletion uses the edit buffer, while adding a vertex uses the hit-test buffer.
            double determTol = _imageSpaceConverter.DistanceViewToImage(_editSettings.EditBuffer);
            if (distance <= determTol)
            {
                _editNotifier.FireEvent_AskToDeleteVertex(shape, index);
            }
        }

        /// <summary>
        /// Works on a copy of the points, so the rotation adjustment never alters the shape's own
        /// list; it returns false only for shapes without point data.
        /// </summary>
        private bool FindNearestPointInLine(IShape shape, float xImage, float yImage, out int index, out double distance)
        {
            index = -1;
            distance = 0.0;
            IPointsData points = shape as IPointsData;
            if (points == null)
            {
                return false;
            }

            List<PointF> lstPoints = UtilData.ClonePoints(points.Points);

            PointF ptTest = new PointF(xImage, yImage);
            CheckPointsRotationForShape(shape, lstPoints, ref ptTest);
            UtilGraphic.FindNearestPointInLine(lstPoints, ptTest, out index, out distance);
            return true;
        }

        private int HitTestShapeVertex(IShape shape, float xImage, float yImage)
        {
            int index;
            double distance;
            if (!FindNearestPointInLine(shape, xImage, yImage, out index, out distance))
            {
                return -1;
            }

            double determTol = _imageSpaceConverter.DistanceViewToImage(_editSettings.EditBuffer);
            if (distance <= determTol)
            {
                return index;
            }

            return -1;
        }

        /// <summary>
        /// Returns the segment index of the outline under the point. Only lines, polygons, polygon
        /// pixelations and blurs, cardinal splines and smooth polygons are tested; other types give
        /// -1.
        /// </summary>
        private int HitTestShapeOutline(IShape shape, float xImage, float yImage)
        {
            int index = -1;
            switch ((int)shape.Type)
            {
                case (int)ShapeType.Line:
                    index = HitTestShapeStraightLine(shape, xImage, yImage);
                    break;
                case (int)ShapeType.Polygon:
                case (int)ShapeType.PolygonPixelation:
                case (int)ShapeType.PolygonBlur:
                    index = HitTestShapePolygon(shape, xImage, yImage);
                    break;
                case (int)ShapeType.CardinalSpline:
                    index = HitTestCardinalCurve(shape, xImage, yImage);
                    break;
                case (int)ShapeType.SmoothPolygon:
                    index = HitTestSmoothPolygon(shape, xImage, yImage);
                    break;
            }

            return index;
        }

        private int HitTestShapeStraightLine(IShape shape, float xImage, float yImage)
        {
            IPointsData points = shape as IPointsData;
            if (points == null)
            {
                return -1;
            }

            List<PointF> lstPoints = UtilData.ClonePoints(points.Points);

            PointF ptTest = new PointF(xImage, yImage);
            CheckPointsRotationForShape(shape, lstPoints, ref ptTest);

            double determTol = _imageSpaceConverter.DistanceViewToImage(_editSettings.HitTestBuffer);
            return HitTester.HitTestPolylineSegment(lstPoints.ToArray(), ptTest, determTol);
        }

        /// <summary>
        /// Polygons are closed by repeating the first point at the end, so the closing edge from
        /// the last vertex back to the first can be hit too.
        /// </summary>
        private int HitTestShapePolygon(IShape shape, float xImage, float yImage)
        {
            int index = -1;
            IPointsData points = shape as IPointsData;
            if (points == null)
            {
                return -1;
            }

            List<PointF> lstPoints = UtilData.ClonePoints(points.Points);
            if (lstPoints != null && lstPoints.Count > 0)
            {
                lstPoints.Add(lstPoints[0]);
            }

            PointF ptTest = new PointF(xImage, yImage);
            CheckPointsRotationForShape(shape, lstPoints, ref ptTest);

            double determTol = _imageSpaceConverter.DistanceViewToImage(_editSettings.HitTestBuffer);
            index = HitTester.HitTestPolylineSegment(lstPoints.ToArray(), ptTest, determTol);

            // There may be more than one spck in Pixelation, which results in invalid index
            if (index > points.PointCount)
            {
                // Example: with 4 points, any index above 4 is clamped to 4.
                index = points.PointCount;
            }

            return index;
        }

        /// <summary>
        /// Tests against the interpolated curve, then maps the hit segment back to an index among
        /// the control points.
        /// </summary>
        private int HitTestCardinalCurve(IShape shape, float xImage, float yImage)
        {
            int index = -1;
            ShapeCardinalSpline cardinalCurve = shape as ShapeCardinalSpline;
            if (cardinalCurve == null)
            {
                return index;
            }

            List<PointF> lstPoints;
            Dictionary<int, int> vMappings;
            cardinalCurve.CalcInterpolationPoints(out lstPoints, out vMappings);

            PointF ptTest = new PointF(xImage, yImage);
            CheckPointsRotationForShape(shape, lstPoints, ref ptTest);

            double determTol = _imageSpaceConverter.DistanceViewToImage(_editSettings.HitTestBuffer);
            index = HitTester.HitTestPolylineSegment(lstPoints.ToArray(), ptTest, determTol);
            return GetOriginalIndex(index, vMappings);
        }

        /// <summary>
        /// Same approach as the cardinal spline, applied to smooth polygons.
        /// </summary>
        private int HitTestSmoothPolygon(IShape shape, float xImage, float yImage)
        {
            int index = -1;
            ShapeSmoothPolygon spWrapper = shape as ShapeSmoothPolygon;
            if (spWrapper == null)
            {
                return index;
            }

            List<PointF> lstPoints;
            Dictionary<int, int> vMappings;
            spWrapper.CalcInterpolationPoints(out lstPoints, out vMappings);
            PointF ptTest = new PointF(xImage, yImage);
            CheckPointsRotationForShape(shape, lstPoints, ref ptTest);

            double determTol = _imageSpaceConverter.DistanceViewToImage(_editSettings.HitTestBuffer);
            index = HitTester.HitTestPolylineSegment(lstPoints.ToArray(), ptTest, determTol);
            return GetOriginalIndex(index, vMappings);
        }

        /// <summary>
        /// Maps an interpolated segment index to a control-point key. An exact match returns its
        /// key; otherwise the key with the smallest mapped value above the index wins. Example:
        /// mappings {0: 0, 1: 10, 2: 20} give 1 for index 10, 2 for 14, and 3 (the map size) for
        /// 25.
        /// </summary>
        private int GetOriginalIndex(int indexInterpolation, Dictionary<int, int> vMappings)
        {
            int indexOriginal = -1;
            int minIndex = Int32.MaxValue;
            if (vMappings == null || indexInterpolation < 0)
            {
                return -1;
            }

            // Default when no mapped value lies above the index, meaning a hit past the last
            // mapped point.
            indexOriginal = vMappings.Count;
            foreach (KeyValuePair<int, int> pair in vMappings)
            {
                if (indexInterpolation == pair.Value)
                {
                    return pair.Key;
                }

                if (indexInterpolation < pair.Value && pair.Value < minIndex)
                {
                    minIndex = pair.Value;
                    indexOriginal = pair.Key;
                }
            }

            return indexOriginal;
        }

        /// <summary>
        /// When the shape is not rotated, the point is left as it is.
        /// </summary>
        private void CheckPointRotationForShape(IShape shape, ref float x, ref float y)
        {
            PointF ptTest = new PointF(x, y);
            if (shape.InRotation)
            {
                PointF ptCenter = shape.Center;
                var simpleTransformer = new SimpleTransformer();
                // The negative angle undoes the shape's rotation.
                simpleTransformer.Init(-shape.Rotation, ptCenter.X, ptCenter.Y);
                simpleTransformer.TransformPointAroundCenter(ref ptTest);
                // Unlike CheckPointsRotationForShape, the center is added back, so the caller gets
                // the point in image coordinates rather than relative to the center.
                UtilGraphic.TranslatePoint(ref ptTest, ptCenter.X, ptCenter.Y);
                x = ptTest.X;
                y = ptTest.Y;
            }
        }

        /// <summary>
        /// Brings the test point and the copied points into the same unrotated frame, relative to
        /// the center; the points list is changed in place.
        /// </summary>
        private void CheckPointsRotationForShape(IShape shape, List<PointF> pts, ref PointF ptTest)
        {
            if (shape.InRotation)
            {
                PointF ptCenter = shape.Center;
                var simpleTransformer = new SimpleTransformer();
                simpleTransformer.Init(-shape.Rotation, ptCenter.X, ptCenter.Y);
                simpleTransformer.TransformPointAroundCenter(ref ptTest);
                UtilGraphic.RelateToPoint(pts, ptCenter);
            }
        }

        /// <summary>
        /// Deletion is allowed only when the shape has strictly more vertices than its type
        /// requires, so it never drops below the minimum. Example: with a minimum of 3, a shape
        /// with 3 vertices is refused and one with 4 may lose one.
        /// </summary>
        private bool CheckMinimumVertexNumberForShape(IShape shape, out string strErr)
        {
            int minVertexNumber = ShapeTypeInfo.GetMinRequiredVertexNumber(shape);
            int vertexNumber = 0;
            bool ret = false;
            strErr = "";

            IPointsData pointsData = shape as IPointsData;
            if (pointsData != null)
            {
                // Shapes without point data keep a count of 0, so they fail the check for any
                // minimum of 0 or more.
                vertexNumber = pointsData.PointCount;
            }

            if (vertexNumber > minVertexNumber)
            {
                ret = true;
            }
            else
            {
                string strError = Resources.VertexEditor_ErrMinVertexNum;
                string typeName = NameTypeConverter.GetShapeTypeName((ShapeType)shape.Type);
                // The resource text receives the minimum count as {0} and the type name as {1}.
                strErr = string.Format(strError, minVertexNumber, typeName);
            }

            return ret;
        }
        #endregion Utility Function

        #region Data member
        /// <summary>
        /// Receives the add and delete requests.
        /// </summary>
        private IShapeEditNotifier _editNotifier;
        private SelectedShapes _selectedShapes;
        /// <summary>
        /// Supplies EditBuffer for vertex hits and HitTestBuffer for outline hits, both in view
        /// units.
        /// </summary>
        private EditSettings _editSettings;
        private IImageSpaceConverter _imageSpaceConverter;
        #endregion Data member
    }
}

/*
 * Edits a linear dimension through its start and end points and, when the shape has witness lines,
 * through four witness line vertices. SetCustomControlPoints adds the witness vertices first,
 * start line then end line, and then the start and end points. The witness vertex index from
 * SearchControlPointByType is used as 0 to 3, meaning start-left, start-right, end-left and
 * end-right. A drag is applied either to a shape directly or to a LinearDimensionData sent through
 * the edit notifier, and both paths end in UpdateWitnessLine. Vertical witness lines store a
 * distance from the dimension line, while other witness lines store an angle and a distance from
 * the matching end point.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Utility;
using valsaVia.Render;
using valsaVia.Document;

namespace valsaVia.Editor
{
    class LinearDimensionEditor : ShapeEditor
    {
        public LinearDimensionEditor()
        {
            _supportBoundary = false;
        }

        public override void DrawControlPoints(Graphics g)
        {
            ShapeLinearDimension s = _shape as ShapeLinearDimension;
            if (s == null)
            {
                return;
            }
            List<PointF> ptCustomization = new List<PointF>();

            PointF pt;
            // The start and end points are fetched one at a time and drawn as circles; a type with
            // no point is simply left out.
            if (_controlPointManager.GetControlPoint(ControlPointType.StartLinearDimension, out pt))
            {
                ptCustomization.Add(pt);
            }
            if (_controlPointManager.GetControlPoint(ControlPointType.EndLinearDimension, out pt))
            {
                ptCustomization.Add(pt);
            }
            ptCustomization = CoordConverterHelper.Image2View(_imageSpaceConverter, ptCustomization);
            _selectedShapeDrawer.DrawCirclePoints(g, ptCustomization);

            // Witness vertices are drawn as diamonds in the settings' custom control point colors,
            // but only when the shape has witness lines.
            if (s.HasWitnessLine)
            {
                ptCustomization = _controlPointManager.GetControlPoints(ControlPointType.VertexOfWitnessLine);
                ptCustomization = CoordConverterHelper.Image2View(_imageSpaceConverter, ptCustomization);
                _selectedShapeDrawer.DrawDiamondPoints(g, ptCustomization, Settings.GetInstance().ControlPointOutlineColor, Settings.GetInstance().ControlPointCustomColor);
            }
        }

        protected override void SetCustomControlPoints()
        {
            ShapeLinearDimension s = _shape as ShapeLinearDimension;
            if (s == null)
            {
                return;
            }

            PointF pt1, pt2;
            // All four witness vertices are registered even when HasWitnessLine is false; drawing
            // and moving check that flag instead.
            s.GetStartWitnesslLine(out pt1, out pt2);
            _controlPointManager.AddControlPoint(ControlPointType.VertexOfWitnessLine, pt1);
            _controlPointManager.AddControlPoint(ControlPointType.VertexOfWitnessLine, pt2);

            s.GetEndWitnessLine(out pt1, out pt2);
            _controlPointManager.AddControlPoint(ControlPointType.VertexOfWitnessLine, pt1);
            _controlPointManager.AddControlPoint(ControlPointType.VertexOfWitnessLine, pt2);

            _controlPointManager.AddControlPoint(ControlPointType.StartLinearDimension, s.StartAt);
            _controlPointManager.AddControlPoint(ControlPointType.EndLinearDimension, s.EndAt);
        }

        protected override void MoveCustomControlPointTo(IShape shape, ControlPoint ptControl, float x, float y)
        {
            ShapeLinearDimension s = shape as ShapeLinearDimension;
            PointF ptNew = new PointF(x, y);
            switch (ptControl.Type)
            {
                case ControlPointType.StartLinearDimension:
                    s.StartAt = ptNew;
                    break;
                case ControlPointType.EndLinearDimension:
                    s.EndAt = ptNew;
                    break;
                case ControlPointType.VertexOfWitnessLine:
                    if (s.HasWitnessLine)
                    {
                        MoveWitnessLineVertexTo(s, ptControl, x, y);
                    }
                    break;
            }
        }

        protected override void MoveCustomControlPointTo(ControlPoint ptControl, float x, float y)
        {
            PointF ptNew = new PointF(x, y);
            ShapeLinearDimension s = _shape as ShapeLinearDimension;
            // The change is made on the LinearDimensionData from ShapeDataUpdater and sent whole;
            // if there is no data, nothing is sent.
            LinearDimensionData samples = ShapeDataUpdater.GetLinearDimension(s);
            if (samples == null)
            {
                return;
            }
            bool isWitnessLineSupported = (s != null && s.HasWitnessLine);

            switch (ptControl.Type)
            {
                case ControlPointType.StartLinearDimension:
                    samples.StartPoint = ptNew;
                    break;
                case ControlPointType.EndLinearDimension:
                    samples.EndPoint = ptNew;
                    break;
                case ControlPointType.VertexOfWitnessLine:
                    if (isWitnessLineSupported)
                    {
                        MoveWitnessLineVertexTo(samples, ptControl, x, y);
                    }
                    break;
            }
            // The data item is sent for every handle type, including ones this switch leaves
            // unchanged.
            ShapeDataItem shapedata = new ShapeDataItem(ShapePropertyType.LinearDimension, samples);
            _editNotifier.FireEvent_AskToModifyShape(_shape, shapedata);
        }

        public override bool IsCurrentControlPointNormalizable()
        {
            // Returns true only for the dimension's own handles; with no current control point the
            // result is false.
            bool bRet = false;
            if (_currentControlPoint == null)
            {
                return false;
            }
            switch (_currentControlPoint.Type)
            {
                case ControlPointType.StartLinearDimension:
                case ControlPointType.EndLinearDimension:
                case ControlPointType.VertexOfWitnessLine:
                    bRet = true;
                    break;
            }
            return bRet;
        }

        public override void ConstrainCurrentControlPoint(float xImagePos, float yImagePos, out float xImagePosNew, out float yImagePosNew)
        {
            // The position starts unconstrained. Dragging the start or end point runs
            // RotationNormalizer about the opposite, fixed point, which normalizes the dimension
            // line's angle. Other handle types keep the position as given.
            xImagePosNew = xImagePos;
            yImagePosNew = yImagePos;
            if (_currentControlPoint == null)
            {
                return;
            }
            PointF pt;
            switch (_currentControlPoint.Type)
            {
                case ControlPointType.StartLinearDimension:
                    pt = ((ShapeLinearDimension)_shape).EndAt;

                    RotationNormalizer.GetInstance().NormalizeRotation(
                        pt.X, pt.Y, ref xImagePosNew, ref yImagePosNew);
                    break;
                case ControlPointType.EndLinearDimension:
                    pt = ((ShapeLinearDimension)_shape).StartAt;

                    RotationNormalizer.GetInstance().NormalizeRotation(
                        pt.X, pt.Y, ref xImagePosNew, ref yImagePosNew);
                    break;
            }
        }

        private void MoveWitnessLineVertexTo(ShapeLinearDimension objShape, ControlPoint ptControl, float x, float y)
        {
            int index = _controlPointManager.SearchControlPointByType(ptControl);
            // Only indices 0 to 3 name a witness vertex; anything else is ignored.
            if ((index < 0) || (index >= 4))
            {
                return;
            }

            PointF pt = new PointF(x, y);
            UpdateWitnessLine(objShape.WitnessLine, objShape.StartAt, objShape.EndAt, index, pt);
        }

        private void MoveWitnessLineVertexTo(LinearDimensionData dataDimension, ControlPoint ptControl, float x, float y)
        {
            int index = _controlPointManager.SearchControlPointByType(ptControl);
            if ((index < 0) || (index >= 4))
            {
                return;
            }

            PointF pt = new PointF(x, y);
            UpdateWitnessLine(dataDimension.WitnessLine, dataDimension.StartPoint, dataDimension.EndPoint, index, pt);
        }

        private void UpdateWitnessLine(DimensionWitnessLine witnessLine, PointF ptStart, PointF ptEnd, int index, PointF pt)
        {
            if (witnessLine.KeepVertical)
            {
                UpdateVerticalWitnessLine(witnessLine, ptStart, ptEnd, index, pt);
            }
            else
            {
                UpdateNonverticalWitnessLine(witnessLine, ptStart, ptEnd, index, pt);
            }
        }

        private void UpdateVerticalWitnessLine(DimensionWitnessLine witnessLine, PointF ptStart, PointF ptEnd, int index, PointF pt)
        {
            // For vertical witness lines the length is the point's distance to the dimension line.
            // The side of the line the point falls on decides whether that length is kept.
            double distOfLeft = UtilVector2D.DistToLine(ptStart, ptEnd, pt);
            PointLinePosition ptPositionOnLineSegment = UtilGraphic.DeterminePointOnLineSide(pt, ptStart, ptEnd);
            SetWitnessLineLength(witnessLine, index, distOfLeft, ptPositionOnLineSegment);
        }

        private void UpdateNonverticalWitnessLine(DimensionWitnessLine witnessLine, PointF ptStart, PointF ptEnd, int index, PointF pt)
        {
            double distance;
            double angle = 0;
            // The angle is measured against the dimension line at the start point; see
            // CalcWitnessLineAngle for end vertices.
            angle = CalcWitnessLineAngle(ptStart, ptEnd, index, pt);
            // Start vertices (0 and 1) measure length from the start point, and end vertices (2
            // and 3) measure it from the end point.
            if ((index == 0) || (index == 1))
            {
                distance = UtilGraphic.CalcDistForPoints(pt, ptStart);
            }
            else
            {
                distance = UtilGraphic.CalcDistForPoints(pt, ptEnd);
            }

            UpdateWitnessLineWithAngleAndLength(witnessLine, angle, distance, index);
        }

        private void UpdateWitnessLineWithAngleAndLength(DimensionWitnessLine witnessLine, double angle, double length, int index)
        {
            UpdateWitnessLineAngle(witnessLine, angle, index);
            // With KeepSame, all four lengths follow the dragged vertex; otherwise only the length
            // for its index changes.
            if (witnessLine.KeepSame)
            {
                witnessLine.StartLeft = length;
                witnessLine.StartRight = length;
                witnessLine.EndLeft = length;
                witnessLine.EndRight = length;
            }
            else
            {
                switch (index)
                {
                    case 0:
                        witnessLine.StartLeft = length;
                        break;
                    case 1:
                        witnessLine.StartRight = length;
                        break;
                    case 2:
                        witnessLine.EndLeft = length;
                        break;
                    case 3:
                        witnessLine.EndRight = length;
                        break;
                }
            }
        }

        private void UpdateWitnessLineAngle(DimensionWitnessLine witnessLine, double angle, int index)
        {
            // While normalization is active, both angles are set together, so both witness lines
            // get the same angle.
            if ((index == 0) || (index == 1))
            {
                witnessLine.Angle = angle;
                if (_isInNormalization)
                {
                    witnessLine.Angle2 = angle;
                }
            }
            else
            {
                witnessLine.Angle2 = angle;
                if (_isInNormalization)
                {
                    witnessLine.Angle = angle;
                }
            }
        }

        private double CalcWitnessLineAngle(PointF ptStart, PointF ptEnd, int index, PointF pt)
        {
            // Vertices 0 and 2 pass the point as the second argument. Vertices 1 and 3 pass it
            // last and take 180 minus the result. The angle is wrapped once if it is below -180
            // and then clamped to 0..180, so -200 becomes 160 and -30 becomes 0.
            double angle = 0;
            float xOfLink2 = ptEnd.X - ptStart.X;
            float yOfLink2 = ptEnd.Y - ptStart.Y;
            switch (index)
            {
                case 0:
                    angle = UtilGraphic.CalcDegreeAngleFor2Lines(ptStart, pt, ptEnd);
                    break;
                case 1:
                    angle = UtilGraphic.CalcDegreeAngleFor2Lines(ptStart, ptEnd, pt);
                    angle = 180 - angle;
                    break;
                case 2:
                    // Shifting an end vertex back by the start-to-end vector places it relative to
                    // the start point, so the same angle formula serves both ends.
                    UtilGraphic.TranslatePoint(ref pt, -xOfLink2, -yOfLink2);
                    angle = UtilGraphic.CalcDegreeAngleFor2Lines(ptStart, pt, ptEnd);
                    break;
                case 3:
                    UtilGraphic.TranslatePoint(ref pt, -xOfLink2, -yOfLink2);
                    angle = UtilGraphic.CalcDegreeAngleFor2Lines(ptStart, ptEnd, pt);
                    angle = 180 - angle;
                    break;
            }

            if (angle < -180)
            {
                angle += 360;
            }
            if (angle < 0)
            {
                angle = 0;
            }
            else if (angle > 180)
            {
                angle = 180;
            }
            return angle;
        }

        /// <summary>
        /// 设置引出线长度
        /// </summary>
        private void SetWitnessLineLength(DimensionWitnessLine witnessLine, int indexVertex, double length, PointLinePosition position)
        {
            // Left vertices (0, 2) keep the length only when the point is on the right of the
            // line, and right vertices (1, 3) only when it is on the left. A point on the other
            // side resets that length to 0.
            switch (indexVertex)
            {
                case 0:
                    if (position == PointLinePosition.Right)
                    {
                        witnessLine.StartLeft = length;
                    }
                    else
                    {
                        witnessLine.StartLeft = 0;
                    }
                    break;
                case 1:
                    if (position == PointLinePosition.Left)
                    {
                        witnessLine.StartRight = length;
                    }
                    else
                    {
                        witnessLine.StartRight = 0;
                    }
                    break;
                case 2:
                    if (position == PointLinePosition.Right)
                    {
                        witnessLine.EndLeft = length;
                    }
                    else
                    {
                        witnessLine.EndLeft = 0;
                    }
                    break;
                case 3:
                    if (position == PointLinePosition.Left)
                    {
                        witnessLine.EndRight = length;
                    }
                    else
                    {
                        witnessLine.EndRight = 0;
                    }
                    break;
            }
        }
    }
}

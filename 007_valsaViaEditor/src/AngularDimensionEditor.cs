/*
 * Edits an angular dimension shape through four handles: its start and end points, and two handles
 * on the line from the center to the start point that stand for the arc size and arc origin
 * factors. SetCustomControlPoints places the handles from the shape's data, and DrawControlPoints
 * converts them to view coordinates and draws them. The two MoveCustomControlPointTo overloads
 * turn a dragged position back into data: one changes a given shape directly, the other builds
 * AngularDimensionData and asks the edit notifier to modify the current shape. Only the start and
 * end handles are normalizable, with the dimension's center as the pivot.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    internal class AngularDimensionEditor : ShapeEditor
    {
        EditSettings _editSettings = null;

        public AngularDimensionEditor(EditSettings editSettings)
        {
            _supportBoundary = false;
            _editSettings = editSettings;
        }

        /// <summary>
        /// The shape is assigned before UpdateControlPoints runs, so anything that call reads from
        /// _shape already sees the new shape.
        /// </summary>
        public override void SetShape(IShape shape)
        {
            _shape = shape;
            UpdateControlPoints();
        }

        #region ShapeEditor 成员

        public override void DrawControlPoints(Graphics g)
        {
            // Any other shape type draws no handles.
            if (!(_shape is ShapeAngularDimension))
            {
                return;
            }

            // Start and end handles go into one list so that a single call converts them to view
            // coordinates and draws them as circles; the two arc handles follow one by one as
            // diamonds.
            List<PointF> pts = new List<PointF>();
            PointF pt;

            // A handle the manager does not hold is left out of the list.
            if (_controlPointManager.GetControlPoint(MiscHelper.CP_AD_START, out pt))
            {
                pts.Add(pt);
            }

            if (_controlPointManager.GetControlPoint(MiscHelper.CP_AD_END, out pt))
            {
                pts.Add(pt);
            }

            pts = CoordConverterHelper.Image2View(_imageSpaceConverter, pts);
            _selectedShapeDrawer.DrawCirclePoints(g, pts);

            if (_controlPointManager.GetControlPoint(MiscHelper.CP_AD_ARC_SIZE, out pt))
            {
                pt = CoordConverterHelper.Image2View(_imageSpaceConverter, pt);
                _selectedShapeDrawer.DrawDiamondPoint(g, pt);
            }

            if (_controlPointManager.GetControlPoint(MiscHelper.CP_AD_ARC_ORIGIN, out pt))
            {
                pt = CoordConverterHelper.Image2View(_imageSpaceConverter, pt);
                _selectedShapeDrawer.DrawDiamondPoint(g, pt);
            }
        }

        protected override void SetCustomControlPoints()
        {
            ShapeAngularDimension shape = _shape as ShapeAngularDimension;

            if (shape == null)
            {
                return;
            }

            // Both arc handles sit on the line from the center to the start point, at the factors
            // ArcSizeFactor and ArcOrigin; the drag code reads them back with
            // CalcRelativeLengthForPoint along that same line.
            PointF ptCenter = shape.Data.Center;
            PointF ptStart = shape.Data.StartPoint;
            PointF ptEnd = shape.Data.EndPoint;

            _controlPointManager.AddControlPoint(MiscHelper.CP_AD_START, ptStart);
            _controlPointManager.AddControlPoint(MiscHelper.CP_AD_END, ptEnd);

            double arcSize = shape.Data.ArcSizeFactor;
            PointF ptArcL = UtilGraphic.CalcPointOnLineByDistanceFactor(ptCenter, ptStart, arcSize);
            _controlPointManager.AddControlPoint(MiscHelper.CP_AD_ARC_SIZE, ptArcL);

            double arcOrigin = shape.Data.ArcOrigin;
            PointF ptArcS = UtilGraphic.CalcPointOnLineByDistanceFactor(ptCenter, ptStart, arcOrigin);
            _controlPointManager.AddControlPoint(MiscHelper.CP_AD_ARC_ORIGIN, ptArcS);
        }

        /// <summary>
        /// Direct path: start and end take the dragged point as is, with true as the second
        /// argument, and the arc handles first turn the point into a factor along center to start
        /// before SetArcSize or SetArcOrigin.
        /// </summary>
        protected override void MoveCustomControlPointTo(IShape shape, ControlPoint ptControl,
                                                         float x, float y)
        {
            ShapeAngularDimension shapeConcrete = shape as ShapeAngularDimension;

            switch (ptControl.Type)
            {
                case MiscHelper.CP_AD_START:
                    {
                        PointF pt = new PointF(x, y);
                        shapeConcrete.SetStartPoint(pt, true);
                        break;
                    }

                case MiscHelper.CP_AD_END:
                    {
                        PointF pt = new PointF(x, y);
                        shapeConcrete.SetEndPoint(pt, true);
                        break;
                    }

                case MiscHelper.CP_AD_ARC_SIZE:
                    {
                        PointF ptArc = new PointF(x, y);
                        double factor = CalcRelativeLengthForPoint(shapeConcrete.Data.Center,
                                                                   shapeConcrete.Data.StartPoint, ptArc);
                        shapeConcrete.SetArcSize(factor);
                        break;
                    }

                case MiscHelper.CP_AD_ARC_ORIGIN:
                    {
                        PointF ptArc = new PointF(x, y);
                        double factor = CalcRelativeLengthForPoint(shapeConcrete.Data.Center,
                                                                   shapeConcrete.Data.StartPoint, ptArc);
                        shapeConcrete.SetArcOrigin(factor);
                        break;
                    }
            }
        }

        /// <summary>
        /// Request path: each case fills data through a static CalcDataForSetting helper of
        /// ShapeAngularDimension, and the data is wrapped into an AngularDimension item for
        /// FireEvent_AskToModifyShape; _shape itself is not changed here.
        /// </summary>
        protected override void MoveCustomControlPointTo(ControlPoint ptControl, float x, float y)
        {
            PointF pt = new PointF(x, y);
            ShapeAngularDimension shape = _shape as ShapeAngularDimension;
            AngularDimensionData data = null;
            bool autoUpdateText = false;

            switch (ptControl.Type)
            {
                case MiscHelper.CP_AD_START:
                    ShapeAngularDimension.CalcDataForSettingStartPoint(shape, pt, out data);
                    // Only the start and end cases set the autoUpdateText flag that goes into the
                    // wrapper; the arc cases leave it false.
                    autoUpdateText = true;
                    break;

                case MiscHelper.CP_AD_END:
                    ShapeAngularDimension.CalcDataForSettingEndPoint(shape, pt, out data);
                    autoUpdateText = true;
                    break;

                case MiscHelper.CP_AD_ARC_SIZE:
                    {
                        double factor = CalcRelativeLengthForPoint(shape.Data.Center, shape.Data.StartPoint, pt);
                        ShapeAngularDimension.CalcDataForSettingArcSize(shape, factor, out data);
                    }
                    break;

                case MiscHelper.CP_AD_ARC_ORIGIN:
                    {
                        double factor = CalcRelativeLengthForPoint(shape.Data.Center, shape.Data.StartPoint, pt);
                        ShapeAngularDimension.CalcDataForSettingArcOrigin(shape, factor, out data);
                    }
                    break;
            }

            // A control point type that no case matches leaves data null, so no request is fired.
            if (data != null)
            {
                AngularDimensionDataWrapper wrapper
                    = new AngularDimensionDataWrapper(data, autoUpdateText);
                ShapeDataItem item
                    = new ShapeDataItem(ShapePropertyType.AngularDimension, wrapper);

                _editNotifier.FireEvent_AskToModifyShape(_shape, item);
            }
        }

        /// <summary>
        /// Only the start and end handles report as normalizable, which are the same cases that
        /// ConstrainCurrentControlPoint changes.
        /// </summary>
        public override bool IsCurrentControlPointNormalizable()
        {
            bool normalizable = false;

            if (_currentControlPoint == null)
            {
                return false;
            }

            switch (_currentControlPoint.Type)
            {
                case MiscHelper.CP_AD_START:
                case MiscHelper.CP_AD_END:
                    normalizable = true;
                    break;

                default:
                    break;
            }
            return normalizable;
        }

        public override void ConstrainCurrentControlPoint(float xImagePos, float yImagePos,
                                                          out float xImagePosNew, out float yImagePosNew)
        {
            ShapeAngularDimension shapeConcrete = (ShapeAngularDimension)_shape;
            PointF ptCenter = shapeConcrete.Data.Center;

            // The outputs start out as the input position, so a null current point or an arc
            // handle returns that position unchanged.
            xImagePosNew = xImagePos;
            yImagePosNew = yImagePos;

            if (_currentControlPoint == null)
            {
                return;
            }

            switch (_currentControlPoint.Type)
            {
                case MiscHelper.CP_AD_START:
                case MiscHelper.CP_AD_END:
                    // Start and end positions are normalized in place, with the dimension's center
                    // as the pivot.
                    RotationNormalizer.GetInstance().NormalizeRotation(ptCenter.X, ptCenter.Y,
                                     ref xImagePosNew, ref yImagePosNew);
                    break;

                default:
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Projects pt onto the line from ptStart to ptEnd and clamps the factor to 0..1, so a raw
        /// 1.3 becomes 1 and -0.2 becomes 0; callers pass the center and the start point, the same
        /// line SetCustomControlPoints uses to place the arc handles.
        /// </summary>
        double CalcRelativeLengthForPoint(PointF ptStart, PointF ptEnd, PointF pt)
        {
            double factor = UtilGraphic.ProjectPointOnLine(ptStart, ptEnd, pt);

            UtilValueRange.ClampDouble(ref factor, 0, 1);
            return factor;
        }
    }
}

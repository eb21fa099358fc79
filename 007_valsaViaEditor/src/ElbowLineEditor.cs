/*
 * Edits an elbow connector defined by two end points and a relative position for its elbow
 * segment. The end points are registered as Rect handles drawn as circles, and one Elbow handle at
 * the middle of the elbow segment is drawn as a diamond. A drag position is first passed through
 * the grid guide controller, then either replaces an end point or becomes a new mid-point ratio.
 * One overload updates the shape directly; the other sends ElbowLineData through the edit
 * notifier.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    #region ElbowLineEditor

    /// <summary>
    /// 肘形线段的编辑器。
    /// </summary>
    internal class ElbowLineEditor : ShapeEditor
    {
        #region Construction
        public ElbowLineEditor()
        {
            // 肘形线不支持编辑边框
            _supportBoundary = false;
        }

        #endregion  // Construction

        #region Public method

        /// <summary>
        /// 绘制控制点。
        /// </summary>
        /// <param name="g">绘图设备。</param>
        public override void DrawControlPoints(Graphics g)
        {
            // 绘制矩形的控制点
            List<PointF> listPt = _controlPointManager.GetControlPoints(ControlPointType.Rect);
            // Control points are kept in image coordinates and converted to view coordinates just
            // before drawing.
            listPt = CoordConverterHelper.Image2View(_imageSpaceConverter, listPt);
            _selectedShapeDrawer.DrawCirclePoints(g, listPt);

            // 绘制肘子控制点
            PointF ptElbow = new PointF();
            // GetControlPoint gives false when no elbow handle was registered, and then no diamond
            // is drawn.
            if (_controlPointManager.GetControlPoint(ControlPointType.Elbow, out ptElbow))
            {
                ptElbow = CoordConverterHelper.Image2View(_imageSpaceConverter, ptElbow);
                _selectedShapeDrawer.DrawDiamondPoint(g, ptElbow);
            }
        }

        /// <summary>
        /// 按照当前图形的变化来绘制控制点。
        /// </summary>
        /// <param name="g">绘图设备。</param>
        public override void DrawControlPointsWithTransformation(Graphics g)
        {
            // 计算当前的图形的中心点
            PointF ptCenter = _shape.Center;
            // The centre is converted to view space because the handle positions are converted too
            // before being made relative to it with RelateToPoint.
            ptCenter = CoordConverterHelper.Image2View(_imageSpaceConverter, ptCenter);

            // 绘制矩形的控制点
            List<PointF> listPt = _controlPointManager.GetControlPoints(ControlPointType.Rect);
            listPt = CoordConverterHelper.Image2View(_imageSpaceConverter, listPt);
            UtilGraphic.RelateToPoint(listPt, ptCenter);
            _selectedShapeDrawer.DrawCirclePoints(g, listPt);

            // 绘制肘子控制点
            PointF ptElbow = new PointF();
            if (_controlPointManager.GetControlPoint(ControlPointType.Elbow, out ptElbow))
            {
                ptElbow = CoordConverterHelper.Image2View(_imageSpaceConverter, ptElbow);
                UtilGraphic.RelateToPoint(ref ptElbow, ptCenter);
                _selectedShapeDrawer.DrawDiamondPoint(g, ptElbow);
            }
        }

        #endregion  // Public method

        #region Override Shape.Editor

        /// <summary>
        /// 设置自定义的控制点
        /// </summary> 
        protected override void SetCustomControlPoints()
        {
            ShapeElbowLine elbowLine = _shape as ShapeElbowLine;
            // A non-elbow shape gets no custom handles; a null end-point list still gets the elbow
            // handle.
            if(elbowLine == null)
                return;

            // 获取端点并添加控制点
            List<PointF> ptPtList = elbowLine.GetEndPoints();
            if (ptPtList != null)
            {
                // End points are added in list order; the move methods map index 0 to Point1 and
                // index 1 to Point2.
                foreach (PointF ptf in ptPtList)
                    _controlPointManager.AddControlPoint(ControlPointType.Rect, ptf);
            }

            // 构造肘子控制点并添加
            PointF ptElbow = ConstructMidControlPoint();
            _controlPointManager.AddControlPoint(ControlPointType.Elbow, ptElbow);
        }

        // 移动自定义的控制点到指定位置。
        protected override void MoveCustomControlPointTo(IShape shape, ControlPoint ptControl, float x, float y)
        {
            ShapeElbowLine elbowLine = shape as ShapeElbowLine;
            if (elbowLine == null)
                return;

            // 更新图形的数据
            ElbowLineData ptnew = new ElbowLineData();
            // Works on a copy of the current data so only the dragged part changes.
            ptnew.CopyFrom(elbowLine.ElbowLineData);

            // x and y are passed by ref, so the grid guide controller may replace them with a
            // suggested position before they are used.
            _gridGuideController.GetSuggestedPosition(shape, ref x, ref y);
            
            switch (ptControl.Type)
            {
                case ControlPointType.Rect:
                    // The index of the dragged Rect handle among handles of its type picks the end
                    // point; any index other than 0 or 1 changes nothing.
                    int vType = _controlPointManager.SearchControlPointByType(ptControl);
                    if (vType == 0)
                    {
                        ptnew.Point1 = new PointF(x, y);
                        elbowLine.UpdateShapeData(ptnew);
                    }
                    else if (vType == 1)
                    {
                        ptnew.Point2 = new PointF(x, y);
                        elbowLine.UpdateShapeData(ptnew);
                    }

                    break;
                case ControlPointType.Elbow:
                    MoveMidPointTo(shape as ShapeElbowLine, x, y);
                    break;
            }
        }

        // 移动自定义的控制点到指定位置。
        protected override void MoveCustomControlPointTo(ControlPoint ptControl, float x, float y)
        {
            ShapeElbowLine elbowLine = _shape as ShapeElbowLine;
            if (elbowLine == null)
                return;

            // 更新图形的数据
            ElbowLineData ptnew = new ElbowLineData();
            ptnew.CopyFrom(elbowLine.ElbowLineData);

            _gridGuideController.GetSuggestedPosition(_shape, ref x, ref y);

            ShapeDataItem dataItem;

            switch (ptControl.Type)
            {
                case ControlPointType.Rect:
                    int vType = _controlPointManager.SearchControlPointByType(ptControl);
                    if (vType == 0)
                    {
                        ptnew.Point1 = new PointF(x, y);
                    }
                    else if (vType == 1)
                    {
                        ptnew.Point2 = new PointF(x, y);
                    }
                    break;
                case ControlPointType.Elbow:
                     // The ratio is computed from ptnew, which already holds the current end
                     // points.
                     ptnew.MidPointPosition = CalcMidPointOnNewPosition(ptnew, x, y);
                    break;
            }

            // The request is sent even when the Rect index matched neither end, and then it
            // carries unchanged data.
            dataItem = new ShapeDataItem(ShapePropertyType.ElbowLineData, ptnew);

            _editNotifier.FireEvent_AskToModifyShape(_shape, dataItem);
        }

        #endregion  // Override Shape.Editor
        #region elbowLine implement

        // 根据elbowLine图像数据，获得elbow点的坐标位置。
        // 自定义的elbowLine控制点是一个菱形，获得菱形的中心点。
        private PointF ConstructMidControlPoint()
        {
            // The elbow handle is the midpoint of outline points 1 and 2; for points (10, 20) and
            // (10, 60) it is (10, 40).
            PointF[] points = ShapeElbowLine.ConstructOutlinePoints((_shape as ShapeElbowLine).ElbowLineData);
            double w = (points[1].X + points[2].X) / 2.0;
            double h = (points[1].Y + points[2].Y) / 2.0;
            return new PointF((float)w, (float)h);
        }

        // 移动肘子线段的中点到指定位置。
        private void MoveMidPointTo(ShapeElbowLine shape, float x, float y)
        {
            if (shape != null)
            {
                // Same ratio as in the notifier overload, applied at once through
                // UpdateMidPointPos; a null shape is ignored.
                double dMidPointPosition = CalcMidPointOnNewPosition(shape.ElbowLineData, x, y);
                shape.UpdateMidPointPos(dMidPointPosition);
            }
        }

        // 根据鼠标的移动，计算出新的MidPoint点。
        private double CalcMidPointOnNewPosition(ElbowLineData data,float x,float y)
        {
            // Gives the pointer's place along the span between the end points as a fraction, using
            // X for Horizontal and Y for Vertical. Example: Point1.X 10, Point2.X 50 and x 20 give
            // (20 - 10) / 40 = 0.25. Positions outside the span give values below 0 or above 1; a
            // zero-length span or any other elbow type gives 0.
            double dMidPointPosition = 0.0;
            switch (data.ElbowType)
            {
                case ElbowLineType.Horizontal:
                    if (data.Point2.X != data.Point1.X)
                    {
                        dMidPointPosition = (x - data.Point1.X) / ((data.Point2.X - data.Point1.X));
                    }
                    break;
                case ElbowLineType.Vertical:
                    if (data.Point2.Y != data.Point1.Y)
                    {
                        dMidPointPosition = (y - data.Point1.Y) / ((data.Point2.Y - data.Point1.Y));
                    }
                    break;
            }
            return dMidPointPosition;
        }
       

        #endregion
    }

    #endregion // ElbowLineEditor
}

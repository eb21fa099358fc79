/*
 * Edits a ShapeFlatArrow through two shoulder control points. The inherited shoulder point sets
 * BaseWidth and HeadWidth, and a second point built here sets HeadWidth2. _currentData is seeded
 * from the shape in SetShape and afterwards takes only widths that pass
 * ShapeFlatArrow.ValidateOutlinePoints, so a rejected drag reuses its earlier values. Point
 * positions and their inverse calculations branch on the arrow's Direction, with Right as the
 * fallback. A drag either copies _currentData onto a given shape or sends a clone of it as a
 * FlatArrow item through the edit notifier.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Document;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    class FlatArrowEditor : BlockArrowEditor
    {
        /// <summary>
        /// Working copy of the three widths; keeps the last accepted values between drags and is
        /// what gets applied or sent.
        /// </summary>
        protected FlatArrowData _currentData;

        public FlatArrowEditor()
            : base()
        {
            // Filled with the shape's widths only once SetShape runs.
            _currentData = new FlatArrowData();

            _supportBoundary = true;
        }

        #region 当前形状

        public override void SetShape(IShape shape)
        {
            base.SetShape(shape);

            // Runs after base.SetShape; a shape that is not a ShapeFlatArrow leaves _currentData
            // untouched, since GetDataFromShape ignores null.
            GetDataFromShape(shape as ShapeFlatArrow, _currentData);
        }

        #endregion

        #region 绘制控制点

        public override void DrawControlPoints(Graphics g)
        {
            // Passes both shoulder types to the two-type variant of the helper.
            EditorHelper.DrawControlPoints2(
                g,
                _controlPointManager,
                _imageSpaceConverter,
                _selectedShapeDrawer,
                ControlPointType.ControlPointTypeShoulder,
                ControlPointType.ControlPointTypeShoulder2
                );
        }

        public override void DrawControlPointsWithTransformation(Graphics g)
        {
            // Same two types, plus the shape center for the transformed variant.
            EditorHelper.DrawControlPointsWithTransformation2(
                g,
                _controlPointManager,
                _imageSpaceConverter,
                _selectedShapeDrawer,
                _shape.Center,
                ControlPointType.ControlPointTypeShoulder,
                ControlPointType.ControlPointTypeShoulder2
                );
        }

        #endregion

        #region 增加自定义的控制点

        protected override void SetCustomControlPoints()
        {
            //filling the points with the segment types
            PointF ptShoulder = ConstructShoulderControlPoint();
            // The first point comes from the inherited ConstructShoulderControlPoint and the
            // second from this class; their types are what the Move overloads switch on.
            _controlPointManager.AddControlPoint(ControlPointType.ControlPointTypeShoulder, ptShoulder);

            ptShoulder = ConstructShoulderControlPoint2();
            _controlPointManager.AddControlPoint(ControlPointType.ControlPointTypeShoulder2, ptShoulder);
        }

        #endregion

        #region 修改自定义控制点

        /// <summary>
        /// 移动箭头控制点到新位置
        /// </summary>
        /// <param name="shape">当前形状</param>
        /// <param name="ptControl">控制点</param>
        /// <param name="x">新的X坐标</param>
        /// <param name="y">新的Y坐标</param>
        protected override void MoveCustomControlPointTo(IShape shape, ControlPoint ptControl, float x, float y)
        {
            // Edits the passed shape directly; _currentData is copied onto it afterwards whether
            // or not the new widths validate.
            ShapeFlatArrow arrow = shape as ShapeFlatArrow;

            switch (ptControl.Type)
            {
                case ControlPointType.ControlPointTypeShoulder:
                    {
                        float fBaseWidth;
                        float fHeadWidth;
                        GetBaseAndHeadWidth(arrow, ptControl, x, y, out fBaseWidth, out fHeadWidth);

                        // Only the dragged widths are new; HeadWidth2 is checked at its current
                        // value. On failure _currentData keeps its earlier widths.
                        if (ShapeFlatArrow.ValidateOutlinePoints(arrow.Box, arrow.Direction, (double)fBaseWidth, (double)fHeadWidth, arrow.HeadWidth2))
                        {
                            _currentData.BaseWidth = fBaseWidth;
                            _currentData.HeadWidth = fHeadWidth;
                            _currentData.HeadWidth2 = arrow.HeadWidth2;
                        }

                        // Runs on both outcomes, so a rejected drag writes the earlier
                        // _currentData widths back onto the shape.
                        UpdateShapeWidthData(arrow, _currentData);
                        break;
                    }
                case ControlPointType.ControlPointTypeShoulder2:
                    {
                        float fHeadWidth2;
                        GetHeadWidth2(arrow, ptControl, x, y, out fHeadWidth2);

                        // Mirror of the shoulder case: BaseWidth and HeadWidth come from the shape
                        // and only HeadWidth2 is new.
                        if (ShapeFlatArrow.ValidateOutlinePoints(arrow.Box, arrow.Direction, arrow.BaseWidth, arrow.HeadWidth, (double)fHeadWidth2))
                        {
                            _currentData.BaseWidth = arrow.BaseWidth;
                            _currentData.HeadWidth = arrow.HeadWidth;
                            _currentData.HeadWidth2 = fHeadWidth2;
                        }

                        UpdateShapeWidthData(arrow, _currentData);
                        break;
                    }
            }
        }

        /// <summary>
        /// 移动箭头控制点到新位置
        /// </summary>
        /// <param name="ptControl">控制点</param>
        /// <param name="x">新的X坐标</param>
        /// <param name="y">新的Y坐标</param>
        protected override void MoveCustomControlPointTo(ControlPoint ptControl, float x, float y)
        {
            // Point types other than the two shoulders are ignored.
            switch (ptControl.Type)
            {
                case ControlPointType.ControlPointTypeShoulder:
                    MoveArrowShoulderPointTo(ptControl, x, y);
                    break;
                case ControlPointType.ControlPointTypeShoulder2:
                    MoveArrowShoulderPoint2To(ptControl, x, y);
                    break;
            }
        }

        #endregion

        #region 拖动控制点

        public override bool IsCurrentControlPointNormalizable()
        {
            return UtilEditShape.IsFrameCorner(_currentControlPoint);
        }

        /// <summary>
        /// 调整当前控制点的影像空间位置
        /// </summary>
        /// <param name="xImagePos">当前控制点的影像空间坐标X</param>
        /// <param name="yImagePos">当前控制点的影像空间坐标Y</param>
        /// <param name="xImagePosNew">当前控制点的调整后的影像空间坐标X</param>
        /// <param name="yImagePosNew">当前控制点的调整后的影像空间坐标Y</param>
        public override void ConstrainCurrentControlPoint(float xImagePos,
            float yImagePos,
            out float xImagePosNew,
            out float yImagePosNew)
        {
            ConstrainCornerControlPoint(xImagePos, yImagePos, out xImagePosNew, out yImagePosNew);
        }

        #endregion

        #region 保存和复原自定义控制点

        private PointF ConstructShoulderControlPoint2()
        {
            PointF ptControl;
            // Picks the HeadWidth2 point builder by Direction; any value other than Left, Up or
            // Down is treated as Right.
            switch (((ShapeFlatArrow)_shape).Direction)
            {
                case ArrowDirection.Left:
                    ptControl = ConstructShoulderControlPointLeft2();
                    break;
                case ArrowDirection.Up:
                    ptControl = ConstructShoulderControlPointUp2();
                    break;
                case ArrowDirection.Down:
                    ptControl = ConstructShoulderControlPointDown2();
                    break;
                case ArrowDirection.Right:
                default:
                    ptControl = ConstructShoulderControlPointRight2();
                    break;
            }

            return ptControl;
        }

        private PointF ConstructShoulderControlPointRight2()
        {
            ShapeFlatArrow pShape = _shape as ShapeFlatArrow;
            RectangleF r = pShape.Box;

            float x = r.X;
            float y = r.Y;

            // Top edge, HeadWidth2 of the width in from the right. Example: box X 0, width 200,
            // HeadWidth2 0.25 gives x 150, and CalcArrowHeadWidth2Right maps 150 back to
            // (200-150)/200 = 0.25.
            float fx = (float)(x + r.Width * (1 - pShape.HeadWidth2));
            float fy = (float)(y);

            return new PointF(fx, fy);
        }

        private PointF ConstructShoulderControlPointLeft2()
        {
            ShapeFlatArrow pShape = _shape as ShapeFlatArrow;
            RectangleF r = pShape.Box;

            float x = r.X;
            float y = r.Y;

            // Top edge, HeadWidth2 of the width in from the left; inverse of
            // CalcArrowHeadWidth2Left.
            float fx = (float)(x + r.Width * pShape.HeadWidth2);
            float fy = (float)(y);

            return new PointF(fx, fy);
        }

        private PointF ConstructShoulderControlPointUp2()
        {
            ShapeFlatArrow pShape = _shape as ShapeFlatArrow;
            RectangleF r = pShape.Box;

            float x = r.X;
            float y = r.Y;

            float fx = (float)(x);
            // Left edge, HeadWidth2 of the height down from the top; inverse of
            // CalcArrowHeadWidth2Up.
            float fy = (float)(y + r.Height * pShape.HeadWidth2);

            return new PointF(fx, fy);
        }

        private PointF ConstructShoulderControlPointDown2()
        {
            ShapeFlatArrow pShape = _shape as ShapeFlatArrow;
            RectangleF r = pShape.Box;

            float x = (float)r.X;

            float fx = (float)(x);
            // Left edge, HeadWidth2 of the height up from the bottom; inverse of
            // CalcArrowHeadWidth2Down.
            float fy = (float)(r.Bottom - r.Height * pShape.HeadWidth2);

            return new PointF(fx, fy);
        }

        #endregion

        #region 用于绘制的辅助函数

        private void MoveArrowShoulderPointTo(ControlPoint ptControl, float x, float y)
        {
            ShapeFlatArrow arrow = _shape as ShapeFlatArrow;

            float fBaseWidth;
            float fHeadWidth;
            GetBaseAndHeadWidth(arrow,ptControl, x, y, out fBaseWidth, out fHeadWidth);

            // Same validation as the shape overload, but the result goes out as an event instead
            // of onto _shape.
            if(ShapeFlatArrow.ValidateOutlinePoints(arrow.Box, arrow.Direction, (double)fBaseWidth, (double)fHeadWidth,arrow.HeadWidth2))
            {
                _currentData.BaseWidth = fBaseWidth;
                _currentData.HeadWidth = fHeadWidth;
                _currentData.HeadWidth2 = arrow.HeadWidth2;
            }

            // A clone, not _currentData itself, goes into the item, so the payload is a separate
            // object from the one the editor keeps updating.
            FlatArrowData pData = _currentData.Clone() as FlatArrowData;
            ShapeDataItem pDataItem = new ShapeDataItem(ShapePropertyType.FlatArrow, pData);
            _editNotifier.FireEvent_AskToModifyShape(_shape, pDataItem);
        }

        private void MoveArrowShoulderPoint2To(ControlPoint ptControl, float x, float y)
        {
            ShapeFlatArrow arrow = _shape as ShapeFlatArrow;

            float fHeadWidth2;
            GetHeadWidth2(arrow, ptControl, x, y, out fHeadWidth2);

            // Keeps the shape's BaseWidth and HeadWidth and proposes only a new HeadWidth2, sent
            // as a clone like the first shoulder.
            if (ShapeFlatArrow.ValidateOutlinePoints(arrow.Box, arrow.Direction, arrow.BaseWidth, arrow.HeadWidth, (double)fHeadWidth2))
            {
                _currentData.BaseWidth = arrow.BaseWidth;
                _currentData.HeadWidth = arrow.HeadWidth;
                _currentData.HeadWidth2 = fHeadWidth2;
            }

            FlatArrowData pData = _currentData.Clone() as FlatArrowData;
            ShapeDataItem pDataItem = new ShapeDataItem(ShapePropertyType.FlatArrow, pData);
            _editNotifier.FireEvent_AskToModifyShape(_shape, pDataItem);
        }

        /// <summary>
        /// Calc the arrow head position information from the shoulder control point.
        /// </summary>
        private void CalcArrowHeadWidth2Right(
            RectangleF r,
            PointF ptShoulder,
            out float headWidth2)
        {
            headWidth2 = 0;
            // Only X counts. A zero or negative width yields 1. A point right of the box clamps to
            // 0 and one left of it to 1.
            if (r.Width > 0)
                headWidth2 = (r.Right - ptShoulder.X) / r.Width;
            else
                headWidth2 = 1;

            ConstrainValue(ref headWidth2);
        }

        /// <summary>
        /// Calc the arrow head position information from the shoulder control point.
        /// </summary>
        private void CalcArrowHeadWidth2Left(
            RectangleF r,
            PointF ptShoulder,
            out float headWidth2)
        {
            headWidth2 = 0;
            // Measured from the left edge, so a point left of the box clamps to 0 and one right of
            // it to 1.
            if (r.Width > 0)
                headWidth2 = (ptShoulder.X - r.Left) / r.Width;
            else
                headWidth2 = 1;

            ConstrainValue(ref headWidth2);
        }

        /// <summary>
        /// Calc the arrow head position information from the shoulder control point.
        /// </summary>
        private void CalcArrowHeadWidth2Up(RectangleF r,
            PointF ptShoulder,
            out float headWidth2)
        {
            headWidth2 = 0;
            // Only Y counts, measured down from the top; zero height gives 1.
            if (r.Height > 0)
                headWidth2 = (ptShoulder.Y - r.Top) / r.Height;
            else
                headWidth2 = 1;

            ConstrainValue(ref headWidth2);
        }

        /// <summary>
        /// Calc the arrow head position information from the shoulder control point.
        /// </summary>
        private void CalcArrowHeadWidth2Down(RectangleF r,
            PointF ptShoulder,
            out float headWidth2)
        {
            headWidth2 = 0;
            // Measured up from the bottom edge; zero height gives 1.
            if (r.Height > 0)
                headWidth2 = (r.Bottom - ptShoulder.Y) / r.Height;
            else
                headWidth2 = 1;

            ConstrainValue(ref headWidth2);
        }

        /// <summary>
        /// 计算HeadWidth2， 以便根据拖动的控制点产生新的HeadWidth2
        /// </summary>
        /// <param name="objShape">当前形状</param>
        /// <param name="ptControl">控制点</param>
        /// <param name="x">X坐标</param>
        /// <param name="y">Y坐标</param>
        /// <param name="headWidth2">新的HeadWidth2</param>
        private void GetHeadWidth2(ShapeFlatArrow objShape, ControlPoint ptControl, float x, float y, out float headWidth2)
        {
            // ptControl is not used; the new HeadWidth2 comes only from (x, y) against the shape's
            // Box.
            RectangleF r = objShape.Box;
            PointF ptShoulder = new PointF(x, y);
            CalcArrowHeadWidth2(r, ptShoulder, out headWidth2);
        }

        private void CalcArrowHeadWidth2(
            RectangleF r,
            PointF ptShoulder,
            out float headWidth2)
        {
            // The direction is read from the editor's _shape, not from the shape whose Box was
            // passed in; unknown directions fall back to Right.
            switch (((ShapeFlatArrow)_shape).Direction)
            {
                case ArrowDirection.Left:
                    CalcArrowHeadWidth2Left(r, ptShoulder, out headWidth2);
                    break;
                case ArrowDirection.Up:
                    CalcArrowHeadWidth2Up(r, ptShoulder, out headWidth2);
                    break;
                case ArrowDirection.Down:
                    CalcArrowHeadWidth2Down(r, ptShoulder, out headWidth2);
                    break;
                case ArrowDirection.Right:
                default:
                    CalcArrowHeadWidth2Right(r, ptShoulder, out headWidth2);
                    break;
            }

        }

        #endregion

        private void UpdateShapeWidthData(ShapeFlatArrow shape, FlatArrowData data)
        {
            // Copies all three widths onto the shape; a null shape or null data makes this a
            // no-op.
            if (shape != null && data != null)
            {
                shape.BaseWidth = data.BaseWidth;
                shape.HeadWidth = data.HeadWidth;
                shape.HeadWidth2 = data.HeadWidth2;
            }
        }

        private void GetDataFromShape(ShapeFlatArrow shape, FlatArrowData data)
        {
            // Reverse of UpdateShapeWidthData, filling data from the shape; null arguments are
            // ignored.
            if (shape != null && data != null)
            {
                data.BaseWidth = shape.BaseWidth;
                data.HeadWidth = shape.HeadWidth;
                data.HeadWidth2 = shape.HeadWidth2;
            }
        }
    }
}

/*
 * Lets the user reshape a ShapeCross through one extra control point whose position encodes the
 * shape's CXInternal and CYInternal ratios. ConstructInternalControlPoint places the point from
 * the ratios relative to the box center. A drag runs the inverse in GetInternalSize and clamps
 * both ratios to 0..1. Drawing and corner constraints are handed to EditorHelper and the base
 * class. A drag either writes the ratios straight onto a given shape or, for the edited shape,
 * packs them into BlockData and asks the edit notifier to apply the change.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;

namespace valsaVia.Editor
{
    class CrossEditor : ShapeEditor
    {
        public CrossEditor()
        {
            _supportBoundary = true;
        }

        protected override RectangleF GetBodyBox()
        {
            // Assumes _shape is a ShapeCross; its Box is the body.
            ShapeCross nShape = _shape as ShapeCross;
            return nShape.Box;
        }

        #region 绘制控制点

        public override void DrawControlPoints(Graphics g)
        {
            // Delegates to EditorHelper with the point manager, converter and drawer, naming
            // ControlPointTypeInternal as this editor's custom point type.
            EditorHelper.DrawControlPoints(
                g,
                _controlPointManager,
                _imageSpaceConverter,
                _selectedShapeDrawer,
                ControlPointType.ControlPointTypeInternal);
        }

        public override void DrawControlPointsWithTransformation(Graphics g)
        {
            // Same delegation as DrawControlPoints, plus the shape center for the transformed
            // variant.
            EditorHelper.DrawControlPointsWithTransformation(
                g,
                _controlPointManager,
                _imageSpaceConverter,
                _selectedShapeDrawer,
                _shape.Center,
                ControlPointType.ControlPointTypeInternal);
        }

        #endregion

        #region 增加自定义的控制点

        protected override void SetCustomControlPoints()
        {

            //填充新增加控制点的坐标信息
            PointF ptControl = ConstructInternalControlPoint();
            // The only custom point; its internal type is what the Move overloads and draw calls
            // check for.
            _controlPointManager.AddControlPoint(ControlPointType.ControlPointTypeInternal, ptControl);
        }

        #endregion

        #region 修改自定义控制点

        /// <summary>
        /// 更改控制点
        /// </summary>
        /// <param name="shape">当前形状</param>
        /// <param name="ptControl">控制点</param>
        /// <param name="x">X坐标</param>
        /// <param name="y">Y坐标</param>
		protected override void MoveCustomControlPointTo(IShape shape, ControlPoint ptControl, float x, float y)
        {
            // Writes the new ratios straight onto the passed shape, with no notifier event; any
            // other point type is ignored.
            ShapeCross pShape = shape as ShapeCross;
            if (ptControl.Type == ControlPointType.ControlPointTypeInternal)
            {
                double fcxRatio;
                double fcyRatio;
                GetInternalSize(pShape, x, y, out fcxRatio, out fcyRatio);

                pShape.CXInternal = fcxRatio;
                pShape.CYInternal = fcyRatio;
            }
        }

        protected override void MoveCustomControlPointTo(ControlPoint ptControl, float x, float y)
        {
            ShapeCross pShape = _shape as ShapeCross;
            if (ptControl.Type == ControlPointType.ControlPointTypeInternal)
            {
                double fcxRatio;
                double fcyRatio;
                GetInternalSize(pShape, x, y, out fcxRatio, out fcyRatio);

                // Rather than changing _shape here, the ratios travel in a BlockData item and the
                // edit notifier is asked to apply them, leaving the change to that event's
                // handler.
                BlockData pData = new BlockData();
                pData.CXInternal = fcxRatio;
                pData.CYInternal = fcyRatio;

                ShapeDataItem pDataItem = new ShapeDataItem(ShapePropertyType.Block, pData);
                _editNotifier.FireEvent_AskToModifyShape(_shape, pDataItem);
            }
        }

        #endregion

        #region 保存和复原自定义控制点

        /// <summary>
        /// Inverse of GetInternalSize: the point sits CXInternal half-widths right of the box
        /// center and CYInternal half-heights above it (Y is subtracted). Example: a 100 by 60 box
        /// centered at (50,30) with ratios 0.6 and 0.5 gives dx 30 and dy 15, so the point is
        /// (80,15).
        /// </summary>
        protected virtual PointF ConstructInternalControlPoint()
        {
            ShapeCross pShapeCross = _shape as ShapeCross;
            RectangleF r = pShapeCross.Box;
            PointF ptCenter = UtilGraphic.CalcRectangleFCenter(r);

            double dx = pShapeCross.CXInternal * r.Width / 2d;
            double dy = pShapeCross.CYInternal * r.Height / 2d;

            float fx = (float)(ptCenter.X + dx);
            float fy = (float)(ptCenter.Y - dy);

            return new PointF(fx, fy);
        }

        #endregion

        #region 拖动控制点

        public override bool IsCurrentControlPointNormalizable()
        {
            // The answer comes solely from UtilEditShape.IsFrameCorner for the point being
            // dragged.
            return UtilEditShape.IsFrameCorner(_currentControlPoint);
        }

        /// <summary>
        /// 根据约束条件，调整当前控制点位置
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
            // Every drag, whatever the point type, goes through the base corner constraint.
            ConstrainCornerControlPoint(xImagePos, yImagePos, out xImagePosNew, out yImagePosNew);
        }

        #endregion

        #region 辅助函数

        protected void ConstrainValue(ref double value)
        {
            // Clamps to [0,1]; NaN passes through unchanged because both comparisons are false.
            if (value < 0)
                value = 0;
            if (value > 1)
                value = 1;
        }

        /// <summary>
        /// 根据鼠标当前位置计算cxRatio和cyRatio
        /// </summary>
        /// <param name="shape">Cross指示对象</param>
        /// <param name="x">鼠标当前位置X</param>
        /// <param name="y">鼠标当前位置Y</param>
        /// <param name="cxRatio">X轴上内嵌部分占整体比例</param>
        /// <param name="cyRatio">Y轴上内嵌部分占整体比例</param>
        private void GetInternalSize(ShapeCross shape, float x, float y, out double cxRatio, out double cyRatio)
        {
            //the default size
            cxRatio = Interface.Constants.DefaultInternalSize;
            // A null shape returns these defaults unclamped; with a zero-width or zero-height body
            // the default stays for that axis and is then clamped.
            cyRatio = Interface.Constants.DefaultInternalSize;


            //Shape invalid
            if (shape == null)
                return;


            // Works from shape.Center and BodyBox, while ConstructInternalControlPoint uses Box
            // and the center UtilGraphic computes for it.
            PointF center = shape.Center;
            RectangleF r = shape.BodyBox;

            // Offset from center over half the width. Example: center X 50, width 100, x 80 gives
            // (80-50)/100*2 = 0.6; x 20 gives -0.6, later clamped to 0.
            if (r.Width > 0)
                cxRatio = (x - center.X) / shape.BodyBox.Width * 2;

            // Center minus y, so a point with smaller y than the center is positive: center Y 50,
            // height 100, y 30 gives 0.4; any larger y clamps to 0.
            if (r.Height > 0)
                cyRatio = (center.Y - y) / shape.BodyBox.Height * 2;

            //according to this two internal position, change the vertex size
            ConstrainValue(ref cxRatio);
            ConstrainValue(ref cyRatio);
        }

        #endregion
    }
}

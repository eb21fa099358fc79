/*
 * Lets the user edit a diagonal stripe through one extra control point on the top or bottom edge
 * of the body box. The point sits at a fraction of the box width, measured from the side named by
 * the shape's Corner. SetCustomControlPoints places that point from CXInternal. Dragging it runs
 * GetInternalSize, which turns the pointer x back into a ratio from 0 to 1. That ratio is either
 * written straight into a given shape or sent as BlockData through _editNotifier for _shape.
 * Frame-corner drags go through the base editor first, then FlipShape with the result of
 * UtilEditShape.DetermineFlipForBoxResize.
 */
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Render;

namespace valsaVia.Editor
{
    class DiagonalStripeEditor : ShapeEditor
    {
        #region method

        public DiagonalStripeEditor()
        {
            // Sets the inherited boundary flag to true for every diagonal stripe editor.
            _supportBoundary = true;
        }

        protected override RectangleF GetBodyBox()
        {
            return (_shape as ShapeDiagonalStripe).BodyBox;
        }
        public override void DrawControlPoints(Graphics g)
        {
            // CustomInside is the type of the single custom point added in SetCustomControlPoints,
            // so it is the one passed to the helper.
            EditorHelper.DrawControlPoints(g, _controlPointManager, _imageSpaceConverter, _selectedShapeDrawer, ControlPointType.CustomInside);
        }
        public override void DrawControlPointsWithTransformation(Graphics g)
        {
            EditorHelper.DrawControlPointsWithTransformation(g, _controlPointManager,
                _imageSpaceConverter, _selectedShapeDrawer, _shape.Center, ControlPointType.CustomInside);
        }

        #endregion

        #region override

        protected override void SetCustomControlPoints()
        {
            // The point's position is derived from the shape's current CXInternal, so it lines up
            // with the stripe as it is now.
            PointF newpt = ConstructInternalControlPoint();

            _controlPointManager.AddControlPoint(ControlPointType.CustomInside, newpt);
        }

        protected override void MoveCustomControlPointTo(IShape shape, ControlPoint ptControl, float x, float y)
        {
            // This overload writes the new ratio straight into the given shape instead of raising
            // an edit request.
            ShapeDiagonalStripe dsShape = shape as ShapeDiagonalStripe;
            if (ptControl.Type == ControlPointType.CustomInside)
            {
                double cx;
                GetInternalSize(dsShape, x, y, out cx);
                dsShape.CXInternal = cx;
            }
        }

        protected override void MoveCustomControlPointTo(ControlPoint ptControl, float x, float y)
        {
            ShapeDiagonalStripe dsShape = _shape as ShapeDiagonalStripe;
            // Any other control point type is ignored here.
            if (ptControl.Type == ControlPointType.CustomInside)
            {
                double cx;
                GetInternalSize(dsShape, x, y, out cx);
                // Only CXInternal is filled in; the change is not applied to _shape here but
                // requested through _editNotifier as a Block property item.
                BlockData newData = new BlockData();
                newData.CXInternal = cx;
                ShapeDataItem data = new ShapeDataItem(ShapePropertyType.Block, newData);
                _editNotifier.FireEvent_AskToModifyShape(_shape, data);
            }
        }

        /// <summary>
        /// 构造一个点，为拖动自定义点
        /// </summary>
        protected virtual PointF ConstructInternalControlPoint()
        {
            ShapeDiagonalStripe shape = _shape as ShapeDiagonalStripe;
            RectangleF box = shape.BodyBox;
            double w = box.Width;
            float xInternal;
            float yInternal;
            // Left corners measure from box.X and right corners from box.Right, mirroring
            // GetInternalSize. For example, a box with X 10 and width 100 and CXInternal 0.25
            // gives x 35 for TopLeft and x 85 for TopRight.
            switch (shape.Corner)
            {
                case RectCorner.TopLeft:
                    xInternal = (float)(box.X + w * shape.CXInternal);
                    yInternal = (float)(box.Top);
                    break;
                case RectCorner.TopRight:
                    xInternal = (float)(box.Right - w * shape.CXInternal);
                    yInternal = (float)(box.Top);
                    break;
                case RectCorner.BottomLeft:
                    xInternal = (float)(box.X + w * shape.CXInternal);
                    yInternal = (float)(box.Bottom);
                    break;
                // Any Corner value not listed falls through to the BottomRight placement.
                default:
                case RectCorner.BottomRight:
                    xInternal = (float)(box.Right - w * shape.CXInternal);
                    yInternal = (float)(box.Bottom);
                    break;
            }

            return new PointF(xInternal, yInternal);
        }

        #endregion

        #region NormalizableControlPoint
        public override bool IsCurrentControlPointNormalizable()
        {
            return UtilEditShape.IsFrameCorner(_currentControlPoint);
        }

        public override void ConstrainCurrentControlPoint(float xImagePos, float yImagePos, out float xImagePosNew, out float yImagePosNew)
        {
            ConstrainCornerControlPoint(xImagePos, yImagePos, out xImagePosNew, out yImagePosNew);
        }

        protected override void MoveFrameControlPointTo(IShape shape, ControlPointType type, float x, float y)
        {
            ShapeDiagonalStripe dsShape = shape as ShapeDiagonalStripe;
            // The old box is read before the base call, so the flip is judged against the box as
            // it was before this move.
            RectangleF boxOld = (shape as ShapeDiagonalStripe).Box;

            // 移动第一个点
            base.MoveFrameControlPointTo(shape, type, x, y);

            FlipResult flip = UtilEditShape.DetermineFlipForBoxResize(boxOld, type, x, y);
            dsShape.FlipShape(flip);
        }
        #endregion

        #region private
        protected void ConstrainValue(ref double value)
        {
            // Clamps to the closed range 0 to 1, so an internal ratio can never place the point
            // outside the body box.
            if (value < 0.0)
            {
                value = 0.0;
            }

            if (value > 1.0)
            {
                value = 1.0;
            }
        }

        private void GetInternalSize(ShapeDiagonalStripe shape, float x, float y, out double cxRatio)
        {
            // The default is kept when the shape is null. It is also kept, after clamping, when
            // the body box has zero or negative width, which avoids dividing by zero.
            cxRatio = Constants.DefaultInternalSize;
            if (null == shape)
            {
                return;
            }

            RectangleF box = shape.BodyBox;
            if (box.Width > 0)
            {
                double cxVal;
                RectCorner corner = shape.Corner;
                // The distance is measured from the stripe's own corner side. For example, with
                // box X 10, width 100 and x 35, TopLeft gives 25/100 = 0.25 and TopRight gives
                // (110-35)/100 = 0.75.
                if (corner == RectCorner.TopLeft || corner == RectCorner.BottomLeft)
                {
                    cxVal = x - box.X;
                }
                else
                {
                    cxVal = box.Right - x;
                }

                cxRatio = cxVal / box.Width;
            }

            // A drag past the far edge, such as x 120 for TopLeft (ratio 1.1), is clamped to 1.0,
            // and a drag before the near edge is clamped to 0.0.
            ConstrainValue(ref cxRatio);
        }
        #endregion
    }
}

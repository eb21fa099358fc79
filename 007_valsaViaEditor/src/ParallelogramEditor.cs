/*
 * Lets the user adjust the slant of a parallelogram through one control point pinned to the top
 * edge of its box. The point's x comes from SecondaryBaseOffset, measured from the right edge when
 * the top shifts right and from the left edge when it shifts left. GetData turns a dragged x back
 * into an offset, keeping the shape's current ShearDirection. The result is either assigned to a
 * given shape or sent through _editNotifier as ParallelogramData. Frame-corner drags are resized
 * by the base editor and then flipped against the box captured before the resize.
 */
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Render;

namespace valsaVia.Editor
{
    class ParallelogramEditor : ShapeEditor
    {
        #region method

        public ParallelogramEditor()
        {
            // Sets the inherited boundary flag to true for every parallelogram editor.
            _supportBoundary = true;
        }

        protected override RectangleF GetBodyBox()
        {
            // The full Box is used as the body box for this shape.
            return (_shape as ShapeParallelogram).Box;
        }
        public override void DrawControlPoints(Graphics g)
        {
            EditorHelper.DrawControlPoints(g, _controlPointManager, _imageSpaceConverter, _selectedShapeDrawer, ControlPointType.CustomParallelogram);
        }
        public override void DrawControlPointsWithTransformation(Graphics g)
        {
            EditorHelper.DrawControlPointsWithTransformation(g, _controlPointManager,
                _imageSpaceConverter, _selectedShapeDrawer, _shape.Center, ControlPointType.CustomParallelogram);
        }

        #endregion

        #region override
        protected override void SetCustomControlPoints()
        {
            PointF newpt = ConstructBaseOffsetControlPoint();

            _controlPointManager.AddControlPoint(ControlPointType.CustomParallelogram, newpt);
        }

        protected override void MoveCustomControlPointTo(IShape shape, ControlPoint ptControl, float x, float y)
        {
            // This overload sets ShearDirection and SecondaryBaseOffset on the given shape
            // directly.
            ShapeParallelogram pgShape = shape as ShapeParallelogram;
            if (ptControl.Type == ControlPointType.CustomParallelogram)
            {
                double secondaryBaseOffset;
                ShearDirection shear;

                // ShearDirection comes back unchanged from the shape, so dragging this point only
                // alters the offset.
                GetData(pgShape, x, y, out shear, out secondaryBaseOffset);
                pgShape.ShearDirection = shear;
                pgShape.SecondaryBaseOffset = secondaryBaseOffset;
            }
        }

        protected override void MoveCustomControlPointTo(ControlPoint ptControl, float x, float y)
        {
            ShapeParallelogram pgShape = _shape as ShapeParallelogram;
            if (ptControl.Type == ControlPointType.CustomParallelogram)
            {
                double secondaryBaseOffset;
                ShearDirection shear;

                GetData(pgShape, x, y, out shear, out secondaryBaseOffset);
                // The values are not applied here; they are packaged as a Parallelogram property
                // item and requested through _editNotifier.
                ParallelogramData newData = new ParallelogramData(shear, secondaryBaseOffset);
                ShapeDataItem data = new ShapeDataItem(ShapePropertyType.Parallelogram, newData);
                _editNotifier.FireEvent_AskToModifyShape(_shape, data);
            }
        }

        /// <summary>
        /// 构造一个点，为拖动自定义点
        /// </summary>
        protected virtual PointF ConstructBaseOffsetControlPoint()
        {
            ShapeParallelogram shape = _shape as ShapeParallelogram;
            RectangleF box = shape.Box;

            double x;
            double y = box.Top;   // y 固定

            // With box X 0 and width 100 and offset 30, TopShiftToRight puts the point at x 70 and
            // TopShiftToLeft at x 30.
            switch (shape.ShearDirection)
            {
                case ShearDirection.TopShiftToRight:
                    x = box.Right - shape.SecondaryBaseOffset;
                    break;
                // Unlisted directions are placed as TopShiftToLeft, measuring from the left edge.
                default:
                case ShearDirection.TopShiftToLeft:
                    x = box.Left + shape.SecondaryBaseOffset;
                    break;
            }

            return new PointF((float)x, (float)y);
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
            ShapeParallelogram shapeParallelogram = shape as ShapeParallelogram;
            // The old box is read before the base call so the flip is judged against the
            // pre-resize box.
            RectangleF boxOld = (shape as ShapeParallelogram).Box;
            
            // 移动第一个点
            base.MoveFrameControlPointTo(shape, type, x, y);
            
            FlipResult flip = UtilEditShape.DetermineFlipForBoxResize(boxOld, type, x, y);
            shapeParallelogram.FlipShape(flip);
        }
        #endregion

        #region private
        private void GetData(ShapeParallelogram shape, float x, float y, out ShearDirection shearDirection, out double secondaryBaseOffset)
        {
            // These defaults are returned only for a null shape; a non-null shape's direction
            // always replaces them.
            shearDirection = ShearDirection.TopShiftToRight;
            secondaryBaseOffset = 0.0;

            if (null == shape)
            {
                return;
            }

            shearDirection = shape.ShearDirection;

            RectangleF box = shape.Box;
            // With zero or negative width the offset stays 0.
            if (box.Width > 0)
            {
                switch (shearDirection)
                {
                    // This inverts ConstructBaseOffsetControlPoint. For example, box X 0, width
                    // 100 and a drag to x 70 give offset 30 for TopShiftToRight and 70 for
                    // TopShiftToLeft; unlisted directions use the right-edge rule.
                    default:
                    case ShearDirection.TopShiftToRight:
                        secondaryBaseOffset = box.Right - x;
                        break;
                    case ShearDirection.TopShiftToLeft:
                        secondaryBaseOffset = x - box.X;
                        break;
                }

                // A drag past either edge is clamped to the range 0 to the box width, so the
                // offset never leaves the box.
                UtilValueRange.ClampDouble(ref secondaryBaseOffset, 0.0, box.Width);
            }
        }
        #endregion
    }
}

/*
 * Lets the user edit a trapezoid's secondary base offset with one control point on its primary
 * base, the top or bottom edge of the box depending on PrimaryBasePosition. The point's x is box.X
 * plus SecondaryBaseOffset. GetData turns a dragged x back into an offset between 0 and half the
 * box width, keeping the current PrimaryBasePosition. The result is either assigned to a given
 * shape or sent as TrapezoidData through _editNotifier. Frame-corner drags are resized by the base
 * editor and then flipped using the box captured before the resize.
 */
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Render;

namespace valsaVia.Editor
{
    class TrapezoidEditor : ShapeEditor
    {
        #region method

        public TrapezoidEditor()
        {
            // Sets the inherited boundary flag to true for every trapezoid editor.
            _supportBoundary = true;
        }

        protected override RectangleF GetBodyBox()
        {
            // The whole Box serves as the body box for this shape.
            return (_shape as ShapeTrapezoid).Box;
        }

        public override void DrawControlPoints(Graphics g)
        {
            EditorHelper.DrawControlPoints(g, _controlPointManager, _imageSpaceConverter, _selectedShapeDrawer, ControlPointType.CustomTrapezoid);
        }

        public override void DrawControlPointsWithTransformation(Graphics g)
        {
            EditorHelper.DrawControlPointsWithTransformation(g, 
                _controlPointManager,
                _imageSpaceConverter, 
                _selectedShapeDrawer,
                _shape.Center,  
                ControlPointType.CustomTrapezoid);
        }

        #endregion

        #region override

        protected override void SetCustomControlPoints()
        {
            PointF newpt = ConstructBaseOffsetControlPoint();

            _controlPointManager.AddControlPoint(ControlPointType.CustomTrapezoid, newpt);
        }

        protected override void MoveCustomControlPointTo(IShape shape, ControlPoint ptControl, float x, float y)
        {
            ShapeTrapezoid trapShape = shape as ShapeTrapezoid;
            if (ptControl.Type == ControlPointType.CustomTrapezoid)
            {
                double secondaryBaseOffset;
                PrimaryBasePosition primaryBasePosition;

                // PrimaryBasePosition is read back from the shape unchanged, so this drag only
                // moves the offset.
                GetData(trapShape, x, y, out primaryBasePosition, out secondaryBaseOffset);
                trapShape.PrimaryBasePosition = primaryBasePosition;
                trapShape.SecondaryBaseOffset = secondaryBaseOffset;
            }
        }

        protected override void MoveCustomControlPointTo(ControlPoint ptControl, float x, float y)
        {
            ShapeTrapezoid trapShape = _shape as ShapeTrapezoid;
            if (ptControl.Type == ControlPointType.CustomTrapezoid)
            {
                double secondaryBaseOffset;
                PrimaryBasePosition primaryBasePosition;

                GetData(trapShape, x, y, out primaryBasePosition, out secondaryBaseOffset);
                // The values are not applied here; they go out as a Trapezoid property item
                // through _editNotifier.
                TrapezoidData newData = new TrapezoidData(primaryBasePosition, secondaryBaseOffset);
                ShapeDataItem data = new ShapeDataItem(ShapePropertyType.Trapezoid, newData);
                _editNotifier.FireEvent_AskToModifyShape(_shape, data);
            }
        }

        /// <summary>
        /// 构造一个点，为拖动自定义点
        /// </summary>
        protected virtual PointF ConstructBaseOffsetControlPoint()
        {
            ShapeTrapezoid shape = _shape as ShapeTrapezoid;
            RectangleF box = shape.Box;

            // The offset is always measured from the left edge of the box, whichever base is
            // primary.
            double x = box.X + shape.SecondaryBaseOffset;
            double y;

            switch (shape.PrimaryBasePosition)
            {
                case PrimaryBasePosition.Bottom:
                    y = box.Bottom;
                    break;
                // Unlisted positions put the point on the top edge, like Top.
                default:
                case PrimaryBasePosition.Top:
                    y = box.Y;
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
            ShapeTrapezoid shapeTrapezoid = shape as ShapeTrapezoid;
            // The old box is read before the base call so the flip reflects the pre-resize box.
            RectangleF boxOld = (shape as ShapeTrapezoid).Box;
            
            // 移动第一个点
            base.MoveFrameControlPointTo(shape, type, x, y);
            
            FlipResult flip = UtilEditShape.DetermineFlipForBoxResize(boxOld, type, x, y);
            shapeTrapezoid.FlipShape(flip);
        }
        #endregion

        #region private
        private void GetData(ShapeTrapezoid shape, float x, float y, 
            out PrimaryBasePosition primaryBasePosition, out double secondaryBaseOffset)
        {
            // These defaults are returned only for a null shape; a non-null shape's
            // PrimaryBasePosition always replaces the position.
            primaryBasePosition = PrimaryBasePosition.Top;
            secondaryBaseOffset = 0.0;

            if (null == shape)
            {
                return;
            }

            RectangleF box = shape.Box;
            // With zero or negative width the offset stays 0.
            if (box.Width > 0)
            {
                secondaryBaseOffset = x - box.X;
                // The offset is capped at half the width. For example, box X 0, width 100 and x 70
                // give 70, clamped to 50; x -5 gives 0.
                UtilValueRange.ClampDouble(ref secondaryBaseOffset, 0, box.Width / 2f);
            }

            primaryBasePosition = shape.PrimaryBasePosition;
        }
        #endregion
    }
}

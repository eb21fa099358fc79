/*
 * Lets the user set the arm thickness of an L shape by dragging one control point placed
 * diagonally inside the corner named by Corner. ConstructThicknessControlPoint puts the point at
 * the thickness distance from both edges that meet at that corner. GetData turns a dragged
 * position back into a thickness. That value is either assigned directly to a given shape or
 * wrapped in LShapeData and sent through _editNotifier as a modification request for _shape.
 * Frame-corner drags are resized by the base editor and then flipped with the result of
 * UtilEditShape.DetermineFlipForBoxResize, judged against the box captured before the resize.
 */
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Render;

namespace valsaVia.Editor
{
    class LShapeEditor : ShapeEditor
    {
        #region method

        public LShapeEditor()
        {
            // Sets the inherited boundary flag to true for every L shape editor.
            _supportBoundary = true;
        }

        protected override RectangleF GetBodyBox()
        {
            return (_shape as ShapeL).BodyBox;
        }
        public override void DrawControlPoints(Graphics g)
        {
            // CustomThickness is the type of the single custom point this editor adds, so it is
            // the one handed to the helper.
            EditorHelper.DrawControlPoints(g, _controlPointManager, _imageSpaceConverter, _selectedShapeDrawer, ControlPointType.CustomThickness);
        }
        public override void DrawControlPointsWithTransformation(Graphics g)
        {
            EditorHelper.DrawControlPointsWithTransformation(g, _controlPointManager,
                _imageSpaceConverter, _selectedShapeDrawer, _shape.Center, ControlPointType.CustomThickness);
        }

        #endregion

        #region override

        protected override void SetCustomControlPoints()
        {
            // The point is built from the shape's ActualThickness, so it tracks the currently
            // displayed arm width.
            PointF newpt = ConstructThicknessControlPoint();

            _controlPointManager.AddControlPoint(ControlPointType.CustomThickness, newpt);
        }

        protected override void MoveCustomControlPointTo(IShape shape, ControlPoint ptControl, float x, float y)
        {
            // This overload changes the given shape's Thickness directly, without going through
            // _editNotifier.
            ShapeL lShape = shape as ShapeL;
            if (ptControl.Type == ControlPointType.CustomThickness)
            {
                double thickness;
                GetData(lShape, x, y, out thickness);
                lShape.Thickness = thickness;
            }
        }

        protected override void MoveCustomControlPointTo(ControlPoint ptControl, float x, float y)
        {
            ShapeL lShape = _shape as ShapeL;
            if (ptControl.Type == ControlPointType.CustomThickness)
            {
                double thickness;
                GetData(lShape, x, y, out thickness);
                // The computed thickness is not applied here; it is packed as an LShape property
                // item and requested through _editNotifier.
                LShapeData newData = new LShapeData(thickness);
                ShapeDataItem data = new ShapeDataItem(ShapePropertyType.LShape, newData);
                _editNotifier.FireEvent_AskToModifyShape(_shape, data);
            }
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
            ShapeL lShape = shape as ShapeL;
            // The old box is captured before the base call, because the flip is determined from
            // the box as it was before this resize.
            RectangleF boxOld = (shape as ShapeL).Box;

            // 移动第一个点
            base.MoveFrameControlPointTo(shape, type, x, y);

            FlipResult flip = UtilEditShape.DetermineFlipForBoxResize(boxOld, type, x, y);
            lShape.FlipShape(flip);
        }
        #endregion

        #region private
        private void GetData(ShapeL shape, float x, float y, out double thickness)
        {
            // Zero is what a null shape or a box of zero or negative width produces.
            thickness = 0.0;
            if (null == shape)
            {
                return;
            }

            RectangleF box = shape.Box;
            // Clamping both coordinates into the box first keeps both distances below from being
            // negative.
            UtilValueRange.ClampFloat(ref x, box.Left, box.Right);
            UtilValueRange.ClampFloat(ref y, box.Top, box.Bottom);

            if (box.Width > 0)
            {
                double widthChange, heightChange;
                switch (shape.Corner)
                {
                    // Unlisted Corner values are treated as TopLeft, so distances are measured
                    // from the left and top edges.
                    default:
                    case RectCorner.TopLeft:
                        widthChange = x - box.Left;
                        heightChange = y - box.Top;
                        break;
                    case RectCorner.TopRight:
                        widthChange = box.Right - x;
                        heightChange = y - box.Top;
                        break;
                    case RectCorner.BottomRight:
                        widthChange = box.Right - x;
                        heightChange = box.Bottom - y;
                        break;
                    case RectCorner.BottomLeft:
                        widthChange = x - box.Left;
                        heightChange = box.Bottom - y;
                        break;
                }

                // Taking the smaller distance keeps the point on the diagonal. For example, with a
                // 100 by 60 box at the origin, TopLeft and a drag to (20, 30), the distances are
                // 20 and 30, giving thickness 20.
                thickness = System.Math.Min(widthChange, heightChange);
                double minOfWH = System.Math.Min(box.Width, box.Height);
                // Thickness is capped at the smaller box side, here 60, so the arms cannot exceed
                // the box.
                thickness = System.Math.Min(thickness, minOfWH);
            }
        }

        private PointF ConstructThicknessControlPoint()
        {
            ShapeL shape = _shape as ShapeL;
            RectangleF box = shape.Box;
            // Uses ActualThickness rather than Thickness, and measures from Box, the same box
            // GetData reads.
            double t = shape.ActualThickness;

            double x = box.X + t;
            double y;
            // Each case offsets inward from the matching corner by t on both axes. For example,
            // TopRight with t 20 gives (Right-20, Top+20).
            switch (shape.Corner)
            {
                case RectCorner.TopLeft:
                    x = box.Left + t;
                    y = box.Top + t;
                    break;
                case RectCorner.TopRight:
                    x = box.Right - t;
                    y = box.Top + t;
                    break;
                case RectCorner.BottomRight:
                    x = box.Right - t;
                    y = box.Bottom - t;
                    break;
                // Unlisted Corner values fall through to the BottomLeft placement.
                default:
                case RectCorner.BottomLeft:
                    x = box.Left + t;
                    y = box.Bottom - t;
                    break;
            }

            return new PointF((float)x, (float)y);
        }
        #endregion
    }
}

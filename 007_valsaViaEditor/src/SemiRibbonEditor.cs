/*
 * Lets the user change the tip size of a semi-ribbon with one control point at the vertical middle
 * of its body box. The point is measured from the left edge when Direction is Right and from the
 * right edge otherwise. CalcPhysicalTipSize turns a dragged x into that distance, clamped to the
 * box width. Both MoveCustomControlPointTo overloads use it: one applies the distance to a given
 * shape through SetPhysicalRibbonTipSize, the other converts it with ShapeRibbon.CalcRibbonTipSize
 * and sends RibbonData through _editNotifier. Frame-corner drags are resized by the base editor
 * and then flipped against the body box captured beforehand.
 */
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Render;

namespace valsaVia.Editor
{
    public class SemiRibbonEditor : ShapeEditor
    {
        #region method

        public SemiRibbonEditor()
        {
            // Sets the inherited boundary flag to true for every semi-ribbon editor.
            _supportBoundary = true;
        }

        protected override RectangleF GetBodyBox()
        {
            return (_shape as ShapeSemiRibbon).BodyBox;
        }
        public override void DrawControlPoints(Graphics g)
        {
            // CustomBlock is the type of the single custom point this editor adds.
            EditorHelper.DrawControlPoints(g, _controlPointManager, _imageSpaceConverter, _selectedShapeDrawer, ControlPointType.CustomBlock);
        }
        public override void DrawControlPointsWithTransformation(Graphics g)
        {
            EditorHelper.DrawControlPointsWithTransformation(g, _controlPointManager,
                _imageSpaceConverter, _selectedShapeDrawer, _shape.Center, ControlPointType.CustomBlock);
        }

        #endregion

        #region override

        protected override void SetCustomControlPoints()
        {
            PointF newpt = ConstructTipControlPoint();

            _controlPointManager.AddControlPoint(ControlPointType.CustomBlock, newpt);
        }

        protected override void MoveCustomControlPointTo(IShape shape, ControlPoint ptControl, float x, float y)
        {
            ShapeSemiRibbon semiShape = shape as ShapeSemiRibbon;
            ControlPointType type = ptControl.Type;
            // Only CustomBlock drags change the shape; other types are ignored.
            switch (type)
            {
                case ControlPointType.CustomBlock:
                    MoveTipPointTo(semiShape, x, y);
                    break;
            }
        }

        protected override void MoveCustomControlPointTo(ControlPoint ptControl, float x, float y)
        {
            ShapeSemiRibbon shape = _shape as ShapeSemiRibbon;
            RibbonData data = null;

            // A _shape that is not a ShapeSemiRibbon casts to null and produces no request.
            if (null == shape)
            {
                return;
            }
            ControlPointType type = ptControl.Type;
            switch (type)
            {
                case ControlPointType.CustomBlock:
                    {
                        // The distance is clamped by CalcPhysicalTipSize before conversion, so the
                        // requested size comes from a value between 0 and the body width.
                        double distanceToBoundary = CalcPhysicalTipSize(shape, x);
                        double size = ShapeRibbon.CalcRibbonTipSize(shape.BodyBox, distanceToBoundary);
                        data = new RibbonData(size);
                    }
                    break;
            }

            // data is null for any point type other than CustomBlock, so no event fires in that
            // case.
            if (null != data)
            {
                ShapeDataItem adjust = new ShapeDataItem(ShapePropertyType.Ribbon, data);
                _editNotifier.FireEvent_AskToModifyShape(_shape, adjust);
            }
        }

        protected override void MoveFrameControlPointTo(IShape shape, ControlPointType type, float x, float y)
        {
            ShapeSemiRibbon shapeSemiRibbon = shape as ShapeSemiRibbon;
            // BodyBox is captured before the base call, so the flip is decided from the body box
            // as it was before this resize.
            RectangleF boxOld = (shape as ShapeSemiRibbon).BodyBox;

            // 移动第一个点
            base.MoveFrameControlPointTo(shape, type, x, y);

            FlipResult flip = UtilEditShape.DetermineFlipForBoxResize(boxOld, type, x, y);
            shapeSemiRibbon.FlipShape(flip);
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
        #endregion

        #region control point
        /// <summary>
        /// control point for tip's physical size
        /// </summary>
        private PointF ConstructTipControlPoint()
        {
            ShapeSemiRibbon shape = _shape as ShapeSemiRibbon;
            RectangleF box = shape.BodyBox;
            double physicalTipSize = shape.PhysicalRibbonTipSize;

            // The same direction rule as CalcPhysicalTipSize, so placing and dragging agree. For
            // example, body box X 10, width 80 and tip 20 give x 30 for Right and x 70 otherwise.
            double x = shape.Direction == HorizontalDirection.Right ? box.X + physicalTipSize : box.Right - physicalTipSize;
            double y = (box.Y + box.Bottom) / 2f;
            return new PointF((float)x, (float)y);
        }

        /// <summary>
        /// move the tip position
        /// </summary>
        private void MoveTipPointTo(ShapeSemiRibbon shape, float x, float y)
        {
            if (null == shape)
            {
                return;
            }
            RectangleF box = shape.BodyBox;

            // The tip size depends only on x; y does not affect it.
            double distanceToBoundary = CalcPhysicalTipSize(shape, x);

            // tip的size为Box到要移动的控制点的距离
            shape.SetPhysicalRibbonTipSize(distanceToBoundary);
        }

        public static double CalcPhysicalTipSize(ShapeSemiRibbon shape, double x)
        {
            double distanceToBoundary = 0;
            if (null != shape)
            {
                RectangleF box = shape.BodyBox;
                // With body box X 10 and width 80, x 30 gives 20 when Direction is Right and 60
                // otherwise.
                distanceToBoundary = shape.Direction == HorizontalDirection.Right ?
                    x - box.Left : box.Right - x;
                // A value past either edge is clamped, for example x 100 with the right-to-left
                // rule gives -10 and becomes 0.
                UtilValueRange.ClampDouble(ref distanceToBoundary, 0, box.Width);
            }
            return distanceToBoundary;
        }
        #endregion
    }
}

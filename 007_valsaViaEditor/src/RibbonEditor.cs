/*
 * Lets the user change a ribbon's tip size by dragging one control point at the vertical middle of
 * the box. The point is set back from the right edge by PhysicalRibbonTipSize.
 * SetCustomControlPoints places it. Dragging measures the distance from the body box's right edge
 * to the pointer x, and uses it in one of two ways. One overload passes it straight to
 * SetPhysicalRibbonTipSize on a given shape. The other converts it with
 * ShapeRibbon.CalcRibbonTipSize and sends RibbonData through _editNotifier for _shape.
 */
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Render;

namespace valsaVia.Editor
{
    class RibbonEditor : ShapeEditor
    {
        #region method

        public RibbonEditor()
        {
            // Sets the inherited boundary flag to true for every ribbon editor.
            _supportBoundary = true;
        }

        protected override RectangleF GetBodyBox()
        {
            return (_shape as ShapeRibbon).BodyBox;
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
            ShapeRibbon semiShape = shape as ShapeRibbon;
            ControlPointType type = ptControl.Type;
            // Only CustomBlock is acted on; other point types leave the shape untouched.
            switch (type)
            {
                case ControlPointType.CustomBlock:
                    MoveTipPointTo(semiShape, x, y);
                    break;
            }
        }

        protected override void MoveCustomControlPointTo(ControlPoint ptControl, float x, float y)
        {
            ShapeRibbon shape = _shape as ShapeRibbon;
            RibbonData data = null;

            // If _shape is not a ShapeRibbon the cast yields null and no request is sent.
            if (null == shape)
            {
                return;
            }
            ControlPointType type = ptControl.Type;
            switch (type)
            {
                case ControlPointType.CustomBlock:
                    {
                        RectangleF box = shape.BodyBox;
                        // Distance from the right edge to the pointer. For example, body box right
                        // 110 and x 80 give 30, which CalcRibbonTipSize turns into the stored
                        // size.
                        double distanceToBoundary = box.Right - x;
                        double size = ShapeRibbon.CalcRibbonTipSize(box, distanceToBoundary);
                        data = new RibbonData(size);
                    }
                    break;
            }

            // data stays null for any point type other than CustomBlock, so nothing is requested
            // in that case.
            if (null != data)
            {
                ShapeDataItem adjust = new ShapeDataItem(ShapePropertyType.Ribbon, data);
                _editNotifier.FireEvent_AskToModifyShape(_shape, adjust);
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
        #endregion

        #region control point
        /// <summary>
        /// control point for tip's physical size
        /// </summary>
        private PointF ConstructTipControlPoint()
        {
            ShapeRibbon shape = _shape as ShapeRibbon;
            // The point is placed from Box, while drags are measured from BodyBox.
            RectangleF box = shape.Box;
            double physicalTipSize = shape.PhysicalRibbonTipSize;

            double x = box.Right - physicalTipSize;
            // y is fixed at the vertical center of the box, so only horizontal movement of this
            // point matters.
            double y = (box.Y + box.Bottom) / 2f;
            return new PointF((float)x, (float)y);
        }

        /// <summary>
        /// move the tip position
        /// </summary>
        private void MoveTipPointTo(ShapeRibbon shape, float x, float y)
        {
            if (null == shape)
            {
                return;
            }
            // The y coordinate is ignored; only x relative to the right edge of the body box sets
            // the tip.
            RectangleF box = shape.BodyBox;

            // tip的size为Box到要移动的控制点的距离
            double distanceToBoundary = box.Right - x;
            shape.SetPhysicalRibbonTipSize(distanceToBoundary);
        }
        #endregion
    }
}

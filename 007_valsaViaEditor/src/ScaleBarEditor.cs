/*
 * Adds one diamond handle to scale bar editing, placed at the top middle of the bar rectangle.
 * Dragging it sets the bar thickness as the vertical distance from the bar's center up to the
 * pointer. A thickness is accepted only when it is above zero and below half the body box height.
 * One move overload writes the thickness straight onto a given shape, while the other sends a
 * modify request through the notifier. Resizing by the frame also refreshes the bar's text.
 */
using System;
using System.Drawing;

using valsaVia.Interface;
using valsaVia.Utility;
using valsaVia.Render;

namespace valsaVia.Editor
{
    /// <summary>
    /// It draws diamond point to do sizing of scalebar.
    /// </summary>
    internal class ScaleBarEditor : RectangleEditor
    {
        public ScaleBarEditor()
            : base()
        {
        }

        #region Custom Control Point Handling

        /// <summary>
        /// The handle sits at the horizontal center of the bar and on its top edge, so it moves as
        /// the bar changes.
        /// </summary>
        protected override void SetCustomControlPoints()
        {
            ShapeScaleBar shape = _shape as ShapeScaleBar;
            if (shape == null)
            {
                return;
            }

            RectangleF rect = shape.BarRectangle;
            PointF ptCenter = UtilGraphic.CalcRectangleFCenter(rect);
            PointF pt = new PointF(ptCenter.X, rect.Y);
            this._controlPointManager.AddControlPoint(ControlPointType.ScaleBarThickness, pt);
        }

        /// <summary>
        /// Only the thickness handle is drawn, after converting its image coordinates to view
        /// coordinates.
        /// </summary>
        public override void DrawControlPoints(Graphics g)
        {
            if (!(_shape is ShapeScaleBar))
            {
                return;
            }

            PointF pt;
            if (this._controlPointManager.GetControlPoint(ControlPointType.ScaleBarThickness, out pt))
            {
                pt = CoordConverterHelper.Image2View(this._imageSpaceConverter, pt);
                _selectedShapeDrawer.DrawDiamondPoint(g, pt);
            }
        }

        /// <summary>
        /// Example: bar center Y 50 and pointer Y 44 give thickness 6, accepted for a body height
        /// of 40 (limit 20). A pointer at Y 55 gives -5 and is ignored.
        /// </summary>
        protected override void MoveCustomControlPointTo(IShape shape, ControlPoint ptControl, float x, float y)
        {
            ShapeScaleBar shapeScaleBar = shape as ShapeScaleBar;
            RectangleF bodyBox = shapeScaleBar.BodyBox;
            RectangleF rect = shapeScaleBar.BarRectangle;
            PointF ptPos = new PointF(x, y);
            PointF ptCenter = UtilGraphic.CalcRectangleFCenter(rect);
            switch (ptControl.Type)
            {
                case ControlPointType.ScaleBarThickness:
                    double thickness = ptCenter.Y - ptPos.Y;
                    if (thickness > 0 && thickness < bodyBox.Height / 2)
                    {
                        shapeScaleBar.BarThickness = thickness;
                    }
                    break;
            }
        }

        /// <summary>
        /// Unlike the overload above, the shape is not changed here; the new thickness goes out as
        /// a modify request, with the same range check.
        /// </summary>
        protected override void MoveCustomControlPointTo(ControlPoint ptControl, float x, float y)
        {
            ShapeScaleBar shapeScaleBar = _shape as ShapeScaleBar;
            if (shapeScaleBar == null)
            {
                return;
            }

            RectangleF bodyBox = shapeScaleBar.BodyBox;
            RectangleF rect = shapeScaleBar.BarRectangle;
            PointF ptPos = new PointF(x, y);
            PointF ptCenter = UtilGraphic.CalcRectangleFCenter(rect);
            switch (ptControl.Type)
            {
                case ControlPointType.ScaleBarThickness:
                    double thickness = ptCenter.Y - ptPos.Y;
                    if (thickness > 0 && thickness < bodyBox.Height / 2)
                    {
                        ShapeDataItem data = new ShapeDataItem(ShapePropertyType.ScaleBarThickness, thickness);
                        this._editNotifier.FireEvent_AskToModifyShape(this._shape, data);
                    }
                    break;
            }
        }

        #endregion

        /// <summary>
        /// After the base resize, the bar's text is refreshed to match the new size.
        /// </summary>
        protected override void MoveFrameControlPointTo(IShape shape, ControlPointType type, float x, float y)
        {
            base.MoveFrameControlPointTo(shape, type, x, y);
            ShapeScaleBar shapeScaleBar = shape as ShapeScaleBar;
            if (shapeScaleBar != null)
            {
                shapeScaleBar.AutoUpdateText();
            }
        }
    }
}

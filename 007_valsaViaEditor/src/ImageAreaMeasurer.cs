/*
 * Measures an area on the image. The user draws a polygon, held as a ShapeMeasureArea configured
 * with the image's length scale, and finishing shows its measurements in a dialog. If the user
 * chooses to keep it, an ordinary ShapePolygon with the same style and points is committed in its
 * place; otherwise the drawing is cancelled.
 */
namespace valsaVia.Editor
{
    using System.Drawing;

    using valsaVia.Document;
    using valsaVia.Interface;
    using valsaVia.Render;
    using valsaVia.Utility;

    internal class ImageAreaMeasurer : PolygonCreator
    {
        #region fields

        /// <summary>
        /// Length scale handed to each new ShapeMeasureArea through Config.
        /// </summary>
        private ImageLengthScaleInfo _scaleInfo;

        private IDialogFactory _dialogFactory;

        #endregion

        #region ctor

        public ImageAreaMeasurer(IDialogFactory dialogFactory, ImageLengthScaleInfo scaleInfo)
        {
            _dialogFactory = dialogFactory;
            _scaleInfo = scaleInfo;
        }
        #endregion

        /// <summary>
        /// Measurement areas are filled solid, with fill and border colors taken from the
        /// measure-area constants.
        /// </summary>
        protected override void SetDefaultSettingsForShape()
        {
            StyleSettings style = _shape.StyleSettings;
            style.FillSettings.FillType = FillType.Solid;
            style.FillSettings.Color = SimpleColor.FromDotNetColor(Constants.DefaultMeasureAreaFillColor);
            style.LineSettings.Color = SimpleColor.FromDotNetColor(Constants.DefaultMeasureAreaBorderColor);
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                // Created lazily on first use, configured with the scale, then styled.
                _shape = new ShapeMeasureArea();

                (_shape as ShapeMeasureArea).Config(_scaleInfo);

                SetDefaultSettingsForShape();
            }
        }

        /// <summary>
        /// Does nothing unless a polygon is being drawn. Redundant vertices are removed before the
        /// dialog, so the measurement is taken on the cleaned outline.
        /// </summary>
        public override void FinishOperation()
        {
            if (IsEditing)
            {
                bool keepShape = false;

                this.RemoveRedundantVertices();
                // keepShape stays false when no dialog is shown, so an outline with fewer than
                // three points is always cancelled.
                ShowAreaInfo(out keepShape);

                if (keepShape)
                {
                    // The committed object is a plain ShapePolygon, not the measurement shape.
                    ShapePolygon shape = CreatePolygonFromCurrentShape();
                    FinishCreatingGraphic(shape, null);
                }
                else
                {
                    Cancel();
                }
            }
        }

        private void ShowAreaInfo(out bool keepShape)
        {
            keepShape = false;

            ShapeMeasureArea contextShape = _shape as ShapeMeasureArea;
            // Three points are the minimum for an area; if _shape is some other type the cast
            // yields null, which also skips the dialog.
            if (contextShape != null && contextShape.PointCount > 2)
            {
                // The factory's dialog is cast to FormShapeMeasurement, and the using block
                // disposes it after ShowDialog returns.
                using (FormShapeMeasurement dialog = (FormShapeMeasurement)_dialogFactory.CreateNewDialog("Dialog_ShapeMeasurement"))
                {
                    dialog.PreferredPage = FormShapeMeasurement.MeasurementPageType.Area;
                    // Lets the user ask to keep the drawing; KeepShape reports that choice once
                    // the dialog closes.
                    dialog.AllowKeepShapeOption = true;
                    dialog.SetShape(contextShape);

                    dialog.ShowDialog();

                    keepShape = dialog.KeepShape;
                }
            }
        }

        private ShapePolygon CreatePolygonFromCurrentShape()
        {
            ShapePolygon polygon = new ShapePolygon();
            ShapeMeasureArea areaMeasurer = _shape as ShapeMeasureArea;
            polygon.StyleSettings.CopyFrom(areaMeasurer.StyleSettings);

            // The points go into a fresh list, so the new polygon does not hold the measurement
            // shape's own list instance.
            var myList = new System.Collections.Generic.List<PointF>();
            myList.AddRange(areaMeasurer.Points);

            polygon.SetData(myList);
            return polygon;
        }
    }
}

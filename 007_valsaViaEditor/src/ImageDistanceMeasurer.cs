/*
 * Measures a distance along a polyline drawn on the image, held as a ShapeMeasureDistance
 * configured with the length scale and unit settings. Finishing shows its measurements in a dialog
 * when at least two points exist. If the user keeps the drawing, its style and points go to a new
 * ShapeLine that is committed; otherwise the drawing is cancelled.
 */
namespace valsaVia.Editor
{
    using System.Drawing;

    using valsaVia.Document;
    using valsaVia.Interface;
    using valsaVia.Render;
    using valsaVia.Utility;

    internal class ImageDistanceMeasurer : PolylineCreator
    {
        private ImageLengthScaleInfo _scaleInfo;

        private LengthUnitSettings _settings;

        private IDialogFactory _dialogFactory;

        public ImageDistanceMeasurer(IDialogFactory dialogFactory, ImageLengthScaleInfo scaleInfo, LengthUnitSettings settings)
        {
            _dialogFactory = dialogFactory;
            _scaleInfo = scaleInfo;
            _settings = settings;
        }

        #region overriden methods

        /// <summary>
        /// Measurement lines are drawn in the highlight drawing color.
        /// </summary>
        protected override void SetDefaultSettingsForShape()
        {
            _shape.StyleSettings.LineSettings.Color.SetColor(Constants.DefaultHighLightDrawing);
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                // Created lazily and given the scale and units before it is styled.
                _shape = new ShapeMeasureDistance();
                (_shape as ShapeMeasureDistance).Config(_scaleInfo, _settings);

                SetDefaultSettingsForShape();
            }
        }

        #endregion

        /// <summary>
        /// Ignored outside an editing session. Vertex cleanup runs before ShowDistanceInfo reads
        /// the point count.
        /// </summary>
        public override void FinishOperation()
        {
            if (IsEditing)
            {
                bool keepShape = false;

                this.RemoveRedundantVertices();
                // With fewer than two points no dialog appears and keepShape stays false, so the
                // drawing is cancelled.
                ShowDistanceInfo(out keepShape);

                if (keepShape)
                {
                    // The kept result is a ShapeLine carrying every polyline vertex, not the
                    // measurement shape.
                    ShapeLine shape = CreateLineFromCurrentShape();
                    FinishCreatingGraphic(shape, null);
                }
                else
                {
                    Cancel();
                }
            }
        }

        private void ShowDistanceInfo(out bool keepShape)
        {
            keepShape = false;

            ShapeMeasureDistance contextShape = _shape as ShapeMeasureDistance;
            // Two points are the minimum for a length; a failed cast also skips the dialog.
            if (contextShape != null && contextShape.PointCount > 1)
            {
                using (FormShapeMeasurement dialog = (FormShapeMeasurement)_dialogFactory.CreateNewDialog("Dialog_ShapeMeasurement"))
                {
                    // The dialog opens on the Length page.
                    dialog.PreferredPage = FormShapeMeasurement.MeasurementPageType.Length;
                    // Offers the keep option; KeepShape carries the user's answer back after
                    // ShowDialog.
                    dialog.AllowKeepShapeOption = true;
                    dialog.SetShape(contextShape);

                    dialog.ShowDialog();

                    keepShape = dialog.KeepShape;
                }
            }
        }

        private ShapeLine CreateLineFromCurrentShape()
        {
            ShapeLine line = new ShapeLine();
            ShapeMeasureDistance areaMeasurer = _shape as ShapeMeasureDistance;
            line.StyleSettings.CopyFrom(areaMeasurer.StyleSettings);

            // A fresh list keeps the new line from sharing the measurement shape's list instance.
            var myList = new System.Collections.Generic.List<PointF>();
            myList.AddRange(areaMeasurer.Points);

            line.SetData(myList);
            return line;
        }
    }
}

/*
 * Lets the user draw a line that measures length in pixels. The measurement is temporary: when the
 * operation ends it is cancelled rather than kept as a graphic.
 */
using System.Windows.Forms;

namespace valsaVia.Editor
{
    using valsaVia.Interface;
    using valsaVia.Render;

    /// <summary>
    /// Creator of an image-pixels-mreasurer that measures length of a line with pixel unit.
    /// </summary>
    internal class ImagePixelsMeasurer : LineCreator
    {
        public ImagePixelsMeasurer()
        {
        }

        /// <summary>
        /// Replaces the full default styling with just a highlight line color.
        /// </summary>
        protected override void SetDefaultSettingsForShape()
        {
            _shape.StyleSettings.LineSettings.Color.SetColor(Constants.DefaultHighLightDrawing);
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapeMeasurePixels();
                SetDefaultSettingsForShape();
            }
        }

        /// <summary>
        /// Calls Cancel and never FinishCreatingGraphic, so the measuring line is discarded and not
        /// added to the picture.
        /// </summary>
        public override void FinishOperation()
        {
            if (IsEditing)
            {
                RemoveRedundantVertices();
                Cancel();
            }
        }
    }
}

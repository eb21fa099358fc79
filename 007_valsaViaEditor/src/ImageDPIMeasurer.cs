/*
 * Draws a line as a ShapeMeasureDPI built from the length unit settings and the picture box's
 * current DPI. Finishing the line only tidies its vertices and cancels, so nothing is added to the
 * document.
 */
namespace valsaVia.Editor
{
    using valsaVia.Interface;
    using valsaVia.Render;
    using valsaVia.Utility;

    internal class ImageDPIMeasurer : LineCreator
    {
        private LengthUnitSettings _settings;

        public ImageDPIMeasurer(LengthUnitSettings settings)
        {
            _settings = settings;
        }

        protected override void SetDefaultSettingsForShape()
        {
            _shape.StyleSettings.LineSettings.Color.SetColor(Constants.DefaultHighLightDrawing);
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                // The DPI is read once, when the shape is first needed.
                _shape = new ShapeMeasureDPI(_settings, _picBox.CurrentDPI);
                SetDefaultSettingsForShape();
            }
        }

        public override void FinishOperation()
        {
            if (IsEditing)
            {
                this.RemoveRedundantVertices();

                Cancel();
            }
        }
    }
}

/*
 * Creates a scale bar shape on request, separately from the mouse-driven creators. CreateShape
 * builds the shape once: it sets the unit to the current measurement unit, sizes and places the
 * bar in the canvas, applies the default drawing settings and updates its text. Later calls return
 * the same instance. Init has to run before the first CreateShape because the defaults it stores
 * are applied there.
 */
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Render;

namespace valsaVia.Editor
{
    internal class ScaleBarCreator
    {
        private IConfigShapeProperties _configShapeProperties;
        private IPicBox _picBox;
        private IPicDocument _picDoc;

        private DrawingSettings _defaultSettings;
        private EditSettings _editSettings;

        private ShapeScaleBar _shape;

        public ScaleBarCreator(IPicBox picBox, IPicDocument picDoc, IConfigShapeProperties configShapeProperties)
        {
            _picBox = picBox;
            _picDoc = picDoc;
            _configShapeProperties = configShapeProperties;
        }

        public void Init(DrawingSettings defaultSettings, EditSettings editSettings)
        {
            _defaultSettings = defaultSettings;
            _editSettings = editSettings;
        }

        public ShapeScaleBar CreateShape()
        {
            CheckShapeObject();

            return _shape;
        }

        private void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapeScaleBar();
                _shape.ScaleBarSettings.UnitID = MeasurementInfoProvider.CurrentUnitID;

                SetShapeSize();
                UtilShape.UpdateShapeWithDefaultSettings(_shape, _defaultSettings);
                _shape.AutoUpdateText();
            }
        }

        private void SetShapeSize()
        {
            double x;
            double y;
            double w;
            double h;

            DetermineShapeBoundary(out x, out y, out w, out h);

            RectangleF r = new RectangleF((float) x, (float) y, (float) w, (float) h);
            _shape.SetData(r);
        }

        private void DetermineShapeBoundary(out double x, out double y, out double width, out double height)
        {
            // Width grows with the canvas as one eighth of its width but never falls below the
            // default width; for example, a 1600-wide canvas gives 200 when the default is
            // smaller.
            width = System.Math.Max(Constants.DefaultScaleBarBoxWidth, _picBox.CanvasSize.Width / 8d);
            height = Constants.DefaultScaleBarBoxHeight;

            // Places the box in the bottom-right corner of the canvas box, inset by the margin on
            // both axes.
            x = _picBox.CanvasBox.Right - width - Constants.DefaultScaleBarBoxMargin;
            y = _picBox.CanvasBox.Bottom - height - Constants.DefaultScaleBarBoxMargin;
        }
    }
}

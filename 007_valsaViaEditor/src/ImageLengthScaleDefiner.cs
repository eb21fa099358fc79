/*
 * Lets the user draw a line of known length to define the image's length scale. On finish,
 * ConfigLengthScale asks for the scale using the drawn ShapeLengthScale, and a refusal cancels.
 * Otherwise the same shape is updated with the returned scale and committed, with options that
 * mark it as a length scale and say whether a linear dimension should be created automatically.
 */
namespace valsaVia.Editor
{
    using System.Drawing;

    using valsaVia.Document;
    using valsaVia.Interface;
    using valsaVia.Render;
    using valsaVia.Utility;

    internal class ImageLengthScaleDefiner : LineCreator
    {
        private ConfigLengthScale _configLengthScale;

        public ImageLengthScaleDefiner(IPicDocument picDoc, EditorFacadeSettings settings)
        {
            // The config helper is built once per definer from the document and the editor
            // settings.
            _configLengthScale = new ConfigLengthScale(picDoc, settings);
        }

        protected override void SetDefaultSettingsForShape()
        {
            _shape.StyleSettings.LineSettings.Color.SetColor(Constants.DefaultHighLightDrawing);
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapeLengthScale();
                SetDefaultSettingsForShape();
            }
        }

        public override void FinishOperation()
        {
            ImageLengthScaleInfo info = null;
            bool autoCreateLinearDimension = false;
            if (IsEditing)
            {
                this.RemoveRedundantVertices();
                info = AskForScaleInfo(out autoCreateLinearDimension);
                // A null result means the user did not confirm, so the drawn line is discarded.
                if (info == null)
                {
                    this.Cancel();
                    return;
                }

                (this._shape as ShapeLengthScale).UpdateWithScaleInfo(info);
                CreateShapeOptions options = new CreateShapeOptions();
                options.ShapeType = ShapeType._LengthScale;
                options.AutoCreateLinearDimension = autoCreateLinearDimension;

                // _shape itself, now carrying the scale, is what gets committed.
                FinishCreatingGraphic(_shape, options);
            }
        }

        private ImageLengthScaleInfo AskForScaleInfo(out bool autoCreateLinearDimension)
        {
            ImageLengthScaleInfo info = null;
            // Config's return value decides: on false, info is forced to null whatever Config
            // wrote, and that null is the only signal FinishOperation checks.
            if (!_configLengthScale.Config(this._shape as ShapeLengthScale, out info, out autoCreateLinearDimension))
            {
                info = null;
            }

            return info;
        }
    }
}

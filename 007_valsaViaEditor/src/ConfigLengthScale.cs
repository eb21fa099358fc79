/*
 * Collects length-scale settings through a modal dialog. One path measures them from a two-point
 * shape, the pixel distance between its points being computed first. The other path edits an
 * existing settings object for the current image. Both methods return true only when the dialog
 * closes with OK, and only then are the dialog's values read back through GetData. The shape path
 * also stores the user's auto-create-dimension-line choice in the shared edit settings, so the
 * next dialog starts from it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using valsaVia.Interface;
using valsaVia.Utility;
using valsaVia.Render;

namespace valsaVia.Editor
{
    class ConfigLengthScale
    {
        /// <summary>
        /// Shape type id passed to HasShapeType to decide whether the dialog shows its enable
        /// checkbox.
        /// </summary>
        private const int LengthScaleShapeTypeId = 85;

        public ConfigLengthScale(IPicDocument picDoc, EditorFacadeSettings settings)
        {
            _picDoc = picDoc;
            _settings = settings;
        }

        /// <summary>
        /// Returns false without showing a dialog when the shape is null, has fewer than two
        /// points, or its first two points are under one pixel apart. In those cases the out values
        /// stay a fresh settings object and false.
        /// </summary>
        public bool Config(ShapeLengthScale shape, out ImageLengthScaleInfo data, out bool createLinearDimension)
        {
            bool retval = false;

            data = new ImageLengthScaleInfo();
            createLinearDimension = false;

            if (shape == null || shape.PointCount < 2)
            {
                return false;
            }

            data.Enabled = true;

            PointF pt1 = shape.Points[0];
            PointF pt2 = shape.Points[1];
            data.DistanceInPixels = UtilGraphic.CalcDistForPoints(pt1, pt2);
            if (data.DistanceInPixels < 1)
            {
                return false;
            }

            // Seeds the dialog with the configured default length unit.
            data.UnitID = _settings.UnitSettings.LengthUnits.DefaultUnit;

            using (FormSetLengthScale dlg = new FormSetLengthScale(_settings.UnitSettings.LengthUnits, _settings.GeneralSettings, false, true, _settings.EditSettings.AutoCreateDimensionLine))
            {
                dlg.SetData(data);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    dlg.GetData(data);
                    createLinearDimension = dlg.AutoCreateLinearDimension;
                    _settings.EditSettings.AutoCreateDimensionLine = createLinearDimension;
                    retval = true;
                }
            }

            return retval;
        }

        /// <summary>
        /// The dialog is seeded from the caller's object, and its values are handed back into that
        /// same object through GetData only on OK.
        /// </summary>
        public bool ConfigForCurrentImage(ImageLengthScaleInfo data)
        {
            bool retval = false;

            // The enable checkbox is offered only when the document holds no shape of the
            // length-scale type id.
            bool displayEnableCheckbox = !_picDoc.HasShapeType(LengthScaleShapeTypeId);
            using (FormSetLengthScale dlg = new FormSetLengthScale(_settings.UnitSettings.LengthUnits, _settings.GeneralSettings, displayEnableCheckbox, false, false))
            {
                dlg.SetData(data);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    dlg.GetData(data);
                    retval = true;
                }
            }

            return retval;
        }

        private EditorFacadeSettings _settings;
        private IPicDocument _picDoc;
    }
}

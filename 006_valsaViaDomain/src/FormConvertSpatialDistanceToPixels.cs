/*
 * Converts a distance in a chosen length unit into pixels. The metres per pixel come from the
 * image's length scale, or from a subclass override. Each change of distance or unit computes
 * pixels as distance times the unit multiplier divided by the metres per pixel. OK is enabled only
 * when both the scale and the unit are known. Setting PixelValue works backwards to fill the
 * distance box. The unit list holds the metric units, then the imperial ones.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using valsaVia.Interface;

namespace valsaVia.Domain
{
    /// <summary>
    /// Turns a distance in a length unit into pixels through the image's length scale.
    /// </summary>
    internal class FormConvertSpatialDistanceToPixels : SettingsDialogBase
    {
        protected readonly ComboBox _cboxUnit;
        protected readonly NumericUpDown _distance;
        private readonly Label _lblPixels;
        protected readonly LengthUnitSettings _units;
        protected readonly ImageLengthScaleInfo _scaleInfo;
        private double _pixelValue;

        public FormConvertSpatialDistanceToPixels(ImageLengthScaleInfo scaleInfo, LengthUnitSettings units, int precision, bool showPixels)
            : this(Properties.Resources.FormConvertSpatialDistanceToPixels_Title, scaleInfo, units, precision, showPixels)
        {
        }

        protected FormConvertSpatialDistanceToPixels(string title, ImageLengthScaleInfo scaleInfo, LengthUnitSettings units, int precision, bool showPixels)
            : base(title)
        {
            _scaleInfo = scaleInfo;
            _units = units;
            // The precision is held within 0 to 10 before it is passed on.
            _distance = AddRow(Properties.Resources.FormConvertSpatialDistanceToPixels_Distance, Number(0, 1000000000, Math.Max(0, Math.Min(10, precision))));
            _cboxUnit = AddRow(Properties.Resources.FormConvertSpatialDistanceToPixels_Unit, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            foreach (LengthUnitType type in new[] { LengthUnitType.Metric, LengthUnitType.Imperial })
            {
                foreach (LengthUnit unit in units.GetUnitsForType(type))
                {
                    _cboxUnit.Items.Add(new UnitItem(unit));
                }
            }
            _lblPixels = AddRow(Properties.Resources.FormConvertSpatialDistanceToPixels_Pixels, new Label { AutoSize = true });
            _lblPixels.Visible = showPixels;
            // Preselects the scale's unit when it has one, otherwise the default unit. SelectUnit
            // falls back to the first entry.
            SelectUnit(scaleInfo != null && !string.IsNullOrEmpty(scaleInfo.UnitID) ? scaleInfo.UnitID : units.DefaultUnit);
            // The handlers are attached after the initial selection, so that selection computes
            // nothing; the first computation comes with a change or with PixelValue.
            _distance.ValueChanged += (s, e) => UpdatePixels();
            _cboxUnit.SelectedIndexChanged += (s, e) => UpdatePixels();
        }

        private void SelectUnit(string unitId)
        {
            for (int i = 0; i < _cboxUnit.Items.Count; i++)
            {
                // Matched by ID, ignoring case; the first match wins.
                if (string.Equals(((UnitItem)_cboxUnit.Items[i]).Unit.ID, unitId, StringComparison.InvariantCultureIgnoreCase))
                {
                    _cboxUnit.SelectedIndex = i;
                    return;
                }
            }
            if (_cboxUnit.Items.Count > 0)
            {
                _cboxUnit.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The distance in pixels; setting it shows it as a distance in the chosen unit.
        /// </summary>
        public double PixelValue
        {
            get { return _pixelValue; }
            // Example: 100 px at 0.0002 m/px in a unit with multiplier 0.01 gives 100 × 0.0002 /
            // 0.01 = 2. UpdatePixels then recomputes _pixelValue from the distance the box holds,
            // so a rounded or clamped distance changes what the getter returns.
            set
            {
                _pixelValue = value;
                double metersPerPixel = MetersPerPixel;
                LengthUnit unit = CurrentUnit;
                if (metersPerPixel > 0 && unit != null && unit.Multiplier > 0)
                {
                    _distance.Value = Clamp(_distance, value * metersPerPixel / unit.Multiplier);
                }
                UpdatePixels();
            }
        }

        protected LengthUnit CurrentUnit
        {
            get { return _cboxUnit.SelectedItem != null ? ((UnitItem)_cboxUnit.SelectedItem).Unit : null; }
        }

        /// <summary>
        /// The length of one pixel in meters; 0 when it is not known.
        /// </summary>
        protected virtual double MetersPerPixel
        {
            get
            {
                // Zero when there is no scale, it is off, it spans no pixels, or its unit is not
                // found. Example: 5 units of multiplier 0.01 over 250 px give 0.0002 m/px.
                if (_scaleInfo == null || !_scaleInfo.Enabled || _scaleInfo.DistanceInPixels <= 0)
                {
                    return 0;
                }
                LengthUnit unit = _units.SearchUnitByID(_scaleInfo.UnitID);
                return unit == null ? 0 : _scaleInfo.DistanceInUnits * unit.Multiplier / _scaleInfo.DistanceInPixels;
            }
        }

        private void UpdatePixels()
        {
            double metersPerPixel = MetersPerPixel;
            LengthUnit unit = CurrentUnit;
            _btnOK.Enabled = metersPerPixel > 0 && unit != null;
            if (_btnOK.Enabled)
            {
                // Example: 2 units of multiplier 0.01 at 0.0002 m/px give 100 px, shown with up to
                // two decimals. When OK is disabled, _pixelValue keeps its previous value.
                _pixelValue = (double)_distance.Value * unit.Multiplier / metersPerPixel;
                _lblPixels.Text = _pixelValue.ToString("0.##", CultureInfo.CurrentCulture);
            }
            else
            {
                _lblPixels.Text = "-";
            }
        }

        /// <summary>
        /// Wraps a unit so the combo box shows its full name.
        /// </summary>
        private class UnitItem
        {
            public UnitItem(LengthUnit unit)
            {
                Unit = unit;
            }

            public LengthUnit Unit { get; private set; }

            public override string ToString()
            {
                return Unit.FullName;
            }
        }
    }
}

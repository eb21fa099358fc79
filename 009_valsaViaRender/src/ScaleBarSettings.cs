/*
 * Holds a scale bar's settings: unit id, bar style, line style and ending, label text position,
 * bar thickness and tick count. The constructor, Init and Reset restore the same defaults, with
 * the label below the bar at zero offset. Init and Reset reuse the existing TextPosition object,
 * so the constructor must create it before ConfigDefaultTextPosition runs. CopyFrom goes through
 * the property setters, so the thickness and tick-count limits apply to copied values.
 */
using System;
using valsaVia.Interface;

namespace valsaVia.Render
{
    public class ScaleBarSettings : IDataSettings, ICloneable
    {
        private string _unitID;
        private ScaleBarStyle _style;
        private ScaleLineEnding _scaleLineEnding;
        private TextPosition _textPosition;
        private ScaleLineStyle _scaleLineStyle;

        private int _barTicNumber;
        private double _barHeight;

        public ScaleBarSettings()
        {
            _unitID = "Meter";
            _style = ScaleBarStyle.Style_2;
            _scaleLineStyle = ScaleLineStyle.Solid;
            _scaleLineEnding = ScaleLineEnding.ClosedBar;

            _textPosition = new TextPosition();
            // ConfigDefaultTextPosition writes into _textPosition, so the object has to exist
            // before this call.
            ConfigDefaultTextPosition();

            // This is the backing field of BarThickness; setting it directly here skips the
            // setter's lower limit of 0.
            _barHeight = Constants.DefaultScaleBarHeight;
            _barTicNumber = 1;
        }

        public void Init()
        {
            _unitID = "Meter";
            _style = ScaleBarStyle.Style_2;
            _scaleLineStyle = ScaleLineStyle.Solid;
            _scaleLineEnding = ScaleLineEnding.ClosedBar;

            ConfigDefaultTextPosition();

            _barHeight = Constants.DefaultScaleBarHeight;
            _barTicNumber = 1;
        }

        public void CopyFrom(IDataSettings data)
        {
            ScaleBarSettings other = data as ScaleBarSettings;
            if (other != null)
            {
                this.UnitID = other.UnitID;
                this.Style = other.Style;
                this.ScaleLineStyle = other.ScaleLineStyle;
                this.ScaleLineEnding = other.ScaleLineEnding;
                // Copies into this instance's TextPosition instead of sharing the other's object.
                this.TextPosition.CopyFrom(other.TextPosition);
                this.BarThickness = other.BarThickness;
                this.BarTicNumber = other.BarTicNumber;
            }
        }

        public void Reset()
        {
            // TextPosition.Reset is not called here, so only the position type and offset return
            // to their defaults; other text settings keep their values.
            _unitID = "Meter";
            _style = ScaleBarStyle.Style_2;
            _scaleLineStyle = ScaleLineStyle.Solid;
            _scaleLineEnding = ScaleLineEnding.ClosedBar;

            ConfigDefaultTextPosition();

            _barHeight = Constants.DefaultScaleBarHeight;
            _barTicNumber = 1;
        }

        public object Clone()
        {
            ScaleBarSettings scaleBarSettings = new ScaleBarSettings();
            scaleBarSettings.CopyFrom(this);
            return scaleBarSettings;
        }

        public string UnitID { get { return _unitID; } set { _unitID = value; } }

        public ScaleBarStyle Style { get { return _style; } set { _style = value; } }

        public ScaleLineStyle ScaleLineStyle { get { return _scaleLineStyle; } set { _scaleLineStyle = value; } }

        public ScaleLineEnding ScaleLineEnding { get { return _scaleLineEnding; } set { _scaleLineEnding = value; } }

        public TextPosition TextPosition { get { return _textPosition; } set { _textPosition = value; } }

        /// <summary>
        /// This is scale bar's thickness.
        /// </summary>
        public double BarThickness { get { return _barHeight; } set { _barHeight = value; if (_barHeight < 0) { _barHeight = 0; } } }

        /// <summary>
        /// Values below 1 become 1. For example, 0 or -3 is stored as 1, so a bar always has at
        /// least one tick.
        /// </summary>
        public int BarTicNumber { get { return _barTicNumber; } set { _barTicNumber = value; if (_barTicNumber < 1) { _barTicNumber = 1; } } }

        /// <summary>
        /// Sets only the position type and offset. Any other TextPosition state is left as it was.
        /// </summary>
        private void ConfigDefaultTextPosition()
        {
            _textPosition.PositionType = TextPositionType.Bottom;
            _textPosition.Offset.X = 0;
            _textPosition.Offset.Y = 0;
        }
    }
}

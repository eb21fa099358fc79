/*
 * Coordinates the two rulers drawn along the top and left edges of a host control. It drives a
 * horizontal RulerControl with Bottom placement and a vertical one with Right placement, and both
 * share one RulerConfiguration instance. Callers pass ranges and the current position in pixels,
 * and the controller converts them into the chosen DisplayUnit using the DPI of the IPicBox given
 * to Init. While HasDataSource is true, it also registers itself as each ruler's
 * IRulerSpaceConverter, so tics follow the picture box's canvas-to-view mapping. Otherwise
 * DrawRuler derives a range from the control size on each draw. Init must run before any unit
 * conversion or converter call, since those paths read _picBox.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Controls
{
    /// <summary>
    /// Controller of rulers
    /// </summary>
    internal class Controller : IDisposable, IRulerSpaceConverter
    {
        // configuration for ruler
        private RulerConfiguration _config;
        /// <summary>
        /// Both rulers are built in the constructor from the same _config, so changing MinTicPixels
        /// or the strip sizes affects them together.
        /// </summary>
        private RulerControl _verticalRuler;
        private RulerControl _horizontalRuler;
        private IPicBox _picBox;

        // data source of ruler
        private DisplayUnit _displayUnit;
        /// <summary>
        /// The current position on each axis is kept in pixels and converted only when read through
        /// the ...InDisplayUnit properties.
        /// </summary>
        private double _currentValueHRuler;
        private double _currentValueVRuler;
        /// <summary>
        /// Ranges as last passed by callers, in pixels. _valueRangeInDisplayUnit mirrors them in
        /// the current DisplayUnit and is rebuilt as a whole by UpdateRulerRangesInDisplayUnits.
        /// </summary>
        private RulerValueRange _valueRangeInPixels;
        private RulerValueRange _valueRangeInDisplayUnit;
        /// <summary>
        /// While false, DrawRuler replaces the ruler ranges on every draw with ones derived from
        /// the control size, and no current-position highlight is drawn.
        /// </summary>
        private bool _hasDataSource;
        private bool _disposed;

        #region Public Methods

        /// <summary>
        /// Controller
        /// </summary>
        /// <param name="configuration"></param>
        public Controller(RulerConfiguration configuration)
        {
            _valueRangeInPixels = new RulerValueRange();
            _valueRangeInDisplayUnit = new RulerValueRange();

            _config = configuration;
            // The horizontal ruler's baseline is the bottom edge of its top strip, and the
            // vertical ruler's baseline is the right edge of its left strip, so both face the rest
            // of the control.
            _horizontalRuler = new RulerControl(_config, Placement.Bottom);
            _verticalRuler = new RulerControl(_config, Placement.Right);
        }
        /// <summary>
        /// Init
        /// </summary>
        /// <param name="picBox"></param>
        public void Init(IPicBox picBox)
        {
            // Stores the picture box used for DPI and canvas-to-view conversion, then reapplies
            // the converter choice for the current HasDataSource value.
            _picBox = picBox;
            UpdateRulerSpaceConverter();
        }

        /// <summary>
        /// Set horizontal range of vertical ruler
        /// </summary>
        /// <param name="valueFrom"></param>
        /// <param name="valueTo"></param>
        public void SetRangeForVerticalRuler(double valueFrom, double valueTo)
        {
            // Only the vertical pixel pair is stored, yet all four display-unit values are
            // recomputed, and the ruler receives just its own pair. With Pixel units, a call with
            // 0 and 500 reaches the ruler unchanged.
            _valueRangeInPixels.VerticalFrom = valueFrom;
            _valueRangeInPixels.VerticalTo = valueTo;

            UpdateRulerRangesInDisplayUnits();
            _verticalRuler.SetRange(_valueRangeInDisplayUnit.VerticalFrom,
                _valueRangeInDisplayUnit.VerticalTo);
        }

        /// <summary>
        /// Set horizontal range of horizontal ruler        
        /// </summary>
        /// <param name="valueFrom"></param>
        /// <param name="valueTo"></param>
        public void SetRangeForHorizontalRuler(double valueFrom, double valueTo)
        {
            // Mirrors the vertical case: the horizontal pixel pair is stored, every display-unit
            // value is rebuilt, and only the horizontal pair goes to the horizontal ruler.
            _valueRangeInPixels.HorizontalFrom = valueFrom;
            _valueRangeInPixels.HorizontalTo = valueTo;

            UpdateRulerRangesInDisplayUnits();
            _horizontalRuler.SetRange(_valueRangeInDisplayUnit.HorizontalFrom,
                _valueRangeInDisplayUnit.HorizontalTo);            
        }

        #endregion
        #region Dispose method
        /// <summary>
        /// The finalizer passes false, so only the disposed flag is set and no managed members are
        /// touched.
        /// </summary>
        ~Controller()
        {
            Dispose(false);
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls return here, so the cleanup body runs at most once.
            if (_disposed)
            {
                return;
            }

            if (disposing)
            {
                // Release the managed resources
                ClearImage();
            }

            // Indicate that cleaning up has been done
            _disposed = true;
        }

        private void ClearImage()
        {

        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            // Suppressing finalization after explicit disposal keeps the finalizer from running
            // Dispose(false) later.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        /// <summary>
        /// Indicate if we have data source
        /// </summary>
        public bool HasDataSource
        {
            get { return _hasDataSource; }
            // Changing the flag immediately attaches this object to the rulers as their converter,
            // or detaches it; no repaint is requested here.
            set { _hasDataSource = value; UpdateRulerSpaceConverter(); }
        }

        /// <summary>
        /// Space on top of vertical ruler
        /// </summary>
        public int RulerTopPadding
        {
            // The horizontal ruler occupies a strip of this height at the top, so the same value
            // is the vertical ruler's top offset.
            get { return _config.HorizontalRulerHeight; }
        }

        /// <summary>
        /// Left space of horizontal ruler
        /// </summary>
        public int RulerLeftPadding
        {
            // The vertical ruler occupies a strip of this width at the left, so the same value is
            // the horizontal ruler's left offset.
            get { return _config.VerticalRulerWidth; }
        }        

        #region Data Source Properties

        /// <summary>
        /// Measurement unit
        /// </summary>
        public DisplayUnit DisplayUnit
        {
            set
            {
                // Because _config is shared, this also changes tic density for both rulers. Ranges
                // already handed to the rulers are not reconverted here; the next SetRange call or
                // default-range draw uses the new unit.
                _displayUnit = value;
                ConfigRulerForDisplayUnit(_displayUnit);
            }
            get { return _displayUnit; }
        }

        /// <summary>
        /// Current value of horizontal ruler
        /// </summary>
        public double HorizontalRulerCurrentValueInDisplayUnit
        {
            get
            {
                double result = _currentValueHRuler;                
                // Pixel needs no conversion. Other units go through UnitConverter with the picture
                // box's current DPI, so the result follows DPI changes while the stored pixel
                // value stays the same.
                if (_displayUnit != DisplayUnit.Pixel)
                {
                    result = UnitConverter.PixelToDisplayUnit(_displayUnit, _picBox.CurrentDPI, result);
                }
                return result;
            }
        }

        /// <summary>
        /// Current value of vertical ruler
        /// </summary>
        public double VerticalRulerCurrentValueInDisplayUnit
        {
            get
            {
                // Same conversion as the horizontal getter, applied to the stored vertical
                // position.
                double result = _currentValueVRuler;
                if (_displayUnit != DisplayUnit.Pixel)
                {
                    result = UnitConverter.PixelToDisplayUnit(_displayUnit, _picBox.CurrentDPI, result);
                }
                return result;
            }
        }

        #endregion

        #region Private Draw Ruler
        /// <summary>
        /// Draw
        /// </summary>
        /// <param name="g"></param>
        /// <param name="sz"></param>
        /// <param name="ft"></param>
        public void DrawRuler(Graphics g, Size sz, Font ft)
        {
            // Without a data source, the range is recomputed from the size on each draw,
            // overwriting ranges set earlier through SetRangeForHorizontalRuler or
            // SetRangeForVerticalRuler.
            if (!_hasDataSource)
            {
                SetDefaultRange(sz);
            }           

            // Both strips are filled and drawn first, then DrawHeading outlines the corner where
            // they meet.
            DrawHorizontalRuler(g, sz, ft);
            DrawVerticalRuler(g, sz, ft);
            DrawHeading(g);
        }

        /// <summary>
        /// Config current value for rulers, need to use this method to config,
        /// because controller need to calc, values in the unit are different from
        /// values in inch(screen logic)
        /// </summary>
        /// <param name="valueHRuler"></param>
        /// <param name="valueVRuler"></param>
        public void SetCurrentValueForRulers(double valueHRuler, double valueVRuler)
        {
            // The values are stored as given, in pixels, with no repaint; the Ruler wrapper
            // invalidates after calling this.
            _currentValueHRuler = valueHRuler;
            _currentValueVRuler = valueVRuler;
        }

        private void DrawHorizontalRuler(Graphics g, Size sz, Font ft)
        {
            // calc draw rectangle
            Rectangle draw_rect = CalcDrawRectForHorizontalRuler(sz);

            // Fill background            
            UtilDrawing.FillRectangle(g, draw_rect, _config.RulerBackColor);
            // Draw ruler
            _horizontalRuler.Draw(g, draw_rect, ft);
            // Highlight current position
            if (_hasDataSource)
            {
                // The highlight is drawn after Draw because it reuses the baseline and scale that
                // Draw has just computed.
                _horizontalRuler.DrawHighlightValue(g, HorizontalRulerCurrentValueInDisplayUnit);
            }  
        }

        private void DrawVerticalRuler(Graphics g, Size sz, Font ft)
        {
            // calc draw rectangle
            Rectangle draw_rect = CalcDrawRectForVerticalRuler(sz);

            // Fill background            
            UtilDrawing.FillRectangle(g, draw_rect, _config.RulerBackColor);
            // Draw ruler
            _verticalRuler.Draw(g, draw_rect, ft);
            // Highlight current position
            if (_hasDataSource)
            {
                _verticalRuler.DrawHighlightValue(g, VerticalRulerCurrentValueInDisplayUnit);
            }  
        }

        private void DrawHeading(Graphics g)
        {
            using (Pen p = new Pen(_config.RulerForeColor))
            {              
                // With the default 20-pixel sizes, both lines start at (19,19): one runs up to y 0
                // and one runs left to x 0, closing the right and bottom edges of the top-left
                // corner square.
                int ln_len = RulerLeftPadding - 1;
                int col_len = RulerTopPadding - 1;
                
                g.DrawLine(p, ln_len, col_len, ln_len, 0);
                g.DrawLine(p, ln_len, col_len, 0, col_len);
            }        
        }    

        /// <summary>
        /// For a 300×200 control with default sizes, the result is the rectangle (20, 0, 280, 20),
        /// the top strip to the right of the corner.
        /// </summary>
        private Rectangle CalcDrawRectForHorizontalRuler(Size sz)
        {
            int left = RulerLeftPadding;
            int top = 0;
            int width = sz.Width - left;
            int height = RulerTopPadding;

            Rectangle result = new Rectangle(left, top, width, height);

            return result;
        }

        /// <summary>
        /// For the same 300×200 control, the result is (0, 20, 20, 180), the left strip below the
        /// corner.
        /// </summary>
        private Rectangle CalcDrawRectForVerticalRuler(Size sz)
        {
            int left = 0;
            int top = RulerTopPadding;
            int width = RulerLeftPadding;
            int height = sz.Height - top;
            
            Rectangle result = new Rectangle(left, top, width, height);
            return result;
        }

        private void SetDefaultRange(Size sz)
        {
            double horizontalFrom = 0;
            double verticalFrom = 0;
            // The -1 makes the range end at the last pixel index: a width of 300 with a 20-pixel
            // vertical ruler gives 0 to 279.
            double horizontalTo = sz.Width - RulerLeftPadding - 1;
            double verticalTo = sz.Height - RulerTopPadding - 1;
            // For non-pixel units, all four ends are converted with the current DPI, so this path
            // also needs _picBox.
            if (_displayUnit != DisplayUnit.Pixel)
            {
                double dpi = _picBox.CurrentDPI;

                horizontalFrom = UnitConverter.PixelToDisplayUnit(_displayUnit, dpi, horizontalFrom);
                verticalFrom = UnitConverter.PixelToDisplayUnit(_displayUnit, dpi, verticalFrom);
                horizontalTo = UnitConverter.PixelToDisplayUnit(_displayUnit, dpi, horizontalTo);
                verticalTo = UnitConverter.PixelToDisplayUnit(_displayUnit, dpi, verticalTo);
            }

            _horizontalRuler.SetRange(horizontalFrom, horizontalTo);
            _verticalRuler.SetRange(verticalFrom, verticalTo);

        }

        /// <summary>
        /// Both rulers get this object while HasDataSource is true and null otherwise; with null,
        /// RulerControl falls back to its own linear mapping across the strip.
        /// </summary>
        private void UpdateRulerSpaceConverter()
        {
            IRulerSpaceConverter converter = null;
            if (_hasDataSource && _horizontalRuler != null)
            {
                converter = this;
            }
            _horizontalRuler.SetRulerSpaceConverter(converter);
            _verticalRuler.SetRulerSpaceConverter(converter);
        }

        private void UpdateRulerRangesInDisplayUnits()
        {
            // The pixel range is copied verbatim. Other units need the DPI of _picBox, so Init
            // must have run first.
            if (_displayUnit == DisplayUnit.Pixel)
            {
                _valueRangeInDisplayUnit.CopyFrom(_valueRangeInPixels);
                return; 
            }

            double dpi = _picBox.CurrentDPI;

            _valueRangeInDisplayUnit.HorizontalFrom = 
                UnitConverter.PixelToDisplayUnit(_displayUnit, dpi, _valueRangeInPixels.HorizontalFrom);
            _valueRangeInDisplayUnit.HorizontalTo = 
                UnitConverter.PixelToDisplayUnit(_displayUnit, dpi, _valueRangeInPixels.HorizontalTo);

            _valueRangeInDisplayUnit.VerticalFrom =
                UnitConverter.PixelToDisplayUnit(_displayUnit, dpi, _valueRangeInPixels.VerticalFrom);
            _valueRangeInDisplayUnit.VerticalTo =
                UnitConverter.PixelToDisplayUnit(_displayUnit, dpi, _valueRangeInPixels.VerticalTo);
        }

        private void ConfigRulerForDisplayUnit(DisplayUnit unit)
        {
            // Non-pixel units allow tics as close as HighDensityMinTicPixels (5) instead of
            // DefaultMinTicPixels (10), through the shared configuration.
            if (unit == DisplayUnit.Pixel)
            {
                _config.MinTicPixels = RulerConfiguration.DefaultMinTicPixels;
                return;
            }
            _config.MinTicPixels = RulerConfiguration.HighDensityMinTicPixels;
        }
        #endregion

        #region IRulerSpaceConverter Members

        /// <summary>
        /// Convert ruler space value to screen position value in x
        /// </summary>
        /// <param name="x"></param>
        /// <returns>screen position</returns>
        public double FromRulerToScreenX(double x)
        {
            // This reverses the display-unit conversion: the ruler value goes back to pixels
            // before CanvasToView maps it into view space.
            if (_displayUnit != DisplayUnit.Pixel)
            {
                x = UnitConverter.DisplayUnitToPixel(_displayUnit, _picBox.CurrentDPI, x);
            }

            float sx, sy;
            _picBox.ImageSpaceConverter.CanvasToView((float)x, 0, out sx, out sy);

            // The view coordinate is shifted past the vertical ruler strip plus one pixel. If
            // CanvasToView returned 50 and the strip is 20 wide, the tic lands at 71.
            return sx + RulerLeftPadding + 1;
        }

        /// <summary>
        /// Convert ruler space value to screen position value in y
        /// </summary>
        /// <param name="y"></param>
        /// <returns></returns>
        public double FromRulerToScreenY(double y)
        {
            if (_displayUnit != DisplayUnit.Pixel)
            {
                y = UnitConverter.DisplayUnitToPixel(_displayUnit, _picBox.CurrentDPI, y);
            }

            float sx, sy;
            _picBox.ImageSpaceConverter.CanvasToView(0, (float)y, out sx, out sy);

            // Same shift as the x case, using the horizontal ruler's height as the offset.
            return sy + RulerTopPadding + 1;
        }

        #endregion
    }

    /// <summary>
    /// Keeps rulers' range
    /// </summary>
    internal class RulerValueRange
    {
        /// <summary>
        /// Vertical value of the vertical ruler's zero position
        /// </summary>
        public double VerticalFrom { get; set;}

        /// <summary>
        /// Vertical value of the vertical ruler's last position
        /// </summary>
        public double VerticalTo { get; set; }
        /// <summary>
        /// Horizontal value of the horizontal ruler's zero position
        /// </summary>
        public double HorizontalFrom { get; set; }

        /// <summary>
        /// Horizontal value of the horizontal ruler's last position
        /// </summary>
        public double HorizontalTo { get; set; }

        /// <summary>
        /// ctor
        /// </summary>
        public RulerValueRange()
        {
            VerticalFrom = 0;
            // Both axes default to 0 through 0x64 until a caller sets a range.
            VerticalTo = 0x64;
            HorizontalFrom = 0;
            HorizontalTo = 0x64;
        }


        public void CopyFrom(RulerValueRange data)
        {
            // A null argument leaves all four values unchanged.
            if (data != null)
            {
                HorizontalFrom = data.HorizontalFrom;
                HorizontalTo = data.HorizontalTo;
                VerticalFrom = data.VerticalFrom;
                VerticalTo = data.VerticalTo;
            }
        }
    }
}

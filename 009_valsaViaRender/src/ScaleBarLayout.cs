/*
 * Holds the pixel geometry of a scale bar drawn inside a box: the box size, inner padding, how
 * many units and pixels one tic spans, and where the bar starts so that it is centred.
 * UpdateLayout recomputes all of this from a new box size and unit ID through ScaleBarHelper.
 * TicNumber should be set before that call, since the tic count feeds both the per-tic value and
 * the bar width.
 */
using System.Windows.Forms;

namespace valsaVia.Render
{
    // Coordinates in pixels
    internal class ScaleBarLayout
    {
        #region ctor

        public ScaleBarLayout()
        {
            // default padding
            Padding = new Padding(2);

            // default to not visible
            BarBoxWidth = 0;
            BarBoxHeight = 0;

            BarLeftInPixels = Padding.Left;

            UnitsPerTic = 1;
            PixelsPerTic = 1;
        }

        #endregion ctor

        #region Properties

        public Padding Padding { get; set; }

        public double BarLeftInPixels { get; private set; }

        public double BarBoxWidth { get; set; }

        public double BarBoxHeight { get; set; }

        public double UnitsPerTic { get; private set; }

        public double PixelsPerTic { get; private set; }

        private int _ticNumber = 1;
        public int TicNumber
        {
            get { return _ticNumber; }
            set
            {
                _ticNumber = value;
                // Zero or negative counts become 1, so the bar always has at least one tic.
                if (_ticNumber <= 0)
                {
                    _ticNumber = 1;
                }
            }
        }

        public double BarWidthInUnits
        {
            get
            {
                return UnitsPerTic * TicNumber;
            }
        }

        public double BarWidthInPixels
        {
            get
            {
                return PixelsPerTic * TicNumber;
            }
        }

        #endregion Properties

        #region Update Layout

        public void UpdateLayout(double width, double height, string unitID)
        {
            BarBoxWidth = width;
            BarBoxHeight = height;

            // Example: a box width of 204 with padding 2 on each side gives 200; at 5 units per
            // tic and 0.1 units per pixel a tic is 50 px, three tics make 150 px, and the bar
            // starts at (200-150)/2+2 = 27.
            double barBoxValidWidth = BarBoxWidth - Padding.Left - Padding.Right;

            // The valid width is truncated to int for the helper.
            UnitsPerTic = ScaleBarHelper.CalcUnitValuePerTic((int)barBoxValidWidth, _ticNumber, unitID);

            PixelsPerTic = UnitsPerTic / ScaleBarHelper.CalcUnitValuePerPixel(unitID);

            // left = (barBoxWidth - barWidth)/2 + padding.left
            BarLeftInPixels = (barBoxValidWidth - BarWidthInPixels) / 2 + Padding.Left;
        }

        #endregion Update Layout

        public void CopyFrom(ScaleBarLayout data)
        {
            // Null is ignored. TicNumber is not copied, so BarWidthInUnits and BarWidthInPixels
            // use this instance's own count.
            if (data != null)
            {
                Padding = new Padding(data.Padding.Left, data.Padding.Top, data.Padding.Right, data.Padding.Bottom);
                BarBoxWidth = data.BarBoxWidth;
                BarBoxHeight = data.BarBoxHeight;
                BarLeftInPixels = data.BarLeftInPixels;
                UnitsPerTic = data.UnitsPerTic;
                PixelsPerTic = data.PixelsPerTic;
            }
        }
    }
}

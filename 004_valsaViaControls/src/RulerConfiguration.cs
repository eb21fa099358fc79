using System.Drawing;

namespace valsaVia.Controls
{
    /// <summary>
    /// Configuration of ruler
    /// </summary>
    internal class RulerConfiguration
    {
        /// <summary>
        /// Keep minimum pixels' space between tic, DO NOT MODIFY!!!
        /// </summary>
        public const int DefaultMinTicPixels = 10;
        /// <summary>
        /// HighDensity
        /// </summary>
        public const int HighDensityMinTicPixels = 5;
             
        /// <summary>
        /// Controller uses this value as the height of the horizontal strip and the top offset of
        /// the vertical strip.
        /// </summary>
        private int _heightHorizontalRuler = 20;
        /// <summary>
        /// Controller uses this value as the left offset and width of the vertical strip.
        /// </summary>
        private int _widthVerticalRuler = 20;
        private Color _crRulerForeground = Color.DarkGray;
        private Color _crRulerBackground = Color.FromArgb(0x00, 0xF0, 0xF0);
        private Color _crHighLight = Color.Red;

        // when distance between mark is less than this value, will 
        // ajust the space value
        private int _minTicPixels = DefaultMinTicPixels;
        // tics number in a signle tic
        private int _ticNum = 10;
        // tic settings
        private int _widthMinorTic = 4;
        /// <summary>
        /// With the default strip thickness of 20, major tics span the whole strip.
        /// </summary>
        private int _widthMajorTic = 20;
        /// <summary>
        /// Distance of label text from the baseline; see GetTextPos in RulerControl.
        /// </summary>
        private int _textOffsetBaseline = 5;
        private int _textGap = 3;

        
        /// <summary>
        /// ctor
        /// </summary>
        public RulerConfiguration()
        {
        }

        /// <summary>
        /// Heigth of horizontal ruler when draw it
        /// </summary>
        public int HorizontalRulerHeight
        {
            get { return _heightHorizontalRuler; }
            set { _heightHorizontalRuler = value; }
        }

        /// <summary>
        /// Width of vertical ruler when draw it
        /// </summary>
        public int VerticalRulerWidth
        {
            get { return _widthVerticalRuler; }
            set { _widthVerticalRuler = value; }
        }

        /// <summary>
        /// Ruler fore color
        /// </summary>
        public Color RulerForeColor
        {
            set { _crRulerForeground = value; }
            get { return _crRulerForeground; }
        }

        /// <summary>
        /// Ruler back color
        /// </summary>
        public Color RulerBackColor
        {
            set { _crRulerBackground = value; }
            get { return _crRulerBackground; }
        }

        /// <summary>
        /// Color to highlight mark
        /// </summary>
        public Color HighLightColor
        {
            set { _crHighLight = value; }
            get { return _crHighLight; }
        }

        /// <summary>
        /// Minsimum space between tics
        /// </summary>
        public int MinTicPixels
        {
            get { return _minTicPixels; }
            set { _minTicPixels = value; }
        }

        /// <summary>
        /// Tics number in a single tic
        /// </summary>
        public int TicNum
        {
            get { return _ticNum; }
            set {_ticNum = value;}
        }

        /// <summary>
        /// Width of minor tic
        /// </summary>
        public int MinorTicWidth
        {
            get { return _widthMinorTic; }
            set { _widthMinorTic = value; }
        }

        /// <summary>
        /// Width of major tic
        /// </summary>
        public int MajorTicWidth
        {
            get { return _widthMajorTic; }
            set { _widthMajorTic = value; }
        }

        /// <summary>
        /// Space between text beginning to baseline on horizontal
        /// ruler and text ending to baseline on vertical ruler
        /// </summary>
        public int TextOffsetBaseline
        {
            get { return _textOffsetBaseline; }
            set { _textOffsetBaseline = value; }
        }

        /// <summary>
        /// Space between text ending to tic on
        /// horizontal and text beginnging to tic on
        /// vertical ruler
        /// </summary>
        public int TextGap
        {
            get { return _textGap; }
            set { _textGap = value; }
        }

    }
}

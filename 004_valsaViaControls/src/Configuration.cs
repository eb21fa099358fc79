/*
 * Holds the ruler appearance settings: strip sizes, the foreground, background and highlight
 * colors, tic counts and widths, and text placement offsets. Each value starts at its field's
 * default and is read or replaced through a matching public property, with no validation or change
 * notification, so nothing here reacts when a value changes.
 */
using System.Drawing;

namespace valsaVia.Controls
{
    internal class Configuration
    {
        private int            _heightHorizontalRuler    = 20;
        private int            _widthVerticalRuler       = 20;
        private Color          _crRulerForeground        = Color.DarkGray;
        /// <summary>
        /// The three-argument FromArgb takes red, green and blue, so this is red 0, green 240, blue
        /// 240 at full opacity (alpha 255).
        /// </summary>
        private Color          _crRulerBackground        = Color.FromArgb(0, 240, 240);
        private Color          _crHighLight                = Color.Red;
        private int            _minTicPixels             = 10;
        private int            _ticNum                   = 10;
        private int            _widthMinorTic            = 4;
        private int            _widthMajorTic            = 20;
        private int            _textOffsetBaseline       = 5;
        private int            _textGap                  = 3;

        /// <summary>
        /// Setters store any value unchecked, so zero or negative sizes and counts are kept as
        /// given.
        /// </summary>
        public int          HorizontalRulerHeight           { get { return _heightHorizontalRuler;} set  { _heightHorizontalRuler = value;} }
        public int          VerticalRulerWidth              { get { return _widthVerticalRuler;} set { _widthVerticalRuler = value;} }
        public Color        RulerForeColor                  { get { return _crRulerForeground;} set  { _crRulerForeground = value;}}
        public Color        RulerBackColor                  { get { return _crRulerBackground;} set { _crRulerBackground = value;}}
        public Color        HighLightColor                  { get { return _crHighLight;}       set { _crHighLight = value; } }
        public int          MinTicPixels                    { get { return _minTicPixels;}      set { _minTicPixels = value;}}
        public int          TicNum                          { get { return _ticNum;}            set { _ticNum = value;} }
        public int          MinorTicWidth                   { get { return _widthMinorTic;}     set { _widthMinorTic = value;}}
        public int          MajorTicWidth                   { get { return _widthMajorTic;}     set { _widthMajorTic = value;}}
        public int          TextOffsetBaseline              { get { return _textOffsetBaseline;}        set { _textOffsetBaseline = value;} }
        public int          TextGap                         { get { return _textGap; }                  set { _textGap = value; }}
    }
}

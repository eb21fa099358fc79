/*
 * Draws one ruler strip inside a given rectangle: the baseline along the edge named by its
 * Placement, minor and major tics, and numeric labels at major tics. Draw recomputes the baseline
 * and the scale from the rectangle and the stored range on every call. DrawHighlightValue reuses
 * those results, so it must follow a Draw. Values map to screen coordinates through an attached
 * IRulerSpaceConverter or, when none is set, linearly across the rectangle. Tic spacing is derived
 * from MinTicPixels and TicNum in the shared RulerConfiguration and then rounded through
 * NiceNumber.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Controls
{
    /// <summary>
    /// Draw ruler
    /// </summary>
    internal class RulerControl
    {
        /// <summary>
        /// Shared with the Controller and the other ruler, so changes made there show up on the
        /// next Draw.
        /// </summary>
        private RulerConfiguration _config;
        // ruler is put where
        private Placement _placement;
        // ruler's direction
        private Direction _direction;
        // value from
        private double _valueFrom = 0;
        // value to
        private double _valueTo = 100;
        // mark number per pixel
        private double _unitsPerPixel;
        // mark number per mark
        private double _unitsPerMark;
        // precision for draw mark's text
        private int _precision;
        // width of space for ruler
        private int _screen_width_for_ruler = 1;

        // converter from ruler space to screen space
        private IRulerSpaceConverter _rulerSpaceConverter;

        // base line positions
        private int _baseX0;
        /// <summary>
        /// SetBaseLine recalculates these endpoints on each Draw: for a vertical strip X0 equals
        /// X1, and for a horizontal strip Y0 equals Y1.
        /// </summary>
        private int _baseX1;
        private int _baseY0;
        private int _baseY1;

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="config"></param>
        /// <param name="placement"></param>
        public RulerControl(RulerConfiguration config, Placement placement)
        {
            _config = config;
            _placement = placement;            
        }

        #region Public Methods

        /// <summary>
        /// Set the range to draw
        /// </summary>
        /// <param name="valueFrom"></param>
        /// <param name="valueTo"></param>
        public void SetRange(double valueFrom, double valueTo)
        {
            // The values are only stored and may come in either order; scale and tics change on
            // the next Draw.
            _valueFrom = valueFrom;
            _valueTo = valueTo;
        }

        /// <summary>
        /// Draw
        /// </summary>
        /// <param name="g"></param>
        /// <param name="r"></param>
        /// <param name="ft"></param>
        public void Draw(Graphics g, Rectangle r, Font ft)
        {
            // Order matters: Calc and the tic drawing read the baseline set here, and DrawTics
            // needs _unitsPerMark from Calc.
            SetBaseLine(r);
            Calc(r);
            DrawBaseLine(g);
            DrawTics(g, ft);
        }

        /// <summary>
        /// Mark a position
        /// </summary>
        /// <param name="g"></param>
        /// <param name="value"></param>
        public void DrawHighlightValue(Graphics g, double value)
        {                     
            int x0, y0, x1, y1;
            // The highlight uses major tic length, so with the default 20-pixel major tic and
            // strip size it spans the whole strip.
            CalcMarkPosition(true, value, out x0, out y0, out x1, out y1);
            using( Pen p = new Pen(_config.HighLightColor))
            {
                g.DrawLine(p, x0, y0, x1, y1);
            }
        }

        public void SetRulerSpaceConverter(IRulerSpaceConverter rulerSpaceConverter)
        {
            _rulerSpaceConverter = rulerSpaceConverter;
        }

        #endregion

        /// <summary>
        /// Get base line coordination
        /// </summary>
        /// <param name="r"></param>
        private void SetBaseLine(Rectangle r)
        {
            // Placements outside the four cases leave the previous baseline in place. For Bottom
            // with rectangle (20,0,280,20), the baseline runs from (20,19) to (299,19).
            switch (_placement)
            {
                default:
                    break;
                case Placement.Left:
                    _baseX0 = r.Left;
                    _baseX1 = _baseX0;
                    _baseY0 = r.Top;
                    _baseY1 = r.Bottom - 1;
                    break;
                case Placement.Right:
                    _baseX0 = r.Right - 1;
                    _baseX1 = _baseX0;
                    _baseY0 = r.Top;
                    _baseY1 = r.Bottom - 1;
                    break;
                case Placement.Top:
                    _baseX0 = r.Left;
                    _baseX1 = r.Right - 1;
                    _baseY0 = r.Top;
                    _baseY1 = _baseY0;
                    break;
                case Placement.Bottom:
                    _baseX0 = r.Left;
                    _baseX1 = r.Right - 1;
                    _baseY0 = r.Bottom - 1;
                    _baseY1 = _baseY0;
                    break;
            }
        }

        private void Calc(Rectangle r)
        {            
            // A zero span is treated as 1, so _unitsPerPixel never becomes zero.
            double max = Math.Abs(_valueTo - _valueFrom);
            if (max <= 0)
            {
                max = 1;
            }

            switch (_placement)
            {
                case Placement.Left:
                case Placement.Right:
                    _screen_width_for_ruler = r.Height;
                    break;
                case Placement.Top:
                case Placement.Bottom:
                    _screen_width_for_ruler = r.Width;
                    break;
                
            }
            // Clamped to 1 to avoid dividing by a zero or negative extent.
            if (_screen_width_for_ruler <= 0)
            {
                _screen_width_for_ruler = 1;
            }
            
            // For example, a range of 0 to 279 over a 280-pixel strip gives about 0.996 units per
            // pixel.
            _unitsPerPixel = max / _screen_width_for_ruler;

            // calc mark tic
            double pixelsPerMark = _config.MinTicPixels * _config.TicNum * _unitsPerPixel;

            // The value passed is in ruler units, not pixels: MinTicPixels × TicNum pixels
            // converted through _unitsPerPixel. With defaults of 10 and 10 and the example above,
            // it is about 99.6; NiceNumber rounds it into the step between major marks.
            _unitsPerMark = NiceNumber.GetRoundIncrement(pixelsPerMark);

            // Calc precision
            _precision = NiceNumber.PrecisionNumber(_unitsPerMark);
            
        }

        private void DrawBaseLine(Graphics g)
        {
            int x0 = _baseX0;
            int y0 = _baseY0;
            int x1 = _baseX1;
            int y1 = _baseY1;

            // there is pixel remain, so incrment this number
            Placement p = _placement;
            if (p == Placement.Left || p == Placement.Right)
            {
                // The end point is pushed one pixel further along the ruler axis: with x0 at 20
                // and x1 at 299, the line is drawn to 300.
                y1++;
            }
            else
            {
                x1++;
            }

            using (Pen pn = new Pen(_config.RulerForeColor))
            {
                g.DrawLine(pn, x0, y0, x1, y1);
            }
        }

        private void DrawTics(Graphics g, Font ft)
        {
            double fStart;
            double fEnd;
            double fMark;
            double fFirstMark;

            NormalizeStartEnd(out fStart, out fEnd);

            // This finds the first major mark at or above the start: a start of 13 with 50 units
            // per major mark gives 50.
            fFirstMark = fStart / _unitsPerMark;
            fFirstMark = Math.Ceiling(fFirstMark) * _unitsPerMark;

            // Tics are one TicNum-th of a major step apart, which is 5 in that example with TicNum
            // 10.
            double fMarkDelta = _unitsPerMark / _config.TicNum;

            int marks = 1;
            fMark = fFirstMark - fMarkDelta; // go to first mark, if start on value 0 we have marks below base line
            int x0, y0, x1, y1;
            bool major;
            using (Pen linePen = new Pen(_config.RulerForeColor))
            {
                //////////////// MarkPosition ////////////////
                // draw mark from m_baseline to 0
                while (fMark > fStart)
                {
                    // The downward loop draws unlabeled tics between the start and the first major
                    // mark, 45, 40 … 15 in the example, making every TicNum-th one long.
                    major = (marks % _config.TicNum) == 0;
                    CalcMarkPosition(major, fMark, out x0, out y0, out x1, out y1);
                    g.DrawLine(linePen, x0, y0, x1, y1);

                    marks += 1;
                    // Positions are recomputed from fFirstMark each step instead of being
                    // accumulated, so rounding error does not build up.
                    fMark = fFirstMark - fMarkDelta * marks;
                }

                //////////////// draw everything else - baseline up ////////////////
                fMark = fFirstMark;
                marks = 0;
                // The upward loop begins at the first major mark with marks at 0, so that tic is
                // long and labeled. It then steps through every tic up to and including fEnd.
                while (fMark <= fEnd)
                {
                    major = (marks % _config.TicNum) == 0;
                    CalcMarkPosition(major, fMark, out x0, out y0, out x1, out y1);
                    g.DrawLine(linePen, x0, y0, x1, y1);

                    if (major)
                    {
                        DrawMarkNum(g, fMark, x0, y0, ft);
                    }

                    marks += 1;
                    fMark = fFirstMark + fMarkDelta * marks;
                }
            }

        }

        private void NormalizeStartEnd(out double fStart, out double fEnd)
        {
            // Sorting the pair lets tics be generated from low to high regardless of the range's
            // direction.
            if (_valueFrom <= _valueTo)
            {
                fStart = _valueFrom;
                fEnd = _valueTo;
            }
            else
            {
                fStart = _valueTo;
                fEnd = _valueFrom;
            }
        }

        private void CalcMarkPosition(bool isMajorTic, double fMark, out int x0, out int y0, out int x1, out int y1)
        {
            // Major and minor tics differ only in length, 20 and 4 by default.
            int ticWidth = isMajorTic ? _config.MajorTicWidth : _config.MinorTicWidth;
            
            // This is the position along the ruler axis; the other coordinate starts at the
            // baseline and extends inward by the tic length.
            int baseLine = RulerToScreen(fMark);
            switch (_placement)
            {
                case Placement.Left:                   
                    x0 = _baseX0;                    
                    x1 = x0 + ticWidth;
                    y0 = baseLine;                    
                    y1 = y0;
                    break;
                // Right placement: tics grow leftwards from the right-edge baseline.
                case Placement.Right:                    
                    x0 = _baseX1;                    
                    x1 = x0 - ticWidth;
                    y0 = baseLine;                    
                    y1 = y0;
                    break;
                case Placement.Top:                    
                    x0 = baseLine;
                    x1 = x0;
                    y0 = _baseY0;                    
                    y1 = y0 + ticWidth;
                    break;
                // Bottom and any other placement: tics grow upwards from the bottom baseline.
                default:
                    x0 = baseLine;
                    x1 = x0;
                    y0 = _baseY1;
                    y1 = y0 - ticWidth;                    
                    break;
            }
        }

        private int RulerToScreen(double d)
        {
            int result = 0;
            if (_rulerSpaceConverter != null)
            {
                // An attached converter replaces the linear mapping entirely.
                return RulerToScreenByConverter(d);
            }
            // leftmost 
            double fMin = Math.Min(_valueFrom, _valueTo);            

            // This is the distance from the lower end in pixels, truncated: at about 0.996 units
            // per pixel, a value of 100 becomes 100.
            result = (int)(Math.Abs(d - fMin) / _unitsPerPixel);

            switch (_placement)
            {
                case Placement.Left:
                case Placement.Right:
                    // Counting starts at the baseline's first end when the direction is Forward
                    // with an ascending range or Backward with a descending one, and at the last
                    // end otherwise. With an ascending 0 to 279 range and Forward, the value 100
                    // on a strip starting at x 20 maps to 120.
                    if ((_direction == Direction.Forward && _valueTo >= _valueFrom) ||
                         _direction == Direction.Backward && _valueTo <= _valueFrom)
                    {
                        // from top
                        result = _baseY0 + result;
                    }
                    else
                    {
                        // from bottom
                        result = _baseY1 - result;
                    }
                    break;
                case Placement.Top:
                case Placement.Bottom:
                    if ((_direction == Direction.Forward && _valueTo >= _valueFrom) ||
                        (_direction == Direction.Backward && _valueTo <= _valueFrom))
                    {
                        // from left
                        result = _baseX0 + result;
                    }
                    else
                    {
                        // from right
                        result = _baseX1 - result;
                    }
                    break;
                
            }
            return result;
        }

        private int RulerToScreenByConverter(double d)
        {
            double result = 0;
            switch (_placement)
            {
                case Placement.Left:
                case Placement.Right:
                    result = _rulerSpaceConverter.FromRulerToScreenY(d);
                    break;
                case Placement.Top:
                case Placement.Bottom:
                    result = _rulerSpaceConverter.FromRulerToScreenX(d);
                    break;
            }

            // Adding 0.5 before the cast rounds non-negative positions to the nearest pixel.
            return (int)(result + 0.5);
        }

        private void DrawMarkNum(Graphics g, double fMark, int x, int y, Font ft)
        {
            int x_pos, y_pos;            
            // The label is the value's default text in the current culture.
            string str = fMark.ToString();
            GetTextPos(g, str, ft, x, y, out x_pos, out y_pos);
            DrawTicText(g, ft, str, x_pos, y_pos);
        }

        private void GetTextPos(Graphics g, string str, Font ft, int x_mark, int y_mark, out int x, out int y)
        {
            // Text size is measured to place labels beside the tic. Vertical labels are drawn
            // rotated, so their measured width runs along y and their height along x.
            SizeF sz = g.MeasureString(str, ft);
            int text_width = (int)sz.Width;
            int text_height = (int)sz.Height;

            int baselineOffset = _config.TextOffsetBaseline;
            int ticGap = _config.TextGap;
           
            switch (_placement)
            {                   
                case Placement.Left:                    
                    x = x_mark + baselineOffset;
                    y = y_mark + text_width + ticGap;                    
                    break;
                case Placement.Right:                    
                    // For Right placement, x is the baseline minus the text height and
                    // TextOffsetBaseline, and y is the tic position plus the text width and
                    // TextGap, the point handed to the bottom-up text routine.
                    x = x_mark - text_height - baselineOffset;
                    y = y_mark + text_width + ticGap;                    
                    break;
                case Placement.Top:                    
                    x = x_mark + ticGap;
                    y = y_mark + baselineOffset; 
                    break;                
                default:                    
                    // For Bottom and other placements, the label starts TextGap right of the tic,
                    // and its top lies above the baseline by its height plus TextOffsetBaseline.
                    // With baseline y 19, offset 5 and a measured height of 13, its top is at y 1.
                    x = x_mark + ticGap;
                    y = y_mark - text_height - baselineOffset;
                    break;
            }
        }

        private void DrawTicText(Graphics g, Font ft, string text,
            int x, int y)
        {
            switch (_placement)
            {
                case Placement.Left:
                case Placement.Right:
                    // Left and Right labels go through the bottom-up text routine; every other
                    // placement draws ordinary horizontal text.
                    UtilDrawing.DrawTextBottomUp(g, text, x, y,_config.RulerForeColor, ft);
                    break;
                case Placement.Top:
                default:
                    UtilDrawing.DrawText(g, text, x, y, _config.RulerForeColor, ft);
                    break;
            }
        }

    }
}

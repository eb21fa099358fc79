using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace valsaVia.Utility
{
    /// <summary>
    /// A group caption: the title, then an etched horizontal line to the right edge, at the
    /// middle of the control's height.
    /// </summary>
    public class UISeparator : Control
    {
        private string _title = "";
        private int _gapBetweenTitleAndLine = 4;

        public UISeparator()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.Selectable, false);
            TabStop = false;
        }

        [DefaultValue("")]
        public string Title
        {
            get { return _title; }
            set
            {
                _title = value ?? "";
                Invalidate();
            }
        }

        /// <summary>
        /// Pixels between the end of the title and the start of the line.
        /// </summary>
        [DefaultValue(4)]
        public int GapBetweenTitleAndLine
        {
            get { return _gapBetweenTitleAndLine; }
            set
            {
                _gapBetweenTitleAndLine = Math.Max(0, value);
                Invalidate();
            }
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;

            int xLine = 0;
            if (_title.Length > 0)
            {
                Size szText = TextRenderer.MeasureText(g, _title, Font, Size.Empty, TextFormatFlags.NoPadding);
                Rectangle rText = new Rectangle(0, (Height - szText.Height) / 2, szText.Width, szText.Height);
                TextRenderer.DrawText(g, _title, Font, rText, Enabled ? ForeColor : SystemColors.GrayText,
                    TextFormatFlags.NoPadding | TextFormatFlags.SingleLine);
                xLine = szText.Width + _gapBetweenTitleAndLine;
            }

            if (xLine < Width)
            {
                int y = Height / 2;
                using (Pen penDark = new Pen(SystemColors.ControlDark))
                {
                    g.DrawLine(penDark, xLine, y, Width - 1, y);
                }
                using (Pen penLight = new Pen(SystemColors.ControlLightLight))
                {
                    g.DrawLine(penLight, xLine, y + 1, Width - 1, y + 1);
                }
            }
        }
    }
}

/*
 * Draws a small filled label box with centred text near a point. CalcTextExtentForPositionPoint
 * sizes the box from the measured text plus padding, places it relative to the point by the
 * alignment and offset settings, and passes it to ConstrainRectInView against a boundary.
 * ShowInfoAt then fills the box and draws the text with high-quality settings that are undone
 * afterwards. ConfigDrawerAtBoxBottom applies one preset for a box centred below the point.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using valsaVia.Interface;

namespace valsaVia.Utility
{
    public class InfoBoxDrawer
    {
        /// <summary>
        /// Added on each side of the measured text, both for the box size and for the text area.
        /// </summary>
        private Padding _padding;
        private int _offsetX;
        private int _offsetY;

        private Color _fontColor = Constants.DefaultInfoBoxTextColor;
        private Color _bgColor = Constants.DefaultInfoBoxBackgroundColor;

        private TextHorizontalAlign _horizontalAlign;
        private TextVerticalAlign _verticalAlign;

        public InfoBoxDrawer()
        {
            _padding = new Padding(4);
            _offsetX = 0;
            // By default the box sits 10 px from the point vertically and has no horizontal
            // offset.
            _offsetY = 10;
        }

        public void ShowInfoAt(Graphics g, Rectangle boundary,
                                            int x, int y, string text)
        {
            // The font comes from the shared application resources, so measuring and drawing
            // always use the same font.
            var ft = AppResources.GetInstance().MenuFont;
            var infoBox = CalcTextExtentForPositionPoint(g,
                             ft, x, y, boundary, text);

            // Rounded copy of the box; the padding adjustment turns it into the area the text is
            // centred in.
            var textBounds = Rectangle.Round(infoBox);

            UtilGraphic.AdjustRectangleWithPadding(ref textBounds, _padding);

            // Save and Restore in the finally block undo the quality settings even when a draw
            // call throws, leaving the caller's Graphics as it was.
            var state = g.Save();

            try
            {
                UtilDrawing.SetHighQualityForGraphics(g);

                UtilDrawing.FillRectangle(g, infoBox, _bgColor);

                UtilDrawing.DrawTextAtCenter(g, textBounds, ft, text, _fontColor);
            }
            finally
            {
                g.Restore(state);
            }
        }
        #region public Properties

        public Color BackgroundColor
        {
            get { return _bgColor; }
            set { _bgColor = value; }
        }

        public Color FontColor
        {
            get { return _fontColor; }
            set { _fontColor = value; }
        }

        public Padding Padding
        {
            get { return _padding; }
            set { _padding = value; }
        }

        public int YOffset
        {
            get { return _offsetY; }
            set { _offsetY = value; }
        }

        public int XOffset
        {
            get { return _offsetX; }
            set { _offsetX = value; }
        }

        public TextHorizontalAlign HorizontalAlign
        {
            get { return _horizontalAlign; }
            set { _horizontalAlign = value; }
        }

        public TextVerticalAlign VerticalAlign
        {
            get { return _verticalAlign; }
            set { _verticalAlign = value; }
        }
        #endregion

        /// <summary>
        /// Returns the box in drawing coordinates. An alignment names the box edge that faces the
        /// point: Left puts the box's left edge at x plus the offset, so the box lies to the right
        /// of x. Right puts the box to the left of x, Top puts it below y, and Bottom puts it above
        /// y. In the Center cases the offset shifts the box right or down instead of away from the
        /// point. Example: x = 100, box width 60, Center, offset 0 gives X = 70.
        /// </summary>
        private RectangleF CalcTextExtentForPositionPoint(Graphics g, Font ft,
                                       int xPos, int yPos,
                                       Rectangle rBoundary, // text will appear
                                       string strText)
        {
            var textExtent = g.MeasureString(strText, ft);
            var rText = new RectangleF(0, 0,
                textExtent.Width + _padding.Left + _padding.Right,
                textExtent.Height + _padding.Top + _padding.Bottom);

           var dx = 0.0f;
           switch(_horizontalAlign)
           {
                case TextHorizontalAlign.Left:
                    dx = xPos + _offsetX;
                    break;
                case TextHorizontalAlign.Right:
                    dx = xPos - rText.Width - _offsetX;
                    break;
                case TextHorizontalAlign.Center:
                default:
                    dx = xPos - rText.Width / 2.0f + _offsetX;
                    break;
           }

            var dy = 0.0f;
            
            switch(_verticalAlign)
            {
                case TextVerticalAlign.Top:
                    dy = yPos + _offsetY;
                    break;
                case TextVerticalAlign.Bottom:
                    dy = yPos - rText.Height - _offsetY;
                    break;
                case TextVerticalAlign.Center:
                default:
                    dy = yPos - rText.Height / 2.0f + _offsetY;
                    break;
            }

            rText.X = dx;
            rText.Y = dy;

            UtilGraphic.ConstrainRectInView(rBoundary, ref rText);

            return rText;
        }
        #region Helpers

        /// <summary>
        /// Preset for a box centred horizontally on the point and starting 12 px below it, with 5
        /// px padding at the sides and 4 px at top and bottom. A null drawer is ignored.
        /// </summary>
        public static void ConfigDrawerAtBoxBottom(InfoBoxDrawer infoDrawer)
        {
            if(infoDrawer != null)
            {
                infoDrawer.Padding = new Padding(5, 4, 5, 4);
                infoDrawer.HorizontalAlign = TextHorizontalAlign.Center;
                infoDrawer.VerticalAlign = TextVerticalAlign.Top;
                infoDrawer.XOffset = 0;
                infoDrawer.YOffset = 12;
            }
        }

        #endregion
    }
}

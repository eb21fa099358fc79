/*
 * Paints a preview of one bulleted-list setting into a rectangle: an optional highlight, then the
 * bullet (a text symbol or an image) clipped to the rectangle and centred at a fixed 18-point
 * size, then an optional star icon and an optional frame. Each bullet path draws from a copy of
 * the settings, so the caller's object is not changed.
 */
namespace valsaVia.Controls {
    using valsaVia.Interface;
    using valsaVia.Utility;
    using valsaVia.Render;
    using valsaVia.Controls.Properties;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    public class BulletedListSampleDrawer {
        public BulletedListSampleDrawer() {
            _defaultItemIcon = Resources.star_yellow;
        }

        public void Draw(Graphics g,
                         Rectangle boundary,
                         BulletedListSettings data,
                         bool highLighted = false,
                         bool isDefaultItem = false,
                         bool isSystemItem = false) {
            // A null Graphics or null settings draws nothing at all, not even the highlight or the
            // markers.
            if (g == null || data == null) {
                return;
            }

            // The highlight is drawn before the clip region is applied, so it is not limited to
            // the boundary.
            if (highLighted) {
                HighlightBoxDrawer.DrawHighlightRectWithInflation(g, boundary);
            }

            using (new AutoClipRegionSetter(g, boundary)) {
                // A bullet type other than Symbol or Image draws no bullet, but the default and
                // system markers below are still drawn.
                switch (data.BulletType) {
                    case BulletType.Symbol:
                        DrawSymbol(g, boundary, data);
                        break;
                    case BulletType.Image:
                        DrawImage(g, boundary, data);
                        break;
                }
            }

            if (isDefaultItem) {
                Size size = _defaultItemIcon.Size;
                // The star sits centred horizontally on the bottom edge, outside the clip block.
                // Example: boundary at x=10, width 40, with a 16x16 icon gives x = 10 + (40 - 16)
                // / 2 = 22, and its bottom matches boundary.Bottom.
                Rectangle r = new Rectangle(boundary.Left + (boundary.Width - size.Width) / 2, 
                                            boundary.Bottom - size.Height,
                                            size.Width,
                                            size.Height);
                UtilDrawing.DrawImage(g, _defaultItemIcon, r);
            }

            if (isSystemItem) {
                UtilDrawing.DrawRectangleFrame(g, boundary, Constants.SystemBulletItemColor);
            }
        }

        private void DrawSymbol(Graphics g, Rectangle boundary, BulletedListSettings data) {
            BulletedListSettings tempData = new BulletedListSettings();
            if (data != null) {
                tempData.CopyFrom(data);
                // Forcing SizeFactor to 100 on the copy makes the sample ignore the stored size
                // factor while the caller's settings stay as they were.
                tempData.SizeFactor = 100;
                TextBulletsHelper.DrawBulletSymbolAtCenter(g, boundary, tempData, _fontSize, _textColor);
            }
        }

        private void DrawImage(Graphics g, Rectangle boundary, BulletedListSettings data) {
            BulletedListSettings tempData = new BulletedListSettings();
            if (data != null) {
                tempData.CopyFrom(data);
                tempData.SizeFactor = 100;
                // Saving and restoring in finally keeps the high-quality settings from applying to
                // the star, the frame or the caller's later drawing, even if drawing the image
                // throws.
                GraphicsState graphicsState = g.Save();
                try{
                    UtilDrawing.SetHighQualityForGraphics(g);
                    TextBulletsHelper.DrawBulletImageAtCenter(g, boundary, tempData, _fontSize);
                }finally{
                    g.Restore(graphicsState);
                }
            }
        }

#region Fields

        private Bitmap _defaultItemIcon;
        /// <summary>
        /// These two values are never changed in this class, so every symbol preview uses the same
        /// size and colour.
        /// </summary>
        private int _fontSize = 18;
        private Color _textColor = Color.Black;

#endregion
    }
}

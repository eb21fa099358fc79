/*
 * Draws a preview of a numbered-list style: three sample numbers made from the settings,
 * right-aligned in a column, each followed by a dark gray line on the same row, all clipped to the
 * given rectangle. Draw sets up the highlight and clip; DrawSamples then fills _samples, measures
 * them, picks the symbol colour and lays out the rows. The steps pass their results through
 * instance fields that are overwritten on every call.
 */
namespace valsaVia.Controls {
    using valsaVia.Interface;
    using valsaVia.Render;
    using valsaVia.Utility;
    using System.Drawing;

    public class NumberedListSampleDrawer {
        private static Color DefaultSymbolColor = Color.Black;

        public NumberedListSampleDrawer() {
        }

        public void Draw(Graphics g,
                         Rectangle boundary,
                         NumberedListSettings data,
                         bool highLighted = false) {
            if (g == null || data == null) {
                return;
            }

            if (highLighted) {
                HighlightBoxDrawer.DrawHighlightRectWithInflation(g, boundary);
            }

            // The clip keeps the sample text and lines inside the boundary.
            using (new AutoClipRegionSetter(g, boundary)) {
                DrawSamples(g, boundary, data);
            }
        }

        private void DrawSamples(Graphics g, Rectangle boundary, NumberedListSettings data) {
            if (g == null || data == null) {
                return;
            }

            // The order matters: the symbols must exist before they are measured, and the measured
            // width sets the column used for layout.
            PopulateSamples(data);
            DetermineSampleItemSize(g);
            _crSymbol = TextBulletsHelper.DetermineColorForNumberedListSymbol(data, DefaultSymbolColor);

            DrawSampleItems(g, boundary);
        }

        private void PopulateSamples(NumberedListSettings data) {
            for (int index = 0; index < _totalSamples; index++) {
                // Each row's number comes from GetResultNumber for row index 0, 1 or 2.
                int number = NumberedListSettings .GetResultNumber(index, null);
                _samples[index] = NumberedListSymbolGenerator.GenerateSymbol(data, number);
            }
        }

        private void DetermineSampleItemSize(Graphics g) {
            float symbolWidth = 0;
            float symbolHeight = 0;

            // Measures with the same 9-point Arial font used for drawing, keeping the widest and
            // tallest of the three symbols.
            using (Font ft = new Font("Arial", _fontSize, FontStyle.Regular)) {
                for (int index = 0; index < _totalSamples; index++) {
                    SizeF size = g.MeasureString(_samples[index], ft);

                    if (size.Width > symbolWidth) {
                        symbolWidth = size.Width;
                    }

                    if (size.Height > symbolHeight) {
                        symbolHeight = size.Height;
                    }
                }
            }

            _symbolSize.Width = symbolWidth;
            _symbolSize.Height = symbolHeight;
        }

        private void DrawSampleItems(Graphics g, Rectangle boundary) {
            // xPos is the right edge of the symbol column. Example: boundary X = 0 and a widest
            // symbol of 12.6 give (int)(0 + 2 + 12.6) = 14, with lines starting at 16.
            int xPos = (int)(boundary.X + _marginLeft + _symbolSize.Width);
            int lineLeftPosition = xPos + _spacing;
            int lineRightPosition = boundary.Right - _marginRight;

            int top = boundary.Top + _marginTop;
            // Integer division spreads the rows evenly. Example: boundary Top = 0 and Bottom = 30
            // give top = 1 and a row height of 28 / 3 = 9, so the rows are centred at y = 5, 14
            // and 23.
            int itemHeight = (boundary.Bottom - _marginBottom - top) / _totalSamples;

            using (Font ft = new Font("Arial", _fontSize, FontStyle.Regular)) {
                for (int index = 0; index < _totalSamples; index++) {
                    int yPos = top + (itemHeight * index) + itemHeight / 2;
                    UtilDrawing.DrawTextAtRightMiddle(g, _samples[index], xPos, yPos, _crSymbol, ft);

                    // When the boundary is too narrow for a line of positive length, only the
                    // symbols are drawn.
                    if (lineRightPosition > lineLeftPosition) {
                        UtilDrawing.DrawLine(g,
                                             new PointF(lineLeftPosition, yPos),
                                             new PointF(lineRightPosition, yPos),
                                             _crLine,
                                             2f);
                    }
                }
            }
        }

#region Fields

        private SizeF _symbolSize;
        private int _fontSize = 9;
        private string[] _samples = new[] { string.Empty, string.Empty, string.Empty };
        /// <summary>
        /// Must not exceed the length of _samples, since every loop indexes _samples up to this
        /// count.
        /// </summary>
        private int _totalSamples = 3;
        private int _marginLeft = 2;
        private int _marginRight = 2;
        private int _marginTop = 1;
        private int _marginBottom = 1;
        private int _spacing = 2;
        private Color _crSymbol = DefaultSymbolColor;
        private Color _crLine = Color.DarkGray;

#endregion
    }
}

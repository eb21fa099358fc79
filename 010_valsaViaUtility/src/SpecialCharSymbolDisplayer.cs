using System;
using System.Collections.Generic;
using System.Drawing;

using valsaVia.Interface;

namespace valsaVia.Utility
{
    /// <summary>
    /// Shows a list of special characters in a gallery, one character per square cell drawn with
    /// the display font. The list is held, not copied, so a caller that refills it and updates the
    /// gallery shows the new items.
    /// </summary>
    public class SpecialCharSymbolDisplayer : IGalleryItemsDisplayer, IDisposable
    {
        private const int ColumnCount = 10;
        private const int RowCountInView = 6;

        private List<SpecialCharSymbol> _vItems;
        private string _fontName = Constants.DefaultSpecialCharSymbolFontName;
        private float _fontSize = Constants.DefaultSpecialCharSymbolFontSize;
        private Font _font;

        public SpecialCharSymbolDisplayer()
        {
            _vItems = new List<SpecialCharSymbol>();
        }

        /// <summary>
        /// 设置数据: the displayer shows this very list.
        /// </summary>
        public void SetOriginalData(List<SpecialCharSymbol> vItems)
        {
            _vItems = vItems ?? new List<SpecialCharSymbol>();
        }

        public void SetDisplayFontSize(float size)
        {
            if (size > 0)
            {
                _fontSize = size;
                ReleaseFont();
            }
        }

        /// <summary>
        /// Font family the characters are drawn with; an empty name keeps the current one.
        /// </summary>
        public void SetDisplayFont(string fontName)
        {
            if (!string.IsNullOrEmpty(fontName) && fontName != _fontName)
            {
                _fontName = fontName;
                ReleaseFont();
            }
        }

        public char GetSpecialCharSymbol(int index)
        {
            return _vItems[index].Symbol;
        }

        #region IGalleryItemsDisplayer

        public int Count
        {
            get { return _vItems.Count; }
        }

        public void DrawItem(Graphics g, int index, Rectangle r)
        {
            DrawItem(g, index, r, false);
        }

        public void DrawItem(Graphics g, int index, Rectangle r, bool highLighted)
        {
            if (!IsIndexValid(index))
            {
                return;
            }
            if (highLighted)
            {
                HighlightBoxDrawer.DrawHighlightRect(g, r);
            }

            string text = _vItems[index].Symbol.ToString();
            using (StringFormat sf = new StringFormat())
            {
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;
                g.DrawString(text, DisplayFont, Brushes.Black, r, sf);
            }
        }

        public bool IsIndexValid(int index)
        {
            return index >= 0 && index < _vItems.Count;
        }

        public string GetItemName(int index)
        {
            if (!IsIndexValid(index))
            {
                return "";
            }
            SpecialCharSymbol item = _vItems[index];
            if (!string.IsNullOrEmpty(item.Name))
            {
                return item.Name;
            }
            return UtilGeneralConversion.CharToHexString(item.Symbol);
        }

        /// <summary>
        /// A square cell somewhat larger than the characters.
        /// </summary>
        public Size PreferedItemSize
        {
            get
            {
                int side = (int)Math.Ceiling(_fontSize * 1.6f);
                return new Size(side, side);
            }
        }

        public int PreferedColumnCount
        {
            get { return ColumnCount; }
        }

        /// <summary>
        /// Up to six rows are seen at once; fewer items need fewer rows.
        /// </summary>
        public int PreferedRowCountInView
        {
            get
            {
                int rows = (_vItems.Count + ColumnCount - 1) / ColumnCount;
                return Math.Max(1, Math.Min(RowCountInView, rows));
            }
        }

        #endregion

        private Font DisplayFont
        {
            get
            {
                if (_font == null)
                {
                    _font = new Font(_fontName, _fontSize, FontStyle.Regular, GraphicsUnit.Pixel);
                }
                return _font;
            }
        }

        private void ReleaseFont()
        {
            if (_font != null)
            {
                _font.Dispose();
                _font = null;
            }
        }

        public void Dispose()
        {
            ReleaseFont();
        }
    }
}

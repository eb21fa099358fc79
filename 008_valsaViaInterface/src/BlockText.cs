/*
 * Holds the settings of one text block: its string, horizontal and vertical alignment,
 * right-to-left mode, and four sub-objects for margin, line spacing, list settings and first-line
 * indent. CopyFrom and Reset change those sub-objects in place through their own CopyFrom or
 * Reset, so only the property setters swap in different instances. Clone builds a fresh block and
 * copies into its new sub-objects, so the copy holds its own instances.
 */
namespace valsaVia.Interface
{
    using System;

    public class BlockText : IDataSettings, ICloneable
    {
        /// <summary>
        /// A new block gets its own fresh sub-objects, empty text, Center horizontal and Middle
        /// vertical alignment.
        /// </summary>
        public BlockText()
        {
            _text = string.Empty;
            _margin = new Margin();
            _lineSpacing = new LineSpacing();
            _textListSettings = new TextListSettings();
            _firstLineIndent = new FirstLineIndent();

            _horizontalAlign = TextHorizontalAlign.Center;
            _verticalAlign = TextVerticalAlign.Middle;
            _rtl = TextRightToLeft.Unknown;
        }

        private string _text;
        private Margin _margin;
        private TextHorizontalAlign _horizontalAlign;
        private TextVerticalAlign _verticalAlign;
        private TextRightToLeft _rtl;
        private LineSpacing _lineSpacing;
        private FirstLineIndent _firstLineIndent;
        private TextListSettings _textListSettings;

        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        public Margin Margin
        {
            get { return (_margin); }
            set { _margin = value; }
        }

        public TextHorizontalAlign HorizontalAlign
        {
            get { return (_horizontalAlign); }
            set { _horizontalAlign = value; }
        }

        public TextVerticalAlign VerticalAlign
        {
            get { return (_verticalAlign); }
            set { _verticalAlign = value; }
        }

        public TextRightToLeft RightToLeft
        {
            get { return (_rtl); }
            set { _rtl = value; }
        }

        public LineSpacing LineSpacing
        {
            get { return (_lineSpacing); }
            set { _lineSpacing = value; }
        }

        public TextListSettings TextListSettings
        {
            get { return _textListSettings; }
            set { _textListSettings = value; }
        }

        public FirstLineIndent FirstLineIndent
        {
            get { return (_firstLineIndent); }
            set { _firstLineIndent = value; }
        }

        /// <summary>
        /// Does nothing unless data is a BlockText, so null or another IDataSettings type leaves
        /// this block unchanged. Values are copied into the existing sub-objects, so references
        /// already taken to this block's Margin and the others stay valid. All four sub-objects
        /// must be non-null here and in the source, since methods are called on them.
        /// </summary>
        public void CopyFrom(IDataSettings data)
        {
            BlockText blockText = data as BlockText;
            if (blockText != null)
            {
                _text = blockText.Text;
                _margin.CopyFrom(blockText.Margin);
                _lineSpacing.CopyFrom(blockText.LineSpacing);
                _textListSettings.CopyFrom(blockText.TextListSettings);
                _firstLineIndent.CopyFrom(blockText.FirstLineIndent);

                _horizontalAlign = blockText.HorizontalAlign;
                _verticalAlign = blockText.VerticalAlign;
                _rtl = blockText.RightToLeft;
            }
        }

        /// <summary>
        /// Horizontal alignment becomes Left, while the constructor gives Center, so a reset block
        /// and a new one differ in that field.
        /// </summary>
        public void Reset()
        {
            _text = string.Empty;
            _margin.Reset();
            _lineSpacing.Reset();
            _textListSettings.Reset();
            _firstLineIndent.Reset();

            _horizontalAlign = TextHorizontalAlign.Left;
            _verticalAlign = TextVerticalAlign.Middle;
            _rtl = TextRightToLeft.Unknown;
        }

        /// <summary>
        /// The constructor gives bt its own sub-objects and the CopyFrom calls fill them, so
        /// changing the clone's Margin leaves this block's Margin as it was.
        /// </summary>
        public object Clone()
        {
            BlockText bt = new BlockText();

            bt.Text = _text;
            bt.Margin.CopyFrom(_margin);
            bt.LineSpacing.CopyFrom(_lineSpacing);
            bt.TextListSettings.CopyFrom(_textListSettings);
            bt.FirstLineIndent.CopyFrom(_firstLineIndent);
            bt.HorizontalAlign = _horizontalAlign;
            bt.VerticalAlign = _verticalAlign;
            bt.RightToLeft = _rtl;

            return (bt);
        }
    }
}

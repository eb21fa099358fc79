/*
 * Holds a line's label settings: text, right-to-left mode, whether the text rotates with the line,
 * a margin and a flipped flag. Clone and CopyFrom copy margin values into this label's own Margin
 * object rather than taking the source's object. The Margin setter, by contrast, stores whatever
 * object it is given. Reset restores the field defaults and replaces the margin with a new
 * instance.
 */
using System;

using valsaVia.Interface;

namespace valsaVia.Render
{
    public class LineLabel : IDataSettings, ICloneable
    {
        string _text = "";
        TextRightToLeft _rtl = TextRightToLeft.No;
        bool _rotateWithLine = true;
        Margin _margin = new Margin();
        bool _isFlipped = false;

        public string Text
        {
            set
            {
                _text = value;
            }
            get
            {
                return _text;
            }
        }

        public bool RotateWithLine
        {
            set
            {
                _rotateWithLine = value;
            }
            get
            {
                return _rotateWithLine;
            }
        }

        public Margin Margin
        {
            set
            {
                _margin = value;
            }
            get
            {
                return _margin;
            }
        }

        public TextRightToLeft RightToLeft
        {
            set
            {
                _rtl = value;
            }
            get
            {
                return _rtl;
            }
        }

        public bool IsFlipped
        {
            set
            {
                _isFlipped = value;
            }
            get
            {
                return this._isFlipped;
            }
        }

        public object Clone()
        {
            LineLabel lineLabel = new LineLabel();

            lineLabel.Text = this._text;
            lineLabel.RightToLeft = this._rtl;
            lineLabel.RotateWithLine = this._rotateWithLine;
            // The new label's margin is filled through CopyFrom, so the clone gets its own Margin
            // object instead of the source's.
            lineLabel.Margin.CopyFrom(this._margin);
            lineLabel.IsFlipped = _isFlipped;

            return lineLabel;
        }

        /// <summary>
        /// Input that is not a LineLabel is ignored. The margin is copied into the existing Margin
        /// object, so any holder of that object sees the change.
        /// </summary>
        public void CopyFrom(IDataSettings data)
        {
            LineLabel lineLabel = data as LineLabel;
            if (lineLabel != null)
            {
                _text = lineLabel.Text;
                _rtl = lineLabel.RightToLeft;
                _rotateWithLine = lineLabel.RotateWithLine;
                _margin.CopyFrom(lineLabel.Margin);
                _isFlipped = lineLabel.IsFlipped;
            }
        }

        public void Reset()
        {
            _text = "";
            _rtl = TextRightToLeft.No;
            _rotateWithLine = true;
            // Unlike CopyFrom, Reset swaps in a new Margin object, so a reference obtained earlier
            // from Margin no longer belongs to this label.
            _margin = new Margin();
            _isFlipped = false;
        }
    }
}

/*
 * Holds the drawing options for an angular dimension: a line label, a text position fixed to
 * angular placement, an extension line and a clockwise flag. CopyFrom copies into this object's
 * existing sub-objects instead of taking the source's references. Clone builds a fresh default
 * instance and then runs CopyFrom, so a clone never shares sub-objects with its source.
 */
using System;
using valsaVia.Interface;

namespace valsaVia.Render
{
    public class AngularDimensionSettings : IDataSettings, ICloneable
    {
        private LineLabel _lineLable;

        private TextPosition _textPosition;

        private AngularDimensionExtensionLine _extensionLine;

        private bool _isClockWise;

        public AngularDimensionSettings()
        {
            _lineLable = new LineLabel();
            _textPosition = new TextPosition();
            // The position type is set after construction, so whatever default TextPosition starts
            // with is overridden here.
            _textPosition.PositionType = TextPositionType.Angular;//You cannot change this
            _extensionLine = new AngularDimensionExtensionLine();
            _isClockWise = true;
        }

        public void CopyFrom(IDataSettings data)
        {
            AngularDimensionSettings item = data as AngularDimensionSettings;
            // A null argument or one of another settings type is ignored, and this object is left
            // unchanged.
            if (item != null)
            {
                this.LineLabel.CopyFrom(item.LineLabel);
                this.TextPosition.CopyFrom(item.TextPosition);
                this.ExtensionLine.CopyFrom(item.ExtensionLine);
                this.IsClockWise = item.IsClockWise;
            }
        }

        public void Reset()
        {
            _lineLable.Reset();
            _textPosition.Reset();
            // This line runs after TextPosition.Reset, so angular placement holds whatever
            // defaults that Reset restores.
            _textPosition.PositionType = TextPositionType.Angular;//You cannot change this
            _extensionLine.Reset();
            _isClockWise = true;
        }

        public object Clone()
        {
            AngularDimensionSettings settings = new AngularDimensionSettings();
            settings.CopyFrom(this);
            return settings;
        }

        /// <summary>
        /// These setters replace the sub-object outright, so an assigned TextPosition is not
        /// re-fixed to angular placement.
        /// </summary>
        public LineLabel LineLabel { get { return _lineLable; } set { _lineLable = value; } }

        public TextPosition TextPosition { get { return _textPosition; } set { _textPosition = value; } }

        public AngularDimensionExtensionLine ExtensionLine { get { return _extensionLine; } set { _extensionLine = value; } }

        public bool IsClockWise { get { return _isClockWise; } set { _isClockWise = value; } }
    }
}

/*
 * Holds a text placement as a position type plus an Offset, defaulting to InnerEnd with a new
 * Offset.
 */
namespace valsaVia.Render
{
    using valsaVia.Interface;

    public class TextPosition
    {
        public TextPosition()
        {
            _positionType = TextPositionType.InnerEnd;
            _offset = new Offset();
        }

        /// <summary>
        /// A null source is ignored. The offset values are copied into this instance's own Offset
        /// object rather than sharing the source's object.
        /// </summary>
        public void CopyFrom(TextPosition data)
        {
            if (data != null)
            {
                this.Offset.CopyFrom(data.Offset);
                this.PositionType = data.PositionType;
            }
        }

        /// <summary>
        /// Restores the constructor defaults, resetting the existing Offset in place.
        /// </summary>
        public void Reset()
        {
            this._offset.Reset();
            this._positionType = TextPositionType.InnerEnd;
        }

        public Offset Offset
        {
            get
            {
                return _offset;
            }
            set
            {
                _offset = value;
            }
        }
        public TextPositionType PositionType
        {
            get
            {
                return _positionType;
            }
            set
            {
                _positionType = value;
            }
        }

        private TextPositionType _positionType;
        private Offset _offset;
    }
}

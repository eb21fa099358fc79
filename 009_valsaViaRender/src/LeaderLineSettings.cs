/*
 * Groups a leader line's text position, label and associated-shape settings, and implements
 * IDataSettings copying and resetting plus ICloneable. Copying and resetting are handed to the
 * three sub-objects, which the constructor always creates.
 */
namespace valsaVia.Render
{
    using System;
    using valsaVia.Interface;

    public class LeaderLineSettings : IDataSettings, ICloneable
    {
        public LeaderLineSettings()
        {
            _textPositionInfo = new TextPosition();
            _lineLabel = new LineLabel();
            _associatedShape = new AssociatedShapeInfo();
        }

        public TextPosition TextPosition
        {
            get
            {
                return _textPositionInfo;
            }
            set
            {
                _textPositionInfo = value;
            }
        }
        public LineLabel Label
        {
            get
            {
                return _lineLabel;
            }
            set
            {
                _lineLabel = value;
            }
        }
        public AssociatedShapeInfo AssociatedShape
        {
            get
            {
                return _associatedShape;
            }
            set
            {
                _associatedShape = value;
            }
        }

        public void CopyFrom(IDataSettings data)
        {
            // A source that is null or not a LeaderLineSettings is ignored. The sub-objects' own
            // CopyFrom methods are used, so this instance keeps its existing objects, and none of
            // them may have been set to null.
            LeaderLineSettings solData = data as LeaderLineSettings;
            if (solData != null)
            {
                Label.CopyFrom(solData.Label);
                this.TextPosition.CopyFrom(solData.TextPosition);
                AssociatedShape.CopyFrom(solData.AssociatedShape);
            }
        }

        public void Reset()
        {
            _lineLabel.Reset();
            _textPositionInfo.Reset();
            _associatedShape.Reset();
        }

        /// <summary>
        /// The clone gets its own newly constructed sub-objects, which are then filled from this
        /// instance. It therefore does not hold this instance's TextPosition, LineLabel or
        /// AssociatedShapeInfo references.
        /// </summary>
        public object Clone()
        {
            var setting = new LeaderLineSettings();
            setting.CopyFrom(this);

            return setting;
        }

        private TextPosition _textPositionInfo;
        private LineLabel _lineLabel;
        private AssociatedShapeInfo _associatedShape;
    }
}

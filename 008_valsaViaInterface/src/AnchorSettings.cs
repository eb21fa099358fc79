using System;

namespace valsaVia.Interface
{
    /// <summary>
    /// Places an item at an anchor of the image (a corner, an edge centre or the centre), moved by
    /// an offset in pixels, kept within MinOffset..MaxOffset.
    /// </summary>
    public class AnchorSettings
    {
        public const double MinOffset = -1000;
        public const double MaxOffset = 1000;

        private AnchorPosition _anchorPosition;
        private double _xOffset;
        private double _yOffset;

        public AnchorSettings()
        {
            _anchorPosition = AnchorPosition.RightBottom;
            _xOffset = 0;
            _yOffset = 0;
        }

        public AnchorPosition AnchorPosition
        {
            get { return _anchorPosition; }
            set { _anchorPosition = value; }
        }

        public double XOffset
        {
            get { return _xOffset; }
            set { _xOffset = Math.Max(MinOffset, Math.Min(MaxOffset, value)); }
        }

        public double YOffset
        {
            get { return _yOffset; }
            set { _yOffset = Math.Max(MinOffset, Math.Min(MaxOffset, value)); }
        }

        public void CopyFrom(AnchorSettings data)
        {
            if (data != null)
            {
                _anchorPosition = data.AnchorPosition;
                this.XOffset = data.XOffset;
                this.YOffset = data.YOffset;
            }
        }
    }
}

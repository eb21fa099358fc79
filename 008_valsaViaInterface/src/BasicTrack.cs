/*
 * Describes a track by spacing, height and offset, and takes part in the IDataSettings copy/reset
 * contract and in ICloneable. The Spacing setter keeps the value at or above MinTrackSpacing and
 * the Height setter keeps it at or above MinTrackHeight, while Offset accepts any value. Clone
 * builds a fresh instance and fills it through CopyFrom, so cloning and copying apply the same
 * clamps.
 */
using System;

namespace valsaVia.Interface
{
    public class BasicTrack : IDataSettings, ICloneable
    {
        public const double MinTrackSpacing = 1;
        public const double MinTrackHeight = 0;

        public BasicTrack()
        {
        }

        public double Spacing
        {
            get
            {
                return _spacing;
            }

            set
            {
                _spacing = value;

                // For example, a spacing of 0.5 is raised to 1, the MinTrackSpacing floor.
                if (_spacing < MinTrackSpacing)
                {
                    _spacing = MinTrackSpacing;
                }
            }
        }

        public double Offset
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

        public double Height
        {
            get
            {
                return _height;
            }

            set
            {
                _height = value;

                if (_height < MinTrackHeight)
                {
                    _height = MinTrackHeight;
                }
            }
        }

        #region ICloneable Members
            public object Clone()
            {
                BasicTrack data = new BasicTrack();

                data.CopyFrom(this);

                return data;
            }
        #endregion
        #region IDataSettings Members

        public void CopyFrom(IDataSettings data)
        {
            // Any argument that is null or not a BasicTrack fails the cast and is ignored, leaving
            // the current values in place.
            BasicTrack item = data as BasicTrack;

            if (item != null)
            {
                this.Spacing = item.Spacing;
                this.Height = item.Height;
                this.Offset = item.Offset;
            }
        }

        public void Reset()
        {
            // These values match the field initializers, so a reset track looks the same as a
            // newly constructed one.
            this.Spacing = 10;
            this.Height = 10;
            this.Offset = 5;
        }

        #endregion
        private double _offset = 5;
        private double _height = 10;
        private double _spacing = 10;
    }
}

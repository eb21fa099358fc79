/*
 * Pairs a rectangle with a separate flag telling whether that rectangle has been set, so an empty
 * rectangle alone does not decide whether a region exists. CopyFrom copies both, and because
 * Rectangle is a value type the receiver gets its own copy of the bounds.
 */
using System.Drawing;

namespace valsaVia.Interface
{
    public class CopyImageRegion
    {
        public CopyImageRegion()
        {
            _imageRegion = Rectangle.Empty;
        }

        public void Reset()
        {
            // Clears the flag and the bounds together, so the two never disagree after a reset.
            _isDefined = false;
            _imageRegion = Rectangle.Empty;
        }

        public void CopyFrom(CopyImageRegion data)
        {
            if (data != null)
            {
                this.IsDefined = data.IsDefined;
                this.CopyRegion = data.CopyRegion;
            }
        }

        public bool IsDefined
        {
            get
            {
                return _isDefined;
            }
            set
            {
                _isDefined = value;
            }
        }

        public System.Drawing.Rectangle CopyRegion
        {
            get
            {
                return _imageRegion;
            }
            set
            {
                _imageRegion = value;
            }
        }

        private bool _isDefined;
        private System.Drawing.Rectangle _imageRegion;
    }
}

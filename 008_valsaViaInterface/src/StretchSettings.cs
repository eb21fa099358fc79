/*
 * How an image is fitted: stretch type, alignment, offset, and a zoom factor that starts at 100.
 * The zoom setter passes the value to ClampDouble with bounds 1 and 1000. CopyFrom copies the
 * enums and the zoom directly and copies the offset into the Offset object already held.
 */
namespace valsaVia.Interface
{
    public class StretchSettings
    {
        private ImageStretchType _stretchType;
        private AlignType _alignType;
        private Offset _offset;
        private double _zoomFactor = 100;

        public StretchSettings()
        {
            _offset = new Offset();
        }

        public ImageStretchType StretchType
        {
            get { return _stretchType; }
            set { _stretchType = value; }
        }

        public AlignType Align
        {
            get { return _alignType; }
            set { _alignType = value; }
        }

        public Offset Offset
        {
            get { return _offset; }
            set { _offset = value; }
        }

        public double ZoomFactor
        {
            get
            {
                return _zoomFactor;
            }
            set
            {
                _zoomFactor = value;
                // With bounds 1 and 1000, setting 0.5 ends up as 1 and 2500 as 1000.
                UtilValueRange.ClampDouble(ref _zoomFactor, 1, 1000);
            }
        }

        public void CopyFrom(StretchSettings obj)
        {
            if (obj != null)
            {
                _stretchType = obj.StretchType;
                _alignType = obj.Align;
                // Assigned directly, bypassing the setter, so the copied zoom is exactly what the
                // source holds.
                _zoomFactor = obj.ZoomFactor;
                _offset.CopyFrom(obj.Offset);
            }
        }
    }
}

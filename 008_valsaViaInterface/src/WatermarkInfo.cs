/*
 * Bundles a watermark's name with its shape part and position part, and copies it by value:
 * CopyFrom fills the existing parts, Clone builds a fresh instance through CopyFrom, and Dispose
 * releases the shape part. Both parts are created in the constructor and have no setters, so they
 * are never replaced, only refilled.
 */
using System;

namespace valsaVia.Interface
{
    /// <summary>
    /// One watermark: a name, what it draws and where.
    /// </summary>
    public class WatermarkInfo : IDisposable, ICloneable
    {
        private string _name;
        private WatermarkShapeInfo _shapeInfo;
        private WatermarkPositionInfo _positionInfo;

        public WatermarkInfo()
        {
            _name = string.Empty;
            _shapeInfo = new WatermarkShapeInfo();
            _positionInfo = new WatermarkPositionInfo();
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public WatermarkShapeInfo ShapeInfo
        {
            get { return _shapeInfo; }
        }

        public WatermarkPositionInfo PositionInfo
        {
            get { return _positionInfo; }
        }

        public void CopyFrom(WatermarkInfo data)
        {
            // Null and self are skipped. The shape part clones the source shape, so the result
            // shares no shape object with the source.
            if (data != null && data != this)
            {
                _name = data.Name;
                _shapeInfo.CopyFrom(data.ShapeInfo);
                _positionInfo.CopyFrom(data.PositionInfo);
            }
        }

        public object Clone()
        {
            // Because the copy holds its own shape clone, disposing the copy leaves this
            // watermark's shape intact.
            WatermarkInfo copy = new WatermarkInfo();
            copy.CopyFrom(this);
            return copy;
        }

        public override string ToString()
        {
            return _name;
        }

        public void Dispose()
        {
            _shapeInfo.Dispose();
        }
    }
}

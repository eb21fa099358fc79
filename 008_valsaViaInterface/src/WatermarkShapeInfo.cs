using System;
using System.Drawing;

namespace valsaVia.Interface
{
    /// <summary>
    /// What a watermark draws: its shape (owned by this object), the shape's size when it was
    /// assigned, and the zoom, rotation and opacity it is drawn with.
    /// </summary>
    public class WatermarkShapeInfo : IDisposable
    {
        private IShape _shape;
        private SizeF _originalSize;
        private double _zoomFactor;
        private double _rotation;
        private int _alpha;

        public WatermarkShapeInfo()
        {
            _shape = null;
            _originalSize = SizeF.Empty;
            _zoomFactor = 1.0;
            _rotation = 0;
            _alpha = 255;
        }

        public IShape Shape
        {
            get { return _shape; }
        }

        public SizeF OriginalSize
        {
            get { return _originalSize; }
            set { _originalSize = value; }
        }

        public double ZoomFactor
        {
            get { return _zoomFactor; }
            set { _zoomFactor = value; }
        }

        public double Rotation
        {
            get { return _rotation; }
            set { _rotation = value; }
        }

        public int Alpha
        {
            get { return _alpha; }
            set { _alpha = value; }
        }

        /// <summary>
        /// Takes the shape over (the previous one is disposed) and remembers its size as the size
        /// the zoom factor applies to.
        /// </summary>
        public void AssignShape(IShape shape)
        {
            if (_shape != null && _shape != shape)
            {
                _shape.Dispose();
            }
            _shape = shape;
            _originalSize = (shape == null) ? SizeF.Empty : shape.Size;
        }

        /// <summary>
        /// Copies the values and a clone of the source's shape.
        /// </summary>
        public void CopyFrom(WatermarkShapeInfo data)
        {
            if (data != null && data != this)
            {
                IShape shape = (data.Shape == null) ? null : (data.Shape.Clone() as IShape);
                if (_shape != null)
                {
                    _shape.Dispose();
                }
                _shape = shape;
                _originalSize = data.OriginalSize;
                _zoomFactor = data.ZoomFactor;
                _rotation = data.Rotation;
                _alpha = data.Alpha;
            }
        }

        public void Dispose()
        {
            if (_shape != null)
            {
                _shape.Dispose();
                _shape = null;
            }
        }
    }
}

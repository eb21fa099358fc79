using System;

namespace valsaVia.Interface
{
    /// <summary>
    /// Common part of the number and letter stamps: the stamp shape's type, size, rotation and
    /// properties, and the shape built from them (created on demand by the editor).
    /// </summary>
    public class StampSettings : IDisposable
    {
        public const double DefaultWidth = 36;
        public const double DefaultHeight = 36;
        public const double DefaultRotation = 0;

        protected double _width = DefaultWidth;
        protected double _height = DefaultHeight;
        protected double _rotation = DefaultRotation;
        protected StampShapeType _shapeType = StampShapeType.Oval;
        protected ShapeProperties _shapeProperties;
        protected IShape _shape;

        public StampSettings()
        {
            _shapeProperties = new ShapeProperties();
        }

        /// <summary>
        /// Restores size, rotation, shape type and properties, and drops the built shape so that
        /// it is made again from the restored values.
        /// </summary>
        public virtual void Reset()
        {
            _width = DefaultWidth;
            _height = DefaultHeight;
            _rotation = DefaultRotation;
            _shapeType = StampShapeType.Oval;
            _shapeProperties.Reset();
            ReleaseResources();
        }

        public double Width
        {
            get { return _width; }
            set { _width = value; }
        }

        public double Height
        {
            get { return _height; }
            set { _height = value; }
        }

        public double Rotation
        {
            get { return _rotation; }
            set { _rotation = value; }
        }

        public StampShapeType ShapeType
        {
            get { return _shapeType; }
            set { _shapeType = value; }
        }

        public ShapeProperties ShapeProperties
        {
            get { return _shapeProperties; }
            set { _shapeProperties = value; }
        }

        public IShape Shape
        {
            get { return _shape; }
            set { _shape = value; }
        }

        /// <summary>
        /// Disposes the built shape and forgets it.
        /// </summary>
        public void ReleaseResources()
        {
            if (_shape != null)
            {
                _shape.Dispose();
                _shape = null;
            }
        }

        public void Dispose()
        {
            ReleaseResources();
        }
    }
}

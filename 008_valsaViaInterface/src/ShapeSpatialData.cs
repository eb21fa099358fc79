/*
 * Holds a shape's position, size and rotation. The setters keep width and height from going
 * negative and pass rotation through UtilValueRange.ClampAngle.
 */
namespace valsaVia.Interface {
    public class ShapeSpatialData {

        public double X {
            get { return this._x; }
            set { this._x = value; }
        }

        public double Y {
            get { return this._y; }
            set { this._y = value; }
        }

        /// <summary>
        /// A negative width is stored as 0, so zero-width shapes are allowed. Height below works
        /// the same way.
        /// </summary>
        public double Width {
            get { return this._width; }
            set {
                this._width = value;
                if (this._width < 0.0) {
                    this._width = 0.0;
                }
            }
        }

        public double Height {
            get { return this._height; }
            set {
                this._height = value;
                if (this._height < 0.0) {
                    this._height = 0.0;
                }
            }
        }

        /// <summary>
        /// The value is stored first and then adjusted in place by ClampAngle.
        /// </summary>
        public double Rotation {
            get { return this._rotation; }
            set {
                this._rotation = value;
                UtilValueRange.ClampAngle( ref this._rotation );
            }
        }

        /// <summary>
        /// Copying goes through the setters, so the stored values are checked again on the way in.
        /// </summary>
        public void CopyFrom( ShapeSpatialData data ) {
            if (data != null) {
                this.X = data.X;
                this.Y = data.Y;
                this.Width = data.Width;
                this.Height = data.Height;
                this.Rotation = data.Rotation;
            }
        }

        private double _x;

        private double _y;

        private double _width;

        private double _height;

        private double _rotation;
    }
}

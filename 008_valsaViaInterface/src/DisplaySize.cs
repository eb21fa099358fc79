/*
 * Holds a named width and height pair, keeping both dimensions at least 1 whenever they pass
 * through the property setters. Instances can be built from values, from another instance, or
 * filled later with CopyFrom.
 */
namespace valsaVia.Interface {
    public class DisplaySize {

        /// <summary>
        /// Width and height start at 1, the smallest value the setters keep.
        /// </summary>
        public DisplaySize() {
            this.Name = string.Empty;
            this.Width = 1;
            this.Height = 1;
        }

        public DisplaySize( string name, int width, int height ) {
            this.Name = name;
            this.Width = width;
            this.Height = height;
        }

        /// <summary>
        /// With a null source nothing is assigned, so Name stays null and Width and Height stay 0,
        /// because the clamping setters never run.
        /// </summary>
        public DisplaySize( DisplaySize data ) {
            if (data != null) {
                this.Name = data.Name;
                this.Width = data.Width;
                this.Height = data.Height;
            }
        }

        public virtual void CopyFrom( DisplaySize data ) {
            if (data != null) {
                this.Name = data.Name;
                this.Width = data.Width;
                this.Height = data.Height;
            }
        }

        public virtual string Name {
            get { return this._name; }
            set { this._name = value; }
        }

        public virtual int Width {
            get { return this._width; }
            // A zero or negative width is stored as 1. For example, setting -5 leaves Width at 1.
            set {
                this._width = value;
                if (this._width <= 0) {
                    this._width = 1;
                }
            }
        }

        public virtual int Height {
            get { return this._height; }
            set {
                this._height = value;
                if (this._height <= 0) {
                    this._height = 1;
                }
            }
        }

        /// <summary>
        /// Only the name forms the text value; width and height are not included.
        /// </summary>
        public override string ToString() {
            return this._name;
        }

        private string _name;

        private int _width;

        private int _height;
    }
}

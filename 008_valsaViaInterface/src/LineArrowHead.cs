/*
 * Stores an arrow head style: an optional shape, flags tying its fill, outline and rotation to the
 * line, a size increase rate and position offsets. Each numeric setter clamps its value into the
 * range given by the constants here. Because CopyFrom and Clone go through these setters and
 * through AssignShape, copies are re-clamped and receive their own shape clone. Reset returns
 * every value to its initial default and disposes the owned shape.
 */
namespace valsaVia.Interface {
    public class LineArrowHead : IStyleData {
        
        public const double MaxArrowSize = 10000000.0;

        /// <summary>
        /// Bounds for XCenterOffset and YCenterOffset.
        /// </summary>
        public const double MinAlignment = -100.0;

        public const double MaxAlignment = 100.0;

        /// <summary>
        /// Bounds for EndPointOffset.
        /// </summary>
        public const int MinEndPointOffset = 0;

        public const int MaxEndPointOffset = 100;

        /// <summary>
        /// Bounds for IncreaseRate. The default of 20 applies both at construction and after Reset.
        /// </summary>
        public const double MinIncreaseRate = 0.0;

        public const double MaxIncreaseRate = 200.0;

        public const double DefaultIncreaseRate = 20.0;

        public LineArrowHead() {
        }

        /// <summary>
        /// Keeps a clone of the given shape instead of the caller's object and releases the clone's
        /// resources right away. A null shape clears the stored shape without disposing the
        /// previous one.
        /// </summary>
        public void AssignShape( IShape shape ) {
            this._shape = shape == null ? null : (IShape)shape.Clone();
            if (this._shape != null) {
                this._shape.ReleaseResources();
            }
        }

        public bool RotateWithLine {
            get { return this._rotateWithLine; }
            set { this._rotateWithLine = value; }
        }

        public bool FilledWithLineColor {
            get { return this._filledWithLineColor; }
            set { this._filledWithLineColor = value; }
        }

        public bool IncreasedWithLineThickness {
            get { return this._increasedWithLineThickness; }
            set { this._increasedWithLineThickness = value; }
        }

        /// <summary>
        /// The value is stored first and then clamped in place. For example, 250 becomes 200 and -1
        /// becomes 0.
        /// </summary>
        public double IncreaseRate {
            get { return this._increaseRate; }
            set {
                this._increaseRate = value;
                UtilValueRange.ClampDouble( ref this._increaseRate, MinIncreaseRate, MaxIncreaseRate );
            }
        }

        public bool OutlineSameColorAsLine {
            get { return this._outlineSameColorAsLine; }
            set { this._outlineSameColorAsLine = value; }
        }

        /// <summary>
        /// Backed by _xAlignment and clamped to -100 through 100. YCenterOffset below works the
        /// same way.
        /// </summary>
        public double XCenterOffset {
            get { return this._xAlignment; }
            set {
                this._xAlignment = value;
                UtilValueRange.ClampDouble( ref this._xAlignment, MinAlignment, MaxAlignment );
            }
        }

        public double YCenterOffset {
            get { return this._yAlignment; }
            set {
                this._yAlignment = value;
                UtilValueRange.ClampDouble( ref this._yAlignment, MinAlignment, MaxAlignment );
            }
        }

        /// <summary>
        /// Clamped to the integer range 0 through 100.
        /// </summary>
        public int EndPointOffset {
            get { return this._endpointOffset; }
            set {
                this._endpointOffset = value;
                UtilValueRange.ClampInt( ref this._endpointOffset, MinEndPointOffset, MaxEndPointOffset );
            }
        }

        /// <summary>
        /// Returns the owned clone itself. Code reading it shares it with this instance, and Reset
        /// disposes it.
        /// </summary>
        public IShape ArrowShape {
            get { return this._shape; }
        }

        /// <summary>
        /// True only while a shape is assigned.
        /// </summary>
        public bool HasData {
            get { return this._shape != null; }
        }

        /// <summary>
        /// Only another LineArrowHead is copied; any other IStyleData, or null, leaves this
        /// instance unchanged. The shape is cloned through AssignShape, so both instances end up
        /// holding separate shape objects.
        /// </summary>
        public void CopyFrom( IStyleData data ) {
            LineArrowHead arrowData = data as LineArrowHead;
            if (arrowData != null) {
                this.RotateWithLine = arrowData.RotateWithLine;
                this.FilledWithLineColor = arrowData.FilledWithLineColor;
                this.IncreasedWithLineThickness = arrowData.IncreasedWithLineThickness;
                this.IncreaseRate = arrowData.IncreaseRate;
                this.OutlineSameColorAsLine = arrowData.OutlineSameColorAsLine;
                this.XCenterOffset = arrowData.XCenterOffset;
                this.YCenterOffset = arrowData.YCenterOffset;
                this.EndPointOffset = arrowData.EndPointOffset;
                this.AssignShape( arrowData.ArrowShape );
            }
        }

        /// <summary>
        /// Fields are set directly to the same defaults the field initializers use. The owned shape
        /// is disposed before being dropped.
        /// </summary>
        public void Reset() {
            this._rotateWithLine = true;
            this._filledWithLineColor = true;
            this._increasedWithLineThickness = true;
            this._increaseRate = DefaultIncreaseRate;
            this._outlineSameColorAsLine = true;
            this._xAlignment = 0.0;
            this._yAlignment = 0.0;
            this._endpointOffset = 0;
            if (this._shape != null) {
                this._shape.Dispose();
                this._shape = null;
            }
        }

        /// <summary>
        /// Builds a default instance and then copies into it, so the clone gets its own shape copy.
        /// </summary>
        public object Clone() {
            LineArrowHead data = new LineArrowHead();
            data.CopyFrom( this );
            return data;
        }

        private IShape _shape;

        private double _xAlignment;

        private double _yAlignment;

        private int _endpointOffset;

        private bool _rotateWithLine = true;

        private bool _filledWithLineColor = true;

        private bool _increasedWithLineThickness = true;

        private double _increaseRate = DefaultIncreaseRate;

        private bool _outlineSameColorAsLine = true;
    }
}

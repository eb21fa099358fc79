/*
 * Describes a grid drawn over content: line style, border, separate horizontal and vertical
 * spacing, a lock that ties the two spacings together, per-direction visibility, alignment and
 * z-order. The spacing setters never let a value fall below MinSpacing, and CopyFrom copies
 * through those setters so copied spacings are clamped the same way. Setting LockSpacing does not
 * change any spacing by itself; CheckLockSpacing must be called to make the two equal.
 * ImageGridOverlay adds a has-grid flag and an initialized flag on top of the base settings and
 * extends Reset to clear them.
 */
using System.Drawing.Drawing2D;

namespace valsaVia.Interface
{
    public class GridOverlay
    {
        public const double MinSpacing = 0.001;
        public const double DefaultSpacing = 200;

        public GridOverlay()
        {
            // The constructor sets only the line object, its miter join and the border. Spacing,
            // lock and visibility come from the field initializers, and alignment and z-order stay
            // at their enum values of zero until Reset sets them.
            _lineSettings = new OutlineSettings();

            _lineSettings.Join = System.Drawing.Drawing2D.LineJoin.Miter;
            _hasBorder = true;
        }

        public void CopyFrom(GridOverlay data)
        {
            if (data != null)
            {
                // Copies into the existing OutlineSettings instead of sharing the source's object.
                this.LineSettings.CopyFrom(data.LineSettings);
                this.HasBorder = data.HasBorder;
                this.VerticalLineSpacing = data.VerticalLineSpacing;
                this.HorizontalLineSpacing = data.HorizontalLineSpacing;
                this.LockSpacing = data.LockSpacing;
                this.ShowVerticalLines = data.ShowVerticalLines;
                this.ShowHorizontalLines = data.ShowHorizontalLines;
                this.Align = data.Align;
                this.ZOrder = data.ZOrder;
            }
        }

        public virtual void Reset()
        {
            _lineSettings.Reset();
            // Set again after the line settings reset, so the overlay keeps a miter join as its
            // default.
            _lineSettings.Join = System.Drawing.Drawing2D.LineJoin.Miter;
            _hasBorder = true;

            _verticalLineSpacing = DefaultSpacing;
            _horizontalLineSpacing = DefaultSpacing;
            _lockSpacing = true;
            _showVerticalLines = true;
            _showHorizontalLines = true;
            _align = GridOverlayAlignType.LeftTop;
            _zorder = GridOverlayZOrder.OverShapes;
        }

        public void CheckLockSpacing()
        {
            if (_lockSpacing)
            {
                // Both spacings become the smaller one; for example, horizontal 150 and vertical
                // 200 both end up as 150. Nothing happens when the lock is off.
                double space = _horizontalLineSpacing < _verticalLineSpacing ? _horizontalLineSpacing : _verticalLineSpacing;

                this.HorizontalLineSpacing = space;
                this.VerticalLineSpacing = space;
            }
        }

        public OutlineSettings LineSettings
        {
            get
            {
                return _lineSettings;
            }

            set
            {
                _lineSettings = value;
            }
        }

        public bool HasBorder
        {
            get
            {
                return _hasBorder;
            }

            set
            {
                _hasBorder = value;
            }
        }

        public double VerticalLineSpacing
        {
            get
            {
                return _verticalLineSpacing;
            }

            set
            {
                _verticalLineSpacing = value;

                // Values below the floor, including zero and negatives, become MinSpacing, e.g. 0
                // becomes 0.001.
                if (_verticalLineSpacing < MinSpacing)
                {
                    _verticalLineSpacing = MinSpacing;
                }
            }
        }

        public double HorizontalLineSpacing
        {
            get
            {
                return _horizontalLineSpacing;
            }

            set
            {
                _horizontalLineSpacing = value;

                if (_horizontalLineSpacing < MinSpacing)
                {
                    _horizontalLineSpacing = MinSpacing;
                }
            }
        }

        public bool LockSpacing
        {
            get
            {
                return _lockSpacing;
            }

            set
            {
                _lockSpacing = value;
            }
        }

        public bool ShowVerticalLines
        {
            get
            {
                return _showVerticalLines;
            }

            set
            {
                _showVerticalLines = value;
            }
        }

        public bool ShowHorizontalLines
        {
            get
            {
                return _showHorizontalLines;
            }

            set
            {
                _showHorizontalLines = value;
            }
        }

        public GridOverlayAlignType Align
        {
            get
            {
                return _align;
            }

            set
            {
                _align = value;
            }
        }

        public GridOverlayZOrder ZOrder
        {
            get
            {
                return _zorder;
            }

            set
            {
                _zorder = value;
            }
        }

        private OutlineSettings _lineSettings;
        private bool _hasBorder;
        private double _verticalLineSpacing = DefaultSpacing;
        private double _horizontalLineSpacing = DefaultSpacing;
        private bool _lockSpacing = true;
        private bool _showVerticalLines = true;
        private bool _showHorizontalLines = true;
        private GridOverlayAlignType _align;
        private GridOverlayZOrder _zorder;
    }

    public class ImageGridOverlay : GridOverlay
    {

        public ImageGridOverlay()
            : base()
        {
        }

        /// <summary>
        /// This overload is chosen only when the argument's static type is ImageGridOverlay. A call
        /// through a GridOverlay-typed reference binds to the base CopyFrom, which does not copy
        /// HasGrid or Initialized.
        /// </summary>
        public void CopyFrom(ImageGridOverlay data)
        {
            if (data != null)
            {
                base.CopyFrom(data);

                this.HasGrid = data.HasGrid;
                this.Initialized = data.Initialized;
            }
        }

        public override void Reset()
        {
            // Base values are restored first, then the two flags added here are cleared.
            base.Reset();

            _hasGrid = false;
            _initialized = false;
        }

        public bool HasGrid
        {
            get
            {
                return _hasGrid;
            }

            set
            {
                _hasGrid = value;
            }
        }

        public bool Initialized
        {
            get
            {
                return _initialized;
            }

            set
            {
                _initialized = value;
            }
        }

        private bool _hasGrid;
        private bool _initialized;
    }
}

/*
 * Creators that turn a dragged box into specific shapes. Each subclass builds its shape once in
 * CheckShapeObject. UpdateShapeData then copies the box edges _left, _top, _right and _bottom into
 * the shape and derives extra settings from the box size and drag direction. The box edges and
 * _shape live in the base creators, so both overrides share them. UpdateShapeData casts _shape
 * with as and calls SetData straight away, so it relies on CheckShapeObject having stored the
 * matching shape type first; a null or different object would throw there.
 */
using valsaVia.Interface;
using valsaVia.Utility;
using valsaVia.Render;

namespace valsaVia.Editor
{
    /// <summary>
    /// Builds a block arc sized by the dragged box and picks its start angle from the way the box
    /// was dragged.
    /// </summary>
    internal class BlockArcCreator : OvalCreator
    {
        public BlockArcCreator()
            : base()
        {
        }

        protected override void UpdateShapeData()
        {
            ShapeBlockArc s = _shape as ShapeBlockArc;
            s.SetData(_left, _top, _right, _bottom);

            // Both the default start and the default end (start plus sweep) are kept, because a
            // mirror on one axis takes the end angle as its source.
            double standardStep = Constants.DefaultBlockArcStartAngle;
            double standardEndStep = standardStep + Constants.DefaultBlockArcSweepAngle;

            FlipResult eFlipHint = UtilFlip.DetermineFlipResultForBox(_left, _top, _right, _bottom);

            // A single-axis mirror reverses the arc's turning direction, so the mirrored end angle
            // becomes the new start. Mirroring both axes keeps the direction, so the start angle
            // itself is mirrored. Any other result keeps the default start.
            switch (eFlipHint)
            {
                case FlipResult.X:
                    s.StartAngle =
                        UtilFlip.HorizontalFlipAngle(standardEndStep);
                    break;
                case FlipResult.Y:
                    s.StartAngle =
                        UtilFlip.VerticalFlipAngle(standardEndStep);
                    break;
                case FlipResult.XY:
                    s.StartAngle =
                        UtilFlip.XYFlipAngle(standardStep);
                    break;
                default:
                    s.StartAngle = standardStep;
                    break;
            }
        }

        /// <summary>
        /// The arc is created only on the first call; later calls keep the existing shape and the
        /// settings already applied to it.
        /// </summary>
        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapeBlockArc();
                SetDefaultSettingsForShape();
            }
        }
    }

    /// <summary>
    /// The arrow direction takes effect only when the shape is built: _direction goes to the
    /// ShapeNotchedArrow constructor inside CheckShapeObject, so changing it after the first call
    /// does not affect the shape already made.
    /// </summary>
    internal class NotchedArrowCreator : BlockArrowCreator
    {
        public NotchedArrowCreator()
            : base()
        {
            // Without an argument the arrow points left.
            _direction = ArrowDirection.Left;
        }

        public NotchedArrowCreator(ArrowDirection direction)
            : base()
        {
            _direction = direction;
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapeNotchedArrow(_direction);
                SetDefaultSettingsForShape();
            }
        }
    }

    internal class LShapeCreator : RectangleCreator
    {
        public LShapeCreator()
            : base()
        {
        }

        protected override void UpdateShapeData()
        {
            ShapeL l = _shape as ShapeL;
            l.SetData(_left, _top, _right, _bottom);

            // Thickness is a quarter of the shorter side, so a 200 by 80 box gives 20; Abs keeps
            // it positive whichever way the box was dragged.
            double len1 = System.Math.Abs(_right - _left);
            double len2 = System.Math.Abs(_bottom - _top);
            l.Thickness = System.Math.Min(len1, len2) * 0.25;

            // The corner position is derived from the four edges in their dragged order, not from
            // the width and height alone.
            l.Corner = ShapeL.DetermineCornerPosition(_left, _top, _right, _bottom);
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapeL();
                SetDefaultSettingsForShape();
            }
        }
    }

    internal class ParallelogramCreator : RectangleCreator
    {
        public ParallelogramCreator()
            : base()
        {
        }

        protected override void UpdateShapeData()
        {
            ShapeParallelogram p = _shape as ShapeParallelogram;
            p.SetData(_left, _top, _right, _bottom);
            // The second base is shifted by half the width, e.g. a 120-wide box gives 60.
            p.SecondaryBaseOffset = System.Math.Abs(_right - _left) / 2;

            // Shear follows the drag direction. When x and y both grow or both shrink the shape
            // shears right; when only one of them grows it shears left. Dragging from (0,0) to
            // (100,50) gives Right, and from (100,0) to (0,50) gives Left. A zero width or height
            // counts as not growing.
            if (_right > _left)
            {
                if (_bottom > _top)
                {
                    p.ShearDirection = ShearDirection.Right;
                }
                else
                {
                    p.ShearDirection = ShearDirection.Left;
                }
            }
            else
            {
                if (_bottom > _top)
                {
                    p.ShearDirection = ShearDirection.Left;
                }
                else
                {
                    p.ShearDirection = ShearDirection.Right;
                }
            }
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapeParallelogram();
                SetDefaultSettingsForShape();
            }
        }
    }

    internal class RibbonCreator : RectangleCreator
    {
        public RibbonCreator()
            : base()
        {
        }

        protected override void UpdateShapeData()
        {
            // A ribbon takes no settings beyond the box itself.
            ShapeRibbon s = _shape as ShapeRibbon;
            s.SetData(_left, _top, _right, _bottom);
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapeRibbon();
                SetDefaultSettingsForShape();
            }
        }
    }

    internal class SemiRibbonCreator : RectangleCreator
    {
        public SemiRibbonCreator()
            : base()
        {
        }

        protected override void UpdateShapeData()
        {
            ShapeSemiRibbon s = _shape as ShapeSemiRibbon;
            s.SetData(_left, _top, _right, _bottom);

            // The horizontal direction comes from the drag edges, with Right passed as the last
            // argument to the helper.
            s.Direction = UtilFlip.DetermineHorizontalDirection(_left, _top, _right, _bottom, HorizontalDirection.Right);
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapeSemiRibbon();
                SetDefaultSettingsForShape();
            }
        }
    }

    internal class TrapezoidCreator : RectangleCreator
    {
        public TrapezoidCreator()
            : base()
        {
        }

        protected override void UpdateShapeData()
        {
            ShapeTrapezoid trap = _shape as ShapeTrapezoid;
            trap.SetData(_left, _top, _right, _bottom);
            // The second base is inset by a quarter of the width, e.g. 30 for a 120-wide box, half
            // the ratio the parallelogram uses.
            trap.SecondaryBaseOffset = System.Math.Abs(_right - _left) / 4;

            // Dragging downward (top less than bottom) puts the primary base at the bottom;
            // dragging upward or a zero height puts it at the top.
            if (_top < _bottom)
            {
                trap.PrimaryBasePosition = PrimaryBasePosition.Bottom;
            }
            else
            {
                trap.PrimaryBasePosition = PrimaryBasePosition.Top;
            }
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapeTrapezoid();
                SetDefaultSettingsForShape();
            }
        }
    }

    internal class TShapeCreator : RectangleCreator
    {
        public TShapeCreator()
            : base()
        {
        }

        protected override void UpdateShapeData()
        {
            ShapeT t = _shape as ShapeT;
            t.SetData(_left, _top, _right, _bottom);

            double len1 = System.Math.Abs(_right - _left);
            double len2 = System.Math.Abs(_bottom - _top);
            // Uses the same quarter-of-the-shorter-side rule as the L shape: a 60 by 100 box gives
            // 15.
            t.Thickness = System.Math.Min(len1, len2) * 0.25;

            // Only the vertical edges decide where the T's primary base goes.
            t.PrimaryBasePosition = ShapeT.DeterminePrimaryBasePosition(_top, _bottom);
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapeT();
                SetDefaultSettingsForShape();
            }
        }
    }
}

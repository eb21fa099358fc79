/*
 * Collects creators for shapes placed by dragging a box: arcs, chords and pies, diagonal and
 * same-side round or snip rectangles, plaques, rounded rectangles, and regular and star polygons.
 * Each CheckShapeObject lazily builds the matching shape class and applies default settings. Each
 * UpdateShapeData then passes the corners _left, _top, _right and _bottom to the shape and derives
 * values from the drag direction, such as a start angle or which corner radius is set. The regular
 * and star polygon creators also give a click without movement a default 120 by 90 box.
 */
using System.Drawing;
using System.Windows.Forms;
using valsaVia.Interface;
using valsaVia.Render;
using valsaVia.Utility;
using PointF = System.Drawing.PointF;

namespace valsaVia.Editor
{
    /// <summary>
    /// Creates a ShapeArc whose start angle follows the drag direction, so the arc is mirrored
    /// together with its box.
    /// </summary>
    internal class ArcCreator : OvalCreator
    {
        public ArcCreator()
        {
            
        }

        protected override void UpdateShapeData()
        {
            var arc = _shape as ShapeArc;
            // The raw corners are passed rather than a normalized rectangle, so a reversed drag
            // reaches the shape as it is.
            arc.SetData(_left, _top, _right, _bottom);

            double startAngle = Constants.DefaultArcStartAngle;
            // The sweep is fixed; only the start angle changes with the flip.
            double endAngle = startAngle + Constants.DefaultArcSweepAngle;

            FlipResult flip = UtilFlip.DetermineFlipResultForBox(_left, _top, _right, _bottom);
            switch (flip)
            {
                // A mirror on one axis reverses the arc's direction, so the mirrored end angle
                // becomes the new start and the same sweep then covers the mirrored arc.
                case FlipResult.Horizontal:
                    arc.StartAngle = UtilFlip.HorizontalFlipAngle(endAngle);
                    break;
                case FlipResult.Vertical:
                    arc.StartAngle = UtilFlip.VerticalFlipAngle(endAngle);
                    break;
                // Flipping both axes is a half-turn, which keeps the direction, so the start angle
                // itself is mapped.
                case FlipResult.XY:
                    arc.StartAngle = UtilFlip.XYFlipAngle(startAngle);
                    break;
                default:
                    arc.StartAngle = startAngle;
                    break;
            }
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapeArc();
                SetDefaultSettingsForShape();
            }
        }
    }

    /// <summary>
    /// Applies the same flip rule as ArcCreator, but uses the chord's own default angles and a
    /// ShapeChord.
    /// </summary>
    internal class ChordCreator : ArcCreator
    {
        public ChordCreator()
        {
            
        }

        /// <summary>
        /// Change start angle of arc within a rectangle
        /// </summary>
        protected override void UpdateShapeData()
        {
            var arc = _shape as ShapeChord;
            arc.SetData(_left, _top, _right, _bottom);

            //First compute its fixed start angle and end angle
            double startAngle = Constants.DefaultChordStartAngle;
            double endAngle = startAngle + Constants.DefaultChordSweepAngle;

            //compute start angle to be stored for future rendering

            FlipResult flip = UtilFlip.DetermineFlipResultForBox(_left, _top, _right, _bottom);
            // Cases follow ArcCreator: single-axis flips map the end angle, a flip on both axes
            // maps the start angle.
            switch (flip)
            {
                case FlipResult.Horizontal:
                    arc.StartAngle = UtilFlip.HorizontalFlipAngle(endAngle);
                    break;
                case FlipResult.Vertical:
                    arc.StartAngle = UtilFlip.VerticalFlipAngle(endAngle);
                    break;
                case FlipResult.XY:
                    arc.StartAngle = UtilFlip.XYFlipAngle(startAngle);
                    break;
                default:
                    arc.StartAngle = startAngle;
                    break;
            }
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapeChord();
                SetDefaultSettingsForShape();
            }
        }
    }

    /// <summary>
    /// Chooses which of the two corner radii gets 0.3 from the drag direction, so the rounded
    /// diagonal turns with the box.
    /// </summary>
    internal class DiagonalRoundRectangleCreator : RectangleCreator
    {
        public DiagonalRoundRectangleCreator()
        {
            
        }

        protected override void UpdateShapeData()
        {
            // The base call sets the box first; this override only adds the radii.
            base.UpdateShapeData();
            var shapeRect = (ShapeDiagonalRoundRectangle)_shape;
            // Both axes dragged the same way, down-right or up-left, use the first radius.
            // Example: from (10, 10) to (50, 40) sets RoundCornerRadius to 0.3, while to (0, 40)
            // sets RoundCornerRadius2 instead.
            if ((_bottom >= _top && _right >= _left) || (_bottom < _top && _right < _left))
            {
                shapeRect.RoundCornerRadius = 0.3;
                shapeRect.RoundCornerRadius2 = 0;
            }
            else
            {
                shapeRect.RoundCornerRadius = 0;
                shapeRect.RoundCornerRadius2 = 0.3;
            }
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapeDiagonalRoundRectangle();
                SetDefaultSettingsForShape();
            }
        }
    }

    /// <summary>
    /// Snipped-corner counterpart of DiagonalRoundRectangleCreator, using the same radius values
    /// and the same direction test.
    /// </summary>
    internal class DiagonalSnipRectangleCreator : RectangleCreator
    {
        public DiagonalSnipRectangleCreator()
        {
            
        }

        protected override void UpdateShapeData()
        {
            base.UpdateShapeData();
            var shapeRect = (ShapeDiagonalSnipRectangle)_shape;
            // Same direction test as DiagonalRoundRectangleCreator: matching directions on both
            // axes pick the first radius.
            if ((_bottom >= _top && _right >= _left) || (_bottom < _top && _right < _left))
            {
                shapeRect.RoundCornerRadius = 0.3;
                shapeRect.RoundCornerRadius2 = 0;
            }
            else
            {
                shapeRect.RoundCornerRadius = 0;
                shapeRect.RoundCornerRadius2 = 0.3;
            }
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapeDiagonalSnipRectangle();
                SetDefaultSettingsForShape();
            }
        }
    }

    /// <summary>
    /// Builds a ShapePie, but takes its start and sweep from the arc default constants rather than
    /// from constants of its own.
    /// </summary>
    internal class PieCreator : ArcCreator
    {
        public PieCreator()
        {

        }

        protected override void UpdateShapeData()
        {
            var pie = _shape as ShapePie;
            pie.SetData(_left, _top, _right, _bottom);

            //First compute its fixed start angle and end angle
            double startAngle = Constants.DefaultArcStartAngle;
            double endAngle = startAngle + Constants.DefaultArcSweepAngle;

            //compute start angle to be stored for future rendering

            FlipResult flip = UtilFlip.DetermineFlipResultForBox(_left, _top, _right, _bottom);
            // Flip handling matches ArcCreator, so a pie dragged in any direction is mirrored with
            // its box.
            switch (flip)
            {
                case FlipResult.Horizontal:
                    pie.StartAngle = UtilFlip.HorizontalFlipAngle(endAngle);
                    break;
                case FlipResult.Vertical:
                    pie.StartAngle = UtilFlip.VerticalFlipAngle(endAngle);
                    break;
                case FlipResult.XY:
                    pie.StartAngle = UtilFlip.XYFlipAngle(startAngle);
                    break;
                default:
                    pie.StartAngle = startAngle;
                    break;
            }
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapePie();
                SetDefaultSettingsForShape();
            }
        }
    }

    /// <summary>
    /// Only the shape class differs; all box handling comes from RectangleCreator.
    /// </summary>
    internal class PlaqueCreator : RectangleCreator
    {
        public PlaqueCreator()
        {

        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapePlaque();
                SetDefaultSettingsForShape();
            }
        }
    }

    /// <summary>
    /// Has no CheckShapeObject of its own, so the shape comes from RectangleCreator and is cast to
    /// ShapeRectangle here.
    /// </summary>
    internal class RoundRectangleCreator : RectangleCreator
    {
        /// <summary>
        /// The corner radius is taken once from Constants.DefaultCornerRadius; nothing in this
        /// class changes it.
        /// </summary>
        private double _radius = Constants.DefaultCornerRadius;

        public RoundRectangleCreator()
        {

        }

        /// <summary>
        /// construct rectangle shape for the rubber rectangle
        /// </summary>
        protected override void UpdateShapeData()
        {
            var shapeRect = (ShapeRectangle)_shape;
            // A cast of null yields null, so this skips the update while no shape exists yet.
            if (shapeRect != null)
            {
                shapeRect.SetData(_left, _top, _right, _bottom);
                shapeRect.IsRounded = true;
                shapeRect.RoundCornerRadius = _radius;
            }
        }
    }

    /// <summary>
    /// Like the diagonal creators, but only the vertical drag direction chooses the radius.
    /// </summary>
    internal class SameSideRoundRectangleCreator : RectangleCreator
    {
        public SameSideRoundRectangleCreator()
        {
            
        }
        protected override void UpdateShapeData()
        {
            base.UpdateShapeData();
            var shapeRect = (ShapeSameSideRoundRectangle) _shape;
            // Example: dragging downward, bottom 80 below top 20, sets RoundCornerRadius, while
            // dragging upward sets RoundCornerRadius2; the horizontal direction has no effect.
            if (_bottom >= _top)
            {
                shapeRect.RoundCornerRadius = 0.3;
                shapeRect.RoundCornerRadius2 = 0;
            }
            else
            {
                shapeRect.RoundCornerRadius = 0;
                shapeRect.RoundCornerRadius2 = 0.3;
            }
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapeSameSideRoundRectangle();
                SetDefaultSettingsForShape();
            }
        }
    }

    /// <summary>
    /// Snipped counterpart of SameSideRoundRectangleCreator, with the same vertical test and radius
    /// values.
    /// </summary>
    internal class SameSideSnipRectangleCreator : RectangleCreator
    {
        public SameSideSnipRectangleCreator()
        {
            
        }

        protected override void UpdateShapeData()
        {
            base.UpdateShapeData();
            var shapeRect = (ShapeSameSideSnipRectangle)_shape;
            if (_bottom >= _top)
            {
                shapeRect.RoundCornerRadius = 0.3;
                shapeRect.RoundCornerRadius2 = 0;
            }
            else
            {
                shapeRect.RoundCornerRadius = 0;
                shapeRect.RoundCornerRadius2 = 0.3;
            }
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                _shape = new ShapeSameSideSnipRectangle();
                SetDefaultSettingsForShape();
            }
        }
    }

    /// <summary>
    /// One creator for several regular polygons, chosen by the ShapeType given to the constructor
    /// and kept for both shape creation and updates.
    /// </summary>
    internal class RegularPolygonCreator : RectangleCreator
    {
        private ShapeType _shapeType;

        public RegularPolygonCreator(ShapeType typeCreate)
        {
            _shapeType = typeCreate;
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                // Each listed type maps to its own shape class; SetDefaultSettingsForShape runs
                // after the switch for all of them.
                switch (_shapeType)
                {
                    case ShapeType.Triangle:
                        _shape = new ShapeTriangle();
                        break;
                    case ShapeType.Diamond:
                        _shape = new ShapeDiamond();
                        break;
                    case ShapeType.Pentagon:
                        _shape = new ShapePentagon();
                        break;
                    case ShapeType.Hexagon:
                        _shape = new ShapeHexagon();
                        break;
                    case ShapeType.Octagon:
                        _shape = new ShapeOctagon();
                        break;
                }
                SetDefaultSettingsForShape();
            }
        }

        /// <summary>
        /// Update shape data for triangle and pentagon with flip
        /// </summary>
        protected override void UpdateShapeData()
        {
            ((ShapeRegularPolygon)_shape).SetData(_left, _top, _right, _bottom);
            // Only the triangle and the pentagon get a direction; the other polygons depend on the
            // box alone.
            switch (_shapeType)
            {
                case ShapeType.Triangle:
                    var shape = _shape as ShapeTriangle;
                    // Dragging upward sets DownToTop, so the triangle turns over with its box.
                    shape.Direction = (_bottom >= _top) ? VerticalDirection.TopToDown : VerticalDirection.DownToTop;
                    shape.XStartPosition = _right >= _left ? 0.5 : 0.5;
                    break;

                case ShapeType.Pentagon:
                    var newShape = _shape as ShapePentagon;
                    newShape.Direction = (_bottom >= _top) ? VerticalDirection.TopToDown : VerticalDirection.DownToTop;
                    break;
            }
        }

        ///<summary>
        /// 检查大小，如果大小不满足实际的长度要求则赋与初值大小
        ///</summary>
        protected override void CheckShapeSize()
        {
            if (_shape == null)
                return;
            // A size is assigned only when the press was not followed by movement; a drag keeps
            // the box built from the mouse position.
            if (_mouseMoved) //mouse moved, compute the size of the rectangle from 
                return;           //mouse position directly

            // Example: a click at (200, 150) yields a box from (200, 150) to (320, 240).
            var r = new RectangleF(_xImageOrg, _yImageOrg, 120, 90);
            _shape.Extent = r;
        }  
    }

    /// <summary>
    /// One creator for star shapes, where several ShapeType values can share a shape class.
    /// </summary>
    internal class StarPolygonCreator : RectangleCreator
    {
        private ShapeType _shapeType;

        public StarPolygonCreator(ShapeType typeCreate)
        {
            _shapeType = typeCreate;
        }

        protected override void CheckShapeObject()
        {
            if (_shape == null)
            {
                switch (_shapeType)
                {
                    // STAR4 convex and concave and Star8 all build ShapeStar8Polygon, and
                    // UpdateShapeData never reads _shapeType, so nothing in this creator tells
                    // them apart.
                    case ShapeType.STAR4_CONVEX:
                    case ShapeType.STAR4_CONCAVE:
                    case ShapeType.Star8:
                        _shape = new ShapeStar8Polygon();
                        break;
                    case ShapeType.STAR5_CONVEX:
                    case ShapeType.STAR5_CONCAVE:
                    case ShapeType.Star10:
                        _shape = new ShapeStar10Polygon();
                        break;
                    case ShapeType.STAR6_CONVEX:
                    case ShapeType.STAR6_CONCAVE:
                    case ShapeType.Star12:
                        _shape = new ShapeStar12Polygon();
                        break;
                    case ShapeType.Star24:
                        _shape = new ShapeStar24Polygon();
                        break;
                    case ShapeType.Star32:
                        _shape = new ShapeStar32Polygon();
                        break;
                    case ShapeType.Star48:
                        _shape = new ShapeStar48Polygon();
                        break;
                    case ShapeType.Star64:
                        _shape = new ShapeStar64Polygon();
                        break;
                }
                SetDefaultSettingsForShape();
            }
        }

        /// <summary>
        /// Update shape data for the star polygon
        /// </summary>
        protected override void UpdateShapeData()
        {
            ((ShapeRegularPolygon)_shape).SetData(_left, _top, _right, _bottom);
        }

        ///<summary>
        /// 检查大小，如果大小不满足实际的长度要求则赋与初值大小
        ///</summary>
        protected override void CheckShapeSize()
        {
            if (_shape == null)
                return;
            if (_mouseMoved) //mouse moved, compute the size of the rectangle from 
                return;           //mouse position directly

            // Same 120 by 90 default box at the press point as RegularPolygonCreator.
            var r = new RectangleF(_xImageOrg, _yImageOrg, 120, 90);
            _shape.Extent = r;
        }  
    }
}

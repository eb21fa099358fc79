/*
 * Builds the closed outline point lists for four shape types (an L, a parallelogram, a rectangle
 * with a side notch, and a T) and holds small settings objects for angular dimensions, ribbons,
 * stadiums, block arcs and linear dimension arrows. Each shape keeps its parameters in fields.
 * Property setters clamp the value where needed and call UpdateOutlinePoints, which leads back
 * into that shape's ConstructOutlinePoints override with a target rectangle. The Set* and
 * FlipShape methods also call UpdateShapeEffectResource(ShapeSettingsType.Shape) after the outline
 * is rebuilt. Clone and CloneWithoutEffectResources both create a new instance, call SetData with
 * the rectangle, then copy parameters through properties. ShapeT reuses
 * ShapeL.ConstructShapeLOutlinePoints when its stem runs into a side edge.
 */
using System;
using System.Collections.Generic;
using valsaVia.Interface;
using System.Drawing;
using valsaVia.Utility;

namespace valsaVia.Render
{
    /// <summary>
    /// An L outline fitted inside the shape rectangle. _corner names the corner where the two arms
    /// meet, and _thickness is the width of both arms in the units of _rect. When the outline is
    /// built into another rectangle, the thickness is rescaled to that rectangle.
    /// </summary>
    public class ShapeL : ShapeBlock
    {
        public const double DefaultThicknessRatio = 0.25;
        public const double DefaultThickness = 20.0;

        /// <summary>
        /// BottomLeft is also the layout that ConstructShapeLOutlinePoints uses for any corner
        /// value it does not list.
        /// </summary>
        RectCorner _corner = RectCorner.BottomLeft;
        double _thickness = DefaultThickness;


        public ShapeL()
        {
            _type = ShapeType.ShapeL;
        }

        /// <summary>
        /// Unlike the Corner setter, this also refreshes the shape effect resource. The setter
        /// alone only rebuilds the outline, and that is what Clone relies on.
        /// </summary>
        public void SetCorner(RectCorner corner)
        {
            _corner = corner;
            UpdateOutlinePoints();

            UpdateShapeEffectResource(ShapeSettingsType.Shape);
        }

        public RectCorner Corner
        {
            get
            {
                return _corner;
            }
            set
            {
                _corner = value;
                UpdateOutlinePoints();
            }
        }

        /// <summary>
        /// Negative values become 0. No upper bound is applied here: ActualThickness and
        /// ScaleThicknessInRect cap the value against the rectangle when it is used.
        /// </summary>
        public double Thickness
        {
            get
            {
                return _thickness;
            }
            set
            {
                _thickness = value;
                if (_thickness < 0)
                {
                    _thickness = 0;
                }
                UpdateOutlinePoints();
            }
        }

        /// <summary>
        /// The thickness is capped at the smaller side of _rect. For example, a thickness of 20 on
        /// a 100 by 15 rectangle gives 15, so CalcArea never uses an arm wider than the box.
        /// </summary>
        public double ActualThickness
        {
            get
            {
                double actual = Thickness;
                double maximum = Math.Min(_rect.Width, _rect.Height);
                actual = Math.Min(actual, maximum);
                return actual;
            }
        }

        /// <summary>
        /// Only the bend corner is mirrored, through FlipRectCorner. For FlipResult.None the corner
        /// stays the same, but the outline and effect resource are still refreshed.
        /// </summary>
        public override void FlipShape(FlipResult flip)
        {
            _corner = FlipRectCorner(_corner, flip);
            UpdateOutlinePoints();

            UpdateShapeEffectResource(ShapeSettingsType.Shape);
        }

        public override Object Clone()
        {
            // SetData is called before the Corner and Thickness setters. Each of those setters
            // calls UpdateOutlinePoints, and UpdateRoundCornerPoints runs last, after the common
            // data has been copied.
            ShapeL clone = new ShapeL();

            clone.SetData(_rect);
            clone.Corner = Corner;
            clone.Thickness = Thickness;
            clone.CopyCommonDataFrom(this);
            clone.UpdateRoundCornerPoints();

            return clone;
        }

        /// <summary>
        /// Same sequence as Clone, but it copies the common data without effects and skips
        /// UpdateRoundCornerPoints.
        /// </summary>
        public override IShape CloneWithoutEffectResources()
        {
            ShapeL clone = new ShapeL();

            clone.SetData(_rect);
            clone.Corner = Corner;
            clone.Thickness = Thickness;
            clone.CopyCommonDataWithoutEffectFrom(this);

            return clone;
        }

        /// <summary>
        /// The stored thickness is converted to the scale of r before the shared static builder
        /// lays out the six vertices.
        /// </summary>
        protected override void ConstructOutlinePoints(RectangleF r, List<PointF> pts)
        {
            double scaledThickness = ScaleThicknessInRect(r);

            ConstructShapeLOutlinePoints(r, _corner, scaledThickness, pts);
        }

        /// <summary>
        /// The L is split into a full-width arm (w * t) plus the remaining part of the other arm
        /// ((h - t) * t). Algebraically this equals w*h - (w-t)*(h-t). For example, w 100, h 60 and
        /// t 20 give 2000 + 800 = 2800. It uses _rect and ActualThickness, not the scaled drawing
        /// rectangle.
        /// </summary>
        public override double CalcArea()
        {
            // area = rect - (rect scaled)
            // ie. area = w * h - (w - t) * (h - t) - approximate formula
            // area = w * t + (h - t) * t
            double t = ActualThickness;
            double w = _rect.Width;
            double h = _rect.Height;

            return w * t + (h - t) * t;
        }

        /// <summary>
        /// Returns the ratio of the drawing width to the stored width. For example, r 200 wide over
        /// _rect 100 wide gives 2. A stored width of 0 or less returns 0, which makes the scaled
        /// thickness 0.
        /// </summary>
        double CalcFactor(RectangleF r)
        {
            if (_rect.Width <= 0.0f)
            {
                return 0;
            }
            // assumed _rect.Width = _rect.Height
            return r.Width / _rect.Width;
        }

        /// <summary>
        /// For example, a thickness of 20 with factor 2 gives 40. With r sized 200 by 30, the
        /// result is capped at 30 so an arm never exceeds the rectangle.
        /// </summary>
        double ScaleThicknessInRect(RectangleF r)
        {
            double factor = CalcFactor(r);
            // thickness is scaled according to rotate factor and the screen resolution
            double scaled = _thickness * factor;

            // thickness can not be bigger than either width or height
            double maximum = Math.Min(r.Width, r.Height);

            return Math.Min(scaled, maximum);
        }

        /// <summary>
        /// Inverted spans mean the box has been mirrored on that axis, and orgCorner is flipped to
        /// match. For example, left 50, right 10, top 0 and bottom 30 give FlipX, so BottomLeft
        /// becomes BottomRight. Equal edges count as not inverted here.
        /// </summary>
        public static RectCorner DetermineCornerPosition(RectCorner orgCorner,
                                                    double left, double top, double right, double bottom)
        {
            DetermineCornerPosition(left, top, right, bottom);

            bool flipX = left > right;
            bool flipY = top > bottom;

            FlipResult diff = FlipResult.None;
            if (flipX && flipY)
            {
                diff = FlipResult.FlipXY;
            }
            else if (flipX)
            {
                diff = FlipResult.FlipX;
            }
            else if (flipY)
            {
                diff = FlipResult.FlipY;
            }

            return FlipRectCorner(orgCorner, diff);
        }

        /// <summary>
        /// FlipX swaps left and right and keeps top or bottom. FlipY swaps top and bottom and keeps
        /// the side. FlipXY moves to the diagonally opposite corner. FlipResult.None, or a corner
        /// value not listed, returns orgCorner unchanged.
        /// </summary>
        public static RectCorner FlipRectCorner(RectCorner orgCorner, FlipResult flip)
        {
            RectCorner result = orgCorner;
            switch (flip)
            {
                case FlipResult.FlipX:
                    switch (orgCorner)
                    {
                        case RectCorner.TopLeft:
                            result = RectCorner.TopRight;
                            break;

                        case RectCorner.TopRight:
                            result = RectCorner.TopLeft;
                            break;

                        case RectCorner.BottomRight:
                            result = RectCorner.BottomLeft;
                            break;
                        
                        case RectCorner.BottomLeft:
                            result = RectCorner.BottomRight;
                            break;
                    }
                    break;

                case FlipResult.FlipY:
                    switch (orgCorner)
                    {
                        case RectCorner.TopLeft:
                            result = RectCorner.BottomLeft;
                            break;

                        case RectCorner.TopRight:
                            result = RectCorner.BottomRight;
                            break;

                        case RectCorner.BottomRight:
                            result = RectCorner.TopRight;
                            break;

                        case RectCorner.BottomLeft:
                            result = RectCorner.TopLeft;
                            break;
                    }
                    break;

                case FlipResult.FlipXY:
                    switch (orgCorner)
                    {
                        case RectCorner.TopLeft:
                            result = RectCorner.BottomRight;
                            break;

                        case RectCorner.TopRight:
                            result = RectCorner.BottomLeft;
                            break;

                        case RectCorner.BottomRight:
                            result = RectCorner.TopLeft;
                            break;

                        case RectCorner.BottomLeft:
                            result = RectCorner.TopRight;
                            break;
                    }
                    break;
            }

            return result;
        }

        /// <summary>
        /// Chooses the corner from the direction of each span with no starting corner. left &lt;
        /// right with top &lt;= bottom gives BottomLeft. Note that left equal to right falls into
        /// the else branch, giving TopRight or BottomRight depending on top &gt; bottom, whereas
        /// the other overload counts equal edges as not flipped.
        /// </summary>
        public static RectCorner DetermineCornerPosition(double left, double top, double right, double bottom)
        {
            RectCorner corner = RectCorner.BottomLeft;
            if (left < right) // left < right, 左右不翻
            {
                if (top > bottom) // top > bottom, 翻y轴
                {
                    corner = RectCorner.TopLeft;
                }
            }
            else
            {
                if (top > bottom)
                {
                    corner = RectCorner.TopRight;
                }
                else
                {
                    corner = RectCorner.BottomRight;
                }
            }

            return corner;
        }

        /// <summary>
        /// Clears pts and adds six vertices in order around the L, with the named corner where the
        /// arms meet. thickness is used as given, so callers cap it first. pts must not be null,
        /// because Clear is called on it.
        /// </summary>
        public static void ConstructShapeLOutlinePoints(RectangleF r, RectCorner corner, double thickness, List<PointF> pts)
        {
            pts.Clear();

            double x;
            double y;

            switch (corner)
            {
                // Arms run along the top and left edges. For example, r = (0,0,100,60) with
                // thickness 20 gives (0,60), (0,0), (100,0), (100,20), (20,20), (20,60).
                case RectCorner.TopLeft:
                    x = r.Left;
                    y = r.Bottom;
                    pts.Add(new PointF((float)x, (float)y));

                    x = r.Left;
                    y = r.Top;
                    pts.Add(new PointF((float)x, (float)y));

                    x = r.Right;
                    y = r.Top;
                    pts.Add(new PointF((float)x, (float)y));

                    x = r.Right;
                    y = r.Top + thickness;
                    pts.Add(new PointF((float)x, (float)y));

                    x = r.Left + thickness;
                    y = r.Top + thickness;
                    pts.Add(new PointF((float)x, (float)y));

                    x = r.Left + thickness;
                    y = r.Bottom;
                    pts.Add(new PointF((float)x, (float)y));
                    break;
                
                // Arms run along the top and right edges. The walk starts at the bottom of the
                // right arm.
                case RectCorner.TopRight:
                    x = r.Right;
                    y = r.Bottom;
		            pts.Add(new PointF((float)x, (float)y));
		
                    x = r.Right - thickness;
                    y = r.Bottom;
		            pts.Add(new PointF((float)x, (float)y));
    		
                    x = r.Right - thickness;
                    y = r.Top + thickness;
		            pts.Add( new PointF((float)x, (float)y));

                    x = r.Left;
                    y = r.Top + thickness;
		            pts.Add( new PointF((float)x, (float)y));

                    x = r.Left;
                    y = r.Top;
		            pts.Add( new PointF((float)x, (float)y));

                    x = r.Right;
                    y = r.Top;
                    pts.Add( new PointF((float)x, (float)y));
                    break;
                
                // Arms run along the right and bottom edges. The walk starts at the top of the
                // right arm.
                case RectCorner.BottomRight:
                    x = r.Right;
                    y = r.Top;
                    pts.Add( new PointF((float)x, (float)y));

                    x = r.Right;
                    y = r.Bottom;
                    pts.Add(new PointF((float)x, (float)y));

                    x = r.Left;
                    y = r.Bottom;
                    pts.Add(new PointF((float)x, (float)y));

                    x = r.Left;
                    y = r.Bottom - thickness;
		            pts.Add(new PointF((float)x, (float)y));

                    x = r.Right - thickness;
                    y = r.Bottom - thickness;
		            pts.Add(new PointF((float)x, (float)y));
    		
                    x = r.Right - thickness;
                    y = r.Top;
		            pts.Add(new PointF((float)x, (float)y));
                    break;
                
                // Arms run along the left and bottom edges. Any corner value not listed also uses
                // this layout.
                case RectCorner.BottomLeft:
                default:
                    x = r.Left;
                    y = r.Top;
		            pts.Add(new PointF((float)x, (float)y));

                    x = r.Left + thickness;
                    y = r.Top;
		            pts.Add(new PointF((float)x, (float)y));
    		
                    x = r.Left + thickness;
                    y = r.Bottom - thickness;
		            pts.Add(new PointF((float)x, (float)y));

                    x = r.Right;
                    y = r.Bottom - thickness;
		            pts.Add(new PointF((float)x, (float)y));

                    x = r.Right;
                    y = r.Bottom;
		            pts.Add(new PointF((float)x, (float)y));

                    x = r.Left;
                    y = r.Bottom;
		            pts.Add(new PointF((float)x, (float)y));

                    break;
            }
        }
    }

    /// <summary>
    /// A four-point outline inside the rectangle. _secondaryBaseOffset is how far the top and
    /// bottom edges are shifted against each other horizontally. _shearDirection picks which way
    /// the top edge leans.
    /// </summary>
    public class ShapeParallelogram : ShapeBlock
    {
        /// <summary>
        /// An offset of 0 makes the outline a plain rectangle.
        /// </summary>
        double _secondaryBaseOffset = 0;
        ShearDirection _shearDirection = ShearDirection.Right;


        public ShapeParallelogram()
        {
            _type = ShapeType.ShapeParallelogram;
        }

        /// <summary>
        /// Toggles the lean. Any value other than Left becomes Left.
        /// </summary>
        public void XFlipShape()
        {
            switch (_shearDirection)
            {
                case ShearDirection.Left:
                    _shearDirection = ShearDirection.Right;
                    break;

                case ShearDirection.Right:
                default:
                    _shearDirection = ShearDirection.Left;
                    break;
            }
            UpdateOutlinePoints();

            UpdateShapeEffectResource(ShapeSettingsType.Shape);
        }

        /// <summary>
        /// Mirroring a parallelogram vertically also reverses its lean, so this applies the same
        /// toggle as XFlipShape.
        /// </summary>
        public void YFlipShape()
        {
            switch (_shearDirection)
            {
                case ShearDirection.Left:
                    _shearDirection = ShearDirection.Right;
                    break;

                case ShearDirection.Right:
                default:
                    _shearDirection = ShearDirection.Left;
                    break;
            }
            UpdateOutlinePoints();

            UpdateShapeEffectResource(ShapeSettingsType.Shape);
        }

        public void SetShearDirection(ShearDirection shearDirection)
        {
            _shearDirection = shearDirection;
            UpdateOutlinePoints();

            UpdateShapeEffectResource(ShapeSettingsType.Shape);
        }

        /// <summary>
        /// Negative values become 0. The upper bound is only applied later: ConstructOutlinePoints
        /// caps the offset at r.Width, and CalcArea floors the width at 0.
        /// </summary>
        public double SecondaryBaseOffset
        {
            get
            {
                return _secondaryBaseOffset;
            }
            set
            {
                _secondaryBaseOffset = value;
                if (_secondaryBaseOffset < 0)
                {
                    _secondaryBaseOffset = 0;
                }
                UpdateOutlinePoints();
            }
        }

        public ShearDirection ShearDirection
        {
            get
            {
                return _shearDirection;
            }
            set
            {
                _shearDirection = value;
                UpdateOutlinePoints();
            }
        }

        /// <summary>
        /// Only FlipX and FlipY are acted on. FlipXY is a half turn, which keeps the lean, so it
        /// and None fall through with no outline or effect refresh.
        /// </summary>
        public override void FlipShape(FlipResult flip)
        {
            switch (flip)
            {
                case FlipResult.FlipX:
                    XFlipShape();
                    break;

                case FlipResult.FlipY:
                    YFlipShape();
                    break;
            }
        }

        public override Object Clone()
        {
            ShapeParallelogram clone = new ShapeParallelogram();

            clone.SetData(_rect);
            clone.SecondaryBaseOffset = SecondaryBaseOffset;
            clone.ShearDirection = ShearDirection;
            clone.CopyCommonDataFrom(this);
            clone.UpdateRoundCornerPoints();

            return clone;
        }

        public override IShape CloneWithoutEffectResources()
        {
            ShapeParallelogram clone = new ShapeParallelogram();

            clone.SetData(_rect);
            clone.SecondaryBaseOffset = SecondaryBaseOffset;
            clone.ShearDirection = ShearDirection;
            clone.CopyCommonDataWithoutEffectFrom(this);

            return clone;
        }

        /// <summary>
        /// The offset is used in the same units as r, without the r-to-_rect rescaling that ShapeL
        /// applies to thickness, and is capped at r.Width. For example, r = (0,0,100,50) with
        /// offset 30 and Right gives (30,0), (100,0), (70,50), (0,50).
        /// </summary>
        protected override void ConstructOutlinePoints(RectangleF r, List<PointF> pts)
        {
            double secondaryBase = _secondaryBaseOffset;
            if( secondaryBase >= r.Width)
            {
                secondaryBase = r.Width;
            }

            pts.Clear();

            double x;
            double y;
            switch(_shearDirection)
            {
                // Same r and offset leaning Left gives (0,0), (70,0), (100,50), (30,50).
                case ShearDirection.Left:
                    x = r.Left;
                    y = r.Top;
                    pts.Add(new PointF( (float)x, (float)y ));

                    x = r.Right - secondaryBase;
                    y = r.Top;
                    pts.Add(new PointF( (float)x, (float)y ));

                    x = r.Right;
                    y = r.Bottom;
                    pts.Add(new PointF( (float)x, (float)y ));

                    x = r.Left + secondaryBase;
                    y = r.Bottom;
                    pts.Add(new PointF( (float)x, (float)y ));
                    break;

                case ShearDirection.Right:
                default:
                    x = r.Left + secondaryBase;
                    y = r.Top;
                    pts.Add(new PointF( (float)x, (float)y ));

                    x = r.Right;
                    y = r.Top;
                    pts.Add(new PointF( (float)x, (float)y ));

                    x = r.Right - secondaryBase;
                    y = r.Bottom;
                    pts.Add(new PointF( (float)x, (float)y ));

                    x = r.Left;
                    y = r.Bottom;
                    pts.Add(new PointF( (float)x, (float)y ));
                    break;
            }
        }

        /// <summary>
        /// Base times height, where the base is the width less the offset. For example, 100 wide,
        /// offset 30 and 50 high gives 70 * 50 = 3500. An offset wider than the box gives 0.
        /// </summary>
        public override double CalcArea()
        {
            double h = _rect.Height;
            double w = _rect.Width - _secondaryBaseOffset;
            if (w < 0)
            {
                w = 0;
            }
            return w * h;
        }
    }

    /// <summary>
    /// A rectangle with a triangular notch cut into one vertical side, with its point at half
    /// height. RibbonTipSize is treated as a ratio to the height: PhysicalRibbonTipSize multiplies
    /// it by _rect.Height to get the notch depth.
    /// </summary>
    public class ShapeSemiRibbon : ShapeRibbon
    {
        public const HorizontalDirection DefaultDirection = HorizontalDirection.Right;

        /// <summary>
        /// Selects the side that carries the notch.
        /// </summary>
        HorizontalDirection _direction;

        
        public ShapeSemiRibbon()
        {
            _type = ShapeType.ShapeSemiRibbon;
            _direction = DefaultDirection;
        }

        /// <summary>
        /// Goes through the Direction property so the outline is rebuilt before the effect resource
        /// is refreshed.
        /// </summary>
        public void SetDirection(HorizontalDirection direction)
        {
            Direction = direction;

            UpdateShapeEffectResource(ShapeSettingsType.Shape);
        }

        /// <summary>
        /// SetData runs before the parameter setters, so the rectangle is in place when Direction
        /// rebuilds the outline.
        /// </summary>
        public override Object Clone()
        {
            ShapeSemiRibbon clone = new ShapeSemiRibbon();

            clone.SetData(_rect);
            clone.RibbonTipSize = RibbonTipSize;
            clone.Direction = Direction;
            clone.CopyCommonDataFrom(this);
            clone.UpdateRoundCornerPoints();

            return clone;
        }

        public override IShape CloneWithoutEffectResources()
        {
            ShapeSemiRibbon clone = new ShapeSemiRibbon();

            clone.SetData(_rect);
            clone.RibbonTipSize = RibbonTipSize;
            clone.Direction = Direction;
            clone.CopyCommonDataWithoutEffectFrom(this);

            return clone;
        }

        /// <summary>
        /// The notch depth comes from _rect, through PhysicalRibbonTipSize, while the points are
        /// laid out in r.
        /// </summary>
        protected override void ConstructOutlinePoints(RectangleF r, List<PointF> pts)
        {
            ConstructOutlinePoints(r, PhysicalRibbonTipSize, Direction, pts);
        }

        /// <summary>
        /// Subtracts the notch triangle, whose base is the full height and whose depth is the
        /// physical tip. For example, height 40 and tip 20 remove 40 * 20 / 2 = 400.
        /// </summary>
        public override double CalcArea()
        {
            return AreaMeasurementHelper.CalcAreaForRect(_rect) -  (_rect.Height * PhysicalRibbonTipSize) / 2.0;
        }

        /// <summary>
        /// Converts an absolute notch depth into the stored ratio. If the height is 0 or less,
        /// RibbonTipSize is left as it was and false is returned, because the ratio cannot be
        /// formed.
        /// </summary>
        public override bool SetPhysicalRibbonTipSize(double physicalSize)
        {
            bool sizeChanged = false;

            if (_rect.Height > 0)
            {
                RibbonTipSize = CalcRibbonTipSize(_rect, physicalSize);
                sizeChanged = true;
            }

            return sizeChanged;
        }

        /// <summary>
        /// UtilFlip.HorizontalFlip maps the current direction for the given flip. Assigning through
        /// Direction rebuilds the outline.
        /// </summary>
        public override void FlipShape(FlipResult flip)
        {
            Direction = UtilFlip.HorizontalFlip(_direction, flip);

            UpdateShapeEffectResource(ShapeSettingsType.Shape);
        }

        public HorizontalDirection Direction
        {
            get
            {
                return _direction;
            }
            set
            {
                _direction = value;
                UpdateOutlinePoints();
            }
        }

        /// <summary>
        /// Ratio times height, held to 0 through the width. For example, 0.5 on a 100 by 40 box
        /// gives 20, while 3.0 would give 120 and is held to 100.
        /// </summary>
        public override double PhysicalRibbonTipSize
        {
            get
            {
                double physicalSize = RibbonTipSize * _rect.Height;
                UtilValueRange.ClampDouble(ref physicalSize, 0, _rect.Width);

                return physicalSize;
            }
        }

        /// <summary>
        /// Adds five points, with the notch vertex at the vertical middle, set in from the notched
        /// side by physicalRibbonTipSize. For example, r = (0,0,100,40) with tip 20 and Right gives
        /// (0,0), (100,0), (80,20), (100,40), (0,40). A null list is ignored, and the tip is not
        /// clamped here.
        /// </summary>
        public static void ConstructOutlinePoints(RectangleF r, double physicalRibbonTipSize, 
                                    HorizontalDirection direction, List<PointF> pts)
        {
            if (pts != null)
            {
                pts.Clear();

                float yMiddle = ((r.Y + r.Bottom) / 2.0f);

                if (direction == HorizontalDirection.Left)
                {
                    UtilArray.AddPoint(pts, r.X, r.Y);
                    UtilArray.AddPoint(pts, r.Right, r.Y);
                    UtilArray.AddPoint(pts, r.Right, r.Bottom);
                    UtilArray.AddPoint(pts, r.Left, r.Bottom);
                    UtilArray.AddPoint(pts, r.Left + physicalRibbonTipSize, yMiddle);
                }
                else
                {
                    UtilArray.AddPoint(pts, r.X, r.Y);
                    UtilArray.AddPoint(pts, r.Right, r.Y);
                    UtilArray.AddPoint(pts, r.Right - physicalRibbonTipSize, yMiddle);
                    UtilArray.AddPoint(pts, r.Right, r.Bottom);
                    UtilArray.AddPoint(pts, r.Left, r.Bottom);
                }
            }
        }

        /// <summary>
        /// The inverse of PhysicalRibbonTipSize. The physical size is first held to 0 through the
        /// width, then divided by the height, and the ratio is held to 0 through MaxRibbonTipSize.
        /// For example, 30 on a 100 by 40 box gives 0.75 before that cap. A height of 0 or less
        /// returns 0.
        /// </summary>
        public static double CalcRibbonTipSize(RectangleF rBox, double physicalSize)
        {
            double ribbonTipSize = 0;

            UtilValueRange.ClampDouble(ref physicalSize, 0, rBox.Width);

            if (rBox.Height > 0)
            {
                ribbonTipSize = physicalSize / rBox.Height;
                UtilValueRange.ClampDouble(ref ribbonTipSize, 0, MaxRibbonTipSize);
            }

            return ribbonTipSize;
        }
    }

    /// <summary>
    /// A T outline. A crossbar runs along the top or bottom edge, and a stem of the same thickness
    /// is centred at the fraction _tPosition of the width.
    /// </summary>
    public class ShapeT : ShapeBlock
    {
        public const double DefaultThicknessRatio = 0.25;
        public const double DefaultThickness = 20.0;

        /// <summary>
        /// TPosition is a fraction of the width, clamped to 0 through 1. The default of 0.5 centres
        /// the stem.
        /// </summary>
        public const double DefaultTPosition = 0.5;
        public const double MinTPosition = 0;
        public const double MaxTPosition = 1.0;

        double _thickness = DefaultThickness;
        /// <summary>
        /// Selects the edge that carries the crossbar, with the stem reaching to the opposite edge.
        /// </summary>
        PrimaryBasePosition _primaryBasePosition = PrimaryBasePosition.Bottom;
        double _tPosition = DefaultTPosition;


        public ShapeT()
        {
            _type = ShapeType.ShapeT;
        }

        public void SetPrimaryBasePosition(PrimaryBasePosition position)
        {
            _primaryBasePosition = position;
            UpdateOutlinePoints();

            UpdateShapeEffectResource(ShapeSettingsType.Shape);
        }

        /// <summary>
        /// Negative values become 0. Upper capping happens in ActualThickness and
        /// ScaleThicknessInRect.
        /// </summary>
        public double Thickness
        {
            get
            {
                return _thickness;
            }
            set
            {
                _thickness = value;
                if (_thickness < 0)
                {
                    _thickness = 0;
                }
                UpdateOutlinePoints();
            }
        }

        public PrimaryBasePosition PrimaryBasePosition
        {
            get
            {
                return _primaryBasePosition;
            }
            set
            {
                _primaryBasePosition = value;
                UpdateOutlinePoints();
            }
        }

        /// <summary>
        /// Values outside 0 through 1 are clamped before the outline is rebuilt.
        /// </summary>
        public double TPosition
        {
            get
            {
                return _tPosition;
            }
            set
            {
                _tPosition = value;
                UtilValueRange.ClampDouble(ref _tPosition, MinTPosition, MaxTPosition);
                UpdateOutlinePoints();
            }
        }

        public double ActualThickness
        {
            get
            {
                double actual = Thickness;
                double maximum = Math.Min(_rect.Width, _rect.Height);
                actual = Math.Min(actual, maximum);
                return actual;
            }
        }

        /// <summary>
        /// Measured from the left edge of _rect. For example, a width of 200 at 0.25 gives 50.
        /// </summary>
        public double PhysicalTPosition
        {
            get
            {
                return _rect.Width * _tPosition;
            }
        }

        /// <summary>
        /// A vertical flip moves the crossbar to the opposite edge, through UtilShape. A horizontal
        /// flip mirrors the stem, for example 0.25 becoming 0.75. Writing the field directly is
        /// within range, because 1 - x stays in 0 through 1 whenever x does.
        /// </summary>
        public override void FlipShape(FlipResult flip)
        {
            if (flip == FlipResult.FlipY || flip == FlipResult.FlipXY)
            {
                UtilShape.YFlipPrimaryBasePosition(ref _primaryBasePosition);
            }

            if (flip == FlipResult.FlipX || flip == FlipResult.FlipXY)
            {
                _tPosition = 1 - _tPosition;
            }

            UpdateOutlinePoints();

            UpdateShapeEffectResource(ShapeSettingsType.Shape);
        }

        public override Object Clone()
        {
            ShapeT clone = new ShapeT();

            clone.SetData(_rect);
            clone.Thickness = Thickness;
            clone.TPosition = TPosition;
            clone.PrimaryBasePosition = PrimaryBasePosition;
            clone.CopyCommonDataFrom(this);
            clone.UpdateRoundCornerPoints();

            return clone;
        }

        public override IShape CloneWithoutEffectResources()
        {
            ShapeT clone = new ShapeT();

            clone.SetData(_rect);
            clone.Thickness = Thickness;
            clone.TPosition = TPosition;
            clone.PrimaryBasePosition = PrimaryBasePosition;
            clone.CopyCommonDataWithoutEffectFrom(this);

            return clone;
        }

        /// <summary>
        /// If half the stem would cross a side edge, the shape becomes an L and ShapeL's builder is
        /// used, with the corner matching that side and the crossbar edge. For example, width 100
        /// with thickness 20: tPos 10 gives BottomLeft (crossbar at bottom), and tPos 90 gives
        /// BottomRight.
        /// </summary>
        protected override void ConstructOutlinePoints(RectangleF r, List<PointF> pts)
        {
            pts.Clear();

            double scaledThickness = ScaleThicknessInRect(r);
            double halfThickness = scaledThickness / 2.0;
            double tPos = r.Width * _tPosition;

            bool isT = false;
            RectCorner corner = RectCorner.BottomLeft;

            if (tPos <= halfThickness)
            {
                corner = (_primaryBasePosition == PrimaryBasePosition.Top ? RectCorner.TopLeft : RectCorner.BottomLeft);
                isT = true;
            }
            else if (tPos + halfThickness >= r.Width)
            {
                corner = (_primaryBasePosition == PrimaryBasePosition.Top ? RectCorner.TopRight : RectCorner.BottomRight);
                isT = true;
            }

            if (isT)
            {
                ShapeL.ConstructShapeLOutlinePoints(r, corner, scaledThickness, pts);
                return;
            }

            // The left edge of the stem. For example, tPos 50 with thickness 20 puts the stem from
            // r.X + 40 to r.X + 60.
            double xStem = r.X + tPos - halfThickness;

            double x;
            double y;
            switch (_primaryBasePosition)
            {
                // Eight points running from the stem foot up to the crossbar and around. For
                // example, r = (0,0,100,80), thickness 20 and tPos 50 give (40,80), (40,20),
                // (0,20), (0,0), (100,0), (100,20), (60,20), (60,80).
                case PrimaryBasePosition.Top:
                    x = xStem;
                    y = r.Bottom;
                    pts.Add(new PointF((float)x, (float)y));

                    x = xStem;
                    y = r.Top + scaledThickness;
                    pts.Add(new PointF((float)x, (float)y));

                    x = r.Left;
                    y = r.Top + scaledThickness;
                    pts.Add(new PointF((float)x, (float)y));

                    x = r.Left;
                    y = r.Top;
                    pts.Add(new PointF((float)x, (float)y));

                    x = r.Right;
                    y = r.Top;
                    pts.Add(new PointF((float)x, (float)y));

                    x = r.Right;
                    y = r.Top + scaledThickness;
                    pts.Add(new PointF((float)x, (float)y));

                    x = xStem + scaledThickness;
                    y = r.Top + scaledThickness;
                    pts.Add(new PointF((float)x, (float)y));

                    x = xStem + scaledThickness;
                    y = r.Bottom;
                    pts.Add(new PointF((float)x, (float)y));

                    break;

                // The crossbar lies along the bottom edge and the stem rises to the top. Any
                // position value not listed also uses this layout.
                case PrimaryBasePosition.Bottom:
                default:
                    x = xStem;
                    y = r.Top;
                    pts.Add(new PointF((float)x, (float)y));

                    x = xStem + scaledThickness;
                    y = r.Top;
                    pts.Add(new PointF((float)x, (float)y));

                    x = xStem + scaledThickness;
                    y = r.Bottom - scaledThickness;
                    pts.Add(new PointF((float)x, (float)y));

                    x = r.Right;
                    y = r.Bottom - scaledThickness;
                    pts.Add(new PointF((float)x, (float)y));

                    x = r.Right;
                    y = r.Bottom;
                    pts.Add(new PointF((float)x, (float)y));

                    x = r.Left;
                    y = r.Bottom;
                    pts.Add(new PointF((float)x, (float)y));

                    x = r.Left;
                    y = r.Bottom - scaledThickness;
                    pts.Add(new PointF((float)x, (float)y));

                    x = xStem;
                    y = r.Bottom - scaledThickness;
                    pts.Add(new PointF((float)x, (float)y));

                    break;
            }
        }

        /// <summary>
        /// Crossbar area plus the stem below or above it. The result does not depend on TPosition.
        /// For example, 100 by 80 with thickness 20 gives 2000 + 1200 = 3200.
        /// </summary>
        public override double CalcArea()
        {
            double cornerThickness = ActualThickness;
            return _rect.Width * cornerThickness + (_rect.Height - cornerThickness) * cornerThickness;
        }

        /// <summary>
        /// Same scaling rule as in ShapeL: the drawing width over the stored width, or 0 when the
        /// stored width is 0 or less.
        /// </summary>
        private double CalcFactor(RectangleF r)
        {
            if (_rect.Width <= 0.0f)
            {
                return 0;
            }
            // assumed _rect.Width = _rect.Height
            return r.Width / _rect.Width;
        }

        /// <summary>
        /// The thickness is rescaled to r and capped at r's smaller side, so the crossbar and stem
        /// fit the drawing rectangle.
        /// </summary>
        private double ScaleThicknessInRect(RectangleF r)
        {
            double factor = CalcFactor(r);
            // thickness is scaled according to rotate factor and the screen resolution
            double scaled = _thickness * factor;

            // thickness can not be bigger than either width or height
            double maximum = Math.Min(r.Width, r.Height);

            return Math.Min(scaled, maximum);
        }

        /// <summary>
        /// Returns Bottom only when topRect is strictly less than bottomRect. Equal values give
        /// Top.
        /// </summary>
        public static PrimaryBasePosition DeterminePrimaryBasePosition(double topRect, double bottomRect)
        {
            if (topRect < bottomRect)
            {
                return PrimaryBasePosition.Bottom;
            }

            return PrimaryBasePosition.Top;
        }
    }

    /// <summary>
    /// Holds three points plus two factors. The setters clamp both factors to 0 through 1. The
    /// points are stored without checks.
    /// </summary>
    public class AngularDimensionData
    {
        public const double DefaultArcSize = 0.25;
        public const double DefaultArcOrigin = 0;

        PointF _ptCenter;
        PointF _ptStart;
        PointF _ptEnd;
        double _arcSizeFactor;
        double _arcOrigin;


        public AngularDimensionData()
        {
            _arcSizeFactor = DefaultArcSize;
            _arcOrigin = DefaultArcOrigin;
        }

        public PointF StartPoint
        {
            get
            {
                return _ptStart;
            }
            set
            {
                _ptStart = value;
            }
        }

        public PointF EndPoint
        {
            get
            {
                return _ptEnd;
            }
            set
            {
                _ptEnd = value;
            }
        }

        public PointF Center
        {
            get
            {
                return _ptCenter;
            }
            set
            {
                _ptCenter = value;
            }
        }

        public double ArcSizeFactor
        {
            get
            {
                return _arcSizeFactor;
            }
            set
            {
                _arcSizeFactor = value;
                UtilValueRange.ClampDouble(ref _arcSizeFactor, 0, 1);
            }
        }

        public double ArcOrigin
        {
            get
            {
                return _arcOrigin;
            }
            set
            {
                _arcOrigin = value;
                UtilValueRange.ClampDouble(ref _arcOrigin, 0, 1);
            }
        }

        /// <summary>
        /// Copies through the setters, so the factors are re-clamped. A null source leaves this
        /// object unchanged.
        /// </summary>
        public void CopyFrom(AngularDimensionData data)
        {
            if (data != null)
            {
                Center = data.Center;
                StartPoint = data.StartPoint;
                EndPoint = data.EndPoint;
                ArcSizeFactor = data.ArcSizeFactor;
                ArcOrigin = data.ArcOrigin;
            }
        }
    }

    /// <summary>
    /// Pairs a reference to angular dimension data with an AutoUpdateText flag. The parameterless
    /// constructor leaves Data null and the flag false.
    /// </summary>
    public class AngularDimensionDataWrapper
    {
        AngularDimensionData _data;
        bool _autoUpdateText;

        public AngularDimensionDataWrapper()
        {
        }

        public AngularDimensionDataWrapper(AngularDimensionData data, bool autoUpdateText = false)
        {
            _data = data;
            _autoUpdateText = autoUpdateText;
        }

        public AngularDimensionData Data
        {
            get
            {
                return _data;
            }
            set
            {
                _data = value;
            }
        }
        
        public bool AutoUpdateText
        {
            get
            {
                return _autoUpdateText;
            }
            set
            {
                _autoUpdateText = value;
            }
        }
    }

    /// <summary>
    /// Two flags that both start true. Reset restores exactly the constructor's values.
    /// </summary>
    public class AngularDimensionExtensionLine
    {
        bool _hasExtensionLine;
        bool _keepSameLength;

        public AngularDimensionExtensionLine()
        {
            _hasExtensionLine = true;
            _keepSameLength = true;
        }

        /// <summary>
        /// A null source leaves both flags unchanged.
        /// </summary>
        public void CopyFrom(AngularDimensionExtensionLine data)
        {
            if (data != null)
            {
                HasExtensionLine = data.HasExtensionLine;
                KeepSameLength = data.KeepSameLength;
            }
        }

        public void Reset()
        {
            _hasExtensionLine = true;
            _keepSameLength = true;
        }

        public bool HasExtensionLine
        {
            get
            {
                return _hasExtensionLine;
            }
            set
            {
                _hasExtensionLine = value;
            }
        }

        public bool KeepSameLength
        {
            get
            {
                return _keepSameLength;
            }
            set
            {
                _keepSameLength = value;
            }
        }
    }

    /// <summary>
    /// Stores the tip size as given, with no clamping.
    /// </summary>
    public class RibbonData
    {
        public RibbonData(double tipSize)
        {
            RibbonTipSize = tipSize;
        }

        public double RibbonTipSize
        {
            get;
            set;
        }
    }

    /// <summary>
    /// ArcHeight starts at 0 and has no range check.
    /// </summary>
    public class StadiumData
    {
        public double ArcHeight
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Adds an inner arc size factor to ArcAngleData's start and sweep angles. The factor is stored
    /// unclamped and stays 0 with the parameterless constructor.
    /// </summary>
    public class BlockArcData : ArcAngleData
    {
        protected double _innerArcSizeFactor;

        public BlockArcData()
            : base()
        {

        }

        public BlockArcData(double angleStart, double angleSweep, double innerArcSizeFactor)
            : base(angleStart, angleSweep)
        {
            _innerArcSizeFactor = innerArcSizeFactor;
        }

        public double InnerArcSizeFactor
        {
            get
            {
                return _innerArcSizeFactor;
            }
            set
            {
                _innerArcSizeFactor = value;
            }
        }
    }

    public class ExtendedLinearDimensionSettings : LinearDimensionSettings
    {
        LineArrowHead _startArrow;
        LineArrowHead _endArrow;

        /// <summary>
        /// Each instance gets its own arrowhead objects. CopyFrom and Reset then change these in
        /// place rather than replacing them.
        /// </summary>
        public ExtendedLinearDimensionSettings()
        {
            _startArrow = new LineArrowHead();
            _endArrow = new LineArrowHead();
        }

        public LineArrowHead StartArrow
        {
            get
            {
                return _startArrow;
            }
            set
            {
                _startArrow = value;
            }
        }
        public LineArrowHead EndArrow
        {
            get
            {
                return _endArrow;
            }
            set
            {
                _endArrow = value;
            }
        }

        /// <summary>
        /// The base part is copied first. Arrowheads are copied only when the source is also this
        /// extended type, so any other settings object copies just the base part.
        /// </summary>
        public override void CopyFrom( IDataSettings data )
        {
            base.CopyFrom(data);

            ExtendedLinearDimensionSettings ls = data as ExtendedLinearDimensionSettings;
            if (ls != null)
            {
                StartArrow.CopyFrom(ls.StartArrow);
                EndArrow.CopyFrom(ls.EndArrow);
            }
        }

        /// <summary>
        /// Resets the base part first, then both arrowheads in place.
        /// </summary>
        public override void Reset()
        {
            base.Reset();

            _startArrow.Reset();
            _endArrow.Reset();
        }

        /// <summary>
        /// The copy is made through CopyFrom, so the clone's own arrowhead objects receive the
        /// values rather than sharing this instance's.
        /// </summary>
        public override Object Clone()
        {
            ExtendedLinearDimensionSettings clone = new ExtendedLinearDimensionSettings();

            clone.CopyFrom(this);

            return clone;
        }
    }
}

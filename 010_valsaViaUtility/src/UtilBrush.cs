/*
 * Builds GDI+ brushes for linear, radial and rectangular gradients, either from a GradientSettings
 * object or from explicit colors, color stops, offsets and extensions. CreateGradientBrush picks a
 * builder by GradientType and falls back to linear for any other value. The linear builders may
 * first widen the target rectangle by the start and end extensions. The radial and rectangular
 * builders first compute an enlarged, possibly shifted boundary around the target and trace an
 * ellipse or rectangle on it. Each path builder, and each linear builder given a non-empty stop
 * list, sets InterpolationColors from a ColorBlend that runs from the starting color at 0 to the
 * ending color at 1.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using valsaVia;
using valsaVia.Interface;

namespace valsaVia.Utility
{
    public class UtilBrush
    {
        public static Brush CreateGradientBrush(Rectangle r, GradientSettings settings)
        {
            Brush brSolid = null;
            // A null settings object or a rectangle with zero or negative width or height gives
            // null, so callers must check the result before painting with it.
            if (settings == null || r.Width <= 0 || r.Height <= 0)
            {
                return null;
            }

            switch (settings.GradientType)
            {
                case GradientType.Rectangular:
                    // BoundaryResizePercentage is a percentage turned into a factor here, so 150
                    // becomes 1.5 and 100 becomes 1.0, which leaves the boundary unresized. The
                    // integer rectangle converts implicitly to RectangleF for the path builders.
                    brSolid = CreateRectangularBrush(r, settings.StartingColor, settings.EndingColor, settings.GradientStops, settings.HorizontalOffset,
                                                     settings.VerticalOffset, settings.BoundaryResizePercentage / 100.0);
                    break;
                case GradientType.Radial:
                    brSolid = CreateRadialBrush(r, settings.StartingColor, settings.EndingColor, settings.GradientStops, settings.HorizontalOffset,
                                                     settings.VerticalOffset, settings.BoundaryResizePercentage / 100.0);
                    break;
                default:
                    // Any GradientType other than Rectangular or Radial lands here. The linear
                    // path uses Angle and the two extensions, while the path gradients use the
                    // offsets and resize factor instead.
                    brSolid = CreateLinearBrush(r, settings.StartingColor, settings.EndingColor, settings.GradientStops, settings.Angle,
                                                settings.StartExtension, settings.EndExtension);
                    break;
            }

            return brSolid;
        }

        /// <summary>
        /// Same dispatch as the Rectangle overload, but every builder receives the floating-point
        /// rectangle directly.
        /// </summary>
        public static Brush CreateGradientBrush(RectangleF r, GradientSettings settings)
        {
            Brush brSolid = null;
            if (settings == null || r.Width <= 0 || r.Height <= 0)
            {
                return null;
            }

            switch (settings.GradientType)
            {
                case GradientType.Rectangular:
                    brSolid = CreateRectangularBrush(r, settings.StartingColor, settings.EndingColor, settings.GradientStops, settings.HorizontalOffset,
                                                     settings.VerticalOffset, settings.BoundaryResizePercentage / 100.0);
                    break;
                case GradientType.Radial:
                    brSolid = CreateRadialBrush(r, settings.StartingColor, settings.EndingColor, settings.GradientStops, settings.HorizontalOffset,
                                                     settings.VerticalOffset, settings.BoundaryResizePercentage / 100.0);
                    break;
                default:
                    brSolid = CreateLinearBrush(r, settings.StartingColor, settings.EndingColor, settings.GradientStops, settings.Angle,
                                                settings.StartExtension, settings.EndExtension);
                    break;
            }

            return brSolid;
        }

        /// <summary>
        /// Plain two-color gradient with no stops and no extension. It is also the fallback used by
        /// the stop-aware Rectangle overload when the stop list is empty.
        /// </summary>
        public static LinearGradientBrush CreateLinearGradientBrush(Rectangle r, SimpleColor crStarting, SimpleColor crEnding, double angle)
        {
            if (r.Width <= 0 || r.Height <= 0)
            {
                return null;
            }

            Color crNativeStart = SimpleColor.ToDotNetColor(crStarting);
            Color crNativeEnd = SimpleColor.ToDotNetColor(crEnding);

            // The angle is in degrees, cast to float for the GDI+ constructor.
            LinearGradientBrush brLinear = new LinearGradientBrush(r, crNativeStart, crNativeEnd, (float)angle);
            return brLinear;
        }

        public static LinearGradientBrush CreateLinearBrush(RectangleF r, SimpleColor crStarting, SimpleColor crEnding, double angle)
        {
            if (r.Width <= 0 || r.Height <= 0)
            {
                return null;
            }

            Color crNativeStart = SimpleColor.ToDotNetColor(crStarting);
            Color crNativeEnd = SimpleColor.ToDotNetColor(crEnding);

            LinearGradientBrush brLinear = new LinearGradientBrush(r, crNativeStart, crNativeEnd, (float)angle);
            return brLinear;
        }

        /// <summary>
        /// The size check runs on the rectangle as given, before any extension is applied.
        /// </summary>
        public static LinearGradientBrush CreateLinearBrush(Rectangle r, SimpleColor crStarting, SimpleColor crEnding, List<GradientColorStop> vStops, double angle,
                                                            double startExtension = 0, double endExtension = 0)
        {
            LinearGradientBrush brLinear = null;
            if (r.Width <= 0 || r.Height <= 0)
            {
                return null;
            }

            // The rectangle is extended before the brush is built, so the gradient's start and end
            // colors sit outside the painted area and only the middle part of the ramp shows. With
            // both extensions zero it comes back unchanged.
            r = CalcBoundaryRectangleForLinearGradient(r, angle, startExtension, endExtension);
            // A null or empty stop list skips ColorBlend construction and gives a simple two-color
            // brush.
            if (vStops == null || vStops.Count <= 0)
            {
                brLinear = CreateLinearGradientBrush(r, crStarting, crEnding, angle);
            }
            else
            {
                Color crNativeStart = SimpleColor.ToDotNetColor(crStarting);
                Color crNativeEnd = SimpleColor.ToDotNetColor(crEnding);

                brLinear = new LinearGradientBrush(r, crNativeStart, crNativeEnd, (float)angle);
                // The constructor's two colors are replaced by the full blend, which still begins
                // with the starting color and ends with the ending color, so the stops only add
                // intermediate colors.
                brLinear.InterpolationColors = ConstructBlendColors(crStarting, crEnding, vStops);
            }
            return brLinear;
        }

        public static LinearGradientBrush CreateLinearBrush(RectangleF r, SimpleColor crStarting, SimpleColor crEnding, List<GradientColorStop> vStops, double angle,
                                                            double startExtension = 0, double endExtension = 0)
        {
            LinearGradientBrush brLinear = null;
            if (r.Width <= 0 || r.Height <= 0)
            {
                return null;
            }

            r = CalcBoundaryRectangleForLinearGradient(r, angle, startExtension, endExtension);
            if (vStops == null || vStops.Count <= 0)
            {
                brLinear = CreateLinearBrush(r, crStarting, crEnding, angle);
            }
            else
            {
                Color crNativeStart = SimpleColor.ToDotNetColor(crStarting);
                Color crNativeEnd = SimpleColor.ToDotNetColor(crEnding);

                brLinear = new LinearGradientBrush(r, crNativeStart, crNativeEnd, (float)angle);
                brLinear.InterpolationColors = ConstructBlendColors(crStarting, crEnding, vStops);
            }
            return brLinear;
        }

        /// <summary>
        /// The radial and rectangular builders share all steps except the shape traced on the
        /// boundary.
        /// </summary>
        public static PathGradientBrush CreateRadialBrush(RectangleF r, SimpleColor crStarting, SimpleColor crEnding, List<GradientColorStop> vStops,
                                                            double hOffset, double vOffset, double boundaryResizeFactor = 1.0)
        {
            if (r.Width <= 0 || r.Height <= 0)
            {
                return null;
            }

            RectangleF boundary = CalcBoundaryRectangle(r, hOffset, vOffset, boundaryResizeFactor);
            PathGradientBrush brgRadial = null;

            // The starting color sits at the ellipse edge and the ending color at its center.
            Color[] vSurroundColors = { SimpleColor.ToDotNetColor(crStarting) };
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddEllipse(boundary);

                brgRadial = new PathGradientBrush(path);
                brgRadial.CenterColor = SimpleColor.ToDotNetColor(crEnding);
                // The center point is the middle of the computed boundary, not of r, so any
                // horizontal or vertical offset moves the gradient's center through the boundary.
                brgRadial.CenterPoint = new PointF((boundary.Left + boundary.Right) / 2.0F, (boundary.Top + boundary.Bottom) / 2.0F);
                brgRadial.SurroundColors = vSurroundColors;
                // For a PathGradientBrush, blend position 0 is the path edge and 1 is the center,
                // which matches the starting color on the edge and the ending color at the center.
                // This runs even with no stops, giving a two-entry blend.
                brgRadial.InterpolationColors = ConstructBlendColors(crStarting, crEnding, vStops);
            }
            return brgRadial;
        }

        public static PathGradientBrush CreateRectangularBrush(RectangleF r, SimpleColor crStarting, SimpleColor crEnding, List<GradientColorStop> vStops,
                                                            double hOffset, double vOffset, double boundaryResizeFactor = 1.0)
        {
            if (r.Width <= 0 || r.Height <= 0)
            {
                return null;
            }

            RectangleF boundary = CalcBoundaryRectangle(r, hOffset, vOffset, boundaryResizeFactor);
            PathGradientBrush brgRadial = null;

            Color[] vSurroundColors = { SimpleColor.ToDotNetColor(crStarting) };

            using (GraphicsPath path = new GraphicsPath())
            {
                // The rectangle traced here is the enlarged boundary, so the gradient shows as
                // nested rectangles fading from the outer edge toward the center.
                path.AddRectangle(boundary);

                brgRadial = new PathGradientBrush(path);
                brgRadial.CenterColor = SimpleColor.ToDotNetColor(crEnding);
                brgRadial.CenterPoint = new PointF((boundary.Left + boundary.Right) / 2.0F, (boundary.Top + boundary.Bottom) / 2.0F);
                brgRadial.SurroundColors = vSurroundColors;
                brgRadial.InterpolationColors = ConstructBlendColors(crStarting, crEnding, vStops);
            }
            return brgRadial;
        }

        /// <summary>
        /// Stop positions are percentages, divided by 100. For example, stops at 25 and 75 give
        /// positions 0, 0.25, 0.75 and 1.
        /// </summary>
        private static ColorBlend ConstructBlendColors(SimpleColor crStarting, SimpleColor crEnding, List<GradientColorStop> vStops)
        {
            ColorBlend blnBlendColors = new ColorBlend();
            List<float> vPositions = new List<float>();
            List<Color> vColors = new List<Color>();

            vColors.Add(SimpleColor.ToDotNetColor(crStarting));
            vPositions.Add(0);

            // A null stop list counts as zero stops, so the blend holds only the two end colors.
            var cStops = vStops == null ? 0 : vStops.Count;
            // Stops are appended in list order and are neither sorted nor clamped, so positions
            // come out ascending within 0 to 1 only if the list already is.
            for (int i = 0; i < cStops; i++)
            {
                Color crStop = SimpleColor.ToDotNetColor(vStops[i].Color);
                float vStop = (float)(vStops[i].Position / 100.0);
                vColors.Add(crStop);
                vPositions.Add(vStop);
            }

            vColors.Add(SimpleColor.ToDotNetColor(crEnding));
            vPositions.Add(1);

            blnBlendColors.Positions = vPositions.ToArray();
            blnBlendColors.Colors = vColors.ToArray();
            return blnBlendColors;
        }

        /// <summary>
        /// Offsets are percentages of the rectangle's width and height, measured from its center.
        /// For a rectangle from X 0 to 100 with hOffset 10, x is 50 + 10 = 60, and negative offsets
        /// move left or up.
        /// </summary>
        private static PointF ConstructCenterPoint(RectangleF r, double hOffset, double vOffset)
        {
            double x = ((r.Left + r.Right) / 2.0F) + ((hOffset / 100.0) * r.Width);
            double y = ((r.Top + r.Bottom) / 2.0F) + ((vOffset / 100.0) * r.Height);
            return new PointF((float)x, (float)y);
        }

        /// <summary>
        /// Returns a square whose side is r's diagonal, centered on r's center, so a circle
        /// inscribed in it still covers r's corners. For a 30 by 40 rectangle the diagonal is 50,
        /// giving a 50 by 50 square.
        /// </summary>
        private static RectangleF ConstructSurroundingRect(RectangleF r)
        {
            if (r.Width <= 0 || r.Height <= 0)
            {
                // Rectangles of zero or negative size come back unchanged.
                return r;
            }

            double x = (r.Left + r.Right) / 2.0F;
            double y = (r.Top + r.Bottom) / 2.0F;
            double vLen = Math.Sqrt(r.Width * r.Width + r.Height * r.Height);

            return new RectangleF((float)(x - (vLen / 2.0)), (float)(y - (vLen / 2.0)), (float)vLen, (float)vLen);
        }

        private static RectangleF CalcBoundaryRectangle(RectangleF r, double hOffset, double vOffset, double resizeFactor = 1.0)
        {
            PointF centerRect = UtilGraphic.CalcRectangleFCenter(r);
            RectangleF surrounding = ConstructSurroundingRect(r);
            // The offset percentages apply to the surrounding square's side, not to r's own width
            // and height.
            PointF center = ConstructCenterPoint(surrounding, hOffset, vOffset);
            float dx = Math.Abs(center.X - centerRect.X);
            float dy = Math.Abs(center.Y - centerRect.Y);
            // The boundary grows by the larger of the two shifts on every side. As a result,
            // moving the center does not pull the shape's edge inside the original square. For a
            // 50 by 50 square whose center moves 10 to the right, the boundary becomes 70 by 70,
            // centered on the moved point.
            float offset = Math.Max(dx, dy);

            RectangleF boundary = new RectangleF();
            boundary.Width = surrounding.Width + offset * 2;
            boundary.Height = surrounding.Height + offset * 2;
            boundary.X = center.X - boundary.Width / 2;
            boundary.Y = center.Y - boundary.Height / 2;

            // A factor of exactly 1.0 skips the resize call entirely.
            if (!UtilValue.DoubleValueIdentical(resizeFactor, 1.0))
            {
                boundary = UtilGraphic.ResizeRectangle(boundary, resizeFactor);
            }

            return boundary;
        }

        private static RectangleF CalcBoundaryRectangleForLinearGradient(RectangleF r, double angle, double startExtension, double endExtension)
        {
            // With no extension on either end, the rectangle is returned as is, whatever the
            // angle.
            if (UtilValue.IsZero(startExtension) && UtilValue.IsZero(endExtension))
            {
                return r;
            }

            float x = r.X;
            float y = r.Y;
            float w = r.Width;
            float h = r.Height;

            // The quadrant of the angle decides which extension is passed for the left and top
            // sides. From 0 to 90 both use startExtension, from 90 to 180 only the top does, from
            // 180 to 270 both use endExtension, and from 270 to 360 only the left does. Width and
            // height always use the sum of both extensions. A boundary angle such as 90 falls into
            // the lower range. An angle below 0 or above 360 matches no branch and keeps r's
            // position and size.
            if (angle >= 0 && angle <= 90)
            {
                x = UtilGraphic.ExtentRectangleLeftSide(r, startExtension);
                y = UtilGraphic.ExtentRectangleUpSide(r, startExtension);
                w = UtilGraphic.ExtentRectangleRightSide(r, startExtension + endExtension);
                h = UtilGraphic.ExtentRectangleDownSide(r, startExtension + endExtension);
            }
            else if (angle > 90 && angle <= 180)
            {
                x = UtilGraphic.ExtentRectangleLeftSide(r,endExtension);        
                y = UtilGraphic.ExtentRectangleUpSide(r, startExtension);                 
                w = UtilGraphic.ExtentRectangleRightSide(r, startExtension + endExtension);     
                h = UtilGraphic.ExtentRectangleDownSide(r, startExtension + endExtension);            
            }
            else if (angle > 180 && angle <= 270)
            {
                x = UtilGraphic.ExtentRectangleLeftSide(r, endExtension);
                y = UtilGraphic.ExtentRectangleUpSide(r, endExtension);
                w = UtilGraphic.ExtentRectangleRightSide(r, startExtension + endExtension);
                h = UtilGraphic.ExtentRectangleDownSide(r, startExtension + endExtension);
            }
            else if (angle > 270 && angle <= 360)
            {
                x = UtilGraphic.ExtentRectangleLeftSide(r, startExtension);
                y = UtilGraphic.ExtentRectangleUpSide(r, endExtension);
                w = UtilGraphic.ExtentRectangleRightSide(r, startExtension + endExtension);
                h = UtilGraphic.ExtentRectangleDownSide(r, startExtension + endExtension);   
            }

            return new RectangleF(x, y, w, h);
        }

        /// <summary>
        /// Integer overload that converts to RectangleF, applies the same quadrant logic, and
        /// rounds the result back to whole pixels with Rectangle.Round.
        /// </summary>
        private static Rectangle CalcBoundaryRectangleForLinearGradient(Rectangle r, double angle, double startExtension, double endExtension)
        {
            if (UtilValue.IsZero(startExtension) && UtilValue.IsZero(endExtension))
            {
                return r;
            }

            return Rectangle.Round(CalcBoundaryRectangleForLinearGradient((RectangleF)r, angle, startExtension, endExtension));
        }
    }
}

/*
 * Static GDI+ helpers for drawing and measuring shapes. Outline drawing checks an OutlineSettings
 * object, usually first through IsNecessaryToDrawBorder, then dispatches on its OutlineType.
 * Simple outlines go to pen-based routines and Style outlines go to LineStyleHelper, with the
 * thickness converted from image distance to view distance through the image-space converter. Arcs
 * pass through AdjustArcForArrows before drawing so that arrowheads with an end-point offset
 * shorten the arc body. Text goes from DrawString through IsSimpleTextDrawing to either one GDI+
 * call or DrawTextWithCustomSettings and DrawParagraph, which share a running vertical position
 * passed by ref. The remaining helpers read and write IShape boxes, rotation, control points and
 * style properties, and keep no state between calls.
 */
#region using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using valsaVia.Curve;
using valsaVia.Interface;
// using valsaVia.Interface.IO; (no such namespace in any part, and nothing here uses one)
using valsaVia.Render;
using valsaVia.Utility;
using ImageAttributes = System.Drawing.Imaging.ImageAttributes;

#endregion

namespace valsaVia.Render
{
    /// <summary>
    /// helper functions for drawing and other kinds of operations of shapes
    /// </summary>
    public class ShapeHelper
    {
        #region methods

        /// <summary>
        /// Returns a new Font sized in pixels, so the size does not depend on device DPI. When a
        /// converter is given, the stored size is multiplied by its ZoomFactor, so size 12 at zoom
        /// 1.5 gives an 18-pixel font. The caller owns the Font and must dispose it.
        /// </summary>
        public static Font ConstructFont(IImageSpaceConverter imageSpaceConverter, FontSettings fntSettings)
        {
            float fontSize;
            if (imageSpaceConverter != null)
                fontSize = (float)(imageSpaceConverter.ZoomFactor * fntSettings.Size);
            else
                fontSize = fntSettings.Size;

            return new Font(fntSettings.Name, fontSize, fntSettings.FontStyle, GraphicsUnit.Pixel);
        }

        /// <summary>
        /// direct drawing method (directly use method from main graphics object)
        /// </summary>
        /// <param name="g"></param>
        /// <param name="text"></param>
        /// <param name="cr"></param>
        /// <param name="font"></param>
        /// <param name="r"></param>
        public static void DrawString(Graphics g, string text, Color cr, Font font, RectangleF r)
        {
            // The brush lives only for this one call and is disposed as soon as the text is drawn.
            using (Brush br = new SolidBrush(cr))
                g.DrawString(text, font, br, r);
        }

        /// <summary>
        /// direct drawing method (directly use method from main graphics object)
        /// </summary>
        /// <param name="g"></param>
        /// <param name="text"></param>
        /// <param name="cr"></param>
        /// <param name="font"></param>
        /// <param name="point"></param>
        public static void DrawString(Graphics g, string text, Color cr, Font font, PointF point)
        {
            using (Brush br = new SolidBrush(cr))
                g.DrawString(text, font, br, point);
        }

        /// <summary>
        /// The StringFormat built from rtl and the two alignments is shared by both drawing paths,
        /// and it is disposed together with the brush when drawing finishes.
        /// </summary>
        public static void DrawString(Graphics g, 
            IImageSpaceConverter imageSpaceConverter, 
            string text, 
            Color cr, Font font, 
            RectangleF r, TextRightToLeft rtl,
            TextHorizontalAlign hAlign,
            TextVerticalAlign vAlign,
            LineSpacing lineSpacing,
            FirstLineIndent firstLineIndent,
            TextListSettings textListSettings,
            ShapeResourcesManager resManager)
        {

            using (StringFormat stringFormat = UtilDrawing.ConstructStringFormat(rtl, hAlign, vAlign))
            using (Brush br = new SolidBrush(cr))
            {
                // With default line spacing, no first-line indent and no list, GDI+ can wrap and
                // align the text inside r by itself in a single call.
                if (IsSimpleTextDrawing(lineSpacing, firstLineIndent, textListSettings))
                {
                    g.DrawString(text, font, br, r, stringFormat);
                }
                else  // support multiple lines drawing with custom line spacing and indent
                {
                    // The raw color is passed along with the brush because the list symbols are
                    // drawn from the color, while the text itself uses the brush.
                    DrawTextWithCustomSettings(g, imageSpaceConverter, text, font, br, cr, r, rtl, stringFormat,
                        lineSpacing, firstLineIndent, textListSettings, resManager);                  
                }
            }
        }

        /// <summary>
        /// With Center set on both axes, the point (x, y) becomes the middle of the text's bounding
        /// box and not its top-left corner.
        /// </summary>
        public static void DrawStringAtCenter(Graphics g, string text, TextRightToLeft rtl, Color cr, Font ft, float x, float y)
        {
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;
            UtilDrawing.ConfigStringFormatRTL(stringFormat, rtl); 

            using (Brush br = new SolidBrush(cr))
                g.DrawString(text, ft, br, x, y, stringFormat);
        }

        /// <summary>
        /// The angle is given in radians. The text is centered on (x, y) and rotated about that
        /// point.
        /// </summary>
        public static void DrawStringAtCenter(Graphics g, string text, TextRightToLeft rtl, Color cr, Font ft, float x, float y, double angle)
        {
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;
            UtilDrawing.ConfigStringFormatRTL(stringFormat, rtl); 
            
            // The graphics state is saved before the transform changes and restored in finally, so
            // the translation and rotation never reach later drawing, even if DrawString throws.
            GraphicsState sta = g.Save();
            try
            {
                using (Brush br = new SolidBrush(cr))
                {
                    // Translating first and then rotating makes the rotation pivot at (x, y),
                    // which is why the text is then drawn at the origin.
                    g.TranslateTransform(x, y);

                    // RotateTransform expects degrees, so the radian angle is converted first; for
                    // example pi/2 becomes 90.
                    angle = UnitConverter.Radian2Degree(angle);
                    g.RotateTransform((float)angle);
                    g.DrawString(text, ft, br, 0, 0, stringFormat);
                }
            }
            finally
            {
                g.Restore(sta);
            }
        }
        /// <summary>
        /// ptImage is in image coordinates and is converted to a view point. The handle size comes
        /// from the global Settings in view pixels and is not zoomed. With HandleSize 8 at view
        /// point (100, 50), the square spans (96, 46) to (104, 54).
        /// </summary>
        public static void DrawShapeHandler(Graphics g, IImageSpaceConverter imageSpaceConverter, Point ptImage)
        {
            float px = 0, py = 0;
            if (imageSpaceConverter != null)
                imageSpaceConverter.ImageToView(ptImage.X, ptImage.Y, out px, out py);
            else
            {
                // Without a converter, image coordinates are used as view coordinates unchanged.
                px = ptImage.X;
                py = ptImage.Y;
            }

            Color crHandleFill = Settings.GetInstance().HandleFillColor;
            Color crHandleLine = Settings.GetInstance().HandleOutlineColor;

            RectangleF rShp;
            float fWidth = Settings.GetInstance().HandleSize;
            float fHeight = fWidth;
            // HandleSize is the full side length; the square is centered on the view point.
            rShp = new RectangleF(px - fWidth / 2, py - fHeight / 2, fWidth, fHeight);

            // The square is filled first and outlined afterwards, so the outline stays visible on
            // top of the fill.
            using (Pen pen = new Pen(crHandleLine))
            {
                using (Brush br = new SolidBrush(crHandleFill))
                    g.FillRectangle(br, rShp);

                g.DrawRectangle(pen, rShp.X, rShp.Y, rShp.Width, rShp.Height);
            }
        }

        /// <summary>
        /// Null settings draw nothing. The points are passed on to helpers whose names say they
        /// work in view coordinates.
        /// </summary>
        public static void DrawLineWithStyle(Graphics g, IImageSpaceConverter imageSpaceConverter, PointF[] pts, OutlineSettings settings)
        {
            if (settings == null)
                return;

            switch (settings.OutlineType)
            {
                case OutlineType.EmbeddedImage:
                    {
                    }
                    break;

                case OutlineType.Simple:
                    ShapeDrawingHelper.DrawLineWithSimpleColorInViewCoord(g, imageSpaceConverter, pts, settings);
                    break;

                case OutlineType.Style:
                    ShapeDrawingHelper.DrawLineWithStyleInViewCoord(g, imageSpaceConverter, pts, settings);
                    break;
            }
        }

        /// <summary>
        /// A Simple outline has a single layer. It is drawn only when layer 0 is requested, so a
        /// caller that loops over every style layer from the bottom draws it exactly once.
        /// </summary>
        public static void DrawLineWithStyleLayer(Graphics g, IImageSpaceConverter imageSpaceConverter, 
            PointF[] pts, OutlineSettings settings, int lineStyleIndexFromBottom)
        {
            if (settings == null)
                return;

            switch (settings.OutlineType)
            {
                case OutlineType.EmbeddedImage:
                    {
                    }
                    break;

                case OutlineType.Simple:
                    if (lineStyleIndexFromBottom == 0)
                        ShapeDrawingHelper.DrawLineWithSimpleColorInViewCoord(g, imageSpaceConverter, pts, settings);
                    break;

                case OutlineType.Style:
                    ShapeDrawingHelper.DrawLineWithLayerInViewCoord(g, imageSpaceConverter, pts, settings, lineStyleIndexFromBottom);
                    break;
            }
        }

        /// <summary>
        /// draw a line with simple color in view coordinate system without arrow heads
        /// </summary>
        /// <param name="g"></param>
        /// <param name="pts"></param>
        /// <param name="settings"></param>
        public static void DrawLineInViewCoordNoArrows(Graphics g, IImageSpaceConverter imageSpaceConverter, 
            PointF[] pts, OutlineSettings settings)
        {
            float widthPen = (float)settings.Thickness;
            // Graphics.DrawLines needs at least two points, so a null array or one with fewer than
            // two points returns early.
            if (pts == null || pts.Length <= 1)
                return;

            if (!IsNecessaryToDrawBorder(settings))
                return;

            // Thickness is stored in image units and is multiplied by the zoom, so 2 at zoom 3
            // gives a 6-pixel pen.
            ScalePenWidth(imageSpaceConverter, ref widthPen);    // consider zooming factor

            Color cr = UtilGeneralConversion.SimpleColorToColor(settings.Color);
            // The pen carries the dash pattern, dash offset, line join and both cap choices. It is
            // disposed right after the polyline is drawn.
            using (var pen = UtilPen.CreatePen(
                settings.Color, widthPen, settings.DashPattern, settings.DashOffset,
                settings.Join, settings.StartRoundCap, settings.EndRoundCap))
            { 
                g.DrawLines(pen, pts);
            }
        }

        /// <summary>
        /// Builds a two-point polyline and sends it through DrawLineWithStyle, so both Simple and
        /// Style outlines apply to a single straight segment.
        /// </summary>
        public static void DrawStraightLineInViewCoord(Graphics g, IImageSpaceConverter imageSpaceConverter, 
            PointF ptStart, PointF ptEnd, OutlineSettings settings)
        {
            PointF[] pts = new PointF[2]; ;

            pts[0] = ptStart;
            pts[1] = ptEnd;
            DrawLineWithStyle(g, imageSpaceConverter, pts, settings);
        }

        
        /// <summary>
        /// draw an arc with style defined by OutlineSettings
        /// </summary>
        /// <param name="g"></param>
        /// <param name="imageSpaceConverter"></param>
        /// <param name="rArc"></param>
        /// <param name="angleStart"></param>
        /// <param name="angleSweep"></param>
        /// <param name="settings"></param>
        public static void DrawArcInViewCoord(Graphics g, IImageSpaceConverter imageSpaceConverter, 
            RectangleF rArc, double angleStart, double angleSweep, OutlineSettings settings)
        {
            // Returns when no border is needed. Passing this check also guarantees that settings
            // is non-null for all the accesses below.
            if (!IsNecessaryToDrawBorder(settings))
                return;

            double angleStartNew, angleSweepNew;
            bool shouldIncludeStartArrow, shouldIncludeEndArrow;
            // AdjustArcForArrows returns the trimmed start and sweep, and whether each arrowhead
            // should be drawn.
            AdjustArcForArrows(imageSpaceConverter, rArc, angleStart, angleSweep, settings,
                out angleStartNew, out angleSweepNew, 
                out shouldIncludeStartArrow, out shouldIncludeEndArrow);

            // The arc body is drawn with the trimmed angles, so it stops where an offset arrowhead
            // begins instead of running under it.
            DrawArcWithStyle(g, imageSpaceConverter, rArc, angleStartNew, angleSweepNew, settings);

            Color crLine = SimpleColor.ToDotNetColor(settings.Color);

            // calculate the four end points of the arc
            PointF ptStart = new PointF(), ptEnd = new PointF(), ptStartNew = new PointF(), ptEndNew = new PointF();
            // The end points of the original arc are the arrow tips. The end points of the trimmed
            // arc are the arrow bases when an arrow has a non-zero offset.
            UtilGraphic.CalcArcEndPoints(rArc, angleStart, angleSweep, out ptStart, out ptEnd);
            UtilGraphic.CalcArcEndPoints(rArc, angleStartNew, angleSweepNew, out ptStartNew, out ptEndNew);

            // draws arrows if necessary
            if (settings.StartArrow.HasData && shouldIncludeStartArrow)
            { 
                // With zero offset, the arrowhead sits on the original start, and its direction is
                // the tangent there: the start angle minus 90 degrees. A start of 30 gives -60
                // before normalization.
                if (UtilValue.IsZero(settings.StartArrow.EndPointOffset))
                {
                    double BaseAngleInDegrees2 = angleStart - 90.0;
                    BaseAngleInDegrees2 = UtilValue.NormalizeRotation(BaseAngleInDegrees2);

                    LineArrowHeadDrawer.DrawArrowHead(g, crLine, settings.Thickness, ptStart, 
                        BaseAngleInDegrees2, settings.StartArrow, imageSpaceConverter);
                }
                else
                {
                    // With an offset, the arrow direction comes from the segment between the
                    // trimmed start point and the original start point.
                    LineArrowHeadDrawer.DrawArrowHead(g, crLine, settings.Thickness, ptStartNew, ptStart, 
                        settings.StartArrow, imageSpaceConverter);
                }
            }

            if (settings.EndArrow.HasData && shouldIncludeEndArrow)
            {
                if (UtilValue.IsZero(settings.EndArrow.EndPointOffset))
                {
                    // With zero end offset, AdjustArcForArrows made angleStartNew + angleSweepNew
                    // equal the original end angle modulo a full turn. For example, start 0, sweep
                    // 90, trimmed start 10 and sweep 80 give 10 + 80 + 90 = 180 for the tangent.
                    double BaseAngleInDegrees3 = angleStartNew + angleSweepNew + 90.0;
                    BaseAngleInDegrees3 = UtilValue.NormalizeRotation(BaseAngleInDegrees3);

                    LineArrowHeadDrawer.DrawArrowHead(g, crLine, settings.Thickness, ptEnd, 
                        BaseAngleInDegrees3, settings.EndArrow, imageSpaceConverter);
                }
                else
                {
                    // The offset end arrow points from the trimmed end point toward the original
                    // end point.
                    LineArrowHeadDrawer.DrawArrowHead(g, crLine, settings.Thickness, ptEndNew, ptEnd, settings.EndArrow, imageSpaceConverter);
                }
            }
        }

        /// <summary>
        /// Overload that unpacks an ArcDef into its bounding box and angles. A null arc draws
        /// nothing.
        /// </summary>
        public static void DrawArcInViewCoord(Graphics g, 
            IImageSpaceConverter imageSpaceConverter, 
            ArcDef arc, OutlineSettings settings)
        {
            if (arc != null)
            {
                DrawArcInViewCoord(g, imageSpaceConverter, arc.BoundaryRect, arc.StartAngle, arc.SweepAngle, settings);
            }
        }
        /// <summary>
        /// Needs a Graphics object and at least two points. An EmbeddedImage outline never reaches
        /// the switch, because IsNecessaryToDrawBorder returns false for it.
        /// </summary>
        public static void DrawPolygon(Graphics g, IImageSpaceConverter imageSpaceConverter, OutlineSettings settings, PointF[] pts)
        {
            if (g == null || pts == null || pts.Length <= 1)
                return;

            if (!IsNecessaryToDrawBorder(settings))
                return;

            switch (settings.OutlineType)
            {
                case OutlineType.Simple:
                    ShapeDrawingHelper.DrawPolygonWithSimpleColorInViewCoord(g, imageSpaceConverter, pts, settings);
                    break;

                case OutlineType.Style:
                    ShapeDrawingHelper.DrawPolygonWithStyleInViewCoord(g, imageSpaceConverter, pts, settings);
                    break;
            }
        }
        #region rectangle drawings

        /// <summary>
        /// draw rectangle, MUST in view coordinate system
        /// </summary>
        /// <param name="g"></param>
        /// <param name="imageSpaceConverter">coordinate system converter</param>
        /// <param name="settings">outline style</param>
        /// <param name="r">rectangle in view coordinate system</param>
        public static void DrawRectangle(Graphics g, 
            IImageSpaceConverter imageSpaceConverter, 
            OutlineSettings settings, RectangleF r)
        {
            // r must already be in view coordinates. Only the Style branch converts the thickness,
            // because LineStyleHelper takes an absolute view thickness.
            if (g == null)
                return;

            if (!IsNecessaryToDrawBorder(settings))
                return;

            OutlineType ft = settings.OutlineType;

            switch (ft)
            {
                case OutlineType.EmbeddedImage:
                    {
                    }
                    break;

                case OutlineType.Simple:
                    // A corner radius of 0 gives square corners.
                    ShapeDrawingHelper.DrawRectangleWithSimpleColor(g, imageSpaceConverter, settings, r, 0);
                    break;

                case OutlineType.Style:
                    {
                        // The thickness is stored as an image distance and is converted to view
                        // units here, because r and LineStyleHelper work in view space.
                        double thickness = ImageSpaceConverterHelper.ConvertDistanceFromImageToView(imageSpaceConverter, settings.Thickness);
                        LineStyleHelper.DrawRectangle(g, r, 0, settings.LineStyle, thickness);
                    }
                    break;
            }
        }

        /// <summary>
        /// draw rectangle, MUST in view coordinate system
        /// </summary>
        /// <param name="g"></param>
        /// <param name="imageSpaceConverter">coordinate system converter</param>
        /// <param name="settings">outline style</param>
        /// <param name="r">rectangle in view coordinate system</param>
        public static void DrawRoundRectangle(Graphics g,
            IImageSpaceConverter imageSpaceConverter, OutlineSettings settings, RectangleF r, float cornerRadius)
        {
            // cornerRadius is passed on as given. AdjustRectangleCornerRadius in this class can
            // clamp a radius to half the shorter side beforehand.
            if (g == null)
                return;

            if (!IsNecessaryToDrawBorder(settings))
                return;

            OutlineType ft = settings.OutlineType;

            switch (ft)
            {
                case OutlineType.EmbeddedImage:
                    {
                    }
                    break;

                case OutlineType.Simple:
                    ShapeDrawingHelper.DrawRectangleWithSimpleColor(g, imageSpaceConverter, settings, r, cornerRadius);
                    break;

                case OutlineType.Style:
                    {
                        double thickness = ImageSpaceConverterHelper.ConvertDistanceFromImageToView(imageSpaceConverter, settings.Thickness);
                        LineStyleHelper.DrawRectangle(g, r, cornerRadius, settings.LineStyle, thickness);
                    }
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Angles follow the GDI+ arc convention in degrees. The Simple branch hands the converter
        /// to DrawHelper.DrawArc, while the Style branch converts the thickness itself and also
        /// passes the join and round-cap choices.
        /// </summary>
        public static void DrawArcWithStyle(Graphics g, IImageSpaceConverter imageSpaceConverter, 
            RectangleF rArc, double angleStart, double angleSweep, OutlineSettings settings)
        {
            if (g == null)
                return;

            if (!IsNecessaryToDrawBorder(settings))
                return;

            OutlineType ft = settings.OutlineType;

            switch (ft)
            {
                case OutlineType.EmbeddedImage:
                    {
                    }
                    break;

                case OutlineType.Simple:
                    DrawHelper.DrawArc(g, rArc, angleStart, angleSweep, settings, imageSpaceConverter);
                    break;

                case OutlineType.Style:
                    {
                        double thickness = ImageSpaceConverterHelper.ConvertDistanceFromImageToView(imageSpaceConverter, settings.Thickness);
                        LineStyleHelper.DrawArc(g, rArc, angleStart, angleSweep, settings.LineStyle, thickness, settings.Join, settings.StartRoundCap, settings.EndRoundCap);
                    }
                    break;
            }
        }

        /// <summary>
        /// Unlike DrawArcWithStyle, only null settings are filtered here, with no thickness or
        /// alpha check. A Simple outline is drawn only for layer 0.
        /// </summary>
        public static void DrawArcWithStyleLayer(Graphics g, IImageSpaceConverter imageSpaceConverter,
            RectangleF rArc, double angleStart, double angleSweep, OutlineSettings settings, int styleLayerIndexFromBottom)
        {
            if (settings != null)
            {
                OutlineType ft = settings.OutlineType;

                switch (ft)
                {
                    case OutlineType.EmbeddedImage:
                        break;

                    case OutlineType.Simple:
                        if (styleLayerIndexFromBottom == 0)
                            DrawHelper.DrawArc(g, rArc, angleStart, angleSweep, settings, imageSpaceConverter);
                        break;

                    case OutlineType.Style:
                        {
                            double thickness = ImageSpaceConverterHelper.ConvertDistanceFromImageToView(imageSpaceConverter, settings.Thickness);
                            LineStyleHelper.DrawArcWithStyleLayer(g, rArc, angleStart, angleSweep, settings.LineStyle, thickness, styleLayerIndexFromBottom);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// self defined Oval drawing function (support style drwaing)
        /// </summary>
        /// <param name="g"></param>
        /// <param name="imageSpaceConverter"></param>
        /// <param name="settings"></param>
        /// <param name="r"></param>
        public static void DrawOvalWithStyle(Graphics g, IImageSpaceConverter imageSpaceConverter, 
            OutlineSettings settings, RectangleF r)
        {
            if (g == null)
                return;

            if (!IsNecessaryToDrawBorder(settings))
                return;

            OutlineType ft = settings.OutlineType;

            switch (ft)
            {
                case OutlineType.EmbeddedImage:
                    {
                    }
                    break;

                case OutlineType.Simple:
                    // DrawHelper.CreatePen may return null. A using block accepts a null resource,
                    // and the null check then skips the drawing.
                    using (Pen pen = DrawHelper.CreatePen(settings, imageSpaceConverter))
                    {
                        if (pen != null)
                            g.DrawEllipse(pen, r);
                    }
                    break;

                case OutlineType.Style:
                    {
                        double thickness = ImageSpaceConverterHelper.ConvertDistanceFromImageToView(imageSpaceConverter, settings.Thickness);
                        LineStyleHelper.DrawOval(g, r, settings.LineStyle, thickness);
                    }
                    break;
            }
        }

        /// <summary>
        /// ptsPath and closedPath are used only by the Style branch. A Simple outline draws the
        /// GraphicsPath exactly as built.
        /// </summary>
        public static void DrawPathWithStyle(Graphics g, IImageSpaceConverter imageSpaceConverter, 
            OutlineSettings settings, GraphicsPath path,
            List<PointF> ptsPath = null, bool closedPath = true)
        {
            if (g == null)
                return;

            if (!IsNecessaryToDrawBorder(settings))
                return;

            OutlineType ft = settings.OutlineType;

            switch (ft)
            {
                case OutlineType.EmbeddedImage:
                    {
                    }
                    break;

                case OutlineType.Simple:
                    using (Pen pen = DrawHelper.CreatePen(settings, imageSpaceConverter))
                    {
                        if (pen != null)
                            g.DrawPath(pen, path);
                    }
                    break;

                case OutlineType.Style:
                    {
                        double thickness = ImageSpaceConverterHelper.ConvertDistanceFromImageToView(imageSpaceConverter, settings.Thickness);
                        // Passes closedPath through as the closed flag.
                        LineStyleHelper.DrawPath(g, path, settings.LineStyle, thickness, ptsPath, closedPath);
                    }
                    break;
            }
        }

        /// <summary>
        /// Draws with the plain pen from DrawHelper.CreatePen whatever the OutlineType is, once the
        /// border check passes.
        /// </summary>
        public static void DrawPathWithSimpleColor(Graphics g, GraphicsPath path, 
            IImageSpaceConverter imageSpaceConverter, OutlineSettings settings)
        {
            if (g == null || path == null)
                return;

            if (!IsNecessaryToDrawBorder(settings))
                return;

            using (Pen pen = DrawHelper.CreatePen(settings, imageSpaceConverter))
            {
                if (pen != null)
                    g.DrawPath(pen, path);
            }
        }

        public static void FillPath(Graphics g, GraphicsPath path, FillSettings settings)
        {
            if (g == null || path == null)
                return;

            // settings itself is not null-checked, so callers must pass a FillSettings object.
            FillType ft = settings.FillType;

            switch (ft)
            {
                case FillType.None:
                    return;

                case FillType.Color:
                    {
                        using (Brush br = DrawHelper.CreateSolidBrush(settings.Color))
                        {
                            if (br != null)
                            {
                                g.FillPath(br, path);
                            }
                        }
                    }
                    break;

                case FillType.Image:
                    FillPathWithImage(g, path, settings.EmbeddedImage);
                    break;

                // The gradient brush is created for the path's bounding box, so the gradient spans
                // exactly the area being filled.
                case FillType.Gradient:
                    {
                        RectangleF extent = path.GetBounds();

                        using (Brush br = DrawHelper.CreateBrush(settings, extent))
                        {
                            if (br != null)
                            {
                                g.FillPath(br, path);
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Overload that fills with one SimpleColor. A null brush from CreateSolidBrush skips the
        /// fill.
        /// </summary>
        public static void FillPath(Graphics g, GraphicsPath path, SimpleColor cr)
        {
            if (g == null || path == null)
                return;

            using (Brush br = DrawHelper.CreateSolidBrush(cr))
            {
                if (br != null)
                    g.FillPath(br, path);
            }
        }

        public static void FillPathWithImage(Graphics g, GraphicsPath path, EmbeddedImage embeddedImage)
        {
            if (g == null)
                return;
        
        }

        /// <summary>
        /// just set the size(not position) of the shape
        /// </summary>
        /// <param name="shape"></param>
        /// <param name="size"></param>
        public static void SetShapeSize(IShape shape, SizeF size)
        {
            // A null shape is ignored.
            if (shape == null)
                return;

            // Shapes with a body box are sized through BodyBox, and all others through Extent. The
            // position is kept, so BodyBox (10, 20, 30, 40) with size (50, 60) becomes (10, 20,
            // 50, 60).
            if (shape.HasBodyBox)
            {
                // RectangleF is a struct, so the property value is copied, changed and assigned
                // back. Setting Size on the property result directly would not compile.
                RectangleF r = shape.BodyBox;
                r.Size = size;
                shape.BodyBox = r;
            }
            else
            {
                RectangleF r = shape.Extent;
                r.Size = size;
                shape.Extent = r;
            }
        }

        /// <summary>
        /// Returns a zero size for a null shape. Otherwise it returns the size of the body box if
        /// the shape has one, else the size of the extent.
        /// </summary>
        public static SizeF GetShapeSize(IShape shape)
        {
            SizeF size = new SizeF(0, 0);

            if (shape == null)
                return size;

            if (shape.HasBodyBox)
            {
                size = shape.BodyBox.Size;
            }
            else
            {
                size = shape.Extent.Size;
            }

            return size;
        }

        /// <summary>
        /// Uses the body box when there is one, else the extent. For a rotated shape, the box is
        /// passed through SimpleTransformer.TransformExtents with the shape's rotation about its
        /// center.
        /// </summary>
        public static RectangleF GetShapeExtentsInRotation(IShape shape)
        {
            RectangleF r = shape.HasBodyBox ? shape.BodyBox : shape.Extent;
            if (shape.InRotation)
            {
                SimpleTransformer trs = new SimpleTransformer();
                trs.Init(shape.Rotation, shape.Center.X, shape.Center.Y);
                r = trs.TransformExtents(r);
            }

            return r;
        }



        /// <summary>
        /// The same as GetShapeExtentsInRotation, except that a ShapeScaleBar reports its
        /// BarRectangle without any rotation handling.
        /// </summary>
        public static RectangleF GetShapeActualExtentsInRotation(IShape shape)
        {
            if (shape is ShapeScaleBar)
            {
                return ((ShapeScaleBar)shape).BarRectangle;
            }

            RectangleF r = shape.HasBodyBox ? shape.BodyBox : shape.Extent;
            if (shape.InRotation)
            {
                SimpleTransformer trs = new SimpleTransformer();
                trs.Init(shape.Rotation, shape.Center.X, shape.Center.Y);
                r = trs.TransformExtents(r);
            }

            return r;
        }

        /// <summary>
        /// Null shapes are skipped. With no non-null shape, the result is an empty rectangle at the
        /// origin.
        /// </summary>
        public static RectangleF GetShapeExtentsInRotation(IEnumerable<IShape> shapes)
        {
            bool bFirst = true;
            RectangleF rUnion = new RectangleF();
            if (shapes == null)
                return rUnion;

            foreach (IShape shp in shapes)
            {
                if (shp != null)
                {
                    RectangleF r = GetShapeExtentsInRotation(shp);

                    // The first rectangle seeds the union. Starting from the empty default would
                    // pull the union out to the origin.
                    if (bFirst)
                    {
                        rUnion = r;
                        bFirst = false;
                    }
                    else
                    {
                        rUnion = UtilGraphic.UnionRectangle(rUnion, r);
                    }
                }
            }

            return rUnion;
        }

        /// <summary>
        /// Wraps each non-null shape in ShapeExtentData and sorts by horizontal position. List.Sort
        /// is not stable, so shapes that compare equal may come out in any order.
        /// </summary>
        public static List<ShapeExtentData> SortShapesInHorizontalSpace(IEnumerable<IShape> shapes)
        {
            List<ShapeExtentData> extents = new List<ShapeExtentData>();
            if (shapes == null)
                return extents;

            foreach (IShape shape in shapes)
            {
                if (shape != null)
                {
                    ShapeExtentData r = new ShapeExtentData(shape);
                    extents.Add(r);
                }
            }

            extents.Sort(ShapeExtentData.CompareShapeHorizontalPostion);
            return extents;
        }

        /// <summary>
        /// The vertical counterpart of SortShapesInHorizontalSpace, using the vertical comparison.
        /// </summary>
        public static List<ShapeExtentData> SortShapesInVerticalSpace(IEnumerable<IShape> shapes)
        {
            List<ShapeExtentData> extents = new List<ShapeExtentData>();
            if (shapes == null)
                return extents;

            foreach (IShape shape in shapes)
            {
                if (shape != null)
                {
                    ShapeExtentData r = new ShapeExtentData(shape);
                    extents.Add(r);
                }
            }

            extents.Sort(ShapeExtentData.CompareShapeVerticalPostion);
            return extents;
        }

        /// <summary>
        /// Returns the gap that spreads the shapes evenly across their union width: (union width -
        /// sum of widths) / (count - 1). Three shapes 10, 20 and 30 wide inside a union 100 wide
        /// give (100 - 60) / 2 = 20.
        /// </summary>
        public static double CalcEqualHSpace(IEnumerable<IShape> shapes)
        {
            if (shapes == null)
                return 0;

            RectangleF rUnion = GetShapeExtentsInRotation(shapes);
            
            // sum up widths of individual shapes
            int count = 0;
            double sum = 0;
            foreach (IShape shape in shapes)
            {
                // The per-shape widths come from the actual extents, which for a scale bar is its
                // bar rectangle, while the union uses GetShapeExtentsInRotation.
                RectangleF r = GetShapeActualExtentsInRotation(shape);
                sum += r.Width;
                count++;
            }

            // Two or fewer shapes have nothing to space between them, so 0 is returned.
            if (count <= 2)
                return 0;

            return ((rUnion.Width - sum) / (count - 1));
        }

        /// <summary>
        /// The vertical counterpart: heights 10, 20 and 30 in a union 100 high give a gap of 20.
        /// </summary>
        public static double CalcEqualVSpace(IEnumerable<IShape> shapes)
        {
            if (shapes == null)
                return 0;

            RectangleF rUnion = GetShapeExtentsInRotation(shapes);
            
            // sum up heights of individual shapes
            int count = 0;
            double sum = 0;
            foreach (IShape shape in shapes)
            {
                RectangleF r = GetShapeActualExtentsInRotation(shape);
                sum += r.Height;
                count++;
            }

            if (count <= 2)
                return 0;

            return ((rUnion.Height - sum) / (count - 1));
        }

        /// <param name="rBox"></param>
        /// <param name="cornerRadius">nonnegtive corner radius whose unit is pixel</param>
        public static void AdjustRectangleCornerRadius(RectangleF rBox, ref double cornerRadius)
        {
            // A zero or negative radius is left unchanged. A larger radius is clamped to half the
            // shorter side, so a 40x100 box with radius 30 ends up with 20.
            if (cornerRadius <= 0)
                return;

            double shorter = rBox.Width > rBox.Height ? rBox.Height : rBox.Width;
            if (cornerRadius * 2 > shorter)
                cornerRadius = shorter / 2;
        }

        /// <param name="rBox"></param>
        /// <param name="cornerRadiusPercentage">[0, 1]</param>
        /// <returns>nonnegtive corner radius whose unit is pixel</returns>
        public static double CalcPhysicalRectangleCornerRadius(RectangleF rBox, double cornerRadiusPercentage)
        {
            // The percentage is relative to half the shorter side, so a 40x100 box at 0.5 gives
            // 0.5 * 40 / 2 = 10. A percentage above 1, such as 1.5, would give 30, which the clamp
            // reduces to 20.
            double shorter = rBox.Width > rBox.Height ? rBox.Height : rBox.Width;
            // A zero or negative percentage, or a box with no positive shorter side, gives a
            // radius of 0.
            if (cornerRadiusPercentage <= 0 || shorter <= 0)
                return 0;

            double cornerRadius = cornerRadiusPercentage * shorter / 2;

            AdjustRectangleCornerRadius(rBox, ref cornerRadius);

            return cornerRadius;
        }

        /// <param name="r"></param>
        /// <param name="physicalRadius">nonnegtive corner radius whose unit is pixel</param>
        public static double CalculateCornerRadius(RectangleF r, double physicalRadius)
        {
            // The inverse of CalcPhysicalRectangleCornerRadius: radius / (half the shorter side).
            // A 60x80 box with radius 15 gives 15 / 30 = 0.5. A radius of 45 gives 1.5, because
            // the result is not capped at 1.
            double shorter;
            double percentage = 0;

            shorter = Math.Min(r.Width, r.Height);
            shorter /= 2;

            // An empty or negative box leaves the percentage at 0, and a negative radius is also
            // reported as 0.
            if (shorter > 0)
            {
                percentage = physicalRadius / shorter;
            }

            if (percentage < 0)
                percentage = 0;

            return percentage;
        }

        /// <summary>
        /// Moves the shape so that the center of its original body box lands on (x, y). A center at
        /// (50, 50) and a target of (80, 40) give a delta of (30, -10).
        /// </summary>
        public static void CenterShapeAt(IShape shape, float x, float y)
        {
            float xDelta = 0, yDelta = 0;
            PointF centerShape = UtilGraphic.CalcRectangleFCenter(UtilShape.GetShapeOriginalBodyBox(shape));

            xDelta = x - centerShape.X;
            yDelta = y - centerShape.Y;

            // adjust the center of the shape, considering rotation
            double rotation = shape.Rotation;
            try
            {
                // Rotation is set to 0 so the translation happens in unrotated coordinates. It is
                // restored in finally, even if TranslateShape throws.
                shape.Rotation = 0;
                shape.TranslateShape(xDelta, yDelta);
            }
            finally
            {
                shape.Rotation = rotation;
            }
        }

        /// <summary>
        /// Multiplies the width by the zoom factor in place. Without a converter the factor is 1
        /// and the width stays unchanged.
        /// </summary>
        public static void ScalePenWidth(IImageSpaceConverter imageSpaceConverter, ref float widthPen)
        {
            double factor = imageSpaceConverter != null ? imageSpaceConverter.ZoomFactor : 1.0;
            widthPen = (float)(widthPen * factor);
        }

        /// <summary>
        /// Converts the points of pts to view coordinates through CoordHelper.
        /// </summary>
        public static void ScalePoints(IImageSpaceConverter imageSpaceConverter, PointF[] pts)
        {
            CoordHelper.ConvertPoints2ViewCoord(imageSpaceConverter, pts);
        }

        /// <summary>
        /// A null list counts as empty. ControlPoint is a class, since it can be null, so each
        /// change alters the element stored in the list.
        /// </summary>
        public static void MoveControlPoints(List<ControlPoint> controlPoints, float xDelta, float yDelta)
        {
            int count = controlPoints == null ? 0 : controlPoints.Count;

            for (int i = 0; i < count; i++)
            {
                ControlPoint cp = controlPoints[i];
                cp.X += xDelta;
                cp.Y += yDelta;
            }
        }

        /// <summary>
        /// Returns the first non-null point of the requested type. It returns null when the list is
        /// null or has no match.
        /// </summary>
        public static ControlPoint FindControlPointByType(List<ControlPoint> controlPoints, ControlPointType type)
        {
            ControlPoint val = null;

            if (controlPoints == null)
                return null;

            foreach (ControlPoint cp in controlPoints)
            {
                if (cp != null && cp.Type == type)
                {
                    val = cp;
                    break;
                }
            }

            return val;
        }

        /// <summary>
        /// Reports a difference when the fill types differ. Otherwise it compares the embedded
        /// image bytes even for non-image fills. Null image data counts as length 0, so it equals
        /// an empty array.
        /// </summary>
        public static bool IsFillImageDifferent(FillSettings settings0, FillSettings settings1)
        {
            if (settings0.FillType != settings1.FillType)
                return true;

            int count0, count1;
            byte[] ptrBytes0 = settings0.EmbeddedImage.ImageData;
            byte[] ptrBytes1 = settings1.EmbeddedImage.ImageData;

            count0 = ptrBytes0 == null ? 0 : ptrBytes0.Length;
            count1 = ptrBytes1 == null ? 0 : ptrBytes1.Length;


            if (count0 != count1)
                return true;

            for (int i = 0; i < count0; i++)
            {
                if (ptrBytes0[i] != ptrBytes1[i])
                    return true;
            }

            return false;
        }

        /// <summary>
        /// shrink the given rectangle by the given margin
        /// the margin can be positive or negative
        /// </summary>
        /// <param name="r"></param>
        /// <param name="margin"></param>
        public static void ShrinkRectangle(ref RectangleF r, Margin margin)
        {
            // Margins of Left 5, Top 5, Right 10 and Bottom 5 turn (0, 0, 100, 50) into (5, 5, 85,
            // 40). Nothing is clamped, so margins larger than the size give a negative width or
            // height.
            r.X = r.X + margin.Left;
            r.Y = r.Y + margin.Top;
            r.Width = r.Width - margin.Left - margin.Right;
            r.Height = r.Height - margin.Top - margin.Bottom;
        }

        /// <summary>
        /// judge if we should draw the border according to its outline settings
        /// </summary>
        /// <param name="settings"></param>
        /// <returns></returns>
        public static bool IsNecessaryToDrawBorder(OutlineSettings settings)
        {
            // A false result for null lets every caller dereference settings once this check has
            // passed.
            if (settings == null)
                return false;

            if (settings.OutlineType == OutlineType.EmbeddedImage)
                return false;

            bool b = false;
            switch (settings.OutlineType)
            {
                case OutlineType.Simple:
                    // A Simple outline needs a positive thickness and a non-transparent color. A
                    // Style outline is always drawn, and any other type never is.
                    b = (settings.Thickness > 0 && settings.Color.Alpha > 0);
                    break;

                case OutlineType.Style:
                    b = true;
                    break;
            }

            return b;
        }

        /// <summary>
        /// Replaces the list contents with the four corners of a text box centered on (xCenter,
        /// yCenter). The order is top-left, top-right, bottom-right, bottom-left, so a 40x20 box at
        /// (100, 50) starts as (80, 40), (120, 40), (120, 60), (80, 60). If either the converter or
        /// the list is null, the list is left untouched.
        /// </summary>
        public static void UpdateTextBoxPolygon(
            IImageSpaceConverter imageSpaceConverter, SizeF szText, double xCenter, double yCenter, double rotation, List<PointF> textBoxPoly)
        {
            if (imageSpaceConverter == null || textBoxPoly == null)
                return;

            textBoxPoly.Clear();
            PointF pt0 = new PointF((float)(xCenter - szText.Width / 2), (float)(yCenter - szText.Height / 2));
            PointF pt1 = new PointF(pt0.X + szText.Width, pt0.Y);
            PointF pt2 = new PointF(pt1.X, pt0.Y + szText.Height);
            PointF pt3 = new PointF(pt0.X, pt2.Y);

            textBoxPoly.Add(pt0);
            textBoxPoly.Add(pt1);
            textBoxPoly.Add(pt2);
            textBoxPoly.Add(pt3);

            // rotate points first, we assume tht the rorating center is the text box's center
            SimpleTransformer trs = new SimpleTransformer(UnitConverter.Radian2Degree(rotation), xCenter, yCenter);
            trs.TransformPoints(textBoxPoly);

            // then convert the points from view coordinate system to image coordinate system
            ImageSpaceConverterHelper.ConvertPointsFromViewToImage(imageSpaceConverter, textBoxPoly);
        }

        /// <summary>
        /// Disposes every non-null shape, then clears the list so the disposed objects can no
        /// longer be reached through it.
        /// </summary>
        public static void ReleaseShapes(List<IShape> shapes)
        {
            if (shapes != null)
            {
                foreach (IShape shape in shapes)
                {
                    if (shape != null)
                        shape.Dispose();
                }

                shapes.Clear();
            }
        }

        /// <summary>
        /// data transfer between IShape object and ShapeSpatialData
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public static void TransformShape(IShape shape, ShapeSpatialData data)
        {
            if (shape == null || data == null)
                return;

            // The double fields are narrowed to float for RectangleF. The box goes to BodyBox when
            // the shape has one, otherwise to Extent, mirroring GetSpatialDataFromShape.
            RectangleF r = new RectangleF((float)data.X, (float)data.Y, (float)data.Width, (float)data.Height);
            if (shape.HasBodyBox)
            {
                shape.BodyBox = r;
            }
            else
            {
                shape.Extent = r;
            }

            // if shape support rotation attribute
            if (ShapeTypeInfo.SupportRotation(shape))
            {
                shape.Rotation = data.Rotation;
            }
        }

        /// <summary>
        /// data transfer between IShape object and ShapeSpatialData
        /// </summary>
        /// <param name="shape"></param>
        /// <returns></returns>
        public static ShapeSpatialData GetSpatialDataFromShape(IShape shape)
        {
            // Returns null for a null shape. Unlike TransformShape, the rotation is copied whether
            // or not the shape type supports it.
            if (shape == null)
                return null;

            ShapeSpatialData result = new ShapeSpatialData();

            result.Rotation = shape.Rotation;
            RectangleF r = shape.HasBodyBox ? shape.BodyBox : shape.Extent;
            result.X = r.X;
            result.Y = r.Y;
            result.Width = r.Width;
            result.Height = r.Height;

            return result;
        }

        public static Bitmap CloneStretchedImage(ShapeImage shape)
        {
            if (shape == null)
                return null;

            RectangleF r = shape.BodyBox;
            // Each side is rounded to the nearest whole pixel, so 99.6 x 50.4 gives a 100x50
            // bitmap. Both sides must round to at least 1, because the Bitmap constructor rejects
            // a zero size.
            int wi = (int)(r.Width + 0.5);
            int he = (int)(r.Height + 0.5);
            Bitmap bmp = new Bitmap(wi, he, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                Image image = shape.GetFillImage();
                // The fill image is stretched over the whole bitmap. The caller owns the returned
                // Bitmap.
                g.DrawImage(image, new Rectangle(0, 0, wi, he));
            }

            return bmp;
        }

        /// <summary>
        /// determine whether the given list contains some kind of image region modifying objects
        /// </summary>
        /// <param name="shapes"></param>
        /// <returns></returns>
        public static bool ContainsImageRegionModifier(IEnumerable<IShape> shapes)
        {
            // Stops at the first shape that implements IImageRegionModifier. A null list gives
            // false.
            bool b = false;
            if (shapes != null)
            {
                foreach (IShape shape in shapes)
                {
                    if (shape is IImageRegionModifier)
                    {
                        b = true;
                        break;
                    }
                }
            }

            return b;
        }

        public static void ConfigShapeProperties(IShape shape, ShapeProperties properties)
        {
            if (shape != null && properties != null)
            {
                shape.StyleSettings.CopyFrom(properties.StyleSettings);
                shape.BlockText.CopyFrom(properties.BlockText);

                // UpdateResource runs after both copies, so it sees the new style and text
                // together.
                shape.UpdateResource();
            }
        }

        public static void GetShapeProperties(IShape shape, ShapeProperties properties)
        {
            if (shape != null && properties != null)
            {
                // The reverse copy of ConfigShapeProperties. No resource update follows, because
                // only the properties object changes.
                properties.StyleSettings.CopyFrom(shape.StyleSettings);
                properties.BlockText.CopyFrom(shape.BlockText);
            }
        }
        #endregion

        #region drawing text in layout rectangle

        /// <summary>
        /// Works out the arc actually drawn between offset arrowheads. The defaults are the
        /// untrimmed arc with no arrows. For start 0 and sweep 90, a start arrow point at 10 and an
        /// end arrow point at 80 give start 10 and sweep 70.
        /// </summary>
        private static void AdjustArcForArrows(IImageSpaceConverter imageSpaceConverter, RectangleF rArc, 
            double angleStart, double angleSweep, OutlineSettings settings, 
            out double angleStartNew, out double angleSweepNew,
            out bool shouldIncludeStartArrow, out bool shouldIncludeEndArrow)
        {
            // angleEnd is the original end angle. It is used only to reject an end arrow point
            // that lies too close to the true end.
            double angleEnd = UtilValue.NormalizeRotation(angleStart + angleSweep);
            PointF centerPoint = UtilGraphic.CalcRectangleFCenter(rArc);
            angleStartNew = angleStart;
            angleSweepNew = angleSweep;
            shouldIncludeStartArrow = false;
            shouldIncludeEndArrow = false;

            if (settings.StartArrow.HasData)
            {
                // With zero offset, the arrow sits on the original start and the start angle stays
                // unchanged.
                if (UtilValue.IsZero(settings.StartArrow.EndPointOffset))
                {
                    shouldIncludeStartArrow = true;
                }
                else
                {
                    // The offset start point is turned back into an angle as seen from the center
                    // of the arc rectangle.
                    PointF ptNewStart = LineArrowHeadDrawer.ConstructEndPointForArc1(rArc, angleStart, angleSweep, settings.StartArrow, imageSpaceConverter);
                    angleStartNew = UtilGraphic.CalcLineAngleDegree(centerPoint, ptNewStart);
                    // The new start is accepted only if it lies inside the arc and is not
                    // practically the same as the original start. Otherwise the start is restored
                    // and no start arrow is drawn.
                    if (UtilGraphic.IsAngleWithinArcRange(angleStart, angleSweep, angleStartNew) && !UtilAngleValue.AreAngleVeryClose(angleStartNew, angleStart))
                    {
                        shouldIncludeStartArrow = true;
                    }
                    else
                    {
                        angleStartNew = angleStart;
                    }
                }
            }

            // The sweep from the possibly moved start to the original end; with start 0, sweep 90
            // and new start 10, it is 80.
            double localSweepAngle = UtilValue.NormalizeRotation(angleStart + angleSweep - angleStartNew);
            if (settings.EndArrow.HasData)
            {
                if (UtilValue.IsZero(settings.EndArrow.EndPointOffset))
                {
                    // With zero end offset, the end arrow is drawn, and the arc runs to the
                    // original end.
                    shouldIncludeEndArrow = true;
                    angleSweepNew = localSweepAngle;
                }
                else
                {
                    PointF ptNewEnd = LineArrowHeadDrawer.ConstructEndPointForArc2(rArc, angleStart, angleSweep, settings.EndArrow, imageSpaceConverter);
                    double angleNewEnd = UtilGraphic.CalcLineAngleDegree(centerPoint, ptNewEnd);
                    // The new end must fall within the remaining arc, measured from the new start,
                    // and must not coincide with the original end. Then the sweep becomes the new
                    // end angle minus the new start angle.
                    if (UtilGraphic.IsAngleWithinArcRange(angleStartNew, localSweepAngle, angleNewEnd) && !UtilAngleValue.AreAngleVeryClose(angleEnd, angleNewEnd))
                    {
                        angleSweepNew = UtilValue.NormalizeRotation(angleNewEnd - angleStartNew);
                        shouldIncludeEndArrow = true;
                    }
                }
            }

            // Without an end arrow, the arc still runs all the way to the original end.
            if (!shouldIncludeEndArrow)
            {
                angleSweepNew = localSweepAngle;
            }
        }

        /// <summary>
        /// Draws text paragraph by paragraph with custom line spacing, first-line indent and list
        /// symbols. Nothing is drawn for blank text or for a layout rectangle with no area. A null
        /// lineSpacingObject means the default spacing, as in IsSimpleTextDrawing.
        /// </summary>
        private static void DrawTextWithCustomSettings(Graphics g, IImageSpaceConverter imageSpaceConverter,
            string text, Font font, Brush br, Color cr, RectangleF layoutRectangle,
            TextRightToLeft rtl, StringFormat stringFormat,
            LineSpacing lineSpacingObject, FirstLineIndent firstLineIndent, TextListSettings textListSettings,
            ShapeResourcesManager resManager)
        {
            if (string.IsNullOrWhiteSpace(text) 
                || layoutRectangle.Width <= 0 || layoutRectangle.Height <= 0)
            {
                return;
            }

            // With list symbols, the layout rectangle is moved right by the symbol width plus the
            // indent, and the indent is then reset. For X 10, width 200, symbol 12 and indent 8,
            // this gives X 30 and width 180.
            bool includeTextList = TextListSettings.HasTextList(textListSettings);

            SizeF symbolSize = new SizeF();
            // The indent is converted to view units, so it matches the layout rectangle and the
            // font.
            double indent = CalcActualIndent(firstLineIndent, imageSpaceConverter);  // in view coordinate system
            if (includeTextList)
            {
                symbolSize = AdjustLayoutForTextList(g, imageSpaceConverter, text, textListSettings, indent, font, ref layoutRectangle);
                indent = 0;
            }

            // A missing LineSpacing falls back to a default object, which both computes the
            // starting top position and the paragraph spacing.
            lineSpacingObject = lineSpacingObject ?? new LineSpacing();

            // draw the string line by line
            double topPos = UtilDrawing.CalcTopPositionForText(g, layoutRectangle, font, text, stringFormat,
                lineSpacingObject, indent, firstLineIndent != null && firstLineIndent.IncludeFirstParagraph);

            if (lineSpacingObject != null)
            {
                // The line pitch is the font's line spacing times the factor, so 20 pixels at
                // factor 1.5 moves each wrapped line down by 30.
                double lineSpacing = UtilFonts.CalcLineSpacing(font) * lineSpacingObject.LineSpacingFactor;
                List<string> paragraphs = UtilString.GetLines(text);

                int index = 0;
                int index2 = 0;
                foreach (string strPara in paragraphs)
                {
                    // Spacing before a paragraph is added only between paragraphs. Spacing after
                    // is added after every paragraph, including the last, so three paragraphs with
                    // 4 before and 6 after add 8 and 18.
                    if (index > 0)
                    {
                        topPos += lineSpacingObject.BeforeParagraphSpacing;
                    }

                    // The top of the paragraph is saved before DrawParagraph moves it down, so the
                    // list symbol lines up with the first line.
                    double yPosBackup = topPos;
                    // DetermineIndent picks this paragraph's indent from whether it is the first
                    // paragraph and whether the first paragraph takes the indent.
                    double indent2 = UtilDrawing.DetermineIndent(indent, index == 0, firstLineIndent != null && firstLineIndent.IncludeFirstParagraph);
                    DrawParagraph(g, index, strPara, font, br, layoutRectangle,
                        stringFormat, lineSpacing, indent2, out double xPos, ref topPos);

                    // Empty paragraphs get no symbol and do not advance index2, so the paragraphs
                    // "a", "", "b" are numbered 0 and 1.
                    if (includeTextList && !string.IsNullOrEmpty(strPara))
                    {
                        TextBulletsHelper.DrawTextListSymbol(g, imageSpaceConverter, index2,
                            xPos, yPosBackup, font, cr, textListSettings, symbolSize, resManager);
                        
                        index2++;
                    }

                    topPos += lineSpacingObject.AfterParagraphSpacing;

                    index++;
                }
            }
        }

        /// <summary>
        /// pass font parameter directly for performance consideration
        /// pass string format parameter explicitly, because RTL may be added 
        /// </summary>
        /// <param name="g"></param>
        /// <param name="paragraphIndex"></param>
        /// <param name="text"></param>
        /// <param name="font"></param>
        /// <param name="br"></param>
        /// <param name="layoutRectangle"></param>
        /// <param name="stringFormat"></param>
        /// <param name="lineSpacing"></param>
        /// <param name="indent"></param>
        /// <param name="xPos"></param>
        /// <param name="yPos"></param>
        private static void DrawParagraph(Graphics g, int paragraphIndex, string text, Font font, Brush br, 
            RectangleF layoutRectangle, StringFormat stringFormat,
            double lineSpacing, double indent, out double xPos, ref double yPos)
        {
            // xPos falls back to the layout's left edge, which also satisfies the out parameter on
            // the early returns.
            xPos = layoutRectangle.X;
            if (font == null || br == null)
                return;

            // In this case, we directly use string format to draw multiple blank lines
            if (string.IsNullOrEmpty(text))
            {
                // A blank paragraph advances by the measured height of an empty line, not by the
                // configured line pitch.
                double charHeight = UtilFonts.MeasureEmptyLineHeight(g, font);
                yPos += charHeight;

                return;
            }

            // The measuring format is built from the drawing format and is also used to draw, so
            // measured line breaks and drawn text agree.
            using (StringFormat stringFormatForMeasurement = UtilFonts.ConstructStringFormatForMeasurement(stringFormat))
            {
                // draw each line
                int len = text.Length;
                int index = 0;
                bool isFirstLine = true;
                while (index < len)
                {
                    int Line = 0;
                    bool fit = false;
                    string txt = text.Substring(index);
                    // Only the first line of the paragraph is indented, and measuring with the
                    // indent narrows the width available to that line.
                    double indentForOne = isFirstLine ? indent : 0;
                    // MeasureString reports in Line how many characters fit on one line. When fit
                    // is false, the rest of the paragraph is not drawn, and yPos stops advancing.
                    SizeF size = UtilFonts.MeasureString(g, txt, font, layoutRectangle.Width, indentForOne, stringFormatForMeasurement, out Line, out fit);
                    if (!fit)
                        return;

                    string strLine = text.Substring(index, Line);

                    // The anchor point depends on the alignment, and the format's own alignment
                    // then places the text relative to that point.
                    PointF ptTemp = CalcDrawingPointForText(layoutRectangle.Left + indentForOne,
                        layoutRectangle.Right, yPos, stringFormat);

                    g.DrawString(strLine, font, br, ptTemp, stringFormatForMeasurement);

                    if (isFirstLine)
                    {
                        // Only the first line's measured width decides xPos, which is where the
                        // list symbol is later drawn.
                        xPos = DetermineLeftPositionForText(layoutRectangle, indentForOne, stringFormat, size);
                    }

                    index += Line;
                    // Each wrapped line moves down by the fixed pitch, whatever height that line
                    // actually measured.
                    yPos += lineSpacing;
                    isFirstLine = false;
                }
            }
        }

        /// <summary>
        /// Returns 0 when no indent is set. Otherwise it returns the indent converted from image
        /// distance to view distance, or unchanged when there is no converter.
        /// </summary>
        private static double CalcActualIndent(FirstLineIndent firstLineIndent, IImageSpaceConverter imageSpaceConverter)
        {
            double indent = 0;
            if (FirstLineIndent.HasIndent(firstLineIndent))
            {
                indent = firstLineIndent.Indent;

                // convert from image space to view space
                if (imageSpaceConverter != null)
                    indent = imageSpaceConverter.DistanceImageToView(indent);
            }

            return indent;
        }

        private static PointF CalcDrawingPointForText(double left, double right,
            double y, StringFormat stringFormat)
        {
            // Near uses left, Far uses right and Center uses the midpoint. With left 30 and right
            // 210, a centered anchor is 120; a null format gives left.
            double x = left;

            if (stringFormat == null)
                return new PointF((float)x, (float)y);

            switch (stringFormat.Alignment)
            {
                case StringAlignment.Near:
                    x = left;
                    break;

                case StringAlignment.Far:
                    x = right;
                    break;

                case StringAlignment.Center:
                    x = (left + right) / 2;
                    break;
            }

            return new PointF((float)x, (float)y);
        }

        /// <summary>
        /// True only when all three settings are default or absent, which lets the caller skip the
        /// paragraph-by-paragraph layout.
        /// </summary>
        private static bool IsSimpleTextDrawing(LineSpacing lineSpacing, FirstLineIndent firstLineIndent, TextListSettings textListSettings)
        {
            return LineSpacing.UseDefaultSetting(lineSpacing) && !FirstLineIndent.HasIndent(firstLineIndent)
                && !TextListSettings.HasTextList(textListSettings);
        }

        private static SizeF AdjustLayoutForTextList(Graphics g, IImageSpaceConverter imageSpaceConverter, string text, TextListSettings textListSettings,
            double indent, Font ftText, ref RectangleF rectLayout)
        {
            // The layout only shifts when the symbol has a positive width. The symbol size is
            // returned either way, for drawing the symbols.
            SizeF symbolSize = TextBulletsHelper.CalcTextListSymbolSize(g, imageSpaceConverter, text, textListSettings, ftText);
            float width = symbolSize.Width;
            if (width > 0)
            {
                rectLayout.X = (float)(rectLayout.X + width + indent);
                rectLayout.Width = (float)(rectLayout.Width - width - indent);
            }

            return symbolSize;
        }

        /// <param name="layoutRectangle"></param>
        /// <param name="indent"></param>
        /// <param name="format"></param>
        /// <param name="textSize">size of text to be layouted</param>
        /// <returns></returns>
        private static double DetermineLeftPositionForText(RectangleF layoutRectangle,
            double indent, StringFormat format, SizeF textSize)
        {
            // Returns the left edge of the first text line. For X 10, width 200, text width 80 and
            // indent 20: Near gives 30, Center gives 10 + 60 + 20 = 90, and Far gives 210 - 80 +
            // 20 = 150.
            double x = layoutRectangle.X;

            switch (format.Alignment)
            {
                case StringAlignment.Near:
                    x = layoutRectangle.X;
                    break;

                case StringAlignment.Center:
                    x = layoutRectangle.X + (layoutRectangle.Width - textSize.Width) / 2;
                    break;

                case StringAlignment.Far:
                    x = layoutRectangle.Right - textSize.Width;
                    break;
            }

            return x + indent;
        }
        #endregion
    }
}

/*
 * Builds GDI+ brushes, pens and paths from the application's fill, outline and tile settings, and
 * fills or strokes rectangles, rounded rectangles, polygons, arcs and averaged pixel blocks on a
 * Graphics. Path builders such as CreateRoundRectPath are reused by the fill and draw methods.
 * Those methods create a temporary path or pen, use it for one call and then dispose it. The
 * brush, pen and path factories give ownership of what they return to the caller, who must dispose
 * it. The only shared state is one static info-box drawer, which the static constructor configures
 * once and every ShowInfoAt call then uses.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using valsaVia.Interface;
using valsaVia.Utility;
using valsaVia.Curve;

namespace valsaVia.Render
{
    /// <summary>
    /// Used for accelerating the drawing
    /// </summary>
    public static class DrawHelper
    {
        /// <summary>
        /// One drawer is shared by every ShowInfoAt call. Its offsets and background are set only
        /// in the static constructor below.
        /// </summary>
        private static InfoBoxDrawer s_infoBoxDrawer = new InfoBoxDrawer();

        /// <summary>
        /// Runs once before the class is first used, so every info box gets an 8 by 8 offset and a
        /// dark gray background of RGB 52, 52, 52.
        /// </summary>
        static DrawHelper()
        {
            s_infoBoxDrawer.XOffset = 8;
            s_infoBoxDrawer.YOffset = 8;
            s_infoBoxDrawer.BackgroundColor = Color.FromArgb(52, 52, 52);
        }

        /// <summary>
        /// Construct solid brush
        /// </summary>
        /// <param name="cr"></param>
        /// <returns></returns>
        public static Brush CreateSolidBrush(SimpleColor cr)
        {
            // The caller owns the returned brush and must dispose it.
            return new SolidBrush(UtilGeneralConversion.SimpleColorToColor(cr));
        }

        /// <summary>
        /// Should only be used for Path
        /// </summary>
        /// <param name="settings"></param>
        /// <returns></returns>
        public static Brush CreateBrush(FillSettings settings)
        {
            // Ignores FillType and the gradient settings and always yields a solid brush of
            // settings.Color.
            return CreateSolidBrush(settings.Color);
        }

        /// <summary>
        /// FillType picks the brush kind: Color gives a solid brush and Gradient gives a gradient
        /// laid out over r. Any other fill type returns null, which the fill methods below treat as
        /// nothing to paint.
        /// </summary>
        public static Brush CreateBrush(FillSettings settings, RectangleF r)
        {
            Brush br = null;
            switch (settings.FillType)
            {
                default:
                    break;
                case FillType.Color:
                    br = CreateSolidBrush(settings.Color);
                    break;
                case FillType.Gradient:
                    br = UtilBrush.CreateGradientBrush(r, settings.GradientSettings);
                    break;
            }
            return br;
        }

        /// <summary>
        /// Returns null when img is null. Otherwise the texture tiles by settings.WrapMode and its
        /// transform is scaled uniformly, so a scale of 2 draws each tile at twice its pixel size.
        /// </summary>
        public static Brush CreateTextureBrush(Image img, TileSettings settings, float scale)
        {
            TextureBrush _texBrush = null;
            if (img != null)
            {
                _texBrush = new TextureBrush(img, settings.WrapMode);
                // Transform returns a copy of the matrix, so the scaled copy must be assigned back
                // for the scale to take effect.
                Matrix m = _texBrush.Transform;
                m.Scale(scale, scale);
                _texBrush.Transform = m;
            }
            return _texBrush;
        }

        /// <summary>
        /// Create a pen instance
        /// </summary>
        /// <param name="settings"></param>
        /// <returns></returns>
        public static Pen CreatePen(OutlineSettings settings, IImageSpaceConverter imageSpaceConverter)
        {
            // Thickness is converted to a view-space width through ShapeHelper.ScalePenWidth
            // before the pen is built. The caller disposes the returned pen.
            float penWidth = (float)settings.Thickness;
            ShapeHelper.ScalePenWidth(imageSpaceConverter, ref penWidth);
            return UtilPen.CreatePen(settings.Color, penWidth, settings.DashPattern, settings.DashOffset, settings.Join, settings.StartRoundCap, settings.EndRoundCap);
        }

        /// <summary>
        /// The caller owns the returned path and must dispose it.
        /// </summary>
        public static GraphicsPath CreateRoundRectPath(RectangleF r, float radius)
        {
            GraphicsPath objGP = new GraphicsPath();
            DrawRoundRectOnPath(objGP, r, radius);
            return objGP;
        }

        /// <summary>
        /// Traces the outline clockwise. It adds the top edge, the top-right arc from 270 degrees,
        /// the right edge, the bottom-right arc from 0, the bottom edge, the bottom-left arc from
        /// 90, the left edge and the top-left arc from 180, then closes the figure. A radius of
        /// zero or less adds a plain rectangle instead.
        /// </summary>
        public static void DrawRoundRectOnPath(GraphicsPath objGP, RectangleF r, float radius)
        {
            float lLeft = r.Left,
                lTop = r.Top,
                lRight = r.Right,
                lBottom = r.Bottom;
            float arcSize = radius * 2;
            float min = r.Width > r.Height ? r.Height : r.Width;
            if (radius <= 0f)
            {
                objGP.AddRectangle(r);
                return;
            }
            // Clamps the radius so opposite corner arcs never overlap. For a 100 by 40 rectangle
            // with radius 30, arcSize 60 exceeds min 40, so radius becomes 20 and arcSize 40, and
            // the short sides turn into semicircles.
            if (arcSize > min)
            {
                radius = min / 2f;
                arcSize = min;
            }
            objGP.AddLine(lLeft + radius, lTop, lRight - radius, lTop);    //上边线
            objGP.AddArc(lRight - arcSize, lTop, arcSize, arcSize, 270, 90);
            objGP.AddLine(lRight, lTop + radius, lRight, lBottom - radius);  //右边线
            objGP.AddArc(lRight - arcSize, lBottom - arcSize, arcSize, arcSize, 0, 90);
            objGP.AddLine(lRight - radius, lBottom, lLeft + radius, lBottom);  //下边线
            objGP.AddArc(lLeft, lBottom - arcSize, arcSize, arcSize, 90, 90);
            objGP.AddLine(lLeft, lBottom - radius, lLeft, lTop + radius);  //左边线
            objGP.AddArc(lLeft, lTop, arcSize, arcSize, 180, 90);
            objGP.CloseFigure();
        }

        /// <summary>
        /// Adds only the single quarter arc for the chosen corner, using the same angles as
        /// DrawRoundRectOnPath, so the caller supplies the connecting lines. An unknown corner
        /// value adds nothing. The arc diameter is clamped to the shorter side.
        /// </summary>
        public static void DrawRoundCornerOnPath(GraphicsPath objGP, RectangleF r, float cornerRadius, CornerPosition cornerPosition)
        {
            float lLeft = r.Left,
            lTop = r.Top,
            lRight = r.Right,
            lBottom = r.Bottom;
            float arcSize = cornerRadius * 2;
            float min = r.Width > r.Height ? r.Height : r.Width;
            if (arcSize > min)
            {
                arcSize = min;
            }
            switch (cornerPosition)
            {
                default:
                    break;
                case CornerPosition.LeftTop:
                    objGP.AddArc(lLeft, lTop, arcSize, arcSize, 180, 90);
                    break;
                case CornerPosition.RightTop:
                    objGP.AddArc(lRight - arcSize, lTop, arcSize, arcSize, 270, 90);
                    break;
                case CornerPosition.RightBottom:
                    objGP.AddArc(lRight - arcSize, lBottom - arcSize, arcSize, arcSize, 0, 90);
                    break;
                case CornerPosition.LeftBottom:
                    objGP.AddArc(lLeft, lBottom - arcSize, arcSize, arcSize, 90, 90);
                    break;
            }
        }

        /// <summary>
        /// The temporary path is built and disposed even when br is null and nothing is filled.
        /// </summary>
        public static void FillRoundRectangleWithBrush(Graphics g, Brush br, RectangleF r, float radius)
        {
            using (GraphicsPath gp = CreateRoundRectPath(r, radius))
            {
                if (br != null) g.FillPath(br, gp);
            }
        }

        /// <summary>
        /// Skips null brushes and rectangles whose width or height is zero or negative.
        /// </summary>
        public static void FillRectangleWithBrush(Graphics g, Brush br, RectangleF r)
        {
            if (br != null && r.Width > 0f && r.Height > 0f)
            {
                g.FillRectangle(br, r);
            }
        }

        /// <summary>
        /// A positive corner radius goes through the rounded path. Otherwise, when
        /// UtilData.IsIntegerRectangle reports true for r, the fill runs inside an
        /// AutoRestoreGraphics scope created with GraphicsQuality.High, which is disposed right
        /// after the fill. Any other rectangle is filled directly.
        /// </summary>
        public static void FillRectangleWithBrush(Graphics g, Brush br, RectangleF r, float cornerRadius)
        {
            if (br == null)
            {
                return;
            }
            if (cornerRadius > 0f)
            {
                FillRoundRectangleWithBrush(g, br, r, cornerRadius);
            }
            else if (UtilData.IsIntegerRectangle(r))
            {
                using (new AutoRestoreGraphics(g, GraphicsQuality.High))
                {
                    g.FillRectangle(br, r);
                }
            }
            else
            {
                g.FillRectangle(br, r);
            }
        }

        /// <summary>
        /// Returns quietly on a null Graphics or pen. A positive cornerRadius strokes a rounded
        /// path, and zero or less strokes a plain rectangle.
        /// </summary>
        public static void DrawRectangleWithPen(Graphics g, Pen pen, RectangleF r, float cornerRadius)
        {
            if (g == null || pen == null)
            {
                return;
            }
            if (cornerRadius > 0f)
            {
                using (GraphicsPath gp = DrawHelper.CreateRoundRectPath(r, cornerRadius))
                {
                    g.DrawPath(pen, gp);
                }
            }
            else
            {
                g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
            }
        }

        /// <summary>
        /// Draw the rectangle without consider the anti-aliasing
        /// </summary>
        /// <param name="g"></param>
        /// <param name="cr"></param>
        /// <param name="widthPen"></param>
        /// <param name="r"></param>
        public static void DrawRectangleFrame(Graphics g, Color cr, float widthPen, RectangleF r)
        {
            // A new pen is created and disposed on each call.
            using (Pen pen = new Pen(cr, widthPen))
            {
                g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
            }
        }

        /// <summary>
        /// Works well when signe of pict is negative
        /// </summary>
        /// <param name="g"></param>
        /// <param name="br"></param>
        /// <param name="pts"></param>
        public static void FillPolygonWithBrush(Graphics g, Brush br, PointF[] pts)
        {
            if (g == null || br == null || pts == null)
            {
                return;
            }

            // Clip returns a copy of the current clip. The finally block assigns it back, so the
            // caller's clipping is restored even if the fill throws.
            Region oldRegion = g.Clip;
            try
            {

                using (GraphicsPath gp = new GraphicsPath())
                {
                    gp.AddPolygon(pts);
                    // SetClip replaces the clip with the polygon itself for the duration of the
                    // fill, so the earlier clip does not limit this fill.
                    g.SetClip(gp);
                    g.FillPolygon(br, pts);
                }
            }
            finally
            {
                g.Clip = oldRegion;
            }
        }

        public static void DrawArc(Graphics g, RectangleF r, double angleStart, double angleSweep, OutlineSettings settings, IImageSpaceConverter imageSpaceConverter)
        {
            // Nothing is drawn unless IsNecessaryToDrawBorder accepts the settings, which requires
            // a custom outline with positive thickness and a visible color.
            if (!IsNecessaryToDrawBorder(settings))
            {
                return;
            }
            using (Pen pen = CreatePen(settings, imageSpaceConverter))
            {
                if (pen != null)
                {
                    g.DrawArc(pen, r, (float)angleStart, (float)angleSweep);
                }
            }
        }

        #region Create graphics path

        /// <summary>
        /// Each path builder in this region returns a new path that the caller must dispose.
        /// </summary>
        public static GraphicsPath CreatePolygonPath(PointF[] pts)
        {
            GraphicsPath gp = new GraphicsPath();
            gp.AddPolygon(pts);
            return gp;
        }

        public static GraphicsPath CreateEllipsePath(RectangleF r)
        {
            GraphicsPath gp = new GraphicsPath();
            gp.AddEllipse(r);
            return gp;
        }

        public static void CreatePolylinePath(GraphicsPath objGraphicsPath, params PointF[] pts)
        {
            // An array of n points adds n minus one segments. A null, empty or single-point array
            // adds nothing.
            int count = pts == null ? 0 : pts.Length;
            for (int i = 0; i < count - 1; i++)
            {
                objGraphicsPath.AddLine(pts[i], pts[i + 1]);
            }
        }

        public static void CreateClosePolylinePath(GraphicsPath objGraphicsPath, params PointF[] pts)
        {
            int count = pts == null ? 0 : pts.Length;
            for (int i = 0; i < count - 1; i++)
            {
                objGraphicsPath.AddLine(pts[i], pts[i + 1]);
            }
            // Joins the last point back to the first. CloseFigure is called even when no segment
            // was added.
            objGraphicsPath.CloseFigure();
        }

        public static GraphicsPath CreateStringPath(string strText, Font fnt, TextRightToLeft rtl, TextHorizontalAlign hAlign, TextVerticalAlign vAlign, RectangleF layoutRect)
        {
            GraphicsPath gp = new GraphicsPath();
            StringFormat sf = UtilDrawing.ConstructStringFormat(rtl, hAlign, vAlign);
            // fnt.Size is passed unchanged as the path's em size, whatever unit the font uses, and
            // the style flags are cast to the int that AddString expects.
            float emSize = fnt.Size;
            gp.AddString(strText, fnt.FontFamily, (int)fnt.Style, emSize, layoutRect, sf);
            return gp;
        }

        public static GraphicsPath CreateStringPathAtCenter(string strText, Font fnt, TextRightToLeft rtl, PointF ptCenter)
        {
            GraphicsPath gp = new GraphicsPath();
            // The format centers the text both ways around ptCenter instead of laying it out in a
            // rectangle.
            StringFormat sf = UtilDrawing.ConstructStringFormat(rtl, TextHorizontalAlign.Center, TextVerticalAlign.Center);
            float emSize = fnt.Size;
            gp.AddString(strText, fnt.FontFamily, (int)fnt.Style, emSize, ptCenter, sf);
            return gp;
        }

        /// <summary>
        /// Ellipse slice
        /// </summary>
        /// <param name="r"></param>
        /// <param name="startAngle"></param>
        /// <param name="sweepAngle"></param>
        /// <returns></returns>
        public static GraphicsPath CreatePiePath(RectangleF r, double startAngle, double sweepAngle)
        {
            GraphicsPath gp = new GraphicsPath();
            // Bounds with zero or negative width or height add only the rectangle instead of a
            // pie.
            if (r.Width <= 0 || r.Height <= 0)
            {
                gp.AddRectangle(r);
                return gp;
            }
            // The figure starts with a line from the rectangle center to the point that
            // CalcPointOnEllipse gives for startAngle plus 90, followed by the arc. CloseFigure
            // then draws the second radius back to the center.
            PointF ptCenter = UtilGraphic.GetRectangleCenter(r);
            PointF ptStart = UtilGraphic.CalcPointOnEllipse(r, startAngle + 90);

            gp.AddLine(ptCenter, ptStart);
            gp.AddArc(r, (float)startAngle, (float)sweepAngle);
            gp.CloseFigure();
            return gp;
        }

        /// <summary>
        /// Point-list form of a pie: the center comes first, then the arc points from
        /// InterpolationArc.GetPoints. Bounds with zero or negative width or height return just the
        /// top-left and bottom-right corners.
        /// </summary>
        public static List<PointF> CreatePiePathPoints(RectangleF r, double startAngle, double sweepAngle)
        {
            if (r.Width <= 0f || r.Height <= 0f)
            {
                return new List<PointF>()
                {
                    new PointF(r.X, r.Y),
                    new PointF(r.Right, r.Bottom),
                };
            }
            PointF ptCenter = UtilGraphic.GetRectangleCenter(r); 
            List<PointF> arcPoints = InterpolationArc.GetPoints(r, startAngle, sweepAngle);
            arcPoints.Insert(0, ptCenter);
            return arcPoints;
        }

        public static GraphicsPath CreatePiePath(PointF ptCenter, double radius, double angleStart, double angleSweep)
        {
            // Twice the radius is passed as both width and height of the rectangle.
            RectangleF r = UtilGraphic.CreateRectangleFAtCenter(ptCenter, (float)(radius * 2), (float)(radius * 2));
            return CreatePiePath(r, angleStart, angleSweep);
        }

        /// <summary>
        /// Bounds with zero or negative width or height fall back to the rectangle. Otherwise the
        /// arc is left open, unlike CreateChordPath.
        /// </summary>
        public static GraphicsPath CreateArcPath(RectangleF r, double angleStart, double angleSweep)
        {
            GraphicsPath gp = new GraphicsPath();
            if (r.Width <= 0 || r.Height <= 0)
            {
                gp.AddRectangle(r);
                return gp;
            }
            gp.AddArc(r, (float)angleStart, (float)angleSweep);
            return gp;
        }

        public static GraphicsPath CreateChordPath(RectangleF r, double startAngle, double sweepAngle)
        {
            GraphicsPath gp = new GraphicsPath();
            if (r.Width <= 0 || r.Height <= 0)
            {
                gp.AddRectangle(r);
                return gp;
            }
            gp.AddArc(r, (float)startAngle, (float)sweepAngle);
            // CloseFigure joins the arc's end straight back to its start, which forms the chord.
            gp.CloseFigure();
            return gp;
        }

        /// <summary>
        /// Unlike CreatePiePathPoints, no center point is prepended. Bounds with zero or negative
        /// width or height give the two corner points.
        /// </summary>
        public static List<PointF> CreateChordPathPoints(RectangleF r, double startAngle, double sweepAngle)
        {
            if (r.Width <= 0f || r.Height <= 0f)
            {
                return new List<PointF>()
                {
                    new PointF(r.X, r.Y),
                    new PointF(r.Right, r.Bottom),
                };
            }
            List<PointF> arcPoints = InterpolationArc.GetPoints(r, startAngle, sweepAngle);
            return arcPoints;
        }
        #endregion

        public static void DrawCells(Graphics g, IImageSpaceConverter imageSpaceConverter, IPicBox picBox, List<Rectangle> vPixelBlocks)
        {
            // A null Graphics or block list draws nothing. Otherwise each block is filled with the
            // average color of its own pixels.
            if (g == null || vPixelBlocks == null)
            {
                return;
            }
            foreach (Rectangle r in vPixelBlocks)
            {
                DrawPixelBlock(g, imageSpaceConverter, picBox, r);
            }
        }

        public static void DrawPixelBlock(Graphics g, IImageSpaceConverter imageSpaceConverter, IPicBox picBox, Rectangle r)
        {
            Color cr = CalcColorForPixelBlock(picBox, r);
            // Grows the block by one pixel to the right and down before converting it to view
            // coordinates, so a 4 by 4 block at (0, 0) is filled as 5 by 5 in image space. r is a
            // struct copy, so the caller's rectangle is unchanged.
            r.Width += 1;
            r.Height += 1;
            RectangleF rf = (RectangleF)r;
            CoordHelper.ConvertRectangle2ViewCoord(imageSpaceConverter, ref rf);
            UtilDrawing.FillRectangle(g, rf, cr);
        }

        public static Color CalcColorForPixelBlock(IPicBox picBox, Rectangle r)
        {
            // White is returned when GetPixels yields null or no colors.
            Color cr = Color.White;
            Color[] colors = picBox.GetPixels(r);
            if (colors != null && colors.Length > 0)
            {
                cr = UtilData.CalcAverageColor(colors);
            }
            return cr;
        }

        /// <summary>
        /// Only otCustom outlines with a thickness above zero and nonzero alpha are drawn. Null
        /// settings, otDefault and any other outline type return false.
        /// </summary>
        public static bool IsNecessaryToDrawBorder(OutlineSettings settings)
        {
            if (settings == null)
            {
                return false;
            }
            if (settings.OutlineType == OutlineType.otDefault)
            {
                return false;
            }
            if (settings.OutlineType == OutlineType.otCustom && settings.Thickness > 0d && settings.Color.Alpha > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Draws the main line with a crossbar at each end. The crossbar through ptStart joins the
        /// two perpendicular points, and the same crossbar is then moved by the line's delta to
        /// ptEnd. For ptStart (0, 0) and ptEnd (10, 0), the shift is dx 10 and dy 0.
        /// </summary>
        public static void DrawWithSideLine(Graphics g, PointF ptStart, PointF ptEnd, double sideLineWidthLeft, double sideLineWidthRight, Color cr, float penWidth)
        {
            PointF l = new PointF();
            PointF r = new PointF();
            UtilGraphic.ConstructPerpendicularPoints(ptStart, ptEnd, sideLineWidthLeft, sideLineWidthRight, out l, out r);
            UtilDrawing.DrawLine(g, l, r, cr, penWidth);
            UtilDrawing.DrawLine(g, ptStart, ptEnd, cr, penWidth);

            float dx = ptEnd.X - ptStart.X;
            float dy = ptEnd.Y - ptStart.Y;
            UtilGraphic.TranslatePoint(ref l, dx, dy);
            UtilGraphic.TranslatePoint(ref r, dx, dy);
            UtilDrawing.DrawLine(g, l, r, cr, penWidth);
        }

        public static void ShowInfoAt(Graphics g, Rectangle boundary, PointF pt, string text)
        {
            // The point is truncated to integers by the cast, so (3.9, -1.5) becomes (3, -1).
            s_infoBoxDrawer.ShowInfoAt(g, boundary, (int) pt.X, (int) pt.Y, text);
        }
    }
}

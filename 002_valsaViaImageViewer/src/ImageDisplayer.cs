/*
 * Renders the visible part of an image through an off-screen bitmap, then copies that bitmap onto
 * the target Graphics in a single DrawImage call. A DrawAreaCalculator sharing the same
 * IImageSpaceConverter supplies the source and destination rectangles. The two-argument ShowImage
 * remembers the last rectangle pair and redraws the buffer only when it changes; ClearCache forces
 * the next redraw, and ShowImageFromBuffer only recopies the buffer. Separate methods frame,
 * shadow or fill the canvas region in view coordinates. Dispose releases the buffer and sets it to
 * null, so it must come after the last drawing call.
 */
using valsaVia.Interface;
using valsaVia.Utility;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace valsaVia.ImageViewer
{
    /// <summary>
    /// Help to show image onto a graphics
    /// </summary>
    public class ImageDisplayer : IDisposable
    {
        private DrawAreaCalculator _drawAreaCalculator;
        private bool _bDrawBoundary;
        private IImageSpaceConverter _imageSpaceConverter;
        private Color _bgColor;
        private OffScreenImage _offScreen;
        private Color _canvasBorderColor;
        private BoxShadowDrawer _shadowDrawer;

        public ImageDisplayer(IImageSpaceConverter imageSpaceConverter)
        {
            _bDrawBoundary = true;
            _imageSpaceConverter = imageSpaceConverter;
            _drawAreaCalculator = new DrawAreaCalculator(_imageSpaceConverter);
            // Fixed dark grey shared by the canvas frame and the image boundary lines.
            _canvasBorderColor = Color.FromArgb(94, 95, 99);
            _shadowDrawer = new BoxShadowDrawer();
            _offScreen = new OffScreenImage();
            // With SourceCopy, pixels drawn into the buffer replace its contents, alpha included,
            // instead of blending with what was there.
            _offScreen.CompositingMode = CompositingMode.SourceCopy;

            _rectDestOld = new RectangleF();
            _rectSrcOld = new RectangleF();
        }

        /// <summary>
        /// Dispose(false) releases nothing, because only the managed branch disposes the buffer.
        /// </summary>
        ~ImageDisplayer()
        {
            Dispose(false);
        }

        #region fields

        #region dispose 

        private bool _disposed;

        /// <summary>
        /// Repeat calls return at once via _disposed; the off-screen buffer is released only when
        /// disposing is true.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed) return;
            if (disposing)
            {
                if (_offScreen != null)
                {
                    _offScreen.Dispose();
                    _offScreen = null;
                }
            }

            _disposed = true;
        }

        #endregion
        #endregion

        #region properties
        /// <summary>
        /// DrawBoundary
        /// </summary>
        public bool DrawBoundary
        {
            get { return _bDrawBoundary; }
            set { _bDrawBoundary = value; }
        }

        /// <summary>
        /// BackColor to displayer
        /// </summary>
        public Color BackColor
        {
            set { _bgColor = value; }
        }
        #endregion

        /// <summary>
        /// show image - which has been zoomed - onto g 
        /// </summary>
        public void ShowImage(Graphics g, Image img, Size size)
        {
            // This overload has no caching: each call resizes the buffer to size, clears it to the
            // background colour, and draws the image from the first CalcDrawingRect overload.
            // Boundary lines are added if DrawBoundary is set, and the whole buffer is copied out.
            if (g == null || img == null) return;

            _offScreen.UpdateSize(size);
            Graphics gCache = _offScreen.Graphics;


            RectangleF rectSrc, rectDest;
            _drawAreaCalculator.CalcDrawingRect(out rectSrc, out rectDest);

            gCache.Clear(_bgColor);
            DrawImageOnGraphics(img, gCache, rectSrc, rectDest, size);

            g.DrawImage(_offScreen.Bitmap, 0, 0, size.Width, size.Height);
        }


        public void ShowImage(Graphics g, Image img)
        {
            if (g == null || img == null) return;
            // The buffer size follows the converter's view size here, not a caller-supplied size.
            Size size = new Size(_imageSpaceConverter.ViewWidth, _imageSpaceConverter.ViewHeight);
            _offScreen.UpdateSize(size);
            Graphics gCache = _offScreen.Graphics;

            RectangleF rectSrc, rectDest, rectCanvas;
            _drawAreaCalculator.CalcDrawingRect(out rectSrc, out rectDest,out rectCanvas);

            // The cache key is only the two rectangles. A new image with identical rectangles
            // keeps the old buffer until ClearCache is called. On a change the buffer is cleared
            // to Transparent rather than the background colour.
            if (IsDrawingAreaChanged(rectSrc, rectDest))
            {
                gCache.Clear(Color.Transparent);
                UtilDrawing.DrawImageF(gCache, img, rectDest, rectSrc);
            }

            UpdateDrawingArea(rectSrc, rectDest);
            g.DrawImage(_offScreen.Bitmap, 0, 0, size.Width, size.Height);
        }

        /// <summary>
        /// when the real time redraw is neccessary, call this function
        /// </summary>
        /// <param name="g"></param>
        /// <param name="img"></param>
        /// <param name="size"></param>
        public void ShowImageFromBuffer(Graphics g, Image img, Size size)
        {
            // Nothing is resized or redrawn; whatever the last ShowImage left in the buffer is
            // copied, scaled to size if size differs from the buffer.
            if (g == null || img == null) return;

            Graphics gCache = _offScreen.Graphics;

            g.DrawImage(_offScreen.Bitmap, 0, 0, size.Width, size.Height);
        }

        public void DrawCanvasBorder(Graphics g, Size szView)
        {
            // When the canvas region covers the whole view its edges lie outside the view, so no
            // frame is drawn. Otherwise Truncate drops the fractions, so 10.7 becomes 10.
            RectangleF rCanvasR = ImageSpaceConverterHelper.GetCanvasRegionInViewCoord(_imageSpaceConverter);
         
            RectangleF rViewR = new RectangleF(0, 0, szView.Width, szView.Height);
            if (rCanvasR.Contains(rViewR))
                return;

            Rectangle rCanvas = Rectangle.Truncate(rCanvasR);
            UtilDrawing.DrawRectangleFrame(g, rCanvas, _canvasBorderColor);
        }

        public void DrawCanvasShadow(Graphics g, Size szView)
        {
            // Nothing is skipped here; BoxShadowDrawer receives both the view and the canvas
            // rectangles.
            RectangleF rCanvasR = ImageSpaceConverterHelper.GetCanvasRegionInViewCoord(_imageSpaceConverter);
            RectangleF rViewR = new RectangleF(0, 0, szView.Width, szView.Height);
            _shadowDrawer.DrawShadow(g, rViewR, rCanvasR);
        }

        public void FillSolidCanvas(Graphics g, Size szView, Color cr)
        {
            // Fully transparent colours draw nothing. The canvas is clipped to the view before
            // filling, and nothing is filled when the two don't overlap.
            if (cr.A <= 0) return;
            RectangleF rCanvasR = ImageSpaceConverterHelper.GetCanvasRegionInViewCoord(_imageSpaceConverter);
            RectangleF rViewR = new RectangleF(0, 0, szView.Width, szView.Height);
            if (!rCanvasR.IntersectsWith(rViewR))
                return;
            rCanvasR.Intersect(rViewR);
            UtilDrawing.FillRectangle(g, rCanvasR, cr);
        }

        /// <summary>
        /// clear cache for drawing area
        /// </summary>
        public void ClearCache()
        {
            // Empty rectangles make the next two-argument ShowImage redraw, unless the rectangles
            // it computes are themselves empty.
            _rectDestOld = new RectangleF();
            _rectSrcOld = new RectangleF();
        }

        #region helper
        /// <summary>
        /// draw boundary lines above image, to seperate the image and the backgroud
        /// </summary>
        /// <param name="g"></param>
        /// <param name="size"></param>
        /// <param name="r"></param>
        private void DrawImageBoundary(Graphics g, Size size, RectangleF r)
        {
            // Decides per axis whether the drawn image is smaller than the view. If both axes are
            // smaller it draws a rectangle; if one is, it draws two full-length lines. Example:
            // size 800x600 and r (100,0,600,600) give vertical lines at x=100 and x=700.
            bool bDrawLeftOrRight = false;
            bool bDrawTopOrBottom = false;
            if (r.Width < size.Width)
            {
                bDrawLeftOrRight = true;
            }
            if (r.Height < size.Height)
            {
                bDrawTopOrBottom = true;
            }
            using (Pen pen = new Pen(_canvasBorderColor, 1))
            {
                if (bDrawLeftOrRight && bDrawTopOrBottom)
                {
                    g.DrawRectangle(pen, r.Left, r.Top, r.Width, r.Height);
                }
                else if (bDrawLeftOrRight)
                {
                    g.DrawLine(pen, r.Left, 0, r.Left, size.Height);
                    g.DrawLine(pen, r.Right, 0, r.Right, size.Height);
                }
                else if (bDrawTopOrBottom)
                {
                    g.DrawLine(pen, 0, r.Top, size.Width, r.Top);
                    g.DrawLine(pen, 0, r.Bottom, size.Width, r.Bottom);
                }
            }
        }

        /// <summary>
        /// DrawImageOnGraphics
        /// </summary>
        /// <param name="img"></param>
        /// <param name="g"></param>
        /// <param name="rectSrc"></param>
        /// <param name="rectDest"></param>
        /// <param name="size"></param>
        private void DrawImageOnGraphics(Image img, Graphics g, RectangleF rectSrc, RectangleF rectDest, Size size)
        {
            if (g == null) return;

            UtilDrawing.DrawImageF(g, img, rectDest, rectSrc);
            if (_bDrawBoundary)
                DrawImageBoundary(g, size, rectDest);
        }
        #endregion

        #region cache 
        private RectangleF _rectSrcOld;//save rectSrc have been used to draw image
        private RectangleF _rectDestOld;//save rectDest have been used to draw image
        /// <summary>
        /// whether drawing area changed
        /// </summary>
        /// <param name="rSrc"></param>
        /// <param name="rDest"></param>
        /// <returns></returns>
        private bool IsDrawingAreaChanged(RectangleF rSrc, RectangleF rDest)
        {
            // RectangleF.Equals compares exact float values, so any tiny shift in position or size
            // counts as a change and triggers a redraw.
            return !_rectSrcOld.Equals(rSrc) || !_rectDestOld.Equals(rDest);
        }

        /// <summary>
        /// update drawing area
        /// </summary>
        /// <param name="rSrc"></param>
        /// <param name="rDest"></param>
        private void UpdateDrawingArea(RectangleF rSrc, RectangleF rDest)
        {
            _rectSrcOld = rSrc;
            _rectDestOld = rDest;
        }


        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }


        #endregion
    }
}

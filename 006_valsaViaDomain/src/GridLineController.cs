/*
 * Draws a dashed grid over a view and snaps image positions to the nearest grid step. Draw picks
 * the line colour from shared grid settings, then calls two private routines that find the first
 * major line past the view's top-left corner through the image-space converter and step one major
 * spacing at a time. The snapping methods all round through FindNearestGridPosition, which uses
 * the finer Spacing rather than MajorSpacing. Spacing values are read from the settings on each
 * call, so changes to them take effect without rebuilding the controller.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using valsaVia.Utility;
using valsaVia.Interface;
namespace valsaVia.Domain
{
    /// <summary>
    /// Class to hold Gridline.
    /// 
    /// </summary>
    internal class GridLineController
    {
        private IPicBox _picBox;
        private IImageSpaceConverter _coordConverter;
        private GridSettings _gridSettings;
        private bool _visible;
        /// <summary>
        /// Two units drawn, two units skipped, passed to every grid line.
        /// </summary>
        private float[] _dashPattern;

        public GridLineController(IPicBox picBox)
        {
            _picBox = picBox;
            _coordConverter = _picBox.ImageSpaceConverter;
            // Keeps a reference to the shared settings object, so later edits to it show up here.
            _gridSettings = AppEnvironment.GetInstance().AppSettings.GridGuideSettings.GridSettings;

            _dashPattern = new float[2] { 2.0F, 2.0F };
        }

        public bool Visible
        {
            get
            {
                return _visible;
            }
            set
            {
                _visible = value;
            }
        }

        /// <summary>
        /// Spacing at image resolution.
        /// </summary>
        public int Spacing
        {
            get
            {
                return _gridSettings.Spacing;
            }
        }

        /// <summary>
        /// Major spacing
        /// </summary>
        public int MajorSpacing
        {
            get
            {
                // Major lines are ten fine steps apart; for example, a Spacing of 10 gives lines
                // every 100 image units.
                return _gridSettings.Spacing * 10;
            }
        }

        public void Reset()
        {
            // Only the visibility flag is cleared; the spacing and colour still come from the
            // settings.
            _visible = false;
        }

        public void Draw(Graphics g)
        {
            Color cr = SimpleColor.ToDotNetColor(_gridSettings.LineColor);

            DrawHorizontalLines(g, cr);
            DrawVerticalLines(g, cr);
        }

        public void GetSuggestedPosition(IShape shape, ref float xImage, ref float yImage)
        {
            xImage = FindNearestGridPosition(xImage);
            yImage = FindNearestGridPosition(yImage);
        }

        public void GetSuggestedHorizontalPosition(ref float xImage)
        {
            xImage = FindNearestGridPosition(xImage);
        }

        public void GetSuggestedVerticalPosition(ref float yImage)
        {
            yImage = FindNearestGridPosition(yImage);
        }

        public void GetSuggestedDeltaToMoveShape(IShape shape, ref float xDelta, ref float yDelta)
        {
            if (shape == null)
            {
                return;
            }

            float x;
            float y;

            // Snapping is done on the BodyBox top-left corner after the move, then turned back
            // into a delta. For example, with X 12, xDelta 7 and Spacing 10, x is 19, snaps to 20,
            // and xDelta becomes 8.
            var b = shape.BodyBox;
            x = b.X + xDelta;
            y = b.Y + yDelta;

            GetSuggestedPosition(shape, ref x, ref y);
            xDelta = x - b.X;
            yDelta = y - b.Y;
        }

        private void DrawHorizontalLines(Graphics g, Color cr)
        {
            int l, t, r;
            float xCanvas;
            float x;
            float y;

            int spacing = MajorSpacing;

            t = 0;
            l = _coordConverter.ViewWidth;
            r = _coordConverter.ViewHeight;

            // Starts from the first major column found by CalcFirstVLine, in canvas units.
            xCanvas = CalcFirstVLine();

            _coordConverter.CanvasToView(xCanvas, 0, out x, out y);

            // Draws one line per step from view y 0 to ViewHeight, rounding x to the nearest
            // pixel, until the converted x is no longer less than ViewWidth.
            while (x < l)
            {
                int ix = (int)(x + 0.5);
                UtilDrawing.DrawLine(g, new PointF(ix, t), new PointF(ix, r), cr, 1.0f, _dashPattern);

                xCanvas += spacing;
                _coordConverter.CanvasToView(xCanvas, t, out x, out y);
            }
        }

        private void DrawVerticalLines(Graphics g, Color cr)
        {
            int l, t, b;
            float yCanvas;
            float x;
            float y;

            int spacing = MajorSpacing;

            l = 0;
            b = _coordConverter.ViewWidth;
            t = _coordConverter.ViewHeight;

            yCanvas = CalcFirstHLine();

            // Same stepping as the other routine, but over canvas y; each row spans view x 0 to
            // ViewWidth and stops once the converted y reaches ViewHeight.
            _coordConverter.CanvasToView(0, yCanvas, out x, out y);

            while (y < t)
            {
                int iy = (int)(y + 0.5);
                UtilDrawing.DrawLine(g, new PointF(l, iy), new PointF(b, iy), cr, 1.0f, _dashPattern);

                yCanvas += spacing;
                _coordConverter.CanvasToView(0, yCanvas, out x, out y);
            }
        }

        private int CalcFirstHLine()
        {
            /*** image coordinates are from the upper-left corner ***/

            float xImageTL;
            float xImageBR;
            float yImageTL;
            float yImageBR;
            int yFirst;
            int spacing;
            int d;

            /*** Get the top/bottom edges in image coordinate ***/

            _coordConverter.ViewToCanvas(0, 0, out xImageTL, out yImageTL);
            _coordConverter.ViewToCanvas(0, _coordConverter.ViewHeight, out xImageBR, out yImageBR);

            // The cast truncates toward zero, and the C# remainder takes the dividend's sign, so
            // the two branches below handle each sign.
            yFirst = (int)yImageTL;
            spacing = MajorSpacing;
            // With a major spacing of 100: -130 gives d -30 and a result of -100, while 130 gives
            // 200. An exact multiple such as 200 has d 0 and moves on to 300.
            d = yFirst % spacing;

            /*** the vertical distance from the upper edge to our first ruling
             * mark, in pixels ***/
            if (d < 0)
                yFirst -= d;
            else
                yFirst = yFirst + spacing - d;

            return yFirst;
        }

        private int CalcFirstVLine()
        {
            /*** image coordinates are from the upper-left corner ***/

            float xImageTL;
            float xImageBR;
            float yImageTL;
            float yImageBR;
            int xFirst;
            int spacing;
            int d;

            /*** Get the left/right edges in image coordinate ***/

            _coordConverter.ViewToCanvas(0, 0, out xImageTL, out yImageTL);
            _coordConverter.ViewToCanvas(0, _coordConverter.ViewWidth, out xImageBR, out yImageBR);

            xFirst = (int)xImageTL;
            spacing = MajorSpacing;
            d = xFirst % spacing;

            /*** the horizontal distance from the left edge to our first ruling
             * mark, in pixels ***/
            if (d < 0)
                xFirst -= d;
            else
                xFirst = xFirst + spacing - d;

            return xFirst;
        }

        private float FindNearestGridPosition(float pos)
        {
            // Rounds the magnitude and restores the sign afterwards, so negative positions round
            // away from zero the same way positive ones do.
            float a = Math.Abs(pos);
            int spacing = _gridSettings.Spacing;

            float b = ((int)(a / spacing)) * spacing;

            // A remainder of exactly half a step rounds up. With Spacing 10: 27 gives b 20 and
            // ratio 0.7, so it becomes 30; 24 becomes 20; -25 becomes -30.
            float nPos = ((a - b) / spacing) < 0.5 ? b : b + spacing;
            if (pos < 0)
                nPos *= -1;
            return nPos;
        }
    } // end of class GridLineController
}

using System;
using System.Drawing;
using valsaVia.Interface;
using valsaVia.Utility;

namespace valsaVia.Domain
{
    /// <summary>
    /// The two guide lines over the image, one horizontal and one vertical, placed at a fraction
    /// of the canvas height and width (kept in the guide line settings). Points and moved shapes
    /// within the snap buffer of a line are pulled onto it.
    /// </summary>
    internal class GuideLineController
    {
        private readonly IPicBox _picBox;
        private readonly IImageSpaceConverter _coordConverter;
        private readonly GridGuideSettings _settings;
        private bool _visible;

        public GuideLineController(IPicBox picBox)
        {
            _picBox = picBox;
            _coordConverter = _picBox.ImageSpaceConverter;
            _settings = AppEnvironment.GetInstance().AppSettings.GridGuideSettings;
        }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        /// <summary>
        /// Position of the horizontal line as a fraction (0 to 1) of the canvas height.
        /// </summary>
        public double HorizontalLinePosition
        {
            get { return _settings.GuideLineSettings.HorizontalLinePosition; }
            set { _settings.GuideLineSettings.HorizontalLinePosition = value; }
        }

        /// <summary>
        /// Position of the vertical line as a fraction (0 to 1) of the canvas width.
        /// </summary>
        public double VerticalLinePosition
        {
            get { return _settings.GuideLineSettings.VerticalLinePosition; }
            set { _settings.GuideLineSettings.VerticalLinePosition = value; }
        }

        public void Reset()
        {
            _visible = false;
        }

        private float HLineY
        {
            get { return (float)(HorizontalLinePosition * _coordConverter.CanvasHeight); }
        }

        private float VLineX
        {
            get { return (float)(VerticalLinePosition * _coordConverter.CanvasWidth); }
        }

        /// <summary>
        /// The snap buffer (view pixels) in canvas units at the current zoom.
        /// </summary>
        private float SnapDistance
        {
            get
            {
                float zoom = _coordConverter.ZoomFactor;
                return zoom > 0 ? _settings.SnapBuffer / zoom : _settings.SnapBuffer;
            }
        }

        public void Draw(Graphics g)
        {
            Color cr = SimpleColor.ToDotNetColor(_settings.GuideLineSettings.LineColor);
            float x, y;
            _coordConverter.CanvasToView(VLineX, HLineY, out x, out y);
            int ix = (int)(x + 0.5);
            int iy = (int)(y + 0.5);
            using (Pen pen = new Pen(cr, 1.0f))
            {
                g.DrawLine(pen, ix, 0, ix, _coordConverter.ViewHeight);
                g.DrawLine(pen, 0, iy, _coordConverter.ViewWidth, iy);
            }
        }

        /// <summary>
        /// Pulls a point within the snap distance of a line onto it; true when it moved.
        /// </summary>
        public bool GetSuggestedPosition(IShape shape, ref float xImage, ref float yImage)
        {
            bool snapped = false;
            float d = SnapDistance;
            if (Math.Abs(xImage - VLineX) <= d)
            {
                xImage = VLineX;
                snapped = true;
            }
            if (Math.Abs(yImage - HLineY) <= d)
            {
                yImage = HLineY;
                snapped = true;
            }
            return snapped;
        }

        /// <summary>
        /// Adjusts a move so that an edge or the centre of the shape lands on a line it comes
        /// within the snap distance of; true when the move was adjusted.
        /// </summary>
        public bool GetSuggestedDeltaToMoveShape(IShape shape, ref float xDelta, ref float yDelta)
        {
            if (shape == null)
            {
                return false;
            }
            RectangleF b = shape.BodyBox;
            float d = SnapDistance;
            bool snapped = false;

            float? dx = SnapEdges(new float[] { b.Left + xDelta, b.Left + b.Width / 2 + xDelta, b.Right + xDelta }, VLineX, d);
            if (dx.HasValue)
            {
                xDelta += dx.Value;
                snapped = true;
            }
            float? dy = SnapEdges(new float[] { b.Top + yDelta, b.Top + b.Height / 2 + yDelta, b.Bottom + yDelta }, HLineY, d);
            if (dy.HasValue)
            {
                yDelta += dy.Value;
                snapped = true;
            }
            return snapped;
        }

        /// <summary>
        /// The shift that brings the nearest of the positions onto the line, when one is within
        /// the distance.
        /// </summary>
        private static float? SnapEdges(float[] positions, float line, float distance)
        {
            float? best = null;
            foreach (float p in positions)
            {
                float shift = line - p;
                if (Math.Abs(shift) <= distance && (!best.HasValue || Math.Abs(shift) < Math.Abs(best.Value)))
                {
                    best = shift;
                }
            }
            return best;
        }

        public bool HitTestGuideLine(float xImage, float yImage, out LineOrientation lineOrientation)
        {
            float d = SnapDistance;
            if (Math.Abs(yImage - HLineY) <= d)
            {
                lineOrientation = LineOrientation.Horizon;
                return true;
            }
            if (Math.Abs(xImage - VLineX) <= d)
            {
                lineOrientation = LineOrientation.Vertical;
                return true;
            }
            lineOrientation = LineOrientation.NONE;
            return false;
        }
    }
}
